using System;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class SyncTests
    {
        [Fact]
        public void OutlookAndStoredHeadersGiveTheSameKey()
        {
            var outlook = new OutlookSyncHeader { OutlookStoreId = " store ", OutlookEntryId = " entry " };
            var stored = new InfoFloSyncHeader { OutlookStoreId = " store ", OutlookEntryId = " entry " };
            Assert.Equal(outlook.GetUniqueKeys()[0], stored.GetUniqueKeys()[0]);
        }
    }
}
