using System;

namespace PELDEBEX.ServerCluster.Common
{

    /// <summary>
    /// Represents a database field that is mapped to a MSWord Field defined in a MSWordTemplate.
    /// </summary>
    [Serializable, Item("MSWordMapping")]
    public class MSWordMapping : ObjectBase, IComparable
    {

        #region private fields
        private string m_msWordFieldName ;
        private System.Guid m_fieldId ;
        private System.Guid m_templateId ;
        #endregion


        #region public properties
        ///<summary>
        ///Name of the DB field
        ///</summary>
        [Field("FieldName")]
        public string MSWordFieldName
        {
            get { return m_msWordFieldName; }
            set { m_msWordFieldName=value; }
        }
        /// <summary>
        /// This persists under the name "FieldId", while MSWordFieldName persists as "FieldName".
        /// </summary>
        [Field("FieldId")]
        public System.Guid FieldId
        {
            get { return m_fieldId; }
            set { m_fieldId=value; }
        }
        ///<summary>
        ///Foreign key to the template object
        ///</summary>
        [Field("TemplateId")]
        public System.Guid TemplateId
        {
            get { return m_templateId; }
            set { m_templateId=value; }
        }
        #endregion

        #region Public methods


        /// <summary>
        /// This method is used for comparisons of two objects of the same type.
        /// Unlike Equals, this method returns the result of the comparison to allow for sorting.
        /// </summary>
        /// <param name="obj">Something to compare against</param>
        /// <returns>0 for same, otherwise the order of TemplateId, MSWordFieldName, then FieldId</returns>
        /// <remarks>DO NOT DECLARE AS OVERRIDE</remarks>
        public int CompareTo(Object obj)
        {
            // As in MSWordField: 0 only for the same runtime type with TemplateId, MSWordFieldName
            // and FieldId all equal; null comes first, another runtime type is ordered by its name.
            if (obj == null)
            {
                return 1;
            }
            if (obj.GetType() != GetType())
            {   //wrong type so not the same
                return string.CompareOrdinal(GetType().AssemblyQualifiedName, obj.GetType().AssemblyQualifiedName);
            }
            MSWordMapping tempObj = (MSWordMapping)obj;
            int result = TemplateId.CompareTo(tempObj.TemplateId);
            if (result == 0)
                result = string.CompareOrdinal(MSWordFieldName, tempObj.MSWordFieldName);
            if (result == 0)
                result = FieldId.CompareTo(tempObj.FieldId);

            //0 when they are the same
            return result;
        }//end CompareTo

        #endregion


        #region Equals and GetHashCode implementation
        /// <summary>
        /// The key is the triple TemplateId, MSWordFieldName and FieldId, so one template may map
        /// the same field name to different FieldIds as separate mappings.
        /// </summary>
        public bool Equals(MSWordMapping other)
        {
            if (object.ReferenceEquals(other, this))
                return true;

            //check for null
            if (other == null)
                return false;

            //check the primary key for equivalence
            return (TemplateId == other.TemplateId)
                && (MSWordFieldName == other.MSWordFieldName)
                && (FieldId == other.FieldId);
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            // Subclass instances never compare equal to a plain MSWordMapping.
            if (obj.GetType() != this.GetType())
                return false;

            MSWordMapping mapping = (MSWordMapping)obj;
            return this.Equals(mapping);
        }

        /// <summary>
        /// The hash uses the same three members as Equals, so equal mappings always hash alike.
        /// Separators are absent, so different triples can produce the same string, which gives a
        /// collision but not a false equality.
        /// </summary>
        public override int GetHashCode()
        {
            // Using a formatted string method to hash the key members of the class
            return (string.Format("{0}{1}{2}",
                this.TemplateId,
                this.MSWordFieldName,
                this.FieldId)).GetHashCode();
        }

        /// <summary>
        /// The casts to object are needed to test for null without calling this operator again.
        /// </summary>
        public static bool operator ==(MSWordMapping obj1, MSWordMapping obj2)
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

        public static bool operator !=(MSWordMapping obj1, MSWordMapping obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(MSWordMapping obj1, Object obj2)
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

        public static bool operator !=(MSWordMapping obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The arguments are reversed so Equals always runs on the MSWordMapping operand.
        /// </summary>
        public static bool operator ==(Object obj1, MSWordMapping obj2)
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

        public static bool operator !=(Object obj1, MSWordMapping obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }//end MSWordMapping
}//end Common
