using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PELDEBEX.ServerCluster.Common.Sync;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class SyncTests
    {
        [Fact]
        public void OutlookAndStoredHeadersGiveTheSameKey()
        {
            var outlook = new OutlookSyncHeader { OutlookStoreId = " store ", OutlookEntryId = " entry " };
            var stored = new InfoFloSyncHeader { OutlookStoreId = " store ", OutlookEntryId = " entry " };
            // Both header types must build the same key from the same ids. Otherwise an Outlook
            // item would not match its stored counterpart.
            Assert.Equal(outlook.GetUniqueKeys()[0], stored.GetUniqueKeys()[0]);
        }

        private static ObjectSyncHeaderPair ObjectPair(ObjectSyncHeader src, ObjectSyncHeader dest)
        {
            return new ObjectSyncHeaderPair { HeaderSrc = src, HeaderDest = dest };
        }

        [Fact]
        public void ObjectPairOrdersByVersionThenTimestamp()
        {
            DateTime early = new DateTime(2020, 1, 1), late = new DateTime(2021, 1, 1);
            // Version decides first. Timestamp only breaks a tie, and equal values on both give 0.
            Assert.Equal(1, ObjectPair(new ObjectSyncHeader { Version = 3, Timestamp = early }, new ObjectSyncHeader { Version = 2, Timestamp = late }).CompareSrcToDest());
            Assert.Equal(-1, ObjectPair(new ObjectSyncHeader { Version = 2, Timestamp = late }, new ObjectSyncHeader { Version = 3, Timestamp = early }).CompareSrcToDest());
            Assert.Equal(1, ObjectPair(new ObjectSyncHeader { Version = 2, Timestamp = late }, new ObjectSyncHeader { Version = 2, Timestamp = early }).CompareSrcToDest());
            Assert.Equal(-1, ObjectPair(new ObjectSyncHeader { Version = 2, Timestamp = early }, new ObjectSyncHeader { Version = 2, Timestamp = late }).CompareSrcToDest());
            Assert.Equal(0, ObjectPair(new ObjectSyncHeader { Version = 2, Timestamp = late }, new ObjectSyncHeader { Version = 2, Timestamp = late }).CompareSrcToDest());
        }

        [Fact]
        public void ObjectPairPresentHeaderBeatsAMissingOne()
        {
            // A present header beats a missing one, and two missing headers compare as 0.
            Assert.Equal(1, ObjectPair(new ObjectSyncHeader(), null).CompareSrcToDest());
            Assert.True(ObjectPair(new ObjectSyncHeader(), null).IsSrcUpdated());
            Assert.Equal(-1, ObjectPair(null, new ObjectSyncHeader()).CompareSrcToDest());
            Assert.True(ObjectPair(null, new ObjectSyncHeader()).IsDestUpdated());
            Assert.Equal(0, ObjectPair(null, null).CompareSrcToDest());
            // A missing source is never a source deletion. A removed destination counts as deleted
            // even with no source.
            Assert.False(ObjectPair(null, new ObjectSyncHeader { IsRemoved = true }).IsSrcDeleted());
            Assert.True(ObjectPair(null, new ObjectSyncHeader { IsRemoved = true }).IsDestDeleted());
        }

        [Fact]
        public void ObjectPairDeletionYieldsToANewerEdit()
        {
            // A removal only holds if its version is not below the other side's. A removed version
            // 1 loses to an edit at version 2, and an equal version keeps the removal.
            Assert.False(ObjectPair(new ObjectSyncHeader { Version = 1, IsRemoved = true }, new ObjectSyncHeader { Version = 2 }).IsSrcDeleted());
            Assert.True(ObjectPair(new ObjectSyncHeader { Version = 2, IsRemoved = true }, new ObjectSyncHeader { Version = 1 }).IsSrcDeleted());
            Assert.False(ObjectPair(new ObjectSyncHeader { Version = 2 }, new ObjectSyncHeader { Version = 1, IsRemoved = true }).IsDestDeleted());
            Assert.True(ObjectPair(new ObjectSyncHeader { Version = 1 }, new ObjectSyncHeader { Version = 1, IsRemoved = true }).IsDestDeleted());
            Assert.False(ObjectPair(new ObjectSyncHeader { Version = 1, IsRemoved = true }, new ObjectSyncHeader { Version = 1 }).IsDestDeleted());
        }

        [Fact]
        public void QBPairDeletionYieldsToANewerEdit()
        {
            DateTime synced = new DateTime(2020, 1, 1), edited = new DateTime(2020, 2, 1);
            var pair = new QBSyncHeaderPair<QBHeader, InfoFloHeader>
            {
                HeaderSrc = new QBHeader { IsDeleted = true, LastSync = synced, LastModified = synced },
                HeaderDest = new InfoFloHeader { LastSync = synced, LastModified = edited },
            };
            // The destination was edited after the last sync (February against January), which
            // overrides the source deletion. Once its LastModified equals LastSync, the deletion
            // holds.
            Assert.False(pair.IsSrcDeleted());
            pair.HeaderDest.LastModified = synced;
            Assert.True(pair.IsSrcDeleted());

            pair.HeaderSrc.IsDeleted = false;
            pair.HeaderDest.IsDeleted = true;
            Assert.True(pair.IsDestDeleted());
            pair.HeaderSrc.LastModified = edited;
            // A source edit after the sync cancels the destination deletion and makes compare 1.
            // With no source at all, the destination deletion stands.
            Assert.False(pair.IsDestDeleted());
            Assert.Equal(1, pair.CompareSrcToDest());
            pair.HeaderSrc = null;
            Assert.True(pair.IsDestDeleted());
            Assert.False(pair.IsSrcDeleted());
        }

        [Fact]
        public void GoogleAndClipadMissingSourceIsDeletedOnlyWhenLinked()
        {
            var google = new GoogleSyncHeaderPair<GoogleSyncHeader, InfoFloGoogleSyncHeader> { HeaderDest = new InfoFloGoogleSyncHeader { GoogleId = "g" } };
            // A missing source counts as deleted only if the destination holds an external id. An
            // empty or null id means the record was never linked.
            Assert.True(google.IsSrcDeleted());
            google.HeaderDest.GoogleId = "";
            Assert.False(google.IsSrcDeleted());
            google = new GoogleSyncHeaderPair<GoogleSyncHeader, InfoFloGoogleSyncHeader> { HeaderSrc = new GoogleSyncHeader { IsDeleted = true } };
            // A missing destination is never a destination deletion, even if the source is flagged
            // as deleted.
            Assert.False(google.IsDestDeleted());

            var clipad = new ClipadSyncHeaderPair<ClipadSyncHeader, InfoFloClipadSyncHeader> { HeaderDest = new InfoFloClipadSyncHeader { ClipadId = "c" } };
            Assert.True(clipad.IsSrcDeleted());
            clipad.HeaderDest.ClipadId = null;
            Assert.False(clipad.IsSrcDeleted());
            clipad = new ClipadSyncHeaderPair<ClipadSyncHeader, InfoFloClipadSyncHeader> { HeaderSrc = new ClipadSyncHeader { IsDeleted = true } };
            Assert.False(clipad.IsDestDeleted());
        }

        [Fact]
        public void GoogleAndClipadPresentSourceIsDeletedOnlyWhenFlagged()
        {
            var google = new GoogleSyncHeaderPair<GoogleSyncHeader, InfoFloGoogleSyncHeader> { HeaderSrc = new GoogleSyncHeader(), HeaderDest = new InfoFloGoogleSyncHeader() };
            Assert.False(google.IsSrcDeleted());
            google.HeaderSrc.IsDeleted = true;
            Assert.True(google.IsSrcDeleted());

            var clipad = new ClipadSyncHeaderPair<ClipadSyncHeader, InfoFloClipadSyncHeader> { HeaderSrc = new ClipadSyncHeader() };
            Assert.False(clipad.IsSrcDeleted());
            clipad.HeaderSrc.IsDeleted = true;
            Assert.True(clipad.IsSrcDeleted());
        }

        [Fact]
        public void LastModifiedEqualToLastSyncIsNotAnUpdate()
        {
            DateTime time = new DateTime(2022, 6, 1, 12, 0, 0);
            var outlook = new OutlookSyncHeaderPair<OutlookSyncHeader, InfoFloSyncHeader>
            {
                HeaderSrc = new OutlookSyncHeader { LastModified = time, LastSync = time },
                HeaderDest = new InfoFloSyncHeader { LastModified = time, LastSync = time },
            };
            // LastModified equal to LastSync is not an update; an update needs a strictly later
            // time. One second later is enough, as the Clipad pair shows with compare -1.
            Assert.False(outlook.IsSrcUpdated());
            Assert.False(outlook.IsDestUpdated());
            var google = new GoogleSyncHeaderPair<GoogleSyncHeader, InfoFloGoogleSyncHeader>
            {
                HeaderSrc = new GoogleSyncHeader { LastModified = time, LastSync = time },
                HeaderDest = new InfoFloGoogleSyncHeader { LastModified = time, LastSync = time, IsDeleted = true },
            };
            Assert.False(google.IsSrcUpdated());
            // The destination's deletion flag counts even though neither side was edited.
            Assert.True(google.IsDestDeleted());
            var clipad = new ClipadSyncHeaderPair<ClipadSyncHeader, InfoFloClipadSyncHeader>
            {
                HeaderSrc = new ClipadSyncHeader { LastModified = time, LastSync = time },
                HeaderDest = new InfoFloClipadSyncHeader { LastModified = time.AddSeconds(1), LastSync = time },
            };
            Assert.False(clipad.IsSrcUpdated());
            Assert.True(clipad.IsDestUpdated());
            Assert.Equal(-1, clipad.CompareSrcToDest());
        }

        [Fact]
        public void EmptyIdGivesNoKey()
        {
            // An empty or missing entry id yields no key at all, even when a store id is present.
            Assert.Empty(new OutlookSyncHeader { OutlookEntryId = "", OutlookStoreId = "s" }.GetUniqueKeys());
            Assert.Empty(new InfoFloSyncHeader { OutlookStoreId = "s" }.GetUniqueKeys());
            Assert.Empty(new GoogleSyncHeader { GoogleId = "" }.GetUniqueKeys<string>());
            Assert.Empty(new InfoFloGoogleSyncHeader().GetUniqueKeys<string>());
            Assert.Empty(new ClipadSyncHeader().GetUniqueKeys<string>());
            Assert.Empty(new InfoFloClipadSyncHeader { ClipadId = "" }.GetUniqueKeys<string>());
            Assert.Empty(new QBHeader().GetUniqueKeys());
            Assert.Empty(new InfoFloHeader().GetUniqueKeys());
        }

        [Fact]
        public void IdsAreTrimmedAndAMissingStoreKeepsItsEmptyPart()
        {
            // Ids are trimmed. A missing or empty store id still leaves its empty part before the
            // comma.
            Assert.Equal(new[] { ",E" }, new OutlookSyncHeader { OutlookEntryId = " E " }.GetUniqueKeys());
            Assert.Equal(new[] { ",E" }, new InfoFloSyncHeader { OutlookEntryId = "E", OutlookStoreId = "" }.GetUniqueKeys());
            Assert.Equal(new[] { "g" }, new GoogleSyncHeader { GoogleId = " g " }.GetUniqueKeys<string>());
            Assert.Equal(new[] { "c" }, new ClipadSyncHeader { ClipadId = " c " }.GetUniqueKeys<string>());
            Assert.Equal(new[] { "c" }, new InfoFloClipadSyncHeader { ClipadId = "c " }.GetUniqueKeys<string>());
        }

        [Fact]
        public void QBAdditionalKeysFollowTheEntryKey()
        {
            // The extra key is "custom::" plus the trimmed, lower-cased name, listed after the
            // entry key. It is present even without an entry id.
            Assert.Equal(new[] { "Q1", "custom::bob smith" }, new QBHeader { QBEntryId = "Q1", CustomerName = " Bob Smith " }.GetUniqueKeys());
            Assert.Equal(new[] { "Q1", "custom::acme" }, new InfoFloHeader { QBEntryId = "Q1", CompanyName = "ACME " }.GetUniqueKeys());
            Assert.Equal(new[] { "custom::acme" }, new InfoFloHeader { CompanyName = "Acme" }.GetUniqueKeys());
        }

        [Fact]
        public void SettersDropTheFractionOfASecond()
        {
            // The value has 678 ms plus 1234 ticks. Every setter cuts it to whole seconds and
            // keeps the UTC kind.
            DateTime value = new DateTime(2020, 1, 2, 3, 4, 5, 678, DateTimeKind.Utc).AddTicks(1234);
            DateTime expected = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            Assert.Equal(expected, new OutlookSyncHeader { LastModified = value }.LastModified);
            Assert.Equal(expected, new InfoFloSyncHeader { LastSyncExternal = value }.LastSyncExternal);
            Assert.Equal(expected, new GoogleSyncHeader { LastModified = value }.LastModified);
            Assert.Equal(expected, new InfoFloGoogleSyncHeader { LastSyncExternal = value }.LastSyncExternal);
            Assert.Equal(expected, new ClipadSyncHeader { LastModified = value }.LastModified);
            Assert.Equal(expected, new InfoFloClipadSyncHeader { LastSyncExternal = value }.LastSyncExternal);
            Assert.Equal(expected, new QBHeader { LastModified = value }.LastModified);
            DateTime stored = new InfoFloHeader { LastSyncExternal = value }.LastSyncExternal;
            Assert.Equal((expected, DateTimeKind.Utc), (stored, stored.Kind));
        }

        [Fact]
        public void QBEntitySerializesWithoutItsRow()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            var entity = new QBSyncEntity { Id = "Q1", CustomerName = "Acme", Data = table.Rows.Add("Acme") };
            var stream = new MemoryStream();
#pragma warning disable SYSLIB0011
            var formatter = new BinaryFormatter();
            formatter.Serialize(stream, entity);
            stream.Position = 0;
            var copy = (QBSyncEntity)formatter.Deserialize(stream);
#pragma warning restore SYSLIB0011
            // Data is not carried through serialization and comes back null, while Id and
            // CustomerName survive.
            Assert.Equal(("Q1", "Acme", null), (copy.Id, copy.CustomerName, copy.Data));
        }

        [Fact]
        public void NewHeadersStartAtTheSqlMinimum()
        {
            DateTime min = Constants.SqlMinimumDateTime;
            Assert.Equal(new DateTime(1753, 1, 1), min);
            Assert.Equal(min, new OutlookSyncHeader().LastSync);
            var infoFlo = new InfoFloSyncHeader();
            Assert.Equal((min, min), (infoFlo.LastSync, infoFlo.LastSyncExternal));
            Assert.Equal(min, new GoogleSyncHeader().LastSync);
            var google = new InfoFloGoogleSyncHeader();
            Assert.Equal((min, min), (google.LastSync, google.LastSyncExternal));
            Assert.Equal(min, new ClipadSyncHeader().LastSync);
            var clipad = new InfoFloClipadSyncHeader();
            Assert.Equal((min, min), (clipad.LastSync, clipad.LastSyncExternal));
            Assert.Equal(min, new QBHeader().LastSync);
            var qb = new InfoFloHeader();
            Assert.Equal((min, min), (qb.LastSync, qb.LastSyncExternal));
            // ItemLink.Date also defaults to the SQL minimum.
            Assert.Equal(min, new ItemLink().Date);
        }
    }
}
