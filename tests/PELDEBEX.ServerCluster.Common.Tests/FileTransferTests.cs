/*
 * Checks the percent and message of transfer progress at the edges: a zero total and a value that
 * needs rounding.
 */
using System.Globalization;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class FileTransferTests
    {
        [Fact]
        public void ZeroTotalGivesZeroPercent()
        {
            var args = new FileTransferEventArgs(0, 0, BinaryFileTransferType.DownloadFromServerToClient);
            Assert.Equal(0d, args.BytesPercent);
            Assert.Equal("0% transferred", args.Message);
        }

        [Fact]
        public void MessageRoundsToOneDecimal()
        {
            // The invariant culture fixes '.' as the separator. 1 of 3 bytes is 33.33%, which is
            // shown as 33.3.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("33.3% transferred", new FileTransferEventArgs(3, 1, "f", false).Message);
        }
    }
}
