/*
 * Writes sync records with CustomBinaryWriter, rewinds, then reads them back with
 * CustomBinaryReader into fresh instances and compares the fields. In the exclusion test, several
 * records share one stream, so they must be read in the order they were written. The tests also
 * fix value ranges: a header version wider than 16 bits survives, while an entity relation version
 * keeps only its low 16 bits.
 */
using System;
using System.IO;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class WireFormatTests
    {
        private static CustomBinaryReader RoundTrip(Action<CustomBinaryWriter> write)
        {
            var stream = new MemoryStream();
            write(new CustomBinaryWriter(stream));
            // Rewinding lets the reader start at the first byte written; otherwise it would begin
            // at the end of the stream.
            stream.Position = 0;
            return new CustomBinaryReader(stream);
        }

        [Fact]
        public void ExclusionsRoundTrip()
        {
            var objectExclusion = new ObjectSyncExclusion { EntityId = Guid.NewGuid(), ExcludeAdd = true, ExcludeDelete = true };
            var clipad = new ClipadSyncExclusion { EntityId = "c1", ExcludeUpdate = true };
            var outlook = new OutlookSyncExclusion { EntityId = "o1", ExcludeAdd = true };
            var qb = new QBSyncExclusion { EntityId = "q1", ExcludeDelete = true };
            CustomBinaryReader reader = RoundTrip(w =>
            {
                objectExclusion.WriteDataTo(w);
                clipad.WriteDataTo(w);
                outlook.WriteDataTo(w);
                qb.WriteDataTo(w);
            });
            var objectBack = new ObjectSyncExclusion();
            objectBack.SetDataFrom(reader);
            var clipadBack = new ClipadSyncExclusion();
            clipadBack.SetDataFrom(reader);
            var outlookBack = new OutlookSyncExclusion();
            outlookBack.SetDataFrom(reader);
            var qbBack = new QBSyncExclusion();
            qbBack.SetDataFrom(reader);

            // ExcludeUpdate was never set on this record, so it must read back false.
            Assert.Equal((objectExclusion.EntityId, true, false, true), (objectBack.EntityId, objectBack.ExcludeAdd, objectBack.ExcludeUpdate, objectBack.ExcludeDelete));
            Assert.Equal(("c1", false, true, false), (clipadBack.EntityId, clipadBack.ExcludeAdd, clipadBack.ExcludeUpdate, clipadBack.ExcludeDelete));
            Assert.Equal(("o1", true, false, false), (outlookBack.EntityId, outlookBack.ExcludeAdd, outlookBack.ExcludeUpdate, outlookBack.ExcludeDelete));
            Assert.Equal(("q1", false, false, true), (qbBack.EntityId, qbBack.ExcludeAdd, qbBack.ExcludeUpdate, qbBack.ExcludeDelete));
            // A read position equal to the stream's length shows the four records used up exactly
            // the bytes written, no more and no less.
            Assert.Equal(reader.BaseStream.Length, reader.BaseStream.Position);
        }

        [Fact]
        public void ObjectSyncHeaderRoundTrips()
        {
            // 70000 needs more than 16 bits, and the 9 milliseconds check that sub-second time
            // survives.
            var header = new ObjectSyncHeader { Id = Guid.NewGuid(), Version = 70000, Timestamp = new DateTime(2023, 4, 5, 6, 7, 8, 9), IsRemoved = true };
            CustomBinaryReader reader = RoundTrip(header.WriteDataTo);
            var back = new ObjectSyncHeader();
            back.SetDataFrom(reader);
            // IsRemoved is written but IsDeleted is read, so both must map to the same stored
            // flag.
            Assert.Equal((header.Id, 70000, header.Timestamp, true), (back.Id, back.Version, back.Timestamp, back.IsDeleted));
        }

        [Fact]
        public void EntityRelationKeepsVersionInSixteenBits()
        {
            // 65536 + 5 = 65541; dropping the bits above 16 leaves 5, which is the value that must
            // come back.
            var relation = new EntityRelation(EntityType.User, Guid.NewGuid(), EntityType.Group, Guid.NewGuid(), EntityRelationType.Member) { Version = 65536 + 5 };
            CustomBinaryReader reader = RoundTrip(relation.WriteDataTo);
            var back = new EntityRelation();
            back.SetDataFrom(reader);
            Assert.Equal(5, back.Version);
        }
    }
}
