using System;
using PELDEBEX.Library.CommonLibrary;



namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// An INFO entity.
    /// </summary>
    [Serializable]
    [Item]
    public class EntityBase : CloneableItem<EntityBase>, IComparable
    {
        /// <summary>
        /// Holds the enum name, such as "Email", rather than its number, so the column holds text.
        /// </summary>
        [Field("CVtype")]
        private String m_entityType;


        /// <summary>
        /// Default Constructor.
        /// </summary>
        public EntityBase() { }

        /// <summary>
        /// Converting Constructor.
        /// </summary>
        public EntityBase(EntityType type, Guid id)
        {
            // Both assignments go through the properties, so the type is stored as its name.
            EntityType = type;
            Id = id;
        }

        #region Properties

        /// <summary>
        /// Gets the ROW Guid Property.
        /// </summary>
        [Field("CVid")]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets the Type Property.
        /// </summary>
        public EntityType EntityType
        {
            // Parses the stored name. After the default constructor the field is null until a type
            // is set, and Parse throws on null or on a name the enum lacks.
            get { return (EntityType)Enum.Parse(typeof(EntityType), m_entityType); }
            set { m_entityType = value.ToString(); }
        }

        #endregion

        #region IComparable

        /// <summary>
        /// Compares this <see cref="EntityBase"/> to another object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>0 if both objects are equal, otherwise the order of Id, then of the stored type name.</returns>
        public int CompareTo(object obj)
        {
            // Any object is greater than null. Objects of another runtime type are ordered by that
            // type's name, so only objects of the same runtime type can be equal.
            if (obj == null) return 1;
            if (obj.GetType() != GetType()) return string.CompareOrdinal(GetType().AssemblyQualifiedName, obj.GetType().AssemblyQualifiedName);

            var comparable = (EntityBase) obj;
            int result = Id.CompareTo(comparable.Id);
            return result != 0 ? result : string.CompareOrdinal(m_entityType, comparable.m_entityType);
        }

        #endregion

        #region IEquatable<EntityBase> Members

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="other"></param>
        public bool Equals(EntityBase other)
        {
            if (ReferenceEquals(other, this))
                return true;

            // This calls operator ==(EntityBase, EntityBase), which checks references before
            // calling Equals, so a null argument returns here without recursing.
            if (other == (EntityBase) null)
                return false;

            // Equality uses only Id and the stored type name, so an entity with no type set yet
            // compares without parsing. It must stay in step with GetHashCode.
            return (Id == other.Id && m_entityType == other.m_entityType);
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

            // Requires the exact same runtime type, so a derived instance never equals a plain
            // EntityBase with the same Id.
            if (obj.GetType() != GetType())
                return false;

            var entity = (EntityBase)obj;
            return Equals(entity);
        }

        /// <summary>
        /// Returns the HashCode based on the serializable members
        /// of this object.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same two values Equals compares, joined as text, for example
            // "Contact|<guid>". Equal objects therefore get equal hashes.
            return $"{m_entityType}|{Id}".GetHashCode();
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(EntityBase obj1, EntityBase obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            // If one is null, but not both, return false.
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Both sides are non-null here, so equality falls to the typed Equals.
            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(EntityBase obj1, EntityBase obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(EntityBase obj1, object obj2)
        {
            // This overload catches comparisons with an untyped object. It routes through
            // Equals(object), which requires the exact same runtime type.
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(EntityBase obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns true if both objects are equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator ==(object obj1, EntityBase obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;

            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;

            // Arguments are swapped so that EntityBase's own Equals decides, whichever side it is
            // on.
            return obj2.Equals(obj1);
        }

        /// <summary>
        /// Returns true if both objects are not equal.
        /// </summary>
        /// <param name="obj1"></param>
        /// <param name="obj2"></param>
        public static bool operator !=(object obj1, EntityBase obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion
    }
}
