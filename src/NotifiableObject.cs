using System;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Base class of the stored sync headers and id pairs; it adds no members.
    /// </summary>
    [Serializable]
    public class NotifiableObject
    {
    }
}
