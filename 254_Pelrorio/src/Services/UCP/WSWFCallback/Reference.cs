namespace PelroRio.Services.UCP.WSWFCallback {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSWFCallback.IWSWFCallback")]
    public interface IWSWFCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWSWFCallback/ResponseAfterQueueMovement")]
        void ResponseAfterQueueMovement(PelroRio.Services.UCP.WSWFCallback.WSWFResponseDTO oCallbackData);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWSWFCallback/ResponseAfterQueueMovement")]
        System.Threading.Tasks.Task ResponseAfterQueueMovementAsync(PelroRio.Services.UCP.WSWFCallback.WSWFResponseDTO oCallbackData);
    }
}

namespace PelroRio.Services.UCPCTL.Common {
    using System;
    using System.Collections.Generic;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.UCP.WSWFCallback;

    public static class WSWFCallBackClientProvider {
        internal static string EndPointNames = System.Configuration.ConfigurationManager.AppSettings["EndPointsForWSWFCallback"];
        internal static string[] names = EndPointNames == null ? new string[0] : EndPointNames.Split('|');
        internal static WSWFCallbackClient[] oWSWFCallbackNotification = new WSWFCallbackClient[names.Length];
        internal static WSWFCallbackClient oWSCallBackNotification = null;
        const string messageExchangeString = "Message exchange started to callback service:->[";
        internal static void NotifyClient(string dealRefno, string LoginID, string QmNamebefore, string QmNameAfter, string buttonName, string wtm_title, string tokenid, string linkedtradeId, New_Log LogExecution)
        {
            try
            {
                WSWFResponseDTO ocallBackData = null;

                List<string> lstLoginID = new List<string>();
                lstLoginID.Add(LoginID);

                WSWFResponseDTO callBackData = new WSWFResponseDTO()
                {
                    LoginID = lstLoginID.ToArray(),
                    MessageType = "RESPONSEAFTERQUEUEMOVEMENT",
                    MessageContent = LoginID + ":" + buttonName + "/ " + dealRefno + "/  " + QmNamebefore + " -> " + QmNameAfter + "::" + wtm_title + "::" + tokenid + "::" + linkedtradeId
                };

                ocallBackData = callBackData;

                if (EndPointNames != "" && EndPointNames != null)
                {
                    System.Threading.Tasks.Parallel.For(0, names.Length, (int i) =>
                    {
                        if (oWSWFCallbackNotification[i] == null)
                        {
                            oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                            LogExecution.debugMessage("NotifyClient: Callback object is null, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode().ToString());
                        }
                        else if (oWSWFCallbackNotification[i] != null)
                        {
                            if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Faulted)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                LogExecution.debugMessage("NotifyClient: Callback object is Faulted, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode().ToString());
                            }
                            else if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Closed)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                LogExecution.debugMessage("NotifyClient: Callback object is Closed, Created for endpoint:-> " + names[i] + ", HC:-" + oWSWFCallbackNotification[i].GetHashCode().ToString());
                            }
                        }
                        try
                        {
                            LogExecution.debugMessage(messageExchangeString + ocallBackData.MessageContent + "]");
                            oWSWFCallbackNotification[i].ResponseAfterQueueMovement(ocallBackData);
                            LogExecution.debugMessage("Message exchange ended.");
                        }
                        catch (Exception ex)
                        {
                            LogExecution.debugMessage(ex.Message);
                        }
                    });
                }
                else// default end point configured in config file of client will be used to consume the service.  
                {
                    if (oWSCallBackNotification == null)
                    {
                        oWSCallBackNotification = new WSWFCallbackClient();
                        LogExecution.debugMessage("NotifyClient: Callback object is null, Created for default enpoint.");
                    }
                    else if (oWSCallBackNotification != null)
                    {
                        if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient();
                            LogExecution.debugMessage("NotifyClient: Callback object is Faulted, Created for default enpoint.");
                        }
                        else if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient();
                            LogExecution.debugMessage("NotifyClient: Callback object is Closed, Created for default enpoint.");
                        }
                    }
                    try
                    {
                        LogExecution.debugMessage(messageExchangeString + ocallBackData.MessageContent + "]");
                        oWSCallBackNotification.ResponseAfterQueueMovement(ocallBackData);
                        LogExecution.debugMessage("Message exchange ended.");
                    }
                    catch (Exception ex)
                    {
                        LogExecution.debugMessage(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred in NotifyClient :" + ex.Message);
            }
        }
        internal static void NotifyBlotterONObjectCreation(New_Log LogExecution, WSWFResponseDTO ocallBackData)
        {
            try
            {

                if (EndPointNames != "" && EndPointNames != null)
                {
                    System.Threading.Tasks.Parallel.For(0, names.Length, (int i) =>
                    {
                        if (oWSWFCallbackNotification[i] == null)
                        {
                            oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                            LogExecution.debugMessage("NotifyBlotterONObjectCreation: Callback object is null, Created for endpoint:-> " + names[i]);
                        }
                        else if (oWSWFCallbackNotification[i] != null)
                        {
                            if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Faulted)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                LogExecution.debugMessage("NotifyBlotterONObjectCreation:Callback object is Faulted, Created for endpoint:-> " + names[i]);
                            }
                            else if (oWSWFCallbackNotification[i].State == System.ServiceModel.CommunicationState.Closed)
                            {
                                oWSWFCallbackNotification[i].CloseOrAbortServiceChannel();
                                oWSWFCallbackNotification[i] = new WSWFCallbackClient(names[i]);
                                LogExecution.debugMessage("NotifyBlotterONObjectCreation:Callback object is Closed, Created for endpoint:-> " + names[i]);
                            }
                        }
                        try
                        {
                            oWSWFCallbackNotification[i].ResponseAfterQueueMovement(ocallBackData);
                        }
                        catch (Exception ex)
                        {
                            LogExecution.debugMessage(ex.Message);
                        }
                    });
                }
                else// default end point configured in config file of client will be used to consume the service.  
                {
                    if (oWSCallBackNotification == null)
                    {
                        oWSCallBackNotification = new WSWFCallbackClient();
                        LogExecution.debugMessage("NotifyBlotterONObjectCreation: Callback object is null, Created for default enpoint.");
                    }
                    else if (oWSCallBackNotification != null)
                    {
                        if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient();
                            LogExecution.debugMessage("NotifyBlotterONObjectCreation: Callback object is Faulted, Created for default enpoint.");
                        }
                        else if (oWSCallBackNotification.State == System.ServiceModel.CommunicationState.Closed)
                        {
                            oWSCallBackNotification.CloseOrAbortServiceChannel();
                            oWSCallBackNotification = new WSWFCallbackClient();
                            LogExecution.debugMessage("NotifyBlotterONObjectCreation: Callback object is Closed, Created for default enpoint.");
                        }
                    }
                    try
                    {
                        oWSCallBackNotification.ResponseAfterQueueMovement(ocallBackData);
                    }
                    catch (Exception ex)
                    {
                        LogExecution.debugMessage(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                LogExecution.debugMessage(ex.Message);
                throw new Exception("Error occurred in NotifyBlotterONObjectCreation :" + ex.Message);
            }
        }
    }
}
