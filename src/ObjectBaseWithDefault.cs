using System;

namespace PELDEBEX.ServerCluster.Common
{

	#region ObjectBaseWithDefault
	/// <summary>
	/// Base class for inheriatance to add IsDefault attribute.
	/// </summary>
	[Serializable]
	public class ObjectBaseWithDefault<T> : ObjectBase<T> 
		where T: ObjectBaseWithDefault<T>
	{
		/// <summary>
		/// Gets or sets whether this item is a default item among all the items(exchange account).
		/// </summary>
		[Field("CVisDefault")]
		public bool IsDefault { get; set; }
	}
	#endregion
}
