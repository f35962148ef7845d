using System;


namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// An attribute used to associate types to tables.
    /// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ItemAttribute : Attribute
    {
        private string m_tableName;
        private bool m_isReadOnly = false;

        /// <summary>
        /// Default constructor. Used when the specified type is read only.
        /// </summary>
        public ItemAttribute()
        {
            // This form carries no table name: TableName stays null, and the type is marked
            // read-only.
            IsReadOnly = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="tableName"></param>
        public ItemAttribute(string tableName)
        {
            // IsReadOnly stays false unless it is set in the attribute usage.
            m_tableName = tableName;
        }

        /// <summary>
        /// The name of the Table associated with the item.
        /// </summary>
        public string TableName
        {
            get { return m_tableName; }
        }

        /// <summary>
        /// True if the item is read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return m_isReadOnly; }
            set { m_isReadOnly = value; }
        }
    }
}
