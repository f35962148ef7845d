using System;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// An attribute used to associate properties to table columns.
    /// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class FieldAttribute : Attribute
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="columnName"></param>
        public FieldAttribute(string columnName)
        {
            // One attribute per member. Inherited is false, so a derived type does not pick up
            // mappings from an overriding member.
            ColumnName = columnName;
        }

        /// <summary>
        /// The name of the Table Column.
        /// </summary>
        public string ColumnName { get; private set; }

        /// <summary>
        /// True if the field/property is part of the table's primary key.
        /// </summary>
        public bool IsPrimary { get; set; }

        /// <summary>
        /// True if the field/property should be used when
        /// calling the table's Id method.
        /// </summary>
        public bool IsIdentity { get; set; }

        /// <summary>
        /// True if the field value must be equal to the local user's Id.
        /// </summary>
        public bool IsUser { get; set; }

        /// <summary>
        /// If the field value is a timestamp.
        /// </summary>
        public bool IsTimestamp { get; set; }

        /// <summary>
        /// The type the stored value maps to, where it is not the member's own type.
        /// </summary>
        public Type Type { get; set; }
    }
}
