/*
 * Copies message and tag definition rows from DataTables into the MESSAGEDETAILS and TAGDETAILS
 * tables by building T-SQL upsert scripts, and also reads template mappings and stored-procedure
 * text. Each upsert method first reads the session code for every row's session ID. It then
 * appends an IF NOT EXISTS insert, ELSE update block to the shared strSQL field, and that block
 * finds the session and message again by code and natural keys wherever the script runs. Mode
 * IMPORT runs the finished script in one transaction on the accessor passed in; any other mode
 * appends it, with a header, to sUCPSetupScripts. The read methods assign the shared oConn field
 * to a database accessor before querying, whereas the upsert methods use their oConn parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DataClass.UCPExport
{
    partial class DB_UCPExport
    {
        /// <summary>
        /// Turns a column value into text that can sit inside a single-quoted SQL literal by
        /// doubling each quote, so it's becomes it''s. A DBNull or null value gives an empty
        /// string, so a missing column is written as '' rather than NULL.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            return Convert.ToString(value)?.Replace("'", "''") ?? "";
        }

        private static string SqlDateLiteral(object value)
        {
            // A DateTime is written in ISO 8601 form so the server reads it the same way whatever
            // the client culture; any other value is quoted as SqlLiteral does.
            return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) : SqlLiteral(value);
        }

        /// <summary>
        /// Builds one upsert block per message row and, right after it, one upsert block for each
        /// tag row whose TD_MD_ID matches that message's MD_ID, so every tag of a message follows
        /// its message in the script. The finished script is either run in a single transaction
        /// (mode IMPORT) or added to sUCPSetupScripts. Returns Success or DB_Unsuccessful; any
        /// exception is logged, a rollback is requested, and the exception is rethrown.
        /// </summary>
        public Database_Transaction_Response DB_Insert_CFIX_MessageDetails(DataTable _dtCFIXMessageDetails, DataTable _dtCFIXTagDetails, IFINIQDBAccess oConn, string _mode)
        {
            StringBuilder strSQLSlct;
            string _vSessionCode = "";
            // strSQL is a shared field. It is reset here and then gathers the blocks for every
            // row, so its contents always belong to the latest upsert call.
            strSQL = new StringBuilder();
            try
            {
                foreach (DataRow _dr in _dtCFIXMessageDetails.Rows)
                {

                    // The session code is read now, once per message row, through oConn, and this
                    // happens even in export mode. The script then finds the session by this code
                    // instead of by the source SD_ID, so it resolves to whatever SD_ID that
                    // session has in the database where the script runs.
                    strSQLSlct = new StringBuilder();
                    strSQLSlct.AppendLine(" SELECT SD_SessionCode FROM SessionDetails").Append(DB_Com_Methods.WNLC());
                    strSQLSlct.AppendLine(" WHERE SD_ID = '" + SqlLiteral(_dr["MD_SD_ID"]) + "'");
                    _vSessionCode = oConn.ExecuteStringScalar(strSQLSlct.ToString(), "");

                    // Existence is keyed on the session (found by code), product type, message
                    // type, event and direction, and the ELSE update uses the same five values in
                    // its WHERE. Running the same data twice therefore updates the row instead of
                    // inserting a duplicate. DataRow lookup by name falls back to a
                    // case-insensitive match, so MD_PRODUCTTYPE and MD_ProductType read the same
                    // column when the table holds only one of them.
                    strSQL.AppendLine("IF NOT EXISTS (SELECT * FROM MESSAGEDETAILS ").Append(DB_Com_Methods.WNLC()).Append(" where MD_SD_ID =(select SD_ID  from SessionDetails")
                            .Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("') AND MD_PRODUCTTYPE='")
                            .Append(SqlLiteral(_dr["MD_PRODUCTTYPE"])).Append("'");
                    strSQL.Append(" AND MD_MESSAGETYPE='").Append(SqlLiteral(_dr["MD_MESSAGETYPE"])).Append("' AND MD_EVENT='").Append(SqlLiteral(_dr["MD_EVENT"])).Append("' AND MD_Direction='").Append(SqlLiteral(_dr["MD_Direction"])).AppendLine("')");
                    strSQL.AppendLine("BEGIN");
                    strSQL.AppendLine("INSERT INTO MESSAGEDETAILS ");
                    strSQL.AppendLine("( ");
                    // When IsIdentitySet returns false, MD_ID is listed here and filled below with
                    // the current maximum MD_ID plus one, or 1 on an empty table. The check at the
                    // SELECT list must give the same answer, or the column list and value list
                    // would no longer line up.
                    if (!oConn.IsIdentitySet("MESSAGEDETAILS", "MD_ID"))
                        strSQL.AppendLine("[MD_ID], ");
                    strSQL.AppendLine("  [MD_SD_ID] ");
                    strSQL.AppendLine("  ,[MD_ProductType] ");
                    strSQL.AppendLine("  ,[MD_MessageType] ");
                    strSQL.AppendLine(" ,[MD_Event] ");
                    strSQL.AppendLine(" ,[MD_FunctionName] ");
                    strSQL.AppendLine(",[MD_FormatType] ");
                    strSQL.AppendLine(",[MD_OriginalDatadictionary] ");
                    strSQL.AppendLine(",[MD_ModifiedDatadictionary] ");
                    strSQL.AppendLine(" ,[MD_Misc1] ");
                    strSQL.AppendLine(" ,[MD_Misc2] ");
                    strSQL.AppendLine("  ,[MD_Misc3] ");
                    strSQL.AppendLine(" ,[MD_Misc4] ");
                    strSQL.AppendLine(" ,[MD_Created_At] ");
                    strSQL.AppendLine(" ,[MD_Created_By] ");
                    strSQL.AppendLine(" ,[MD_Updated_At] ");
                    strSQL.AppendLine(" ,[MD_Updated_By] ");
                    strSQL.AppendLine(" ,[MD_ViewType] ");
                    strSQL.AppendLine(" ,[MD_Direction] ");
                    strSQL.AppendLine(" ,[MD_SourceDatadictionary] ");
                    strSQL.AppendLine(" ,[MD_SourceXSD] ");
                    strSQL.AppendLine(" ,[MD_AppTableName] ");
                    strSQL.AppendLine(" ) ");
                    strSQL.AppendLine(" SELECT ");
                    if (!oConn.IsIdentitySet("MESSAGEDETAILS", "MD_ID"))
                        strSQL.AppendLine("(SELECT ISNULL(MAX(MD_ID),0) FROM MESSAGEDETAILS WITH(NOLOCK)) + 1 ,");
                    // SD_ID is taken from a subquery on the session code. If no session has that
                    // code, the subquery yields NULL.
                    strSQL.AppendLine("  (select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("')");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_ProductType"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_MessageType"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Event"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_FunctionName"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_FormatType"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_OriginalDatadictionary"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_ModifiedDatadictionary"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Misc1"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Misc2"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Misc3"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Misc4"]) + "'");
                    // On insert, both the created and updated timestamps take the server's current
                    // time. The row's own MD_Created_At and MD_Updated_At values are not used on
                    // this branch.
                    strSQL.AppendLine(" , getdate()");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Created_By"]) + "'");
                    strSQL.AppendLine(" , getdate()");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Updated_By"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_ViewType"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_Direction"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_SourceDatadictionary"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_SourceXSD"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["MD_AppTableName"]) + "'");
                    // The Print output labels the block with the source MD_ID only. The inserted
                    // row's MD_ID comes from the identity or MAX+1 rule, not from this value.
                    strSQL.AppendLine(" Print 'Message   " + SqlLiteral(_dr["MD_ID"]) + " inserted successfully'");
                    strSQL.AppendLine("END");
                    strSQL.AppendLine("ELSE");
                    strSQL.AppendLine("BEGIN");
                    strSQL.AppendLine(" Print 'Message  " + SqlLiteral(_dr["MD_ID"]) + " already exist'");
                    // The update rewrites the descriptive columns but leaves MD_SD_ID,
                    // MD_Created_At and MD_Created_By as they are. It takes MD_Updated_At from the
                    // row instead of getdate().
                    strSQL.Append("Update MESSAGEDETAILS").AppendLine(DB_Com_Methods.WRLC());
                    strSQL.AppendLine("Set");
                    strSQL.AppendLine("MD_ProductType='" + SqlLiteral(_dr["MD_ProductType"]) + "'");
                    strSQL.AppendLine(",MD_MessageType='" + SqlLiteral(_dr["MD_MessageType"]) + "'");
                    strSQL.AppendLine(",MD_Event='" + SqlLiteral(_dr["MD_Event"]) + "'");
                    strSQL.AppendLine(",MD_FunctionName='" + SqlLiteral(_dr["MD_FunctionName"]) + "'");
                    strSQL.AppendLine(",MD_FormatType='" + SqlLiteral(_dr["MD_FormatType"]) + "'");
                    strSQL.AppendLine(",MD_OriginalDatadictionary='" + SqlLiteral(_dr["MD_OriginalDatadictionary"]) + "'");
                    strSQL.AppendLine(",MD_ModifiedDatadictionary='" + SqlLiteral(_dr["MD_ModifiedDatadictionary"]) + "'");
                    strSQL.AppendLine(",MD_Misc1='" + SqlLiteral(_dr["MD_Misc1"]) + "'");
                    strSQL.AppendLine(",MD_Misc2='" + SqlLiteral(_dr["MD_Misc2"]) + "'");
                    strSQL.AppendLine(",MD_Misc3='" + SqlLiteral(_dr["MD_Misc3"]) + "'");
                    strSQL.AppendLine(",MD_Misc4='" + SqlLiteral(_dr["MD_Misc4"]) + "'");
                    // A DateTime goes in as ISO text through SqlDateLiteral. A DBNull becomes the
                    // quoted empty string ''.
                    strSQL.AppendLine(",MD_Updated_At='" + SqlDateLiteral(_dr["MD_Updated_At"]) + "'");
                    strSQL.AppendLine(",MD_Updated_By='" + SqlLiteral(_dr["MD_Updated_By"]) + "'");
                    strSQL.AppendLine(",MD_ViewType='" + SqlLiteral(_dr["MD_ViewType"]) + "'");
                    strSQL.AppendLine(",MD_Direction='" + SqlLiteral(_dr["MD_Direction"]) + "'");
                    strSQL.AppendLine(",MD_SourceDatadictionary='" + SqlLiteral(_dr["MD_SourceDatadictionary"]) + "'");
                    strSQL.AppendLine(",MD_SourceXSD='" + SqlLiteral(_dr["MD_SourceXSD"]) + "'");
                    strSQL.AppendLine(",MD_AppTableName='" + SqlLiteral(_dr["MD_AppTableName"]) + "'");
                    strSQL.Append(" WHERE MD_SD_ID =(select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).AppendLine("')");
                    strSQL.AppendLine(" AND MD_PRODUCTTYPE ='" + SqlLiteral(_dr["MD_PRODUCTTYPE"]) + "'");
                    strSQL.AppendLine(" AND MD_MESSAGETYPE ='" + SqlLiteral(_dr["MD_MESSAGETYPE"]) + "'");
                    strSQL.AppendLine(" AND MD_EVENT ='" + SqlLiteral(_dr["MD_EVENT"]) + "'");
                    strSQL.AppendLine(" AND MD_Direction ='" + SqlLiteral(_dr["MD_Direction"]) + "'");
                    strSQL.AppendLine(" Print 'Message  " + SqlLiteral(_dr["MD_ID"]) + " Updated successfully'");
                    strSQL.AppendLine("END");

                    // Child tags are picked with a DataTable filter that compares TD_MD_ID with
                    // this message's MD_ID as text. The two tables are therefore linked here by
                    // source IDs, while the SQL below links them by message keys.
                    foreach (DataRow _dr2 in _dtCFIXTagDetails.Select("TD_MD_ID='" + _dr["MD_ID"].ToString() + "'"))
                    {

                        // The tag's message is matched by the same five keys as the message block
                        // above. That block comes earlier in the same script, so a message it has
                        // just inserted is already visible to this subquery when the script runs
                        // top to bottom.
                        strSQL.AppendLine("IF NOT EXISTS (SELECT * FROM TAGDETAILS ").Append(DB_Com_Methods.WNLC()).Append(" where TD_SD_ID  =(select SD_ID  from SessionDetails")
                          .Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("')  AND TD_MD_ID=(select MD_ID  from MessageDetails").Append(DB_Com_Methods.WNLC())
                          .Append(" where MD_SD_ID  =(select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode))
                          .Append("') and  MD_ProductType='").Append(SqlLiteral(_dr["MD_ProductType"])).Append("' AND MD_MESSAGETYPE='").Append(SqlLiteral(_dr["MD_MessageType"])).Append("' AND MD_EVENT='")
                          .Append(SqlLiteral(_dr["MD_EVENT"])).Append("' AND MD_Direction='").Append(SqlLiteral(_dr["MD_Direction"])).Append("')")
                          .Append(" AND TD_TagName='").Append(SqlLiteral(_dr2["TD_TagName"])).Append("' AND TD_TagNo='").Append(SqlLiteral(_dr2["TD_TagNo"])).AppendLine("')");

                        strSQL.AppendLine("BEGIN");
                        strSQL.AppendLine("INSERT INTO TAGDETAILS ");
                        strSQL.AppendLine("( ");
                        // TD_ID follows the same rule as MD_ID. When IsIdentitySet returns false,
                        // the column is listed and valued as MAX(TD_ID)+1, and the second check
                        // must agree with this one.
                        if (!oConn.IsIdentitySet("TAGDETAILS", "TD_ID"))
                            strSQL.AppendLine("[TD_ID], ");
                        strSQL.AppendLine("  [TD_SD_ID] ");
                        strSQL.AppendLine("  ,[TD_MD_ID] ");
                        strSQL.AppendLine(" ,[TD_TagName] ");
                        strSQL.AppendLine(" ,[TD_TagNo] ");
                        strSQL.AppendLine(",[TD_OriginalXSD] ");
                        strSQL.AppendLine(",[TD_ModifiedXSD] ");
                        strSQL.AppendLine(",[TD_Misc1] ");
                        strSQL.AppendLine(" ,[TD_Misc2] ");
                        strSQL.AppendLine(" ,[TD_Misc3] ");
                        strSQL.AppendLine("  ,[TD_Misc4] ");
                        strSQL.AppendLine(" ,[TD_Created_At] ");
                        strSQL.AppendLine(" ,[TD_Created_By] ");
                        strSQL.AppendLine(" ,[TD_Updated_At] ");
                        strSQL.AppendLine(" ,[TD_Updated_By] ");
                        strSQL.AppendLine(" ,[TD_FormatType] ");
                        strSQL.AppendLine(" ) ");
                        strSQL.AppendLine(" SELECT ");
                        if (!oConn.IsIdentitySet("TAGDETAILS", "TD_ID"))
                            strSQL.AppendLine("(SELECT ISNULL(MAX(TD_ID),0) FROM TAGDETAILS WITH(NOLOCK)) + 1 ,");
                        strSQL.AppendLine("  (select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("')");
                        // TD_MD_ID is the MD_ID of the message matched by session code and the
                        // four message keys in the target database, not the TD_MD_ID value in the
                        // source row.
                        strSQL.AppendLine(" , (select MD_ID  from MessageDetails").Append(DB_Com_Methods.WNLC()).Append(" where MD_SD_ID  =(select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("') and  MD_ProductType='").Append(SqlLiteral(_dr["MD_ProductType"])).Append("' AND MD_MESSAGETYPE='").Append(SqlLiteral(_dr["MD_MessageType"])).Append("' AND MD_EVENT='").Append(SqlLiteral(_dr["MD_EVENT"])).Append("' AND MD_Direction='").Append(SqlLiteral(_dr["MD_Direction"])).AppendLine("')");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_TagName"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_TagNo"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_OriginalXSD"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_ModifiedXSD"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_Misc1"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_Misc2"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_Misc3"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_Misc4"]) + "'");
                        strSQL.AppendLine(" , getdate()");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_Created_By"]) + "'");
                        strSQL.AppendLine(" , getdate()");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_Updated_By"]) + "'");
                        strSQL.AppendLine(" , '" + SqlLiteral(_dr2["TD_FormatType"]) + "'");
                        // The tag Print lines label output with the source TD_ID only.
                        strSQL.AppendLine(" Print 'Tag Details  " + SqlLiteral(_dr2["TD_ID"]) + " inserted successfully'");
                        strSQL.AppendLine("END");
                        strSQL.AppendLine("ELSE");
                        strSQL.AppendLine("BEGIN");
                        strSQL.AppendLine(" Print 'Tag Details  " + SqlLiteral(_dr2["TD_ID"]) + " already exist'");
                        // Unlike the message update, this one also overwrites TD_Created_At and
                        // TD_Created_By from the row. TD_SD_ID and TD_MD_ID are not set, since
                        // they are part of the WHERE.
                        strSQL.Append("Update TAGDETAILS").AppendLine(DB_Com_Methods.WRLC());
                        strSQL.AppendLine("Set");
                        strSQL.AppendLine("TD_TagName='" + SqlLiteral(_dr2["TD_TagName"]) + "'");
                        strSQL.AppendLine(",TD_TagNo='" + SqlLiteral(_dr2["TD_TagNo"]) + "'");
                        strSQL.AppendLine(",TD_OriginalXSD='" + SqlLiteral(_dr2["TD_OriginalXSD"]) + "'");
                        strSQL.AppendLine(",TD_ModifiedXSD='" + SqlLiteral(_dr2["TD_ModifiedXSD"]) + "'");
                        strSQL.AppendLine(",TD_Misc1='" + SqlLiteral(_dr2["TD_Misc1"]) + "'");
                        strSQL.AppendLine(",TD_Misc2='" + SqlLiteral(_dr2["TD_Misc2"]) + "'");
                        strSQL.AppendLine(",TD_Misc3='" + SqlLiteral(_dr2["TD_Misc3"]) + "'");
                        strSQL.AppendLine(",TD_Misc4='" + SqlLiteral(_dr2["TD_Misc4"]) + "'");
                        strSQL.AppendLine(",TD_Created_At='" + SqlDateLiteral(_dr2["TD_Created_At"]) + "'");
                        strSQL.AppendLine(",TD_Created_By='" + SqlLiteral(_dr2["TD_Created_By"]) + "'");
                        strSQL.AppendLine(",TD_Updated_At='" + SqlDateLiteral(_dr2["TD_Updated_At"]) + "'");
                        strSQL.AppendLine(",TD_Updated_By='" + SqlLiteral(_dr2["TD_Updated_By"]) + "'");
                        strSQL.AppendLine(",TD_FormatType='" + SqlLiteral(_dr2["TD_FormatType"]) + "'");
                        // The WHERE repeats the existence test (session, resolved message, tag
                        // name and tag number), so the update touches exactly the rows that made
                        // the IF NOT EXISTS false.
                        strSQL.Append(" WHERE TD_SD_ID =(select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).AppendLine("')");
                        strSQL.Append(" AND TD_MD_ID =(select MD_ID  from MessageDetails").Append(DB_Com_Methods.WNLC()).Append(" where MD_SD_ID  =(select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("') and  MD_ProductType='").Append(SqlLiteral(_dr["MD_ProductType"])).Append("' AND MD_MESSAGETYPE='").Append(SqlLiteral(_dr["MD_MessageType"])).Append("' AND MD_EVENT='").Append(SqlLiteral(_dr["MD_EVENT"])).Append("' AND MD_Direction='").Append(SqlLiteral(_dr["MD_Direction"])).AppendLine("')");
                        strSQL.AppendLine(" AND TD_TagName ='" + SqlLiteral(_dr2["TD_TagName"]) + "' AND TD_TagNo ='" + SqlLiteral(_dr2["TD_TagNo"]) + "'");
                        strSQL.AppendLine(" Print 'Tag Details  " + SqlLiteral(_dr2["TD_ID"]) + " Updated successfully'");
                        strSQL.AppendLine("END");
                    }
                }
                // The mode is compared after ToUpper, so import and Import both take this branch.
                // A null mode throws here and is handled by the catch.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The whole accumulated script goes to ExecuteSQL as one batch inside one
                    // transaction. A true result commits every message and tag block together, and
                    // a false result rolls them back together.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    if (oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // Any other mode writes nothing to the database apart from the session-code
                    // reads. The script is appended after two blank lines and a header comment
                    // stamped with the local time, wrapped in start and end print statements, and
                    // Success is returned.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/******CFIX Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("print 'Insert Message details start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Message details successfull.'");
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged first. RollBackTransaction is called even when
                // the failure happened before BeginTransaction, as in export mode, and the
                // exception is then rethrown to the caller.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_Insert_CFIX_MessageDetails: " + ex.ToString());
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }
        /// <summary>
        /// Upserts tag rows on their own, without their messages. For each row it maps the source
        /// TD_SD_ID to a session code and the source TD_MD_ID to that message's keys. It then emits
        /// an insert-or-update block that locates both parents by those values in the target.
        /// Running and exporting follow the same IMPORT versus other-mode split as the message
        /// method.
        /// </summary>
        public Database_Transaction_Response DB_Insert_CFIX_TagDetails(DataTable _dtCFIXTagDetails, IFINIQDBAccess oConn, string _mode)
        {
            StringBuilder strSQLSlct;
            string _vSessionCode = "";
            // The shared strSQL field is reset, so any script left by an earlier upsert call is
            // discarded.
            strSQL = new StringBuilder();
            try
            {
                foreach (DataRow _dr in _dtCFIXTagDetails.Rows)
                {

                    strSQLSlct = new StringBuilder();
                    strSQLSlct.AppendLine(" SELECT SD_SessionCode FROM SessionDetails").Append(DB_Com_Methods.WNLC());
                    strSQLSlct.AppendLine(" WHERE SD_ID = '" + SqlLiteral(_dr["TD_SD_ID"]) + "'");
                    // As in the message method, the session code is fetched once per tag row. Tags
                    // that share an SD_ID trigger the same lookup each time.
                    _vSessionCode = oConn.ExecuteStringScalar(strSQLSlct.ToString(), "");

                    // The tag's message keys are read by its source MD_ID so the target message can
                    // be found by session code, product type, message type, event and direction.
                    string _vSDIDSql = "(select SD_ID  from SessionDetails" + DB_Com_Methods.WNLC() + " where SD_SessionCode='" + SqlLiteral(_vSessionCode) + "')";
                    // This default for TD_MD_ID is the source message ID as a quoted literal, for
                    // example '42' for an ID of 42. It is used only when the lookup below finds no
                    // message with that ID.
                    string _vMDIDSql = "'" + SqlLiteral(_dr["TD_MD_ID"]) + "'";
                    // Unlike the other lookups in this file, this query passes MD_ID as a
                    // parameter. When it returns several rows, only the first is used.
                    DataTable _dtMsg = oConn.GetDataTable("SELECT MD_ProductType, MD_MessageType, MD_Event, MD_Direction FROM MessageDetails" + DB_Com_Methods.WNLC() + " WHERE MD_ID = @MD_ID", new IDbDataParameter[] { new SqlParameter("@MD_ID", _dr["TD_MD_ID"]) });
                    // With a match, _vMDIDSql becomes a subquery on session code and message keys.
                    // Where no such message exists in the target, that subquery yields NULL.
                    if (_dtMsg.Rows.Count > 0)
                        _vMDIDSql = "(select MD_ID  from MessageDetails" + DB_Com_Methods.WNLC() + " where MD_SD_ID  =" + _vSDIDSql + " and  MD_ProductType='" + SqlLiteral(_dtMsg.Rows[0]["MD_ProductType"]) + "' AND MD_MESSAGETYPE='" + SqlLiteral(_dtMsg.Rows[0]["MD_MessageType"]) + "' AND MD_EVENT='" + SqlLiteral(_dtMsg.Rows[0]["MD_Event"]) + "' AND MD_Direction='" + SqlLiteral(_dtMsg.Rows[0]["MD_Direction"]) + "')";

                    // This existence check covers the session, the message, and the tag name and
                    // number.
                    strSQL.AppendLine("IF NOT EXISTS (SELECT * FROM TAGDETAILS ").Append(DB_Com_Methods.WNLC()).Append(" where TD_SD_ID  =(select SD_ID  from SessionDetails")
                            .Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("') AND TD_MD_ID=").Append(_vMDIDSql)
                            .Append(" AND TD_TagName='").Append(SqlLiteral(_dr["TD_TagName"])).Append("' AND TD_TagNo='").Append(SqlLiteral(_dr["TD_TagNo"])).Append("')");


                    strSQL.AppendLine("BEGIN");
                    strSQL.AppendLine("INSERT INTO TAGDETAILS ");
                    strSQL.AppendLine("( ");
                    // When IsIdentitySet returns false, TD_ID is listed here and filled below with
                    // MAX(TD_ID)+1. Both checks must agree so that the column list and value list
                    // stay aligned.
                    if (!oConn.IsIdentitySet("TAGDETAILS", "TD_ID"))
                        strSQL.AppendLine("[TD_ID], ");
                    strSQL.AppendLine("  [TD_SD_ID] ");
                    strSQL.AppendLine("  ,[TD_MD_ID] ");
                    strSQL.AppendLine(" ,[TD_TagName] ");
                    strSQL.AppendLine(" ,[TD_TagNo] ");
                    strSQL.AppendLine(",[TD_OriginalXSD] ");
                    strSQL.AppendLine(",[TD_ModifiedXSD] ");
                    strSQL.AppendLine(",[TD_Misc1] ");
                    strSQL.AppendLine(" ,[TD_Misc2] ");
                    strSQL.AppendLine(" ,[TD_Misc3] ");
                    strSQL.AppendLine("  ,[TD_Misc4] ");
                    strSQL.AppendLine(" ,[TD_Created_At] ");
                    strSQL.AppendLine(" ,[TD_Created_By] ");
                    strSQL.AppendLine(" ,[TD_Updated_At] ");
                    strSQL.AppendLine(" ,[TD_Updated_By] ");
                    strSQL.AppendLine(" ,[TD_FormatType] ");
                    strSQL.AppendLine(" ) ");
                    strSQL.AppendLine(" SELECT ");
                    // The MAX+1 value is worked out when the statement runs, and each tag gets its
                    // own INSERT. For example, two new tags on a table whose highest TD_ID is 7
                    // receive 8 and then 9.
                    if (!oConn.IsIdentitySet("TAGDETAILS", "TD_ID"))
                        strSQL.AppendLine("(SELECT ISNULL(MAX(TD_ID),0) FROM TAGDETAILS WITH(NOLOCK)) + 1 ,");
                    strSQL.AppendLine("  (select SD_ID  from SessionDetails").Append(DB_Com_Methods.WNLC()).Append(" where SD_SessionCode='").Append(SqlLiteral(_vSessionCode)).Append("')");
                    // TD_MD_ID is resolved in the target database by message keys; it is copied
                    // from the source row only when the source message is not found.
                    strSQL.AppendLine(" , " + _vMDIDSql);
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_TagName"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_TagNo"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_OriginalXSD"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_ModifiedXSD"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_Misc1"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_Misc2"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_Misc3"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_Misc4"]) + "'");
                    // Insert timestamps use getdate(). The row's TD_Created_At and TD_Updated_At
                    // are applied only on the update branch.
                    strSQL.AppendLine(" , getdate()");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_Created_By"]) + "'");
                    strSQL.AppendLine(" , getdate()");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_Updated_By"]) + "'");
                    strSQL.AppendLine(" , '" + SqlLiteral(_dr["TD_FormatType"]) + "'");
                    // These Print lines use the word Event and the source TD_ID. They are only
                    // output text and do not affect which row is written.
                    strSQL.AppendLine(" Print 'Event  " + SqlLiteral(_dr["TD_ID"]) + " inserted successfully'");
                    strSQL.AppendLine("END");
                    strSQL.AppendLine("ELSE");
                    strSQL.AppendLine("BEGIN");
                    strSQL.AppendLine(" Print 'Event  " + SqlLiteral(_dr["TD_ID"]) + " already exist'");
                    strSQL.Append("Update TAGDETAILS").AppendLine(DB_Com_Methods.WRLC());
                    strSQL.AppendLine("Set");
                    // The update also rewrites the session and message IDs with the resolved target values.
                    strSQL.AppendLine("TD_SD_ID=" + _vSDIDSql);
                    strSQL.AppendLine(",TD_MD_ID=" + _vMDIDSql);
                    strSQL.AppendLine(",TD_TagName='" + SqlLiteral(_dr["TD_TagName"]) + "'");
                    strSQL.AppendLine(",TD_TagNo='" + SqlLiteral(_dr["TD_TagNo"]) + "'");
                    strSQL.AppendLine(",TD_OriginalXSD='" + SqlLiteral(_dr["TD_OriginalXSD"]) + "'");
                    strSQL.AppendLine(",TD_ModifiedXSD='" + SqlLiteral(_dr["TD_ModifiedXSD"]) + "'");
                    strSQL.AppendLine(",TD_Misc1='" + SqlLiteral(_dr["TD_Misc1"]) + "'");
                    strSQL.AppendLine(",TD_Misc2='" + SqlLiteral(_dr["TD_Misc2"]) + "'");
                    strSQL.AppendLine(",TD_Misc3='" + SqlLiteral(_dr["TD_Misc3"]) + "'");
                    strSQL.AppendLine(",TD_Misc4='" + SqlLiteral(_dr["TD_Misc4"]) + "'");
                    // DateTime values are written in ISO form, and a DBNull becomes ''.
                    strSQL.AppendLine(",TD_Created_At='" + SqlDateLiteral(_dr["TD_Created_At"]) + "'");
                    strSQL.AppendLine(",TD_Created_By='" + SqlLiteral(_dr["TD_Created_By"]) + "'");
                    strSQL.AppendLine(",TD_Updated_At='" + SqlDateLiteral(_dr["TD_Updated_At"]) + "'");
                    strSQL.AppendLine(",TD_Updated_By='" + SqlLiteral(_dr["TD_Updated_By"]) + "'");
                    strSQL.AppendLine(",TD_FormatType='" + SqlLiteral(_dr["TD_FormatType"]) + "'");
                    // The WHERE uses the same session and message expressions that the SET writes,
                    // so for matched rows TD_SD_ID and TD_MD_ID are set to the values they already
                    // hold.
                    strSQL.AppendLine(" WHERE TD_SD_ID =" + _vSDIDSql);
                    strSQL.AppendLine(" AND TD_MD_ID =" + _vMDIDSql);
                    strSQL.AppendLine(" AND TD_TagName ='" + SqlLiteral(_dr["TD_TagName"]) + "' AND TD_TagNo ='" + SqlLiteral(_dr["TD_TagNo"]) + "'");
                    strSQL.AppendLine(" Print 'Event  " + SqlLiteral(_dr["TD_ID"]) + " Updated successfully'");
                    strSQL.AppendLine("END");
                }
                // As in the message method, IMPORT in any letter case runs the script in one
                // transaction: it commits on a true result and rolls back on false.
                if (_mode.ToUpper() == "IMPORT")
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    if (oConn.ExecuteSQL(strSQL.ToString()))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // In export mode the tag script is appended to sUCPSetupScripts with its own
                    // header and print lines, and no tag rows are written here.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("/******CFIX Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("print 'Insert Tag details start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Tag details successfull.'");
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged, RollBackTransaction is called whatever the
                // mode, and the exception is rethrown.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_Insert_CFIX_TagDetails: " + ex.ToString());
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }
        /// <summary>
        /// Returns the active scheme-to-template mappings. Each row carries the scheme alias and
        /// name, the template name and code, the mapping IDs and the audit columns, sorted by
        /// scheme alias and then template name.
        /// </summary>
        public DataTable DB_GetSchemeTemplateMapping()
        {
            try
            {
                // This replaces the shared oConn field with an accessor for the common database.
                // Later calls on this instance that use the field, such as
                // DB_GetStoreProcedureDetails with an unmatched name, see this accessor.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.AppendLine("Select SC.Scheme_Alias, SC.Scheme_Name, TM.Template_Name, TM.Template_Code, ST.ST_Scheme_Code, ST.ST_Template_ID, ST.ST_ID, ST.Created_At, ");
                // Tables are named as database..table using PELRORIO_DBN.Instance().CommonDBName,
                // so the query names its database explicitly instead of relying on the accessor's
                // default database.
                strSQL.Append("ST.Created_By, ST.Updated_At, ST.Updated_By FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM  ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where ST.ActiveYN_Flag = 'Y' ");
                strSQL.AppendLine("AND ST.ST_Scheme_Code = SC.Scheme_Code ");
                strSQL.AppendLine("AND ST.ST_Template_ID= TM.Template_id ");
                // A row needs an active mapping, an active scheme, and a template whose
                // Beneficiary is one of the two listed codes. The comma joins with these WHERE
                // conditions act as inner joins, so a mapping with no matching scheme or template
                // is left out.
                strSQL.AppendLine("AND TM.Beneficiary IN('SNDOCG','PPDOCG') AND SC.Active_YN='Y'");
                strSQL.AppendLine("ORDER BY Scheme_Alias, Template_Name");

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_GetSchemeTemplateMapping: " + ex.ToString());
                throw ex;
            }
        }
        /// <summary>
        /// Returns the code, ID and name of every template in Template_Master in the common
        /// database, with no filter and no ORDER BY. It also reassigns the shared oConn field.
        /// </summary>
        public DataTable DB_GetTemplate()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                strSQL.Append("Select Template_Code, Template_Id, Template_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..Template_Master ").AppendLine(DB_Com_Methods.WNLC());

                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in DB_GetTemplate: " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Returns a table whose FunctionDetail column holds the SQL text of the named object in
        /// the chosen database. SQL Server's OBJECT_DEFINITION returns NULL when the name does not
        /// resolve or the definition is not visible, so a missing procedure gives a NULL value
        /// rather than an error.
        /// </summary>
        internal DataTable DB_GetStoreProcedureDetails(string strSPName,string strDBName)
        {
            try
            {
                strSQL = new StringBuilder();
                // The database name is matched case-insensitively against four names. Any other
                // name leaves oConn holding whatever accessor it had before, and the query runs
                // there. A null name throws and is logged by the catch.
                switch (strDBName.ToUpper())
                {
                    case "PELRORIO COMMON":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        break;
                    case "DEFINITION":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        break;
                    case "RATES":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        break;
                    case "CUSTOMER":
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                        break;
                }

                // The procedure name sits inside a quoted literal with its quotes doubled.
                // OBJECT_ID resolves it in the accessor's current database, so a schema-qualified
                // name such as dbo.SomeProc also works.
                strSQL.AppendLine("SELECT OBJECT_DEFINITION(OBJECT_ID('" + SqlLiteral(strSPName) + "')) AS FunctionDetail");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Nothing here opens a transaction, so the catch only logs the exception and
                // rethrows it.
                logobj.writelog(Core_Log.LogType.Error_log, "Error occured in GetStoreProcedureDetails: " + ex.ToString());
                throw ex;
            }
        }
    }   
}
