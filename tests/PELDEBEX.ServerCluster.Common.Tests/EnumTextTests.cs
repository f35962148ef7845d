/*
 * Checks how enum values kept as name strings behave when the text is missing, unknown or
 * differently cased, and what a binary read does with a byte the enum does not name.
 */
using System;
using System.IO;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class EnumTextTests
    {
        [Fact]
        public void GetterThrowsWhileTheNameIsUnsetOrUnknown()
        {
            // An unset name gives ArgumentNullException and an unmatched one gives
            // ArgumentException, so the text must be set before the enum is read.
            Assert.Throws<ArgumentNullException>(() => new EntityBase().EntityType);
            Assert.Throws<ArgumentNullException>(() => new ItemRelation().RightType);
            Assert.Throws<ArgumentException>(() => new Property("Fax", Guid.NewGuid()).PropertyTypeEnum);
        }

        [Fact]
        public void ParseEnumIgnoresCaseOnlyWhenAsked()
        {
            Assert.Throws<ArgumentException>(() => Utilities.ParseEnum<EntityType>("contact"));
            Assert.Equal(EntityType.Contact, Utilities.ParseEnum<EntityType>("contact", true));
        }

        [Fact]
        public void EntityRelationReadsAByteTheEnumDoesNotName()
        {
            var stream = new MemoryStream();
            new EntityRelation(EntityType.Contact, Guid.NewGuid(), EntityType.Company, Guid.NewGuid(), EntityRelationType.Link)
                .WriteDataTo(new CustomBinaryWriter(stream));
            byte[] bytes = stream.ToArray();
            // Offset 27 is 16 Guid bytes plus 2 for Version, 8 for the Int64 timestamp and 1 for
            // the bool, so LeftType is read from a single byte.
            bytes[16 + 2 + 8 + 1] = 200; // LeftType follows Id, Version, Timestamp and IsRemoved.
            var relation = new EntityRelation();
            relation.SetDataFrom(new CustomBinaryReader(new MemoryStream(bytes)));
            Assert.Equal((EntityType)200, relation.LeftType);
            Assert.Equal(EntityType.Company, relation.RightType);
        }
    }
}
