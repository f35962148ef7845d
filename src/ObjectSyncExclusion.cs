/*
 * Guid-keyed counterpart of GoogleSyncExclusion: it marks an entity as excluded from adds, updates
 * or deletes and supports custom binary serialization. Equality and hashing use only EntityId, so
 * exclusions with the same id and different flags are equal.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    [Item]
    [BinaryClass]
    public class ObjectSyncExclusion : ISyncExclusion<Guid>, ICustomBinarySerializable
    {
        [Field("EntityId")]
        public Guid EntityId { get; set; }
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
            if (obj.GetType() != typeof(ObjectSyncExclusion))
            {
                return false;
            }
            ObjectSyncExclusion that = (ObjectSyncExclusion)obj;
            return this.EntityId == that.EntityId;
        }

        public override int GetHashCode()
        {
            return this.EntityId.GetHashCode();
        }

        public void WriteDataTo(CustomBinaryWriter writer)
        {
            // The Guid is written in its string form, so SetDataFrom must parse it back before
            // reading the flags in the same order.
            writer.Write(this.EntityId.ToString());
            writer.Write(this.ExcludeAdd);
            writer.Write(this.ExcludeUpdate);
            writer.Write(this.ExcludeDelete);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            // A string that is not a valid Guid makes Guid.Parse throw FormatException, and the
            // flags are then left unread.
            this.EntityId = Guid.Parse(reader.ReadString());
            this.ExcludeAdd = reader.ReadBoolean();
            this.ExcludeUpdate = reader.ReadBoolean();
            this.ExcludeDelete = reader.ReadBoolean();
        }
    }
}
