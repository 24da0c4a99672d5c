using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using PelroRio.DataContracts.INTMAP.Setup;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.INTMAPSetup
{
    /// <summary>
    /// The INTMAP setup's database work, in the common database: the interface event and template masters
    /// (TELVODEX_Event_Master, TELVODEX_Template_Master), the template-document mappings (TELVODEX_Template_Document_Map),
    /// the interface authentication definitions (Interface_Auth_Param_Def), and the lists the setup screens choose from.
    /// A DTO's row is written by its data members, each the column of its name.
    /// </summary>
    internal class DB_INTMAPSetup
    {
        private static string Db => PELRORIO_DBN.Instance().CommonDBName + "..";

        private static IFINIQDBAccess Accessor() => PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

        private static DataTable Select(string sql, params IDbDataParameter[] parameters) => Accessor().GetDataTable(sql, parameters);

        private static IDbDataParameter P(string name, object value) => new SqlParameter(name, value ?? (object)DBNull.Value);

        /// <summary>A comma list of ids as parameters @Id0, @Id1, ...</summary>
        private static IDbDataParameter[] Ids(string ids) => (ids ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
            .Select((id, i) => P("@Id" + i, Convert.ToInt64(id.Trim()))).ToArray();

        /// <summary>MasterScreen: every column of every event; Selected: the id, code and name of the events of that name or code (of all, with neither).</summary>
        internal DataTable DB_GetEventMasterDetails(ColumnSelection Selection, string EventName, string EventCode)
            => Master("Event", Selection, EventName, EventCode);

        internal DataTable DB_GetTemplateMasterDetails(ColumnSelection Selection, string TemplateName, string TemplateCode)
            => Master("Template", Selection, TemplateName, TemplateCode);

        private static DataTable Master(string kind, ColumnSelection selection, string name, string code)
        {
            if (selection == ColumnSelection.MasterScreen) return Select("SELECT * FROM " + Db + "TELVODEX_" + kind + "_Master WITH (NOLOCK)");
            return Select("SELECT TELVODEX_" + kind + "_Id, TELVODEX_" + kind + "_Code, TELVODEX_" + kind + "_Name FROM " + Db + "TELVODEX_" + kind + "_Master WITH (NOLOCK)"
                + " WHERE (@Name = '' AND @Code = '') OR TELVODEX_" + kind + "_Name = @Name OR TELVODEX_" + kind + "_Code = @Code", P("@Name", name ?? ""), P("@Code", code ?? ""));
        }

        internal bool DB_InsertUpdateEventMaster(EventMasterDTO[] oEventMaster, OperationMode Mode) => Save("TELVODEX_Event_Master", "TELVODEX_Event_Id", oEventMaster, Mode);

        internal bool DB_InsertUpdateTemplateMaster(TemplateMasterDTO[] oTemplateMaster, OperationMode Mode) => Save("TELVODEX_Template_Master", "TELVODEX_Template_Id", oTemplateMaster, Mode);

        internal bool DB_InsertUpdateInterfaceMapping(TELVODEXTemplateDocumentMapDTO MappingDetails, OperationMode Mode) => Save("TELVODEX_Template_Document_Map", "FTDP_ID", new[] { MappingDetails }, Mode);

        internal bool DB_InsertUpdateInterface_Auth_Param_Def(AuthenticationTypeDTO[] oAuthType, OperationMode Mode) => Save("Interface_Auth_Param_Def", "IAPD_ID", oAuthType, Mode);

        /// <summary>
        /// Inserts each row (its id is the table's identity), or updates the row of its id, in one transaction: all or none.
        /// An insert leaves the updated by/at columns, an update the created ones; the created or updated time is the server's;
        /// another time left unset (DateTime.MinValue) is written as NULL.
        /// </summary>
        private static bool Save<T>(string table, string idColumn, T[] rows, OperationMode mode)
        {
            IFINIQDBAccess db = Accessor();
            db.BeginTransaction(OnErrorAction.RollBack);
            try
            {
                foreach (T row in rows)
                {
                    string skipped = mode == OperationMode.Insert ? "_Updated_" : "_Created_";
                    var members = typeof(T).GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute), false) && p.Name != idColumn
                        && !p.Name.EndsWith(skipped + "At") && !p.Name.EndsWith(skipped + "By")).ToList();
                    bool audit(System.Reflection.PropertyInfo p) => p.Name.EndsWith("_Created_At") || p.Name.EndsWith("_Updated_At");
                    string value(System.Reflection.PropertyInfo p) => audit(p) ? "GETDATE()" : "@" + p.Name;
                    var parameters = members.Where(p => !audit(p)).Select(p => P("@" + p.Name, DateTime.MinValue.Equals(p.GetValue(row)) ? null : p.GetValue(row))).ToList();
                    string sql;
                    if (mode == OperationMode.Insert)
                    {
                        sql = "INSERT INTO " + Db + table + " (" + string.Join(", ", members.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", members.Select(value)) + ")";
                    }
                    else
                    {
                        sql = "UPDATE " + Db + table + " SET " + string.Join(", ", members.Select(p => p.Name + " = " + value(p))) + " WHERE " + idColumn + " = @" + idColumn;
                        parameters.Add(P("@" + idColumn, typeof(T).GetProperty(idColumn).GetValue(row)));
                    }
                    db.ExecuteSQL(sql, parameters.ToArray());
                }
                db.CommitTransaction(OnErrorAction.RollBack);
                return true;
            }
            catch
            {
                db.RollBackTransaction();
                throw;
            }
        }

        internal bool DB_DeleteFromEventMaster(string EventIDs) => Delete("TELVODEX_Event_Master", "TELVODEX_Event_Id", Ids(EventIDs));

        internal bool DB_DeleteFromTemplateMaster(string TemplateIDs) => Delete("TELVODEX_Template_Master", "TELVODEX_Template_Id", Ids(TemplateIDs));

        /// <summary>Deletes the mappings of a template.</summary>
        internal bool DeleteInterfaceMapping(string TemplateId) => Delete("TELVODEX_Template_Document_Map", "FTDP_Template_ID", P("@Id0", Convert.ToInt64(TemplateId)));

        internal bool DB_Delete_From_Interface_Auth_Param_Def(long ID) => Delete("Interface_Auth_Param_Def", "IAPD_ID", P("@Id0", ID));

        private static bool Delete(string table, string idColumn, params IDbDataParameter[] ids)
        {
            if (ids.Length == 0) return false;
            return Accessor().ExecuteSQL("DELETE FROM " + Db + table + " WHERE " + idColumn + " IN (" + string.Join(", ", ids.Select(p => p.ParameterName)) + ")", ids);
        }

        /// <summary>The products of the entity.</summary>
        internal DataTable DB_GetProductMasterDetails(long EntityID)
            => Select("SELECT Product_Id, Product_Code, Product_Name FROM " + Db + "Product_Class WITH (NOLOCK) WHERE Entity_ID = @EntityID", P("@EntityID", EntityID));

        internal string DB_Get_ProductIdFromCode(string prodCode)
            => Accessor().ExecuteStringScalar("SELECT Product_Id FROM " + Db + "Product_Class WITH (NOLOCK) WHERE Product_Code = @Code", new[] { P("@Code", prodCode) }, "");

        /// <summary>A page of the mappings with their names, by the filters and search text, each row with the count of all that match (recordcount).</summary>
        internal DataTable DB_GetInterfaceMappingRecords(string EntityId, string TemplateId, string ProductId, int PageNumber, int PageSize, string ExportChannel, string SearchText)
            => Accessor().GetDataTableFromStProc("USP_GetInterfaceMappingRecords", new[] { P("@EntityId", EntityId), P("@TemplateId", TemplateId), P("@ProductId", ProductId),
                P("@PageNumber", PageNumber), P("@PageSize", PageSize), P("@ExportChannel", ExportChannel), P("@SearchText", SearchText) });

        /// <summary>The mappings of an entity, template, event, product and channel (and UCP reference template, where one is given).</summary>
        internal DataTable DB_GetTemplateDocumentMap(string EntityId, string TemplateId, string EventId, string ProductId, string ExportChannelId, string UCPRefTemplateId = "")
        {
            var parameters = new List<IDbDataParameter> { P("@EntityId", EntityId), P("@TemplateId", TemplateId), P("@EventId", EventId), P("@ProductId", ProductId), P("@ExportChannelId", ExportChannelId) };
            string sql = "SELECT * FROM " + Db + "TELVODEX_Template_Document_Map WITH (NOLOCK) WHERE FTDP_Entity_ID = @EntityId AND FTDP_Template_ID = @TemplateId"
                + " AND FTDP_Event_ID = @EventId AND FTDP_Product_ID = @ProductId AND FTDP_Export_Channel_ID = @ExportChannelId";
            if (!string.IsNullOrEmpty(UCPRefTemplateId))
            {
                sql += " AND UCP_Reference_template = @UCPRefTemplateId";
                parameters.Add(P("@UCPRefTemplateId", UCPRefTemplateId));
            }
            return Select(sql, parameters.ToArray());
        }

        internal DataTable DB_GetUCPTemplate() => Select("SELECT DISTINCT Template_Code FROM " + Db + "Template_Master WITH (NOLOCK)");

        internal DataTable DB_GetUCPTemplateDetails(string ProductID)
            => Select("SELECT Template_ID, Template_Code FROM " + Db + "Template_Master WITH (NOLOCK) WHERE Product_ID = @ProductID", P("@ProductID", ProductID));

        internal DataTable DB_GetTagLibrary() => Select("SELECT DISTINCT ALIAS_NAME FROM " + Db + "DOCGEN_TABLE_ALIAS WITH (NOLOCK)");

        /// <summary>The template codes whose mappings the setup saves, comma separated (Common_Data of type INTMAPSaveTemplateCodeList).</summary>
        internal string DB_Get_INTMAPSaveTemplateCodeList()
            => string.Join(",", Select("SELECT Data_Value FROM " + Db + "Common_Data WITH (NOLOCK) WHERE Data_Type = @Type", P("@Type", "INTMAPSaveTemplateCodeList"))
                .Rows.Cast<DataRow>().Select(r => r["Data_Value"].ToString()));

        /// <summary>The authentication definitions of a type (all, with none).</summary>
        internal DataTable DB_Get_INTMAPAuthTypeDetails(string FilterAuthType)
            => Select("SELECT * FROM " + Db + "Interface_Auth_Param_Def WITH (NOLOCK) WHERE @AuthType = '' OR IAPD_Auth_Type = @AuthType", P("@AuthType", FilterAuthType ?? ""));

        internal DataTable DB_GetAuthenticationType() => Select("SELECT DISTINCT IAPD_Auth_Type FROM " + Db + "Interface_Auth_Param_Def WITH (NOLOCK)");

        internal string DB_GetAuthentication_Type_Name(int AuthTypeID)
            => Accessor().ExecuteStringScalar("SELECT IAPD_Auth_Type FROM " + Db + "Interface_Auth_Param_Def WITH (NOLOCK) WHERE IAPD_ID = @ID", new[] { P("@ID", AuthTypeID) }, "");

        internal DataTable DB_GetAuthenticationScheme(string AuthType)
            => Select("SELECT IAPD_ID, IAPD_Name FROM " + Db + "Interface_Auth_Param_Def WITH (NOLOCK) WHERE IAPD_Auth_Type = @AuthType", P("@AuthType", AuthType));

        /// <summary>Whether a mapping uses the authentication definition.</summary>
        internal bool DB_CheckMapping(int AuthID)
            => Select("SELECT FTDP_ID FROM " + Db + "TELVODEX_Template_Document_Map WITH (NOLOCK) WHERE FTDP_AuthType_ID = @AuthID", P("@AuthID", AuthID.ToString())).Rows.Count > 0;

        internal DataTable DB_GetDatabaseNames() => Select("SELECT name AS DBName FROM sys.databases");

        internal DataTable DB_GetSchemaNames() => Select("SELECT name AS SchemaName FROM sys.schemas");

        /// <summary>The tag aliases of a table (DOCGEN_TABLE_ALIAS).</summary>
        internal DataTable DB_GetAliasNames(string Database, string ShemaName, string TableName)
            => Select("SELECT ALIAS_NAME AS Alias FROM " + Db + "DOCGEN_TABLE_ALIAS WITH (NOLOCK) WHERE TABLE_NAME = @Table", P("@Table", Database + "." + ShemaName + "." + TableName));

        /// <summary>The tables of the database's schema; with an alias, the table that it is for.</summary>
        internal DataTable DB_GetTableNames(string Database, string SchemaName, string AliasFor)
        {
            if (!string.IsNullOrEmpty(AliasFor))
                return Select("SELECT TABLE_NAME AS TableName FROM " + Db + "DOCGEN_TABLE_ALIAS WITH (NOLOCK) WHERE ALIAS_FOR = @AliasFor", P("@AliasFor", AliasFor));
            return Select("SELECT TABLE_NAME AS TableName FROM [" + Database.Replace("]", "]]") + "].INFORMATION_SCHEMA.TABLES WHERE TABLE_SCHEMA = @Schema", P("@Schema", SchemaName));
        }

        /// <summary>The tags of a table's alias (DOCGEN_TAG_INFO of the alias).</summary>
        internal DataTable DB_GetTagValues(string Database, string SchemaName, string TableName, string AliasFor)
            => Select("SELECT DTI.* FROM " + Db + "DOCGEN_TAG_INFO DTI WITH (NOLOCK) JOIN " + Db + "DOCGEN_TABLE_ALIAS DTA WITH (NOLOCK) ON DTA.ALIAS_ID = DTI.DTI_ALIAS_ID"
                + " WHERE DTA.TABLE_NAME = @Table AND DTA.ALIAS_FOR = @AliasFor", P("@Table", Database + "." + SchemaName + "." + TableName), P("@AliasFor", AliasFor));

        /// <summary>The INSERT script of the mapping's rows of two tables, as the procedure that writes it gives it.</summary>
        internal string DB_Get_InsertIntoScript(string tableName1, string tableName2, string entityId, string prodId, string templateId, string ucpref, string eventId)
            => string.Join(Environment.NewLine, Accessor().GetDataTableFromStProc("USP_Get_InsertIntoScript", new[] { P("@TableName1", tableName1), P("@TableName2", tableName2),
                P("@EntityId", entityId), P("@ProductId", prodId), P("@TemplateId", templateId), P("@UCPRef", ucpref), P("@EventId", eventId) }).Rows.Cast<DataRow>().Select(r => r[0].ToString()));
    }
}
