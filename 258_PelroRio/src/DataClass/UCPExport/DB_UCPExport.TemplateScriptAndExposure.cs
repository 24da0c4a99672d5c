/*
 * Turns template configuration tables into one T-SQL script that recreates the template on a
 * target database, and writes exposure mapping rows either directly or as a script section.
 * GenerateScript3 resets the shared builder sUCPSetupScripts and writes a header that looks up the
 * template ID into @TemplateId. It then calls one helper per non-empty table in a fixed order,
 * passing "@TemplateId" instead of the code, closes the TRY/CATCH and hands the text back by ref.
 * DB_InsertExposure builds one INSERT ... SELECT ... UNION ALL statement in the shared field
 * strSQL. Outside IMPORT mode it appends that statement, with a delete step, to whatever script
 * the shared builder currently holds.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPExport;
using PelroRio.DataClass.UCPExport;
using PelroRio.Services.UCPExport.Common;

namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {

        // _strTemplateCode, sUCPSetupScripts, strSQL, oConn, logobj: declared once for the class in DB_UCPExport.cs

        /// <summary>
        /// Appends one section per non-empty table to sUCPSetupScripts, in call order, and wraps
        /// them all in a single T-SQL TRY/TRANSACTION so the target database applies the whole
        /// template or none of it. _strSQLScript3 is only assigned on SUCCESS; if any helper
        /// reports ERROR or FAILURE, the method returns FAILURE and the ref string keeps its
        /// previous value.
        /// </summary>
        internal Database_Transaction_Response GenerateScript3(DataTable _dtExpMapping
                                                                   , DataTable _dtUCPMetadata
                                                                   , DataTable _dtUCPCommonMetadata
                                                                   , DataTable _dtUCPCommonDynamicCust
                                                                   , DataTable _dtTemplateOverideMaster
                                                                   , DataTable _dtUCPOverideMetaData
                                                                   , DataTable _dtLayoutOverrideMapping
                                                                   , DataTable _dtLayoutMapping
                                                                   , DataTable _dtUCPFuncDef
                                                                   , DataTable _dtUCPIntersectionMapping
                                                                   , DataTable _dtUCPDealMapping
                                                                   , DataTable _dtUCPTabMaster
                                                                   , DataTable _dtEditRights
                                                                   , DataTable _dtUCPTabControl
                                                                   , DataTable _dtEditRightsGroup
                                                                   , DataTable _dtUCPFilter
                                                                   , DataTable _dtUCPBBParent
                                                                   , DataTable _dtUCPFieldMapping
                                                                   , DataTable _dtUCPBBChild
                                                                   , DataTable _dtCustomArray
                                                                   , DataTable _dtCustomTab
                                                                   , DataTable _dtDynamicCustMapping
                                                                   , DataTable _dtApplicationLayoutMapping
                                                                   , DataTable _dtBasketArrayColumnMetaData
                                                                   , DataTable _dtBasketArrayFunctionDefinition
                                                                   , DataTable _dtUCPTOExposureMapping
                                                                   , DataTable _dtUCPZoneMaster
                                                                   , string _mode
                                                                   , string _sSchemeCode
                                                                   , long EntityID
                                                                   , string UserID
                                                                   , string _strTemplateCode
                                                                   , string _sOriginalTemplateCode
                                                                   , ref string _strSQLScript3
                                                                   , bool _IncludeSubTemplate
                                                                   , string strTemplateIDForUDFSRC)
        {
            
            // Any exception raised while the script is built, including one thrown inside a
            // helper, is handled by the catch below: it is logged with its full text and rethrown.
            // A failure therefore reaches the caller either as a DB_Unsuccessful return or as an
            // exception, never as both.
            try
            {
                // sUCPSetupScripts must already be non-null when this method is called. Otherwise
                // setting Length throws a NullReferenceException, which the catch below logs and
                // rethrows before any script text is written.
                sUCPSetupScripts.Length = 0;

                // The old builder is emptied and then replaced, so every call starts from an empty
                // script. Sections left by an earlier call, or by a build that returned early,
                // never leak into this one.
                sUCPSetupScripts = new StringBuilder();

                // The script switches to the common database first, so the two-part "..Table"
                // names used in every section resolve there.
                sUCPSetupScripts.AppendLine("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);

                // BEGIN TRY comes before BEGIN TRANSACTION, so the template lookup below and every
                // section after it are covered by the CATCH block. That block can then roll back
                // the transaction opened on the next line.
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                // A T-SQL variable lives only for one batch. Every section that refers to
                // @TemplateId relies on this declaration appearing earlier in the same batch, so a
                // GO separator anywhere after this line would end its scope. The SET that follows
                // uses a scalar subquery, so more than one matching Template_Code row makes it
                // fail at run time and jump to CATCH.
                sUCPSetupScripts.AppendLine(" declare @TemplateId as integer");
                // Quotes are doubled so a template code containing an apostrophe still yields a
                // valid literal. A null code becomes an empty string, so the lookup finds no row
                // and @TemplateId stays NULL.
                sUCPSetupScripts.AppendLine(" set @TemplateId=(Select Template_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)   where Template_Code='"+ (_strTemplateCode ?? "").Replace("'", "''") +"')");
                // From here on the parameter holds the T-SQL variable name, not the code. Every
                // helper below therefore writes "@TemplateId" into its SQL, so the ID is resolved
                // on the target database when the script runs, not taken from the source
                // environment. This line must stay after the SET above and before any helper call.
                _strTemplateCode = "@TemplateId";



                // Sections are emitted in this fixed order. The generated script runs top to
                // bottom, so rows that later sections may look up (metadata, layouts, tabs,
                // rights) are written before the sections that could depend on them.
                if (_dtUCPMetadata.Rows.Count > 0)
                {
                    // Each helper gets the shared connection oConn and the mode along with its
                    // table. Its response is checked straight away, so a failed section stops the
                    // build before any later section is written.
                    Database_Transaction_Response res = DB_InsertUCPMetadata(_dtUCPMetadata, _strTemplateCode, oConn, _mode);

                    // Both Db_Error and DB_Unsuccessful become DB_Unsuccessful for the caller, and
                    // any other response lets the build go on. After an early return,
                    // sUCPSetupScripts still holds a partial script with no COMMIT or CATCH. That
                    // text stays there until the next call to this method clears it.
                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                if (_dtUCPCommonMetadata.Rows.Count > 0)
                {
                    // Common metadata and common dynamic customisation rows go through the same
                    // helper. It is called once per table, common metadata first, each time with
                    // "@TemplateId" as the template.
                    Database_Transaction_Response res = DB_InsertUCPCommonDataMetadata(_dtUCPCommonMetadata, _strTemplateCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                // Like every table checked with a bare Rows.Count, this one must be non-null. An
                // empty table is skipped without a call, and that is not treated as a failure.
                if (_dtUCPCommonDynamicCust.Rows.Count > 0)
                {
                    Database_Transaction_Response res = DB_InsertUCPCommonDataMetadata(_dtUCPCommonDynamicCust, _strTemplateCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                // Template override rows are exported only when sub-templates are requested. A
                // non-empty table is skipped when _IncludeSubTemplate is false.
                if (_dtTemplateOverideMaster.Rows.Count > 0)
                {
                    // This flag is checked only inside the row-count test. With
                    // _IncludeSubTemplate false, a non-empty override master table is passed over
                    // silently and the method still goes on to the next section.
                    if (_IncludeSubTemplate == true)
                    {
                        Database_Transaction_Response res = DB_InsertTemplateOverideMaster(_dtTemplateOverideMaster, _strTemplateCode, _sSchemeCode, oConn, _mode);

                        if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                            return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                // The same flag also gates override metadata. With _IncludeSubTemplate false,
                // neither override table is exported, even when both have rows.
                if (_dtUCPOverideMetaData.Rows.Count > 0)
                {
                    if (_IncludeSubTemplate == true)
                    {
                        // Also receives the override master table, so override metadata is built
                        // with the sub-template rows available, whether or not those rows were
                        // emitted above.
                        Database_Transaction_Response res = DB_InsertUCPOverideMetadata(_dtUCPOverideMetaData, _dtTemplateOverideMaster, _strTemplateCode, _sSchemeCode, oConn, _mode);

                        if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                            return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                if (_dtLayoutOverrideMapping.Rows.Count > 0)
                {
                    // From here on the helpers also receive _sSchemeCode, and most receive UserID
                    // as well; intersection mapping and filter do not. The three metadata sections
                    // above get only the table, the template variable, the connection and the
                    // mode.
                    Database_Transaction_Response res = DB_InsertLayoutOverrideMapping(_dtLayoutOverrideMapping, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                if (_dtLayoutMapping.Rows.Count > 0)
                {
                    DataTable _dtLayoutEditRightsGroup = new DataTable();
                    // The generic layout mapping section is written after the layout override
                    // mapping section and before function definitions. It takes the same scheme
                    // code, connection, mode and user as the override section.
                    Database_Transaction_Response res = DB_InsertLayoutMapping_Generic(_dtLayoutMapping, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                if (_dtUCPFuncDef.Rows.Count > 0)
                {
                    // Function definitions come after both layout sections and before intersection
                    // and deal mappings. Their failure ends the build in the same way as every
                    // other section.
                    Database_Transaction_Response res = DB_InsertUCPFunctionDefinition(_dtUCPFuncDef, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;

                }
                if (_dtUCPIntersectionMapping.Rows.Count > 0)
                {
                    // Intersection mapping is one of only two sections from this point that take a
                    // scheme code but no user ID.
                    Database_Transaction_Response res = DB_InsertUCPIntersectionMapping(_dtUCPIntersectionMapping, _strTemplateCode, _sSchemeCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                if (_dtUCPDealMapping.Rows.Count > 0)
                {
                    Database_Transaction_Response res = DB_InsertUCPDealMapping(_dtUCPDealMapping, _strTemplateCode, _sSchemeCode, oConn, _mode,UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                if (_dtUCPTabMaster.Rows.Count > 0)
                {
                    // Tab master is written before edit rights and tab control, which follow it
                    // and both take the rights group table.
                    Database_Transaction_Response res = DB_InsertUCPTabMaster(_dtUCPTabMaster, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                if (_dtEditRights.Rows.Count > 0)
                {
                    // The rights group table is passed both here and to the tab control section,
                    // so both sections are built from the same group set.
                    Database_Transaction_Response res = DB_EditRights(_dtEditRights, _dtEditRightsGroup, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtUCPTabControl.Rows.Count > 0)
                {
                    // Tab control depends only on its own row count. If _dtEditRights is empty,
                    // the rights section is skipped but tab control still runs and receives the
                    // group table.
                    Database_Transaction_Response res = DB_InsertUCPTabControl(_dtUCPTabControl, _dtEditRightsGroup, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtUCPFilter.Rows.Count > 0)
                {
                    // Filter rows are built with the scheme code but without a user ID, like the
                    // intersection mapping section.
                    Database_Transaction_Response res = DB_InsertUCPFilter(_dtUCPFilter, _strTemplateCode, _sSchemeCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                
                if (_dtUCPBBParent.Rows.Count > 0)
                {
                    // Only the parent table's row count decides whether building blocks are
                    // exported. The child table is passed along, so child rows are left out
                    // whenever the parent table is empty, even if the child table has rows.
                    Database_Transaction_Response res = DB_BuildingBlocks(_dtUCPBBParent,_dtUCPBBChild, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }
                
                if (_dtUCPFieldMapping.Rows.Count > 0)
                {
                    // The field mapping section follows building blocks and precedes custom arrays
                    // and custom tabs in the generated script.
                    Database_Transaction_Response res = DB_InsertFieldTabMapping(_dtUCPFieldMapping, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtCustomArray.Rows.Count > 0)
                {
                    Database_Transaction_Response res = DB_CustomArray(_dtCustomArray, _strTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtCustomTab.Rows.Count > 0)
                {
                    // Custom tab is the only section in this group that also receives
                    // _sOriginalTemplateCode next to "@TemplateId". It can therefore use both the
                    // source template code and the target template variable.
                    Database_Transaction_Response res = DB_InsertCustomTab(_dtCustomTab, _strTemplateCode, _sOriginalTemplateCode, _sSchemeCode, oConn, _mode, UserID);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                // Only these later tables are checked for null, so callers may pass null for them.
                // All earlier tables must be non-null.
                if (_dtDynamicCustMapping != null && _dtDynamicCustMapping.Rows.Count > 0)
                {
                    // The dynamic customisation grid and the three sections that follow it take no
                    // scheme code or user ID. They get only their table, the template variable,
                    // the connection and the mode.
                    Database_Transaction_Response res = DB_InsertDynamicCustGrid(_dtDynamicCustMapping, _strTemplateCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtApplicationLayoutMapping != null && _dtApplicationLayoutMapping.Rows.Count > 0)
                {
                    Database_Transaction_Response res = DB_Insert_ApplicationLayoutMapping(_dtApplicationLayoutMapping, _strTemplateCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtBasketArrayColumnMetaData != null && _dtBasketArrayColumnMetaData.Rows.Count > 0)
                {
                    // Basket array column metadata is written before basket array function
                    // definitions. Both sections are skipped when their table is null or empty.
                    Database_Transaction_Response res = DB_Insert_BasketArrayColumnMetaData(_dtBasketArrayColumnMetaData, _strTemplateCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtBasketArrayFunctionDefinition != null && _dtBasketArrayFunctionDefinition.Rows.Count > 0)
                {
                    Database_Transaction_Response res = DB_Insert_BasketArrayFunctionDefinition(_dtBasketArrayFunctionDefinition, _strTemplateCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtUCPTOExposureMapping != null && _dtUCPTOExposureMapping.Rows.Count > 0)
                {
                    // Receives the source template ID and the original code as well as
                    // "@TemplateId", so exposure and zone rows can refer to both the source and
                    // the target template.
                    Database_Transaction_Response res = DB_Insert_UCP_TO_Exposure_Mapping(_dtUCPTOExposureMapping, strTemplateIDForUDFSRC, _sOriginalTemplateCode, _strTemplateCode, oConn, _mode);

                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }

                if (_dtUCPZoneMaster != null && _dtUCPZoneMaster.Rows.Count > 0)
                {
                    // Zone master takes the same four identifiers in the same order as the
                    // exposure mapping section, and its section follows that one in the script.
                    // strTemplateIDForUDFSRC is used only by these two sections.
                    Database_Transaction_Response res = DB_Insert_UCP_ZoneMaster(_dtUCPZoneMaster, strTemplateIDForUDFSRC, _sOriginalTemplateCode, _strTemplateCode, oConn, _mode);
                 
                    if (res == Database_Transaction_Response.Db_Error || res == Database_Transaction_Response.DB_Unsuccessful)
                        return Database_Transaction_Response.DB_Unsuccessful;
                }


                // COMMIT is appended only after every section succeeded in C#. At run time, any
                // SQL error jumps to the CATCH block, which rolls back and returns the error text
                // as a result set instead of raising it.
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                // END TRY is placed straight after COMMIT, so a successful run never enters CATCH.
                // The ROLLBACK below is reached only when a statement inside the TRY block fails.
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                // Because the error comes back as a result set rather than being raised, whatever
                // runs this script sees no exception on failure. It has to read the ErrorMessage
                // column to tell a rolled-back run from a committed one.
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");
                // The text is copied out of the builder at this point. sUCPSetupScripts keeps its
                // contents until the next call clears it, so other code reading the field
                // afterwards sees the same finished script.
                _strSQLScript3 = sUCPSetupScripts.ToString();
                // Success is returned only after the closing CATCH block has been written. The ref
                // string is set just before this return, so it is never left holding a partial
                // script.
                return Database_Transaction_Response.Success;
            }
            catch (Exception Ex)
            {
                // Exception.ToString() writes the type, the message and the stack trace to the
                // error log before the exception is passed on to the caller.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GenerateScript3: " + Ex.ToString());
                throw Ex;
            }
        }


        /// <summary>
        /// Builds one INSERT ... SELECT ... UNION ALL statement holding every exposure row. In
        /// IMPORT mode it runs the statement directly in its own transaction; in any other mode it
        /// appends a delete-then-insert section to sUCPSetupScripts. When no connection is given,
        /// one to the common database is created.
        /// </summary>
        internal Database_Transaction_Response DB_InsertExposure(DataTable _dtEXPMapping, string _sTemplateCode, IFINIQDBAccess _oDBTrans, string _mode, long EntityID)
        {
            // Failures such as a missing column on a row, or an error thrown by the accessor, land
            // in the catch below. They are logged and rethrown rather than returned as a response
            // code.
            try
            {

                // irow counts the rows already turned into SELECT clauses, so the loop can tell
                // the last row apart and leave out the trailing UNION ALL.
                int irow = 0;
                string LoadBEADB = "NO";
                // strSQL is a shared field that is replaced here. Each call builds its statement
                // from scratch, and any statement another method left in it is discarded.
                strSQL = new StringBuilder();
                // When no accessor is passed in, one for the common database is created. In script
                // mode it is created but no SQL is run through it.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The base column list has 46 entries: the template ID plus 45 named columns. The
                // per-row SELECT below writes exactly 46 values in the same order.
                strSQL.Append("Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_To_Exposure_Mapping ");
                strSQL.AppendLine("(");
                strSQL.AppendLine("UEM_Template_ID");
                strSQL.AppendLine(",UEM_Scheme");
                strSQL.AppendLine(",UEM_Template");
                strSQL.AppendLine(",UEM_Sub_Template_ID");
                strSQL.AppendLine(",UEM_Product");
                strSQL.AppendLine(",UEM_Link_No");
                strSQL.AppendLine(",UEM_Deal_ID");
                strSQL.AppendLine(",AccNo");
                strSQL.AppendLine(",Customer_ID");
                strSQL.AppendLine(",SysCode");
                strSQL.AppendLine(",Type");
                strSQL.AppendLine(",Master_id");
                strSQL.AppendLine("	,Code");
                strSQL.AppendLine(",Reference");
                strSQL.AppendLine(",Currency");
                strSQL.AppendLine(",Amount");
                // Desc is bracketed because DESC is a reserved word in T-SQL. The row value
                // further down is read from a DataTable column named "Desc".
                strSQL.AppendLine("	,[Desc]");
                strSQL.AppendLine(",ExchRate");
                strSQL.AppendLine(",HKDEqvAmt");
                strSQL.AppendLine(",Facility_Type");
                strSQL.AppendLine(",LiquidYN");
                strSQL.AppendLine(",Package_Number");
                strSQL.AppendLine(",Date1");
                strSQL.AppendLine(",[Date2]	");
                strSQL.AppendLine(",[Date3]	");
                strSQL.AppendLine(",[Date4]");
                strSQL.AppendLine(",[Num1]");
                strSQL.AppendLine(",[Num2]");
                strSQL.AppendLine(",[Num3]");
                strSQL.AppendLine(",[Num4]");
                strSQL.AppendLine(",[Num5]");
                strSQL.AppendLine(",[Num6]");
                strSQL.AppendLine(",[Num7]");
                strSQL.AppendLine(",[Num8]");
                strSQL.AppendLine(",[Num9]");
                strSQL.AppendLine(",[Num10]");
                strSQL.AppendLine(",[Char1]");
                strSQL.AppendLine(",[Char2]");
                strSQL.AppendLine(",[Char3]");
                strSQL.AppendLine(",[Char4]");
                strSQL.AppendLine(",[Char5]");
                strSQL.AppendLine(",[Char6]");
                strSQL.AppendLine(",[Char7]");
                strSQL.AppendLine(",[Char8]");
                strSQL.AppendLine(",[Char9]");
                strSQL.AppendLine(",[Char10]");
                // A missing or empty "UCP_Use_BEA_Settings" value counts as "NO". Any value
                // starting with Y or y, such as "Yes", turns on the 18 extra EXP_/COL_ columns.
                LoadBEADB = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCP_Use_BEA_Settings", EntityID, "").ToString() == "" ? "NO" : PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCP_Use_BEA_Settings", EntityID, "").ToString();
                // Examples of how the setting maps: "yes" becomes "YES" and maps to "Y"; "No",
                // "1", "true" or an empty value map to "N". Only the first letter decides.
                if (LoadBEADB.ToUpper().StartsWith("Y"))
                {
                    LoadBEADB = "Y";
                }
                else
                {
                    LoadBEADB = "N";
                }
                // The extra column list added here must match, in count and order, the extra
                // values appended per row below under the same flag. Otherwise the INSERT fails on
                // a column count mismatch.
                if (LoadBEADB == "Y")
                {
                    // With the flag on, these 18 columns raise the list to 64 entries. Every row
                    // in _dtEXPMapping must then also contain all 18 columns, or the DataRow
                    // indexer below throws.
                    strSQL.AppendLine(",[EXP_IM]");
                    strSQL.AppendLine(",[EXP_MM]");
                    strSQL.AppendLine(",[EXP_CM]");
                    strSQL.AppendLine(",[EXP_Initial_FCY]");
                    strSQL.AppendLine(",[EXP_Initial_HKD]");
                    strSQL.AppendLine(",[EXP_Maintenance_FCY]");
                    strSQL.AppendLine(",[EXP_Maintenance_HKD]");
                    strSQL.AppendLine(",[EXP_Close_FCY]");
                    strSQL.AppendLine(",[EXP_Close_HKD]");
                    strSQL.AppendLine(",[EXP_RemainingTenor]");
                    strSQL.AppendLine(",[EXP_RemainingNotional]");
                    strSQL.AppendLine(",[EXP_MTMCurrency]");
                    strSQL.AppendLine(",[EXP_MTMAmount]");
                    strSQL.AppendLine(",[EXP_MTMRevaluationTime]");
                    strSQL.AppendLine(",[EXP_ProductIdentifier]");
                    strSQL.AppendLine(",[COL_SSIAccountNo]");
                    strSQL.AppendLine(",[EXP_ExternalRef1]");
                    strSQL.AppendLine(",[EXP_ExternalRef2]");
                }
                strSQL.AppendLine(")");

                // Each row becomes a SELECT of literal values with no FROM clause, and the rows
                // are joined into one statement. With an empty table, no SELECT follows the column
                // list.
                foreach (DataRow _drExposure in _dtEXPMapping.Rows)
                {
                    strSQL.AppendLine("SELECT");
                    // Written without quotes because it may be a numeric ID or a T-SQL variable
                    // such as @TemplateId. Every other value below is quoted as a string, with
                    // quotes doubled, and the server converts it to the column type. A DBNull
                    // becomes '' through ToString().
                    strSQL.Append(_sTemplateCode);
                    // Example: a scheme value of O'Neil is written as 'O''Neil', which the server
                    // reads back as O'Neil.
                    strSQL.Append(",'").Append(_drExposure["UEM_Scheme"].ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["UEM_Template"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["UEM_Sub_Template_ID"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["UEM_Product"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["UEM_Link_No"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["UEM_Deal_ID"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["AccNo"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Customer_ID"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["SysCode"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Type"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Master_id"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Code"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Reference"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Currency"]).ToString().Replace("'", "''")).AppendLine("'");
                    // Numbers and dates go through ToString() with the server's current culture.
                    // For example, 1234.5 is written as '1234.5', and the target column's
                    // conversion decides how it is read.
                    strSQL.Append(",'").Append((_drExposure["Amount"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Desc"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["ExchRate"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["HKDEqvAmt"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Facility_Type"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["LiquidYN"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Package_Number"]).ToString().Replace("'", "''")).AppendLine("'");
                    // Dates are converted with DateTime.ToString() in the current culture, so the
                    // target server must be able to parse that format for the date columns.
                    strSQL.Append(",'").Append((_drExposure["Date1"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Date2"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Date3"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Date4"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num1"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num2"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num3"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num4"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num5"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num6"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num7"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num8"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num9"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Num10"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char1"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char2"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char3"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char4"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char5"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char6"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char7"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char8"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char9"]).ToString().Replace("'", "''")).AppendLine("'");
                    strSQL.Append(",'").Append((_drExposure["Char10"]).ToString().Replace("'", "''")).AppendLine("'");
                    if (LoadBEADB == "Y")
                    {
                        // These 18 values are written only under the same flag as the extra column
                        // names. That keeps the value count at 64 to match the 64 columns.
                        strSQL.Append(",'").Append(_drExposure["EXP_IM"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_MM"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_CM"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_Initial_FCY"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_Initial_HKD"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_Maintenance_FCY"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_Maintenance_HKD"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_Close_FCY"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_Close_HKD"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_RemainingTenor"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_RemainingNotional"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_MTMCurrency"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_MTMAmount"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_MTMRevaluationTime"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_ProductIdentifier"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["COL_SSIAccountNo"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_ExternalRef1"].ToString().Replace("'", "''")).AppendLine("'");
                        strSQL.Append(",'").Append(_drExposure["EXP_ExternalRef2"].ToString().Replace("'", "''")).AppendLine("'");
                    }
                    // UNION ALL goes between rows but not after the last one. With three rows the
                    // result is SELECT… UNION ALL SELECT… UNION ALL SELECT…
                    irow++;
                    // Rows.Count is read against the running counter. For a single-row table, irow
                    // becomes 1 on the first pass and equals the count, so no UNION ALL is written
                    // at all.
                    if (irow != _dtEXPMapping.Rows.Count)
                    {

                        strSQL.AppendLine("UNION ALL");

                    }
                }

                // The mode is compared case-insensitively, so "Import" and "import" also insert
                // directly.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The insert runs in its own transaction on _oDBTrans, separate from any
                    // generated script. On failure it is rolled back and ERROR is returned; no
                    // exception is thrown.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    // ExecuteSQL reports success as a bool. True commits and returns Success;
                    // false rolls back and returns Db_Error.
                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.Db_Error;
                    } 
                }
                else
                {
                    // Two blank lines and a dated banner mark where this section starts inside the
                    // larger script.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    // The timestamp only labels the section in the script. For example, it reads
                    // "2024-Jan-05 03:07:09 PM".
                    sUCPSetupScripts.AppendLine("/****** UCP TO Exposure Mapping Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // The text returned by DB_Com_Methods.WNLC() is inserted between the table
                    // name and the WHERE clause of the existence check.
                    sUCPSetupScripts.AppendLine("IF  EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_To_Exposure_Mapping "+(DB_Com_Methods.WNLC())+" where UEM_Template_ID = ");
                    // Wrapped in parentheses so the same text works whether _sTemplateCode is a
                    // literal ID or @TemplateId.
                    sUCPSetupScripts.Append("(" + _sTemplateCode + ")) ");
                    sUCPSetupScripts.AppendLine("BEGIN");

                    // Existing rows for the template are deleted before the insert. Running the
                    // script again replaces the mapping instead of duplicating it. The insert
                    // below runs whether or not anything was deleted.
                    sUCPSetupScripts.Append("DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_To_Exposure_Mapping  where UEM_Template_ID = ");
                    // The same parenthesised template reference used in the existence check limits
                    // the delete to this template's rows.
                    sUCPSetupScripts.Append("(" + _sTemplateCode + ") ");
                    // The print statements write progress text to the messages output while the
                    // script runs. They do not affect the data.
                    sUCPSetupScripts.AppendLine("print 'Deleted previous Exposure Record.'");
                    sUCPSetupScripts.AppendLine("End ");

                    // This BEGIN...End block is not controlled by the IF above. The insert always
                    // runs once the script reaches it.
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Exposure Mapping start'");
                    // The INSERT carries whatever _sTemplateCode was given. When that is
                    // "@TemplateId", the section needs the variable declared earlier in the same
                    // batch.
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Exposure Mapping successful.'");
                    sUCPSetupScripts.AppendLine("End ");

                     
                    // In script mode nothing is executed against the database. Success only means
                    // the section was appended to sUCPSetupScripts.
                    return Database_Transaction_Response.Success;
                }
               

            }
            catch (Exception Ex)
            {
                // The log entry records the full exception text before it is rethrown. The partial
                // statement is left in strSQL, and any script text appended so far stays in
                // sUCPSetupScripts.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in Insert Exposure: " + Ex.ToString());
                throw Ex;
            }
        }

       
    }
}
