/*
 * Walks through the library on the console. It records bag changes and prints the added, updated
 * and removed lists, deep-copies an entity, writes an EntityRelation to a memory stream and reads
 * it back, and prints a sync pair's decisions. The parts share no objects, except that the
 * relation's Id is reused for both sync headers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Utils.Common;

namespace Example
{
    /// <summary>
    /// The caller declares its own bag type.
    /// </summary>
    [Serializable]
    class ItemNewBag : UpdateBag<ItemNewBag, ItemNew>
    {
        public ItemNewBag() : base(new List<ItemNew>()) { }
    }

    static class Program
    {
        static void Main()
        {
            // Change tracking: add three items, update one, remove one.
            var bag = new ItemNewBag();
            var first = new ItemNew(Guid.NewGuid(), ItemType.Email, Guid.NewGuid(), ItemDirection.Incoming, false, false);
            var second = new ItemNew(Guid.NewGuid(), ItemType.Note, Guid.NewGuid(), ItemDirection.Outgoing, false, false);
            var third = new ItemNew(Guid.NewGuid(), ItemType.Task, Guid.NewGuid(), ItemDirection.Incoming, true, false);
            bag.Add(first);
            bag.Add(second);
            bag.Add(third);
            // Clearing here makes the three adds the baseline, so only later calls are listed: the
            // fax item as added, second as updated and third as removed. The change-tracking tests
            // expect the same for this order.
            bag.ClearUpdateInfo();
            second.IsRead = true;
            bag.Update(second);
            bag.Remove(third);
            bag.Add(new ItemNew(Guid.NewGuid(), ItemType.Fax, Guid.NewGuid(), ItemDirection.Incoming, false, false));
            Print("added", bag.AddList);
            Print("updated", bag.UpdateList);
            Print("removed", bag.DeleteList);

            // Deep copy.
            var entity = new EntityBase(EntityType.Contact, Guid.NewGuid());
            EntityBase copy = entity.Clone();
            Console.WriteLine("clone: {0} {1}, equal {2}, same object {3}",
                copy.EntityType, copy.Id, copy == entity, ReferenceEquals(copy, entity));

            // Binary wire format.
            var relation = new EntityRelation(EntityType.Company, Guid.NewGuid(), EntityType.Contact, Guid.NewGuid(), EntityRelationType.Member)
            {
                Id = Guid.NewGuid(),
                Version = 7,
                Timestamp = DateTime.UtcNow,
            };
            var stream = new MemoryStream();
            relation.WriteDataTo(new CustomBinaryWriter(stream));
            // Rewinding is required, because after writing the position sits at the end and the
            // reader would find nothing to read.
            stream.Position = 0;
            var readBack = new EntityRelation();
            // The default-constructed relation is overwritten field by field, including the Id,
            // Version and Timestamp set above.
            readBack.SetDataFrom(new CustomBinaryReader(stream));
            Console.WriteLine("relation read back: {0} {1} -> {2} {3}, {4}, version {5}, {6:o}",
                readBack.LeftType, readBack.LeftId, readBack.RightType, readBack.RightId, readBack.Type, readBack.Version, readBack.Timestamp);

            // Sync decision.
            var pair = new ObjectSyncHeaderPair
            {
                HeaderSrc = new ObjectSyncHeader { Id = relation.Id, Version = 3 },
                HeaderDest = new ObjectSyncHeader { Id = relation.Id, Version = 2, IsRemoved = true },
            };
            // The headers share one Id and differ only in Version and IsRemoved, which the three
            // printed checks compare.
            Console.WriteLine("pair: compare {0}, source updated {1}, destination deleted {2}",
                pair.CompareSrcToDest(), pair.IsSrcUpdated(), pair.IsDestDeleted());
        }

        static void Print(string name, IEnumerable<ItemNew> items)
        {
            Console.WriteLine("{0}:", name);
            foreach (ItemNew item in items)
                Console.WriteLine("  {0} {1} {2}", item.Id, item.ItemType, item.Direction);
        }
    }
}
