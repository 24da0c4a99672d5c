/*
 * Builds SQL text against tables in the common database and runs it through an accessor from the
 * PELRORIO factory, returning DataTables for lookups and booleans for writes. The reads cover
 * active scheme codes, a scheme's templates, a template table's columns from Information_schema,
 * attribute-source rows with their resolved rule or placeholder name, and the linkable rules or
 * placeholders. DB_save_UDF_Attributes upserts a batch inside one transaction and calls
 * Check_UA_ID_Present for each row to choose between UPDATE and INSERT. Caller-supplied strings
 * are quoted through EscapeSQL, while the delete binds its id as a parameter.
 */
namespace UDFLibrary.DB_Provider
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using PelroRio.SVCLib.Core.DB;
    using UDFLibrary.DataContract;

    /// <summary>
    /// Database Layer
    /// </summary>
    class DB_UDFLibrary
    {
        /// <summary>
        /// Shared statement builder. Each method assigns a new one before use, and
        /// Check_UA_ID_Present replaces it as well, which affects any caller that is part-way
        /// through building a statement.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor field reassigned at the start of most methods. Check_UA_ID_Present and
        /// Delete_from_UDF_Attribute_Source declare a local of the same name instead, so they leave
        /// this field untouched.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Per-row flag in DB_save_UDF_Attributes: true selects UPDATE, false selects INSERT.
        /// </summary>
        bool bExists;

        /// <summary>
        /// Doubles single quotes so a value stays inside its quoted SQL literal; for example, a'b
        /// becomes a''b. Null becomes an empty string, so a null field is written as '' rather than
        /// NULL.
        /// </summary>
        private static string EscapeSQL(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Lists active schemes joined to their product class through Scheme_Codes.Misc2 =
        /// Product_Id. Rows whose WM_YN holds anything other than null, 'N' or empty are excluded.
        /// The selected column names match UDF_Attribute's properties.
        /// </summary>
        public DataTable DB_getSchemeCodes()
        {
            SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Scheme_Alias,Scheme_Code,Scheme_Name ,Product_Name,Product_Id,Product_Code,PC_Misc1,Strategy_Prefix,Misc5");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK) inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC  WITH(NOLOCK) on SC.Misc2=PC.Product_Id ");
                SQL.AppendLine("where Active_YN='Y' AND (ISNULL( WM_YN,'N')='N'or WM_YN='')");
                SQL.AppendLine("order by Scheme_Name");
                DataTable dtTemp = oConn.GetDataTable(SQL.ToString());
                if (dtTemp != null)
                {
                    return dtTemp;
                }
                return dtTemp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the templates linked to a scheme code through an active Scheme_Template row,
        /// ordered by name. The columns match UDF_Template except Misc1, which this query does not
        /// select.
        /// </summary>
        public DataTable DB_getTemplate(string I_strSchemeID)
        {
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM With(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST With(NOLOCK)");
                SQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = '" + EscapeSQL(I_strSchemeID) + "' And ST.ActiveYN_Flag = 'Y' order by Template_Name");

                DataTable dtTemp = oConn.GetDataTable(SQL.ToString());
                if (dtTemp != null)
                {
                    return dtTemp;
                }
                return dtTemp;
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// Reads the column list of the table whose name equals I_Template_Name, limited to the
        /// common database and to the schema named after the factory's database user.
        /// Ordinal_Position is returned as ID, but the rows are ordered by column name, not by
        /// position.
        /// </summary>
        public DataTable DB_Get_Target_Fields(string I_Template_Name)
        {
            try
            {
                oConn = null;
                string User = "";
                // The schema filter uses this user name, so a table under any other schema returns
                // no columns.
                User = PELRORIO_DB_FACTORY.CreateFactory().FinIQDBUser;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine("SELECT Ordinal_Position as ID, Column_name,Data_Type From " + PELRORIO_DBN.Instance().CommonDBName + ".Information_schema.columns");
                SQL.AppendLine(" where Table_name = '" + EscapeSQL(I_Template_Name) + "'");
                SQL.AppendLine(" And Table_Catalog = '" + PELRORIO_DBN.Instance().CommonDBName + "'");
                SQL.AppendLine(" And Table_Schema = '" + User + "'"); 
                SQL.AppendLine(" Order by Column_name ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns attribute-source rows for a scheme alias, optionally narrowed to one template,
        /// with UA_LINK_Rule resolved from the link id. A RULE row takes the rule's description and
        /// an INDEX row takes the placeholder's name. Any other action type gets null, because the
        /// CASE has no ELSE.
        /// </summary>
        public DataTable DB_Get_UDF_Attributes_Source(string I_Scheme_Alias, string I_Template_ID = "")
        {
            DataTable DtResult = new DataTable("dummy");
            try
            {
                SQL = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("Select UAS.UA_ID, UAS.UA_Scheme_Alias,");
                SQL.AppendLine(" CASE When UAS.UA_Action_Type = 'RULE' Then RMS.RM_Description");
                SQL.AppendLine(" When UAS.UA_Action_Type = 'INDEX' Then UASM.UASM_PlaceHolder_Name END");
                SQL.AppendLine(" AS UA_LINK_Rule ,");
                SQL.AppendLine(" UAS.UA_Field_Name, ");
                SQL.AppendLine(" UAS.UA_Scheme_Alias,");
                SQL.AppendLine(" UPPER(UAS.UA_Action_Type) As UA_Action_Type,");
                SQL.AppendLine(" UAS.UA_Template_ID,");
                SQL.AppendLine(" RMS.RM_ID, ");
                SQL.AppendLine(" UAS.UA_Link_ID, ");
                SQL.AppendLine(" UAS.UA_Created_By, UAS.UA_Created_At, UAS.UA_Updated_By, UAS.UA_Updated_At");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source UAS WITH(NOLOCK)");
                // Each outer join compares UA_Link_ID with the key converted to nvarchar. Its IN
                // subquery limits candidate keys to link ids used by rows of the same scheme (and
                // template, when one is given) with the matching action type. When nothing
                // matches, the joined columns such as RM_ID are null.
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source RMS WITH(NOLOCK)");
                SQL.AppendLine(" ON UAS.UA_LINK_ID = Convert(nvarchar,RMS.RM_ID)");
                SQL.AppendLine(" and Convert(nvarchar,RMS.RM_ID) in (Select UA_Link_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source WITH(NOLOCK)");
                SQL.AppendLine(" Where UA_Scheme_alias = '" + EscapeSQL(I_Scheme_Alias) + "'");
                // The template filter is appended in three places, in both subqueries and in the
                // outer WHERE, and all three must stay in step. An empty or null I_Template_ID
                // omits all of them.
                if (!string.IsNullOrEmpty(I_Template_ID))
                    SQL.AppendLine(" And UA_Template_ID = '" + EscapeSQL(I_Template_ID) + "'");
                SQL.AppendLine(" And Upper(UA_Action_Type) = 'RULE')");
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source_Map UASM WITH(NOLOCK)");
                SQL.AppendLine(" ON UAS.UA_LINK_ID = Convert(nvarchar,UASM.UASM_PlaceHolder_ID) ");
                SQL.AppendLine(" and Convert(nvarchar,UASM.UASM_PlaceHolder_ID) in (Select UA_Link_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source WITH(NOLOCK)");
                SQL.AppendLine(" Where UA_Scheme_alias = '" + EscapeSQL(I_Scheme_Alias) + "'");
                if (!string.IsNullOrEmpty(I_Template_ID))
                    SQL.AppendLine(" And UA_Template_ID = '" + EscapeSQL(I_Template_ID) + "'");
                SQL.AppendLine(" And Upper(UA_Action_Type) = 'INDEX')");
                SQL.AppendLine(" Where UAS.UA_Scheme_alias = '" + EscapeSQL(I_Scheme_Alias) + "'");
                if (!string.IsNullOrEmpty(I_Template_ID))
                    SQL.AppendLine(" And UAS.UA_Template_ID = '" + EscapeSQL(I_Template_ID) + "'");
                DtResult = oConn.GetDataTable(SQL.ToString());
                if (DtResult != null)
                {
                    return DtResult;
                }
                return DtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists link targets for an action type. With 'RULE' in any letter case (for example,
        /// 'rule' uppercases to 'RULE'), it returns template-level rules for the given scheme and
        /// template. Any other value, including the default empty string, returns every active
        /// placeholder from UDF_Attributes_Source_Map and ignores scheme and template. Both
        /// branches alias their columns to ID and Description to fit UDF_Rule_Master.
        /// </summary>
        public DataTable DB_Get_Link(string strScheme = "", string strTemplateID = "", string strActionType = "")
        {
            try
            {
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // A null strActionType throws here, because ToUpper is called on it.
                if (strActionType.ToUpper().Equals("RULE"))
                {
                    SQL.AppendLine("");
                    SQL.AppendLine("SELECT RM_ID As ID,RM_Description As Description");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master_Source WITH(NOLOCK)");
                    SQL.AppendLine(" where RM_Scheme_Alias = '" + EscapeSQL(strScheme) + "' And UPPER(RM_Rule_Level) =  'TEMPLATE' ");
                    SQL.AppendLine(" And RM_Template_ID = '" + EscapeSQL(strTemplateID) + "'");
                    SQL.AppendLine(" ORDER BY RM_Description");
                }
                else
                {
                    SQL.AppendLine("");
                    SQL.AppendLine("Select UASM_PlaceHolder_Name As Description, UASM_PlaceHolder_ID As ID From " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source_Map WITH(NOLOCK) Where UASM_Active_YN = 'Y' Order By UASM_PlaceHolder_Name");
                }
                DataTable dtTemp = oConn.GetDataTable(SQL.ToString());
                if (dtTemp != null)
                {
                    return dtTemp;
                }
                return dtTemp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Writes a batch of edited rows in one transaction begun on the shared accessor, executing
        /// an UPDATE for each existing id and an INSERT otherwise. An empty array commits nothing
        /// and returns true. A null array throws inside the try, so the transaction is rolled back
        /// and the exception rethrown.
        /// </summary>
        public bool DB_save_UDF_Attributes(UDF_AttributesSource[] EditedRows, string UserID)
        {
            DataTable dtTemp = new DataTable();
            oConn = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            try
            {
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (int i = 0; i <= EditedRows.Length - 1; i++)
                {
                    bExists = false;
                    // UA_ID -1 marks a new row and skips the lookup. Any other id is looked up,
                    // and an id that is not found is inserted as a new row. For example, UA_ID 7
                    // with no matching row becomes an INSERT, and the stored id comes from the
                    // identity column or GetNextValue, not from 7.
                    if (EditedRows[i].UA_ID == -1)
                        bExists = false;
                    else
                        if (Check_UA_ID_Present(EditedRows[i].UA_ID) == true)
                        bExists = true;

                    // Recreated after the check because Check_UA_ID_Present has just replaced the
                    // shared builder with its own SELECT text.
                    SQL = new StringBuilder();
                    if (bExists == true)
                    {
                        SQL.AppendLine("");
                        SQL.AppendLine("UPDATE");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source");
                        SQL.AppendLine(" SET");

                        SQL.AppendLine("  UA_Template_ID = '" + EscapeSQL(EditedRows[i].UA_Template_ID) + "'");
                        SQL.AppendLine(", UA_Scheme_Alias = '" + EscapeSQL(EditedRows[i].UA_Scheme_Alias) + "'");
                        SQL.AppendLine(", UA_Action_Type = '" + EscapeSQL(EditedRows[i].UA_Action_Type) + "'");
                        SQL.AppendLine(", UA_Field_Name = '" + EscapeSQL(EditedRows[i].UA_Field_Name) + "'");
                        SQL.AppendLine(", UA_Link_ID = '" + EscapeSQL(EditedRows[i].UA_Link_ID) + "'");
                        SQL.AppendLine(", UA_Updated_By = '" + EscapeSQL(UserID) + "'");
                        // The update time comes from the database clock through getdate(), and the
                        // Created columns keep their existing values.
                        SQL.AppendLine(", UA_Updated_At =   getdate()  ");

                        SQL.AppendLine(" WHERE UA_ID = '" + EditedRows[i].UA_ID.ToString() + "'");
                    }
                    else
                    {
                        SQL.AppendLine("");
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source(");
                        SQL.AppendLine("  ");
                        // When UA_ID is not an identity column, the next id is fetched through
                        // DB_Com_Methods.GetNextValue and written explicitly. Both the column name
                        // and its value are added under the same flag, so the column and value
                        // lists stay aligned.
                        bool Identity = oConn.IsIdentitySet("UDF_Attributes_Source", "UA_ID");
                        if (!Identity)
                            SQL.AppendLine("UA_Id,");
                        SQL.AppendLine(" UA_Template_ID, UA_Scheme_Alias, UA_Action_Type,UA_Field_Name,UA_Link_ID,UA_Created_By,UA_Created_At");
                        SQL.AppendLine(" ) Values");
                        SQL.AppendLine(" (");
                        if (!Identity)
                            SQL.AppendLine(DB_Com_Methods.GetNextValue(oConn, "UDF_Attributes_Source", "UA_Id").ToString() + ", ");
                        SQL.AppendLine("'" + EscapeSQL(EditedRows[i].UA_Template_ID) + "'");
                        SQL.AppendLine(",  '" + EscapeSQL(EditedRows[i].UA_Scheme_Alias) + "'");
                        SQL.AppendLine(" , '" + EscapeSQL(EditedRows[i].UA_Action_Type) + "'");
                        SQL.AppendLine(" , '" + EscapeSQL(EditedRows[i].UA_Field_Name) + "'");
                        SQL.AppendLine(" , '" + EscapeSQL(EditedRows[i].UA_Link_ID) + "'");
                        SQL.AppendLine(" , '" + EscapeSQL(UserID) + "'");
                        SQL.AppendLine(" , getdate()");
                        SQL.AppendLine(")");
                    }
                    // The first failing statement rolls back the whole batch, undoing rows already
                    // written in this call, and returns false without running the remaining rows.
                    if (!oConn.ExecuteSQL(SQL.ToString()))
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the existence check or the id lookup, rolls
                // back the transaction before it is rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }

        /// <summary>
        /// Returns true when at least one row of UDF_Attributes_Source has this UA_Id, and false
        /// when none does or the accessor returns null. It builds its query in the shared SQL
        /// field.
        /// </summary>
        public bool Check_UA_ID_Present(int UA_Id)
        {
            try
            {
                    IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQL = new StringBuilder();
                    SQL.AppendLine(" SELECT  * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source  WITH (NOLOCK)");
                    SQL.AppendLine(" WHERE UA_Id = '" + UA_Id.ToString() + "'");
                    DataTable dtTemp = oConn.GetDataTable(SQL.ToString());
                    if (dtTemp != null && dtTemp.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

            }
        }


        public bool Delete_from_UDF_Attribute_Source(string I_strUA_ID)
        {
            IFINIQDBAccess oConn = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oConn.BeginTransaction(OnErrorAction.RollBack);
                List<IDbDataParameter> Parameter = new List<IDbDataParameter>();

                SQL.AppendLine("");
                SQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes_Source WHERE UA_Id = @I_strID");
                Parameter.Add(oConn.GetINParameter("@I_strID", I_strUA_ID, DbType.String));
                if (oConn.ExecuteSQL(SQL.ToString(), Parameter.ToArray()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                // The shared builder is cleared on every exit. Every other method assigns a fresh
                // one before use, so none depends on it afterwards.
                SQL = null;

            }
        }

    }
}
