/*
 * Receives POSTed callback messages over a WCF REST endpoint, resolves the target entity, forwards
 * the raw body to the interface driver, then shapes a reply for the caller. CallBackAPI first
 * reads the raw body and the "scopes" header through GetResponseFromMessage, which sets the
 * instance field LoginID. That call must come before APIProcessResponse, because
 * ProcessResponseViaInterface copies LoginID into the request. APIProcessResponse reloads the
 * setup entity code, looks up the entity ID in the database and returns null when inputs are
 * unusable. Failures at each step are logged and wrapped in PelroRioServiceException, except the
 * SOLAR_MPGRequest case, which becomes an HTTP fault.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.Service;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;

namespace PelroRio.Services.APICallBack
{
    [ServiceContract]
    public interface IAPICallBack
    {
        /// <summary>
        /// When the last path segment is omitted, EntityCode arrives as null, which later makes the
        /// entity lookup fall back to the configured SetupEntityCode.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/CallBackAPI/{AssetClass}/{EventCode}/{EntityCode=null}",
            BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        object CallBackAPI(string AssetClass, string EventCode, string EntityCode);
    }

    public class APICallBack : IAPICallBack
    {
        private Logger oLogger;
        private Config_Data oConfig_Data;
        private DB_APICallBack oDB_APICallBack;
        internal const string CONFIG_SetupEntityCode = "SetupEntityCode";
        /// <summary>
        /// Starts as "SYSTEM" and is replaced by a non-blank "scopes" header; as instance state,
        /// its value for a request depends on GetResponseFromMessage having run first in the same
        /// call.
        /// </summary>
        private string LoginID = string.Empty;

        /// <summary>
        /// Any failure while building the logger, config holder or database helper is rethrown as
        /// PelroRioServiceException, so construction fails as a whole.
        /// </summary>
        public APICallBack()
        {
            APICallBackLogger _Logger = new APICallBackLogger();
            try
            {
                if (oLogger == null)
                {
                    oLogger = _Logger.GetDefaultLogger("APICallBack", "SYSTEM");
                }

                if (oConfig_Data == null)
                {
                    oConfig_Data = new Config_Data();
                }

                if (oDB_APICallBack == null)
                {
                    oDB_APICallBack = new DB_APICallBack(oLogger);
                }

                LoginID = "SYSTEM";
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Returns the driver's ResponseContent when it is non-empty; otherwise it answers with a
        /// status echo shaped like the incoming body. For example, with Status "FAILED" and no
        /// content, a body of {"a":1} yields {"Status" : "FAILED"}, a body of &lt;a/&gt; yields
        /// &lt;Status&gt;FAILED&lt;/Status&gt;, plain text yields an empty string, and a null
        /// result yields an empty string after logging.
        /// </summary>
        public object CallBackAPI(string AssetClass, string EventCode, string EntityCode = null)
        {
            string strError = "";
            string responseContent = "";
            string messageData = "";
            PelroRioAsyncResponseDTO result = new PelroRioAsyncResponseDTO();

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogInformationMessage("EventCode: " + EventCode);
                oLogger.LogInformationMessage("AssetClass: " + AssetClass);
                oLogger.LogInformationMessage("EntityCode: " + EntityCode);

                messageData = GetResponseFromMessage();
                oLogger.LogInformationMessage("MessageData: " + messageData);

                result = APIProcessResponse(AssetClass, EventCode, EntityCode, messageData);

                if (result != null)
                {
                    if (result.ResponseContent == "" || result.ResponseContent == null)
                    {
                        // ToUpper makes the comparison case-insensitive, so "failed" and "Failed"
                        // are both logged.
                        if (result.Status.ToUpper() == "FAILED")
                        {
                            oLogger.LogDebugMessage("Error:" + result.ErrorMessage);
                        }

                        // The body's format is judged only by its first and last characters,
                        // including the forms where the JSON or XML text arrives wrapped in double
                        // quotes.
                        if ((messageData.StartsWith("{") && messageData.EndsWith("}")) ||
                            (messageData.StartsWith("[") && messageData.EndsWith("]")) ||
                            (messageData.StartsWith("\"{") && messageData.EndsWith("}\"")) ||
                            (messageData.StartsWith("\"[") && messageData.EndsWith("]\"")))
                        {
                            strError = "{";
                            strError += "\"Status\" : \"" + result.Status + "\"";
                            strError += "}";

                            // For SOLAR_MPGRequest, a JSON-shaped body with no content is not
                            // answered with the echo; it is raised so the catch below can turn it
                            // into an HTTP fault carrying the driver's error message.
                            if (EventCode == "SOLAR_MPGRequest")
                            {
                                throw new MPGRequestNotSupportedException(result.ErrorMessage);
                            }
                        }
                        else if ((messageData.StartsWith("<") && messageData.EndsWith(">")) ||
                                 (messageData.StartsWith("\"<") && messageData.EndsWith(">\"")))
                        {
                            strError = "<Status>" + result.Status + "</Status>";
                        }
                        else
                        {
                            return responseContent;
                        }
                    }
                    else
                    {
                        return result.ResponseContent;
                    }
                }
                else
                {
                    // strError is still empty here, so a null result returns an empty string to
                    // the caller.
                    oLogger.LogErrorMessage("Response DTO is null");
                }

                return strError;
            }
            catch (MPGRequestNotSupportedException mpgEx) {
                oLogger.LogErrorMessage("MPGRequestNotSupportedException thrown for SOLAR_MPGRequest: " + mpgEx.ToString());
                // The exact text "Status": "FAILED", with the colon directly after the key, in the
                // driver's error message selects 400 Bad Request. Any other message gives 500,
                // with the {"Status" : ...} echo built above as the body.
                if (mpgEx.Message.Contains("\"Status\": \"FAILED\""))
                {
                    throw new WebFaultException<string>(mpgEx.Message, HttpStatusCode.BadRequest);
                }
                else
                {
                    throw new WebFaultException<string>(strError, HttpStatusCode.InternalServerError);
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.Message);
                throw new PelroRioServiceException(e, "CallBackAPI()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads the raw body either from the buffered bytes behind the message's non-public
        /// MessageData property, found by reflection, or, when that property is absent, by reading
        /// the body as a stream. It also applies the "scopes" header to LoginID.
        /// </summary>
        private string GetResponseFromMessage()
        {
            string messageData = "";
            ArraySegment<byte>? buffer = new ArraySegment<byte>();
            Message msg = null;
            PropertyInfo property = null;
            object buffmgr = null;
            byte[] msgBuffer = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                msg = OperationContext.Current.RequestContext.RequestMessage;
                property = msg.GetType().GetProperty("MessageData", BindingFlags.IgnoreCase | BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

                if (property != null)
                {
                    buffmgr = property.GetValue(msg);
                    // If MessageData returns an object without a Buffer property, the resulting
                    // exception is wrapped as PelroRioServiceException below.
                    buffer = buffmgr.GetType().GetProperty("Buffer").GetValue(buffmgr) as ArraySegment<byte>?;
                    msgBuffer = new byte[buffer.Value.Count];

                    Array.Copy(buffer.Value.Array, 0, msgBuffer, 0, buffer.Value.Count);
                    // Trailing NUL characters are stripped, so zero padding after the payload does
                    // not reach the body-format checks in CallBackAPI.
                    messageData = Encoding.UTF8.GetString(msgBuffer).TrimEnd('\0');
                }
                else
                {
                    StreamReader sr = new StreamReader(OperationContext.Current.RequestContext.RequestMessage.GetBody<Stream>(), Encoding.UTF8);
                    messageData = sr.ReadToEnd();
                }

                var scopeValue = WebOperationContext.Current.IncomingRequest.Headers["scopes"];

                // A header that is null, empty or only whitespace leaves LoginID unchanged.
                if (!string.IsNullOrEmpty(scopeValue) && !string.IsNullOrWhiteSpace(scopeValue))
                {
                    LoginID = scopeValue;
                }

                oLogger.LogInformationMessage("LoginID: " + LoginID);

                return messageData;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.Message);
                throw new PelroRioServiceException(e, "GetResponseFromMessage()");
            }
            finally
            {
                // Clearing messageData here does not affect the caller, because the return value
                // was already evaluated.
                msgBuffer = null;
                buffmgr = null;
                property = null;
                msg = null;
                buffer = null;
                messageData = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns null instead of throwing when AssetClass, the body or a resolvable entity ID is
        /// missing; "-1" from the database means no matching entity code.
        /// </summary>
        internal PelroRioAsyncResponseDTO APIProcessResponse(string AssetClass, string EventCode, string EntityCode, string responseContent)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                string EntityID;

                // Must run before FetchEntityIDFromCode, which falls back to the code this stores
                // when no entity code was given.
                ReadConfigData();
                EntityID = FetchEntityIDFromCode(EntityCode);

                if (!string.IsNullOrEmpty(AssetClass) &&
                    !string.IsNullOrEmpty(EntityID) && (EntityID != "-1") &&
                    !string.IsNullOrEmpty(EntityID) && !string.IsNullOrEmpty(responseContent))
                {
                    return ProcessResponseViaInterface(EntityID, EventCode, AssetClass, responseContent);
                }
                else
                {
                    oLogger.LogWarningMessage("Invalid InputParams");
                    return null;
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.Message);
                throw new PelroRioServiceException(e, "APIProcessResponse()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the request DTO with the fixed template code "CallBackAPI" and deal type "DEAL",
        /// stamps the local time and leaves unused identifiers as empty strings. It then hands the
        /// DTO to the interface driver and returns the driver's response unchanged.
        /// </summary>
        private PelroRioAsyncResponseDTO ProcessResponseViaInterface(string EntityID, string EventCode, string AssetClass, string strContent)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                PelroRioAsyncResponseDTO oResponse = new PelroRioAsyncResponseDTO();
                PelroRioAsyncRequestDTO oRequestType = new PelroRioAsyncRequestDTO();
                PelroRio_Interface_Driver _iPF = new PelroRio_Interface_Driver();

                oRequestType.EntityId = EntityID;
                oRequestType.EventCode = EventCode;
                oRequestType.LoginID = LoginID;
                oRequestType.ProductCode = AssetClass;
                oRequestType.RequestContent = strContent;
                oRequestType.TemplateCode = "CallBackAPI";
                oRequestType.InterfaceDealType = "DEAL";
                oRequestType.RequestDatetTime = DateTime.Now;
                oRequestType.RequestId = "";
                oRequestType.TransactionNo = "";
                oRequestType.UCPButtonId = "";
                oRequestType.UCPTemplateRef = "";
                oRequestType.UCPTokenId = "";
                oRequestType.UseCutOffTime = "";

                return _iPF.FinIQAPIResponseConsumer(oRequestType);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.Message);
                throw new PelroRioServiceException(e, "ProcessResponseViaInterface()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private void ReadConfigData()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (oConfig_Data != null)
                {
                    // Convert.ToString turns a null config value into an empty string, which the
                    // entity lookup then searches for like any other code.
                    oConfig_Data.CONFIG_SetupEntityCode = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(CONFIG_SetupEntityCode, 0, ""));
                    oLogger.LogInformationMessage("CONFIG SetupEntityCode: " + oConfig_Data.CONFIG_SetupEntityCode);
                }
                else
                {
                    oLogger.LogInformationMessage("Config_Data is null ");
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.Message);
                throw new PelroRioServiceException(e, "ReadConfigData()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private string FetchEntityIDFromCode(string EntityCode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Only null falls back to the configured setup code; an empty EntityCode is passed
                // through as is.
                return oDB_APICallBack.DB_FetchEntityIDFromCode(EntityCode ?? oConfig_Data.CONFIG_SetupEntityCode);
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(e.Message);
                throw new PelroRioServiceException(e, "FetchEntityIDFromCode()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
