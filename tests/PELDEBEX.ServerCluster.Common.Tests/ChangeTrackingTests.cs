using System;
using System.Linq;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class ChangeTrackingTests
    {
        [Fact]
        public void RemovingAnAddedItemLeavesNoDeleteEntry()
        {
            var bag = new ItemNewBag();
            var item = new ItemNew();
            bag.Add(item);
            bag.Remove(item);
            Assert.Empty(bag.AddList);
            Assert.Empty(bag.DeleteList);
            Assert.Equal(0, bag.Count);
        }

        [Fact]
        public void UpdatingAnAddedItemKeepsItInTheAddListOnly()
        {
            var bag = new ItemNewBag();
            Guid id = bag.Add(new ItemNew());
            var changed = new ItemNew { Id = id, IsRead = true };
            bag.Update(changed);
            Assert.Same(changed, bag.AddList.Single());
            Assert.Empty(bag.UpdateList);
            Assert.Same(changed, bag.Get(id));
        }

        [Fact]
        public void RemovingAnUnknownItemChangesNothing()
        {
            var bag = new ItemNewBag();
            bag.Add(new ItemNew());
            bag.ClearUpdateInfo();
            bag.Remove(new ItemNew { Id = Guid.NewGuid() });
            Assert.Equal(1, bag.Count);
            Assert.Empty(bag.DeleteList);
        }

        [Fact]
        public void AddReplacesTheCallersId()
        {
            var bag = new ItemNewBag();
            Guid callersId = Guid.NewGuid();
            var item = new ItemNew { Id = callersId };
            Guid id = bag.Add(item);
            Assert.NotEqual(callersId, id);
            Assert.Equal(id, item.Id);
            Assert.Null(bag.Get(callersId));
        }

        [Fact]
        public void CloneIsIndependentOfTheOriginal()
        {
            var bag = new ItemNewBag();
            var item = new ItemNew();
            bag.Add(item);
            ItemNewBag copy = bag.Clone();
            copy.Remove(copy.Get(item.Id));
            copy.Add(new ItemNew());
            bag.Get(item.Id).IsRead = true;
            Assert.Equal(new[] { item }, bag.AddList);
            Assert.Equal(1, copy.Count);
            Assert.False(copy.AddList.Single().IsRead);
        }

        [Fact]
        public void FirstAddedItemBecomesTheDefault()
        {
            var bag = new AccountBag();
            var first = new Account();
            var second = new Account();
            bag.Add(first);
            bag.Add(second);
            Assert.True(first.IsDefault);
            Assert.False(second.IsDefault);
        }

        [Fact]
        public void RemovingTheDefaultMakesTheFirstRemainingItemDefault()
        {
            var bag = new AccountBag();
            var first = new Account();
            var second = new Account();
            var third = new Account();
            bag.Add(first);
            bag.Add(second);
            bag.Add(third);
            bag.Remove(first);
            Assert.True(second.IsDefault);
            Assert.False(third.IsDefault);
        }

        [Fact]
        public void SetAsDefaultRecordsEachChangedFlagAsAnUpdate()
        {
            var bag = new AccountBag();
            var first = new Account();
            var second = new Account();
            var third = new Account();
            bag.Add(first);
            bag.Add(second);
            bag.Add(third);
            bag.ClearUpdateInfo();
            bag.SetAsDefault(third);
            Assert.Equal(new[] { third }, bag.Where(a => a.IsDefault));
            Assert.Equal(new[] { first, third }, bag.UpdateList);
        }
    }
}
