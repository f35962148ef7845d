/*
 * Checks Utilities.IsListEqual on null lists, length mismatches, order-free comparison under the
 * default call, and position-by-position comparison when false is passed.
 */
using System.Collections.Generic;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void IsListEqualHandlesNullListsAndCounts()
        {
            Assert.True(Utilities.IsListEqual<string>(null, null));
            Assert.False(Utilities.IsListEqual(null, new List<string>()));
            Assert.False(Utilities.IsListEqual(new List<string>(), null, false));
            // Same single value, but lengths 1 and 2 differ, so the lists are unequal.
            Assert.False(Utilities.IsListEqual(new List<string> { "a" }, new List<string> { "a", "a" }));
        }

        [Fact]
        public void IsListEqualWithOrderIgnoredCountsEachItem()
        {
            var first = new List<string> { "a", "a", "b" };
            var second = new List<string> { "a", "b", "b" };
            // Both lists hold a and b and have length 3, but the counts differ, so matching
            // membership alone must not count as equal.
            Assert.False(Utilities.IsListEqual(first, second));
            Assert.False(Utilities.IsListEqual(new List<string> { "a", "c" }, new List<string> { "c", "b" }));
            // A reordering of first with the same counts is equal, so the default call ignores
            // order.
            Assert.True(Utilities.IsListEqual(new List<string> { "b", "a", "a" }, first));
        }

        [Fact]
        public void IsListEqualWithOrderKeptComparesPositions()
        {
            Assert.True(Utilities.IsListEqual(new List<string> { "a", null }, new List<string> { "a", null }, false));
            // Swapping the same two items makes the lists unequal, and null is compared like any
            // other element.
            Assert.False(Utilities.IsListEqual(new List<string> { null, "a" }, new List<string> { "a", null }, false));
            Assert.False(Utilities.IsListEqual(new List<string> { "a", "b" }, new List<string> { "a", "c" }, false));
        }
    }
}
