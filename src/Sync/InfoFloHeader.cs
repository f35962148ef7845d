/*
 * Describes a synced record carrying a company name and id, tracking deletion, modification and
 * sync times, and producing lookup keys from its entry id and company name. Both sync timestamps
 * start at Constants.SqlMinimumDateTime, and the external sync time is cut to whole seconds on
 * every assignment.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Library.CommonLibrary;

namespace PELDEBEX.ServerCluster.Common.Sync
{
    [Serializable]
    [Item("QBHeader")]
    public class InfoFloHeader : ObjectBase<InfoFloHeader>, IQBHeader<Guid>
    {
        public InfoFloHeader()
        {
            LastSync = Constants.SqlMinimumDateTime;
            LastSyncExternal = Constants.SqlMinimumDateTime;
        }

        [Field("CVlastSyncExternal")]
        private DateTime m_lastSyncExternal;

        public DateTime LastSyncExternal
        {
            get => m_lastSyncExternal;
            // Subtracts the sub-second ticks, so 12:00:05.750 is stored as 12:00:05.000.
            set => m_lastSyncExternal =
                value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond);
        }

        public IList<string> GetUniqueKeys()
        {
            var returnThis = new List<string>();
            // Entry id comes first when present; a null or empty entry id and company name give an
            // empty list.
            if (!string.IsNullOrEmpty(QBEntryId)) returnThis.Add(QBEntryId);
            returnThis.AddRange(this.GetAdditionalKeys());
            return returnThis;
        }

        [Field("CVCompanyName")]
        public string CompanyName { get; set; }

        public IList<string> GetAdditionalKeys()
        {
            var returnThis = new List<string>();
            // The name is lowercased and trimmed, so " North " yields "custom::north".
            if (!string.IsNullOrEmpty(CompanyName)) returnThis.Add(string.Format("custom::{0}", CompanyName.ToLower().Trim()));
            return returnThis;
        }

        [Field("CVisDeleted")]
        public bool IsDeleted { get; set; }

        [Field("CVCompanyId")]
        public Guid CompanyId { get; set; }

        /// <summary>
        /// Valid only when Id is not Guid.Empty.
        /// </summary>
        public bool IsValid { get { return this.Id != Guid.Empty; } }

        [Field("CVmodifiedOn")]
        public DateTime LastModified { get; set; }
        [Field("CVlastSync")]
        public DateTime LastSync { get; set; }
        [Field("CVQBEntryId")]
        public string QBEntryId { get; set; }
    }

}
