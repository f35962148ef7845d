/*
 * Holds a Guid and a name; ToString returns just Name, which may be null.
 */
using System;
using PELDEBEX.Library.CommonLibrary;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    public class MetaType
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
