/*
 * Links two Guid ids, compares by value and serializes itself in a compact binary form. The typed
 * and untyped Equals, every equality operator and the hash depend on KeyId and ValueId alone.
 * WriteDataTo and SetDataFrom move the same two values in the same order.
 */
using System;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    [ItemAttribute]
    [BinaryClass]
    public class KeyValueIdPair : NotifiableObject, IEquatable<KeyValueIdPair>, ICustomBinarySerializable
    {
        private Guid m_keyId;
        private Guid m_valueId;

        [FieldAttribute("KeyId")]
        public Guid KeyId
        {
            get { return m_keyId; }
            set { m_keyId = value; }
        }

        [FieldAttribute("ValueId")]
        public Guid ValueId
        {
            get { return m_valueId; }
            set { m_valueId = value; }
        }

        /// <summary>
        /// Typed path that does the real comparison; the object overload forwards here after an
        /// exact-type check.
        /// </summary>
        public bool Equals(KeyValueIdPair other)
        {
            if (ReferenceEquals(other, this))
                return true;
            if (other == null)
                return false;
            return KeyId == other.KeyId && ValueId == other.ValueId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this))
                return true;
            if (obj == null)
                return false;
            if (obj.GetType() != GetType())
                return false;
            var keyValueIdPair = (KeyValueIdPair)obj;
            return Equals(keyValueIdPair);
        }

        public override int GetHashCode()
        {
            // Hashes the joined text of both Guids, so pairs that are equal under Equals hash
            // alike. Swapping key and value changes the text.
            return string.Concat(KeyId, ValueId).GetHashCode();
        }

        public static bool operator ==(KeyValueIdPair obj1, KeyValueIdPair obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return (true);
            if (ReferenceEquals(obj1, null)) return (false);
            if (ReferenceEquals(obj2, null)) return (false);
            return (obj1.Equals(obj2));
        }

        public static bool operator !=(KeyValueIdPair obj1, KeyValueIdPair obj2)
        {
            return (!(obj1 == obj2));
        }

        /// <summary>
        /// These mixed overloads compare a pair with an object-typed value. Equals(object) then
        /// demands the exact type, so a pair never equals an instance of another type, even one
        /// holding the same ids.
        /// </summary>
        public static bool operator ==(KeyValueIdPair obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return (true);
            if (ReferenceEquals(obj1, null)) return (false);
            if (ReferenceEquals(obj2, null)) return (false);
            return (obj1.Equals(obj2));
        }

        public static bool operator !=(KeyValueIdPair obj1, object obj2)
        {
            return (!(obj1 == obj2));
        }

        /// <summary>
        /// The operands are swapped so that the pair's own Equals runs, which gives the same answer
        /// as the overload above.
        /// </summary>
        public static bool operator ==(object obj1, KeyValueIdPair obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return (true);
            if (ReferenceEquals(obj1, null)) return (false);
            if (ReferenceEquals(obj2, null)) return (false);
            return (obj2.Equals(obj1));
        }

        public static bool operator !=(object obj1, KeyValueIdPair obj2)
        {
            return (!(obj1 == obj2));
        }

        public void WriteDataTo(CustomBinaryWriter writer)
        {
            // The order must match SetDataFrom, key first and then value. Reading them in reverse
            // would swap the two ids without any error.
            writer.Write(KeyId);
            writer.Write(ValueId);
        }

        public void SetDataFrom(CustomBinaryReader reader)
        {
            KeyId = reader.ReadGuid();
            ValueId = reader.ReadGuid();
        }
    }
}
