/*
 * Sync header for a stored object, built on ObjectBase. Deletion comes from IsRemoved, the Guid Id
 * is the single unique key, and Version and Timestamp are what ObjectSyncHeaderPair compares.
 * Timestamp is mapped for storage and data contracts. The binary form holds Id, Version, Timestamp
 * ticks and IsRemoved, in that order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    [DataContract]
    [Item]
    [BinaryClass]
    public class ObjectSyncHeader : ObjectBase, IEquatable<ObjectSyncHeader>, ISyncHeader<Guid>, ICustomBinarySerializable
    {
        public bool IsDeleted { get { return this.IsRemoved; } }
        public bool IsValid { get { return this.Id != Guid.Empty; } }

        [Field("Timestamp")]
        [DataMember]
        public override DateTime Timestamp {
            get { return base.Timestamp; }
            set { base.Timestamp = value; }
        }
        public IList<TKey> GetUniqueKeys<TKey>()
        {
            // Unlike the Google headers, the key is the Guid itself, so TKey must be Guid or the
            // cast throws.
            return new List<TKey> { (TKey)(object)this.Id };
        }

        public IList<TKey> GetAdditionalKeys<TKey>()
        {
            return new List<TKey>();
        }

        #region Equatable

        public bool Equals(ObjectSyncHeader other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public void WriteDataTo(CustomBinaryWriter writer)
        {
            writer.Write(this.Id.ToString());
            writer.Write(this.Version);
            // Stored as ticks. SetDataFrom rebuilds the value with new DateTime(ticks), which
            // leaves its Kind unspecified.
            writer.Write(this.Timestamp.Ticks);
            writer.Write(this.IsRemoved);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            // Reads fields in the order WriteDataTo writes them: id string, version, ticks,
            // removed flag.
            this.Id = Guid.Parse(reader.ReadString());
            this.Version = reader.ReadInt32();
            this.Timestamp = new DateTime(reader.ReadInt64());
            this.IsRemoved = reader.ReadBoolean();
        }

        #endregion
    }
}
