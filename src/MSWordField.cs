using System;


namespace PELDEBEX.ServerCluster.Common
{
    //<doc id="MSWordFieldguid" type="class">
    //  <summary>
    //  The MSWordField class is an object that is contained in the MSWordTemplate 
    //  object and describes the key fields that VPA uses to translate the file.
    //  This object is necessary for creating the MSWordMapping object
    //  </summary>
    //</doc>
    [Serializable, Item("MSWordField")]
    public class MSWordField : ObjectBase, IComparable
    {
        #region private fields
        /// <summary>
        /// Only this field carries a persistence name here; Id comes from ObjectBase.
        /// </summary>
        [Field("FieldName")]
        private string m_fieldName;
        #endregion

        #region constructor/destructor
        public MSWordField()
        {
        }

        /// <summary>
        /// Sets Id and FieldName together, so a field built this way has both parts of its key from
        /// the start.
        /// </summary>
        public MSWordField(Guid fieldId, String fieldName)
        {
            Id = fieldId;
            FieldName = fieldName;
        }
        #endregion

        #region public properties
        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// This method is used for comparisons of two objects of the same type.
        /// Unlike Equals, this method returns the result of the comparison to allow for sorting.
        /// </summary>
        /// <param name="obj">Something to compare against</param>
        /// <returns>0 for same, otherwise the order of Id, then of FieldName</returns>
        /// <remarks>DO NOT DECLARE AS OVERRIDE</remarks>
        public int CompareTo(Object obj)
        {
            // 0 only when the runtime type is the same and both Id and FieldName match. Null comes
            // first, and another runtime type is ordered by its name.
            if (obj == null)
            {
                return 1;
            }
            if (obj.GetType() != GetType())
            {   //wrong type so not the same
                return string.CompareOrdinal(GetType().AssemblyQualifiedName, obj.GetType().AssemblyQualifiedName);
            }
            MSWordField tempObj = (MSWordField)obj;
            // String comparison here is ordinal and case-sensitive, so "Name" and "name" count as
            // different fields.
            int result = Id.CompareTo(tempObj.Id);
            if (result != 0)
            {   //not the same
                return result;
            }

            return string.CompareOrdinal(m_fieldName, tempObj.m_fieldName);
        }


        #endregion

        #region Equals and GetHashCode implementation
        /// <summary>
        /// Equality is keyed on Id and FieldName, the same pair CompareTo checks, so CompareTo
        /// returns 0 exactly when this returns true for a non-null MSWordField.
        /// </summary>
        public bool Equals(MSWordField other)
        {
            if (object.ReferenceEquals(other, this))
                return true;

            //check for null
            if (other == null)
                return false;

            //check the primary key for equivalence
            return (Id == other.Id) && (FieldName == other.FieldName);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // An exact type match is required, so a subclass instance is never equal to a plain
            // MSWordField even when Id and FieldName match.
            if (obj.GetType() != this.GetType())
                return false;

            MSWordField field = (MSWordField)obj;
            return this.Equals(field);
        }

        public override int GetHashCode()
        {
            // Using a formatted string method to hash the key members of the class
            return (string.Format("{0}",
                this.Id,
                this.FieldName)).GetHashCode();
        }

        /// <summary>
        /// The casts to object keep the null checks from calling this operator again and recursing.
        /// </summary>
        public static bool operator ==(MSWordField obj1, MSWordField obj2)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            // Return true if the fields match:
            return obj1.Equals(obj2);
        }

        public static bool operator !=(MSWordField obj1, MSWordField obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// These mixed overloads let a comparison against an object-typed value reach
        /// Equals(object), which still demands an exact type match.
        /// </summary>
        public static bool operator ==(MSWordField obj1, Object obj2)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || (obj2 == null))
            {
                return false;
            }

            // Return true if the fields match:
            return obj1.Equals(obj2);
        }

        public static bool operator !=(MSWordField obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Operands are swapped so the MSWordField side always runs Equals and null on the left is
        /// handled before any call.
        /// </summary>
        public static bool operator ==(Object obj1, MSWordField obj2)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if ((obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            // Return true if the fields match:
            return obj2.Equals(obj1);
        }

        public static bool operator !=(Object obj1, MSWordField obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
