using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// A class representing INFO flo Sync metadata included
    /// with an Outlook Sync entry.
    /// </summary>
    [Serializable]
    [Item]
    public class InfoFloSyncHeader : CloneableItem<InfoFloSyncHeader>, IOutlookSyncHeader<Guid>
    {
        /// <summary>
        /// This backing field lets the setter trim milliseconds before the value is stored.
        /// </summary>
        [Field("CVlastSyncExternal")]
        private DateTime m_lastSyncExternal;

        /// <summary>
        /// Basic Constructor.
        /// </summary>
        public InfoFloSyncHeader()
        {
            // Both dates start at the SQL minimum constant rather than DateTime.MinValue. The
            // second assignment passes through the trimming setter.
            LastSync = Constants.SqlMinimumDateTime;
            LastSyncExternal = Constants.SqlMinimumDateTime;
        }

        /// <summary>
        /// Gets or sets the Last Synchronisation date (External).
        /// Any milliseconds are not stored.
        /// </summary>
        public DateTime LastSyncExternal
        {
            get => m_lastSyncExternal;
            // Removes the whole fraction of a second. For example, 10:15:30.742 becomes 10:15:30.000;
            // ticks finer than a millisecond go too.
            set => m_lastSyncExternal = value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Returns a list of unique keys.
        /// </summary>
        public IList<string> GetUniqueKeys()
        {
            // The list is empty when there is no entry ID and the override adds nothing.
            List<string> uniqueKeys = new List<string>();

            // The key is "store,entry", with both parts trimmed, as OutlookSyncHeader builds it. A
            // missing store ID still gives a key of the form ",entry".
            if (!string.IsNullOrEmpty(OutlookEntryId))
                uniqueKeys.Add($"{(string.IsNullOrEmpty(OutlookStoreId) ? "" : OutlookStoreId.Trim())},{OutlookEntryId.Trim()}");


            // Keys added by a subclass follow the entry key, so the entry key stays first whenever
            // it exists.
            uniqueKeys.AddRange(GetAdditionalKeys());
            return uniqueKeys;
        }

        #region ISyncHeader<T> Members

        /// <summary>
        /// Gets or sets the ID of the associated item.
        /// </summary>
        [Field("CVid")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the IsDeleted flag of the metadata.
        /// </summary>
        [Field("CVisDeleted")]
        public bool IsDeleted { get; set; } = false;

        /// <summary>
        /// Returns true only if the Id property is not empty.
        /// </summary>
        public bool IsValid => Id != Guid.Empty;

        /// <summary>
        /// Gets or sets the DateTime the associated item was last
        /// Modified.
        /// </summary>
        [Field("CVmodifiedOn")]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// Gets or sets the Last Synchronisation date.
        /// </summary>
        [Field("CVlastSync")]
        public DateTime LastSync { get; set; }

        #endregion

        #region IOutlookSyncHeader<T> Members

        /// <summary>
        /// Gets or sets the entry ID of the Outlook item the associated item
        /// is synchronised with.
        /// </summary>
        [Field("CVoutlookEntryId")]
        public string OutlookEntryId { get; set; }

        /// <summary>
        /// Gets or sets the entry ID of the Outlook folder in which the Outlool
        /// item the associated item is synchronised with, resides.
        /// </summary>
        [Field("CVoutlookFolderId")]
        public string OutlookFolderId { get; set; }

        /// <summary>
        /// Gets or sets the store ID of the Outlook folder in which the Outlool
        /// item the associated item is synchronised with, resides.
        /// </summary>
        [Field("CVoutlookStoreId")]
        public string OutlookStoreId { get; set; }

        #endregion

        /// <summary>
        /// Returns an empty IList T, which is default behaviour.
        /// <para>Developers can override.</para>
        /// </summary>
        protected virtual IList<string> GetAdditionalKeys()
        {
            // Returns a new list on every call, so callers may change it without side effects.
            return new List<string>();
        }
    }
}
