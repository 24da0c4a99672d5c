/*
 * Posts a deal's outbound message to an HTTP endpoint and records each outcome in a file-monitor
 * record through DB_Common_Function.DB_File_Monitor. ExportHTTPPOST builds request headers in one
 * of two ways: from configured header parameters, or by splitting the template content with
 * Deserialize. It then takes one of two paths. The authenticated path reports its result through a
 * PelroRioAsyncResponseDTO. The plain path calls Export and then Import, and updates the monitor
 * record after each call. Fenics_HttpsPost sends the data as a URL-encoded form field, marks the
 * record exported, then reads, archives and parses the XML reply to set an import status. All
 * three methods share instance state such as oLogger, oIntMap_Settings, oInterfaceParams and
 * STP_Deal_No.
 */
namespace PelroRio.Services.Interface.Service
{
    #region USING DIRECTIVES

    using Microsoft.VisualBasic;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Web;
    using System.Xml;
    using System.Web.Script.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using System.Net.Sockets;
    using System.Xml.Serialization;
    using System.Security;

    using PelroRio.NDLib.Core.Com;

    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.Util;

    using PelroRio.Services.Interface.DataContracts;
    using PelroRio.Services.Interface.DataContracts.SuperD;
    using PelroRio.Services.Interface.DatabaseClass;
    using System.ServiceModel.Channels;
    #endregion USING DIRECTIVES    
 

    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {

        /// <summary>
        /// Sends one deal over HTTP POST. When AuthParams has an Auth_Type, the authenticated call
        /// is used and pelroRioAsyncResponseDTO is filled. Otherwise the plain Export/Import pair
        /// is used, and the outcome is written to the file monitor through oFXC instead. IsExported
        /// reflects only the send, never the import of the reply.
        /// </summary>
        private void ExportHTTPPOST(ref string targetContent, string STPDealNo, string OptionID, ref FXC_TELVODEX_Interface_File_Monitor oFXC, DB_Common_Function oDBHelper, ref bool IsExported, ref PelroRioAsyncResponseDTO pelroRioAsyncResponseDTO)
        {
           

            // Created inside the try block and cleared in the finally block, so a constructor
            // failure only reaches the outer catch.
            HTTPPOST oHTTPPOST = null;
            // Local result for the plain path. After the send it is reused to hold the Import
            // result, while the ref parameter IsExported keeps the send result for the caller.
            bool isExported = false;

            // Reply body, filled by AuthoriseAndExecute or Import. It is also copied into the DTO,
            // so it stays empty when the failure happens before a reply arrives.
            string sResponse = string.Empty;

            // Filled by Export and Import. On the plain path, sRetVal becomes the failure reason
            // written to the monitor record.
            string sRetVal = string.Empty;
            string sErrDesc = string.Empty;
            string sReturnCode = string.Empty;
            CommonMethod oCommonMethod = new CommonMethod();
            try
            {
                // Paired with WriteMethodEndDebugSymbol in the finally block, so the end marker is
                // logged even when an exception escapes.
                oLogger.WriteMethodBeginDebugSymbol();
                // Built from the logger, the deal number, the instance field Option_ID and the
                // interface mapping settings.
                oHTTPPOST = new HTTPPOST(oLogger, STPDealNo, Option_ID, oIntMap_Settings);

                // Filled only on the template branch below. Configured header parameters bypass
                // it.
                Dictionary<object, object> objAfterDeserialize = new Dictionary<object, object>();
                // Header name/value pairs sent with the authenticated call. Dictionary.Add throws
                // on a repeated name, and the inner catch turns that into a FAILED DTO.
                Dictionary<string, string> dictHeaders = new Dictionary<string, string> { };

                // Exceptions thrown in this block produce a FAILED DTO. Exceptions thrown before
                // it, such as one from the HTTPPOST constructor, are only logged by the outer
                // catch.
                try
                {

                    // Configured header parameters take precedence. When they are present, the
                    // template is not split, and targetContent is posted exactly as received.
                    if (!string.IsNullOrWhiteSpace(oIntMap_Settings.PelroRio_HTTPPOST_Settings.HeaderParameters))
                    {
                        string Header_Params = "";
                        Dictionary<string, string> dcHeaderJson = new Dictionary<string, string>();

                        Header_Params = oIntMap_Settings.PelroRio_HTTPPOST_Settings.HeaderParameters;

                        // EvaluateTagFromMessage resolves the tags in the configured header string
                        // using the deal number, output extension, message reference, application
                        // user and entity. Each resolved pair becomes one request header.
                        foreach (KeyValuePair<string, string> item in oCommonMethod.EvaluateTagFromMessage(oLogger, Header_Params, STPDealNo, oIntMap_Settings.Output_File_Extension, UniqueMessageRef_ID, oInterfaceParams.App_UID, oIntMap_Settings.Entity_Id))
                        {
                            dictHeaders.Add(item.Key.ToString(), item.Value.ToString());
                        }
                    }
                    else
                    {
                        // Deserialize may rewrite targetContent. For XML it becomes the Body inner
                        // XML. On a parse error it becomes an empty string. The call returns null
                        // when the source extension is neither JSON nor XML.
                        objAfterDeserialize = Deserialize(ref targetContent, oIntMap_Settings.Source_File_Extension);

                        if (objAfterDeserialize != null)
                        {
                            this.oLogger.LogInformationMessage("Header Body found in template file.");
                            foreach (KeyValuePair<object, object> item in objAfterDeserialize)
                            {
                                // For XML, Deserialize has already returned only the Header child
                                // elements and moved the Body into targetContent, so every entry
                                // here is a header.
                                if (string.Equals(oIntMap_Settings.Source_File_Extension, "XML", StringComparison.OrdinalIgnoreCase))
                                {
                                    dictHeaders.Add(item.Key.ToString(), item.Value.ToString());
                                    this.oLogger.LogInformationMessage("Adding header: " + item.Key.ToString() + " : " + item.Value.ToString());
                                }
                                else if ((string)item.Key == "Header")
                                {
                                    // For JSON, JavaScriptSerializer yields a Dictionary<string,
                                    // object> for each nested object. A Header value that is not a
                                    // JSON object fails this cast, and the inner catch handles the
                                    // exception.
                                    foreach (KeyValuePair<string, object> dic in (Dictionary<string, object>)item.Value)
                                    {
                                        dictHeaders.Add(dic.Key.ToString(), dic.Value.ToString());
                                        this.oLogger.LogInformationMessage("Adding header: " + dic.Key.ToString() + " : " + dic.Value.ToString());
                                    }
                                }
                                else if ((string)item.Key == "Body")
                                {
                                    // Re-serialising the Body value means only the body is posted.
                                    // For example, {"Header":{"X-Key":"a"},"Body":{"id":1}} sends
                                    // header X-Key: a with content {"id":1}. Any other top-level
                                    // keys are ignored.
                                    JavaScriptSerializer serializer = new JavaScriptSerializer();
                                    targetContent = serializer.Serialize(item.Value);
                                    this.oLogger.LogInformationMessage("Body content: " + targetContent);
                                }


                            }
                        }
                        else
                        {
                            // No headers are added, and targetContent is sent unchanged.
                            this.oLogger.LogInformationMessage("Header Body after parsing template file is null.");
                        }

                    }

                    // A non-empty Auth_Type selects the authenticated path. Without it, the plain
                    // Export/Import path below is used and the DTO is not built there.
                    if (oIntMap_Settings.PelroRio_HTTPPOST_Settings.AuthParams != null && !string.IsNullOrEmpty(oIntMap_Settings.PelroRio_HTTPPOST_Settings.AuthParams.Auth_Type))
                    {
                        oLogger.LogInformationMessage("AuthParams mapping found. Proceeding to authentication part.");

                        if (dictHeaders != null)
                        {

                            // Returns the send outcome and fills sResponse with the reply.
                            // targetContent is passed by reference, so the DTO below records
                            // whatever the call leaves in it.
                            IsExported = oHTTPPOST.AuthoriseAndExecute(ref targetContent, oIntMap_Settings.PelroRio_HTTPPOST_Settings.SSLClientCertificatePath, oInterfaceParams, ref sResponse, dictHeaders);
                        }
                        else
                        {
                            IsExported = oHTTPPOST.AuthoriseAndExecute(ref targetContent, oIntMap_Settings.PelroRio_HTTPPOST_Settings.SSLClientCertificatePath, oInterfaceParams, ref sResponse, null);
                        }
                        // The DTO reflects only the send. A failure gets ErrorCode "0000" and
                        // Status "FAILED". A success gets empty error fields and Status "SUCCESS".
                        if (IsExported)
                        {
                            pelroRioAsyncResponseDTO = new PelroRioAsyncResponseDTO
                            {
                                ErrorCode = "",
                                ErrorMessage = "",
                                LoginID = oInterfaceParams.App_UID,
                                RequestId = STP_Deal_No,
                                ResponseDatetTime = DateTime.Now,
                                RequestContent = targetContent,
                                ResponseContent = sResponse,
                                Status = "SUCCESS"
                            };
                        }
                        else
                        {
                            pelroRioAsyncResponseDTO = new PelroRioAsyncResponseDTO
                            {
                                ErrorCode = "0000",
                                ErrorMessage = "ERROR WHILE EXPORT MSG",
                                LoginID = oInterfaceParams.App_UID,
                                RequestId = STP_Deal_No,
                                ResponseDatetTime = DateTime.Now,
                                RequestContent = targetContent,
                                ResponseContent = sResponse,
                                Status = "FAILED"
                            };
                        }

                        //  Response Proccessing for 2-way call 
                        if (oIntMap_Settings.PelroRio_HTTPPOST_Settings.HTTP_Request.ToUpper() == "TWO WAY")
                        {
                            // Runs whether or not the send succeeded, and only when HTTP_Request
                            // upper-cases to "TWO WAY". A null HTTP_Request throws here, and the
                            // inner catch then replaces the DTO with a FAILED one.
                            oLogger.LogInformationMessage("Proceeding to response handling.");


                            // The handler receives the same settings and interface parameters used
                            // for the send, so it interprets the reply under the same mapping.
                            ResponseHandler oResponseHandler = new ResponseHandler(oLogger, oIntMap_Settings, oInterfaceParams);

                            // The handler's result is only logged. It changes neither IsExported
                            // nor the DTO.
                            if ((bool)oResponseHandler.ProcessAPIResponsewithJSONInternal(sResponse, STP_Deal_No))
                            {
                                oLogger.LogInformationMessage("Response processed successfully for deal no:" + STP_Deal_No);
                            }
                            else
                            {
                                oLogger.LogInformationMessage("Response could not be processed for deal no:" + STP_Deal_No);
                            }

                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage("AuthParams mapping not found. Skipping authentication.");
                        // No header dictionary is passed on this path, and
                        // pelroRioAsyncResponseDTO keeps whatever the caller passed in.
                        isExported = oHTTPPOST.Export(targetContent, ref sRetVal, ref sErrDesc, ref sReturnCode, null);

                        // Publishes the send result to the caller now. The later reuse of
                        // isExported for the import does not change what the caller sees.
                        IsExported = isExported;

                        if (isExported)
                        {
                            // Without a monitor record, nothing is written to the database, but
                            // the Import call below still runs.
                            if (oFXC != null)
                            {
                                // Clears the misc fields and the book ID so that values left over
                                // from earlier processing are not saved with the export. "E" marks
                                // the record as exported.
                                oFXC.FIM_Misc1 = "";
                                oFXC.FIM_Misc2 = "";
                                oFXC.FIM_Misc3 = "";
                                oFXC.FIM_Deal_Book_ID = "";

                                oFXC.FIM_Status = "E";
                                oFXC.FIM_File_Exported_By = oInterfaceParams.App_UID;
                                // Saves the record under the "FILE_EXPORT" action. A failed save
                                // is only logged, and processing still moves on to the import.
                                if (oDBHelper.DB_File_Monitor("FILE_EXPORT", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT : Deal no '" + STP_Deal_No + "' exported successfully in db.");
                                }
                                else
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT : Deal no '" + STP_Deal_No + "' exported failed to save in db.");
                                }
                            }


                            // Failures while reading or handling the reply are logged in the
                            // nested catch. IsExported keeps the successful send result, and no
                            // import-failed record is written.
                            try
                            {
                                bool isStatus = false;

                                // Reset so that the variable now reflects the import result
                                // instead of the send.
                                isExported = false;

                                // Fills sResponse and isStatus. The return value decides which
                                // handling follows. isStatus is only logged.
                                isExported = oHTTPPOST.Import(ref sResponse, ref sRetVal, ref sErrDesc, ref sReturnCode, ref isStatus, "");

                                if (isStatus)
                                {
                                    oLogger.LogInformationMessage("Status Code : OKEY 2!!!");
                                }
                                else
                                {
                                    oLogger.LogInformationMessage("Status Code : FALSE 2!!!");
                                }

                                if (isExported)
                                {

                                    if (oIntMap_Settings != null)
                                    {
                                        // Writes the HTTP POST settings to the debug log via
                                        // SoapMessageLog, to show which options drove the reply
                                        // handling.
                                        oLogger.LogDebugMessage(" PelroRio_HTTPPOST_Settings DTO : " + oCommonMethod.SoapMessageLog(oIntMap_Settings.PelroRio_HTTPPOST_Settings, typeof(PelroRio_HTTPPOST_Settings)));
                                    }

                                    // A FunctionType that is set and is not "NONE" (in any case,
                                    // so "none" also selects the else branch) sends the reply to
                                    // the generic ResponseHandler. Otherwise the typed XML reply
                                    // handling below is used.
                                    if (!string.IsNullOrWhiteSpace(oIntMap_Settings.PelroRio_HTTPPOST_Settings.FunctionType) && oIntMap_Settings.PelroRio_HTTPPOST_Settings.FunctionType.ToUpper() != "NONE")
                                    {

                                        oLogger.LogDebugMessage("Before ProcessAPIResponsewithJSONInternal");
                                        ResponseHandler oResponseHandler = new ResponseHandler(oLogger, oIntMap_Settings, oInterfaceParams);

                                        if ((bool)oResponseHandler.ProcessAPIResponsewithJSONInternal(sResponse, STP_Deal_No))
                                        {
                                            oLogger.LogInformationMessage("Response processed successfully for deal no:" + STP_Deal_No);
                                        }
                                        else
                                        {
                                            oLogger.LogInformationMessage("Response could not be processed for deal no:" + STP_Deal_No);
                                        }
                                    }
                                    else
                                    {
                                        oLogger.LogDebugMessage("SuperD Response Method");

                                        // The reply is stored only when a monitor record exists
                                        // and InterfaceType is one of the two listed values. Any
                                        // other interface type leaves the record at its export
                                        // state.
                                        if (oFXC != null && !string.IsNullOrWhiteSpace(oInterfaceParams.InterfaceType) && (oInterfaceParams.InterfaceType == "SUPERD" || oInterfaceParams.InterfaceType == "OPENORDER"))
                                        {
                                            // Malformed or unexpected XML makes Deserialize throw
                                            // InvalidOperationException. The nested catch at the
                                            // end logs it, and no FILE_IMPORT record is written.
                                            XmlSerializer serial = new XmlSerializer(typeof(UploadResponse));

                                            UploadResponse sd = new UploadResponse();
                                            using (TextReader reader = new StringReader(sResponse))
                                            {
                                                sd = (UploadResponse)serial.Deserialize(reader);
                                            }

                                            // Each reply field is copied only when it is
                                            // non-blank, so blank fields leave the earlier values
                                            // on the record. For example, the status stays "E"
                                            // unless the reply supplies one.
                                            if (!string.IsNullOrWhiteSpace(sd.ReferenceId))
                                            {
                                                oFXC.FIM_Message_Header_Id = sd.ReferenceId;
                                            }

                                            if (!string.IsNullOrWhiteSpace(sd.Message))
                                            {
                                                oFXC.FIM_Rejection_Code = sd.Message;
                                            }

                                            if (!string.IsNullOrWhiteSpace(sd.ErrorDescription))
                                            {
                                                oFXC.FIM_Rejection_Reason = sd.ErrorDescription;
                                            }
                                            // Walks Data, Result and Option step by step, so a
                                            // reply without these nested parts still saves the
                                            // top-level fields.
                                            if (sd.Data != null)
                                            {
                                                if (sd.Data.Result != null)
                                                {
                                                    if (sd.Data.Result.Option != null)
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(sd.Data.Result.Option.Status))
                                                        {
                                                            oFXC.FIM_Status = sd.Data.Result.Option.Status;
                                                        }

                                                        // Convert.ToString turns a null ticket ID into an
                                                        // empty string, which the blank test then skips. The
                                                        // ticket ID goes to FIM_Misc4, and the trade ID goes
                                                        // to the deal book ID.
                                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(sd.Data.Result.Option.TicketID)))
                                                        {
                                                            oFXC.FIM_Misc4 = Convert.ToString(sd.Data.Result.Option.TicketID);
                                                        }

                                                        if (!string.IsNullOrWhiteSpace(Convert.ToString(sd.Data.Result.Option.TradeID)))
                                                        {
                                                            oFXC.FIM_Deal_Book_ID = Convert.ToString(sd.Data.Result.Option.TradeID);
                                                        }
                                                    }
                                                }
                                            }

                                            // Saves the reply-derived fields under "FILE_IMPORT".
                                            // A failed save is only logged.
                                            if (oDBHelper.DB_File_Monitor("FILE_IMPORT", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT : Deal no '" + STP_Deal_No + "' status saved successfully in db.");
                                            }
                                            else
                                            {
                                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (oFXC != null)
                                    {
                                        // Import failed: the book ID is cleared, the status
                                        // becomes "IF", and the text Import returned in sRetVal is
                                        // stored as the rejection reason.
                                        oFXC.FIM_Deal_Book_ID = "";
                                        oFXC.FIM_Status = "IF";
                                        oFXC.FIM_Rejection_Reason = sRetVal;
                                        if (oDBHelper.DB_File_Monitor("FILE_IMPORT_FAILED", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                        {
                                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT : Deal no '" + STP_Deal_No + "' status saved successfully in db.");
                                        }
                                        else
                                        {
                                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                                        }
                                    }
                                }
                            }

                            catch (System.Exception ex)
                            {
                                // Logs the innermost message first, then the full exception with
                                // its stack trace.
                                oLogger.LogErrorMessage("Error while Import HTTPPOST : " + ex.GetBaseException().Message);
                                oLogger.LogErrorMessage("Error while Import HTTPPOST : " + ex.ToString());
                            }
                        }
                        else
                        {

                            // Send failed: the status becomes "EF" and sRetVal is stored as the
                            // export failure text. No import is attempted.
                            if (oFXC != null)
                            {
                                oFXC.FIM_Status = "EF";
                                oFXC.FIM_File_Exported_Failed = sRetVal;
                                if (oDBHelper.DB_File_Monitor("FILE_EXPORT_FAILED", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT_FAILED : Deal no '" + STP_Deal_No + "' save status in db.");
                                }
                                else
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT_FAILED : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                                }
                            }

                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Any exception inside the inner try, on either path, replaces the DTO with a
                    // FAILED one that carries the innermost exception message. IsExported keeps
                    // whatever value it had when the exception was thrown.
                    pelroRioAsyncResponseDTO = new PelroRioAsyncResponseDTO
                    {
                        ErrorCode = "0000",
                        ErrorMessage = "ERROR WHILE EXPORT MSG : " + ex.GetBaseException().Message,
                        LoginID = oInterfaceParams.App_UID,
                        RequestId = STP_Deal_No,
                        ResponseDatetTime = DateTime.Now,
                        RequestContent = targetContent,
                        ResponseContent = sResponse,
                        Status = "FAILED"
                    };
                    this.oLogger.LogErrorMessage("Error while Export HTTPPOST : " + ex.GetBaseException().Message);
                }

            }
            catch (System.Exception ex)
            {
                // Covers failures outside the inner try, such as the HTTPPOST constructor. Here
                // the DTO and IsExported are left as they were.
                this.oLogger.LogErrorMessage("Error while Export HTTPPOST : " + ex.GetBaseException().Message);
                this.oLogger.LogErrorMessage("Error while Export HTTPPOST detail : " + ex.ToString());
            }
            finally
            {
                // Releases the sender reference. The end debug marker is written whether or not an
                // exception occurred.
                oHTTPPOST = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Works in two phases on one HttpWebRequest. The first writes the request body and records
        /// FILE_EXPORT, or FILE_EXPORT_FAILED on a WebException. The second reads the reply and
        /// records the import outcome. oFXC is dereferenced without a null check throughout, so
        /// callers must pass a record.
        /// </summary>
        private void Fenics_HttpsPost(string url, string data, FXC_TELVODEX_Interface_File_Monitor oFXC, DB_Common_Function oDBHelper)
        {
            string enc = string.Empty;

            // Recomputed once the real payload is built inside the try block.
            byte[] postBytes = Encoding.UTF8.GetBytes(enc);

            HttpWebRequest objHttpWebRequest = null;
            Stream objStream = null;

            HttpWebResponse objHttpWebResponse = null;
            StreamReader objSReader = null;
            string sResponse = "";
            string statusDescription = "";
            string statusCode = "";
            // Receives the reply XML as tables. The code below reads the tables named header,
            // option and field.
            DataSet dsResp = null;
            CommonMethod oCommonMethod = new CommonMethod();

            try
            {
                // The whole message is sent as one form field named xml. The data is URL-encoded
                // by CommonMethod.URLEncode, then converted to UTF-8 bytes.
                enc = "xml=" + oCommonMethod.URLEncode(data);
                postBytes = Encoding.UTF8.GetBytes(enc);

                objHttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                objHttpWebRequest.Method = "POST";
                objHttpWebRequest.ContentType = "application/x-www-form-urlencoded";

               
                // The scheme test uses the configured URL, not the url argument, and is
                // case-sensitive. Only when it matches does the request send the process's default
                // credentials and keep the connection alive.
                if (oIntMap_Settings.PelroRio_HTTPPOST_Settings.URL.Contains("https://"))
                {
                    oLogger.LogInformationMessage("Use secured connection");
                    objHttpWebRequest.UseDefaultCredentials = true;
                    objHttpWebRequest.KeepAlive = true;
                    objHttpWebRequest.Credentials = CredentialCache.DefaultCredentials;
                }
                else
                {
                    oLogger.LogInformationMessage("Use non-secured connection");
                }

               
                // ContentLength must be set before GetRequestStream is called. It is the byte
                // count of the encoded payload, not its character count.
                objHttpWebRequest.ContentLength = postBytes.Length;

                objStream = objHttpWebRequest.GetRequestStream();

                objStream.Write(postBytes, 0, postBytes.Length);

                // Closing the stream completes the request body. The finally block closes it again
                // only if an exception left it open.
                objStream.Close();

                // The export is recorded as successful once the body has been written, before any
                // reply is read. Status "E" marks it exported.
                dsResp = new System.Data.DataSet();
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exported successfully.");
                // Clears the misc fields and the book ID so the export record carries no earlier
                // reply data. The reply phase then fills them.
                oFXC.FIM_Misc1 = "";
                oFXC.FIM_Misc2 = "";
                oFXC.FIM_Misc3 = "";

                oFXC.FIM_Deal_Book_ID = "";
                oFXC.FIM_Status = "E";
                oFXC.FIM_File_Exported_By = oInterfaceParams.App_UID;
                // Saves under "FILE_EXPORT". The result is only logged, and the reply phase runs
                // either way.
                if (oDBHelper.DB_File_Monitor("FILE_EXPORT", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT : Deal no '" + STP_Deal_No + "' exported successfully in db.");
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT : Deal no '" + STP_Deal_No + "' exported failed to save in db.");
                }

            }
            catch (System.Net.WebException ex)
            {
                // Holds the failure text that is written to both FIM_Misc2 and
                // FIM_File_Exported_Failed.
                string stTemp = string.Empty;

                if (ex.Message != null)
                {


                    // Status is an enum, so its text is never null, and the error-code lookup runs
                    // whenever the exception has a message.
                    if (ex.Status.ToString() != null)
                    {
                        statusCode = "";
                        statusDescription = "";
                        // GetFenicsErrorDescription fills statusCode and statusDescription from
                        // the WebException. Both are reset just before, so values from earlier
                        // attempts cannot leak in.
                        oCommonMethod.GetFenicsErrorDescription(ex, ref statusCode, ref statusDescription);

                    }

                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Export failed " + Convert.ToString(ex.Message), STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Status Code " + statusCode, STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Status Description " + statusDescription, STP_Deal_No));
                    // Summarises the lookup result. For example, code "404" and description "Not
                    // Found" become "... Status Code = 404 and Description = Not Found".
                    stTemp = string.Format(" HttpsPost: Request error , Export failed " + "Status Code = " + statusCode + " and Description = " + statusDescription);
                }
                else
                {
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Export failed " + Convert.ToString(ex.ToString()), STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Status Code " + statusCode, STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error , Status Description " + statusDescription, STP_Deal_No));
                    stTemp = string.Format(" HttpsPost: Request error , Export failed " + Convert.ToString(ex.ToString()));
                }

                oFXC.FIM_Misc2 = stTemp;
                // "EF" marks the export as failed. The same text goes to FIM_Misc2 and to the
                // export failure field.
                oFXC.FIM_Status = "EF";
                oFXC.FIM_File_Exported_Failed = stTemp;
                if (oDBHelper.DB_File_Monitor("FILE_EXPORT_FAILED", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT_FAILED : Deal no '" + STP_Deal_No + "' save status in db.");
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_EXPORT_FAILED : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                }

            }
            catch (System.Exception ex)
            {
                // Exceptions other than WebException are only logged. No monitor record is written
                // for them, and the reply phase still runs.
                this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Request error " + Convert.ToString(ex.ToString()), STP_Deal_No));
            }
            finally
            {
                // Closes the request stream if the write did not finish. Setting it to null
                // prevents the second finally block from closing it again.
                if (objStream != null)
                {
                    objStream.Close();
                    objStream = null;
                }

            }
           

            // The reply phase runs even when the send phase failed. Any exception it raises,
            // including one from a request that was never created, lands in the catches below,
            // which mark the import as failed.
            try
            {
           
                objHttpWebResponse = (HttpWebResponse)objHttpWebRequest.GetResponse();

                statusDescription = objHttpWebResponse.StatusDescription;
                statusCode = objHttpWebResponse.StatusCode.ToString();

                objStream = objHttpWebResponse.GetResponseStream();

                objSReader = new StreamReader(objStream);

                // HtmlDecode turns entities such as &lt; back into markup before the text is
                // logged, archived and parsed as XML.
                sResponse = System.Web.HttpUtility.HtmlDecode(objSReader.ReadToEnd());

                if (!string.IsNullOrWhiteSpace(sResponse))
                {
                    oLogger.LogInformationMessage("Response received for deal no " + oFXC.FIM_Deal_No + " : " + sResponse);
                }


                // ReadToEnd returns an empty string rather than null, so Trim is safe here. A
                // whitespace-only reply takes the else branch.
                if (sResponse.Trim() != "")
                {
                    try
                    {
                        // A missing archive folder is only logged. WriteAllText then throws, the
                        // local catch logs the error, and parsing still continues.
                        if (!(System.IO.Directory.Exists(oIntMap_Settings.Archive_Path)))
                        {
                            oLogger.LogErrorMessage(string.Format(" Archieve file path does not exists.", ""));
                        }
                        // The archived reply is named after the file name part of TargetFileName
                        // and overwrites any earlier file of that name.
                        System.IO.File.WriteAllText(oIntMap_Settings.Archive_Path + "\\" + Path.GetFileName(TargetFileName), sResponse);
                    }
                    catch (System.Exception ex)
                    {
                        this.oLogger.LogErrorMessage(string.Format("Error while {0} ", ex.ToString()));
                    }

                    dsResp = new System.Data.DataSet();

                    // GetXMLtoDS parses the reply into dsResp. On success, the first row of the
                    // header table supplies transactionId, which is stored in FIM_Misc1.
                    if (oCommonMethod.GetXMLtoDS(oLogger, sResponse, STP_Deal_No, ref dsResp))
                    {
                        oFXC.FIM_Misc1 = DB_Com_Methods.Get_Record_Value(dsResp.Tables["header"].Rows[0], "transactionId");

                        // The first option row's name decides the outcome. For example, "data"
                        // upper-cases to "DATA", takes the book ID from the first field row and
                        // sets status "I". Any other name leaves status "E" from the send phase.
                        switch (dsResp.Tables["option"].Rows[0]["name"].ToString().ToUpper())
                        {
                            case "DATA":
                                {
                                    oFXC.FIM_Deal_Book_ID = DB_Com_Methods.Get_Record_Value(dsResp.Tables["field"].Rows[0], "value");
                                    oFXC.FIM_Status = "I";
                                    this.oLogger.LogInformationMessage(string.Format(" Deal No {0} file import successfully.", STP_Deal_No));

                                    break;
                                }
                            case "ERROR":
                                {
                                    oFXC.FIM_Deal_Book_ID = "";
                                    oFXC.FIM_Status = "IF";
                                    oFXC.FIM_Misc2 = "";
                                    // On "ERROR", the option row's value becomes the failure text
                                    // in FIM_Misc2 and the status becomes "IF".
                                    oFXC.FIM_Misc2 = DB_Com_Methods.Get_Record_Value(dsResp.Tables["option"].Rows[0], "value");
                                    this.oLogger.LogErrorMessage(string.Format(" Deal No {0} file import failed due to {1} .", STP_Deal_No, oFXC.FIM_Misc2));
                                    break;
                                }
                        }

                        // A database failure here is only logged, so the parsed status is not
                        // saved but the method returns normally.
                        try
                        {
                            if (oDBHelper.DB_File_Monitor("FILE_IMPORT", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT : Deal no '" + STP_Deal_No + "' status saved successfully in db.");
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                            }

                        }
                        catch (System.Exception ex)
                        {
                            this.oLogger.LogErrorMessage(string.Format(" DB: Response error" + ex.ToString(), STP_Deal_No));
                        }
                    }
                    else
                    {
                        // An unparseable reply sets FML_Import_Status to "IF". FIM_Status keeps
                        // "E" from the send phase.
                        oFXC.FML_Import_Status = "IF";
                        oFXC.FIM_Misc2 = "HttpsPost: Response error. Response message not readable format.";
                        if (oDBHelper.DB_File_Monitor("FILE_IMPORT_FAILED", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status saved successfully in db.");
                        }
                        else
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                        }
                    }
                }
                else
                {
                    // An empty reply is marked the same way. However, the record is saved only if
                    // the request data, not the reply, parses as XML via GetXMLtoDS.
                    oFXC.FML_Import_Status = "IF";
                    oFXC.FIM_Misc2 = "HttpsPost: Response error. Response message not readable format.";
                    dsResp = new System.Data.DataSet();
                    if (oCommonMethod.GetXMLtoDS(oLogger, data, STP_Deal_No, ref dsResp))
                    {
                        if (oDBHelper.DB_File_Monitor("FILE_IMPORT_FAILED", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status saved successfully in db.");
                        }
                        else
                        {
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                        }
                    }
                }

            }
            catch (System.Net.WebException ex)
            {
                // Marks the import as failed before building the message. The record is saved only
                // if the request data parses as XML.
                oFXC.FML_Import_Status = "IF";
                if (ex.Message != null)
                {
                    if (ex.Status.ToString() != null)
                    {
                        statusCode = "";
                        statusDescription = "";
                        oCommonMethod.GetFenicsErrorDescription(ex, ref statusCode, ref statusDescription);
                    }

                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Import failed " + Convert.ToString(ex.ToString()), STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Status Code " + statusCode, STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Status Description " + statusDescription, STP_Deal_No));
                    // Stores the code and description from GetFenicsErrorDescription as the import
                    // failure text.
                    oFXC.FIM_Misc2 = " HttpsPost: Response error , Import failed Status Code = " + statusCode + " Status Description =" + statusDescription;
                }
                else
                {
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Import failed " + Convert.ToString(ex.ToString()), STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Status Code " + statusCode, STP_Deal_No));
                    this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Status Description " + statusDescription, STP_Deal_No));
                    // Without a usable message, the full exception text is stored as the failure
                    // text.
                    oFXC.FIM_Misc2 = " HttpsPost: Response error , Import failed  " + Convert.ToString(ex.ToString());
                }

                dsResp = new System.Data.DataSet();
                if (oCommonMethod.GetXMLtoDS(oLogger, data, STP_Deal_No, ref dsResp))
                {
                    if (oDBHelper.DB_File_Monitor("FILE_IMPORT_FAILED", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status saved successfully in db.");
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                    }
                }
            }
            catch (System.Exception ex)
            {
                // For any other exception, the import is marked failed the same way and saved only
                // when the request data parses. FIM_Misc2 is not changed here.
                dsResp = new System.Data.DataSet();
                oFXC.FML_Import_Status = "IF";
                if (oCommonMethod.GetXMLtoDS(oLogger, data, STP_Deal_No, ref dsResp))
                {
                    if (oDBHelper.DB_File_Monitor("FILE_IMPORT_FAILED", ref oFXC, oInterfaceParams.Product_Code.ToUpper(), this.oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status saved successfully in db.");
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Info_Log, "FILE_IMPORT_FAILED : Deal no '" + STP_Deal_No + "' status failed to save in db.");
                    }
                }
                this.oLogger.LogErrorMessage(string.Format(" HttpsPost: Response error , Import failed " + Convert.ToString(ex.Message), STP_Deal_No));
            }
            finally
            {

                // Closes the reader, the response stream and the response in that order. Then the
                // references are dropped so nothing else holds the connection.
                if (objSReader != null)
                {
                    objSReader.Close();
                }
                if (objStream != null)
                {
                    objStream.Close();
                }
                if (objHttpWebResponse != null)
                {
                    objHttpWebResponse.Close();
                }

                if (objHttpWebResponse != null)
                {
                    objHttpWebResponse = null;
                }

                if (objHttpWebRequest != null)
                {
                    objHttpWebRequest = null;
                }
                if (oCommonMethod != null)
                {
                    oCommonMethod = null;
                }
            }
        }



        /// <summary>
        /// Splits a template into headers and body according to Type. JSON returns the whole
        /// top-level object. XML returns the Header child elements as name/text pairs and replaces
        /// responseContent with the Body inner XML. Any other type returns null. On a parse error,
        /// it blanks responseContent and returns an empty dictionary.
        /// </summary>
        internal Dictionary<object, object> Deserialize(ref string responseContent, string Type)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                Dictionary<object, object> dictContainer = null;


                // A null Type throws here. The catch then blanks responseContent and returns an
                // empty dictionary.
                switch (Type.ToUpper())
                {

                    case "JSON":

                        JavaScriptSerializer oJavaScriptSerializer = new JavaScriptSerializer();

                        // Keys are the top-level JSON property names. Nested objects come back as
                        // Dictionary<string, object>, which ExportHTTPPOST relies on for its
                        // Header entry.
                        dictContainer = oJavaScriptSerializer.Deserialize<Dictionary<object, object>>(responseContent);

                        break;

                    case "XML":
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, no external DTDs or entities are fetched while the XML
                        // loads.
                        doc.XmlResolver = null;
                        doc.LoadXml(responseContent);
                        dictContainer = new Dictionary<object, object>();

                        // Matches only direct children of the root named Header, and only the
                        // first one is used. For example,
                        // <Req><Header><A>1</A></Header><Body><x/></Body></Req> yields {A: "1"}
                        // and content "<x/>".
                        XmlNodeList headerNode = doc.DocumentElement.SelectNodes("Header");
                        if (headerNode.Count > 0)
                        {
                            foreach (XmlNode node in headerNode[0].ChildNodes)
                            {
                                // A header element name that appears twice makes Add throw. The
                                // catch then discards all headers and blanks the content.
                                dictContainer.Add(node.Name, node.InnerText);
                            }
                        }

                        // Without a Body element, responseContent keeps the whole document, which
                        // is then posted as it is.
                        if (doc.DocumentElement.SelectNodes("Body").Count > 0)
                        {
                            responseContent = doc.DocumentElement.SelectNodes("Body")[0].InnerXml;
                        }
                        break;
                }

                return dictContainer;
            }
            catch (System.Exception ex)
            {
                // Blanking the content means the caller posts an empty body instead of the
                // malformed template.
                responseContent = string.Empty;
                oLogger.LogWarningMessage("Request json is not properly formed. Setting request to blank");
                oLogger.LogWarningMessage(ex.Message);
                if (ex.InnerException != null)
                {
                    oLogger.LogWarningMessage(ex.InnerException.Message);
                }

                // Returns an empty dictionary instead of null, so the caller's null check passes
                // and no headers are added.
                return new Dictionary<object, object>();

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
   

}
