using System;

namespace PELDEBEX.ServerCluster.Common
{
	#region ObjectBase

	/// <summary>
	/// Base class for common server object (purely data object).
	/// </summary>
	[Serializable, Item]
	public class ObjectBase : IObjectBase
	{
		#region Constructors

		/// <summary>
		/// Plain, non-cloneable form; the generic form below adds cloning through CloneableItem.
		/// </summary>
		public ObjectBase() { }

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the unique id for each object.
		/// </summary>
		[Field("CVid", IsIdentity = true, IsPrimary = true)]
		public virtual Guid Id { get; set; }

		/// <summary>
		/// Gets or sets the version number for objects.
		/// </summary>
		[Field("CVversion")]
		public virtual int Version { get; set; }

		/// <summary>
		/// Gets or sets the timestamp that indicates the last updating time.
		/// </summary>
		[Field("CVtimestamp")]
		public virtual DateTime Timestamp { get; set; }

		/// <summary>
		/// Mark whether this object instance is to be removed from database.
		/// </summary>
		[Field("CVisRemoved")]
		public virtual bool IsRemoved { get; set; }

		#endregion
	}

	/// <summary>
	/// Base class for common server object (purely data object).
	/// </summary>
	[Serializable, Item]
	public class ObjectBase<T> : CloneableItem<T>, IObjectBase where T : ObjectBase<T>
	{
		#region Constructors
		
		public ObjectBase() : base() { }

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the unique id for each object.
		/// </summary>
		[Field("CVid", IsIdentity = true, IsPrimary = true)]
		public virtual Guid Id { get; set; }

		/// <summary>
		/// Gets or sets the version number for objects.
		/// This version number should increase very time the information changes.
		/// Will be used to check whether the cache should be refreshed.
		/// </summary>
		[Field("CVversion")]
		public virtual int Version { get; set; }

		/// <summary>
		/// Gets or sets the timestamp that indicates the last updating time.
		/// Similar to version but is stored in database.
		/// </summary>
		[Field("CVtimestamp")]
		public virtual DateTime Timestamp { get; set; }

		/// <summary>
		/// Mark whether this object instance is to be removed from database.
		/// This value is not to be stored in database.
		/// </summary>
		[Field("CVisRemoved")]
		public virtual bool IsRemoved { get; set; }

		#endregion
	}

	#endregion
}
