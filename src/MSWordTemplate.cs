using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;


namespace PELDEBEX.ServerCluster.Common
{
	
    /// <summary>
    /// Defines the format and mapping to fields for a MSWord translation product
    /// </summary>
    [Serializable, Item("MSWordTemplate")]
	public class MSWordTemplate : ObjectBase
	{
		
		#region private fields
		/// <summary>
		/// This list is not given a persistence field name, unlike the scalar members.
		/// </summary>
		private IList<MSWordMapping> m_mappings;
        /// <summary>
        /// The persisted value is the raw int, and TemplateType only converts it to and from the
        /// enum.
        /// </summary>
        [Field("TemplateType")]
        private int m_templateType;
        private string m_templateName ;
        private System.Guid m_binaryFileId ;
        private bool m_isDefault ;
		#endregion

        /// <summary>
        /// The constructor starts Mappings as an empty list, so a new template never has a null
        /// list. The setter can still assign null.
        /// </summary>
        public MSWordTemplate()
		{
			m_mappings = new List<MSWordMapping>();
		}

		#region public properties
		public IList<MSWordMapping> Mappings 
		{
			get { return m_mappings; }
			set { m_mappings = value; }
		}
        ///<summary>
        ///Name that the template will be known and available by
        ///</summary>
        [Field("TemplateName")]
        public string TemplateName
        {
            get { return m_templateName; }
            set { m_templateName=value; }
        }
        ///<summary>
        ///Foreign key to the binary file object that contains the actual microsoft word file
        ///</summary>
        [Field("BinaryFileId")]
        public System.Guid BinaryFileId
        {
            get { return m_binaryFileId; }
            set { m_binaryFileId=value; }
        }
        ///<summary>
        ///Boolean that indicates wheither this template should be considered the default one to use for 
        ///printing out information. (e.g., samples)
        ///</summary>
        [Field("IsDefault")]
        public bool IsDefault
        {
            get { return m_isDefault; }
            set { m_isDefault=value; }
        }
        ///<summary>
        ///This value defines what the type of template this is. e.g., desktop or Appmanager
        ///</summary>
        public MSWordTemplateType TemplateType
        {
            // An enum cast is unchecked, so any stored int converts, including one with no named
            // MSWordTemplateType member.
            get { return (MSWordTemplateType)m_templateType; }
            set { m_templateType = (int)value; }
        }
        #endregion


        #region Equals and GetHashCode implementation
        /// <summary>
        /// Every member Equals compares, including the whole Mappings list, feeds this hash, so
        /// changing a mapping changes the hash. Do not mutate a template while it is used as a
        /// dictionary key or set member.
        /// </summary>
        public override int GetHashCode()
        {
            int hashcode = base.GetHashCode();

            hashcode = EquatableUtils.GetObjectHashCode(this.Mappings, hashcode);
            hashcode = EquatableUtils.GetObjectHashCode(this.TemplateName, hashcode);
            hashcode = EquatableUtils.GetObjectHashCode(this.BinaryFileId, hashcode);
            hashcode = EquatableUtils.GetObjectHashCode(this.IsDefault, hashcode);
            hashcode = EquatableUtils.GetObjectHashCode(this.TemplateType, hashcode);
            return hashcode;
        }

        /// <summary>
        /// base.Equals is checked first, and other is dereferenced only after that check passes.
        /// </summary>
        public bool Equals(MSWordTemplate other)
        {
            //check for null
            if (!base.Equals(other))
                return false;

            // The members are compared in the same set used by GetHashCode, and this set has to
            // stay in step with it.
            return (EquatableUtils.EqualTo(this.Mappings, other.Mappings))
               && (EquatableUtils.EqualTo(this.TemplateName, other.TemplateName))
               && (EquatableUtils.EqualTo(this.BinaryFileId, other.BinaryFileId))
               && (EquatableUtils.EqualTo(this.IsDefault, other.IsDefault))
               && (EquatableUtils.EqualTo(this.TemplateType, other.TemplateType));
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, this))
                return true;

            if (obj == null)
                return false;

            if (obj.GetType() != this.GetType())
                return false;

            MSWordTemplate template = (MSWordTemplate)obj;
            return this.Equals(template);
        }

        public static bool operator ==(MSWordTemplate obj1, MSWordTemplate obj2)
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

        public static bool operator !=(MSWordTemplate obj1, MSWordTemplate obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The mixed overloads route an object-typed operand through Equals(object), which requires
        /// an exact type match.
        /// </summary>
        public static bool operator ==(MSWordTemplate obj1, Object obj2)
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

        public static bool operator !=(MSWordTemplate obj1, Object obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The operands are swapped so Equals runs on the MSWordTemplate side.
        /// </summary>
        public static bool operator ==(Object obj1, MSWordTemplate obj2)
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

        public static bool operator !=(Object obj1, MSWordTemplate obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion

    }
	
}
