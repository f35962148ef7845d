/*
 * Checks the equality, hashing and ordering contracts of the model types. Equal members give equal
 * hashes, Equals(object) rejects a derived runtime type, == and != accept null on either side, and
 * CompareTo orders by key fields with null lowest. ItemLink and the sync exclusions compare on
 * only some of their members. AssertEqualWithSameHash and AssertOrdered are the shared checks the
 * tests call.
 */
using System;
using PELDEBEX.ServerCluster.Common.Sync;
using Xunit;

namespace PELDEBEX.ServerCluster.Common.Tests
{
    public class EqualityTests
    {
        [Fact]
        public void ItemLinkClonesToAnEqualSeparateLink()
        {
            var link = new ItemLink
            {
                Id = Guid.NewGuid(), PrimaryId = Guid.NewGuid(), PrimaryType = LinkedItemType.Email,
                SecondaryId = Guid.NewGuid(), SecondaryType = LinkedItemType.Task, Subject = "Re: plan",
            };
            ItemLink copy = link.Clone();
            Assert.NotSame(link, copy);
            Assert.Equal(link, copy);
            // Subject is checked separately because ItemLink equality ignores it, as
            // ItemLinkIgnoresSubjectAndDate shows.
            Assert.Equal((link.Id, "Re: plan"), (copy.Id, copy.Subject));
        }

        /// <summary>
        /// These derived types add no members, so any difference the tests find comes from the
        /// runtime type alone.
        /// </summary>
        private class DerivedEntity : EntityBase
        {
            public DerivedEntity(EntityType type, Guid id) : base(type, id) { }
        }

        private class DerivedPair : KeyValueIdPair { }

        private class DerivedField : MSWordField { }

        [Fact]
        public void OnlyTheExactRuntimeTypeIsEqual()
        {
            Guid id = Guid.NewGuid();
            var entity = new EntityBase(EntityType.User, id);
            // Equals(object) checks the runtime type; the typed Equals and == compare members only.
            Assert.False(entity.Equals((object)new DerivedEntity(EntityType.User, id)));
            Assert.False(entity == (object)new DerivedEntity(EntityType.User, id));
            // Ordering does tell the types apart. The base instance sorts strictly before a
            // derived one with the same type and id, while two derived instances tie.
            AssertOrdered(entity, new DerivedEntity(EntityType.User, id));
            Assert.Equal(0, new DerivedEntity(EntityType.User, id).CompareTo(new DerivedEntity(EntityType.User, id)));
            Assert.False(new KeyValueIdPair { KeyId = id }.Equals((object)new DerivedPair { KeyId = id }));
            Assert.False(new MSWordField(id, "F").Equals((object)new DerivedField { Id = id, FieldName = "F" }));
        }

        [Fact]
        public void NullOnEitherSide()
        {
            var entity = new EntityBase(EntityType.User, Guid.NewGuid());
            EntityBase none = null;
            // None of these comparisons may throw. A null on either side is unequal to an
            // instance, and two nulls are equal.
            Assert.False(entity == none);
            Assert.False(none == entity);
            Assert.True(entity != none);
            Assert.True(none == (EntityBase)null);
            Assert.False((object)null == entity);
            Assert.False(entity.Equals(null));

            var relation = new ItemRelation(EntityType.User, Guid.NewGuid(), ItemType.Fax, Guid.NewGuid());
            Assert.False(relation == (ItemRelation)null);
            Assert.True((ItemRelation)null != relation);
            Assert.False((KeyValueIdPair)null == new KeyValueIdPair());
            Assert.True(new MSWordTemplate() != (MSWordTemplate)null);
        }

        [Fact]
        public void EqualObjectsHashAlike()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid();
            AssertEqualWithSameHash(new ItemNew(a, ItemType.Note, b, ItemDirection.Outgoing, true, false), new ItemNew(a, ItemType.Note, b, ItemDirection.Outgoing, true, false));
            AssertEqualWithSameHash(new ItemRelation(EntityType.User, a, ItemType.Fax, b), new ItemRelation(EntityType.User, a, ItemType.Fax, b));
            AssertEqualWithSameHash(new KeyValueIdPair { KeyId = a, ValueId = b }, new KeyValueIdPair { KeyId = a, ValueId = b });
            // A null third argument takes part in equality and hashing without throwing.
            AssertEqualWithSameHash(new ShrinkBinaryFile(a, b, null), new ShrinkBinaryFile(a, b, null));
            AssertEqualWithSameHash(new FileUploadArgs(new EntityBase(EntityType.User, a), BinaryFileUploadType.Fax, "f"),
                new FileUploadArgs(new EntityBase(EntityType.User, a), BinaryFileUploadType.Fax, "f"));
            AssertEqualWithSameHash(new MSWordField(a, "F"), new MSWordField(a, "F"));
            AssertEqualWithSameHash(new MSWordMapping { TemplateId = a, FieldId = b, MSWordFieldName = "F" }, new MSWordMapping { TemplateId = a, FieldId = b, MSWordFieldName = "F" });

            // Changing only the last constructor flag makes the items unequal, so that flag counts
            // in equality.
            Assert.NotEqual(new ItemNew(a, ItemType.Note, b, ItemDirection.Outgoing, true, false), new ItemNew(a, ItemType.Note, b, ItemDirection.Outgoing, true, true));
            Assert.NotEqual(new ShrinkBinaryFile(a, b, "x"), new ShrinkBinaryFile(a, b, "y"));
            // A null author compared with a non-null one is unequal rather than throwing.
            Assert.NotEqual(new FileUploadArgs(null, BinaryFileUploadType.Fax, "f"), new FileUploadArgs(new EntityBase(EntityType.User, a), BinaryFileUploadType.Fax, "f"));
        }

