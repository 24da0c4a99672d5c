/*
 * Takes inbound FIX messages from a QuickFix session and records them in the equity database in
 * one of two ways. For the "EQ" asset, execution reports (35=8) and order cancel rejects (35=9)
 * are written to a staging table. ExecutionReportParser's single background task then drains that
 * table row by row, saving each report, issuing the staging delete and triggering the email and
 * downstream calls. Every other message has its request ID, product and schedule pulled out and is
 * handed to the thread pool. There the private overload maps the FIX message type to an internal
 * name and runs the matching database update. The two routes share only the staging table, so
 * staged reports wait there until the task started by saveExecutionReport reads them.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DataContracts;
using PelroRio.Services.Helper;
using System;
using System.Text;
using System.Threading;
using System.Linq;
using System.Threading.Tasks;

namespace PelroRio.Services.FIX
{
    /// <summary>
    /// Handles processing of FIX EQC responses and updates the database accordingly.
    /// Encapsulates all logic for response parsing, DB update, and retry logic.
    /// </summary>
    internal class EQCFIXResponseHandler
    {
        /// <summary>
        /// Runs on a thread-pool thread queued by the public overload. It returns false when the
        /// type code is unmapped or an exception escapes, and true otherwise, because the result is
        /// overwritten after the second switch regardless of what the individual update returned.
        /// </summary>
        private bool ProcessFIXEQCResponse(string ResponseMesage, string scheduleData, string RFQIDs, string Product, string QFixMessageType)
        {
            bool reponseResult = false;
            DB.DBEQCRFS objDB;
            string InternalFIXMsgtype = "";

            string LogMessage = string.Empty;
            // Each call builds its own logger, and every use of it in this method is guarded by a
            // null check.
            Logger loggerCls = GlobalInternalStaticMethods.InitializeLogger("FIXEQC", "SYSTEM", false);
            try
            {
                loggerCls.WriteMethodBeginDebugSymbol();

                // Maps the FIX MsgType (tag 35) code to an internal name. Codes not listed, for
                // example "0", become null, so the method returns false at the check below. "3"
                // maps to REJECT, which the second switch has no case for, so it lands in that
                // switch's default and is only logged.
                switch (QFixMessageType)
                {
                    case "S":
                        InternalFIXMsgtype = "QUOTE";
                        break;
                    case "8":
                        InternalFIXMsgtype = "EXECUTION_REPORT";
                        break;
                    case "9":
                        InternalFIXMsgtype = "ORDER_CANCEL_REJECT";
                        break;
                    case "3":
                        InternalFIXMsgtype = "REJECT";
                        break;
                    case "AG":
                        InternalFIXMsgtype = "QUOTE_REJECT";
                        break;
                    case "AI":
                        InternalFIXMsgtype = "SUITAIBILITY_RESPONSE";
                        break;
                    case "D":
                        InternalFIXMsgtype = "ORDER_REQUEST";
                        break;
                    default:
                        InternalFIXMsgtype = null;
                        if (loggerCls != null) loggerCls.LogDebugMessage("In default case : Unspported Msg type");
                        break;
                }

                // Created before the null check, so an unmapped type still constructs the DB
                // object before returning false.
                objDB = new DB.DBEQCRFS(loggerCls);

                if (string.IsNullOrEmpty(InternalFIXMsgtype))
                    return false;

                switch (InternalFIXMsgtype.ToUpper())
                {
                    case "QUOTE":
                        {
                            // Retries only when the update throws; a call that returns false still
                            // leaves the loop at the break. With RetryForTCPandDBFailureCount 3
                            // and a 2-second interval, three throwing attempts mean three 2000 ms
                            // sleeps, including one after the last attempt. A count of 0 or less
                            // skips the update entirely.
                            int retryCount = 0;
                            while (retryCount < GlobalInternalStaticMethods.RetryForTCPandDBFailureCount)
                            {
                                try
                                {
                                    // The upper-cased internal name is passed in both of the last
                                    // two parameters.
                                    reponseResult = objDB.UpdateEQCRFQResponseDetails(ResponseMesage, scheduleData, RFQIDs, Product, InternalFIXMsgtype.ToUpper(), InternalFIXMsgtype.ToUpper());
                                    if (loggerCls != null)
                                        loggerCls.LogInformationMessage("Quote " + (reponseResult ? "update successful " : "update failed ") + " for RFQ ID: " + RFQIDs);
                                    break;
                                }
                                catch (Exception ex1)
                                {
                                    retryCount++;

                                    if (loggerCls != null)
                                    {
                                        loggerCls.LogErrorMessage("Quote update failed for RFQ ID: " + RFQIDs + ". Retry count: " + retryCount + ". Sleep: " + (GlobalInternalStaticMethods.RetryLogic_SleepIntervalinSeconds * 1000));
                                    }

                                    if(loggerCls != null)
                                        loggerCls.LogErrorMessage("UpdateEQCRFQResponseDetails error: " + ex1.GetBaseException().Message);
                                    Thread.Sleep(GlobalInternalStaticMethods.RetryLogic_SleepIntervalinSeconds * 1000);
                                }
                            }
                            // Runs after the retry loop whatever its outcome, including when every
                            // attempt threw. A publish failure is logged and does not change the
                            // result.
                            try
                            {
                                GlobalInternalStaticMethods.PublishEQPrice(RFQIDs);
                            }
                            catch (Exception ex2)
                            {
                                if (loggerCls != null)
                                    loggerCls.LogErrorMessage("PublishEQPrice error: " + ex2.GetBaseException().Message);
                            }
                        }
                        break;
                    case "ORDER_CANCEL_REJECT":
                        reponseResult = objDB.UpdateEQCRFQResponseDetails(ResponseMesage, scheduleData, RFQIDs, Product, InternalFIXMsgtype.ToUpper(), InternalFIXMsgtype.ToUpper());
                        if (loggerCls != null)
                            loggerCls.LogInformationMessage("Order cancel reject " + (reponseResult ? "update successful " : "update failed ") + " for RFQ ID: " + RFQIDs);
                        break;
                    case "QUOTE_REJECT":
                        // Quote rejects pass empty strings for the schedule and product instead of
                        // the values extracted from the message.
                        reponseResult = objDB.UpdateEQCRFQResponseDetails(ResponseMesage, "", RFQIDs, "", InternalFIXMsgtype.ToUpper(), InternalFIXMsgtype.ToUpper());
                        if (loggerCls != null)
                            loggerCls.LogInformationMessage("Quote reject " + (reponseResult ? "update successful " : "update failed ") + " for RFQ ID: " + RFQIDs);
                        break;
                    case "SUITAIBILITY_RESPONSE":
                        objDB.DB_Update_Suitaibility_Response(ResponseMesage, InternalFIXMsgtype.ToUpper());
                        break;
                    case "ORDER_REQUEST":
                        // The return value of the suitability update is fed straight into
                        // ProcessNewOrderSingle, so the order is handled only after that DB call
                        // finishes. An exception from either call reaches the outer catch.
                        GlobalInternalStaticMethods.ProcessNewOrderSingle(objDB.DB_Update_Suitaibility_Response(ResponseMesage, InternalFIXMsgtype.ToUpper()), loggerCls);
                        break;
                    // Execution reports have no DB action here. They reach this case only for a
                    // non-"EQ" asset, since "EQ" execution reports are staged by the public
                    // overload and never queued.
                    case "EXECUTION_REPORT":
                        break;
                    default:
                        if (loggerCls != null)
                            loggerCls.LogDebugMessage("Not Supported message type " + InternalFIXMsgtype.ToUpper());
                        break;
                }
                reponseResult = true;
            }
            catch (System.Exception e)
            {
                if (loggerCls != null) loggerCls.LogErrorMessage(e.GetBaseException().Message);
                reponseResult = false;

            }
            finally
            {
                if (loggerCls != null)
                    loggerCls.WriteMethodEndDebugSymbol();
            }
            return reponseResult;
        }
        /// <summary>
        /// Entry point for a received QuickFix message. The EncodedText field, when present, is the
        /// response body; otherwise it stays empty. A debug trace is built in stringBuilderInfo as
        /// fields are read. Any exception, for example from reading header fields, is logged
        /// through MsgLogger and swallowed, so the caller never sees a failure.
        /// </summary>
        internal void ProcessFIXEQCResponse(QuickFix.Message value, QuickFix.SessionID session, string responseAsset, Logger MsgLogger)
        {
            string InternalFIXSchedule;
            string InternalFIXResponseRFQID;
            string InternalFIXResponseProduct;

            string JFIXResponse = string.Empty;

            StringBuilder stringBuilderInfo = new StringBuilder();
            try
            {
                if (value.IsSetField(new QuickFix.Fields.EncodedText()))
                {
                    JFIXResponse = value.GetField(new QuickFix.Fields.EncodedText()).getValue();
                    stringBuilderInfo.Append("QuickFix.Fields.EncodedText: ").AppendLine(JFIXResponse);
                }

                stringBuilderInfo.Append("35=").AppendLine(value.Header.GetString(QuickFix.Fields.Tags.MsgType));

                // Only the exact string "EQ" (case-sensitive Equals) takes the staging route. For
                // any other asset, 8 and 9 fall through to the thread-pool path below.
                if (responseAsset.Equals("EQ"))
                {
                    if (value.Header.GetString(QuickFix.Fields.Tags.MsgType).Equals("8") || value.Header.GetString(QuickFix.Fields.Tags.MsgType).Equals("9"))
                    {
                        // Fields absent from the message are left unset in the struct, except
                        // ScheduleXML, which is set to an empty string. ID is always 1 on this
                        // path.
                        DataContracts.MessageQueueStructs oMessageQueueStructs = new DataContracts.MessageQueueStructs();

                        oMessageQueueStructs.ID = 1;

                        oMessageQueueStructs.UpdateXML = JFIXResponse;

                        if (value.IsSetField(new QuickFix.Fields.ClOrdID()))
                        {
                            oMessageQueueStructs.FixMessageID = value.GetField(new QuickFix.Fields.ClOrdID()).getValue();
                        }

                        if (value.IsSetField(new QuickFix.Fields.Text()))
                        {
                            oMessageQueueStructs.FixMode = value.GetField(new QuickFix.Fields.Text()).getValue();
                        }

                        if (value.IsSetField(new QuickFix.Fields.ExecType()))
                        {
                            // ExecType is a char field in QuickFix, so ToString yields a
                            // one-character string.
                            oMessageQueueStructs.ExecType = value.GetField(new QuickFix.Fields.ExecType()).getValue().ToString();
                        }

                        if (value.IsSetField(new QuickFix.Fields.EncodedSecurityDesc()))
                        {
                            oMessageQueueStructs.ScheduleXML = value.GetField(new QuickFix.Fields.EncodedSecurityDesc()).getValue();
                        }
                        else 
                        {
                            oMessageQueueStructs.ScheduleXML = string.Empty;
                        }

                        stringBuilderInfo.Append("QuickFix.Fields.ClOrdID: ").AppendLine(oMessageQueueStructs.FixMessageID);
                        stringBuilderInfo.Append("QuickFix.Fields.Text: ").AppendLine(oMessageQueueStructs.FixMode);
                        stringBuilderInfo.Append("QuickFix.Fields.ExecType: ").AppendLine(oMessageQueueStructs.ExecType);
                        stringBuilderInfo.Append("QuickFix.Fields.EncodedSecurityDesc: ").AppendLine(oMessageQueueStructs.ScheduleXML);

                        MsgLogger.LogDebugMessage(stringBuilderInfo.ToString());

                        DB.DBEQCRFS objDB = new DB.DBEQCRFS(MsgLogger);

                        MsgLogger.LogDebugMessage("Staging table for execution report started.");
                        // Returns right after staging. The report reaches the response tables
                        // later, through the ExecutionReportParser task, not on this call.
                        objDB.DB_Insert_FIXExecutionReportStage(oMessageQueueStructs);
                        MsgLogger.LogDebugMessage("Staging table for execution report completed.");
                        return;
                    }
                }

                InternalFIXResponseRFQID = string.Empty;
                InternalFIXResponseProduct = string.Empty;
                string InternalFIXResponseMessage = string.Empty;
                InternalFIXSchedule = string.Empty;

                // Cancel rejects (35=9) carry the originating ClOrdID, which is used as the RFQ
                // ID. All other types use QuoteReqID, with SecurityDesc as product and
                // EncodedSecurityDesc as schedule. For 9, product and schedule stay empty.
                if (value.Header.GetString(QuickFix.Fields.Tags.MsgType) == "9")
                {
                    if (value.IsSetField(new QuickFix.Fields.ClOrdID()))
                    {
                        InternalFIXResponseRFQID = Convert.ToString(value.GetField(new QuickFix.Fields.ClOrdID()).getValue());
                    }
                }
                else
                {
                    if (value.IsSetField(new QuickFix.Fields.QuoteReqID()))
                    {
                        InternalFIXResponseRFQID = Convert.ToString(value.GetField(new QuickFix.Fields.QuoteReqID()).getValue());
                    }
                    if (value.IsSetField(new QuickFix.Fields.SecurityDesc()))
                    {
                        InternalFIXResponseProduct = Convert.ToString(value.GetField(new QuickFix.Fields.SecurityDesc()).getValue());
                    }
                    if (value.IsSetField(new QuickFix.Fields.EncodedSecurityDesc()))
                    {
                        InternalFIXSchedule = Convert.ToString(value.GetField(new QuickFix.Fields.EncodedSecurityDesc()).getValue()); ;
                    }
                }

                if (value.Header.GetString(QuickFix.Fields.Tags.MsgType) == "9")
                {
                    stringBuilderInfo.Append("QuickFix.Fields.ClOrdID: ").AppendLine(InternalFIXResponseRFQID);
                }
                else
                {
                    stringBuilderInfo.Append("QuickFix.Fields.QuoteReqID: ").AppendLine(InternalFIXResponseRFQID);
                }
                stringBuilderInfo.Append("QuickFix.Fields.SecurityDesc: ").AppendLine(InternalFIXResponseProduct);
                stringBuilderInfo.Append("QuickFix.Fields.EncodedSecurityDesc: ").AppendLine(InternalFIXSchedule);

                MsgLogger.LogDebugMessage(stringBuilderInfo.ToString());

                // This changes the limit for the whole process's thread pool and is reapplied on
                // every message that reaches this point. Its boolean result is ignored.
                ThreadPool.SetMaxThreads(500, 500);
                try
                {
                    // The lambda captures the message and the extracted strings, and it reads
                    // MsgType again on the pool thread. The boolean returned by the private
                    // overload is discarded. QueueUserWorkItem returns true once the item is
                    // queued, so the "updated successfully" log means queued, not written.
                    if (ThreadPool.QueueUserWorkItem(o => ProcessFIXEQCResponse(JFIXResponse, InternalFIXSchedule, InternalFIXResponseRFQID, InternalFIXResponseProduct, value.Header.GetString(QuickFix.Fields.Tags.MsgType))))
                        MsgLogger.LogDebugMessage("Response Updated successfully into DB for RFQID : " + InternalFIXResponseRFQID);
                    else
                        MsgLogger.LogDebugMessage("Issue while updating response for RFQID   : " + InternalFIXResponseRFQID);
                }
                catch (NotSupportedException nse)
                {
                    // Only NotSupportedException from queueing is handled here with its own log
                    // line; other exceptions go to the outer catch.
                    if (MsgLogger != null)
                        MsgLogger.LogErrorMessage("ProcessFIXEQCResponse thread queue failed. Exception: " + nse.GetBaseException().Message);
                }

            }
            catch (System.Exception e)
            {
                if (MsgLogger != null) MsgLogger.LogErrorMessage(e.GetBaseException().Message);
            }
        }
    }

     /// <summary>
     /// Keeps at most one background task draining the execution report staging table, starting a
     /// new one whenever the previous task has ended.
     /// </summary>
     internal static class ExecutionReportParser
     {
        /// <summary>
        /// Guards T_FIX so concurrent callers cannot both see a finished task and start two
        /// replacements.
        /// </summary>
        private static readonly object lockTask = new object();
        private static Task T_FIX;
        internal static void saveExecutionReport(Logger oLogger)
        {
            lock (lockTask)
            {
                // IsCompleted is also true for canceled and faulted tasks, so any finished task,
                // like a null T_FIX on the first call, leads to a restart. A task still running is
                // left alone.
                if (T_FIX == null || T_FIX.IsCanceled || T_FIX.IsFaulted || T_FIX.IsCompleted)
                {
                    try
                    {
                        if (oLogger != null) oLogger.LogDebugMessage("Execution report parser down. Trying to reconnect again.");
                        // Dispose errors are swallowed by the empty catch. The finally still
                        // creates and starts the replacement task, so a restart happens even if
                        // disposal fails.
                        if (T_FIX != null) T_FIX.Dispose();
                    }
                    catch { }
                    finally
                    {
                        T_FIX = new Task(saveExecutionReportTask);
                        T_FIX.Start();
                        if (oLogger != null) oLogger.LogDebugMessage("Execution report parser connected.");
                    }
                }
            }
        }
        /// <summary>
        /// Loops until an exception ends it. Each pass fetches the staging table, processes only
        /// its first row, then either sleeps or goes straight to the next pass. Breaking out on
        /// error completes the task, which lets the next saveExecutionReport call start a fresh
        /// one.
        /// </summary>
        private static void saveExecutionReportTask()
        {
            DB.DBEQCRFS objDB = null;
            bool stagingFlag;

            Logger oLogger = null;

            try
            {
                oLogger = GlobalInternalStaticMethods.InitializeLogger("FIXEQC", "SYSTEM", false);
                objDB = new DB.DBEQCRFS(oLogger);
                // The setting is in seconds; for example, 5 gives a 5000 ms sleep between polls.
                int saveExecReportWaitTimeinMS = GlobalInternalStaticMethods.EQC_ExecutionReportStagingWaitTimeInSeconds * 1000;
                oLogger.LogInformationMessage(string.Format("Execution Report task wait time 'EQC_ExecutionReportStagingWaitTimeInSeconds' = {0} ", saveExecReportWaitTimeinMS.ToString()));

                while (true)
                {
                    try
                    {
                        System.Data.DataTable dtStage = null;
                        stagingFlag = false;
                        int totalRows = 0;

                        dtStage = objDB.DB_Fetch_FIXEQCExecutionReportStage();

                        // Only row 0 is processed per pass. TotalRows comes from that row and
                        // tells the loop whether more rows are waiting.
                        if (dtStage.Rows.Count > 0)
                        {
                            DataContracts.MessageQueueStructs oMessageQueueStructs = new DataContracts.MessageQueueStructs();

                            oMessageQueueStructs.ID = Convert.ToInt32(dtStage.Rows[0]["ID"]);
                            oMessageQueueStructs.UpdateXML = dtStage.Rows[0]["UpdateXML"].ToString();
                            oMessageQueueStructs.FixMessageID = dtStage.Rows[0]["FixMessageID"].ToString();
                            oMessageQueueStructs.FixMode = dtStage.Rows[0]["FixMessageType"].ToString();
                            oMessageQueueStructs.ScheduleXML = dtStage.Rows[0]["ScheduleXML"].ToString();
                            oMessageQueueStructs.ExecType = dtStage.Rows[0]["ExecType"].ToString();
                            totalRows = Convert.ToInt32(dtStage.Rows[0]["TotalRows"].ToString());
                            oLogger.LogInformationMessage(string.Format("Execution Report started for RFQID {0} and Type {1}.", oMessageQueueStructs.FixMessageID, oMessageQueueStructs.ExecType));
                            oLogger.LogDebugMessage(string.Format("Total execution records {0} found.", totalRows.ToString()));

                            // An exception from the update counts as a failed save rather than
                            // ending the loop.
                            try
                            {
                                stagingFlag = objDB.UpdateEQCRFQResponseDetails(oMessageQueueStructs.UpdateXML, oMessageQueueStructs.ScheduleXML, oMessageQueueStructs.FixMessageID, "", oMessageQueueStructs.FixMode, oMessageQueueStructs.FixMode);
                            }
                            catch (Exception)
                            {
                                stagingFlag = false;
                            }
                            if (stagingFlag)
                            {
                                oLogger.LogInformationMessage(string.Format("Execution Report saved succesfully for RFQID {0} and Type {1}", oMessageQueueStructs.FixMessageID, oMessageQueueStructs.ExecType));

                                // The delete call for this FMQS_ID runs before the email and
                                // downstream steps. An exception in those steps therefore breaks
                                // the loop after the staging delete has already been issued.
                                objDB.DB_Delete_FIXEQCExecutionReportStage(dtStage.Rows[0]["FMQS_ID"].ToString(), stagingFlag);

                                if (GlobalInternalStaticMethods.EQC_EnableSellSideOrderNotification)
                                {
                                    oLogger.LogDebugMessage(string.Format("Sell side Email insert started for RFQID {0} and Type {1}", oMessageQueueStructs.FixMessageID, oMessageQueueStructs.ExecType));
                                    if (objDB.DBInsertSellSideEmail(oMessageQueueStructs.FixMessageID, ""))
                                    {
                                        oLogger.LogInformationMessage(string.Format("Sell side email inserted successfully for RFQID {0} and Type {1}.", oMessageQueueStructs.FixMessageID, oMessageQueueStructs.ExecType));
                                    }
                                    else
                                    {
                                        oLogger.LogInformationMessage(string.Format("Sell side email insert skipped/unsuccessful for RFQID {0} and Type {1}.", oMessageQueueStructs.FixMessageID, oMessageQueueStructs.ExecType));
                                    }
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("EQC_EnableSellSideOrderNotification is disabled. Sell side email skipped.");
                                }

                                // Runs only for successful saves, after the optional email, with
                                // this row's RFQ ID, FixMode and ExecType.
                                GlobalInternalStaticMethods.ProcessExecutionReportToAvaloq(oMessageQueueStructs.FixMessageID, oMessageQueueStructs.FixMode, oMessageQueueStructs.ExecType, oLogger);
                            }
                            else
                            {
                                // Failed saves also go to the delete call, with the flag false, so
                                // this loop makes no retry of its own. What the flag changes is
                                // decided in the DB layer.
                                objDB.DB_Delete_FIXEQCExecutionReportStage(dtStage.Rows[0]["FMQS_ID"].ToString(), stagingFlag);
                                oLogger.LogDebugMessage("Execution Report saving failed for RFQID " + oMessageQueueStructs?.FixMessageID);
                            }
                        }
                        // Sleep is skipped while more than one row was pending, so a backlog is
                        // drained without waiting. An empty table leaves totalRows at 0 and
                        // sleeps. For example, TotalRows 4 runs the next pass at once, while
                        // TotalRows 1 waits the full interval.
                        if (totalRows <= 1)
                            Thread.Sleep(saveExecReportWaitTimeinMS);
                    }
                    catch (Exception ex)
                    { 
                        // Any error in a pass, such as a failed fetch, ends the loop instead of
                        // retrying. Restarting is left to the next saveExecutionReport call.
                        oLogger.LogErrorMessage($"Error on saveExecutionReportTask: {ex.GetBaseException().Message}. Stack Trace: {ex.StackTrace}"); 
                        break;
                    }
                }
            }
            catch (Exception ex) 
            { 
                // Reached when logger or DB setup throws before the loop starts, since errors
                // inside the loop are handled by the inner catch; the task then ends.
                oLogger.LogErrorMessage("Error on saveExecutionReport. " + ex.GetBaseException().Message);
            }
            finally { 
                objDB = null;
            }
        }
    }
}
