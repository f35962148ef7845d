/*
 * Extends the sync header contract with an entry id, modification and sync timestamps, and extra
 * keys.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common.Sync
{
    public interface IQBHeader<TId> : ISyncHeader<TId>, ISyncHeader
    {
        string QBEntryId { get; set; }

        DateTime LastModified { get; set; }
        DateTime LastSync { get; set; }

        IList<string> GetAdditionalKeys();
    }
}
