/*
 * Sync header for an item on the Google side, identified by a string Id that doubles as GoogleId.
 * LastModified is cut to whole seconds on set, and LastSync starts at the minimum SQL date, so the
 * pair class can tell whether the item changed since the last sync by comparing the two. The only
 * unique key is the trimmed Google id.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    public class GoogleSyncHeader : IGoogleSyncHeader<string>
    {       
        private string m_id;
        private bool m_isDeleted;      
        private DateTime m_lastModified;
        private DateTime m_lastSync;
        private string m_googleCalendarId;

        public GoogleSyncHeader()
        {
            // Starting at the minimum SQL date makes any real LastModified later than LastSync, so
            // a header that was never synced counts as updated.
            this.LastSync = Constants.SqlMinimumDateTime;
        }

        public string Id
        {
            get { return this.m_id; }
            set { this.m_id = value; }
        }

        public bool IsDeleted
        {
            get { return this.m_isDeleted; }
            set { this.m_isDeleted = value; }
        }

        public bool IsValid
        {
            // Null and empty ids are both invalid.
            get { return !string.IsNullOrEmpty(this.Id); }
        }

        public IList<TKey> GetUniqueKeys<TKey>()
        {
            List<TKey> keys = new List<TKey>();
            if (!string.IsNullOrEmpty(this.GoogleId))
            {
                // Casting through object lets the string go into a list of any TKey, but at
                // runtime it throws InvalidCastException unless TKey is string.
                keys.Add((TKey)(object)(this.GoogleId.Trim()));
            }

            return keys;
        }

        public virtual IList<TKey> GetAdditionalKeys<TKey>()
        {
            return new List<TKey>();
        }

        public DateTime LastModified
        {
            get { return this.m_lastModified; }
            set
            {
                // Drops the sub-second ticks. For example, 12:00:05.750 becomes 12:00:05.000, so
                // two values that differ only in milliseconds compare equal.
                this.m_lastModified = value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond);
            }
        }

        public DateTime LastSync
        {
            get { return this.m_lastSync; }
            set { this.m_lastSync = value; }
        }

        /// <summary>
        /// Alias of Id: setting GoogleId also changes IsValid and the unique key.
        /// </summary>
        public string GoogleId {
            get { return this.Id; }
            set { this.Id = value; }
        }

        public string GoogleCalendarId {
            get { return this.m_googleCalendarId; }
            set { this.m_googleCalendarId = value; }
        }
    }
}
