using System;


namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// INFO Item relation.
    /// </summary>
    [Serializable]
    [ItemAttribute("ItemRelation")]
    public class ItemRelation : ObjectBase<ItemRelation>, IEquatable<ItemRelation>
    {
        #region Members

        /// <summary>
        /// These four fields together form the primary key: entity type and ID on the left, item
        /// type and ID on the right.
        /// </summary>
        [Field("CVleftType", IsPrimary = true)]
        private String m_leftType;
        [Field("CVleftId", IsPrimary = true)]
        private Guid m_leftId;
        [Field("CVrightType", IsPrimary = true)]
        private String m_rightType;
        [Field("CVrightId", IsPrimary = true)]
        private Guid m_rightId;
        /// <summary>
        /// Direction is not part of the key. It defaults to Incoming, so the getter never parses
        /// null.
        /// </summary>
        [Field("CVdirection")]
        private String m_direction = ItemDirection.Incoming.ToString();

        #endregion

        #region Constructors

        /// <summary>
        /// Basic Constructor.
        /// </summary>
        public ItemRelation()
        {
        }

        /// <summary>
        /// Converting Constructor.
        /// </summary>
        public ItemRelation(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId)
        {
            // This constructor leaves Direction at its Incoming default.
            m_leftType = leftType.ToString();
            m_leftId = leftId;
            m_rightType = rightType.ToString();
            m_rightId = rightId;
        }

        /// <summary>
        /// Converting Constructor.
        /// </summary>
        public ItemRelation(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId, ItemDirection direction)
        {
            // Same as the four-argument form, but the direction is set explicitly.
            m_leftType = leftType.ToString();
            m_leftId = leftId;
            m_rightType = rightType.ToString();
            m_rightId = rightId;
            m_direction = direction.ToString();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the Entity Type Property.
        /// </summary>
        public EntityType LeftType
        {
            // Throws until a left type is set, for example after the basic constructor.
            get { return (EntityType) Enum.Parse(typeof (EntityType), m_leftType); }
            set { m_leftType = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the Entity Id Property.
        /// </summary>
        public Guid LeftId
        {
            get { return m_leftId; }
            set { m_leftId = value; }
        }
        /// <summary>
        /// Gets or sets the Item Type Property.
        /// </summary>
        public ItemType RightType
        {
            // Throws until a right type is set, for example after the basic constructor.
            get { return (ItemType) Enum.Parse(typeof (ItemType), m_rightType); }
            set { m_rightType = value.ToString(); }
        }

        /// <summary>
        /// Gets or sets the Item Id Property.
        /// </summary>
        public Guid RightId
        {
            get { return m_rightId; }
            set { m_rightId = value; }
        }

        /// <summary>
        /// Gets or sets the Item Direction Property.
        /// </summary>
        public ItemDirection Direction
        {
            get { return (ItemDirection) Enum.Parse(typeof (ItemDirection), m_direction); }
            set { m_direction = value.ToString(); }
        }
        #endregion

        #region IEquatable

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="other"></param>
        public bool Equals(ItemRelation other)
        {
            if (ReferenceEquals(other, this))
                return true;

            if (other == (ItemRelation) null)
                return false;

            // Direction and IsRemoved are compared as well as the key, so two rows with the same
            // key can still be unequal.
            return
                (LeftType == other.LeftType &&
                LeftId == other.LeftId &&
                RightType == other.RightType &&
                RightId == other.RightId &&
                Direction == other.Direction &&
                 IsRemoved == other.IsRemoved);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj"></param>
        public override bool Equals(Object obj)
        {
            // If run-time types are not exactly the same, return false.
            if (ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Requires the exact same runtime type.
            if (obj.GetType() != GetType())
                return false;

            ItemRelation relation = (ItemRelation) obj;
            return Equals(relation);
        }
        /// <summary>
        /// Returns the HashCode based on the serializable members
        /// of this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same six members Equals compares, joined with "|".
            string hashCodeString = string.Format("{0}|{1}|{2}|{3}|{4}|{5}",
                                           LeftType, LeftId, RightType, RightId, Direction, IsRemoved);

            return hashCodeString.GetHashCode();
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(ItemRelation obj1, ItemRelation obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // If one is null, but not both, return false.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Both sides are non-null, so the typed Equals decides.
            return obj1.Equals(obj2);
        }
        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(ItemRelation obj1, ItemRelation obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(ItemRelation obj1, Object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Untyped comparison goes through Equals(object) and its exact-type check.
            return obj1.Equals(obj2);
        }
        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(ItemRelation obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(Object obj1, ItemRelation obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Arguments are swapped so that ItemRelation's own Equals decides.
            return obj2.Equals(obj1);
        }
        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(Object obj1, ItemRelation obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
