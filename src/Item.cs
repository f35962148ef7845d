using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// An INFO item of a specified type.
    /// </summary>
    [Serializable]
    public class Item
    {
        #region Members

        private Guid m_itemId;
        /// <summary>
        /// The type is plain text here and is not checked against any enum.
        /// </summary>
        private string m_itemType;

        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Item() { }

        /// <summary>
        /// Converting constructor.
        /// </summary>
        public Item(ItemType type, Guid id)
        {
            // Stores the enum name, which matches what the string constructor expects for known
            // types.
            m_itemType = type.ToString();
            m_itemId = id;
        }

        /// <summary>
        /// Converting constructor.
        /// </summary>
        public Item(string type, Guid id)
        {
            // Any string is accepted, including null.
            m_itemType = type;
            m_itemId = id;
        }

        #region Properties

        /// <summary>
        /// Gets or Sets the Id of this item.
        /// </summary>
        public Guid ItemId
        {
            get { return m_itemId; }
            set { m_itemId = value; }
        }

        /// <summary>
        /// Gets or Sets the Type of this item.
        /// </summary>
        public string ItemType
        {
            get { return m_itemType; }
            set { m_itemType = value; }
        }

        #endregion

        /// <summary>
        /// Performs a Deep clone of the current object.
        /// </summary>
        /// <returns></returns>
        public Item Clone()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Item is not a CloneableItem, so it repeats the same serialise-and-rewind copy.
                BinaryFormatter formatter = new BinaryFormatter();
                // Serialize the object into memory.
                formatter.Serialize(ms, this);
                // Without the rewind, Deserialize would start at the end of the stream.
                ms.Position = 0; // Reset position to the beginning.

                // Uses 'as', so a result of any other type gives null instead of throwing.
                return formatter.Deserialize(ms) as Item;
            }
        }
    }
}