        private static void AssertEqualWithSameHash(object first, object second)
        {
            // NotSame rules out passing one instance twice, which would make Equals pass
            // trivially.
            Assert.NotSame(first, second);
            Assert.True(first.Equals(second));
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
        }

        [Fact]
        public void CompareToOrdersByTheKey()
        {
            // Fixed Guids give a known order, a before b, for the traces below.
            Guid a = new Guid("00000000-0000-0000-0000-000000000001"), b = new Guid("00000000-0000-0000-0000-000000000002");
            AssertOrdered(new EntityBase(EntityType.Group, a), new EntityBase(EntityType.User, a));
            // Trace: with equal ids Group sorts before User, yet User with a sorts before Group
            // with b. So Id is compared first, and EntityType breaks ties.
            AssertOrdered(new EntityBase(EntityType.User, a), new EntityBase(EntityType.Group, b));

            AssertOrdered(new MSWordField(a, "F"), new MSWordField(a, "f"));
            // Fields follow the same pattern. 'F' sorts before 'f' under the same id, so names
            // compare case-sensitively, but a lower id wins over the name.
            AssertOrdered(new MSWordField(a, "f"), new MSWordField(b, "F"));
            // A string argument does not compare as equal to a field with that name.
            Assert.NotEqual(0, new MSWordField(a, "F").CompareTo("F"));

            var mapping = new MSWordMapping { TemplateId = a, FieldId = b, MSWordFieldName = "F" };
            Assert.Equal(0, mapping.CompareTo(new MSWordMapping { TemplateId = a, FieldId = b, MSWordFieldName = "F" }));
            AssertOrdered(new MSWordMapping { TemplateId = a, FieldId = a, MSWordFieldName = "F" }, mapping);
            AssertOrdered(mapping, new MSWordMapping { TemplateId = b, FieldId = a, MSWordFieldName = "F" });
            // Trace of the mapping order: with equal templates, FieldId a before b decides only
            // when the names tie, since (a, b, "F") still sorts before (a, a, "G"). So the keys go
            // TemplateId, then MSWordFieldName, then FieldId.
            AssertOrdered(mapping, new MSWordMapping { TemplateId = a, FieldId = a, MSWordFieldName = "G" });
        }

        /// <summary>
        /// Checks both directions and null, as a sort needs them.
        /// </summary>
        private static void AssertOrdered(IComparable lower, IComparable higher)
        {
            Assert.True(lower.CompareTo(higher) < 0);
            Assert.True(higher.CompareTo(lower) > 0);
            // Null sorts below the instance. Both directions are checked so that the order is
            // antisymmetric, as a sort needs.
            Assert.True(lower.CompareTo(null) > 0);
        }

        [Fact]
        public void ItemLinkIgnoresSubjectAndDate()
        {
            Guid a = Guid.NewGuid();
            var link = new ItemLink { PrimaryId = a, Subject = "one", Date = DateTime.Now };
            var other = new ItemLink { PrimaryId = a, Subject = "two" };
            // Subject and Date differ, yet the links are equal and hash alike. IsRemoved, by
            // contrast, takes part in equality.
            Assert.True(link == other);
            Assert.Equal(link.GetHashCode(), other.GetHashCode());
            other.IsRemoved = true;
            Assert.False(link == other);
        }

        [Fact]
        public void ExclusionsAreEqualOnEntityIdAlone()
        {
            Guid id = Guid.NewGuid();
            // Exclusions are equal on EntityId alone, whatever their Exclude flags. String ids
            // match case-sensitively, so 'e' and 'E' differ.
            Assert.Equal(new ObjectSyncExclusion { EntityId = id, ExcludeAdd = true }, new ObjectSyncExclusion { EntityId = id, ExcludeDelete = true });
            Assert.NotEqual(new ObjectSyncExclusion { EntityId = id }, new ObjectSyncExclusion { EntityId = Guid.NewGuid() });
            Assert.Equal(new GoogleSyncExclusion { EntityId = "e", ExcludeAdd = true }, new GoogleSyncExclusion { EntityId = "e" });
            Assert.NotEqual(new GoogleSyncExclusion { EntityId = "e" }, new GoogleSyncExclusion { EntityId = "E" });
            Assert.Equal(new OutlookSyncExclusion { EntityId = "e", ExcludeUpdate = true }, new OutlookSyncExclusion { EntityId = "e" });
            Assert.NotEqual(new OutlookSyncExclusion { EntityId = "e" }, new OutlookSyncExclusion { EntityId = "f" });
            Assert.Equal(new QBSyncExclusion { EntityId = "e", ExcludeDelete = true }, new QBSyncExclusion { EntityId = "e" });
            Assert.NotEqual(new QBSyncExclusion { EntityId = "e" }, new QBSyncExclusion { EntityId = "f" });
            Assert.Equal(new ClipadSyncExclusion { EntityId = "e", ExcludeAdd = true }, new ClipadSyncExclusion { EntityId = "e" });
            Assert.NotEqual(new ClipadSyncExclusion { EntityId = "e" }, new ClipadSyncExclusion { EntityId = "f" });
            // Two exclusion types that share an EntityId are still unequal.
            Assert.NotEqual<object>(new QBSyncExclusion { EntityId = "e" }, new OutlookSyncExclusion { EntityId = "e" });
        }
    }
}
