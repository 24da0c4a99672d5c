/*
 * Provides per-user logging for the auto-process service and sends queue-movement notifications to
 * one or more WCF callback endpoints. MyLog builds a Logger from INI log settings and entity
 * configuration flags. It filters out debug entries unless enabled, adds a timestamp to each
 * message, and falls back to the Windows event log when writing fails. WSWFCallBackClientProvider
 * keeps callback clients in static fields shared across calls, reusing each one until it is found
 * faulted or closed. NotifyClient takes a MyLog from its caller to record progress and
 * per-endpoint errors.
 */
using System;
using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Threading.Tasks;
using System.Configuration;
using WSWFCallBack = PelroRio.Services.AutoProcess.WSWFCallback;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.LSS;
namespace PelroRio.Services.AutoProcess.Common
{
    /// <summary>
    /// One instance serves one user and workflow queue. The queue name goes either into the log
    /// file name or into each message prefix, never both.
    /// </summary>
    class MyLog
    {
        public Logger logObj;
        bool writedebuglog;
        bool appendWorkflowQnameToLogFile = false;
        string _workflowQname = string.Empty;
        public MyLog(string user, string workflowQname)
        {
            // Read for entity 0. Only True, Yes or Y in any case set the flag; with it set, user
            // u1 and queue Q give the Logger name u1_Q.
            appendWorkflowQnameToLogFile = isConfigTrueOrFalse("WF_AUTPRC_AppendWorkflowQueueInLogFileName", 0);
            _workflowQname = workflowQname;
            // Path.GetDirectoryName keeps only the folder part of ServiceLogPath, so the last path
            // segment of that INI value is dropped.
            logObj = new Logger(user + (appendWorkflowQnameToLogFile ? "_" + workflowQname : string.Empty), "AutoProcess", "AutoProcess", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
             PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

            // The comparison is exact and case-sensitive: only YES or Y turn on size control,
            // while yes or true do not.
            if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y"))
            {
                // A non-numeric size makes Convert.ToInt32 throw, and that exception escapes the
                // constructor. 1024 is the default passed to Read.
                logObj.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
            }
            // Gates every entry type except error, warning and info in writelog. It is read once
            // here, so a configuration change needs a new MyLog.
            writedebuglog = isConfigTrueOrFalse("WF_AUTPRC_EnableQMovementInfoLogs", 0);
        }

        public void writelog(Core_Log.LogType logtype, string message)
        {
            try
            {
                // Error, warning and info entries are always written; any other type, Debug_Log
                // included, only when the debug flag is set. The timestamp uses a 12-hour clock
                // with AM/PM and milliseconds.
                if ((Core_Log.LogType.Error_log == logtype || Core_Log.LogType.Warning_Log == logtype || Core_Log.LogType.Info_Log == logtype || writedebuglog == true))
                    logObj.WriteLog(logtype, (appendWorkflowQnameToLogFile ? string.Empty : _workflowQname + "_") + message + " : " + System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss.fff tt"));
            }
            catch (Exception e)
            {
                // Failures while logging go to the event log instead of reaching the caller.
                writeErrorToEventLog(e.Message.ToString());
            }
        }
        /// <summary>
        /// GetFrame(1) is the caller's frame, so the entry names the method that called this one.
        /// The entry is Debug_Log, so it still needs the debug flag. With onlyHeartbeatEntry true
        /// it also needs AUTPRC_WriteHeartBeatEntry to be exactly YES or Y.
        /// </summary>
        public void writeMethodEntry(bool onlyHeartbeatEntry)
        {
            if (onlyHeartbeatEntry)
            {
                if (PELRORIO_INI_READER.Instance().Read("LOG", "AUTPRC_WriteHeartBeatEntry", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "AUTPRC_WriteHeartBeatEntry", "NO") == "Y")
                    writelog(Core_Log.LogType.Debug_Log, "Method '" + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name + "' Start");
            }
            else
            {
                writelog(Core_Log.LogType.Debug_Log, "Method '" + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name + "' Start");
            }

        }

        /// <summary>
        /// Mirrors writeMethodEntry with an End marker. The INI key is read again on every call,
        /// unlike the flags cached in the constructor.
        /// </summary>
        public void writeMethodExit(bool onlyHeartbeatEntry)
        {
            if (onlyHeartbeatEntry)
            {
                if (PELRORIO_INI_READER.Instance().Read("LOG", "AUTPRC_WriteHeartBeatEntry", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "AUTPRC_WriteHeartBeatEntry", "NO") == "Y")
                    writelog(Core_Log.LogType.Debug_Log, "Method '" + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name + "' End");
            }
            else
            {
                writelog(Core_Log.LogType.Debug_Log, "Method '" + new System.Diagnostics.StackTrace().GetFrame(1).GetMethod().Name + "' End");
            }

        }
        public void writeErrorToEventLog(string error)
        {
            // Uses the assembly name as log and source, with fixed event id 101 and category 1.
            // Every exception is swallowed, so this method never throws.
            try
            {
                using (System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog(System.Reflection.Assembly.GetExecutingAssembly().GetName().Name))
                {
                    eventLog.Source = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                    eventLog.WriteEntry(error, System.Diagnostics.EventLogEntryType.Error, 101, 1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns true only for True, Yes or Y, compared case-insensitively: "yes" gives true, "1"
        /// gives false. Null, empty and other text give false. A lookup exception also gives false
        /// and is written to the event log.
        /// </summary>
        internal bool isConfigTrueOrFalse(string configName, long entityId)
        {
            try
            {
                string result = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configName, entityId, "");
                if (result == null || string.IsNullOrEmpty(result))
                {
                    return false;
                }
                if (string.Compare(result, "True", true) == 0 || string.Compare(result, "Yes", true) == 0 || string.Compare(result, "Y", true) == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                writeErrorToEventLog(ex.Message);
                return false;
            }
        }
    }
    /// <summary>
    /// The clients live in static fields, so they last for the process and are shared by every
    /// caller and queue.
    /// </summary>
    public static class WSWFCallBackClientProvider
    {
        /// <summary>
        /// Static initializers run in textual order, so names and the client array are sized from
        /// this value. "A|B" yields two names and two slots. A missing setting splits into one
        /// empty name, but NotifyClient then uses the default endpoint.
        /// </summary>
        internal static string EndPointNames = ConfigurationManager.AppSettings["EndPointsForWSWFCallback"];
        internal static string[] names = (EndPointNames ?? string.Empty).Split('|');
        internal static WSWFCallBack.WSWFCallbackClient[] oWSWFCallbackNotification = new WSWFCallBack.WSWFCallbackClient[names.Length];
        /// <summary>
        /// Used only when no endpoint names are configured; it is built from the client's default
        /// endpoint configuration.
        /// </summary>
        internal static WSWFCallBack.WSWFCallbackClient oWSCallBackNotification = null;
        private const string messageExchangeString = "Message exchange started to callback service:->[";

        /// <summary>
        /// Sends one notification to every configured endpoint in parallel, or to the default
        /// endpoint when none are set. Send failures are logged per endpoint and do not stop the
        /// others.
        /// </summary>
        internal static void NotifyClient(string dealRefno, string LoginID, string QmNamebefore, string QmNameAfter, string buttonName, string wtm_title, string tokenid, string linkedtradeId, MyLog logobj)
        {
            WSWFCallBack.WSWFResponseDTO ocallBackData = null;
            try
            {
                System.Collections.Generic.List<string> loginIds = new System.Collections.Generic.List<string>();
                loginIds.Add(LoginID);
                // Login u1, button Approve, deal D1, queues Q1 to Q2, title T, token 7 and linked
                // L give 'u1:Approve/ D1/  Q1 -> Q2::T::7::L'.
                ocallBackData = new WSWFCallBack.WSWFResponseDTO()
                {
                    LoginID = loginIds.ToArray(),
                    MessageType = "RESPONSEAFTERQUEUEMOVEMENT",
                    MessageContent = LoginID + ":" + buttonName + "/ " + dealRefno + "/  " + QmNamebefore + " -> " + QmNameAfter + "::" + wtm_title + "::" + tokenid + "::" + linkedtradeId
                };

                if (EndPointNames != "" && EndPointNames != null)
                {
                    // Each index touches only its own slot of the shared array. Parallel.For
                    // returns only after every endpoint has been tried.
                    Parallel.For(0, names.Length, (int i) =>
                    {
                        // A slot is rebuilt when empty, Faulted or Closed, because a WCF channel
                        // in either state cannot send again; otherwise the existing client is
                        // reused.
                        if (oWSWFCallbackNotification[i] == null)
                        {
                            oWSWFCallbackNotification[i] = new WSWFCallBack.WSWFCallbackClient(names[i]);
                            logobj.writelog(Core_Log.LogType.Warning_Log, "Callback object is null, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode());
                        }
                        else if (oWSWFCallbackNotification[i] != null)
                        {
                            if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Faulted)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallBack.WSWFCallbackClient(names[i]);
                                logobj.writelog(Core_Log.LogType.Warning_Log, "Callback object is Faulted, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode());
                            }
                            else if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Closed)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallBack.WSWFCallbackClient(names[i]);
                                logobj.writelog(Core_Log.LogType.Warning_Log, "Callback object is Closed, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode());
                            }
                            else
                            {
                                System.Diagnostics.Debug.WriteLine(oWSWFCallbackNotification[i].State);
                            }
                        }

                        // The operation is declared one-way, so no reply message is awaited. An
                        // exception here is only logged, and the slot is checked again on the next
                        // call.
                        try
                        {
                            logobj.writelog(Core_Log.LogType.Debug_Log, messageExchangeString + ocallBackData.MessageContent + "]");
                            oWSWFCallbackNotification[i].ResponseAfterQueueMovement(ocallBackData);
                            logobj.writelog(Core_Log.LogType.Debug_Log, "Message exchange ended.");
                        }
                        catch (Exception ex)
                        {
                            logobj.writelog(Core_Log.LogType.Error_log, ex.Message);
                        }
                    });
                }
                else
                {
                    // Applies the same null, Faulted and Closed recovery to the single default
                    // client.
                    if (oWSCallBackNotification == null)
                    {
                        oWSCallBackNotification = new WSWFCallBack.WSWFCallbackClient();
                        logobj.writelog(Core_Log.LogType.Warning_Log, "Callback object is null, Created for default enpoint., HC:-" + oWSCallBackNotification.GetHashCode());
                    }
                    else if (oWSCallBackNotification != null)
                    {
                        if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallBack.WSWFCallbackClient();
                            logobj.writelog(Core_Log.LogType.Warning_Log, "Callback object is Faulted, Created for default enpoint., HC:-" + oWSCallBackNotification.GetHashCode());
                        }
                        else if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallBack.WSWFCallbackClient();
                            logobj.writelog(Core_Log.LogType.Warning_Log, "Callback object is Closed, Created for default enpoint., HC:-" + oWSCallBackNotification.GetHashCode());
                        }
                        else
                        {
                            System.Diagnostics.Debug.WriteLine(oWSCallBackNotification.State);
                        }
                    }

                    try
                    {
                        logobj.writelog(Core_Log.LogType.Debug_Log, messageExchangeString + ocallBackData.MessageContent + "]");
                        oWSCallBackNotification.ResponseAfterQueueMovement(ocallBackData);
                        logobj.writelog(Core_Log.LogType.Debug_Log, "Message exchange ended.");
                    }
                    catch (Exception ex)
                    {
                        logobj.writelog(Core_Log.LogType.Error_log, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing as a new Exception drops the original type and stack trace; only the
                // message text reaches the caller.
                throw new Exception("Error occurred in NotifyClient :" + ex.Message);
            }
        }

    }
}
