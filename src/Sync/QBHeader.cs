/*
 * Holds a string-keyed sync header whose Id doubles as QBEntryId, with a customer name used both
 * for display and for a normalized lookup key. LastSync starts at Constants.SqlMinimumDateTime,
 * and LastModified drops sub-second ticks when set.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Library.CommonLibrary;

namespace PELDEBEX.ServerCluster.Common.Sync
{
    public  class QBHeader : IQBHeader<string>
    {
        public QBHeader()
        {
            LastSync = Constants.SqlMinimumDateTime;
        }        
        public DateTime LastSync { get; set; }
        public string Id { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsValid { get {return !string.IsNullOrEmpty(Id);} }
        /// <summary>
        /// Alias of Id: setting either changes both, and IsValid follows the same value.
        /// </summary>
        public string QBEntryId { get { return Id; } set { Id = value; } }

        public IList<string> GetUniqueKeys()
        {
            var returnThis = new List<string>();
            if (!string.IsNullOrEmpty(QBEntryId)) returnThis.Add(QBEntryId);
            returnThis.AddRange(this.GetAdditionalKeys());
            return returnThis;
        }

        public string CustomerName { get; set; }

        public IList<string> GetAdditionalKeys()
        {
            var returnThis = new List<string>();
            // Same "custom::" prefix and lowercase-trim rule as InfoFloHeader, so " North " also
            // yields "custom::north".
            if (!string.IsNullOrEmpty(CustomerName)) returnThis.Add(string.Format("custom::{0}", CustomerName.ToLower().Trim()));
            return returnThis;
        }

        DateTime lastModified;
        public DateTime LastModified
        {
            get
            {
                return lastModified;
            }
            set
            {
                // Ticks % TicksPerSecond is the part below one second; subtracting it turns
                // 10:15:30.999 into 10:15:30.000.
                lastModified = value - TimeSpan.FromTicks(value.Ticks % TimeSpan.TicksPerSecond);
            }
        }

        public override string ToString()
        {
            return CustomerName;
        }
    }
}
