/*
 * Runs one scenario for each area of the library: deep cloning, entity identity, enums held as
 * names, bag change tracking and defaults, the binary wire format, sync-pair decisions, sync
 * header keys and times, attribute storage mapping, transfer progress, list comparison, Word
 * templates, and owner and record types. Each test builds its own objects. Only BinaryWireFormat
 * relies on order, reading back on one stream in write order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PELDEBEX.Library.CommonLibrary;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common.Sync;
using PELDEBEX.Utils.Common;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    /// <summary>
    /// One test for each job of the library.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void DeepCopy()
        {
            var args = new FileUploadArgs(new EntityBase(EntityType.User, Guid.NewGuid()), BinaryFileUploadType.Photo, "a.png");
            FileUploadArgs copy = args.Clone();
            Assert.Equal(args, copy);
            // The clone is deep one level down: AuthorEntity is a new EntityBase that equals the
            // original.
            Assert.NotSame(args.AuthorEntity, copy.AuthorEntity);
            Assert.Equal(args.AuthorEntity, copy.AuthorEntity);

            var relation = new ItemRelation(EntityType.Contact, Guid.NewGuid(), ItemType.Note, Guid.NewGuid(), ItemDirection.Outgoing);
            // The ICloneable path returns object, and the result is still a separate, equal
            // relation.
            object viaInterface = ((ICloneable)relation).Clone();
            Assert.NotSame(relation, viaInterface);
            Assert.Equal(relation, viaInterface);

            var header = new InfoFloHeader { Id = Guid.NewGuid(), QBEntryId = "Q1", CompanyName = "Acme" };
            InfoFloHeader headerCopy = header.Clone();
            // The copy is checked through GetUniqueKeys, so it must yield the same keys as the
            // original.
            Assert.Equal(header.GetUniqueKeys(), headerCopy.GetUniqueKeys());

            var item = new Item(ItemType.Fax, Guid.NewGuid());
            Item itemCopy = item.Clone();
            Assert.NotSame(item, itemCopy);
            Assert.Equal((item.ItemType, item.ItemId), (itemCopy.ItemType, itemCopy.ItemId));

            var bag = new ItemNewBag();
            var added = new ItemNew();
            bag.Add(added);
            // Cloning the bag copies both the stored item and its add-list entry. Each is equal to
            // the original but not the same object.
            ItemNewBag bagCopy = bag.Clone();
            Assert.Equal(added, bagCopy.Get(added.Id));
            Assert.NotSame(added, bagCopy.Get(added.Id));
            Assert.NotSame(bag.AddList.Single(), bagCopy.AddList.Single());
        }

        [Fact]
        public void IdentityOfEntities()
        {
            Guid id = Guid.NewGuid();
            var a = new EntityBase(EntityType.Company, id);
            var b = new EntityBase(EntityType.Company, id);
            // Identity is EntityType plus Id. Equal pairs match through ==, Equals, the hash and
            // CompareTo, and the same Id with another type differs.
            Assert.True(a == b);
            Assert.True(a.Equals((object)b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            Assert.Equal(0, a.CompareTo(b));
            Assert.True(a != new EntityBase(EntityType.Contact, id));

            var pair = new KeyValueIdPair { KeyId = id, ValueId = id };
            Assert.True(pair == new KeyValueIdPair { KeyId = id, ValueId = id });
            Assert.True(new ShrinkBinaryFile(id, id, "p") == new ShrinkBinaryFile(id, id, "p"));
        }

        [Fact]
        public void EnumValuesKeptAsNames()
        {
            var property = new Property(PropertyType.Photo, Guid.NewGuid());
            // The property keeps the name 'Photo' as text. Writing the text 'EmailAddress' is read
            // back as the matching enum.
            Assert.Equal("Photo", property.PropertyType);
            property.PropertyType = "EmailAddress";
            Assert.Equal(PropertyType.EmailAddress, property.PropertyTypeEnum);

            var relation = new PropertyRelation(EntityType.Project, Guid.NewGuid(), PropertyType.PostAddress, Guid.NewGuid());
            Assert.Equal(PropertyType.PostAddress, relation.RightType);
            Assert.Equal(ItemType.Scan, Utilities.ParseEnum<ItemType>("Scan"));
        }

        [Fact]
        public void ChangeTracking()
        {
            var bag = new ItemNewBag();
            var kept = new ItemNew();
            var removed = new ItemNew();
            bag.Add(kept);
            bag.Add(removed);
            // Clearing makes kept and removed the baseline. Afterwards Add, Update and Remove each
            // land in their own list.
            bag.ClearUpdateInfo();
            var added = new ItemNew();
            bag.Add(added);
            bag.Update(kept);
            bag.Remove(removed);
            Assert.Equal(new[] { added }, bag.AddList);
            Assert.Equal(new[] { kept }, bag.UpdateList);
            Assert.Equal(new[] { removed }, bag.DeleteList);
            Assert.Same(kept, bag.Get(kept.Id));
            // Count trace: two added, one more after the clear, one removed, leaving 2. Get
            // returns the very instance passed to Update.
            Assert.Equal(2, bag.Count);

            var accounts = new AccountBag();
            var first = new Account();
            var second = new Account();
            accounts.Add(first);
            accounts.Add(second);
            // first became the default as the first account added. SetAsDefault moves the flag so
            // that only second holds it.
            accounts.SetAsDefault(second);
            Assert.Equal(new[] { second }, accounts.Where(a => a.IsDefault));
        }

        [Fact]
        public void BinaryWireFormat()
        {
            // The timestamp is UTC so that the Kind can be checked after reading, and IsRemoved is
            // true so that a non-default bool is carried.
            var relation = new EntityRelation(EntityType.Group, Guid.NewGuid(), EntityType.User, Guid.NewGuid(), EntityRelationType.Admin)
            {
                Id = Guid.NewGuid(), Version = 12, Timestamp = new DateTime(2020, 5, 6, 7, 8, 9, DateTimeKind.Utc), IsRemoved = true,
            };
            var pair = new KeyValueIdPair { KeyId = Guid.NewGuid(), ValueId = Guid.NewGuid() };
            var exclusion = new GoogleSyncExclusion { EntityId = "g1", ExcludeUpdate = true };

            var stream = new MemoryStream();
            // One writer takes all three objects back to back, and one reader must take them back
            // in the same order.
            var writer = new CustomBinaryWriter(stream);
            relation.WriteDataTo(writer);
            pair.WriteDataTo(writer);
            exclusion.WriteDataTo(writer);
            // Rewind to the start before reading what was just written.
            stream.Position = 0;
            var reader = new CustomBinaryReader(stream);
            var relationBack = new EntityRelation();
            relationBack.SetDataFrom(reader);
            var pairBack = new KeyValueIdPair();
            pairBack.SetDataFrom(reader);
            var exclusionBack = new GoogleSyncExclusion();
            exclusionBack.SetDataFrom(reader);

            Assert.Equal((relation.Id, relation.Version, relation.Timestamp, relation.IsRemoved), (relationBack.Id, relationBack.Version, relationBack.Timestamp, relationBack.IsRemoved));
            // The Kind must survive the round trip, which the ToBinary form written by
            // CustomBinaryWriter allows.
            Assert.Equal(DateTimeKind.Utc, relationBack.Timestamp.Kind);
            Assert.Equal((relation.LeftType, relation.LeftId, relation.RightType, relation.RightId, relation.Type),
                (relationBack.LeftType, relationBack.LeftId, relationBack.RightType, relationBack.RightId, relationBack.Type));
            Assert.Equal(pair, pairBack);
            Assert.Equal((exclusion.EntityId, false, true, false), (exclusionBack.EntityId, exclusionBack.ExcludeAdd, exclusionBack.ExcludeUpdate, exclusionBack.ExcludeDelete));
            // A Position equal to Length shows that the three reads consumed exactly the bytes the
            // three writes produced.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void SyncDecisions()
        {
            // The source was modified a day after its last sync, and the destination on its sync
            // date. The test expects the source updated, the destination not, and a comparison of
            // 1.
            var pair = new OutlookSyncHeaderPair<OutlookSyncHeader, InfoFloSyncHeader>
            {
                HeaderSrc = new OutlookSyncHeader { LastModified = new DateTime(2021, 1, 2), LastSync = new DateTime(2021, 1, 1) },
                HeaderDest = new InfoFloSyncHeader { LastModified = new DateTime(2020, 1, 1), LastSync = new DateTime(2020, 1, 1) },
            };
            Assert.True(pair.IsSrcUpdated());
            Assert.False(pair.IsDestUpdated());
            Assert.Equal(1, pair.CompareSrcToDest());

            // Only the source header has IsDeleted set, so only the source counts as deleted.
            var qb = new QBSyncHeaderPair<QBHeader, InfoFloHeader>
            {
                HeaderSrc = new QBHeader { IsDeleted = true },
                HeaderDest = new InfoFloHeader(),
            };
            Assert.True(qb.IsSrcDeleted());
            Assert.False(qb.IsDestDeleted());
        }

        [Fact]
        public void SyncHeaderKeysValidityAndTimes()
        {
            var header = new OutlookSyncHeader { OutlookEntryId = " E1 ", OutlookStoreId = " S1 " };
            // Both ids are trimmed and joined with a comma, store id first, then entry id.
            Assert.Equal(new[] { "S1,E1" }, header.GetUniqueKeys());
            Assert.True(header.IsValid);
            Assert.False(new OutlookSyncHeader().IsValid);
            Assert.Equal(new DateTime(1753, 1, 1), header.LastSync);

            header.LastModified = new DateTime(2022, 3, 4, 5, 6, 7, 890);
            // Milliseconds are dropped: a time ending at 7.890 seconds is stored as 7 seconds.
            Assert.Equal(new DateTime(2022, 3, 4, 5, 6, 7), header.LastModified);

            var google = new InfoFloGoogleSyncHeader { GoogleId = " G " };
            // The Google id is trimmed too, and the typed overload returns the keys as strings.
            // ObjectSyncHeader's keys are its Guid Id.
            Assert.Equal(new[] { "G" }, google.GetUniqueKeys<string>());
            var objectHeader = new ObjectSyncHeader { Id = Guid.NewGuid() };
            Assert.Equal(new[] { objectHeader.Id }, objectHeader.GetUniqueKeys<Guid>());
        }

        [Fact]
        public void StorageMapping()
        {
            ItemAttribute item = typeof(BinaryFile).GetCustomAttribute<ItemAttribute>();
            // BinaryFile's table attribute names Constants.BinaryFileTable and marks the table
            // read-only.
            Assert.Equal((Constants.BinaryFileTable, true), (item.TableName, item.IsReadOnly));

            // Columns starting with CV are left out. ToDictionary throws if two properties map to
            // one column name, so duplicates fail the test.
            var columns = typeof(BinaryFile).GetProperties()
                .Select(p => p.GetCustomAttribute<FieldAttribute>())
                .Where(f => f != null && f.ColumnName != "CVid" && !f.ColumnName.StartsWith("CV"))
                .ToDictionary(f => f.ColumnName, f => f.Type);
            // Every public field of Constants.BinaryFile is cast to string, so a field of any
            // other type makes this line throw.
            var expected = typeof(Constants.BinaryFile).GetFields().Select(f => (string)f.GetValue(null));
            // Both sides are sorted, so property order does not matter. What matters is that each
            // remaining column has a constant and each constant has a column.
            Assert.Equal(expected.OrderBy(c => c), columns.Keys.OrderBy(c => c));
            Assert.Equal(typeof(ConversionFlag), columns[Constants.BinaryFile.ConversionFlag]);
            Assert.Equal(typeof(BinaryFileUploadType), columns[Constants.BinaryFile.Type]);
            Assert.Equal(ConversionFlag.New, new BinaryFile().ConversionFlag);

            Assert.Equal(typeof(MessageSource), typeof(SystemAlert).GetProperty("MessageSource").GetCustomAttribute<FieldAttribute>().Type);
            Assert.True(typeof(SystemAlert).GetCustomAttribute<ItemAttribute>().IsReadOnly);
            Assert.Equal("CVid", typeof(ItemNew).GetProperty("Id").GetCustomAttribute<FieldAttribute>().ColumnName);
        }

        [Fact]
        public void FileTransferProgress()
        {
            var upload = new FileTransferEventArgs(2048, 512, BinaryFileTransferType.UploadFromClientToServer);
            // The first argument is the total and the second the transferred count: 512 of 2048 is
            // 25%, shown without decimals.
            Assert.Equal(25d, upload.BytesPercent);
            Assert.Equal("25% transferred", upload.Message);
            Assert.Equal(BinaryFileTransferType.UploadFromClientToServer, upload.BinaryFileTransferType);

            var done = new FileTransferEventArgs(10, 10, "a.doc", true);
            // The filename constructor sets the transfer type to DownloadFromServerToClient.
            Assert.Equal(("a.doc", true, BinaryFileTransferType.DownloadFromServerToClient), (done.Filename, done.IsCompleted, done.BinaryFileTransferType));

            var args = new FileUploadArgs(null, BinaryFileUploadType.Scan, "scan.pdf");
            // A null author is allowed, and two such args compare equal.
            Assert.Equal(args, new FileUploadArgs(null, BinaryFileUploadType.Scan, "scan.pdf"));
        }

        [Fact]
        public void ListComparison()
        {
            var list = new List<string> { "a", "b" };
            var reversed = new List<string> { "b", "a" };
            Assert.True(Utilities.IsListEqual(list, reversed));
            // Order is ignored unless the third argument is false. The list hash ignores order
            // too, and a null value hashes to 0.
            Assert.False(Utilities.IsListEqual(list, reversed, false));
            Assert.Equal(Utilities.GetListHashCode(list), Utilities.GetListHashCode(reversed));
            Assert.Equal(0, Utilities.GetObjectHashCode<string>(null));
        }

        [Fact]
        public void WordTemplates()
        {
            Guid fieldId = Guid.NewGuid();
            var mapping = new MSWordMapping { TemplateId = Guid.NewGuid(), FieldId = fieldId, MSWordFieldName = "Name" };
            var template = new MSWordTemplate { TemplateName = "Letter", TemplateType = MSWordTemplateType.AppManager };
            template.Mappings.Add(mapping);
            var wrapped = new MSWordTemplateLong { Template = template, TempLoc = "/tmp/letter.dot" };

            Assert.Equal(MSWordTemplateType.AppManager, wrapped.Template.TemplateType);
            // Hashing the same template twice gives one value. A mapping compares by its three
            // members, not by reference.
            Assert.Equal(template.GetHashCode(), template.GetHashCode());
            Assert.True(wrapped.Template.Mappings[0] == new MSWordMapping { TemplateId = mapping.TemplateId, FieldId = fieldId, MSWordFieldName = "Name" });
            Assert.Equal(0, new MSWordField(fieldId, "Name").CompareTo(new MSWordField(fieldId, "Name")));
            // Fields with the same id and name tie in CompareTo and match through ==.
            Assert.True(new MSWordField(fieldId, "Name") == new MSWordField(fieldId, "Name"));
        }

        [Fact]
        public void OwnersAndRecords()
        {
            Guid owner = Guid.NewGuid();
            IOwnerEntity entity = new OwnerEntity(EntityType.Project, owner);
            IOwnerItem item = new OwnerItem(ItemType.Task, owner);
            IOwnerBase asBase = entity;
            // Both owner types expose their type directly and their id through IOwnerBase.
            Assert.Equal((EntityType.Project, ItemType.Task, owner, owner), (entity.EntityType, item.ItemType, asBase.OwnerId, ((IOwnerBase)item).OwnerId));

            var relation = new EntityRelation();
            var record = new EntityRelationClientRecord(EntityRelationMessageType.Remove, relation);
            // The record keeps the relation instance it was given.
            Assert.Same(relation, record.Relation);
            Assert.Equal("Vendor", new MetaType { Name = "Vendor" }.ToString());
            Assert.Equal("Title", ((IGoogleSyncEntity)new GoogleSyncEntity { DisplayTitle = "Title" }).DisplayTitle);
            // The Outlook entity takes its title through the constructor and the other two through
            // a property. All three expose it through their interfaces.
            Assert.Equal("Title", ((IOutlookSyncEntity)new OutlookSyncEntity("Title")).DisplayTitle);
            Assert.Equal("Title", ((IClipadSyncEntity)new ClipadSyncEntity { DisplayTitle = "Title" }).DisplayTitle);
            var alert = new SystemAlert { LoginUsername = "ann", IsOffline = true };
            // SystemAlert can be used wherever IObjectBase is expected.
            Assert.IsAssignableFrom<IObjectBase>(alert);
        }
    }
}
