/*
 * Pairs an item type with an owner Guid, both set by the constructor and writable afterwards.
 */
using System;
using PELDEBEX.Library.CommonLibrary;

namespace PELDEBEX.ServerCluster.Common
{
    public class OwnerItem : IOwnerItem
    {
        public OwnerItem(ItemType itemType, Guid ownerId) 
        {
            ItemType = itemType;
            OwnerId = ownerId;
        }
        public ItemType ItemType { get; set; }

        public Guid OwnerId { get; set; }
    }
}
