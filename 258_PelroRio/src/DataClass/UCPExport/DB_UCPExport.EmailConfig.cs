/*
 * Builds T-SQL that copies a template's email configuration, email field mappings and product
 * category mappings, and wraps template document map rows in a transactional script. Each insert
 * method walks a DataTable, turns source ids into codes with scalar lookups, and emits statements
 * that turn those codes back into ids on the target through the T-SQL variable @TemplateId. In
 * IMPORT mode the text runs at once inside a transaction on the given accessor. In any other mode
 * it is appended to the shared sUCPSetupScripts builder. GenerateScript10 resets that builder,
 * writes the header that declares @TemplateId, lets the insert step append, and closes with a
 * commit and a catch block that rolls back.
 */
using System;
using System.Data;
using System.Configuration;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.UCPExport.Common;


namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {

        /// <summary>
        /// Makes a value fit inside a single-quoted T-SQL literal by doubling each quote, so O'Neil
        /// becomes O''Neil. A null input stays null, and string concatenation then treats it as
        /// empty.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region Email Config&Product Category Mapping
        /// <summary>
        /// DataTable of Email Config
        /// </summary>
        public Database_Transaction_Response DB_Insert_Email_Config(DataTable _dtEmailConfig, string _strNewTemplateCode,string newtemplatecode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {

                int iCounter = 0;
                string strSubTemplateName = "";
                StringBuilder strSY = new StringBuilder();
                // Replacing the shared strSQL builder throws away whatever an earlier call left in
                // it. After this line the builder holds only this call's script, and each of the
                // three insert methods does the same on entry.
                strSQL = new StringBuilder();
                // The emitted SQL refers to the T-SQL variable @TemplateId, not to a literal id.
                // The exported script therefore only runs after the declare/set header that
                // GenerateScript9 writes; IMPORT mode declares it itself. Because this assignment always happens, the value
                // passed for this parameter is never used.
                _strNewTemplateCode = "@TemplateId";
                // With no accessor passed, one is opened on the common database. The sub template
                // lookups, the identity checks and the IMPORT-mode execution below all use this
                // same accessor.
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Each row produces its own delete-then-insert block of separate statements. An
                // empty table therefore yields an empty strSQL, which is still run in IMPORT mode
                // or appended under a header in export mode.
                foreach (DataRow row in _dtEmailConfig.Rows)
                {
                    strSY = new StringBuilder();
                    // The row's SubTemplateId is a TOM_ID from the source side. It is turned into
                    // a sub template code here, so the emitted SQL can find the matching TOM_ID on
                    // the target through that code plus @TemplateId.
                    strSY.AppendLine(" SELECT TOM_Sub_Template_Code FROM Template_Override_Master").Append(DB_Com_Methods.WNLC());
                    strSY.AppendLine(" WHERE TOM_ID = '" + EscapeSqlLiteral(row["SubTemplateId"].ToString()) + "'"); 
                    strSubTemplateName = _oDBTrans.ExecuteStringScalar(strSY.ToString(), "");
                    // An empty lookup result means no Template_Override_Master row matched the id.
                    // The whole row is then left out of the script, with no delete and no insert.
                    if(strSubTemplateName!="")
                    {
                        // The existence check and both deletes match on the newtemplatecode
                        // argument plus provider, message type, direction and the re-resolved sub
                        // template. The inserted Template value, by contrast, comes from the row
                        // itself.
                        strSQL.AppendLine("IF  EXISTS (SELECT * FROM XSL_Email_Config ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Template = '" + EscapeSqlLiteral(newtemplatecode) + "' AND Price_Provider='" + EscapeSqlLiteral(row["Price_Provider"].ToString()) + "' and Message_type='" + EscapeSqlLiteral(row["Message_Type"].ToString()) + "' and Message_Direction='" + EscapeSqlLiteral(row["Message_Direction"].ToString()) + "' and SubTemplateId=(SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = " + _strNewTemplateCode + "  ))");
                        strSQL.AppendLine("BEGIN");
                        strSQL.AppendLine("DELETE FROM XSL_Email_Config where Template = '" + EscapeSqlLiteral(newtemplatecode) + "' AND Price_Provider='" + EscapeSqlLiteral(row["Price_Provider"].ToString()) + "' and Message_type='" + EscapeSqlLiteral(row["Message_Type"].ToString()) + "' and Message_Direction='" + EscapeSqlLiteral(row["Message_Direction"].ToString()) + "' and SubTemplateId=(SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = " + _strNewTemplateCode + " )");
                        // Matching XSL_Email_Mapping rows are removed together with the config, so
                        // running the script again replaces both. DB_Insert_Email_Mapping emits no
                        // delete of its own.
                        strSQL.AppendLine("DELETE FROM XSL_Email_Mapping where Template = '" + EscapeSqlLiteral(newtemplatecode) + "' AND Price_Provider='" + EscapeSqlLiteral(row["Price_Provider"].ToString()) + "' and Message_type='" + EscapeSqlLiteral(row["Message_Type"].ToString()) + "' and Message_Direction='" + EscapeSqlLiteral(row["Message_Direction"].ToString()) + "' and SubTemplateId=(SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = " + _strNewTemplateCode + " )");
                        strSQL.AppendLine("END");
                        // This print sits outside BEGIN/END, so it runs whether or not anything
                        // was deleted. Its delimiters are written as '' so they show as single
                        // quotes in the message, and the subquery appears only as text and is not
                        // evaluated.
                        strSQL.AppendLine("print 'Deleted XSL_Email_Config and its mapping with Template = ''" + EscapeSqlLiteral(newtemplatecode) + "'' AND Price_Provider=''" + EscapeSqlLiteral(row["Price_Provider"].ToString()) + "'' and Message_type=''" + EscapeSqlLiteral(row["Message_Type"].ToString()) + "'' and Message_Direction=''" + EscapeSqlLiteral(row["Message_Direction"].ToString()) + "'' and SubTemplateId=(SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = ''" + EscapeSqlLiteral(strSubTemplateName) + "'' and TOM_Template_Id = "+_strNewTemplateCode+" )'");
                        strSQL.AppendLine("     INSERT INTO XSL_Email_Config ");
                        strSQL.AppendLine("     ( ");
                        // When id is not an identity column, the script must supply the value
                        // itself. This check and the matching one before VALUES must agree, or the
                        // column list and the value list would differ in length.
                        if (!_oDBTrans.IsIdentitySet("XSL_Email_Config", "id"))
                        {
                            strSQL.AppendLine("[id], ");
                        }
                        strSQL.AppendLine("     [Template] ");
                        strSQL.AppendLine("     ,[Template_Variant] ");
                        strSQL.AppendLine("     ,[Price_Provider] ");
                        strSQL.AppendLine("     ,[Message_Type] ");
                        strSQL.AppendLine("     ,[Message_Direction] ");
                        strSQL.AppendLine("     ,[Email_TO] ");
                        strSQL.AppendLine("     ,[Email_FROM] ");
                        strSQL.AppendLine("     ,[Email_CC] ");
                        strSQL.AppendLine("     ,[Email_BCC] ");
                        strSQL.AppendLine("     ,[XSL_Location_Path] ");
                        strSQL.AppendLine("     ,[XSL] ");
                        strSQL.AppendLine("     ,[Misc1] ");
                        strSQL.AppendLine("     ,[Misc2] ");
                        strSQL.AppendLine("     ,[Misc3] ");
                        strSQL.AppendLine("     ,[Created_At] ");
                        strSQL.AppendLine("     ,[Created_By] ");
                        strSQL.AppendLine("     ,[Updated_At] ");
                        strSQL.AppendLine("     ,[Updated_By] ");
                        strSQL.AppendLine("     ,[SubTemplateId] ");
                        strSQL.AppendLine("     ,[User_Group_Name] ");
                        strSQL.AppendLine(" ) ");
                        strSQL.AppendLine(" VALUES ( ");
                        if (!_oDBTrans.IsIdentitySet("XSL_Email_Config", "id"))
                        {
                            // Each config insert is a separate statement, so MAX(id)+1 sees rows
                            // added by earlier blocks. For example, with a current maximum of 40,
                            // three kept rows get ids 41, 42 and 43.
                            strSQL.AppendLine("(SELECT ISNULL(MAX(id),0) FROM XSL_Email_Config WITH(NOLOCK)) + 1 ,");
                        }
                        strSQL.AppendLine("         '" + EscapeSqlLiteral(row["Template"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Template_Variant"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Price_Provider"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Message_Type"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Message_Direction"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Email_TO"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Email_FROM"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Email_CC"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Email_BCC"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["XSL_Location_Path"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["XSL"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Misc1"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Misc2"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Misc3"].ToString()) + "'");
                        // Created_At and Updated_At take the target server's clock, not the source
                        // row's values. Only the Created_By and Updated_By names are copied.
                        strSQL.AppendLine("       ,  getdate()");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Created_By"].ToString()) + "'");
                        strSQL.AppendLine("       ,  getdate()");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Updated_By"].ToString()) + "'");
                        // SubTemplateId is looked up again on the target by sub template code and
                        // @TemplateId. The target's own TOM_ID is stored, not the source id read
                        // from the row.
                        strSQL.AppendLine("       ,  (SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = "+_strNewTemplateCode+")");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["User_Group_Name"].ToString()) + "'");
                        strSQL.AppendLine(")");
                        strSQL.AppendLine("print 'Inserted XSL_Email_Config with Template = ''" + EscapeSqlLiteral(newtemplatecode) + "'' AND Price_Provider=''" + EscapeSqlLiteral(row["Price_Provider"].ToString()) + "'' and Message_type=''" + EscapeSqlLiteral(row["Message_Type"].ToString()) + "'' and Message_Direction=''" + EscapeSqlLiteral(row["Message_Direction"].ToString()) + "'' and SubTemplateId=(SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = ''" + EscapeSqlLiteral(strSubTemplateName) + "'' and TOM_Template_Id = "+_strNewTemplateCode+" )'");
                    }
                    iCounter += 1;
                }
                // The mode is compared case-insensitively, so "import" and "Import" both run
                // directly. A null mode throws here, and the exception is handled by the catch
                // below.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The whole script runs in one transaction and is committed only when
                    // ExecuteSQLWithTemplateId returns true. On false everything is rolled back,
                    // so either all rows land or none do.
                    _oDBTrans.BeginTransaction();
                    if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), newtemplatecode))
                    {
                        _oDBTrans.CommitTransaction();
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction();
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // Any other mode only appends text to sUCPSetupScripts and writes nothing to
                    // the database. The output lands between whatever header and footer the caller
                    // writes around this call, and that header must declare @TemplateId.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    // The timestamp uses local time on a 12-hour clock with an AM/PM marker. It
                    // sits inside a block comment, so it has no effect on how the script runs.
                    sUCPSetupScripts.AppendLine("/******Email Config Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("print 'Insert XSL_Email_Config start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert XSL_Email_Config successfull.'");
                    return Database_Transaction_Response.Success; ;
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its full detail and then passed on to the caller. No
                // response code is returned on this path.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert DB_Insert_Email_Config: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// DataTable of Email Mapping
        /// </summary>
        public Database_Transaction_Response DB_Insert_Email_Mapping(DataTable _dtEmailMapping, string _strNewTemplateCode, string newtemplatecode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {

                int iCounter = 0;
                string strSubTemplateName = "";
                StringBuilder strSY = new StringBuilder();
                strSQL = new StringBuilder();
                _strNewTemplateCode = "@TemplateId";
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Unlike the other two methods, this one builds a single INSERT ... SELECT
                // statement. The column list is written once here, and each kept row adds one
                // SELECT branch below it.
                strSQL.AppendLine("     INSERT INTO xsl_email_mapping ");
                strSQL.AppendLine("     ( ");
                if (!_oDBTrans.IsIdentitySet("xsl_email_mapping", "id"))
                {
                    strSQL.AppendLine("[id], ");
                }
                strSQL.AppendLine("     [xsl_Config_id] ");
                strSQL.AppendLine("     ,[Email_Header] ");
                strSQL.AppendLine("     ,[Template_Field_Display_Name] ");
                strSQL.AppendLine("     ,[Template_Field_Name] ");
                strSQL.AppendLine("     ,[Sequence_Number] ");
                strSQL.AppendLine("     ,[Display_In_Email_YN] ");
                strSQL.AppendLine("     ,[Misc1] ");
                strSQL.AppendLine("     ,[Misc2] ");
                strSQL.AppendLine("     ,[Misc3] ");
                strSQL.AppendLine("     ,[Created_At] ");
                strSQL.AppendLine("     ,[Created_By] ");
                strSQL.AppendLine("     ,[Updated_At] ");
                strSQL.AppendLine("     ,[Updated_By] ");
                strSQL.AppendLine("     ,[SubTemplateId] ");
                strSQL.AppendLine("     ,[message_type] ");
                strSQL.AppendLine("     ,[price_provider] ");
                strSQL.AppendLine("     ,[message_direction] ");
                strSQL.AppendLine("     ,[template] ");
                strSQL.AppendLine(" ) ");
                foreach (DataRow row in _dtEmailMapping.Rows)
                {
                    strSY = new StringBuilder();
                    strSY.AppendLine(" SELECT TOM_Sub_Template_Code FROM Template_Override_Master").Append(DB_Com_Methods.WNLC());
                    strSY.AppendLine(" WHERE TOM_ID = '" + EscapeSqlLiteral(row["SubTemplateId"].ToString()) + "'");
                    strSubTemplateName = _oDBTrans.ExecuteStringScalar(strSY.ToString(), "");
                    // Rows whose sub template is not found are skipped without raising iCounter,
                    // so branch offsets stay contiguous. If the second of three rows is skipped,
                    // the other two get offsets 1 and 2.
                    if(strSubTemplateName!="")
                    {
                        // Only branches after the first get a UNION ALL in front. UNION ALL keeps
                        // identical branches, so every kept row is inserted; a plain UNION would
                        // merge duplicates.
                        if (iCounter > 0)
                        {
                            strSQL.AppendLine("UNION ALL");
                        }
                        strSQL.AppendLine("SELECT");
                        if (!_oDBTrans.IsIdentitySet("xsl_email_mapping", "id"))
                        {
                            // The subquery reads the table as it stands before the insert, so each
                            // branch adds its position to the pre-insert maximum.
                            strSQL.AppendLine("(SELECT ISNULL(MAX(id),0) FROM xsl_email_mapping WITH(NOLOCK)) + " + (iCounter + 1) + " ,");
                        }
                        // xsl_Config_id is copied from the row as it stands. It is not re-resolved
                        // on the target the way SubTemplateId is.
                        strSQL.AppendLine("         '" + EscapeSqlLiteral(row["xsl_Config_id"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Email_Header"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Template_Field_Display_Name"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Template_Field_Name"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Sequence_Number"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Display_In_Email_YN"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Misc1"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Misc2"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Misc3"].ToString()) + "'");
                        strSQL.AppendLine("       ,  getdate()");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Created_By"].ToString()) + "'");
                        strSQL.AppendLine("       ,  getdate()");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["Updated_By"].ToString()) + "'");
                        strSQL.AppendLine("       ,  (SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = " + _strNewTemplateCode + ")");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["message_type"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["price_provider"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["message_direction"].ToString()) + "'");
                        strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["template"].ToString()) + "'");
                        iCounter += 1;
                    }
                }
                // With no kept rows, the statement would be a bare column list with no SELECT. In
                // that case nothing is run or appended, and Success is returned.
                if (iCounter == 0)
                {
                    return Database_Transaction_Response.Success;
                }
                // This follows the same IMPORT and export split as DB_Insert_Email_Config. It uses
                // one transaction, committed only when ExecuteSQLWithTemplateId returns true.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction();
                    if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), newtemplatecode))
                    {
                        _oDBTrans.CommitTransaction();
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction();
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    // Export output is framed by a dated block comment and start and end prints,
                    // like the other insert methods.
                    sUCPSetupScripts.AppendLine("/******Email Mapping Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("print 'Insert xsl_email_mapping started.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Inserted xsl_email_mapping successfully.'");
                    return Database_Transaction_Response.Success; ;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert DB_Insert_Email_Mapping: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// DataTable of product Category Mapping
        /// </summary>
        public Database_Transaction_Response DB_Insert_ProductCategoryMapping(DataTable _dtPCM, string _strNewTemplateCode, string newtemplatecode, IFINIQDBAccess _oDBTrans, string _mode)
        {
            try
            {

                int iCounter = 0;
                string strSubTemplateName = "";
                string strSubEntityCode = "";
                StringBuilder strSY = new StringBuilder();
                strSQL = new StringBuilder();
                _strNewTemplateCode = "@TemplateId";
                if (_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Unlike the email methods, no row is skipped here. An empty lookup result is
                // still written into the subqueries as '', so a block is emitted for every row.
                foreach (DataRow row in _dtPCM.Rows)
                {
                    strSY = new StringBuilder();
                    // The entity is carried by its entity_code, which the subquery in VALUES
                    // resolves back to an entity_id on the target. The source PCM_Entity_ID value
                    // is never inserted directly.
                    strSY.AppendLine(" SELECT entity_code FROM Entity_Master").Append(DB_Com_Methods.WNLC());
                    strSY.AppendLine(" WHERE entity_id = '" + EscapeSqlLiteral(row["PCM_Entity_ID"].ToString()) + "'"); 
                    strSubEntityCode = _oDBTrans.ExecuteStringScalar(strSY.ToString(), "");
                    strSY = new StringBuilder();
                    strSY.AppendLine(" SELECT TOM_Sub_Template_Code FROM Template_Override_Master").Append(DB_Com_Methods.WNLC());
                    strSY.AppendLine(" WHERE TOM_ID = '" + EscapeSqlLiteral(row["SubTemplate_Id"].ToString()) + "'"); 
                    strSubTemplateName = _oDBTrans.ExecuteStringScalar(strSY.ToString(), "");
                    // The existence check and the delete match on newtemplatecode, the email
                    // subject and the re-resolved sub template. The inserted PCM_Template_Name
                    // comes from the row.
                    strSQL.AppendLine("IF  EXISTS (SELECT * FROM Product_Category_Mapping ").Append(DB_Com_Methods.WNLC()).AppendLine(" where PCM_Template_Name = '" + EscapeSqlLiteral(newtemplatecode) + "' AND PCM_Email_Subject='" + EscapeSqlLiteral(row["PCM_Email_Subject"].ToString()) + "' and SubTemplate_Id=(SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = " + _strNewTemplateCode + "  ))");
                    strSQL.AppendLine("BEGIN");
                    strSQL.AppendLine("DELETE FROM Product_Category_Mapping where PCM_Template_Name = '" + EscapeSqlLiteral(newtemplatecode) + "' AND PCM_Email_Subject='" + EscapeSqlLiteral(row["PCM_Email_Subject"].ToString()) + "' and SubTemplate_Id=(SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = "+_strNewTemplateCode+" )");
                    strSQL.AppendLine("END");
                    // This print follows END, so it appears even when no row matched the check.
                    strSQL.AppendLine("print 'Deleted Product_Category_Mapping of Template = ''" + EscapeSqlLiteral(newtemplatecode) + "'''");
                    strSQL.AppendLine("     INSERT INTO Product_Category_Mapping ");
                    strSQL.AppendLine("     ( ");
                    // As in the other methods, this check and the one before VALUES must agree, so
                    // that the PCM_ID column and its value appear together or not at all.
                    if (!_oDBTrans.IsIdentitySet("Product_Category_Mapping", "PCM_ID"))
                    {
                        strSQL.AppendLine("[PCM_ID], ");
                    }
                    strSQL.AppendLine("     [PCM_Entity_ID] ");
                    strSQL.AppendLine("     ,[PCM_ProductCategory] ");
                    strSQL.AppendLine("     ,[PCM_Variation] ");
                    strSQL.AppendLine("     ,[PCM_Created_By] ");
                    strSQL.AppendLine("     ,[PCM_Created_At] ");
                    strSQL.AppendLine("     ,[PCM_Updated_By] ");
                    strSQL.AppendLine("     ,[PCM_Updated_At] ");
                    strSQL.AppendLine("     ,[PCM_Misc1] ");
                    strSQL.AppendLine("     ,[PCM_Misc2] ");
                    strSQL.AppendLine("     ,[PCM_Misc3] ");
                    strSQL.AppendLine("     ,[PCM_Email_Subject] ");
                    strSQL.AppendLine("     ,[PCM_Template_Name] ");
                    strSQL.AppendLine("     ,[SubTemplate_Id] ");
                    strSQL.AppendLine(" ) ");
                    strSQL.AppendLine(" VALUES ( ");
                    if (!_oDBTrans.IsIdentitySet("Product_Category_Mapping", "PCM_ID"))
                    {
                        // Each block is a separate statement, so MAX(PCM_ID)+1 counts rows
                        // inserted by earlier blocks of the same script.
                        strSQL.AppendLine("(SELECT ISNULL(MAX(PCM_ID),0) FROM Product_Category_Mapping WITH(NOLOCK)) + 1 ,");
                    }
                    strSQL.AppendLine("         (SELECT entity_id FROM Entity_Master " + DB_Com_Methods.WNLC() + " WHERE entity_code = '"+ EscapeSqlLiteral(strSubEntityCode) +"')");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_ProductCategory"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Variation"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Created_By"].ToString()) + "'");
                    strSQL.AppendLine("       ,   getdate()");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Updated_By"].ToString()) + "'");
                    strSQL.AppendLine("       ,  getdate()");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Misc1"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Misc2"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Misc3"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Email_Subject"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + EscapeSqlLiteral(row["PCM_Template_Name"].ToString()) + "'");
                    strSQL.AppendLine("       ,  (SELECT TOM_ID FROM Template_Override_Master " + DB_Com_Methods.WNLC() + " WHERE TOM_Sub_Template_Code = '" + EscapeSqlLiteral(strSubTemplateName) + "' and TOM_Template_Id = "+_strNewTemplateCode+" )");
                    strSQL.AppendLine(")");

                    iCounter += 1;
                }
                // IMPORT mode runs all blocks in one transaction on the accessor. Any other mode
                // appends them to sUCPSetupScripts.
                if (_mode.ToUpper() == "IMPORT")
                {
                    _oDBTrans.BeginTransaction();
                    if (ExecuteSQLWithTemplateId(_oDBTrans, strSQL.ToString(), newtemplatecode))
                    {
                        _oDBTrans.CommitTransaction();
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        _oDBTrans.RollBackTransaction();
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/******Email Config Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("print 'Insert Product_Category_Mapping start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Product_Category_Mapping successfull.'");
                    return Database_Transaction_Response.Success; ;
                }
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in Insert DB_Insert_Email_Config: " + ex.ToString());
                throw ex;
            }
        }
        #endregion

        #region getdata
        /// <summary>
        /// Fills the ref table only when _IncludeINTMAP is set and the table exists on this
        /// connection. Otherwise the table is left exactly as it was passed in.
        /// </summary>
        internal void GetDataScript10(ref DataTable _dtTELVODEX_Template_Document_Map, bool _IncludeINTMAP, string _sTemplateCode)
        {
            try
            {

                if (_IncludeINTMAP && oConn.IsTableExists("TELVODEX_Template_Document_Map"))
                {
                    strSQL = new StringBuilder();
                    // UCP_Reference_template is compared with Template_Id after converting it to
                    // NVARCHAR, and the subquery finds that id from the template code.
                    strSQL.AppendLine("select * from TELVODEX_Template_Document_Map WITH (NOLOCK) where UCP_Reference_template =( ");
                    strSQL.Append("Select Convert(NVARCHAR, Template_Id) from Template_Master WITH(NOLOCK) ");
                    strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("') ");
                    // The second branch is tied to a fixed entity code, not to the template. UNION
                    // drops identical rows, so a map row matched by both branches is loaded once.
                    strSQL.AppendLine("UNION ");
                    strSQL.AppendLine("select * from TELVODEX_Template_Document_Map WITH (NOLOCK) where FTDP_Entity_ID =( ");
                    strSQL.Append("Select entity_id from Entity_Master WITH(NOLOCK) ");
                    strSQL.Append("Where entity_code = 'FQ')");
                    _dtTELVODEX_Template_Document_Map = oConn.GetDataTable(strSQL.ToString());
                }

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed rather than rethrown. Because the assignment
                // never happens, the ref table keeps whatever it held before the call.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occurred in GetDataScript8: " + ex.ToString());
            }
        }
        #endregion

        #region Generate Scripts

        #region UCP Configuration setup scripts generation methods #Script10
        internal Database_Transaction_Response GenerateScript10(DataTable _dtTELVODEX_Template_Document_Map, string _sTemplateCode, bool _IncludeINTMAP, ref string _strSQLScript10, string _mode)
        {
            try
            {
                // The shared builder is emptied first so no output from an earlier generate call
                // carries into this script. The insert step called below appends to this same
                // builder.
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();

                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);

                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                // @TemplateId is declared once for the whole batch, and every subquery the insert
                // methods emit refers to it. It is resolved by Template_Code on the database the
                // script runs against, so template ids need not match between servers.
                sUCPSetupScripts.AppendLine(" declare @TemplateId as NVARCHAR(300)");
                sUCPSetupScripts.AppendLine(" set @TemplateId=(Select Convert(NVARCHAR, Template_Id) from Template_Master   WITH (NOLOCK)   where Template_Code='" + EscapeSqlLiteral(_sTemplateCode) + "')");
                // The step is skipped when the flag is off or the table is null or empty. The
                // script then only sets @TemplateId and commits.
                if (_IncludeINTMAP && _dtTELVODEX_Template_Document_Map!=null && _dtTELVODEX_Template_Document_Map.Rows.Count>0)
                {
                    // Both failure results map to Db_Error and return at once, leaving
                    // _strSQLScript10 unchanged. Any other result falls through to the footer.
                    switch (DB_Insert_TELVODEX_Template_Document_Map(_dtTELVODEX_Template_Document_Map, _strTemplateCode, _sTemplateCode, oConn, _mode))
                    {
                        case Database_Transaction_Response.DB_Unsuccessful:
                            return Database_Transaction_Response.Db_Error;
                        case Database_Transaction_Response.Db_Error:
                            return Database_Transaction_Response.Db_Error;
                    }
                }
                // COMMIT is the last statement in the TRY block. Any error raised earlier jumps to
                // CATCH, which rolls back and returns the error text as a one-column result set.
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");
                // The finished script is handed back only through the ref parameter; the builder
                // itself still holds the same text.
                _strSQLScript10 = sUCPSetupScripts.ToString();
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // On an exception, oConn's transaction is rolled back before the exception is
                // rethrown to the caller.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GenerateScript8: " + ex.ToString());
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }
        #endregion

        #endregion
    }
}
