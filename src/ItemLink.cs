using System;



namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// An INFO Item Link.
    /// </summary>
    [Serializable]
    [ItemAttribute("ItemLink")]
    public class ItemLink : ObjectBase<ItemLink>, IEquatable<ItemLink>
    {
        #region Fields

        /// <summary>
        /// Link types are stored as integers, unlike the name-based enums in the other items.
        /// </summary>
        [Field("CVprimaryType")]
        private Int32 m_primaryType;
        [Field("CVprimaryId")]
        private Guid m_primaryId;
        [Field("CVsecondaryType")]
        private Int32 m_secondaryType;
        [Field("CVsecondaryId")]
        private Guid m_secondaryId;

        #endregion


        /// <summary>
        /// Basic Constructor.
        /// </summary>
        public ItemLink()
        {
            // Sets defaults so a new link has a valid SQL date and a non-null subject.
            Date = Constants.SqlMinimumDateTime;
            Subject = string.Empty;
        }

        #region Properties
        /// <summary>
        /// Gets or Sets the ID of the Primary Linked Item.
        /// </summary>
        public Guid PrimaryId
        {
            get { return m_primaryId; }
            set { m_primaryId = value; }
        }

        /// <summary>
        /// Gets or Sets the ID of the Secondary Linked Item.
        /// </summary>
        public Guid SecondaryId
        {
            get { return m_secondaryId; }
            set { m_secondaryId = value; }
        }

        /// <summary>
        /// Gets or Sets the Primary Type of Link of the item link.
        /// </summary>
        public LinkedItemType PrimaryType
        {
            // The cast is unchecked, so any stored integer comes back, even one the enum does not
            // name.
            get { return (LinkedItemType) m_primaryType; }
            set { m_primaryType = (Int32) value; }
        }

        /// <summary>
        /// Gets or Sets the Type of the secondary linked item.
        /// </summary>
        public LinkedItemType SecondaryType
        {
            get { return (LinkedItemType) m_secondaryType; }
            set { m_secondaryType = (Int32) value; }
        }

        /// <summary>
        /// Gets or Sets the Subject of the linked email.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or Sets the Email Date.
        /// </summary>
        public DateTime Date { get; set; }
        #endregion

        #region IEquatable<ItemLink> Members

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="other"></param>
        public bool Equals(ItemLink other)
        {
            if (ReferenceEquals(other, this))
                return true;

            if (other == (ItemLink)null)
                return false;

            // Subject and Date are excluded, so links that differ only in email details are equal.
            // IsRemoved is included.
            return
                (PrimaryType == other.PrimaryType &&
                 PrimaryId == other.PrimaryId &&
                 SecondaryType == other.SecondaryType &&
                 SecondaryId == other.SecondaryId &&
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

            ItemLink link = (ItemLink) obj;
            return Equals(link);
        }
        /// <summary>
        /// Returns the HashCode based on the serializable members
        /// of this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same five members Equals uses, joined with "|".
            string hashCodeString = string.Format("{0}|{1}|{2}|{3}|{4}", PrimaryType, PrimaryId, SecondaryType, SecondaryId, IsRemoved);

            return hashCodeString.GetHashCode();
        }


        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(ItemLink obj1, ItemLink obj2)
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
        public static bool operator !=(ItemLink obj1, ItemLink obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(ItemLink obj1, Object obj2)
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
        public static bool operator !=(ItemLink obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(Object obj1, ItemLink obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Arguments are swapped so that ItemLink's own Equals decides.
            return obj2.Equals(obj1);
        }
        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(Object obj1, ItemLink obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
