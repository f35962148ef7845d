/*
 * Exposes a Guid that identifies an owner of the implementing type.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    public interface IOwnerBase
    {
        Guid OwnerId { get; }
    }
}
