/*
 * Marks which add, update and delete operations sync should skip for one entity id, matching
 * OutlookSyncExclusion in equality and binary layout but without field mapping attributes.
 */
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
    public class QBSyncExclusion : ISyncExclusion<string>
    {
        public string EntityId { get; set; }
        public bool ExcludeAdd { get; set; }
        public bool ExcludeUpdate { get; set; }
        public bool ExcludeDelete { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj == this) return true;
            // Exact type match required; instances are equal when EntityId matches, whatever the
            // flags.
            if (obj.GetType() != typeof(QBSyncExclusion)) return false;
            var o = (QBSyncExclusion)obj;

            return EntityId == o.EntityId;
        }

        public override int GetHashCode()
        {
            // A null EntityId throws here.
            return EntityId.GetHashCode();
        }

        /// <summary>
        /// Field order must mirror SetDataFrom.
        /// </summary>
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(EntityId);
            writer.Write(ExcludeAdd);
            writer.Write(ExcludeUpdate);
            writer.Write(ExcludeDelete);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            EntityId = reader.ReadString();
            ExcludeAdd = reader.ReadBoolean();
            ExcludeUpdate = reader.ReadBoolean();
            ExcludeDelete = reader.ReadBoolean();
        }
    }
}
