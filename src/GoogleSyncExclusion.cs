/*
 * Marks an entity, keyed by a string id, as excluded from adds, updates or deletes during sync.
 * Equality and hashing use only EntityId. The binary write and read methods must keep the same
 * field order.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    [Item]
    public class GoogleSyncExclusion : ISyncExclusion<string>
    {
        [Field("EntityId")]
        public string EntityId { get; set; }
        [Field("ExcludeAdd")]
        public bool ExcludeAdd { get; set; }
        [Field("ExcludeUpdate")]
        public bool ExcludeUpdate { get; set; }
        [Field("ExcludeDelete")]
        public bool ExcludeDelete { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj == this)
            {
                return true;
            }
            if (obj.GetType() != typeof(GoogleSyncExclusion))
            {
                return false;
            }
            GoogleSyncExclusion that = (GoogleSyncExclusion)obj;
            // Only EntityId is compared, so two exclusions for the same id but with different
            // flags are equal, and a set keeps just the first one.
            return this.EntityId == that.EntityId;
        }

        public override int GetHashCode()
        {
            // A null EntityId makes this throw NullReferenceException.
            return this.EntityId.GetHashCode();
        }

        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(this.EntityId);
            writer.Write(this.ExcludeAdd);
            writer.Write(this.ExcludeUpdate);
            writer.Write(this.ExcludeDelete);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            // Reads in the exact order WriteDataTo writes: the string first, then the three flags.
            this.EntityId = reader.ReadString();
            this.ExcludeAdd = reader.ReadBoolean();
            this.ExcludeUpdate = reader.ReadBoolean();
            this.ExcludeDelete = reader.ReadBoolean();
        }
    }
}
