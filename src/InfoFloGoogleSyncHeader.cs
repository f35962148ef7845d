/*
 * Local-side sync header for an item linked to Google. It is keyed by a Guid and carries the
 * Google id of its counterpart. Field attributes map the members to stored columns, with
 * LastModified mapped to ModifiedOn. LastSync and LastSyncExternal both start at the minimum SQL
 * date. Only LastSyncExternal is cut to whole seconds on set; LastModified keeps full precision.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    [Item]
    public class InfoFloGoogleSyncHeader : NotifiableObject, IGoogleSyncHeader<Guid>
    {
        private Guid m_id;
        private bool m_isDeleted;
        private DateTime m_lastModified;
        private DateTime m_lastSync;
        /// <summary>
        /// This attribute sits on the field rather than the property, unlike the other mapped
        /// members.
        /// </summary>
        [Field("LastSyncExternal")]
        private DateTime m_lastSyncExternal;
        private string m_googleId;

        public InfoFloGoogleSyncHeader()
        {
            this.LastSync = Constants.SqlMinimumDateTime;
            this.LastSyncExternal = Constants.SqlMinimumDateTime;
        }

        public DateTime LastSyncExternal {
            get { return this.m_lastSyncExternal; }
            // For example, 08:30:12.400 is stored as 08:30:12.000.
            set { this.m_lastSyncExternal = value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond); }
        }

        public IList<TKey> GetUniqueKeys<TKey>()
        {
            List<TKey> keys = new List<TKey>();
            if (!string.IsNullOrEmpty(this.GoogleId))
            {
                // The unique key is the trimmed Google id, not the Guid Id, matching the key of
                // GoogleSyncHeader. TKey must be string or the cast throws.
                keys.Add((TKey)(object)(this.GoogleId.Trim()));
            }
            return keys;
        }

        #region ISyncHeader Members

        [Field("Id")]
        public Guid Id {
            get { return this.m_id; }
            set { this.m_id = value; }
        }

        [Field("IsDeleted")]
        public bool IsDeleted {
            get { return this.m_isDeleted; }
            set { this.m_isDeleted = value; }
        }

        public bool IsValid {
            // An empty Guid marks a header that has no id assigned.
            get { return this.Id != Guid.Empty; }
        }

        [Field("ModifiedOn")]
        public DateTime LastModified {
            get { return this.m_lastModified; }
            set { this.m_lastModified = value; }
        }

        [Field("LastSync")]
        public DateTime LastSync {
            get { return this.m_lastSync; }
            set { this.m_lastSync = value; }
        }

        [Field("GoogleId")]
        public string GoogleId {
            get { return this.m_googleId; }
            set { this.m_googleId = value; }
        }
 
        public virtual IList<TKey> GetAdditionalKeys<TKey>()
        {
            return new List<TKey>();
        }
        #endregion
    }
}
