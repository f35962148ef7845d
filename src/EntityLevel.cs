namespace PELDEBEX.ServerCluster.Common
{
    public enum EntityLevel
    {
        Local = 0,
        /// <summary>
        /// Values are explicit so stored or serialized numbers keep their meaning.
        /// </summary>
        Deep = 1
    }
}
