/*
 * Sends a one-way ResponseAfterQueueMovement message to callback services. When the
 * EndPointsForWSWFCallback app setting is set, the message goes to every endpoint it names; when
 * the setting is missing or empty, it goes to the single endpoint the parameterless client
 * constructor takes from configuration. Both methods and all callers share the clients held in
 * static fields. A client is created on first use and replaced when found Faulted or Closed, so a
 * client created by either method is reused by the other. NotifyClient builds the message from
 * queue-movement details, while NotifyBlotterONObjectCreation forwards a message the caller has
 * already built. A failed send to one endpoint is logged and skipped; failures outside the sends
 * are rethrown.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Workflow.V47.WSWFCallback;
using PelroRio.Services.WorkflowBlotter.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PelroRio.Services.WorkflowBlotter
{
    public static class WSWFCallBackClientProvider
    {

        /// <summary>
        /// Read once, when the class is first used. Later edits to the setting have no effect on
        /// this process, and names and the client slots are sized from this first value.
        /// </summary>
        internal static string EndPointNames = System.Configuration.ConfigurationManager.AppSettings["EndPointsForWSWFCallback"];
        /// <summary>
        /// A null setting becomes an empty string so that Split cannot throw. Empty entries are
        /// kept: "A|B" gives two names and two slots, while "A||B" gives three with an empty middle
        /// name. When the setting is unset, names holds one empty string, but both methods then
        /// take the default branch and never read it.
        /// </summary>
        internal static string[] names = (EndPointNames ?? string.Empty).Split('|');
        /// <summary>
        /// One client slot per name, with index i holding the client for names[i]. All slots start
        /// null and are filled by whichever method sends first.
        /// </summary>
        internal static WSWFCallbackClient[] oWSWFCallbackNotification = new WSWFCallbackClient[names.Length];
        /// <summary>
        /// A single client for the default configured endpoint, used only when no endpoint list is
        /// set.
        /// </summary>
        internal static WSWFCallbackClient oWSCallBackNotification = null;
        const string messageExchangeString = "Message exchange started to callback service:->[";
        internal static void NotifyClient(string dealRefno, string LoginID, string QmNamebefore, string QmNameAfter, string buttonName, string wtm_title, string tokenid, string linkedtradeId,MyLog logobj)
        {
            
            WSWFResponseDTO ocallBackData = null;
            try
            {
                
                string userName = string.Empty;
                // LoginID travels as a one-element array. A null LoginID still gives an array of
                // length one that holds null.
                List<string> loginlist = new List<string>();
                loginlist.Add(LoginID);
                WSWFResponseDTO oCB = new WSWFResponseDTO();
                oCB.LoginID = loginlist.ToArray();
                oCB.MessageType = "RESPONSEAFTERQUEUEMOVEMENT";
                // Example: LoginID "u1", buttonName "Approve", dealRefno "D1", QmNamebefore "Q1",
                // QmNameAfter "Q2", wtm_title "T", tokenid "5" and linkedtradeId "L" give
                // "u1:Approve/ D1/  Q1 -> Q2::T::5::L". Null arguments simply become empty text.
                oCB.MessageContent = (LoginID + ":" + buttonName + "/ " + dealRefno + "/  " + QmNamebefore + " -> " + QmNameAfter + "::" + wtm_title + "::" + tokenid + "::"+ linkedtradeId);
                ocallBackData = oCB;
                // Only a null or exactly empty setting selects the default client. A
                // whitespace-only value takes the list branch and is used as an endpoint name.
                if (EndPointNames != "" && EndPointNames != null)
                {
                    // Parallel.For sends to all endpoints concurrently and returns only after
                    // every iteration finishes, so one slow endpoint delays the caller. Each
                    // iteration reads and writes only slot i. An exception thrown outside the
                    // inner try, for example while creating a client, surfaces as an
                    // AggregateException and reaches the outer catch.
                    Parallel.For(0, names.Length, (i) =>
                    {
                        // A slot is rebuilt when it is null, Faulted or Closed. In any other state
                        // (Created, Opening, Opened or Closing) the existing client is reused as
                        // it is.
                        if (oWSWFCallbackNotification[i] == null)
                        {
                            oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                            // The hash code in the log shows which client instance later sends
                            // used.
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Callback object is null, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode());
                            
                        }
                        else if (oWSWFCallbackNotification[i] != null)
                        {
                            // A faulted WCF client cannot send again. The old client is therefore
                            // passed to CloseOrAbortServiceChannel before the slot gets a new
                            // client for the same endpoint name.
                            if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Faulted)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Callback object is Faulted, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode());

                            }
                            else if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Closed)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Callback object is Closed, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode());

                            }
                        }
                        

                        // This catch keeps a failed send local to one endpoint: the error is
                        // logged, the other iterations carry on, and the caller sees no exception.
                        try
                        {
                            // These entries bracket each send and are written even when debug
                            // logging is off, because MyLog always writes Info and Error entries.
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, messageExchangeString + ocallBackData.MessageContent + "]");
                            // The operation is one-way, so the call does not wait for any reply
                            // from the callback service. A transport failure can still throw and
                            // is caught below.
                            oWSWFCallbackNotification[i].ResponseAfterQueueMovement(ocallBackData);
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Message exchange ended.");
                        }
                        catch (Exception ex)
                        {
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                        }
                    });
                }
                else
                {
                    // The parameterless constructor takes its endpoint for this contract from
                    // configuration. If configuration does not define exactly one such endpoint,
                    // construction throws and the outer catch rethrows the error.
                    if (oWSCallBackNotification == null)
                    {
                        oWSCallBackNotification = new WSWFCallbackClient ();
                        logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Callback object is null, Created for default enpoint., HC:-" + oWSCallBackNotification.GetHashCode());
                        
                    }
                    else if (oWSCallBackNotification != null)
                    {
                        // The same replacement rule as the list branch, applied to the single
                        // shared default client.
                        if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient ();
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Callback object is Faulted, Created for default enpoint., HC:-" + oWSCallBackNotification.GetHashCode());

                        }
                        else if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient ();
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Callback object is Closed, Created for default enpoint., HC:-" + oWSCallBackNotification.GetHashCode());

                        }
                    }
                    try
                    {
                        logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, messageExchangeString + ocallBackData.MessageContent + "]");
                        oWSCallBackNotification.ResponseAfterQueueMovement(ocallBackData);
                        logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Message exchange ended.");
                    }
                    catch (Exception ex)
                    {
                        logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {

                // Only the message text survives. The new plain Exception drops the original type,
                // stack trace and inner exception, and for a Parallel.For failure it carries the
                // AggregateException's message.
                throw new Exception("Error occurred in NotifyClient :" + ex.Message);
            }
        }

        /// <summary>
        /// Forwards the caller's WSWFResponseDTO to the same endpoints and shared client slots as
        /// NotifyClient, using the same create-or-replace rule. Unlike NotifyClient, it writes no
        /// Info entries around each send and no client hash codes in its debug entries.
        /// </summary>
        internal static void NotifyBlotterONObjectCreation(MyLog logobj, WSWFResponseDTO ocallBackData)
        {
            try
            {
                if (EndPointNames != "" && EndPointNames != null)
                {
                    // As in NotifyClient, each iteration owns slot i, and a failed send stays
                    // inside its own catch.
                    Parallel.For(0, names.Length, (i) =>
                    {
                        if (oWSWFCallbackNotification[i] == null)
                        {
                            oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyBlotterONObjectCreation: Callback object is null, Created for endpoint:-> " + names[i]);
                           
                        }
                        else if (oWSWFCallbackNotification[i] != null)
                        {
                            if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Faulted)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyBlotterONObjectCreation:Callback object is Faulted, Created for endpoint:-> " + names[i]);

                            }
                            else if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Closed)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyBlotterONObjectCreation:Callback object is Closed, Created for endpoint:-> " + names[i]);

                            }
                        }

                        try
                        {
                            // ocallBackData is sent exactly as given; nothing here checks or
                            // changes it.
                            oWSWFCallbackNotification[i].ResponseAfterQueueMovement(ocallBackData);
                        }
                        catch (Exception ex)
                        {
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                        }
                    });
                }
                else
                {
                    // The default-endpoint branch follows the same rules as NotifyClient's.
                    if (oWSCallBackNotification == null)
                    {
                        oWSCallBackNotification = new WSWFCallbackClient();
                        logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyBlotterONObjectCreation: Callback object is null, Created for default enpoint.");

                    }
                    else if (oWSCallBackNotification != null)
                    {
                        if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient();
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyBlotterONObjectCreation: Callback object is Faulted, Created for default enpoint.");

                        }
                        else if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient();
                            logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Debug_Log, "NotifyBlotterONObjectCreation: Callback object is Closed, Created for default enpoint.");

                        }
                    }
                    try
                    {
                        oWSCallBackNotification.ResponseAfterQueueMovement(ocallBackData);
                    }
                    catch (Exception ex)
                    {
                        logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike NotifyClient, the error is logged before it is rethrown as a plain
                // Exception carrying only the message.
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                throw new Exception("Error occurred in NotifyBlotterONObjectCreation :" + ex.Message);
            }
        }

    }
}
