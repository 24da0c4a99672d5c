/*
 * Implements the auto-process service operations on top of DB_Helper: each call creates its own
 * DB_Helper, runs one or more queries, and maps the returned DataTable rows onto data-contract
 * arrays through the ToList extension. Most calls also open a MyLog keyed by login and a log name.
 * The queue, token, metadata and auto-process-data reads return null for both a null table and an
 * empty one, and they turn any failure into a FaultException carrying only the innermost
 * exception's message. processToken reads a token's status, runs a stored procedure, then
 * optionally re-reads the status and sends a callback notification when it changed. The class has
 * no fields, so nothing is shared between calls.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.AutoProcess.DB_Provider;
using PelroRio.Services.AutoProcess.ServiceContract;
using System.Linq;
using System.Data;
using DCLOSVC = PelroRio.Services.AutoProcess.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.AutoProcess.Common;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.AutoProcess.Service
{
    /// <summary>
    /// The IAutoprocess members here are implemented explicitly, so they are reachable only through
    /// the interface type. The last three methods are ordinary public members.
    /// </summary>
    public class Autoprocess : IAutoprocess
    {

        #region ------Methodology Starts Here--------
        /// <summary>
        /// Callers must check for null here, because a null table and a table with zero rows both
        /// produce null rather than an empty array.
        /// </summary>
        DCLOSVC.QueueDetail[] IAutoprocess.GetQueueDetail(string queuename, string workflowType)
        {
            DB_Helper objHelper = new DB_Helper();
            DataTable dt = null;
            try
            {
                dt = objHelper.getQueueDetail(queuename, workflowType);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCLOSVC.QueueDetail>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to the innermost exception,
                // and only that message reaches the client as the fault. This method writes no
                // log, so the stack trace is not recorded anywhere.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Follows the same null-on-empty and FaultException pattern as GetQueueDetail, but is
        /// keyed by the current queue id.
        /// </summary>
        DCLOSVC.TokenDetails[] IAutoprocess.getTradeTokenDetails(string currentQId, string workflowType)
        {
            DB_Helper objHelper = new DB_Helper();
            DataTable dt = null;
            try
            {
                dt = objHelper.getTradeTokenDetails(currentQId, workflowType);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DCLOSVC.TokenDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DCLOSVC.ProcessMetaData[] IAutoprocess.GetAutoProcessMetaData(string loginID, string strBatchRunAt)
        {
            DataTable dtAutoProcessStatus = null;
            DB_Helper objHelper = new DB_Helper();
            // The log name is the fixed "DEFAULT" because this operation has no workflow name to
            // name the log after.
            MyLog mylog; mylog = new MyLog(loginID, "DEFAULT");
            try
            {
                // This begin marker pairs with the end marker in the finally block, so the end
                // marker is written whether the method returns or throws.
                mylog.logObj.WriteMethodBeginDebugSymbol();
                dtAutoProcessStatus = objHelper.DB_GetAutoProcessMetaData(loginID,strBatchRunAt);

                if (dtAutoProcessStatus != null)
                {
                    if (dtAutoProcessStatus.Rows.Count > 0)
                    {
                        mylog.logObj.WriteLog(Core_Log.LogType.Info_Log, "GetAutoProcessMetaData contains records:->" + dtAutoProcessStatus.Rows.Count.ToString());
                        return dtAutoProcessStatus.ToList<DCLOSVC.ProcessMetaData>().ToArray();
                    }
                    else
                    {
                        // Null is the only result the caller gets when there is no metadata. The
                        // closing of the batch mentioned in the log text is not performed in this
                        // method.
                        mylog.logObj.WriteLog(Core_Log.LogType.Info_Log, "GetAutoProcessMetaData DOES NOT CONTAINS RECORDS, autoprocess batch will be closed.");
                        return null;
                    }
                }
                else
                {
                    mylog.logObj.WriteLog(Core_Log.LogType.Info_Log, "GetAutoProcessMetaData DOES NOT CONTAINS RECORDS, autoprocess batch will be closed.");
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack, is logged before wrapping, because
                // the fault sent to the client keeps only the base message.
                mylog.logObj.WriteLog(Core_Log.LogType.Error_log, ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                mylog.logObj.WriteMethodEndDebugSymbol();
            }
        }
        DCLOSVC.TokenDetails[] IAutoprocess.GetAutoProcessData(string queueID, string loginID, string workflowQname)
        {
            DataTable dt = null;
            DB_Helper objHelper = new DB_Helper();
            // workflowQname only names the log, with spaces removed, e.g. " Trade Finance Q "
            // becomes "TradeFinanceQ". This line runs before the try block, so a null
            // workflowQname escapes as a plain NullReferenceException rather than as a
            // FaultException.
            MyLog mylog; mylog = new MyLog(loginID, workflowQname.Trim().Replace(" ", ""));
            try
            {
                mylog.writeMethodEntry(true);
                // Only the queue id and login are passed to the query; the workflow name is not
                // used for the query.
                dt = objHelper.DB_GetAutoProcessData(queueID, loginID);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        mylog.writelog(Core_Log.LogType.Info_Log, "GetAutoProcessData contains records:->" + dt.Rows.Count.ToString());
                        return dt.ToList<DCLOSVC.TokenDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                mylog.writelog(Core_Log.LogType.Error_log, ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                mylog.writeMethodExit(true);
            }
        }

        /// <summary>
        /// The sequence is: read the status before ("RuleCheck"), run the stored procedure named by
        /// spName, then, if enabled, read the status after and notify. The returned string is the
        /// procedure's message, unchanged.
        /// </summary>
        string IAutoprocess.processToken(string spName, string tokenId, string loginID, string workflowQname)
        {
            MyLog mylog; mylog = new MyLog(loginID, workflowQname.Trim().Replace(" ",""));
            DB_Helper objHelper = new DB_Helper();
            string strMsg;
            DataTable dtStatusBefore, dtStatusAfter;
            int intStatusBefore = 0;
            int intStatusAfter = 0;
            string strStatusBefore = null;
            string strStatusAfter = null;
            string strError = string.Empty;
            string strNotifyTo = null;
            string strNotifyQueue = null;
            string strNotifyDetail = null;
            // The skip flags default to "N", so if no after-row is read they do not block a
            // notification by themselves. The zero status after still blocks it.
            string strSkipAlertYN = "N";
            string strSkipNotifyYN = "N";
            try
            {
                mylog.writelog(Core_Log.LogType.Info_Log, "Start:- processToken DB:[T]-" + tokenId + ":[Login]-" + loginID);

                #region ProcessToken
                // Column 0 holds the numeric status and column 1 its text. With no rows,
                // intStatusBefore stays 0. strError is filled by reference but is not inspected
                // afterwards in this method.
                dtStatusBefore = objHelper.executeQueue(tokenId, false, ref strError, "RuleCheck");
                if (dtStatusBefore != null && dtStatusBefore.Rows.Count > 0)
                {
                    intStatusBefore = Convert.ToInt32(dtStatusBefore.Rows[0].ItemArray[0]);
                    strStatusBefore = dtStatusBefore.Rows[0].ItemArray[1].ToString();
                }

                strMsg = objHelper.processToken(spName, tokenId, loginID);

                // When this configuration flag is false, the method does no after-check and sends
                // no notification; it only logs and returns the message.
                if (mylog.isConfigTrueOrFalse("WF_StatusAlertEnable", 0) == true)
                {
                    // strError is cleared so that the second query starts from an empty error
                    // string rather than one left over from the before-check.
                    strError = string.Empty;
                    dtStatusAfter = objHelper.executeQueueAfter(tokenId, loginID, false, ref strError, "RuleCheck");
                    if (dtStatusAfter != null && dtStatusAfter.Rows.Count > 0)
                    {
                        // Columns 0, 1 and 4 through 8 are read; columns 2 and 3 are not used
                        // here. strNotifyTo becomes non-null only when this after-row is read.
                        intStatusAfter = Convert.ToInt32(dtStatusAfter.Rows[0].ItemArray[0]);
                        strStatusAfter = dtStatusAfter.Rows[0].ItemArray[1].ToString();
                        strNotifyTo = dtStatusAfter.Rows[0].ItemArray[4].ToString();
                        strNotifyQueue = dtStatusAfter.Rows[0].ItemArray[5].ToString();
                        strNotifyDetail = dtStatusAfter.Rows[0].ItemArray[6].ToString();
                        strSkipAlertYN = dtStatusAfter.Rows[0].ItemArray[7].ToString();
                        strSkipNotifyYN = dtStatusAfter.Rows[0].ItemArray[8].ToString();
                    }

                    // A notification is sent only when all of these hold: the status after is
                    // nonzero, a recipient was read, neither skip flag equals "Y" (the comparison
                    // ignores case), and the status changed. Example: before 3, after 5, flags "N"
                    // and "n" gives a notification; if the skip-alert flag is "y", it is skipped.
                    if (intStatusAfter != 0 && strNotifyTo != null
                        && string.Compare(strSkipAlertYN, "Y", true) != 0
                        && string.Compare(strSkipNotifyYN, "Y", true) != 0
                        && intStatusBefore != intStatusAfter)
                    {
                        mylog.writelog(Core_Log.LogType.Info_Log, " before NotifyClient");
                        // The sender is passed as "System" and the source tag as "rulecheck". The
                        // logger is handed over so that NotifyClient writes into the same log.
                        WSWFCallBackClientProvider.NotifyClient(strNotifyTo, "System", strStatusBefore, strStatusAfter, "rulecheck", strNotifyQueue, tokenId, strNotifyDetail, mylog);
                        mylog.writelog(Core_Log.LogType.Info_Log, " after NotifyClient");
                    }
                }

                mylog.writelog(Core_Log.LogType.Info_Log, "Message generated successfully:->" + strMsg);
                mylog.writelog(Core_Log.LogType.Info_Log, "End:- processToken DB:[T]-" + tokenId + ":[Login]-" + loginID);
                return strMsg;
                #endregion
            }
            catch (Exception ex)
            {
                mylog.writelog(Core_Log.LogType.Error_log, ex.ToString());
                // A failure in the after-check or in NotifyClient also ends up here. The caller
                // then receives a fault even though the stored procedure has already run.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCLOSVC.ButtonIds[] getQueueBackGroundActionButtonIds(string queueid, string loginid, string workflowQname)
        {
            MyLog mylog; mylog = new MyLog(loginid, workflowQname.Trim().Replace(" ", ""));
            DB_Helper objHelper = new DB_Helper();
            try
            {
                mylog.writeMethodEntry(false);
                
                #region Fetching Configurations data[Selected Columns]
                // The helper's result goes straight into ToList with no null check on the table.
                // Unlike the interface methods, the array is returned as-is, with no substitution
                // of null.
                var lstbuttondata = (objHelper.getQueueBackgroundActionButtonIds(queueid))
                    .ToList<DCLOSVC.ButtonIds>().ToArray();
                #endregion

                if (lstbuttondata != null && lstbuttondata.Length > 0)
                {
                    mylog.writelog(Core_Log.LogType.Info_Log, " getQueueBackGroundActionButtonIds db has records:" + lstbuttondata.Length.ToString());
                }

                return lstbuttondata;
            }
            catch (Exception ex)
            {
                mylog.writelog(Core_Log.LogType.Error_log, ex.ToString());
                // This rethrows the original exception object instead of wrapping it in a
                // FaultException, unlike the explicitly implemented operations.
                throw ex;
            }
            finally
            {
                // The exit marker uses the same false argument as the entry call, and sits in
                // finally so it runs on both the return path and the throw path.
                mylog.writeMethodExit(false);
            }
        }

        /// <summary>
        /// Fetches the execution parameters of one button for a token and entity. The row count is
        /// logged from resultData.Length, so this assumes the conversion produced an array.
        /// </summary>
        public DCLOSVC.ExeParam[] getModeButtonDetails_queueBackGroundActions(string tokenid, string entityid, long buttonid, string loginid, string workflowQname)
        {
            MyLog mylog; mylog = new MyLog(loginid, workflowQname.Trim().Replace(" ", ""));
            DB_Helper objHelper = new DB_Helper();
            try
            {
                mylog.writelog(Core_Log.LogType.Info_Log, "Start Button Exe details db function for [Button]:-" + buttonid.ToString() + ",[Login]" + loginid);

                #region Fetching Configurations data[Selected Columns]
                var resultData = (objHelper.getModeButtonExeDetails(tokenid, entityid, buttonid, loginid))
                    .ToList<DCLOSVC.ExeParam>().ToArray();
                #endregion
                mylog.writelog(Core_Log.LogType.Info_Log, "Total rows returned:" + resultData.Length.ToString());
                mylog.writelog(Core_Log.LogType.Info_Log, "End Button Exe details db function for [Button]:-" + buttonid.ToString() + ",[Login]" + loginid);
                return resultData;
            }
            catch (Exception ex)
            {
                mylog.writelog(Core_Log.LogType.Error_log, ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// This insert is gated by a configuration flag; when the flag is false, nothing is
        /// inserted, nothing is logged and no error is raised. executedBy also serves as the log
        /// login, and buttonid is a string here, whereas the other button methods take a long.
        /// </summary>
        public void insertActionExecutionTrail(string tokenid, string queueid, string buttonid,
            DateTime executedat, string executedBy,
            string successful_YN,string workflowQname)
        {
            MyLog mylog; mylog = new MyLog(executedBy, workflowQname.Trim().Replace(" ", ""));
            DB_Helper objHelper = new DB_Helper();
            try
            {
                if (mylog.isConfigTrueOrFalse("WF_AUTPRC_InsertQBAExecutionTrail", 0) == true)
                {
                    mylog.writelog(Core_Log.LogType.Info_Log, "Start db insertActionExecutionTrail for [T]:" + tokenid + ",[Q]:" + queueid + ",[Button]:" + buttonid
                    + ",[successful_YN]" + successful_YN);
                    objHelper.insertActionExecutionTrail(tokenid, queueid, buttonid,
                         executedat, executedBy,
                         successful_YN);
                    mylog.writelog(Core_Log.LogType.Info_Log, "End db insertActionExecutionTrail for [T]:" + tokenid + ",[Q]:" + queueid + ",[Button]:" + buttonid
                        + ",[successful_YN]" + successful_YN);
                }
            }
            catch (Exception ex)
            {
                mylog.writelog(Core_Log.LogType.Error_log, ex.ToString());
                throw ex;
            }
        }
        #endregion
    }
}
