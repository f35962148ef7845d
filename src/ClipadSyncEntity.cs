/*
 * Holds two serializable types: a loose container pairing two untyped objects with a display
 * title, and a per-entity exclusion record with three flags. The exclusion is identified by
 * EntityId alone, so its Equals and hash ignore the flags. It writes and reads itself through the
 * custom binary writer and reader in one fixed field order.
 */
using System;

namespace PELDEBEX.ServerCluster.Common
{
    [Serializable]
    public class ClipadSyncEntity : IClipadSyncEntity
    {
        /// <summary>
        /// Both items are typed as object, so callers cast them back. The virtual properties let a
        /// subclass override them.
        /// </summary>
        private object m_clipadItem;
        private object m_item;
        private string m_displayTitle;

        public virtual object ClipadItem
        {
            get { return m_clipadItem; }
            set { m_clipadItem = value; }
        }

        public virtual object Item
        {
            get { return m_item; }
            set { m_item = value; }
        }

        public virtual string DisplayTitle
        {
            get { return m_displayTitle; }
            set { m_displayTitle = value; }
        }
    }

    [Serializable]
    [ItemAttribute]
    public class ClipadSyncExclusion : ISyncExclusion<string>
    {
        private string m_entityId;
        private bool m_excludeAdd;
        private bool m_excludeUpdate;
        private bool m_excludeDelete;

        [FieldAttribute("EntityId")]
        public string EntityId
        {
            get { return m_entityId; }
            set { m_entityId = value; }
        }

        [FieldAttribute("ExcludeAdd")]
        public bool ExcludeAdd
        {
            get { return m_excludeAdd; }
            set { m_excludeAdd = value; }
        }

        [FieldAttribute("ExcludeUpdate")]
        public bool ExcludeUpdate
        {
            get { return m_excludeUpdate; }
            set { m_excludeUpdate = value; }
        }

        [FieldAttribute("ExcludeDelete")]
        public bool ExcludeDelete
        {
            get { return m_excludeDelete; }
            set { m_excludeDelete = value; }
        }

        /// <summary>
        /// Only EntityId takes part, compared case-sensitively. Two exclusions with the same id but
        /// different flags are equal, so a HashSet keeps only the first one added.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            if (ReferenceEquals(obj, this))
                return true;
            if (obj.GetType() != typeof(ClipadSyncExclusion))
                return false;
            var exclusion = (ClipadSyncExclusion)obj;
            return Equals(EntityId, exclusion.EntityId);
        }

        public override int GetHashCode()
        {
            // EntityId must be set before hashing, because the call is made on it directly.
            return EntityId.GetHashCode();
        }

        public void WriteDataTo(Utils.Common.CustomBinaryWriter writer)
        {
            // The order must match SetDataFrom exactly: the id string, then the add, update and
            // delete flags. Reordering either side misreads every value after the change.
            writer.Write(EntityId);
            writer.Write(ExcludeAdd);
            writer.Write(ExcludeUpdate);
            writer.Write(ExcludeDelete);
        }

        public void SetDataFrom(Utils.Common.CustomBinaryReader reader)
        {
            EntityId = reader.ReadString();
            ExcludeAdd = reader.ReadBoolean();
            ExcludeUpdate = reader.ReadBoolean();
            ExcludeDelete = reader.ReadBoolean();
        }
    }
}
