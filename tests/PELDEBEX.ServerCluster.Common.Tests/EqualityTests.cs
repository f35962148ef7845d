using System;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class EqualityTests
    {
        [Fact]
        public void ItemLinkClonesToAnEqualSeparateLink()
        {
            var link = new ItemLink
            {
                Id = Guid.NewGuid(), PrimaryId = Guid.NewGuid(), PrimaryType = LinkedItemType.Email,
                SecondaryId = Guid.NewGuid(), SecondaryType = LinkedItemType.Task, Subject = "Re: plan",
            };
            ItemLink copy = link.Clone();
            Assert.NotSame(link, copy);
            Assert.Equal(link, copy);
            Assert.Equal((link.Id, "Re: plan"), (copy.Id, copy.Subject));
        }
    }
}
