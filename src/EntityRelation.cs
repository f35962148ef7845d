using System;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.Utils.Common;



namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// An INFO Entity Relationship.
    /// </summary>
    [Serializable]
    [ItemAttribute("EntityRelation")]
    [BinaryClassType(GuidBinaryCode.EntityRelation)]
    public class EntityRelation : ObjectBase<EntityRelation>, ICustomBinarySerializable
    {
        #region Fields

        /// <summary>
        /// Enum values are kept as names in these text columns and are parsed back in the property
        /// getters.
        /// </summary>
        [Field("CVleftType")]
        private String m_leftType;
        [Field("CVrightType")]
        private String m_rightType;
        [Field("CVtype")]
        private String m_type;

        #endregion


        /// <summary>
        /// Default Constructor.
        /// </summary>
        public EntityRelation()
        {
        }

        /// <summary>
        /// Converting Constructor.
        /// </summary>
        /// <param name="leftType"></param>
        /// <param name="leftId"></param>
        /// <param name="rightType"></param>
        /// <param name="rightId"></param>
        /// <param name="type"></param>
        public EntityRelation(EntityType leftType, Guid leftId, EntityType rightType, Guid rightId, EntityRelationType type)
        {
            // The setters turn each enum into its name, so the text fields are set only through
            // this constructor or the properties.
            LeftType = leftType;
            LeftId = leftId;
            RightType = rightType;
            RightId = rightId;
            Type = type;
        }

        #region Properties

        /// <summary>
        /// Gets the Base A ID Property.
        /// </summary>
        [Field("CVleftId")]
        public Guid LeftId { get; set; }

        /// <summary>
        /// Gets the Base Type Property.
        /// </summary>
        public EntityType LeftType
        {
            // Throws until LeftType has been set, because the field starts as null.
            get { return (EntityType) Enum.Parse(typeof (EntityType), m_leftType); }
            set { m_leftType = value.ToString(); }
        }

        /// <summary>
        /// Gets the Base B ID Property.
        /// </summary>
        [Field("CVrightId")]
        public Guid RightId { get; set; }

        /// <summary>
        /// Gets the Base B Type Property.
        /// </summary>
        public EntityType RightType
        {
            get { return (EntityType) Enum.Parse(typeof (EntityType), m_rightType); }
            set { m_rightType = value.ToString(); }
        }

        /// <summary>
        /// Gets the Type of the Relationship.
        /// </summary>
        public EntityRelationType Type
        {
            get { return (EntityRelationType) Enum.Parse(typeof (EntityRelationType), m_type); }
            set { m_type = value.ToString(); }
        }

        #endregion

        #region ICustomBinarySerializable Members

        /// <summary>
        /// Writes the data to a binary stream.
        /// </summary>
        public void WriteDataTo(CustomBinaryWriter writer)
        {
            // The order of these writes is the wire format. SetDataFrom must read the same fields
            // in the same order with the same widths.
            writer.Write(Id);
            // Version is narrowed to 16 bits; values above 65535 do not fit.
            writer.Write((UInt16) Version);
            writer.Write(Timestamp);
            writer.Write(IsRemoved);

            // Each enum is written as one byte, so only values 0 to 255 survive the round trip.
            writer.Write((Byte) LeftType);
            writer.Write(LeftId);
            writer.Write((Byte) RightType);
            writer.Write(RightId);

            writer.Write((Byte) Type);
        }

        /// <summary>
        /// Reads data from a binary stream and sets the appropriate fields.
        /// </summary>
        public void SetDataFrom(CustomBinaryReader reader)
        {
            // The reads mirror WriteDataTo field for field. Changing one side without the other
            // misreads every field after the change.
            Id = reader.ReadGuid();
            Version = reader.ReadUInt16();
            Timestamp = reader.ReadDateTime();
            IsRemoved = reader.ReadBoolean();

            // The byte is cast back to the enum without a range check; the setter then stores the
            // name, and any value not named in the enum is stored as its digits.
            LeftType = (EntityType) reader.ReadByte();
            LeftId = reader.ReadGuid();
            RightType = (EntityType) reader.ReadByte();
            RightId = reader.ReadGuid();

            Type = (EntityRelationType) reader.ReadByte();
        }

        #endregion
    }
}
