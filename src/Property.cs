using System;

namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Information about a property.
	/// </summary>
	[Serializable, Item]
	public class Property : CloneableItem<Property>
	{
		#region Fields

		private Guid m_propertyId;
		private string m_propertyType;

		#endregion

		#region Constructors
		
		public Property() { }

		/// <summary>
		/// Primary constructor.
		/// </summary>
		/// <param name="type">The property type.</param>
		/// <param name="id">The property id.</param>
		public Property(PropertyType type, Guid id)
		{
			// Stored as the enum name so that it can be saved as text.
			m_propertyType = type.ToString();
			m_propertyId = id;
		}

		public Property(string type, Guid id)
		{
			m_propertyType = type;
			m_propertyId = id;
		}

		#endregion

		#region Properties

		public Guid PropertyId
		{
			get { return m_propertyId; }
			set { m_propertyId = value; }
		}

		/// <summary>
		/// For supporting database storage.
		/// </summary>
		public string PropertyType
		{
			get { return m_propertyType; }
			set { m_propertyType = value; }
		}


		public PropertyType PropertyTypeEnum
		{
			// Throws when the stored text is null or not a name in PropertyType.
			get { return (PropertyType)Enum.Parse(typeof(PropertyType), m_propertyType); }
			set { m_propertyType = value.ToString(); }
		}

		#endregion
	}
}
