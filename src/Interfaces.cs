using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Interface for internal index table update.
	/// </summary>
	public interface IIndexItem
	{
		DBIndexUpdateMethod IndexUpdate { get; set; }
	}

	/// <summary>
	/// Interface for IObjectBase.
	/// </summary>
	public interface IObjectBase
	{
		/// <summary>
		/// Gets or sets the unique id for each object.
		/// </summary>
		Guid Id { get; set; }

		/// <summary>
		/// Gets or sets the version number for objects.
		/// This version number should increase very time the information changes.
		/// Will be used to check whether the cache should be refreshed.
		/// </summary>
		int Version { get; set; }

		/// <summary>
		/// Gets or sets the timestamp that indicates the last updating time.
		/// Similar to version but is stored in database.
		/// </summary>
		DateTime Timestamp { get; set; }

		/// <summary>
		/// Mark whether this object instance is to be removed from database.
		/// This value is not to be stored in database.
		/// </summary>
		bool IsRemoved { get; set; }
	}

	/// <summary>
	/// TId is the type of the identity value; the Outlook header uses string.
	/// </summary>
	public interface IOutlookSyncHeader<TId> : ISyncHeader<TId>
	{
		DateTime LastModified { get; set; }
		DateTime LastSync { get; set; }
		string OutlookEntryId { get; set; }
		string OutlookFolderId { get; set; }
		string OutlookStoreId { get; set; }
	}

	public interface IOutlookSyncEntity
	{
		/// <summary>
		/// Read-only in the interface; the implementing class adds a setter.
		/// </summary>
		String DisplayTitle { get; }
	}

	/// <summary>
	/// A sync header of either side; TId is the type of its id.
	/// </summary>
	public interface ISyncHeader<TId>
	{
		TId Id { get; set; }
		bool IsDeleted { get; }
		bool IsValid { get; }
	}

	public interface ISyncHeader
	{
		IList<string> GetUniqueKeys();
	}

	public interface IClipadSyncHeader<TId> : ISyncHeader<TId>
	{
		DateTime LastModified { get; set; }
		DateTime LastSync { get; set; }
		string ClipadId { get; set; }
		IList<TKey> GetUniqueKeys<TKey>();
	}

	public interface IGoogleSyncHeader<TId> : ISyncHeader<TId>
	{
		DateTime LastModified { get; set; }
		DateTime LastSync { get; set; }
		string GoogleId { get; set; }
		IList<TKey> GetUniqueKeys<TKey>();
	}

	public interface IClipadSyncEntity
	{
		String DisplayTitle { get; }
	}

	public interface IGoogleSyncEntity
	{
		String DisplayTitle { get; }
	}

	/// <summary>
	/// Decides between the source and the destination header of one item.
	/// </summary>
	public interface ISyncHeaderPair<THeaderSrc, THeaderDest>
	{
		bool IsSrcUpdated();
		bool IsDestUpdated();
		int CompareSrcToDest();
	}

	/// <summary>
	/// Which kinds of change are skipped for one entity during sync.
	/// </summary>
	public interface ISyncExclusion<TId>
	{
		TId EntityId { get; set; }
		bool ExcludeAdd { get; set; }
		bool ExcludeUpdate { get; set; }
		bool ExcludeDelete { get; set; }
	}

	public interface IGenericItem
	{
		/// <summary>
		/// Get the unique key for each item. 
		/// Used in change cache and binary file cache.
		/// </summary>
		string UID { get; }

		/// <summary>
		/// Gets the friendly file name that can be used to show in user interface and used to local storage. Null will not be used.
		/// </summary>
		string BinaryFileFriendlyName { get; }

		/// <summary>
		/// Gets the binary file timestamp.
		/// </summary>
		DateTime ItemTimestamp { get; }

		/// <summary>
		/// Unlike UID, this is a Guid identity.
		/// </summary>
		Guid ItemId { get; }

		Guid CommentId { get; set; }

		/// <summary>
		/// Set to true if the items is known to the device.
		/// </summary>
		bool IsKnown { get; }
	}

}
