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
        private string[] m_fields;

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
        /// Constructor that also sets IsReadOnly.
        /// </summary>
        public ItemAttribute(string tableName, bool isReadOnly) : this(tableName)
        {
            m_isReadOnly = isReadOnly;
        }

        /// <summary>
        /// Constructor that also sets IsReadOnly and keeps the given field names.
        /// </summary>
        public ItemAttribute(string tableName, bool isReadOnly, string[] fields) : this(tableName, isReadOnly)
        {
            m_fields = fields;
        }

        /// <summary>
        /// The name of the Table associated with the item.
        /// </summary>
        public string TableName
        {
            get { return m_tableName; }
        }

        /// <summary>
        /// The field names given with the table; null when none were given.
        /// </summary>
        public string[] Fields
        {
            get { return m_fields; }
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
