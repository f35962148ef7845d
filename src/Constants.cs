/*
 * Collects the string names for tables, the server config file and record fields, together with
 * the SQL Server minimum date that the sync headers use as their first sync time. Each nested
 * class groups the field names of one record kind. Several of them repeat strings given to
 * FieldAttribute, such as those on BinaryFile and InfoFloClipadSyncHeader, so both places must
 * change together.
 */
namespace PELDEBEX.ServerCluster.Common
{
    public class Constants
    {
        /// <summary>
        /// These are const, so their values are copied into each referencing assembly at compile
        /// time. Changing one means rebuilding those assemblies too.
        /// </summary>
        public const string BinaryFileTable = "BinaryFile";
        public const string MSWordFieldTable = "MSWordField";
        public const string MSWordMappingTable = "MSWordMapping";
        public const string MSWordTemplateTable = "MSWordTemplate";

        public const string ServerConfigFile = "Server.cfg";

        /// <summary>
        /// The smallest date a SQL Server datetime column holds, 1753-01-01.
        /// </summary>
        public static readonly System.DateTime SqlMinimumDateTime = System.Data.SqlTypes.SqlDateTime.MinValue.Value;

        public static string[] ErrorString = new string[]
        {
            "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ""
        };

        /// <summary>
        /// Inside Constants this nested name hides the BinaryFile entity type, so code here would
        /// need the namespace-qualified name to reach the entity. Elsewhere it is reached as
        /// Constants.BinaryFile.
        /// </summary>
        public class BinaryFile
        {
            public const string ConversionFlag = "ConversionFlag";
            public const string DepotId = "DepotId";
            public const string ObjectPath = "ObjectPath";
            public const string Size = "Size";
            public const string Type = "Type";
        }

        public class InfoFloSyncHeader
        {
            public const string ModifiedOn = "ModifiedOn";
            public const string LastSync = "LastSync";
            public const string LastSyncExternal = "LastSyncExternal";
            public const string OutlookEntryId = "OutlookEntryId";
            public const string OutlookFolderId = "OutlookFolderId";
            public const string OutlookStoreId = "OutlookStoreId";
            public const string IsDeleted = "IsDeleted";
        }

        public class InfoFloGoogleSyncHeader
        {
            public const string ModifiedOn = "ModifiedOn";
            public const string LastSync = "LastSync";
            public const string LastSyncExternal = "LastSyncExternal";
            public const string GoogleId = "GoogleId";
            public const string IsDeleted = "IsDeleted";
        }

        /// <summary>
        /// These names mirror the FieldAttribute strings on InfoFloClipadSyncHeader, including
        /// ModifiedOn for its LastModified property.
        /// </summary>
        public class InfoFloClipadSyncHeader
        {
            public const string ModifiedOn = "ModifiedOn";
            public const string LastSync = "LastSync";
            public const string LastSyncExternal = "LastSyncExternal";
            public const string ClipadId = "ClipadId";
            public const string IsDeleted = "IsDeleted";
        }

        /// <summary>
        /// Besides ModifiedOn, LastSync, LastSyncExternal and IsDeleted, which each sync header
        /// group here shares, this group carries an entry id and two company fields.
        /// </summary>
        public class InfoFloQBSyncHeader
        {
            public const string ModifiedOn = "ModifiedOn";
            public const string LastSync = "LastSync";
            public const string LastSyncExternal = "LastSyncExternal";
            public const string QBEntryId = "QBEntryId";
            public const string IsDeleted = "IsDeleted";
            public const string CompanyId = "CompanyId";
            public const string CompanyName = "CompanyName";
        }

        public class MSWordMapping
        {
            public const string TemplateId = "TemplateId";
            public const string FieldName = "FieldName";
            public const string FieldId = "FieldId";
        }

        public class MSWordTemplate
        {
            public const string TemplateName = "TemplateName";
            public const string BinaryFileId = "BinaryFileId";
            public const string TemplateType = "TemplateType";
            public const string IsDefault = "IsDefault";
        }

        public class MSWordField
        {
            public const string FieldName = "FieldName";
        }
    }
}
