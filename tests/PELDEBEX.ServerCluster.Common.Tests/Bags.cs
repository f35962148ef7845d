/*
 * Declares concrete types for the generic bag bases the tests use. Each bag hands an empty List to
 * its base, and Account adds nothing to its base.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    // The bag and item types a caller declares for itself.
    [Serializable]
    public class ItemNewBag : UpdateBag<ItemNewBag, ItemNew>
    {
        public ItemNewBag() : base(new List<ItemNew>()) { }
    }

    [Serializable]
    public class Account : ObjectBaseWithDefault<Account>
    {
    }

    [Serializable]
    public class AccountBag : UpdateBagWithDefault<AccountBag, Account>
    {
        public AccountBag() : base(new List<Account>()) { }
    }
}
