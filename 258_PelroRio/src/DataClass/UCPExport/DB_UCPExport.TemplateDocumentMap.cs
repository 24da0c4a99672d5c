/*
 * Recreates a template's document-map rows, and optionally its email and product-category rows, as
 * SQL for a target common database. Document-map rows are re-keyed by codes instead of ids.
 * DB_Insert_Template_Document_Map builds one INSERT ... SELECT statement. It either runs that
 * statement at once under a transaction (IMPORT mode) or appends a delete-then-insert block to the
 * shared sUCPSetupScripts builder. GetDataScript9 reads the email config, email mapping and
 * product-category rows for a template code. GenerateScript9 wraps the matching insert sections in
 * a script that declares @TemplateId inside a TRY block and a transaction. Sections land in the
 * shared builder in the order the insert methods are called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;
using PelroRio.Services.UCPExport.Common;
namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        public Database_Transaction_Response DB_Insert_Template_Document_Map(DataTable _dtTemplateDocumentMap, string _strNewTemplateCode, string newtemplatecode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            // Counts the rows emitted so far, so the loop can tell the last row apart and leave
            // UNION ALL off it.
            int ctr = 0;
            string EntityCode = "";
            string LanguageName = "";
            string Eventcode = "";
            string ProductCode = "";
            string SubTemplateCode = "";
            double nRecID = 0;
            // Holds each row's event code already escaped and quoted, e.g. 'ABC', so
            // string.Join(",") gives a ready SQL IN list; duplicates are kept.
            List<string> EventCodes = new List<string>();
            DataTable dt = new DataTable();
            StringBuilder sRetSQL = new StringBuilder();
            // strSQL is a shared field; it is replaced here so the statement starts empty and
            // holds only this table's INSERT afterwards.
            strSQL = new StringBuilder();
            // The template id is replaced by the T-SQL variable @TemplateId, so every generated
            // row refers to whatever template id the variable holds when the SQL runs.
            // GenerateScript8 declares and sets that variable at the top of the script, so that
            // declaration must come before this SQL is appended; IMPORT mode declares it itself.
            _strNewTemplateCode = "@TemplateId";
            try
            {
                if (_oDBTrans == null)
                {
                    // Without a caller's accessor, one is created for DBN.CommonDBName, and it
                    // serves both the id-to-code lookups and the IMPORT execution.
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The column list below has 50 columns (51 with TDP_Id), and each row's SELECT
                // must emit its values in exactly this order.
                strSQL.AppendLine("     INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Document_Map ");
                strSQL.AppendLine("     ( ");
                // An explicit TDP_Id is supplied only when the column is not an identity column.
                // The value is fetched once, before the loop, and is increased by one for each
                // row in this one statement.
                if (!(_oDBTrans.IsIdentitySet("Template_Document_Map", "TDP_Id")))
                {
                    nRecID = DB_Com_Methods.GetNextValue(_oDBTrans, "Template_Document_Map", "TDP_Id");
                    strSQL.AppendLine("[TDP_Id], ");
                }
                strSQL.AppendLine("     [TDP_Entity_Id] ");
                strSQL.AppendLine("     ,[TDP_Language_Id] ");
                strSQL.AppendLine("     ,[TDP_Template_Id] ");
                strSQL.AppendLine("     ,[TDP_SubTemplateID] ");
                strSQL.AppendLine("     ,[TDP_Event_Id] ");
                strSQL.AppendLine("     ,[TDP_Product_ID] ");
                strSQL.AppendLine("     ,[Exe_Name] ");
                strSQL.AppendLine("     ,[Source_File_Extension] ");
                strSQL.AppendLine("     ,[Output_File_Extension] ");
                strSQL.AppendLine("     ,[Template_Document_Path] ");
                strSQL.AppendLine("     ,[Output_Document_Path] ");
                strSQL.AppendLine("     ,[Created_By] ");
                strSQL.AppendLine("     ,[Created_At] ");
                strSQL.AppendLine("     ,[Acknowledge_By] ");
                strSQL.AppendLine("     ,[Acknowledge_At] ");
                strSQL.AppendLine("     ,[TDP_Misc1] ");
                strSQL.AppendLine("     ,[TDP_Misc2] ");
                strSQL.AppendLine("     ,[TDP_Misc3] ");
                strSQL.AppendLine("     ,[TDP_Misc4] ");
                strSQL.AppendLine("     ,[TDP_Misc5] ");
                strSQL.AppendLine("     ,[Order_Entry_Type] ");
                strSQL.AppendLine("     ,[External_Source_ID] ");
                strSQL.AppendLine("     ,[TypeFilter] ");
                strSQL.AppendLine("     ,[EmailSubject] ");
                strSQL.AppendLine("     ,[TDP_Delivery_Type] ");
                strSQL.AppendLine("     ,[Verified_YN] ");
                strSQL.AppendLine("     ,[TDP_OptionStyle] ");
                strSQL.AppendLine("     ,[TDP_IssuerId] ");
                strSQL.AppendLine("     ,[TDP_SubProductId] ");
                strSQL.AppendLine("     ,[SegmentId] ");
                strSQL.AppendLine("     ,[Rejected_YN] ");
                strSQL.AppendLine("     ,[Remark] ");
                strSQL.AppendLine("     ,[TDP_Template_Document] ");
                strSQL.AppendLine("     ,[Unverified_File_Image] ");
                strSQL.AppendLine("     ,[UnVerifiedAt] ");
                strSQL.AppendLine("     ,[UnVerifiedBunchID] ");
                strSQL.AppendLine("     ,[UnVerifiedBy] ");
                strSQL.AppendLine("     ,[UnVerifiedComment] ");
                strSQL.AppendLine("     ,[UploadedAt] ");
                strSQL.AppendLine("     ,[UploadedBy] ");
                strSQL.AppendLine("     ,[Verified_File_Image] ");
                strSQL.AppendLine("     ,[VerifiedAt] ");
                strSQL.AppendLine("     ,[VerifiedBunchID] ");
                strSQL.AppendLine("     ,[VerifiedBy] ");
                strSQL.AppendLine("     ,[VerifiedComment] ");
                strSQL.AppendLine("     ,[UseCustomTags] ");
                strSQL.AppendLine("     ,[Remarks] ");
                strSQL.AppendLine("     ,[ProductIdentifier] ");
                strSQL.AppendLine("     ,[effectiveFromdate] ");
                strSQL.AppendLine("     ,[operationflag] ");
                strSQL.AppendLine(" ) ");

                // Each source row takes five lookups that turn its ids into codes. Its values then
                // use subqueries that turn those codes back into ids where the SQL runs, so the
                // row does not depend on the ids matching between databases.
                foreach (DataRow dr in _dtTemplateDocumentMap.Rows)
                {
                    sRetSQL = new StringBuilder();
                    sRetSQL.AppendLine(" SELECT entity_code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master").Append(DB_Com_Methods.WNLC());
                    sRetSQL.AppendLine(" WHERE entity_id = '" + EscapeSqlLiteral(dr["TDP_Entity_Id"].ToString()) + "'");

                    EntityCode = _oDBTrans.ExecuteStringScalar(sRetSQL.ToString(), "");

                    sRetSQL = new StringBuilder();
                    sRetSQL.AppendLine(" SELECT Language_Name FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Language_Master").Append(DB_Com_Methods.WNLC());
                    sRetSQL.AppendLine(" WHERE Language_Id = '" + EscapeSqlLiteral(dr["TDP_Language_Id"].ToString()) + "'");

                    LanguageName = _oDBTrans.ExecuteStringScalar(sRetSQL.ToString(), "");

                    sRetSQL = new StringBuilder();
                    sRetSQL.AppendLine(" SELECT Event_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Master").Append(DB_Com_Methods.WNLC());
                    sRetSQL.AppendLine(" WHERE Event_Id = '" + EscapeSqlLiteral(dr["TDP_Event_Id"].ToString()) + "'");

                    Eventcode = _oDBTrans.ExecuteStringScalar(sRetSQL.ToString(), "");
                    // Records the event code for the IN lists used after the loop and in the
                    // delete block of the script.
                    EventCodes.Add("'" + EscapeSqlLiteral(Eventcode) + "'");

                    sRetSQL = new StringBuilder();
                    sRetSQL.AppendLine(" SELECT Product_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(DB_Com_Methods.WNLC());
                    sRetSQL.AppendLine(" WHERE Product_Id = '" + EscapeSqlLiteral(dr["TDP_Product_ID"].ToString()) + "'");

                    ProductCode = _oDBTrans.ExecuteStringScalar(sRetSQL.ToString(), "");

                    sRetSQL = new StringBuilder();
                    sRetSQL.AppendLine(" SELECT TOM_Sub_Template_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Override_Master").Append(DB_Com_Methods.WNLC());
                    sRetSQL.AppendLine(" WHERE TOM_ID = '" + EscapeSqlLiteral(dr["TDP_SubTemplateID"].ToString()) + "'");

                    SubTemplateCode = _oDBTrans.ExecuteStringScalar(sRetSQL.ToString(), "");

                    // Each row becomes one SELECT of literal values, and the SELECTs are joined by
                    // UNION ALL into the single INSERT.
                    strSQL.AppendLine(" SELECT ");
                    // The same identity check is repeated per row so the value list keeps the
                    // optional TDP_Id column that the column list gained above.
                    if (!(_oDBTrans.IsIdentitySet("Template_Document_Map", "TDP_Id")))
                    {
                        // Post-increment, so if GetNextValue returned 101 the rows get '101',
                        // '102', '103'; the value is written as a quoted literal.
                        strSQL.Append("'").Append(nRecID++).AppendLine("',");
                    }
                    // A scalar subquery: a code with no match yields NULL in that column, and a
                    // code matching more than one row makes SQL Server raise an error that fails
                    // the whole statement.
                    strSQL.AppendLine("         (SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master " + DB_Com_Methods.WNLC() + " WHERE entity_code = '" + EscapeSqlLiteral(EntityCode) + "')");
                    strSQL.AppendLine("       ,  (SELECT Language_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Language_Master " + DB_Com_Methods.WNLC() + " WHERE Language_Name = '" + EscapeSqlLiteral(LanguageName) + "')");
                    // Written as the variable name itself, so the template id is resolved only
                    // when the SQL executes.
                    strSQL.AppendLine("       ,  " + _strNewTemplateCode + "");
                    strSQL.AppendLine("       ,  (SELECT TOM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(SubTemplateCode) + "')");
                    strSQL.AppendLine("       ,  (SELECT Event_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master " + DB_Com_Methods.WNLC() + " WHERE Event_Code = '" + EscapeSqlLiteral(Eventcode) + "')");
                    strSQL.AppendLine("       ,  (SELECT Product_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC() + " WHERE Product_Code = '" + EscapeSqlLiteral(ProductCode) + "')");

                    // DBNull.ToString() is an empty string, so a null text column becomes '' here
                    // and not NULL; only Verified_YN, Rejected_YN and the three binary columns
                    // keep NULL.
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Exe_Name"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Source_File_Extension"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Output_File_Extension"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Template_Document_Path"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Output_Document_Path"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Created_By"].ToString()) + "'");
                    // Created_At gets the time the SQL runs, as do Acknowledge_At, UnVerifiedAt,
                    // UploadedAt and VerifiedAt; the source rows' times are not copied.
                    strSQL.AppendLine("       ,  getdate()");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Acknowledge_By"].ToString()) + "'");
                    strSQL.AppendLine("       ,  getdate()");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_Misc1"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_Misc2"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_Misc3"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_Misc4"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_Misc5"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Order_Entry_Type"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["External_Source_ID"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TypeFilter"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["EmailSubject"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_Delivery_Type"].ToString()) + "'");
                    // Checked for DBNull so a missing flag stays NULL instead of turning into ''.
                    if (dr["Verified_YN"] is DBNull)
                    {
                        strSQL.AppendLine("       , NULL");
                    }
                    else
                    {
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Verified_YN"].ToString()) + "'");
                    }
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_OptionStyle"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_IssuerId"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["TDP_SubProductId"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["SegmentId"].ToString()) + "'");
                    if (dr["Rejected_YN"] is DBNull)
                    {
                        strSQL.AppendLine("       , NULL");
                    }
                    else
                    {
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Rejected_YN"].ToString()) + "'");
                    }
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Remark"].ToString()) + "'");

                    if (dr["TDP_Template_Document"] is DBNull)
                    {
                        strSQL.AppendLine("       , NULL");
                    }
                    else
                    {
                        // Writes the bytes as a T-SQL binary literal: bytes 0x0A, 0xFF give
                        // "0A-FF" from BitConverter, and with the dashes removed the value becomes
                        // 0x0AFF.
                        strSQL.AppendLine("       ,  " + "0x" + BitConverter.ToString((byte[])(dr["TDP_Template_Document"])).Replace("-", ""));
                    }
                    if (dr["Unverified_File_Image"] is DBNull)
                    {
                        strSQL.AppendLine("       , NULL");
                    }
                    else
                    {
                        strSQL.AppendLine("       ,  " + "0x" + BitConverter.ToString((byte[])(dr["Unverified_File_Image"])).Replace("-", ""));
                    }
                    strSQL.AppendLine("       ,  getdate()");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UnVerifiedBunchID"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UnVerifiedBy"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UnVerifiedComment"].ToString()) + "'");
                    strSQL.AppendLine("       ,  getdate()");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UploadedBy"].ToString()) + "'");
                    if (dr["Verified_File_Image"] is DBNull)
                    {
                        strSQL.AppendLine("       , NULL");
                    }
                    else
                    {
                        strSQL.AppendLine("       ,  " + "0x" + BitConverter.ToString((byte[])(dr["Verified_File_Image"])).Replace("-", ""));
                    }
                    strSQL.AppendLine("       ,  getdate()");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["VerifiedBunchID"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["VerifiedBy"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["VerifiedComment"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["UseCustomTags"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["Remarks"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["ProductIdentifier"].ToString()) + "'");
                    // The date text comes from SqlDateLiteral and is wrapped in quotes here.
                    strSQL.AppendLine("       ,  '" + SqlDateLiteral(dr["effectiveFromdate"]) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(dr["operationflag"].ToString()) + "'");
                    ctr += 1;

                    // UNION ALL goes between rows only; with 3 rows it follows rows 1 and 2, when
                    // ctr is 1 and 2, and not row 3, when ctr equals the row count.
                    if (ctr != _dtTemplateDocumentMap.Rows.Count)
                    {
                        strSQL.AppendLine("UNION ALL");
                    }
                }

                sRetSQL = new StringBuilder();
                sRetSQL.AppendLine(" SELECT Event_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Event_Master").Append(DB_Com_Methods.WNLC());
                sRetSQL.AppendLine(" WHERE Event_Code in (").Append(string.Join(",", EventCodes)).Append(")");

                dt = _oDBTrans.GetDataTable(sRetSQL.ToString());

                // ToUpper makes the match case-insensitive; any other value produces script
                // output, and a null _mode throws, which is logged and rethrown.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);
                    // The helper prepends the @TemplateId declaration, because in this mode the
                    // SQL runs without the script header that would declare it.
                    if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), newtemplatecode))
                    {
                        // On success the rows are committed at once; on failure they are rolled
                        // back and Db_Error is returned instead of an exception.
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
                    // In script mode nothing is executed; the section is appended to the shared
                    // sUCPSetupScripts builder that the script generator later reads.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/******Template_Document_Map Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    // Before inserting, the script deletes this template's map rows only for the
                    // events being imported, so rows for other events under the same template are
                    // kept.
                    sUCPSetupScripts.AppendLine("IF EXISTS (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Document_Map  where TDP_Template_Id = " + _strNewTemplateCode + ")");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.Append("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Document_Map where TDP_Template_Id = " + _strNewTemplateCode + "");
                    sUCPSetupScripts.Append(" AND TDP_Event_Id in (SELECT Event_Id ");
                    sUCPSetupScripts.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master  " + DB_Com_Methods.WNLC() + " WHERE Event_Code in (" + string.Join(",", EventCodes) + "))");
                    sUCPSetupScripts.Append(" ");
                    sUCPSetupScripts.AppendLine("print 'Deleted Template_Document_Map.'");
                    sUCPSetupScripts.AppendLine("End ");
                    sUCPSetupScripts.AppendLine("BEGIN");
                    sUCPSetupScripts.AppendLine("print 'Insert Template_Document_Map start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Template_Document_Map successfull.'");
                    sUCPSetupScripts.AppendLine("End ");
                }
                // In script mode Success means the SQL was appended, not that it ran.
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in Insert DB_Insert_Template_Document_Map: " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Fills the ref tables only when _IncludeEmail is true, and only for tables that exist;
        /// otherwise the caller's tables stay as passed, possibly null. Errors are logged and
        /// swallowed, so a failure leaves the tables read so far filled and the rest untouched.
        /// </summary>
        internal void GetDataScript9(ref DataTable _dtEmailConfig, ref DataTable _dtEmailMapping, ref DataTable _dtPCM, bool _IncludeEmail, string _sTemplateCode)
        {
            try
            {
                if (_IncludeEmail)
                {
                    // These queries run on oConn with unqualified table names, so they read
                    // whichever database oConn is connected to.
                    if (oConn.IsTableExists("XSL_Email_Config"))
                    {
                        strSQL = new StringBuilder();
                        // Ordered by id so the rows come back in a stable order.
                        strSQL.AppendLine("select * from XSL_Email_Config WITH (NOLOCK) where Template ='" + EscapeSqlLiteral(_sTemplateCode) + "' order by id");
                        _dtEmailConfig = oConn.GetDataTable(strSQL.ToString());
                    }

                    if (oConn.IsTableExists("xsl_email_mapping"))
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("select * from xsl_email_mapping WITH (NOLOCK) where template ='" + EscapeSqlLiteral(_sTemplateCode) + "' order by id");
                        _dtEmailMapping = oConn.GetDataTable(strSQL.ToString());
                    }

                    if (oConn.IsTableExists("Product_Category_Mapping"))
                    {
                        strSQL = new StringBuilder();
                        // No ORDER BY here, so the row order is whatever the server returns.
                        strSQL.AppendLine("SELECT * FROM  Product_Category_Mapping WITH (NOLOCK) where pcm_template_name ='" + EscapeSqlLiteral(_sTemplateCode) + "'");
                        _dtPCM = oConn.GetDataTable(strSQL.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occurred in GetDataScript8: " + ex.ToString());
            }
        }
        /// <summary>
        /// Builds the email section of the setup script into _strSQLScript9: header, then the
        /// config, mapping and product-category inserts in that order, then the footer. The header
        /// must be written first because each insert method appends after it. The result is the ref
        /// string; the shared builder also keeps it.
        /// </summary>
        internal Database_Transaction_Response GenerateScript9(DataTable _dtEmailConfig, DataTable _dtEmailMapping, DataTable _dtPCM, string _sTemplateCode, bool _IncludeEmail, ref string _strSQLScript9, string _mode)
        {
            try
            {
                // Clearing Length empties the old builder for anything still holding it, and the
                // new builder then starts this script from nothing.
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");

                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                // @TemplateId is declared once here and every section appended after it refers to
                // it; if no Template_Master row has the code, the variable is NULL.
                sUCPSetupScripts.AppendLine(" declare @TemplateId as integer");
                sUCPSetupScripts.AppendLine(" set @TemplateId=(Select Template_ID from Template_Master   WITH (NOLOCK)   where Template_Code='" + EscapeSqlLiteral(_sTemplateCode) + "')");


                if (_IncludeEmail)
                {
                    // Null or empty tables are skipped, so that section is simply left out of the
                    // script.
                    if (_dtEmailConfig != null && _dtEmailConfig.Rows.Count > 0)
                    {
                        // Db_Error and Db_No_Data are both reported as Db_No_Data. The method
                        // returns before the footer is written, so _strSQLScript9 keeps its old
                        // value. The field _strTemplateCode goes in as the second argument and the
                        // parameter _sTemplateCode as the third.
                        switch (DB_Insert_Email_Config(_dtEmailConfig, _strTemplateCode, _sTemplateCode, oConn, _mode))
                        {
                            case Database_Transaction_Response.Db_Error:

                                return Database_Transaction_Response.Db_No_Data;

                            case Database_Transaction_Response.Db_No_Data:

                                return Database_Transaction_Response.Db_No_Data;
                        }
                    }

                    if (_dtEmailMapping != null && _dtEmailMapping.Rows.Count > 0)
                    {
                        // Runs only after the email config section has been appended without an
                        // error result, keeping the section order fixed.
                        switch (DB_Insert_Email_Mapping(_dtEmailMapping, _strTemplateCode, _sTemplateCode, oConn, _mode))
                        {
                            case Database_Transaction_Response.Db_Error:

                                return Database_Transaction_Response.Db_No_Data;

                            case Database_Transaction_Response.Db_No_Data:

                                return Database_Transaction_Response.Db_No_Data;
                        }
                    }

                    if (_dtPCM != null && _dtPCM.Rows.Count > 0)
                    {
                        // Third and last section; its result handling is the same as the two
                        // above.
                        switch (DB_Insert_ProductCategoryMapping(_dtPCM, _strTemplateCode, _sTemplateCode, oConn, _mode))
                        {
                            case Database_Transaction_Response.Db_Error:

                                return Database_Transaction_Response.Db_No_Data;

                            case Database_Transaction_Response.Db_No_Data:

                                return Database_Transaction_Response.Db_No_Data;
                        }
                    }
                }

                // The footer closes the TRY block. An error in any section rolls back all of them,
                // and the message comes back as a result set instead of being raised.
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");

                // Only a run that reaches here sets the output script.
                _strSQLScript9 = sUCPSetupScripts.ToString();
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GenerateScript8: " + ex.ToString());
                // Rolls back any open transaction on oConn before the exception is rethrown.
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }
        /// <summary>
        /// IMPORT mode runs a section's SQL on its own, without the script header that declares
        /// @TemplateId, so the variable is declared and set here the same way for the template code
        /// (as text where that header declares it as NVARCHAR).
        /// </summary>
        private bool ExecuteSQLWithTemplateId(IFINIQDBAccess _oDBTrans, string _sql, string _sTemplateCode, bool _asText = false)
        {
            // Prepends a declare and a set to the SQL, so @TemplateId holds the Template_Master id
            // for the template code. The code travels as the @TemplateCode parameter, and null is
            // sent as an empty string. With _asText the id is converted to text. If no template
            // matches, @TemplateId is NULL, and the inserted rows get NULL as their template id.
            return _oDBTrans.ExecuteSQL(" declare @TemplateId as " + (_asText ? "NVARCHAR(300)" : "integer") + Environment.NewLine + " set @TemplateId=(Select " + (_asText ? "Convert(NVARCHAR, Template_Id)" : "Template_ID") + " from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master   WITH (NOLOCK)   where Template_Code=@TemplateCode)" + Environment.NewLine + _sql,
                new IDbDataParameter[] { new System.Data.SqlClient.SqlParameter("@TemplateCode", _sTemplateCode ?? "") });
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal; O'Neil becomes O''Neil.
        /// Null becomes an empty string, so the SQL gets '' and not NULL.
        /// </summary>
        // EscapeSqlLiteral(string): one copy for the class stands in DB_UCPExport.EmailConfig.cs
    }
}
