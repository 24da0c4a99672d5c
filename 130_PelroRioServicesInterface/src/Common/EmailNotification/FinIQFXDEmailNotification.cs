/*
 * Sends an STP alert email for a deal by calling a SOAP web service whose client is built at run
 * time. InvokeEmailNotification reads entity-specific settings for a time interval, service URL,
 * service name, web method and event name, and most of these end the call with a warning when
 * blank. It then looks up the event id and the email content for the message id through the
 * notification DB helper, and packs them into eight positional arguments. RestFullWebService
 * downloads the service's WSDL, generates and compiles a proxy class in memory, and invokes the
 * named method by reflection. The message's STP high-ack status is updated afterwards, whatever
 * the service returned.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.DataContracts.EMAIL;
using PelroRio.Services.Interface.Service;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web.Services.Description;
using System.Xml.Serialization;

namespace PelroRio.Services.Interface.Common.EmailNotification
{
    internal class FinIQFXDEmailNotification
    {

        #region "** Custom Function**"

        internal static void InvokeEmailNotification(Logger logger, string dealNo, string messageId, int entityId, string userId)
        {
            // The slots are passed by position through MethodInfo.Invoke, so their order and count
            // must match the web method's parameter list; slots 2 and 7 are sent as empty strings.
            object[] args = new object[8];
            string httpURL = "";
            string versionName = "";
            string webMethod = "";
            string webServiceName = "";
            string envrionment = "";
            string eventName = "";
            string eventId = "";

            try
            {
                logger.WriteMethodBeginDebugSymbol();
                PelroRioEmailNotificationDbHelper objEmailNoti = new PelroRioEmailNotificationDbHelper(logger);
                EmailNotificationContent EmailNotificationContentDC = new EmailNotificationContent();

                //Load Email Notification Time Interval
                envrionment = CommonMethod.GetConfigStringValue("FXO_TimeInterval_EmailES", entityId);
                // A blank interval returns before any database lookup or service call, so the
                // status update at the end is skipped as well.
                if (String.IsNullOrWhiteSpace(envrionment))
                {
                    logger.LogWarningMessage("FXO_TimeInterval_EmailES config is not defined.");
                    return;
                }

                logger.LogDebugMessage(String.Format("Calling Email Service with time interval {0} Seconds.", envrionment));

                //Load Email Notification Service Url From Setting
                httpURL = CommonMethod.GetConfigStringValue("FXODEN_GetEmailTriggerServiceHttpURL", entityId);
                // Unlike the other settings, a blank URL only logs a warning and execution carries
                // on to the next setting.
                if (String.IsNullOrWhiteSpace(httpURL))
                {
                    logger.LogWarningMessage("FXODEN_GetEmailTriggerServiceHttpURL config is not defined.");
                }
                //Load Email Notification Service Name From Setting
                webServiceName = CommonMethod.GetConfigStringValue("FXODEN_GetEmailTriggerServiceName", entityId);
                if (String.IsNullOrWhiteSpace(webServiceName))
                {
                    logger.LogWarningMessage("FXODEN_GetEmailTriggerServiceName config is not defined.");
                    return;
                }

                logger.LogDebugMessage(String.Format("Calling Email Service {0}.", webServiceName));
                //Load Email Notification Web Method From Setting
                webMethod = CommonMethod.GetConfigStringValue("FXODEN_GetEmailTriggerServiceWebMethod", entityId);
                if (String.IsNullOrWhiteSpace(webMethod))
                {
                    logger.LogWarningMessage("FXODEN_GetEmailTriggerServiceWebMethod config is not defined.");
                    return;
                }

                logger.LogDebugMessage(String.Format("Calling Email Service Method {0}.", webMethod));

                //Load Event Name from setting
                eventName = CommonMethod.GetConfigStringValue("STP_ALERT_EVENT_NAME", entityId);
                if (String.IsNullOrWhiteSpace(eventName))
                {
                    logger.LogWarningMessage("STP_ALERT_EVENT_NAME config is not defined.");
                    return;
                }

                //Get Event Id by name
                eventId = objEmailNoti.DB_GetEmailNotificationEventIDByName(eventName);

                //Get the paramters such as template code,leg_decription and event code for email notification service
                EmailNotificationContentDC = objEmailNoti.DB_GetEmailNotificationContentMsgId(messageId);

                // Logs the content contract as XML so the template, event code and leg description
                // sent to the service can be checked afterwards.
                logger.LogInformationMessage("Email Notification DataContract : " + EmailNotificationContentDC.TryGetXML<EmailNotificationContent>());


                args[0] = eventId;
                args[1] = userId;
                args[2] = "";
                args[3] = dealNo;
                args[4] = EmailNotificationContentDC.Template_Code;
                args[5] = EmailNotificationContentDC.Event_Code;
                args[6] = EmailNotificationContentDC.Leg_Description;
                args[7] = "";

                string ReqUrl = httpURL;
                string sReq = webServiceName;
                string DradaNorName = webMethod;
                object[] WebMethodArgs = args;


                //Call Email notification Webservice
                string output = RestFullWebService(ReqUrl, sReq, DradaNorName, WebMethodArgs);

                // The comparison ignores case through ToUpper, and a null result counts as
                // unsuccessful. RestFullWebService returns null when the WSDL import reports
                // warnings.
                if (output != null && output.ToUpper() == "SUCCESSFUL")
                {
                    logger.LogDebugMessage("Successful Call for web service with with event STP Alert.");
                }
                else
                {
                    logger.LogDebugMessage("Unsuccessful Call for web service with with event STP Alert.");
                }



                //Update STP high Ack status
                if (objEmailNoti.DB_Update_STP_HighAck_Status(messageId))
                {
                    logger.LogInformationMessage(String.Format("Successfuly updated FXO_TELVODEX_Interface_File_Monitor table with respect to message id {0} ", messageId));
                }
                else
                {
                    logger.LogInformationMessage(String.Format("Failed to update FXO_TELVODEX_Interface_File_Monitor table with respect to message id {0} ", messageId));
                }
            }
            catch (Exception ex)
            {
                // The error is logged with its full text before it is rethrown to the caller.
                logger.LogErrorMessage("Error in Calling Email Service :" + ex.ToString());
                throw ex;
            }
        }
       

        /// <summary>
        /// Builds a client for the service from its WSDL on every call and returns the method's
        /// result as a string. It returns null when the import reports any warning, and it throws
        /// when compilation fails or the call fails.
        /// </summary>
        private static string RestFullWebService(string WebServiceAsmxUrl, string WebServiceName, string WebMethodName, object[] args)
        {
            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                // The WSDL is fetched with the credentials of the running process.
                wc.UseDefaultCredentials = true;
                Stream stream = wc.OpenRead(WebServiceAsmxUrl + "?wsdl");
                ServiceDescription sd = ServiceDescription.Read(stream);

                ServiceDescriptionImporter sdi = new ServiceDescriptionImporter();
                // The proxy is generated for the SOAP 1.2 binding described in the WSDL.
                sdi.ProtocolName = "Soap12";
                sdi.AddServiceDescription(sd, null, null);
                sdi.Style = ServiceDescriptionImportStyle.Client;
                sdi.CodeGenerationOptions = CodeGenerationOptions.GenerateProperties;

                CodeNamespace cn = new CodeNamespace();
                CodeCompileUnit ccu = new CodeCompileUnit();
                ccu.Namespaces.Add(cn);
                // Import fills the empty CodeNamespace with proxy types and reports any problems
                // as warning flags.
                ServiceDescriptionImportWarnings impWarnings = sdi.Import(cn, ccu);
                // The proxy is compiled and called only when no warning flag is set; otherwise the
                // method falls through and returns null.
                if (impWarnings == 0) // no warning
                {
                    // The CodeDOM graph is compiled as Visual Basic into an in-memory assembly.
                    // Because the CodeNamespace has no name, CreateInstance below finds the proxy
                    // by its plain class name, so WebServiceName must equal the service class name
                    // generated from the WSDL.
                    CodeDomProvider compiler = CodeDomProvider.CreateProvider("VB");
                    CompilerParameters parameters = new CompilerParameters(
                    new string[] { "System.dll", "System.Web.Services.dll", "System.Web.dll", "System.Xml.dll", "System.Data.dll" });
                    parameters.GenerateInMemory = true;
                    CompilerResults results = compiler.CompileAssemblyFromDom(parameters, ccu);
                    // Any compiler error ends the call with a generic exception.
                    if (results.Errors.Count > 0)
                    {
                        foreach (CompilerError oops in results.Errors)
                        {
                            string errorDescription = "Generate error: " + oops.ErrorText;
                            throw new Exception("Compile error occurred calling webservice.");
                        }
                    }

                    object wsvcClass = results.CompiledAssembly.CreateInstance(WebServiceName);
                    MethodInfo mi = wsvcClass.GetType().GetMethod(WebMethodName);
                    // The result is cast to string, so the web method is expected to return a
                    // string.
                    return (string)mi.Invoke(wsvcClass, args);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion "** Custom Function**"


    }
}
