/*
 * Enumerates two entity levels, Local as zero and Deep as one.
 */
namespace PELDEBEX.ServerCluster.Common
{
    public enum EntityLevel
    {
        Local = 0,
        Deep = 1
    }
}
