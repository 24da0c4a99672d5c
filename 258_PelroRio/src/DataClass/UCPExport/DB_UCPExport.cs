/*
 * Collects the configuration data tied to one template and scheme, turns it into SQL scripts, and
 * then either runs those scripts on the common database or returns them as named script files.
 * DB_GetSchemeTemplateDetails opens the connection and logger, reads the template's application
 * schema and fills dozens of DataTables through the GetDataScript helpers. It then hands the
 * tables to DB_ExportSQL, which calls the GenerateScript helpers to write up to eleven script
 * strings back through ref parameters. In "SAVEAS" mode the first seven scripts run inside one
 * transaction. In every other mode all eleven scripts, plus per-routine function and procedure
 * scripts, go into a dictionary keyed by file name, and can also be saved to a history table. Both
 * methods share the strSQL, oConn, logobj and _strTemplateCode fields, and logobj is created only
 * in DB_GetSchemeTemplateDetails, which is the method that calls DB_ExportSQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using  System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPExport.Common;
using static PelroRio.NDLib.Core.Com.Core_Log;
namespace PelroRio.DataClass.UCPExport
{

    partial class DB_UCPExport
    {
        /// <summary>
        /// Holds the template code that the generated scripts are written for.
        /// DB_GetSchemeTemplateDetails sets it to the source code before any helper runs.
        /// DB_ExportSQL replaces it with the new template code when one is given, so later helpers
        /// see the target code.
        /// </summary>
        public string _strTemplateCode;
        /// <summary>
        /// DB_ExportSQL clears this shared builder once all eleven scripts are generated, so the
        /// next export does not carry text over.
        /// </summary>
        private StringBuilder sUCPSetupScripts;
        private StringBuilder sDocgenScripts;
        private StringBuilder sRulesScripts;
        /// <summary>
        /// Shared query buffer that is rebuilt for each query. Right after each successful
        /// DB_CreateAlterFunctionScript or DB_CreateAlterSPScript call, its text is read and stored
        /// as that routine's script, so it must hold that script at that point.
        /// </summary>
        StringBuilder strSQL = null;
        StringBuilder strSQL1 = null;
        /// <summary>
        /// Accessor for the common database, opened at the start of each export. It serves the
        /// lookups, the SAVEAS transaction and the rollback in the catch block.
        /// </summary>
        IFINIQDBAccess oConn = null;
        /// <summary>
        /// Logger built per call from the user ID, used by the catch blocks of both methods.
        /// </summary>
        MyLog logobj;
        /// <summary>
        /// Application schema of the template, read from Template_Master.TM_AppUserName, or a fixed
        /// default when that column is empty. It is passed to GetDataScript2, GenerateScript2 and
        /// DB_ExportSQL.
        /// </summary>
        string TableSchema = string.Empty;
        string _UserID = string.Empty;
        /// <summary>
        /// Does no setup; every field the export needs is assigned inside
        /// DB_GetSchemeTemplateDetails.
        /// </summary>
        public DB_UCPExport()
        {

        }
        /// <summary>
        /// Returns an outer dictionary with a single entry at key 0. The inner dictionary always
        /// carries "DB_Response" set to Db_Successful, Db_Unsuccessful or Db_No_Data. Outside
        /// SAVEAS mode it also holds script text keyed by file name. Any exception is logged, the
        /// transaction is rolled back and the exception is rethrown, so callers never get a partial
        /// dictionary.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> DB_GetSchemeTemplateDetails(string _mode, string UserID,long EntityID, string _sSchemeCode, string _sSchemeName, string _sTemplateCode, string _strTemplateName, string _strNewTempCode, string _strNewTempName, string _strNewProductClass, string _strNewSchemeName, string _strNewSchemeAlias, bool _AllFunScripts,bool _IncludeDocgen,bool _InsertScript, bool _IncludeSubTemplate, string _Script_OTP, bool _IncludeTemplateDocMap, bool _IncludeEmail, bool _IncludeINTMAP, bool _IncludeCFIX)
        {
            // Kept in a field so the logger and the helpers work with the same user.
            _UserID = UserID;
            // Each table starts empty and is filled through ref by one of the GetDataScript
            // helpers or a query below. Tables that a disabled include flag leaves unfilled reach
            // DB_ExportSQL empty.
            DataTable dtScheme = new DataTable();
            DataTable dtTemplate = new DataTable();
            DataTable dtSchemeTemplateMap = new DataTable();
            DataTable dtUCPTableData = new DataTable();
            DataTable dtUCPMetadata = new DataTable();
            DataTable dtUCPCommonMetadata = new DataTable();
            DataTable dtUCPCommonDynamicCust = new DataTable();
            DataTable dtTemplateOverideMaster = new DataTable();
            DataTable dtUCPOverideMetaData = new DataTable();
            DataTable dtUCPIntersectionMapping = new DataTable();
            DataTable dtScheduleCountToUCP = new DataTable();
            DataTable dtUCPDealMapping = new DataTable();
            DataTable _dtProductClass = new DataTable();
            DataTable _dtUCPTabMaster = new DataTable();
            DataTable _dtUCPTabControl = new DataTable();
            DataTable _dtUCPFilter = new DataTable();
            DataTable _dtUCPRMS = new DataTable();
            DataTable _dtUCPRDS = new DataTable();
            DataTable _dtUDFAttributes = new DataTable();
            DataTable _dtUCPBBParent = new DataTable();
            DataTable _dtUCPBBChild = new DataTable();
            DataTable _dtUCPFieldMapping = new DataTable();
            DataTable _dtTSM = new DataTable();
            DataTable _dtTSS = new DataTable();
            DataTable _dtLayoutOverrideMapping = new DataTable();
            DataTable _dtLayoutMapping = new DataTable();
            DataTable _dtworkflow= new DataTable();
            DataTable _dtAppTableColumns = new DataTable();
            DataTable _dtEditRights = new DataTable();
            DataTable _dtEditRightsGroup = new DataTable();
            DataTable _dtCustomArray = new DataTable();
            DataTable _dtQueueButtonMapping = new DataTable();
            DataTable _dtDynamicCustMapping = new DataTable();
            DataTable _dtCustomTab = new DataTable();
            DataTable _dtCFIXMessageDetails = new DataTable();
            DataTable _dtCFIXTagDetails = new DataTable();
            DataTable _dtCFIXSessionDetails = new DataTable();
            DataTable _dtUCPTOExposureMapping = new DataTable();
            DataTable _dtApplicationLayoutMapping = new DataTable();
            DataTable _dtBasketArrayColumnMetaData = new DataTable();
            DataTable _dtBasketArrayFunctionDefinition = new DataTable();
            DataTable _dtDocgenTableAlias = new DataTable();
            DataTable _dtDocgenTagInfo = new DataTable();
            DataTable _dtUCPZoneMaster = new DataTable();
            DataTable _dtExpMapping = new DataTable();
            DataTable _dtTemplateDocumentMap = new DataTable();
            DataTable _dtEmailConfig = new DataTable();
            DataTable _dtEmailMapping = new DataTable();
            DataTable _dtTELVODEX_Template_Document_Map = new DataTable();
            // The eleven script slots are filled by DB_ExportSQL through ref. SAVEAS runs only the
            // first seven; the other modes return all eleven as files.
            string _strSQLScripts1 = "";
            string _strSQLScripts2 = "";
            string _strSQLScripts3 = "";
            string _strSQLScripts4 = "";
            string _strSQLScripts5 = "";
            string _strSQLScripts6 = "";
            string _strSQLScripts7 = "";
            string _strSQLScripts8 = "";
            string _strSQLScripts9 = "";
            string _strSQLScripts10 = "";
            string _strSQLScripts11 = "";
            // Only key 0 is ever added, and each path adds it exactly once before returning.
            Dictionary<int, Dictionary<string, string>> dictDBValue = new Dictionary<int, Dictionary<string, string>>();

            // Collects the response flag and, outside SAVEAS, every script file.
            Dictionary<string, string> dictDBValue1 = new Dictionary<string, string>();

            // Created before the try block so the catch block can log any failure.
            logobj = new MyLog(_UserID);
            try
            {
                // Every lookup below, and the SAVEAS transaction, go through this one accessor.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //User schema name get

                strSQL = new StringBuilder();
                // The template code is escaped before it is placed inside the quoted literal, so a
                // code with a quote still forms one string in the query.
                strSQL.AppendLine("select TM_AppUserName from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master  WITH (NOLOCK)  where Template_Code='" + EscapeSqlLiteral(_sTemplateCode) + "'");
                // This schema decides where GetDataScript2 reads the template's application table
                // data from.
                TableSchema = oConn.ExecuteScalar(strSQL.ToString(), "").ToString();
                // An empty column value falls back to the default schema, so the table scripts
                // always get a schema name.
                if (TableSchema == "")
                {
                    TableSchema = "PelroRioApp";
                }

                // Set before the GetDataScript helpers run, so they work with the source template
                // code.
                _strTemplateCode = _sTemplateCode;
                // GetDataScript1 fills the scheme, template and scheme-template map tables. These
                // three, together with the UDF metadata, decide below whether anything is exported
                // at all.
                GetDataScript1(ref dtScheme, ref dtTemplate, ref dtSchemeTemplateMap, _sSchemeCode, _sTemplateCode);
                GetDataScript2(ref dtUCPTableData, _sTemplateCode, TableSchema);
                // The sub-template flag is passed so that GetDataScript3 can decide which metadata
                // to gather.
                GetDataScript3(ref dtUCPMetadata, ref _dtExpMapping, ref dtUCPCommonMetadata, ref dtUCPCommonDynamicCust, ref dtTemplateOverideMaster, ref dtUCPOverideMetaData, ref _dtLayoutOverrideMapping, ref _dtLayoutMapping, ref dtUCPIntersectionMapping, ref dtUCPDealMapping, ref _dtUCPTabMaster, ref _dtEditRights, ref _dtEditRightsGroup, ref _dtUCPTabControl, ref _dtUCPFilter, ref _dtUCPBBParent, ref _dtUCPFieldMapping, ref _dtUCPBBChild, ref _dtCustomArray, ref _dtCustomTab, ref _dtApplicationLayoutMapping, ref _dtBasketArrayColumnMetaData, ref _dtBasketArrayFunctionDefinition, ref _dtUCPTOExposureMapping, ref _dtUCPZoneMaster, ref _dtDynamicCustMapping, _sTemplateCode, _IncludeSubTemplate);
                GetDataScript4(ref _dtUCPRMS, ref _dtUCPRDS, ref _dtUDFAttributes, _sTemplateCode, ref _dtTSM, ref _dtTSS);
              
                // Each include flag goes only to the helper that reads the matching optional data
                // (docgen, template document map, email, INTMAP, CFIX).
                GetDataScript5(ref _dtDocgenTableAlias, ref _dtDocgenTagInfo, _sTemplateCode,_IncludeDocgen);
                GetDataScript6(ref _dtworkflow, ref _dtQueueButtonMapping, _sTemplateCode);
                GetDataScript7(ref _dtAppTableColumns, _sTemplateCode);
                GetDataScript8(ref _dtTemplateDocumentMap, _IncludeTemplateDocMap, _sTemplateCode);
                GetDataScript9(ref _dtEmailConfig, ref _dtEmailMapping, ref _dtProductClass, _IncludeEmail, _sTemplateCode);
                GetDataScript10(ref _dtTELVODEX_Template_Document_Map, _IncludeINTMAP, _sTemplateCode);
                GetDataScript11(ref _dtCFIXMessageDetails, ref _dtCFIXTagDetails, ref _dtCFIXSessionDetails, _IncludeCFIX, _sTemplateCode);
                // Function and stored-procedure definitions for the template, used after export to
                // build per-routine scripts.
                DataTable dtFuncDef = new DataTable();
                // get list of function and sp s


                strSQL = new StringBuilder();
                // Reads only active definitions of this template. The subquery turns the template
                // code into its Template_ID, and the rows come back in UFD_ID order.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Function_Definition  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("Where UFD_Template_ID= (");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("') ");
                strSQL.AppendLine(" and UFD_Active_YN='Y' ");
                strSQL.Append("order By UFD_ID Asc");
                dtFuncDef = oConn.GetDataTable(strSQL.ToString());


                strSQL = new StringBuilder();
                // Product class rows are joined to the scheme through Scheme_Codes.Misc2 and
                // filtered by the escaped scheme alias and Active_YN='Y'. This table goes to
                // DB_ExportSQL as its product class input, while _dtProductClass from
                // GetDataScript9 goes in as the email product class table.
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("WHERE PC.Product_Id = SC.Misc2");
                strSQL.Append(" AND Scheme_Alias = '").Append(EscapeSqlLiteral(_sSchemeCode)).AppendLine("'");
                strSQL.AppendLine("AND Active_YN='Y'");
                DataTable _dtProdClass = oConn.GetDataTable(strSQL.ToString());


                // Names are assigned after every table is filled, so these names override any
                // names the helpers or queries set.
                dtScheme.TableName = "Scheme_Codes";
                dtTemplate.TableName = "Template_Master";
                dtSchemeTemplateMap.TableName = "Scheme_Template";
                dtUCPTableData.TableName = "UCP_Table";
                dtUCPMetadata.TableName = "UDF_META_DATA";
                dtUCPCommonMetadata.TableName = "UCP_CommonMeta_Data";
                dtFuncDef.TableName = "UCP_Function_Definition";
                dtTemplateOverideMaster.TableName = "Template_Override_Master";
                dtUCPOverideMetaData.TableName = "UDF_Override_META_DATA";
                dtUCPIntersectionMapping.TableName = "UCP_Intersection_Mapping";
                dtScheduleCountToUCP.TableName = "Schedule_Count_To_UCP";
                dtUCPDealMapping.TableName = "UCP_DealMapping";
                _dtUCPTabMaster.TableName = "UCP_Tab_Master";
                _dtUCPTabControl.TableName = "UCP_TabControl";
                _dtUCPFilter.TableName = "UCP_Filter";
                _dtUCPRMS.TableName = "Rule_Master_Source";
                _dtUCPRDS.TableName = "Rule_Details_Source";
                _dtUCPBBParent.TableName = "UCP_Building_Blocks";
                _dtUDFAttributes.TableName = "UDF_Attributes_Source";
                _dtUCPFieldMapping.TableName = "UCP_Field_Tab_Mapping";
                _dtLayoutOverrideMapping.TableName = "UCP_layout_Override_Mapping";
                _dtLayoutMapping.TableName = "UCP_LayoutMapping";
                _dtProdClass.TableName = "Product_Class";
                _dtworkflow.TableName = "Template_Workflow";
                _dtCustomTab.TableName = "Custom_Tab";
                _dtExpMapping.TableName = "UCP_To_Exposure_Mapping";
                _dtApplicationLayoutMapping.TableName = "UCP_Template_ApplicationLayout_Mapping";
                _dtBasketArrayColumnMetaData.TableName = "Basket_Array_Column_Metadata";
                _dtBasketArrayFunctionDefinition.TableName = "Basket_Array_Function_Definition";
                _dtDocgenTableAlias.TableName = "DOCGEN_TABLE_ALIAS";
                _dtDocgenTagInfo.TableName = "DocGen_Tag_Info";
                _dtUCPTOExposureMapping.TableName = "UCP_TO_Exposure_Mapping";
                _dtTemplateDocumentMap.TableName = "Template_Document_Map";
                _dtEmailConfig.TableName = "XSL_Email_Config";
                _dtEmailMapping.TableName = "xsl_email_mapping";
                _dtTELVODEX_Template_Document_Map.TableName = "TELVODEX_Template_Document_Map";
              

                // Export only when the scheme, template, scheme-template map and UDF metadata all
                // have at least one row. If any of them is empty, the call returns Db_No_Data
                // without generating anything.
                if (dtScheme.Rows.Count > 0 && dtTemplate.Rows.Count > 0 && dtSchemeTemplateMap.Rows.Count > 0 && dtUCPMetadata.Rows.Count > 0)
                {
                    // DB_ExportSQL writes the eleven script strings back through ref. In the code
                    // shown it either returns Success or rethrows.
                    if (DB_ExportSQL(dtScheme, dtTemplate, dtSchemeTemplateMap, dtUCPTableData, dtUCPMetadata, dtUCPCommonMetadata, dtUCPCommonDynamicCust, dtFuncDef, dtTemplateOverideMaster, dtUCPOverideMetaData, dtUCPIntersectionMapping, dtScheduleCountToUCP, dtUCPDealMapping, _dtUCPTabMaster, _dtUCPTabControl, _dtUCPFilter, _dtUCPRMS, _dtUCPRDS, _dtUDFAttributes, _dtUCPBBParent, _dtUCPBBChild, _dtUCPFieldMapping, _dtLayoutOverrideMapping, _dtLayoutMapping, _dtProdClass, _dtworkflow, _dtAppTableColumns, _dtCustomArray, _dtEditRights, _dtEditRightsGroup, _dtCustomTab, _dtExpMapping, _dtQueueButtonMapping, _dtDynamicCustMapping, _dtApplicationLayoutMapping, _dtBasketArrayColumnMetaData, _dtBasketArrayFunctionDefinition, _dtDocgenTableAlias, _dtDocgenTagInfo, _dtUCPTOExposureMapping, _dtUCPZoneMaster, _dtTemplateDocumentMap, ref _strSQLScripts1, ref _strSQLScripts2, ref _strSQLScripts3, ref _strSQLScripts4, ref _strSQLScripts5, ref _strSQLScripts6, ref _strSQLScripts7, ref _strSQLScripts8, _strNewTempCode, _strNewTempName, _strNewProductClass, _strNewSchemeName,
                       _strNewSchemeAlias, _sTemplateCode, _sSchemeName, _sSchemeCode, _mode, UserID,EntityID ,_IncludeDocgen,_IncludeSubTemplate, TableSchema, _dtTSM, _dtTSS, _IncludeTemplateDocMap, _dtEmailConfig, _dtEmailMapping, _dtProductClass, ref _strSQLScripts9, _IncludeEmail, _dtTELVODEX_Template_Document_Map, ref _strSQLScripts10, _IncludeINTMAP, _dtCFIXMessageDetails, _dtCFIXTagDetails, _dtCFIXSessionDetails, ref _strSQLScripts11, _IncludeCFIX) == Database_Transaction_Response.Success)
                    {

                        // ToUpper makes the mode check case-insensitive, so "saveas" also runs the
                        // scripts directly.
                        if (_mode.ToUpper() == "SAVEAS")
                        {
                            // All scripts of a SAVEAS run share one transaction.
                            oConn.BeginTransaction(OnErrorAction.RollBack);
                            // The scripts run one at a time in order 1 to 7. A failure of script
                            // 1, 2 or 3 rolls back and reports Db_Unsuccessful. Once script 3 has
                            // succeeded, a failure of script 4, 5 or 6 commits the work done so
                            // far and reports Db_Successful. Scripts 8 to 11 are not run in this
                            // mode.
                            if (oConn.ExecuteSQL(_strSQLScripts1.ToString()))
                            {
                                if (oConn.ExecuteSQL(_strSQLScripts2.ToString()))
                                {
                                    if (oConn.ExecuteSQL(_strSQLScripts3.ToString()))
                                    {
                                        if (oConn.ExecuteSQL(_strSQLScripts4.ToString()))
                                        {
                                            if (oConn.ExecuteSQL(_strSQLScripts5.ToString()))
                                            {
                                                if (oConn.ExecuteSQL(_strSQLScripts6.ToString()))
                                                {
                                                    // The result of script 7 is not checked; the commit
                                                    // follows either way.
                                                    oConn.ExecuteSQL(_strSQLScripts7.ToString());
                                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                                    dictDBValue1.Add("DB_Response", "Db_Successful");
                                                    dictDBValue.Add(0, dictDBValue1);
                                                    return dictDBValue;
                                                }
                                                else
                                                {
                                                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                                    dictDBValue1.Add("DB_Response", "Db_Successful");
                                                    dictDBValue.Add(0, dictDBValue1);
                                                    return dictDBValue;
                                                }
                                            }
                                            else
                                            {
                                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                                dictDBValue1.Add("DB_Response", "Db_Successful");
                                                dictDBValue.Add(0, dictDBValue1);
                                                return dictDBValue;
                                            }
                                        }
                                        else
                                        {
                                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                            dictDBValue1.Add("DB_Response", "Db_Successful");
                                            dictDBValue.Add(0, dictDBValue1);
                                            return dictDBValue;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when script 3 fails after scripts 1 and 2 ran;
                                        // the whole transaction is undone.
                                        oConn.RollBackTransaction(true);
                                        dictDBValue1.Add("DB_Response", "Db_Unsuccessful");
                                        dictDBValue.Add(0, dictDBValue1);
                                        return dictDBValue;
                                    }
                                }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    dictDBValue1.Add("DB_Response", "Db_Unsuccessful");
                                    dictDBValue.Add(0, dictDBValue1);
                                    return dictDBValue;
                                }
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                dictDBValue1.Add("DB_Response", "Db_Unsuccessful");
                                dictDBValue.Add(0, dictDBValue1);
                                return dictDBValue;
                            }

                        }
                        else
                        {
                            // Each file name carries a numeric prefix that matches the script's
                            // position, plus the new template code. For example, with new code ABC
                            // the first entry is 1_Insert_Scheme_Template_ABC.sql. The eleven keys
                            // differ by prefix, so adding them cannot collide.
                            dictDBValue1.Add("1_Insert_Scheme_Template_" + _strNewTempCode + ".sql", _strSQLScripts1);
                            dictDBValue1.Add("2_finiqapp." + _strNewTempCode + ".Table.sql", _strSQLScripts2);
                            dictDBValue1.Add("3_Insert_UCP_Tables_Details_" + _strNewTempCode + ".sql", _strSQLScripts3);
                            dictDBValue1.Add("4_Insert_Rules_Tables_Details_" + _strNewTempCode + ".sql", _strSQLScripts4);
                            dictDBValue1.Add("5_Insert_Docgen_Tables_Details_" + _strNewTempCode + ".sql", _strSQLScripts5);
                            dictDBValue1.Add("6_Insert_Workflow_Tables_Details_" + _strNewTempCode + ".sql", _strSQLScripts6);
                            dictDBValue1.Add("7_Drop_Extra_AppTableColumns_" + _strNewTempCode + ".sql", _strSQLScripts7);
                            dictDBValue1.Add("8_Insert_Template_Document_Map_Data_" + _strNewTempCode + ".sql", _strSQLScripts8);
                            dictDBValue1.Add("9_Insert_XSL_Email_Mapping_" + _strNewTempCode + ".sql", _strSQLScripts9);
                            dictDBValue1.Add("10_Insert_INTMAP_Mapping_" + _strNewTempCode + ".sql", _strSQLScripts10);
                            dictDBValue1.Add("11_Insert_CFIX_Mapping_" + _strNewTempCode + ".sql", _strSQLScripts11);

                            // The array is sized from the total row count of both definition
                            // tables, which is never less than the number of distinct routine
                            // names taken from them.
                            string[] _strFunctionSQLScript = new string[dtFuncDef.Rows.Count + _dtBasketArrayFunctionDefinition.Rows.Count];
                            StringBuilder StrFunction = new StringBuilder();
                            int count = 0;
                            int functionCount = 0;
                            int SPCount = 0;
                            // Function Scripts
                            DataTable WrkTable = new DataTable();
                            DataTable WrkTable2 = new DataTable();
                            // Per-routine scripts are built only when the template has function
                            // definitions.
                            if (dtFuncDef.Rows.Count > 0)
                            {
                                // Only FUNCTION rows are taken here. ToTable(true, ...) keeps
                                // distinct names, so a routine listed in three rows is scripted
                                // once.
                                if (dtFuncDef.Select("UFD_Function_Type='FUNCTION'").Count() > 0)
                                {
                                    DataTable dt4functions = dtFuncDef.Select("UFD_Function_Type='FUNCTION'").CopyToDataTable();
                                    WrkTable = dt4functions.DefaultView.ToTable(true, "UFD_Function_Name");
                                    for (int i = 0; i < WrkTable.Rows.Count; i++, count++)
                                    {
                                        // When a name has several rows, the database name comes
                                        // from the first row only.
                                        DataRow[] WrkTable1 = dtFuncDef.Select("UFD_Function_Name='" + WrkTable.Rows[i]["UFD_Function_Name"].ToString() + "'");
                                        string _FunctionName = WrkTable.Rows[i]["UFD_Function_Name"].ToString();

                                        // The helper receives dictDBValue1 by ref and the
                                        // _AllFunScripts flag. On any result other than Success,
                                        // continue inside this switch moves to the next loop
                                        // iteration and skips the append, and the loop step still
                                        // advances both counters.
                                        switch (DB_CreateAlterFunctionScript(_FunctionName, WrkTable1[0]["UFD_DB_Name"].ToString(), ref dictDBValue1, _AllFunScripts))
                                        {
                                            case Database_Transaction_Response.Success:
                                                break;
                                            default:
                                                continue;
                                        }
                                        // The routine's script is read from the shared strSQL
                                        // buffer after the helper returns.
                                        _strFunctionSQLScript[i] = strSQL.ToString();
                                        // A space separates each routine's text in the combined
                                        // function script.
                                        StrFunction.Append(" ");
                                        StrFunction.Append(_strFunctionSQLScript[i]);
                                    }
                                }
                                // Stored procedures go through the same distinct-name and
                                // first-row steps, through the stored-procedure helper.
                                if (dtFuncDef.Select("UFD_Function_Type='SP'").Count() > 0)
                                {
                                    DataTable dt4StoredProc = dtFuncDef.Select("UFD_Function_Type='SP'").CopyToDataTable();
                                    WrkTable2 = dt4StoredProc.DefaultView.ToTable(true, "UFD_Function_Name");

                                    for (int j = 0; j < WrkTable2.Rows.Count; SPCount++, j++)
                                    {
                                        DataRow[] WrkTable1 = dtFuncDef.Select("UFD_Function_Name='" + WrkTable2.Rows[j]["UFD_Function_Name"].ToString() + "'");
                                        string _FunctionName = WrkTable2.Rows[j]["UFD_Function_Name"].ToString();
                                        switch (DB_CreateAlterSPScript(_FunctionName, WrkTable1[0]["UFD_DB_Name"].ToString(), ref dictDBValue1, _AllFunScripts))
                                        {
                                            case Database_Transaction_Response.Success:
                                                break;
                                            default:
                                                continue;
                                        }
                                        _strFunctionSQLScript[count] = strSQL.ToString();
                                        StrFunction.Append(" ");
                                        StrFunction.Append(_strFunctionSQLScript[count]);
                                    }
                                }
                            }
                            // Basket Array Function Scripts
                            if (_dtBasketArrayFunctionDefinition.Rows.Count > 0)
                            {
                                if (_dtBasketArrayFunctionDefinition.Select("BAFD_Function_Type='FUNCTION'").Count() > 0)
                                {
                                    DataTable dt4functions = _dtBasketArrayFunctionDefinition.Select("BAFD_Function_Type='FUNCTION'").CopyToDataTable();
                                    WrkTable = dt4functions.DefaultView.ToTable(true, "BAFD_Function_Name");
                                    for (int i = 0; i < WrkTable.Rows.Count; functionCount++, i++)
                                    {
                                        DataRow[] WrkTable1 = _dtBasketArrayFunctionDefinition.Select("BAFD_Function_Name='" + WrkTable.Rows[i]["BAFD_Function_Name"].ToString() + "'");
                                        string _FunctionName = WrkTable.Rows[i]["BAFD_Function_Name"].ToString();

                                        switch (DB_CreateAlterFunctionScript(_FunctionName, WrkTable1[0]["BAFD_DB_Name"].ToString(), ref dictDBValue1, _AllFunScripts))
                                        {
                                            case Database_Transaction_Response.Success:
                                                break;
                                            default:
                                                continue;
                                        }
                                        _strFunctionSQLScript[SPCount] = strSQL.ToString();
                                        StrFunction.Append(" ");
                                        StrFunction.Append(_strFunctionSQLScript[SPCount]);
                                    }
                                }
                                // Basket array stored procedures follow, appended after the basket
                                // functions.
                                if (_dtBasketArrayFunctionDefinition.Select("BAFD_Function_Type='SP'").Count() > 0)
                                {
                                    DataTable dt4StoredProc = _dtBasketArrayFunctionDefinition.Select("BAFD_Function_Type='SP'").CopyToDataTable();
                                    WrkTable2 = dt4StoredProc.DefaultView.ToTable(true, "BAFD_Function_Name");

                                    for (int j = 0; j < WrkTable2.Rows.Count; j++)
                                    {
                                        DataRow[] WrkTable1 = _dtBasketArrayFunctionDefinition.Select("BAFD_Function_Name='" + WrkTable2.Rows[j]["BAFD_Function_Name"].ToString() + "'");
                                        string _FunctionName = WrkTable2.Rows[j]["BAFD_Function_Name"].ToString();
                                        switch (DB_CreateAlterSPScript(_FunctionName, WrkTable1[0]["BAFD_DB_Name"].ToString(), ref dictDBValue1, _AllFunScripts))
                                        {
                                            case Database_Transaction_Response.Success:
                                                break;
                                            default:
                                                continue;
                                        }
                                        _strFunctionSQLScript[functionCount] = strSQL.ToString();
                                        StrFunction.Append(" ");
                                        StrFunction.Append(_strFunctionSQLScript[functionCount]);
                                    }
                                }
                            }

                            // When set, the scripts are also saved as a new history version for
                            // the source template.
                            if (_InsertScript == true)
                            { 
                                strSQL = new StringBuilder();
                                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("'");
                                // Looks up the source template's ID, which is used as the history
                                // key.
                                DataTable dtTemp = oConn.GetDataTable(strSQL.ToString());
                                strSQL = new StringBuilder();
                                // The highest version number already saved for this template.
                                strSQL.Append("Select  Max(Version_No)  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_ProductScripts_History WITH(NOLOCK) ");
                                strSQL.Append("Where Template_ID = '").Append(dtTemp.Rows[0][0]).AppendLine("'");
                                Double _mcont;
                                DataTable dtTemp1 = oConn.GetDataTable(strSQL.ToString());
                                // MAX over no rows yields NULL, which reads back as an empty
                                // string, so the base version starts at 1.
                                if (dtTemp1.Rows[0][0].ToString() == "")
                                {
                                    _mcont = 1;
                                }
                                else
                                {
                                    // The version stored below is this base plus 0.1. For example,
                                    // no history gives 1.1, and a maximum of 1.1 gives 1.2.
                                    _mcont = Double.Parse(dtTemp1.Rows[0][0].ToString());
                                }

                                // Eight parameters. Only scripts 1 to 3 and the combined function
                                // text are saved, together with the user and the Script_OTP value.
                                SqlParameter[] _sqlparam = new SqlParameter[8];
                                // The stored procedure runs through its own accessor, separate
                                // from the one used for the lookups above.
                                IFINIQDBAccess _oconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                                // The combined function text holds every routine script appended
                                // above, each preceded by a space.
                                string _FunSQLScript = StrFunction.ToString();
                                _sqlparam[0] = new SqlParameter("@str_TemplateID", dtTemp.Rows[0][0]);
                                _sqlparam[1] = new SqlParameter("@str_VersionNo", _mcont + 0.1);
                                _sqlparam[2] = new SqlParameter("@str_StaticDataScript", _strSQLScripts1);
                                _sqlparam[3] = new SqlParameter("@str_AppTableScript", _strSQLScripts2);
                                _sqlparam[4] = new SqlParameter("@str_TemplateDetailsScript", _strSQLScripts3);
                                _sqlparam[5] = new SqlParameter("@str_FunctionScript", _FunSQLScript);
                                _sqlparam[6] = new SqlParameter("@str_UserID", UserID);
                                _sqlparam[7] = new SqlParameter("@str_Script_OTP", _Script_OTP);
                                // Saves the history row through the
                                // UCP_Insert_ProductScripts_History procedure.
                                _oconn.ExecuteStoredProc("UCP_Insert_ProductScripts_History", _sqlparam);
                            }
                            // The key includes a subfolder, so all routine scripts come back as a
                            // single file under Function_Scripts.
                            if (_AllFunScripts)
                            {
                                dictDBValue1.Add(@"\Function_Scripts\AllFunctionScripts.sql", StrFunction.ToString());
                            }

                            // The response flag is added last, after every script entry.
                            dictDBValue1.Add("DB_Response", "Db_Successful");
                            dictDBValue.Add(0, dictDBValue1);
                            return dictDBValue;

                        }

                    }
                    else
                    {
                        // Reports Db_Unsuccessful when the export step returns anything other than
                        // Success.
                        dictDBValue1.Add("DB_Response", "Db_Unsuccessful");
                        dictDBValue.Add(0, dictDBValue1);
                        return dictDBValue;

                    }
                }
                else
                {
                    // Reached when one of the four required tables is empty.
                    dictDBValue1.Add("DB_Response", "Db_No_Data");
                    dictDBValue.Add(0, dictDBValue1);
                    return dictDBValue;

                }

            }
            catch (Exception ex)
            {
                // Logs the full exception text, rolls back through the shared accessor and
                // rethrows to the caller.
                logobj.writelog(LogType.Error_log, "Error occured in DB_GetSchemeTemplateDetails: " + ex.ToString());
                oConn.RollBackTransaction(true);
                throw ex;

            }

        }


        /// <summary>
        /// Turns the filled tables into up to eleven SQL script strings, written back through ref.
        /// The new template code, scheme alias and scheme name replace the source values where they
        /// are given. The source template code is kept as well, for the helpers that need both.
        /// Returns Success after all eleven GenerateScript helpers run; any exception is logged and
        /// rethrown.
        /// </summary>
        public Database_Transaction_Response DB_ExportSQL(DataTable _dtScheme, DataTable _dtTemplate, DataTable _dtSchemeTemplateMap, DataTable _dtUCPTableData, DataTable _dtUCPMetadata, DataTable _dtUCPCommonMetadata, DataTable _dtUCPCommonDynamicCust, DataTable _dtUCPFuncDef, DataTable _dtTemplateOverideMaster, DataTable _dtUCPOverideMetaData, DataTable _dtUCPIntersectionMapping, DataTable _dtScheduleCountToUCP, DataTable _dtUCPDealMapping, DataTable _dtUCPTabMaster, DataTable _dtUCPTabControl, DataTable _dtUCPFilter, DataTable _dtUCPRMS, DataTable _dtUCPRDS, DataTable _dtUDFAttributes, DataTable _dtUCPBBParent, DataTable _dtUCPBBChild, DataTable _dtUCPFieldMapping, DataTable _dtLayoutOverrideMapping, DataTable _dtLayoutMapping, DataTable _dtProductClass, DataTable _dtworkflow, DataTable _dtAppTableColumns, DataTable _dtCustomArray, DataTable _dtEditRights, DataTable _dtEditRightsGroup, DataTable _dtCustomTab, DataTable _dtExpMapping, DataTable _dtQueueButtonMapping, DataTable _dtDynamicCustMapping, DataTable _dtApplicationLayoutMapping, DataTable _dtBasketArrayColumnMetaData, DataTable _dtBasketArrayFunctionDefinition, DataTable _dtDocgenTableAlias, DataTable _dtDocgenTagInfo, DataTable _dtUCPTOExposureMapping, DataTable _dtUCPZoneMaster, DataTable _dtTemplateDocumentMap, ref string _strSQLScript1, ref string _strSQLScript2, ref string _strSQLScript3, ref string _strSQLScript4, ref string _strSQLScript5, ref string _strSQLScript6, ref string _strSQLScript7, ref string _strSQLScript8, string _strNewTempCode, string _strNewTempName, string _strNewProductClass, string _strNewSchemeName, string _strNewSchemeAlias, string _sOriginalTemplateCode, string _strSchemeName, string _sSchemeCode, string _mode, string UserID, long EntityID, bool _IncludeDocgen, bool _IncludeSubTemplate, string TableSchema, DataTable _dtTSM, DataTable _dtTSS, bool _IncludeTemplateDocMap, DataTable _dtEmailConfig, DataTable _dtEmailMapping, DataTable _dtPCM, ref string _strSQLScript9, bool _IncludeEmail, DataTable _dtTELVODEX_Template_Document_Map, ref string _strSQLScript10, bool _IncludeINTMAP, DataTable _dtCFIXMessageDetails, DataTable _dtCFIXTagDetails, DataTable _dtCFIXSessionDetails, ref string _strSQLScript11, bool _IncludeCFIX)
        {
            try
            {
                // Keeps the source code, because _sOriginalTemplateCode is overwritten below.
                // GenerateScript3 receives both codes, and GenerateScript4 receives only the
                // source code.
                string _strOrgTemplateCodeTempStore = _sOriginalTemplateCode;
                // An empty new code keeps the source code. Otherwise, both the parameter and the
                // shared field switch to the new code, so every later helper targets it.
                if (_strNewTempCode != "")
                {
                    _sOriginalTemplateCode = _strNewTempCode;
                    _strTemplateCode = _strNewTempCode;
                }
                // A blank new alias falls back to the source scheme code. For example, "" with
                // scheme code S1 yields S1 for GenerateScript1 and GenerateScript4.
                if (_strNewSchemeAlias == "")
                {
                    _strNewSchemeAlias = _sSchemeCode;
                }
                // A blank new scheme name falls back to the source scheme name.
                if (_strNewSchemeName == "")
                {
                    _strNewSchemeName = _strSchemeName;
                }
                // GenerateScript1 builds script 1 from the product class, scheme, template and map
                // tables, using the resolved alias and name.
                GenerateScript1(_dtProductClass, _dtScheme, _dtTemplate, _dtSchemeTemplateMap, _mode, _strNewProductClass, UserID, _sSchemeCode, _strNewSchemeAlias, _strNewSchemeName,
                                    _sOriginalTemplateCode, _strNewTempName, ref _strSQLScript1);
                // The application schema read earlier decides where the table script is built.
                GenerateScript2(_dtUCPTableData, _mode, UserID, ref _strSQLScript2, TableSchema);
                // GenerateScript3 receives both the target code (_sOriginalTemplateCode) and the
                // kept source code, plus the sub-template flag.
                GenerateScript3(_dtExpMapping, _dtUCPMetadata, _dtUCPCommonMetadata, _dtUCPCommonDynamicCust, _dtTemplateOverideMaster, _dtUCPOverideMetaData, _dtLayoutOverrideMapping, _dtLayoutMapping, _dtUCPFuncDef, _dtUCPIntersectionMapping, _dtUCPDealMapping, _dtUCPTabMaster, _dtEditRights, _dtUCPTabControl, _dtEditRightsGroup, _dtUCPFilter, _dtUCPBBParent, _dtUCPFieldMapping, _dtUCPBBChild, _dtCustomArray, _dtCustomTab, _dtDynamicCustMapping, _dtApplicationLayoutMapping, _dtBasketArrayColumnMetaData, _dtBasketArrayFunctionDefinition,  _dtUCPTOExposureMapping, _dtUCPZoneMaster, _mode, _sSchemeCode, EntityID, UserID, _strTemplateCode, _sOriginalTemplateCode, ref _strSQLScript3, _IncludeSubTemplate, _strOrgTemplateCodeTempStore);
                GenerateScript4(_dtUCPRMS, _dtUCPRDS, _dtUDFAttributes, _strOrgTemplateCodeTempStore, _strNewSchemeAlias, _strNewSchemeName, _mode, UserID, EntityID, ref _strSQLScript4, _dtTSM, _dtTSS);
                // The docgen, template-document-map, email, INTMAP and CFIX helpers each receive
                // their include flag along with the target template code.
                GenerateScript5(_dtDocgenTableAlias, _dtDocgenTagInfo, _dtTemplateDocumentMap, _sOriginalTemplateCode, _IncludeDocgen, _mode, ref _strSQLScript5);
                GenerateScript6(_dtworkflow, _dtQueueButtonMapping, _mode, _sSchemeCode, UserID, ref _strSQLScript6);
                // GenerateScript7 builds script 7 from the application table columns; in SAVEAS
                // mode that script runs without its result being checked.
                GenerateScript7(_dtAppTableColumns, _mode, ref _strSQLScript7);
                GenerateScript8(_dtTemplateDocumentMap, _sOriginalTemplateCode, _IncludeTemplateDocMap, ref _strSQLScript8,_mode);
                GenerateScript9(_dtEmailConfig, _dtEmailMapping, _dtPCM, _sOriginalTemplateCode, _IncludeEmail, ref _strSQLScript9,_mode);
                GenerateScript10(_dtTELVODEX_Template_Document_Map,  _sOriginalTemplateCode, _IncludeINTMAP, ref _strSQLScript10,_mode);
                GenerateScript11(_dtCFIXMessageDetails, _dtCFIXTagDetails, _dtCFIXSessionDetails, _sOriginalTemplateCode, _IncludeCFIX, ref _strSQLScript11,_mode);

                // Clears the shared builder, so the text from this export is not carried into the
                // next one.
                sUCPSetupScripts.Length = 0;
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // Logs the failure and rethrows; DB_GetSchemeTemplateDetails then logs it again
                // and rolls back.
                logobj.writelog(LogType.Error_log, "Error occured in DB_ExportSQL: " + ex.ToString());
                throw ex;
            }

        }

        // EscapeSqlLiteral(string): one copy for the class stands in DB_UCPExport.EmailConfig.cs
    }

}
