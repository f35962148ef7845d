/*
 * Checks how the bag's add, update and delete lists react to each call order, and how AccountBag
 * keeps one default account. AddAccounts adds fresh accounts and returns them in add order.
 */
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
            // Removing an item that is still only in the add list cancels the add instead of
            // recording a delete.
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
            // Update matches by Id. Since the item was added after the last clear, the new
            // instance replaces the add entry and no update is recorded.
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
            // Clearing first makes any delete entry visible. The unknown Id matches nothing, so
            // the count and the lists stay as they were.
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
            // Add issues a fresh Id, writes it into the item and returns it, so the caller's own
            // Id no longer finds anything.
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
            // Trace: the copy holds one item, removes it and adds one, so its Count is 1, while
            // the original's add list still holds only item.
            copy.Remove(copy.Get(item.Id));
            copy.Add(new ItemNew());
            bag.Get(item.Id).IsRead = true;
            Assert.Equal(new[] { item }, bag.AddList);
            Assert.Equal(1, copy.Count);
            Assert.False(copy.AddList.Single().IsRead);
        }

        private static Account[] AddAccounts(AccountBag bag, int count)
        {
            var accounts = new Account[count];
            for (int i = 0; i < count; i++)
                bag.Add(accounts[i] = new Account());
            return accounts;
        }

        [Fact]
        public void FirstAddedItemBecomesTheDefault()
        {
            Account[] accounts = AddAccounts(new AccountBag(), 2);
            Assert.True(accounts[0].IsDefault);
            Assert.False(accounts[1].IsDefault);
        }

        [Fact]
        public void RemovingTheDefaultMakesTheFirstRemainingItemDefault()
        {
            var bag = new AccountBag();
            Account[] accounts = AddAccounts(bag, 3);
            bag.Remove(accounts[0]);
            Assert.True(accounts[1].IsDefault);
            Assert.False(accounts[2].IsDefault);
        }

        [Fact]
        public void SetAsDefaultRecordsEachChangedFlagAsAnUpdate()
        {
            var bag = new AccountBag();
            Account[] accounts = AddAccounts(bag, 3);
            bag.ClearUpdateInfo();
            // Moving the default flips two flags: accounts[0] goes from true to false and
            // accounts[2] from false to true. Each flip is recorded as an update in that order,
            // and accounts[1] is untouched, so it is absent.
            bag.SetAsDefault(accounts[2]);
            Assert.Equal(new[] { accounts[2] }, bag.Where(a => a.IsDefault));
            Assert.Equal(new[] { accounts[0], accounts[2] }, bag.UpdateList);
        }
    }
}
