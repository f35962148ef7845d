/*
 * Records which sync operations (add, update, delete) to skip for one entity id; identity rests on
 * that id alone, and the fields have a fixed binary layout.
 */
using System;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    [Item]
    public class OutlookSyncExclusion : ISyncExclusion<string>
    {
        [Field("CVentityId")]
        public string EntityId { get; set; }
        [Field("CVexcludeAdd")]
        public bool ExcludeAdd { get; set; }
        [Field("CVexcludeUpdate")]
        public bool ExcludeUpdate { get; set; }
        [Field("CVexcludeDelete")]
        public bool ExcludeDelete { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj == this) return true;
            // Exact type check, so a subclass instance never equals this one even with the same
            // id.
            if (obj.GetType() != typeof(OutlookSyncExclusion)) return false;
            var o = (OutlookSyncExclusion)obj;

            return EntityId == o.EntityId;
        }

        public override int GetHashCode()
        {
            // A null EntityId throws here, though Equals treats two null ids as equal.
            return EntityId.GetHashCode();
        }

        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(EntityId);
            writer.Write(ExcludeAdd);
            writer.Write(ExcludeUpdate);
            writer.Write(ExcludeDelete);
        }

        /// <summary>
        /// Reads in the same order WriteDataTo writes; changing one order without the other
        /// misaligns every later field.
        /// </summary>
        public void SetDataFrom(CustomBinaryReader reader)
        {
            EntityId = reader.ReadString();
            ExcludeAdd = reader.ReadBoolean();
            ExcludeUpdate = reader.ReadBoolean();
            ExcludeDelete = reader.ReadBoolean();
        }
    }
}
