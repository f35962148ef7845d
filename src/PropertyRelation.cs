/*
 * Database record that links an entity on the left to a property on the right by type and id. Both
 * types are stored as enum name strings in CVleftType and CVrightType.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
	[Serializable, Item("PropertyRelation")]
	public class PropertyRelation : ObjectBase<PropertyRelation>
	{
		#region Constructors

		public PropertyRelation() { }

		public PropertyRelation(EntityType leftType, Guid leftId, PropertyType rightType, Guid rightId)
		{
			LeftType = leftType;
			LeftId = leftId;
			RightType = rightType;
			RightId = rightId;
		}

		#endregion

		#region Properties

		[Field("CVleftType")]
		private string m_leftType;

		public EntityType LeftType
		{
			// Enum.Parse reads the stored name, so until LeftType is assigned the field is null
			// and this getter throws; RightType behaves the same way.
			get { return (EntityType)Enum.Parse(typeof(EntityType), m_leftType); }
			set { m_leftType = value.ToString(); }
		}

		[Field("CVleftId")]
		public Guid LeftId { get; set; }

		[Field("CVrightType")]
		private string m_rightType;

		public PropertyType RightType
		{
			get { return (PropertyType)Enum.Parse(typeof(PropertyType), m_rightType); }
			set { m_rightType = value.ToString(); }
		}


		[Field("CVrightId")]
		public Guid RightId { get; set; }
		#endregion
	}
}
