/*
 * Reads and writes layout, zone and tab settings for templates in the common database, and can
 * copy a layout's field mappings from one template to another. Each method builds its SQL text in
 * the shared SQL field, or passes SqlParameter values to a stored procedure, and runs it through
 * the accessor in the shared oConn field. Each method assigns new values to both fields before
 * using them, and most set them back to null in a finally block. DB_CopyLayout is the only method
 * that calls BeginTransaction and CommitTransaction. Database errors in most methods reach the
 * caller as a FaultException that carries the innermost exception's message.
 */
using PelroRio.DataContracts.UDFLayoutDesign;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Text;


namespace PelroRio.Services.UDFLayoutDesign
{
    /// <summary>
    /// DB_UDFLayoutDesign class for works related to DB 
    /// </summary>
    internal partial class DB_UDFLayoutDesign
    {
        /// <summary>
        /// Copies the mapping rows at or after sLayoutSequence from the old template, application
        /// and style to the new ones, and swaps each row's UDF serial number for the matching field
        /// of the new template. The target's rows in the same range are deleted first, and the
        /// delete and the batched inserts run under one transaction. Returns true only if at least
        /// one row was matched and both statements succeeded. Returns false if no row matched, and
        /// in that case the target is left unchanged.
        /// </summary>
        public bool DB_CopyLayout(string oTemplateID, string nTemplateID, string sUserID, string sApplication, string oLayoutStyle, string nLayoutStyle, string nLayoutApplication, int sLayoutSequence)
        {
            DataTable dtUdfData = new DataTable("UDF Data");
            DataTable dtlayoutMapping = new DataTable("Layout Mapping");
            bool recordinsertAccess = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // Selects every column of the source mappings, because the insert below copies
                // most of them across unchanged.
                SQL.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LAYOUTMAPPING");
                SQL.AppendLine("Where ULM_Template_ID='" + EscapeSql(oTemplateID) + "' and ULM_Application ='" + EscapeSql(sApplication) + "' and ULM_LayoutStyle='" + EscapeSql(oLayoutStyle) + "' and ULM_LayoutSequence >= ' " + sLayoutSequence.ToString() + "'");
                dtlayoutMapping = oConn.GetDataTable(SQL.ToString());
                // Reset so that it holds only the INSERT statements built in the loop. The delete
                // statement is built separately in SQL1 so that it can run before them.
                SQL = new StringBuilder();
                for (int i = 0; i < dtlayoutMapping.Rows.Count; i++)
                {
                    StringBuilder SQL1 = new StringBuilder();
                    // Finds the active UDF field of the new template whose Field_Name matches the
                    // old template's field that has this row's ULM_UDFSr_no. A null Active_YN
                    // counts as active.
                    SQL1.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA  ");
                    SQL1.AppendLine("WHERE template_id ='" + EscapeSql(nTemplateID) + "'");
                    SQL1.Append(" AND ISNULL(Active_YN, 'Y')='Y' ");
                    SQL1.AppendLine("and Field_Name = (select Field_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA where template_id ='" + EscapeSql(oTemplateID) + "' and  Sr_No = '" + EscapeSql(dtlayoutMapping.Rows[i]["ULM_UDFSr_no"]) + "')");
                    dtUdfData = oConn.GetDataTable(SQL1.ToString());
                    // Opens the transaction with rollback-on-error that the delete and insert
                    // below run under.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    // A source row whose field has no active counterpart in the new template is
                    // skipped and is not copied.
                    if (dtUdfData.Rows.Count > 0)
                    {
                        // Records that at least one row matched. Without this flag the target
                        // range would be deleted and nothing would be inserted.
                        recordinsertAccess = true;
                        // Each matched row adds one complete INSERT statement to the same batch,
                        // and the batch runs as a single ExecuteSQL call after the loop.
                        SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_layoutMapping WITH (ROWLOCK) ( ");
                        SQL.AppendLine("ULM_Template_ID");
                        SQL.AppendLine(",ULM_LayoutStyle");
                        SQL.AppendLine(",ULM_Field_Name");
                        SQL.AppendLine(",ULM_Display_Name");
                        SQL.AppendLine(",ULM_LayoutSequence");
                        SQL.AppendLine(",ULM_Unverfied_Layout_Sequence");
                        SQL.AppendLine(",ULM_Misc1");
                        SQL.AppendLine(",ULM_Misc2");
                        SQL.AppendLine(",ULM_Misc3");
                        SQL.AppendLine(",ULM_Misc4");
                        SQL.AppendLine(",ULM_Misc5");
                        SQL.AppendLine(",ULM_Active_YN");
                        SQL.AppendLine(",ULM_Created_At");
                        SQL.AppendLine(",ULM_Created_By");
                        SQL.AppendLine(",ULM_Verified_At");
                        SQL.AppendLine(",ULM_Verified_By");
                        SQL.AppendLine(",ULM_UDFSr_no");
                        SQL.AppendLine(",ULM_Application");
                        SQL.AppendLine(")");
                        SQL.AppendLine("values(");
                        SQL.Append("'").Append(EscapeSql(nTemplateID)).AppendLine("'");
                        SQL.AppendLine(",'" + EscapeSql(nLayoutStyle) + "'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Field_Name"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Display_Name"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_LayoutSequence"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Unverfied_Layout_Sequence"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Misc1"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Misc2"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Misc3"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Misc4"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Misc5"])).AppendLine("'");
                        SQL.Append(",'").Append(EscapeSql(dtlayoutMapping.Rows[i]["ULM_Active_YN"])).AppendLine("'");
                        // The created and verified columns both get the server time and sUserID,
                        // so a copied row starts out already verified by the user who copied it.
                        SQL.Append(",getdate()");
                        SQL.Append(",'").Append(EscapeSql(sUserID)).AppendLine("'");
                        SQL.Append(",getdate()");
                        SQL.Append(",'").Append(EscapeSql(sUserID)).AppendLine("'");
                        // The new row takes its Sr_No from the new template's metadata row. This
                        // is the remapping step: the old row's ULM_UDFSr_no points to the old
                        // template's field.
                        SQL.Append(", '").Append(EscapeSql(dtUdfData.Rows[0]["Sr_No"])).AppendLine("'");
                        SQL.AppendLine(",'" + EscapeSql(nLayoutApplication) + "'");
                        SQL.AppendLine(")");
                    }
                }
                // Example: the source rows have sequences 5, 6 and 7 and sLayoutSequence is 6, so
                // rows 6 and 7 are read. If only row 6's field exists in the new template, the
                // target's rows from 6 onward are deleted and one row is inserted.
                if (recordinsertAccess)
                {
                    StringBuilder SQL1 = new StringBuilder();
                    // The delete uses the same sequence bound as the read, so target rows before
                    // sLayoutSequence are kept and all later ones are replaced.
                    SQL1.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LAYOUTMAPPING");
                    SQL1.AppendLine("Where ULM_Template_ID='" + EscapeSql(nTemplateID) + "' and ULM_Application ='" + EscapeSql(nLayoutApplication) + "' and ULM_LayoutStyle='" + EscapeSql(nLayoutStyle) + "' and ULM_LayoutSequence >= ' " + sLayoutSequence.ToString() + "'");
                    if (oConn.ExecuteSQL(SQL1.ToString()))
                    {
                        // Runs only after the delete succeeds, so the new rows never sit alongside
                        // the old target rows in the same range.
                        if (oConn.ExecuteSQL(SQL.ToString()))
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
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Undoes whatever the delete or insert did before the exception, then sends the
                // innermost message to the service caller as a FaultException.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the Field_Name and Display_Name pairs for a template's fields of type Currency
        /// or Currency Pair. The pairs come from both the UDF metadata and the customer grid
        /// mapping.
        /// </summary>
        internal DataTable DB_getCurrencyFields(string oTemplateID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The first branch keeps only active metadata fields, where a null Active_YN
                // counts as active. The grid mapping branch has no active filter.
                SQL.AppendLine("(select Field_Name as Field_Name,Field_Display_Name as Display_Name ");
                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA WITH(NOLOCK) ");
                SQL.AppendLine("where  Template_ID='" + EscapeSql(oTemplateID) + "' and (Field_PelroRio_Type='Currency' or Field_PelroRio_Type='Currency Pair') AND ISNULL(Active_YN, 'Y')='Y')");
                // Both branches alias their columns to the same names so that the UNION lines them
                // up. UNION also removes pairs that appear in both sources.
                SQL.AppendLine(" union (select UCGM_Field_Name as Field_Name ,UCGM_Display_Name as Display_Name");
                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Customer_Grid_Mapping WITH(NOLOCK) ");
                SQL.AppendLine("where  ucgm_template_id='" + EscapeSql(oTemplateID) + "' and (UCGM_Type='Currency' or UCGM_Type='Currency Pair'))");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared fields after the query, whether it succeeded or failed.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists the column names of the table pelrorioApp.&lt;oTemplateName&gt;.
        /// </summary>
        public DataTable DB_Get_AppTableColumn(string oTemplateName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // OBJECT_ID returns NULL when no such object exists, so an unknown name gives an
                // empty table rather than an error.
                SQL.AppendLine("SELECT name As AppTable_Column FROM sys.columns WHERE OBJECT_ID = OBJECT_ID('pelrorioApp." + EscapeSql(oTemplateName) + "')");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the id and long name of every tranche event, sorted by long name.
        /// </summary>
        public DataTable DB_GetActionClass()
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT TEM_Id,TEM_LongName ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..tranche_event_master  WITH (NOLOCK) ");
                SQL.AppendLine("order by TEM_LongName");
                var _ = oConn.GetDataTable(SQL.ToString());
                return _;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message); ;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the Data_Value entries of the common data rows of type UCPRecipeRuleLevel,
        /// sorted.
        /// </summary>
        public DataTable DB_GetRuleLevel()
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("select Data_Value ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data  WITH (NOLOCK)");
                SQL.AppendLine("where  data_type='UCPRecipeRuleLevel'");
                SQL.AppendLine("order by Data_Value");
                var _ = oConn.GetDataTable(SQL.ToString());
                return _;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message); ;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Calls the UCP_Getdetails_JSON stored procedure for a template and display name, and
        /// returns its result set as a table.
        /// </summary>
        public DataTable DB_GetUCPDetails(string templateID, string display_name)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The values are passed as SqlParameter objects rather than being built into the
                // SQL text, so they are not run through EscapeSql.
                IDbDataParameter[] inputSQLParams = new IDbDataParameter[2];
                inputSQLParams[0] = new SqlParameter("@Template_ID", templateID);
                inputSQLParams[1] = new SqlParameter("@Display_name", display_name);
                var _ = oConn.GetDataTableFromStProc("[UCP_Getdetails_JSON]", inputSQLParams);
                return _;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message); ;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reads the layout settings, such as grid sizes, orientation and pricing modes, for one
        /// template, application type and layout style.
        /// </summary>
        internal DataTable DB_GetTemplate_ApplLayout_MappingDetails(string templateID,string sApplication,string sLayoutStyle)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("SELECT Application_Type, ColSize, RowSize, UDF_ColSize, UDF_RowSize, ColumnWidth, Orientation, BorderVisibility, LabelWidth, ShowPricingGrid, HideEmptyFields, Tab_Orientation, PricingMode, TabSeqMode, DealEntryControlsVisibility, FreshInputStyle ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping WITH (NOLOCK) ");
                // All three keys are matched, so each combination of template, application and
                // style can have its own settings row.
                SQL.AppendLine(" WHERE Template_Id = '" + EscapeSql(templateID) + "'");
                SQL.AppendLine(" AND Application_Type = '" + EscapeSql(sApplication) + "'");
                SQL.AppendLine(" AND LayoutStyle = '" + EscapeSql(sLayoutStyle) + "'");
                var _ = oConn.GetDataTable(SQL.ToString());
                return _;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Looks up the Template_Id for a template name. The result can hold zero rows when the
        /// name is unknown, or several rows if the name is repeated.
        /// </summary>
        public DataTable DB_GetTemplateID(string TemplateName)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("select Template_Id ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master  WITH (NOLOCK)");
                SQL.AppendLine(" WHERE Template_Name = '" + EscapeSql(TemplateName) + "'");
                var _ = oConn.GetDataTable(SQL.ToString());
                return _;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, without wrapping the error in a
                // FaultException.
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every zone master row whose ULZM_Layout_Mapping_ID equals the given value.
        /// </summary>
        public DataTable DB_FillMaster(string Name)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQL.AppendLine("select * ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Layout_Zone_Master  WITH (NOLOCK)");
                SQL.AppendLine(" WHERE ULZM_Layout_Mapping_ID = '" + EscapeSql(Name) + "'");
                var _ = oConn.GetDataTable(SQL.ToString());
                return _;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Calls the UCP_GetButtonDatatypeList stored procedure with the template id and returns
        /// its rows.
        /// </summary>
        internal DataTable DB_Get_EventsDropdown(string TemplateID)
        {

            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] inputSQLParams = new IDbDataParameter[1];
            try
            {
               
                inputSQLParams[0] = new SqlParameter("@TemplateID", TemplateID);
                var _ =  oConn.GetDataTableFromStProc("[UCP_GetButtonDatatypeList]", inputSQLParams);
                return _;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Inserts one zone master row from the contract object and returns the accessor's result
        /// for the statement.
        /// </summary>
        public bool DB_Insert_ZoneMaster_Data(GetZoneMaster I_ZoneMaster)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Layout_Zone_Master  WITH (ROWLOCK) (ULZM_Layout_Mapping_ID, ULZM_Template_Id,ULZM_Zone_Code");
                SQL.AppendLine(",ULZM_Zone_Title,ULZM_Start_Index,ULZM_End_Index,ULZM_ActiveYN,ULZM_Zone_Visibility,ULZM_ExpandedState");
                SQL.AppendLine(")");
                SQL.AppendLine(" VALUES (");
                // The mapping ID and template ID are converted with ToString before escaping,
                // while the other members are passed to EscapeSql directly.
                SQL.AppendLine("'" + EscapeSql(I_ZoneMaster.ULZM_Layout_Mapping_ID.ToString()) + "','" + EscapeSql(I_ZoneMaster.ULZM_Template_Id.ToString()) + "'");
                SQL.AppendLine(",'" + EscapeSql(I_ZoneMaster.ULZM_Zone_Code) + "','" + EscapeSql(I_ZoneMaster.ULZM_Zone_Title) + "'");
                SQL.AppendLine(",'" + EscapeSql(I_ZoneMaster.ULZM_Start_Index) + "','" + EscapeSql(I_ZoneMaster.ULZM_End_Index) + "'");
                SQL.AppendLine(",'" + EscapeSql(I_ZoneMaster.ULZM_ActiveYN) + "','" + EscapeSql(I_ZoneMaster.ULZM_Zone_Visibility) + "','" + EscapeSql(I_ZoneMaster.ULZM_ExpandedState) + "')");
                return oConn.ExecuteSQL(SQL.ToString());
            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Overwrites every editable column of the zone row identified by ULZM_ID with the values
        /// in the contract object.
        /// </summary>
        public bool DB_Update_ZoneMaster_Data(GetZoneMaster I_ZoneMaster)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Layout_Zone_Master  WITH (ROWLOCK)");
                // The mapping and template IDs are rewritten as well, so a caller that leaves them
                // unset in the object changes the row's links.
                SQL.AppendLine("set ULZM_Layout_Mapping_ID= '" + EscapeSql(I_ZoneMaster.ULZM_Layout_Mapping_ID.ToString()) + "'");
                SQL.AppendLine(",ULZM_Template_Id= '" + EscapeSql(I_ZoneMaster.ULZM_Template_Id.ToString()) + "'");
                SQL.AppendLine(", ULZM_Zone_Code= '" + EscapeSql(I_ZoneMaster.ULZM_Zone_Code) + "'");
                SQL.AppendLine(", ULZM_Zone_Title='" + EscapeSql(I_ZoneMaster.ULZM_Zone_Title) + "'");
                SQL.AppendLine(", ULZM_Start_Index='" + EscapeSql(I_ZoneMaster.ULZM_Start_Index) + "'");
                SQL.AppendLine(", ULZM_End_Index='" + EscapeSql(I_ZoneMaster.ULZM_End_Index) + "'");
                SQL.AppendLine(", ULZM_ActiveYN='" + EscapeSql(I_ZoneMaster.ULZM_ActiveYN) + "'");
                SQL.AppendLine(", ULZM_Zone_Visibility='" + EscapeSql(I_ZoneMaster.ULZM_Zone_Visibility) + "'");
                SQL.AppendLine(", ULZM_ExpandedState='" + EscapeSql(I_ZoneMaster.ULZM_ExpandedState) + "'");

                // Only ULZM_ID selects the row. If no row has that ID, the statement changes
                // nothing.
                SQL.AppendLine(" WHERE ULZM_ID='" + EscapeSql(I_ZoneMaster.ULZM_ID.ToString()) + "'");
                return oConn.ExecuteSQL(SQL.ToString());

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the distinct zone code and title pairs of the active zones for a template, where
        /// a null ULZM_ActiveYN counts as active.
        /// </summary>
        internal DataTable DB_GetUCPZoneDetails(string templateid)
        {
            SQL = new StringBuilder();
            try
            {
                // DISTINCT applies to the whole selected row, so the parentheses around
                // ulzm_zone_code do not limit it to that column. A code with two titles appears
                // twice. The table name is not prefixed with CommonDBName, so it resolves in the
                // database of the accessor's connection.
                SQL.AppendLine("select distinct(ulzm_zone_code), ULZM_Zone_Title  from  UCP_Layout_Zone_Master with(nolock)  where ULZM_Template_Id='" + EscapeSql(templateid) + "' and isnull(ULZM_ActiveYN,'Y')='Y' ");
                // The accessor is fetched after the SQL text is built, unlike the other methods.
                // The text does not depend on the accessor, so this order has no effect on the
                // query.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                var _ = oConn.GetDataTable(SQL.ToString());
                return _;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns, as a string, the ID of the layout mapping row for a template, application type
        /// and layout style.
        /// </summary>
        public string DB_GetTemplateApplID(string Template_Id, string Application_Type, string LayoutStyle)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("Select ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Template_ApplicationLayout_Mapping  WITH (NOLOCK) ");
                SQL.AppendLine("Where Template_Id = '" + EscapeSql(Template_Id) + "' And ");
                SQL.AppendLine("Application_Type = '" + EscapeSql(Application_Type) + "' And ");
                SQL.AppendLine("LayoutStyle = '" + EscapeSql(LayoutStyle) + "'");
                // Passes "0" as the second argument to ExecuteScalar and converts whatever it
                // returns with ToString.
                var _= oConn.ExecuteScalar(SQL.ToString(), "0").ToString();
                return  _;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
       
            /// <summary>
            /// Reads the UTC_Mics4 value of the tab control row named "MPG Master" whose UTC_ID
            /// equals the given template id. An empty string is passed as the second argument to
            /// ExecuteStringScalar.
            /// </summary>
            public string DB_GetMPGMasterDetails(string Template_ID)
            {
                try
                {
                    // The tab name is a fixed literal, so it is added to the SQL without
                    // EscapeSql, unlike the caller's values.
                    string UTC_Tab_Name = "MPG Master";
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQL.AppendLine("Select UTC_Mics4 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol  WITH (NOLOCK) ");
                    SQL.AppendLine("Where UTC_ID = '" + EscapeSql(Template_ID) + "' And ");
                    SQL.AppendLine("UTC_Tab_Name = '" + UTC_Tab_Name + "'");
                    var _ = oConn.ExecuteStringScalar(SQL.ToString(), "");
                    return _;
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
            }

            /// <summary>
            /// Stores a list of mapped MPG tabs as a new tab control row. Only UTC_Mics4 is given a
            /// value, so UTC_ID and UTC_Tab_Name receive no values in this statement.
            /// </summary>
            public bool DB_InsertIndependentMPGTabLists(string mappedMPGTabs)
            {
                try
                {
                    SQL = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol WITH (ROWLOCK)  ");
                    SQL.AppendLine("(UTC_Mics4) VALUES (");
                    SQL.AppendLine("'" + EscapeSql(mappedMPGTabs) + "')");
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        return true;
                    }
                    else
                    {
                        // Calls RollBackTransaction when the insert reports failure, and then
                        // returns false.
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    throw new FaultException(ex.GetBaseException().Message);
                }
            }
        }
    }
