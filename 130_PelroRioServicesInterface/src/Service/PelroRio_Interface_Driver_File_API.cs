/// File Export Imp Starts.
using System;
using System.Collections.Generic;
using System.Linq;
using PelroRio.DataContracts;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.DataContracts;
using System.IO;
using PelroRio.Services.Interface.DatabaseClass;

namespace PelroRio.Services.Interface.Service
{
    public partial class PelroRio_Interface_Driver
    {
        #region "Public API Implementation"
        /// <summary>
        /// This method is called by method to deliver Deal details via Async method
        /// </summary>
        /// <param name="requestDTO"></param>
        /// <returns></returns>
        
        public PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(PelroRioAsyncRequestDTO requestDTO)
        {
            FinIQSTPLogger _finIQSTPLogger = null;
            INTMAP_Settings oIntMap = new INTMAP_Settings();
            CommonMethod objCommon = new CommonMethod();
            // Every path through the try or the catch assigns result before the final return.
            PelroRioAsyncResponseDTO result;

            try
            {
                _finIQSTPLogger = new FinIQSTPLogger();
                // The logger is created only when the shared field is still null, so a later call
                // reuses the first call's logger.
                if (oLogger == null)
                {
                    oLogger = _finIQSTPLogger.GetEventDrivenLogger(requestDTO.ProductCode, "API", requestDTO.TemplateCode, requestDTO.LoginID, requestDTO.TransactionNo, "EVENT_DRIVEN", "",
                                                                   "Y", "API");
                }
                // The interface parameters built next feed Get_Config_Data, and both are then
                // handed to the template mapping, so these steps must keep this order.
                Init_CommonVariable();
                List<string> deal = new List<string>();
                deal.Add(requestDTO.TransactionNo);
                // Only the single TransactionNo is processed. EntityId is converted to int here,
                // so a non-numeric value throws and ends in the FAILED result built by the catch.
                oInterfaceParams = new InterfaceParams
                {
                    App_UID = requestDTO.LoginID, AutoSTPFlag = "Y", BusinessDate = Get_Business_Date(Convert.ToInt32(requestDTO.EntityId)), CCSID = "",
                    CSVMappedEntityIDs = requestDTO.EntityId, Cutofftime = "", Deal_No = deal,
                    Documnet_Generation_Type = "N", EventBasedInterfaceYN = "N", Event_Code = requestDTO.EventCode,
                    Export_Pending_Flag = "N", Home_Entity_ID = Convert.ToInt32(requestDTO.EntityId),
                    InterfaceDealType = requestDTO.InterfaceDealType, InterfaceType = "", Interface_Method = "EVENT_DRIVEN", Interval = "15",
                    IsAllEntityFlag = "N", MessageType = "",
                    Product_Code = requestDTO.ProductCode, Product_Type = "", ResponseEventCode = "", SCTRSCMode = "",
                    SCTRSCRetry = 3, SCTRSCRetryExceeded = "N", Template_Code = requestDTO.TemplateCode, UCPButtonId = requestDTO.UCPButtonId,
                    UCPTemplateRef = requestDTO.UCPTemplateRef, UCPTokenId = requestDTO.UCPTokenId, UseCutOffTime = "N",
                    UseDbToExtractDealData = requestDTO.UseDbToExtractDealData, SourceApplicationMode = "API"
                };
                oConfig_Data = Get_Config_Data(oInterfaceParams);
                
                // We first derive the integration map from database
                InterfaceTemplateEventMapping objTemplateMapping = new InterfaceTemplateEventMapping(oLogger, oConfig_Data, oInterfaceParams);
                oIntMap = objTemplateMapping.SelectSingleINTMAPSetup(requestDTO.EntityId, requestDTO.ProductCode, requestDTO.TemplateCode, requestDTO.EventCode, ref dtTags_Info, string.Empty, requestDTO.UCPTemplateRef);

                // A blank export channel returns FAILED with code "-1" before anything is
                // exported; the finally block still runs.
                if (string.IsNullOrWhiteSpace(oIntMap.Export_Channel_Id))
                {
                    result = new PelroRioAsyncResponseDTO
                    {
                        LoginID = requestDTO.LoginID, RequestId = requestDTO.RequestId, ResponseDatetTime = DateTime.Now, Status = "FAILED",
                        ErrorMessage = "Export channel is blank.", ErrorCode = "-1"
                    };
                    return result;
                }
                oLogger.LogDebugMessage(" Export Channel : " + oIntMap.Export_Channel_Id);

                // If source is db then no need to pre-generate of Target file content
                if (oIntMap.Export_Channel_Id.ToUpper() == "HTTP POST")
                {   // Manupulate sourceFileContent 
                    // && binds tighter than ||, so the POST branch reads
                    // PelroRio_HTTPPOST_Settings without the null checks that guard the GET
                    // branch. GET, or POST with no template content, always sends the request
                    // content instead of extracting from the database.
                    if (oIntMap != null && oIntMap.PelroRio_HTTPPOST_Settings != null && oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method == "GET" || (oIntMap.PelroRio_HTTPPOST_Settings.HTTP_Method == "POST" && string.IsNullOrWhiteSpace(oIntMap.sourceFileContent)))
                    {
                        // This changes the caller's request object, which decides the branch
                        // below.
                        requestDTO.UseDbToExtractDealData = false;
                    }
                }
                else if (!string.IsNullOrWhiteSpace(oIntMap.Source_File_Path))
                {
                    requestDTO.UseDbToExtractDealData = true;
                }
                else
                {
                    requestDTO.UseDbToExtractDealData = false;
                }

                // Get XML configuration into internal variables
                oLstIntMap_Settings = new List<INTMAP_Settings>();
                // A one-element list holding only this request's map.
                oLstIntMap_Settings.Add(oIntMap);

                // Initialize the dataContract
                finIQSTPProcessorResponse = new FinIQSTPProcessorResponse
                {
                    RequestID = requestDTO.RequestId,
                    DealProcessStatus = new List<DealProcessStatus>()
                };

                // Process the record
                if (!requestDTO.UseDbToExtractDealData)
                {
                    //Altering the source content in case the request is requested with some, replacement value.
                    //Note the request will have replacement value in some cases like trn-no and message, content etc.
                    if (!string.IsNullOrWhiteSpace(requestDTO.RequestContent))
                    {
                        // Runs only for non-blank request content; blank or whitespace content is
                        // reset to empty.
                        requestDTO.RequestContent = objCommon.GenerateJsonMessage(requestDTO.RequestContent, string.Empty, oIntMap.sourceFileContent, oLogger);
                    }
                    else
                    {
                        requestDTO.RequestContent = string.Empty;
                    }
                    if (!string.IsNullOrWhiteSpace(oIntMap.Export_Channel_Id))
                    {
                        DB_Common_Function objCommonFunction = new DB_Common_Function(oLogger);
                        //If the content extracted like API getDocAck then for this interface the no extraction happens from database
                        if (!string.IsNullOrWhiteSpace(oIntMap.sourceFileContent))
                        {
                            // Content precedence is the processed request content, then the
                            // template content, then the whole file at Source_File_Path, and
                            // otherwise empty.
                            if (!string.IsNullOrWhiteSpace(requestDTO.RequestContent))
                            {
                                TargetFileContent = requestDTO.RequestContent;
                            }
                            else
                            {
                                TargetFileContent = oIntMap.sourceFileContent;
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace(oIntMap.Source_File_Path))
                        {
                            TargetFileContent = System.IO.File.ReadAllText(oIntMap.Source_File_Path);
                        }
                        else
                        {
                            TargetFileContent = string.Empty;
                        }
                        // Export_File is given no deal number or content, so these instance fields
                        // are set before it is called.
                        STP_Deal_No = requestDTO.TransactionNo;
                        Option_ID = requestDTO.RequestId;
                        oIntMap_Settings = oIntMap;

                        result = new PelroRioAsyncResponseDTO();

                        // The result is passed by reference for Export_File to fill. The returned
                        // flag only selects the log line, and the result is returned either way.
                        bool isExportSuccess = Export_File(objCommonFunction, null, ref result);

                        if (isExportSuccess)
                            oLogger.LogDebugMessage(" Request Message export succssfully.");
                        else
                            oLogger.LogDebugMessage(" Request Message failed to export.");

                        return result;
                    }
                }
                else
                {
                    oLogger.LogDebugMessage(" Before GenerateDocument");
                    // The database path reports its outcome through
                    // finIQSTPProcessorResponse.DealProcessStatus, which is checked next.
                    GenerateDocument(string.Empty);
                    oLogger.LogDebugMessage(" After GenerateDocument");
                }

                // Success needs a first status entry whose ErrorMessage, ErrorCode and Status are
                // all blank, so the success result carries an empty Status.
                if (finIQSTPProcessorResponse.DealProcessStatus.Count > 0 && string.IsNullOrWhiteSpace(finIQSTPProcessorResponse.DealProcessStatus[0].ErrorMessage) && string.IsNullOrWhiteSpace(finIQSTPProcessorResponse.DealProcessStatus[0].ErrorCode) && string.IsNullOrWhiteSpace(finIQSTPProcessorResponse.DealProcessStatus[0].Status))
                {
                    oLogger.LogInformationMessage("Response processed successfully for deal no:" + finIQSTPProcessorResponse.DealProcessStatus[0].DealNo);
                    result = new PelroRioAsyncResponseDTO { LoginID = requestDTO.LoginID, RequestId = requestDTO.RequestId, ResponseDatetTime = DateTime.Now, Status = finIQSTPProcessorResponse.DealProcessStatus[0].Status, ErrorMessage = string.Empty, ErrorCode = "", RequestContent = finIQSTPProcessorResponse.DealProcessStatus[0].RequestContent };
                }
                else
                {
                    oLogger.LogInformationMessage("Response could not be processed for deal no:" + requestDTO.RequestId);
                    // If DealProcessStatus is empty, indexing [0] throws, and the catch block
                    // turns this into a FAILED result.
                    result = new PelroRioAsyncResponseDTO { LoginID = requestDTO.LoginID, RequestId = requestDTO.RequestId, ResponseDatetTime = DateTime.Now, Status = finIQSTPProcessorResponse.DealProcessStatus[0].Status, ErrorMessage = finIQSTPProcessorResponse.DealProcessStatus[0].ErrorMessage, ErrorCode = finIQSTPProcessorResponse.DealProcessStatus[0].ErrorCode, RequestContent = finIQSTPProcessorResponse.DealProcessStatus[0].RequestContent };
                }

            }
            catch (Exception ex)
            {
                // Only the innermost exception's message goes back to the caller, while the full
                // exception is logged.
                result = new PelroRioAsyncResponseDTO { LoginID = requestDTO.LoginID, RequestId = requestDTO.RequestId, ResponseDatetTime = DateTime.Now, Status = "FAILED", ErrorMessage = ex.GetBaseException().Message, ErrorCode = "-1" };
                oLogger.LogErrorMessage("Error while AsyncResponseAPI : " + ex);
            }
            finally
            {
                // Runs after the early returns as well, marking the end of the method in the log.
                oLogger.WriteMethodEndDebugSymbol();
            }
            return result;
        }
        #endregion
    }
    }
