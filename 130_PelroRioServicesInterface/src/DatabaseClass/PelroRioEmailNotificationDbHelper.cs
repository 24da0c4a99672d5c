/*
 * Runs parameterized SQL lookups and one update against the common database for the email
 * notification flow around the interface file monitor tables. Each method gets its own accessor
 * from PELRORIO_DB_FACTORY for DBN.CommonDBName and builds its SQL with table names qualified
 * through PELRORIO_DBN.Instance(). It binds the caller's message id or event name as a string IN
 * parameter and brackets its work with the logger's begin and end debug markers. The only state
 * the methods share is the Logger given to the constructor. Lookups return the first matching
 * row's value, or an empty string or a default content object when nothing matches. Every method
 * except the trade number lookup logs a failure and rethrows it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.DataContracts.EMAIL;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Interface.DatabaseClass
{

    /// <summary>
    /// Keeps no accessor between calls, so one instance can serve any number of calls in sequence.
    /// </summary>
    internal class PelroRioEmailNotificationDbHelper
    {
        #region Private Property

        private Logger logger;

        #endregion

        #region Constructor

        /// <summary>
        /// The logger is stored without a null check, and every method calls it on entry, so a null
        /// logger makes each call fail before any SQL runs.
        /// </summary>
        internal PelroRioEmailNotificationDbHelper(Logger oLogger)
        {
            logger = oLogger;
        }

        #endregion

        /// <summary>
        /// Get Event ID from database for update Email Notification execution table
        /// </summary>
        /// <param name="eventName">eventName</param>
        /// <returns>Event ID</returns>
        internal string DB_GetEmailNotificationEventIDByName(string eventName)
        {
            IFINIQDBAccess accessor = null;
            List<IDbDataParameter> parameters = null;
            StringBuilder sbSQl = new StringBuilder();
            DataTable dtresult = new DataTable();
            // Stays empty when no row matches, so an unknown event name yields "" rather than
            // null.
            String result = "";
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // If several rows share the same EventName, only the first row the query returns
                // is used.
                sbSQl.AppendLine("select EventID from " + PELRORIO_DBN.Instance().CommonDBName + "..emailnotification " + DB_Com_Methods.WNLC());
                sbSQl.AppendLine(" where EventName = @EventName ");

                parameters = new List<IDbDataParameter>();
                parameters.Add(accessor.GetINParameter("@EventName", eventName, System.Data.DbType.String));

                dtresult = accessor.GetDataTable(sbSQl.ToString(), parameters.ToArray());

                if (dtresult != null && dtresult.Rows.Count > 0)
                {
                    result = DB_Com_Methods.Get_Record_Value(dtresult.Rows[0], "EventID");
                }

                return result;
            }
            catch (Exception ex)
            {
                // Logs the full exception text, then lets the exception reach the caller.
                logger.LogErrorMessage("Error while reading event id. Error : " + ex.ToString());
                throw ex;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Get Email notification message Id from PPD (File monitor)
        /// </summary>
        /// <param name="messageId">MessageId</param>
        /// <returns>EmailNotificationContent</returns>
        internal EmailNotificationContent DB_GetEmailNotificationContentMsgId(string messageId)
        {
            var sbSQL = new StringBuilder();
            IFINIQDBAccess accessor = null;
            List<IDbDataParameter> parameters = null;
            DataTable dtResult = new DataTable();
            // Starts as a default instance, so a message id with no match returns an empty object
            // rather than null.
            EmailNotificationContent EmailNotificationDetails = new EmailNotificationContent();

            try
            {
                logger.WriteMethodBeginDebugSymbol();

                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // A monitor row survives the joins only if its template and event both exist in
                // the master tables, and a document map row exists for that template and event
                // pair. The deal in DEALSFX must also carry that map row's entity and product, and
                // a break in any link drops the row.
                sbSQL.AppendLine(" SELECT TELVODEX.FIM_Deal_No,TELVODEX.FIM_Deal_Book_ID,FIM_Leg_Deal_No,TELVODEX_Event_Code,TM.TELVODEX_Template_code ,FTDP.FTDP_Event_Description   ");
                sbSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor TELVODEX " + DB_Com_Methods.WNLC());
                sbSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Master TM " + DB_Com_Methods.WNLC() + " ON TM.TELVODEX_Template_Id = TELVODEX.FIM_Template_ID ");
                sbSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM " + DB_Com_Methods.WNLC() + " ON EM.TELVODEX_Event_Id = TELVODEX.FIM_Event_ID ");
                sbSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map FTDP " + DB_Com_Methods.WNLC());
                sbSQL.AppendLine(" ON FTDP.FTDP_Template_ID = TM.TELVODEX_Template_Id ");
                sbSQL.AppendLine(" AND  FTDP.FTDP_Event_ID = EM.TELVODEX_Event_Id ");
                // DEALSFX is named through DCDDBName although the accessor was opened for the
                // common database, so this query relies on cross-database naming on that
                // connection.
                sbSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DEALSFX DFX " + DB_Com_Methods.WNLC());
                sbSQL.AppendLine(" ON DFX.Deal_No = TELVODEX.FIM_Deal_No ");
                sbSQL.AppendLine(" AND  FTDP.FTDP_Entity_ID =  DFX.Entity_ID ");
                sbSQL.AppendLine(" AND  FTDP.FTDP_Product_ID = DFX.Product_Id ");
                // In this table, rows are matched on FIM_Misc4, not on the FIM_Misc1 column used
                // by the trade number lookup.
                sbSQL.AppendLine(" WHERE TELVODEX.FIM_Misc4 =  @msgId ");

                parameters = new List<IDbDataParameter>();
                parameters.Add(accessor.GetINParameter("@msgId", messageId, System.Data.DbType.String));
                dtResult = accessor.GetDataTable(sbSQL.ToString(), parameters.ToArray());

                if (dtResult != null && dtResult.Rows.Count > 0)
                {
                    // Converts the table to EmailNotificationContent objects and keeps only the
                    // first, even when several deals or document maps match.
                    EmailNotificationDetails = dtResult.ToList<EmailNotificationContent>()[0];
                }

                return EmailNotificationDetails;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while GetEmailNotificationContentMsgId " + ex.ToString());
                // The bare throw rethrows the caught exception after logging, so the caller
                // receives it unchanged.
                throw;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Update Email sent status 
        /// </summary>
        /// <param name="messageId">messageId</param>
        /// <returns>Update status</returns>
        internal bool DB_Update_STP_HighAck_Status(string messageId)
        {
            IFINIQDBAccess accessor = null;
            List<IDbDataParameter> parameters = null;

            StringBuilder sbSQl = new StringBuilder();
            DataTable dtresult = new DataTable();
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Updates every monitor row whose Fim_Misc4 equals the message id, not just one,
                // setting the sent flag to 'Y' and the sent time to the server's current time.
                sbSQl.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FXO_TELVODEX_Interface_File_Monitor " + DB_Com_Methods.WRLC());
                sbSQl.AppendLine(" SET FIM_Email_Sent_YN = 'Y' ,FIM_Email_Sent_At = GETDATE()");
                sbSQl.AppendLine(" where Fim_Misc4 =@msgId");

                parameters = new List<IDbDataParameter>();
                parameters.Add(accessor.GetINParameter("@msgId", messageId, System.Data.DbType.String));

                // Returns the accessor's ExecuteSQL result directly; this method adds no row count
                // check of its own.
                return accessor.ExecuteSQL(sbSQl.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while update email status in monitor table. Error : " + ex.ToString());
                throw ex;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the deal number from the active monitor row whose FIM_Misc1 matches the message
        /// id, in a monitor table chosen by interfaceType.
        /// </summary>
        internal string DB_Get_PelroRioTradeNo_ByMsgId(string messageId, string interfaceType)
        {
            DataTable result = null;
            String pelroRioTradeNo = "";
            IFINIQDBAccess accessor = null;
            List<IDbDataParameter> parameters = null;


            try
            {
                logger.WriteMethodBeginDebugSymbol();

                result = new DataTable("DataTable1");
                StringBuilder sbSQL = new StringBuilder();

                // Matching ignores case. For example, "murex" becomes MUREX and reads the same
                // file monitor table as T24, while MARGINMAN and OPENORDER each read their own
                // table.
                switch (interfaceType.ToUpper())
                {
                    case "MARGINMAN":
                        {
                            sbSQL.AppendLine(" SELECT FIM_Deal_No FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FXC_TELVODEX_Interface_MarginMan_Monitor FIM WITH(NOLOCK) WHERE FIM_Misc1 = @MessageId AND FIM_Active_YN = 'Y' ");
                        }
                        break;
                    case "OPENORDER":
                        {
                            sbSQL.AppendLine(" SELECT FIM_Deal_No FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FXC_TELVODEX_Interface_OpenOrder_Monitor FIM WITH(NOLOCK) WHERE FIM_Misc1 = @MessageId AND FIM_Active_YN = 'Y' ");
                        }
                        break;
                    case "T24":
                    case "MUREX":
                        {
                            sbSQL.AppendLine(" SELECT FIM_Deal_No FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FXC_TELVODEX_Interface_File_Monitor FIM WITH(NOLOCK) WHERE FIM_Misc1 = @MessageId AND FIM_Active_YN = 'Y' ");
                        }
                        break;
                }

                // The accessor is created only after the SQL text is built, and the same
                // @MessageId parameter serves every branch.
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameters = new List<IDbDataParameter>();
                parameters.Add(accessor.GetINParameter("@MessageId", messageId, System.Data.DbType.String));

                result = accessor.GetDataTable(sbSQL.ToString(), parameters.ToArray());
                if (result != null && result.Rows.Count > 0)
                {
                    pelroRioTradeNo = DB_Com_Methods.Get_Record_Value(result.Rows[0], "FIM_Deal_No");
                }
                else if (result != null && result.Rows.Count == 0)
                {
                    pelroRioTradeNo = "";
                }

                return pelroRioTradeNo;
            }
            catch (Exception ex)
            {
                // Here a failure is logged and not rethrown. Any error, including a null
                // interfaceType failing at ToUpper, returns the same empty string a caller gets
                // for no match.
                logger.LogErrorMessage("Error while DB_Get_PelroRioTradeNo_ByMsgId " + ex.ToString());
                return pelroRioTradeNo;
            }
            finally
            {
                accessor = null;
                parameters = null;

                logger.WriteMethodEndDebugSymbol();
            }

        }


    }
}
