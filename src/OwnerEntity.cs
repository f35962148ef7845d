/*
 * Pairs an entity type with an owner Guid; the owner is fixed after construction while the type
 * stays settable.
 */
using System;
using PELDEBEX.Library.CommonLibrary;

namespace PELDEBEX.ServerCluster.Common
{
    public class OwnerEntity : IOwnerEntity
    {
        public OwnerEntity(EntityType entityType, Guid ownerId)
        {
            EntityType = entityType;
            OwnerId = ownerId;
        }
        public EntityType EntityType { get; set; }
        public Guid OwnerId { get; private set; }
    }
}
