/*
 * Reads CFIX message, tag and session rows tied to a template code from the common database and
 * turns them into SQL that recreates those rows on another database. GetDataScript11 loads the
 * three tables, keeping messages whose MD_ProductType is the template code or 'ALL', and reaching
 * tags and sessions through those messages. GenerateScript11 starts the shared sUCPSetupScripts
 * buffer with a USE statement and a TRY/TRANSACTION block. It then calls
 * DB_Insert_CFIX_SessionDetails and DB_Insert_CFIX_MessageDetails in that order, and closes the
 * block with commit and rollback handling. In IMPORT mode the session upsert batch runs at once on
 * the database instead of going into the buffer. The fields oConn, strSQL and sUCPSetupScripts
 * carry state between these calls, so the buffer must be started by GenerateScript11 before the
 * session step appends to it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using PelroRio.SVCLib.Core.DB;

using PelroRio.Services.UCPExport.Common;


namespace PelroRio.DataClass.UCPExport
{
    /// <summary>
    /// Functionality for working with RuleDB as it objects, using a SQL database engine
    /// </summary>
    /// <remarks></remarks>
    internal partial class DB_UCPExport
    {
        /// <summary>
        /// This method build CFix Meta data for Template
        /// </summary>
        /// <param name="_dtCFIXMessageDetails"></param>
        /// <param name="_dtCFIXTagDetails"></param>
        /// <param name="_dtCFIXSessionDetails"></param>
        /// <param name="_IncludeCFIX"></param>
        /// <param name="_sTemplateCode"></param>

        internal void GetDataScript11(ref System.Data.DataTable _dtCFIXMessageDetails, ref System.Data.DataTable _dtCFIXTagDetails, ref System.Data.DataTable _dtCFIXSessionDetails, bool _IncludeCFIX, string _sTemplateCode)
        {
            try
            {
                // Without _IncludeCFIX nothing is queried, and all three ref tables keep whatever
                // the caller passed in.
                if (_IncludeCFIX)
                {
                    // The shared oConn is only created when absent, so an accessor set by an
                    // earlier call is reused here.
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    // Each table is read only if it exists; for a missing table the matching ref
                    // argument is left unchanged rather than replaced by an empty table.
                    if (oConn.IsTableExists("MessageDetails"))
                    {
                        strSQL = new StringBuilder();
                        // Messages whose MD_ProductType is the template code or the literal 'ALL'
                        // are kept; a null code becomes an empty literal and single quotes are
                        // doubled, so a code A'B is sent as 'A''B'.
                        strSQL.AppendLine("SELECT * FROM  MessageDetails WITH (NOLOCK) where MD_ProductType in('" + (_sTemplateCode ?? "").Replace("'", "''") + "','ALL')");
                        _dtCFIXMessageDetails = oConn.GetDataTable(strSQL.ToString());
                    }
                    if (oConn.IsTableExists("TagDetails"))
                    {
                        strSQL = new StringBuilder();
                        // Tags are not filtered by product type themselves but by belonging to a
                        // message that passes the same product-type test, so the tag set lines up
                        // with the message set read above.
                        strSQL.AppendLine("SELECT * FROM  TagDetails WITH (NOLOCK) where TD_MD_ID in (select MD_ID from MessageDetails where MD_ProductType in('" + (_sTemplateCode ?? "").Replace("'", "''") + "','ALL'))");
                        _dtCFIXTagDetails = oConn.GetDataTable(strSQL.ToString());
                    }
                    if (oConn.IsTableExists("SessionDetails"))
                    {
                        strSQL = new StringBuilder();
                        // Only sessions that a selected message points at through MD_SD_ID are
                        // read; a session no selected message refers to is left out.
                        strSQL.AppendLine("SELECT * FROM  SessionDetails WITH (NOLOCK) where SD_ID in (select MD_SD_ID from MessageDetails where MD_ProductType in ('" + (_sTemplateCode ?? "").Replace("'", "''") + "','ALL'))");
                        _dtCFIXSessionDetails = oConn.GetDataTable(strSQL.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller gets no exception and may end up
                // with some tables filled and others unchanged.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occurred in GetDataScript8: " + ex.ToString());
            }
        }

        /// <summary>
        /// This method returns SQL Script for Cfix metadata
        /// </summary>
        /// <param name="_dtCFIXMessageDetails"></param>
        /// <param name="_dtCFIXTagDetails"></param>
        /// <param name="_dtCFIXSessionDetails"></param>
        /// <param name="_sTemplateCode"></param>
        /// <param name="_IncludeCFIX"></param>
        /// <param name="_strSQLScript11"></param>
        /// <param name="_mode"></param>
        /// <returns></returns>
        public Database_Transaction_Response GenerateScript11(DataTable _dtCFIXMessageDetails, DataTable _dtCFIXTagDetails, DataTable _dtCFIXSessionDetails, string _sTemplateCode, bool _IncludeCFIX, ref string _strSQLScript11, string _mode)
        {
            try
            {
                // sUCPSetupScripts is shared with DB_Insert_CFIX_SessionDetails, which appends to
                // it outside IMPORT mode, so it is emptied and replaced before any part of this
                // script is written.
                sUCPSetupScripts.Length = 0;
                sUCPSetupScripts = new StringBuilder();
                // The script switches to the common database by name, so its statements target
                // that database whichever database the runner was connected to.
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION");
                sUCPSetupScripts.AppendLine(" DECLARE @TemplateId as NVARCHAR(300)");
                // @TemplateId is resolved when the script runs, by template code on the target; if
                // the code is not in Template_Master the subquery returns no row and the variable
                // stays NULL.
                sUCPSetupScripts.AppendLine(" SET @TemplateId=(Select Convert(NVARCHAR, Template_Id) from Template_Master   WITH (NOLOCK)   where Template_Code='" + (_sTemplateCode ?? "").Replace("'", "''") + "')");
                // CFIX sections are written only when CFIX is requested and at least one message
                // row was loaded; otherwise the script holds just the header and the commit and
                // catch wrapper.
                if ((_IncludeCFIX) && (_dtCFIXMessageDetails != null) && (_dtCFIXMessageDetails.Rows.Count > 0))
                {
                    // Sessions are handled before messages; message rows refer to sessions through
                    // MD_SD_ID, the same link the session query in GetDataScript11 uses.
                    Database_Transaction_Response _DTSessionDetails_Response = DB_Insert_CFIX_SessionDetails(_dtCFIXSessionDetails, _strTemplateCode, _sTemplateCode, oConn, _mode);
                    // Both failure results map to Db_Error and return at once, leaving
                    // _strSQLScript11 unassigned and the buffer holding a partial script with no
                    // COMMIT or CATCH.
                    switch (_DTSessionDetails_Response)
                    {
                        case Database_Transaction_Response.DB_Unsuccessful:
                            return Database_Transaction_Response.Db_Error;
                        case Database_Transaction_Response.Db_Error:
                            return Database_Transaction_Response.Db_Error;
                        default:
                            //CFIX Message Details
                            Database_Transaction_Response _MessageTransaction_Response = DB_Insert_CFIX_MessageDetails(_dtCFIXMessageDetails, _dtCFIXTagDetails, oConn, _mode);
                            // A failed message step returns in the same way; any other result
                            // falls through to closing the script.
                            switch (_MessageTransaction_Response)
                            {
                                case Database_Transaction_Response.DB_Unsuccessful:
                                    return Database_Transaction_Response.Db_Error;
                                case Database_Transaction_Response.Db_Error:
                                    return Database_Transaction_Response.Db_Error;
                            }
                            break;
                    }
                }
                //End: Cfix Script
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                // These lines pair with the BEGIN TRY and BEGIN TRANSACTION written at the top: if
                // any statement in the generated script fails, the catch block rolls back every
                // CFIX change and returns the error text as a result set.
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");
                // The script reaches the caller only on this success path.
                _strSQLScript11 = sUCPSetupScripts.ToString();

                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // Unlike GetDataScript11, failures here reach the caller: after logging, a
                // rollback is requested on the shared oConn and the exception is passed on.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GenerateScript8: " + ex.ToString());
                //Roll Back 
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }

        #region Cfix Export

        /// <summary>
        /// This method takes session data for Cfix and insert in Database
        /// </summary>
        /// <param name="_dtCFIXSessionDetails"></param>
        /// <param name="_strTemplateCode"></param>
        /// <param name="_sTemplateCode"></param>
        /// <param name="oConn"></param>
        /// <param name="_mode"></param>
        /// <returns></returns>
        public Database_Transaction_Response DB_Insert_CFIX_SessionDetails(DataTable _dtCFIXSessionDetails, string _strTemplateCode, string _sTemplateCode, IFINIQDBAccess oConn, string _mode)
        {
            // strSQL is a shared field; a fresh builder keeps sessions from an earlier call out of
            // this batch.
            strSQL = new StringBuilder();
            StringBuilder _strQuery;
            string _strSD_SessionCode = "";
            try
            {
                // The oConn argument is replaced by a new accessor on the common database, so the
                // connection passed in is not the one used below.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Each session row becomes one IF NOT EXISTS ... ELSE block keyed on
                // SD_SessionCode, so running the batch twice updates sessions rather than adding
                // duplicates.
                foreach (DataRow dr in _dtCFIXSessionDetails.Rows)
                {
                    _strQuery = new StringBuilder();
                    _strQuery.AppendLine(" SELECT SD_SessionCode FROM SessionDetails").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC());
                    _strQuery.AppendLine(" WHERE SD_ID = '" + SqlLiteralText(dr["SD_ID"]) + "'");
                    _strSD_SessionCode = oConn.ExecuteStringScalar(_strQuery.ToString(), "");

                    // SD_ID on the target is newly assigned on insert, so the session code is the
                    // value that lines source and target rows up.
                    strSQL.AppendLine("IF NOT EXISTS (SELECT * FROM SessionDetails ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC()).AppendLine(" where SD_SessionCode = '" + SqlLiteralText(dr["SD_SessionCode"]) + "')");
                    strSQL.AppendLine("BEGIN");

                    strSQL.AppendLine("INSERT INTO SessionDetails ");
                    strSQL.AppendLine("( ");
                    // SD_ID is listed only when it is not an identity column, since SQL Server
                    // rejects explicit identity values without IDENTITY_INSERT; the check runs on
                    // this connection, so the script assumes the target table has the same
                    // identity setting.
                    if (!oConn.IsIdentitySet("SessionDetails", "SD_ID"))
                        strSQL.AppendLine("[SD_ID], ");
                    strSQL.AppendLine("  [SD_SessionCode] ");
                    strSQL.AppendLine("  ,[SD_SocketConnectPort] ");
                    strSQL.AppendLine(" ,[SD_SocketConnectHost] ");
                    strSQL.AppendLine(" ,[SD_SenderCompID] ");
                    strSQL.AppendLine(",[SD_TargetCompID] ");
                    strSQL.AppendLine(",[SD_OnBehalfOfCompID] ");
                    strSQL.AppendLine(",[SD_DeliveryToCompID] ");
                    strSQL.AppendLine(" ,[SD_BeginString] ");
                    strSQL.AppendLine(" ,[SD_StartTime] ");
                    strSQL.AppendLine("  ,[SD_EndTime] ");
                    strSQL.AppendLine(" ,[SD_StartDay] ");
                    strSQL.AppendLine(" ,[SD_EndDay] ");
                    strSQL.AppendLine(" ,[SD_Misc2] ");
                    strSQL.AppendLine(" ,[SD_Misc3] ");
                    strSQL.AppendLine(" ,[SD_Misc4] ");
                    strSQL.AppendLine(" ,[SD_Created_At] ");
                    strSQL.AppendLine(" ,[SD_Created_By] ");
                    strSQL.AppendLine(" ,[SD_Updated_At] ");
                    strSQL.AppendLine(" ,[SD_Updated_By] ");
                    strSQL.AppendLine(" ) ");
                    strSQL.AppendLine(" SELECT ");
                    if (!oConn.IsIdentitySet("SessionDetails", "SD_ID"))
                        strSQL.AppendLine("(SELECT ISNULL(MAX(SD_ID),0) FROM SessionDetails WITH(NOLOCK)) + 1 ,");

                    // Every value, the port included, is written as a quoted string through
                    // SqlLiteralText, so a DBNull column becomes an empty string rather than NULL.
                    strSQL.AppendLine("  '" + SqlLiteralText(dr["SD_SessionCode"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_SocketConnectPort"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_SocketConnectHost"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_SenderCompID"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_TargetCompID"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_OnBehalfOfCompID"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_DeliveryToCompID"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_BeginString"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_StartTime"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_EndTime"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_StartDay"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_EndDay"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_Misc2"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_Misc3"]) + "'" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_Misc4"]) + "'" + "");
                    // On insert both timestamps come from getdate() on the target at run time, not
                    // from the source row, while the created-by and updated-by names are copied.
                    strSQL.AppendLine(" ,    getdate()" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_Created_By"]) + "'" + "");
                    strSQL.AppendLine(" ,    getdate()" + "");
                    strSQL.AppendLine(" , '" + SqlLiteralText(dr["SD_Updated_By"]) + "'" + "");
                    strSQL.AppendLine(" Print 'Session  " + SqlLiteralText(dr["SD_SessionCode"]) + " inserted successfully'");
                    strSQL.AppendLine("END");
                    strSQL.AppendLine("ELSE");
                    strSQL.AppendLine("BEGIN");

                    strSQL.AppendLine(" Print 'Session  " + SqlLiteralText(dr["SD_SessionCode"]) + " already exist'");
                    // The update path rewrites the copied columns but leaves SD_Created_At and
                    // SD_Created_By alone, so the target keeps its original creation record.
                    strSQL.Append("Update SessionDetails").AppendLine(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WRLC());
                    strSQL.AppendLine("Set");
                    strSQL.AppendLine("SD_SessionCode='" + SqlLiteralText(dr["SD_SessionCode"]) + "'");
                    strSQL.AppendLine(",SD_SocketConnectPort='" + SqlLiteralText(dr["SD_SocketConnectPort"]) + "'");
                    strSQL.AppendLine(",SD_SocketConnectHost='" + SqlLiteralText(dr["SD_SocketConnectHost"]) + "'");
                    strSQL.AppendLine(",SD_SenderCompID='" + SqlLiteralText(dr["SD_SenderCompID"]) + "'");
                    strSQL.AppendLine(",SD_TargetCompID='" + SqlLiteralText(dr["SD_TargetCompID"]) + "'");
                    strSQL.AppendLine(",SD_OnBehalfOfCompID='" + SqlLiteralText(dr["SD_OnBehalfOfCompID"]) + "'");
                    strSQL.AppendLine(",SD_DeliveryToCompID='" + SqlLiteralText(dr["SD_DeliveryToCompID"]) + "'");
                    strSQL.AppendLine(",SD_BeginString='" + SqlLiteralText(dr["SD_BeginString"]) + "'");
                    strSQL.AppendLine(",SD_StartTime='" + SqlLiteralText(dr["SD_StartTime"]) + "'");
                    strSQL.AppendLine(",SD_EndTime='" + SqlLiteralText(dr["SD_EndTime"]) + "'");
                    strSQL.AppendLine(",SD_StartDay='" + SqlLiteralText(dr["SD_StartDay"]) + "'");
                    strSQL.AppendLine(",SD_EndDay='" + SqlLiteralText(dr["SD_EndDay"]) + "'");
                    strSQL.AppendLine(",SD_Misc2='" + SqlLiteralText(dr["SD_Misc2"]) + "'");
                    strSQL.AppendLine(",SD_Misc3='" + SqlLiteralText(dr["SD_Misc3"]) + "'");
                    strSQL.AppendLine(",SD_Misc4='" + SqlLiteralText(dr["SD_Misc4"]) + "'");
                    // Here SD_Updated_At is taken from the source row, unlike the insert path,
                    // which uses getdate().
                    strSQL.AppendLine(",SD_Updated_At='" + SqlLiteralText(dr["SD_Updated_At"]) + "'");
                    strSQL.AppendLine(",SD_Updated_By='" + SqlLiteralText(dr["SD_Updated_By"]) + "'");
                    strSQL.AppendLine(" WHERE SD_SessionCode ='" + SqlLiteralText(dr["SD_SessionCode"]) + "'");
                    strSQL.AppendLine(" Print 'Session  " + SqlLiteralText(dr["SD_SessionCode"]) + " Updated successfully'");
                    strSQL.AppendLine("END");
                }
                // IMPORT in any letter case runs the batch now; any other mode adds it to the
                // shared script instead, and _mode must not be null, since ToUpper on null throws
                // into the catch below.
                if (_mode.ToUpper() == "IMPORT")
                {
                    // The whole session batch runs in one transaction, so one failing row rolls
                    // back every session in it.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    if (oConn.ExecuteSQL(strSQL.ToString()) == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;

                    }
                    else
                    {
                        //Roll Back 
                        oConn.RollBackTransaction(true);
                        // GenerateScript11 maps DB_Unsuccessful to Db_Error and stops building the
                        // script.
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    // This branch writes into sUCPSetupScripts, which GenerateScript11 has already
                    // started with the USE and TRY/TRANSACTION header, so the session SQL runs
                    // inside that transaction.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    // The header stamps local time in 12-hour form with an AM/PM marker.
                    sUCPSetupScripts.AppendLine("/******CFIX Script Date: " + DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine("print 'Insert Session details start.'");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("print 'Insert Session details successfull.'");
                }
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                // The exception is logged, rolled back on the accessor created above and rethrown,
                // so GenerateScript11's own catch also logs it and rolls back.
                logobj.writelog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in DB_Insert_CFIX_SessionDetails: " + ex.ToString());
                //Roll Back 
                oConn.RollBackTransaction(true);
                throw ex;
            }
        }

        /// <summary>
        /// Returns the value as text for a single-quoted SQL string literal
        /// </summary>
        private static string SqlLiteralText(object _value)
        {
            // Convert.ToString turns DBNull into an empty string, and doubling each single quote
            // keeps the value inside its literal: it's becomes it''s.
            return (Convert.ToString(_value) ?? "").Replace("'", "''");
        }


        #endregion
    }

}
