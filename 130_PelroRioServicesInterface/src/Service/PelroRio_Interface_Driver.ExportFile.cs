/*
 * Sends a generated deal message file to the channel configured in the interface mapping and
 * records the result. ExportFile checks that the target file exists and writes a file-monitor
 * audit row. It then applies the per-request auto-STP flag through CheckAutoSTPStatus, and only
 * when auto export ends up "Y" does it call Export_File. Export_File optionally validates JSON or
 * XML content, then dispatches on the channel name to the MQ series, HTTP, e-mail, FTP, SFTP,
 * disk, Brararia or DradaNor senders. Its boolean result sets the deal status in
 * finIQSTPProcessorResponse, the tri-state flag and, for one-way sends, the monitor row; a
 * successful export ends with UpdateLowAck. State is shared through driver fields such as
 * TargetFileName, TargetFileContent, STP_Deal_No and oIntMap_Settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.Service.Export;

namespace PelroRio.Services.Interface.Service
{
    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {
        #region[ExportFile]

        /// <summary>
        /// Runs the whole export for the current deal and returns nothing, so the outcome shows
        /// only in logs, finIQSTPProcessorResponse and the file-monitor row. TargetFileName,
        /// TargetFileContent, oIntMap_Settings, oConfig_Data and oInterfaceParams must already be
        /// set on the driver. Exceptions that escape the steps below are logged with the deal and
        /// channel and then rethrown.
        /// </summary>
        private void ExportFile()
        {
            DB_Common_Function db_Helper = null;
            FXC_TELVODEX_Interface_File_Monitor objFile_Monitor = null;
            try
            {
                this.oLogger.LogDebugMessage("Inside ExportFile..");
                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Export process start for file " + TargetFileName + ".");
                // A missing output file ends the run with only a warning: no monitor row, no
                // status change and no export.
                if (File.Exists(TargetFileName))
                {
                    db_Helper = new DB_Common_Function(this.oLogger);

                    // The monitor record goes in by ref as null, and after a true result the code
                    // below reads and sets its fields, so it relies on the audit having filled it.
                    // A false result logs a monitor failure and skips the export entirely.
                    if (InterfaceTrafficMonitorAudit(ref objFile_Monitor))
                    {
                        // Auto STP MSGGEN updation
                        if (this.finIQSTPProcessorResponse != null)
                        {
                            // DealProcessStatus is assumed to hold at least one entry; the last
                            // entry, the current deal's, is tracked. Status moves from MSGGEN here to
                            // MSGGENEXPORT or MSGGENEXPORTFAILED once the channel result is known.
                            this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].RequestContent = TargetFileContent;
                            this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "";
                            this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "";
                            this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].Status = "MSGGEN";
                        }

                        // Must run before the Auto_Export_YN test, because it can turn a
                        // configured "Y" into "N" when the request's AutoSTPFlag is anything but
                        // "Y". In that case the deal is audited but not sent.
                        CheckAutoSTPStatus(this.oLogger, oInterfaceParams, ref this.oIntMap_Settings);

                        this.oLogger.LogDebugMessage("Auto export flag  value  : " + oIntMap_Settings.Auto_Export_YN);

                        // Only an exact, case-sensitive "Y" exports. A null or empty flag, which
                        // CheckAutoSTPStatus leaves unchanged, also skips the export, with nothing
                        // logged beyond the debug line above.
                        if (this.oIntMap_Settings.Auto_Export_YN == "Y")
                        {
                            this.oLogger.LogDebugMessage("Auto export " + this.oInterfaceParams.Product_Code.ToUpper() + "_UseTriStateOptionExport value  : " + this.oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper());
                            // With the tri-state option on, FIM_Misc3 is stored as "Y" before
                            // sending. It then becomes "P" after a successful one-way send or "N"
                            // after a failed one; two-way HTTP sends leave it at "Y". Only a
                            // DB_Unsuccessful response stops the run, and here that happens before
                            // anything is sent.
                            if (this.oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                            {
                                
                                objFile_Monitor.FIM_Misc3 = "Y";
                                if (db_Helper.DB_File_Monitor(CONST_TRI_STATE, ref objFile_Monitor, this.oInterfaceParams.Product_Code, this.oInterfaceParams.App_UID, this.oConfig_Data.Config_UseProductWiseStoredProcedure, this.oInterfaceParams.InterfaceDealType, this.oInterfaceParams.InterfaceType) == Database_Transaction_Response.DB_Unsuccessful)
                                { return; }
                            }
                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to " + this.oIntMap_Settings.Export_Channel_Id + " Start...");

                            // Starts empty, so the one-way branch finds no ResponseContent unless
                            // the HTTP POST path replaced or filled it; the other channels never
                            // touch it.
                            PelroRio.Services.Interface.DataContracts.PelroRioAsyncResponseDTO pelroRioAsyncResponseDTO = new DataContracts.PelroRioAsyncResponseDTO();
                            // Exceptions raised inside Export_File's try become a false result, so
                            // a content validation failure takes the same failure branch as a
                            // refused send.
                            if (Export_File(db_Helper, objFile_Monitor, ref pelroRioAsyncResponseDTO))
                            {
                                if (this.finIQSTPProcessorResponse != null)
                                {
                                    this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "";
                                    this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "";
                                    this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].Status = "MSGGENEXPORT";
                                }

                                // A null HTTP POST settings object counts as one-way, so channels
                                // without HTTP settings take this branch. For two-way HTTP,
                                // neither the success nor the failure path updates the monitor row
                                // here.
                                if (this.oIntMap_Settings.PelroRio_HTTPPOST_Settings == null || this.oIntMap_Settings.PelroRio_HTTPPOST_Settings.HTTP_Request.ToUpper() == "ONE WAY")
                                {
                                    this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exported successfully.");
                                    
                                    // Marks the row exported ("E") by the current App_UID. A blank
                                    // response keeps whatever FML_Trade_Export_Message already
                                    // held instead of clearing it.
                                    objFile_Monitor.FIM_Status = "E";
                                    objFile_Monitor.FIM_File_Exported_By = this.oInterfaceParams.App_UID;
                                    if (!string.IsNullOrWhiteSpace(pelroRioAsyncResponseDTO.ResponseContent))
                                    {
                                        objFile_Monitor.FML_Trade_Export_Message = pelroRioAsyncResponseDTO.ResponseContent;                                       
                                    }
                                    // The e-mail audit runs only after the exported status is
                                    // saved. A failed save skips the audit but still falls through
                                    // to the tri-state "P" update below.
                                    if (db_Helper.DB_File_Monitor(PelroRio_Interface_Driver.CONST_FILEEXPORT, ref objFile_Monitor, this.oInterfaceParams.Product_Code, this.oInterfaceParams.App_UID, this.oConfig_Data.Config_UseProductWiseStoredProcedure, this.oInterfaceParams.InterfaceDealType, this.oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                    {
                                        // This block's own catch logs and swallows any error, so
                                        // an audit failure does not change the export outcome or
                                        // the deal status.
                                        if (this.oConfig_Data.CONFIG_Email_Service_Call_From_Interface == "Y")
                                        {
                                            try
                                            {
                                                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Email service call begin..");
                                                // Prefers the archived copy. For TargetFileName
                                                // C:\out\D1.xml and archive path D:\arch it checks
                                                // D:\arch\D1.xml first, then falls back to
                                                // C:\out\D1.xml. If the archive directory is
                                                // missing, or neither file exists, no audit row is
                                                // written and only the begin and end lines are
                                                // logged.
                                                if (Directory.Exists(this.oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path))
                                                {
                                                    if (File.Exists(this.oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + @"\" + Path.GetFileName(TargetFileName)))
                                                    {
                                                        if (db_Helper.DB_Bulk_File_Monitor_Email_Audit(this.oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + @"\" + Path.GetFileName(TargetFileName), this.oInterfaceParams.Product_Code, this.oInterfaceParams.App_UID, this.oConfig_Data.Config_UseProductWiseStoredProcedure, this.oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                                        {
                                                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Email service calling record insert successfully.");
                                                        }
                                                        else
                                                        {
                                                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Error while email service calling record insertion process.");
                                                        }
                                                    }
                                                    else if (File.Exists(TargetFileName))
                                                    {
                                                        if (db_Helper.DB_Bulk_File_Monitor_Email_Audit(TargetFileName, this.oInterfaceParams.Product_Code, this.oInterfaceParams.App_UID, this.oConfig_Data.Config_UseProductWiseStoredProcedure, this.oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)
                                                        {
                                                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Email service calling record insert successfully.");
                                                        }
                                                        else
                                                        {
                                                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Error while email service calling record insertion process.");
                                                        }
                                                    }
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Email service error : " + ex.ToString());
                                            }
                                            finally
                                            {
                                                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Email service call end..");
                                            }
                                            
                                        }
                                    }

                                    // Reached even when the exported-status write failed, so
                                    // FIM_Misc3 becomes "P" whenever a one-way send succeeded. A
                                    // failed write returns early, which also skips UpdateLowAck
                                    // and the end log.
                                    if (this.oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                                    {
                                        objFile_Monitor.FIM_Misc3 = "P";
                                        if (db_Helper.DB_File_Monitor(CONST_TRI_STATE, ref objFile_Monitor, this.oInterfaceParams.Product_Code, this.oInterfaceParams.App_UID, this.oConfig_Data.Config_UseProductWiseStoredProcedure, this.oInterfaceParams.InterfaceDealType, this.oInterfaceParams.InterfaceType) == Database_Transaction_Response.DB_Unsuccessful)
                                        { return; }
                                    }
                                }
                                // This runs after every successful export, one-way or two-way. It
                                // only acts on Brararia channels and does nothing otherwise. Its
                                // exceptions reach the outer catch.
                                UpdateLowAck();
                            }
                            else
                            {
                                // The failure status uses ErrorCode "ERROR" and a message naming
                                // the deal. Unlike the success path, the monitor row's FIM_Status
                                // is not updated here.
                                if (this.finIQSTPProcessorResponse != null)
                                {
                                    this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "ERROR";
                                    this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "Deal no '" + STP_Deal_No + "' failed to export.";
                                    this.finIQSTPProcessorResponse.DealProcessStatus[this.finIQSTPProcessorResponse.DealProcessStatus.Count - 1].Status = "MSGGENEXPORTFAILED";
                                }
                                if (this.oIntMap_Settings.PelroRio_HTTPPOST_Settings == null || this.oIntMap_Settings.PelroRio_HTTPPOST_Settings.HTTP_Request.ToUpper() == "ONE WAY")
                                {
                                    this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' failed to export.");
                                    // On a one-way failure only the tri-state flag records the
                                    // result ("N"). Without that option, this path writes nothing
                                    // about the failed send to the database.
                                    if (this.oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")
                                    {
                                        objFile_Monitor.FIM_Misc3 = "N";
                                        if (db_Helper.DB_File_Monitor(CONST_TRI_STATE, ref objFile_Monitor, this.oInterfaceParams.Product_Code, this.oInterfaceParams.App_UID, this.oConfig_Data.Config_UseProductWiseStoredProcedure, this.oInterfaceParams.InterfaceDealType, this.oInterfaceParams.InterfaceType) == Database_Transaction_Response.DB_Unsuccessful)
                                        { return; }
                                    }
                                }
                            }
                            // Not reached after an early return on a failed tri-state write.
                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + this.oIntMap_Settings.Export_Channel_Id + " End...");
                        }
                    }
                    else
                    {
                        this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "File Monitor Entry Failed.");
                    }
                }
                else
                {
                    this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Warning_Log, "Output file '" + TargetFileName + "' does not exists.");
                }
            }
            catch (Exception ex)
            {
                // Logs the deal and channel, then rethrows so the caller sees the failure; the
                // finally block below still runs.
                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + this.oIntMap_Settings.Export_Channel_Id + " End with error...");
                throw ex;
            }
            finally
            {
                if (db_Helper != null)
                {
                    db_Helper = null;
                }
                this.oLogger.LogDebugMessage("Outside ExportFile..");
            }
        }

        /// <summary>
        /// Sends TargetFileContent through the channel named in Export_Channel_Id and reports
        /// success as a bool. Only the HTTP POST case writes to pelroRioAsyncResponseDTO; the other
        /// channels leave the caller's object untouched. A channel name that matches no case
        /// returns false.
        /// </summary>
        private bool Export_File(DB_Common_Function objDBHelper, FXC_TELVODEX_Interface_File_Monitor objFile_Monitor, ref PelroRio.Services.Interface.DataContracts.PelroRioAsyncResponseDTO pelroRioAsyncResponseDTO)
        {
            // Both the MQ and Brararia helpers are built whatever the channel is, so their
            // constructors run even for e-mail, FTP and disk exports.
            IBMMQ mqExport = new IBMMQ(this.oLogger, this.oConfig_Data.CONFIG_ENABLETIMEZONE, oInterfaceParams.BusinessDate, this.oIntMap_Settings, this.oConfig_Data.CONFIG_Import_Receive_Time_Out_In_Seconds, this.oConfig_Data.Config_USE_Message_Expiry, this.oConfig_Data.Config_USE_Message_Expiry_In_Seconds, this.dtTags_Info, this.oConfig_Data.Config_USE_MQ_Static_Connection_Pool, 30, this.oConfig_Data);
            BrarariaExport brarariaExport = new BrarariaExport(this.oLogger, this.oConfig_Data.CONFIG_ENABLETIMEZONE, oInterfaceParams.BusinessDate, this.oIntMap_Settings, this.oConfig_Data.CONFIG_Import_Receive_Time_Out_In_Seconds);
            
            bool _retval;
            CommonMethod common = new CommonMethod();

            try
            {
                // A null Export_Channel_Id throws here, inside the try, and so yields false.
                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Export Channel : " + this.oIntMap_Settings.Export_Channel_Id.ToString().ToUpper());

                // Default result. Any path that neither sets _retval nor returns directly, such as
                // an e-mail send that returns false without throwing, reports false.
                _retval = false;

                #region Validate Json tag parsing and input data strucutre
                                
                // Content is checked before any channel is tried. For a "json" or "JSON" extension
                // with ValidateSTPMessageParsingErrorYN true, invalid content throws, the catch
                // below turns it into false, and nothing is sent. With the flag off, or for any
                // other extension, validation is skipped.
                if (!string.IsNullOrWhiteSpace(this.oIntMap_Settings.Source_File_Extension))
                {
                    switch (this.oIntMap_Settings.Source_File_Extension.ToUpper())
                    {
                        case "JSON":
                            if (!this.oIntMap_Settings.ValidateSTPMessageParsingErrorYN)
                                break;
                            if (common.IsJsonValid(this.oLogger, TargetFileContent))
                            {
                                oLogger.LogDebugMessage("Json input data validate successfully.");
                                break;
                            }
                            else throw new Exception("Json input data parsing validation failed.");
                        case "XML":
                            if (!this.oIntMap_Settings.ValidateSTPMessageParsingErrorYN)
                                break;
                            if (common.IsXMLValid(this.oLogger, TargetFileContent).IsValid)
                            {
                                oLogger.LogDebugMessage("XML input data validate successfully.");
                                break;
                            }
                            else throw new Exception("XML input data parsing validation failed.");
                        default:
                            oLogger.LogDebugMessage("Skip the validation for " + this.oIntMap_Settings.Source_File_Extension.ToUpper());
                            break;
                    }
                }
                else
                {
                    if (this.oLogger != null)
                    {
                        oLogger.LogDebugMessage("Source file extension not configured in INTMAP.");
                    }
                }
                #endregion
                // Matching ignores case because the id is upper-cased, but the spelling must be
                // exact, including the space in "HTTP POST" and the hyphen in "E-MAIL".
                switch (this.oIntMap_Settings.Export_Channel_Id.ToString().ToUpper())
                {
                    #region[MQ Series]

                    case "MQSERIES":

                        // _Msg is declared in this case but is scoped to the whole switch, which
                        // is why the Brararia case can assign it without declaring it.
                        string _Msg = string.Empty;
                        
                        // The result comes straight from the MQ series sender. _Msg is filled by
                        // ref but not read afterwards.
                        _retval = mqExport.ExportToMQ(oInterfaceParams, TargetFileContent,TargetFileName, this.STP_Source_System, this.STP_Deal_No, this.Option_ID, UniqueMessageRef_ID, ref _Msg);
                        break;

                    #endregion
                    #region[HTTP]

                    case "HTTP POST":
                        {
                            // Replaces the caller's object, so content left from an earlier call
                            // cannot carry into this response.
                            pelroRioAsyncResponseDTO = new PelroRioAsyncResponseDTO();

                            // A blank processing type sends nothing and leaves _retval false, so
                            // ExportFile treats the deal as failed.
                            if (string.IsNullOrWhiteSpace(this.oIntMap_Settings.PelroRio_HTTPPOST_Settings.RequestProcessingType))
                            {
                                break;
                            }
                            //Rebuild Dotnet HTTPClient helper Object
                            string messageResponse = "";
                            // Both "HTTPCLIENT" and "HTTP CLIENT", in any case, select this client
                            // path; any other non-blank type goes to ExportHTTPPOST.
                            if (this.oIntMap_Settings.PelroRio_HTTPPOST_Settings.RequestProcessingType.ToUpper() == "HTTPCLIENT" || this.oIntMap_Settings.PelroRio_HTTPPOST_Settings.RequestProcessingType.ToUpper() == "HTTP CLIENT")
                            {
                                string httpHeader = "";
                                Dictionary<string, string> httpHeaderParams = new Dictionary<string, string>();
                                httpHeader = this.oIntMap_Settings.PelroRio_HTTPPOST_Settings.HeaderParameters;
                                // Header values are built from the configured HeaderParameters
                                // text, using the deal number, output extension, message ref, user
                                // id and entity id.
                                httpHeaderParams = common.EvaluateTagFromMessage(this.oLogger, httpHeader, this.STP_Deal_No, this.oIntMap_Settings.Output_File_Extension, UniqueMessageRef_ID, oInterfaceParams.App_UID, oIntMap_Settings.Entity_Id);

                                Export.HTTPPOST.HTTPClientReqeust client = new Export.HTTPPOST.HTTPClientReqeust(this.oIntMap_Settings, this.oLogger);
                                // On success the DTO carries Status "SUCCESS" and the raw
                                // response. On failure it carries Status "FAILED" with ErrorCode
                                // "0000", and _retval stays false. Both keep the request content,
                                // the response text and the local time of the response.
                                if (client.ExecuteGetMethod(this.STP_Deal_No, this.TargetFileContent, ref messageResponse, httpHeaderParams))
                                    {
                                        pelroRioAsyncResponseDTO = new DataContracts.PelroRioAsyncResponseDTO()
                                        {
                                            ErrorCode = "",
                                            ErrorMessage = "",
                                            LoginID = this.oInterfaceParams.App_UID,
                                            RequestId = this.STP_Deal_No,
                                            ResponseDatetTime = DateTime.Now,
                                            RequestContent = this.TargetFileContent,
                                            ResponseContent = messageResponse,
                                            Status = "SUCCESS"
                                        };
                                    _retval = true;
                                }
                                else
                                {
                                    pelroRioAsyncResponseDTO = new DataContracts.PelroRioAsyncResponseDTO()
                                    {
                                        ErrorCode = "0000",
                                        ErrorMessage = "ERROR WHILE EXPORT MSG",
                                        LoginID = this.oInterfaceParams.App_UID,
                                        RequestId = this.STP_Deal_No,
                                        ResponseDatetTime = DateTime.Now,
                                        RequestContent = this.TargetFileContent,
                                        ResponseContent = messageResponse,
                                        Status = "FAILED"
                                    };
                                }
                                // The DTO is logged as XML after every client call, whether it
                                // succeeded or failed.
                                this.oLogger.LogDebugMessage("Response Datacontract : " + pelroRioAsyncResponseDTO.TryGetXML<PelroRioAsyncResponseDTO>());
                                               
                                // Two-way responses go to ResponseHandler whether or not the send
                                // succeeded. Its outcome is only logged and does not change
                                // _retval.
                                if (this.oIntMap_Settings.PelroRio_HTTPPOST_Settings.HTTP_Request.ToUpper() == "TWO WAY")
                                {
                                    oLogger.LogInformationMessage("HttpClient : Proceeding to response handling.");

                                    ResponseHandler responseHandler = new ResponseHandler(this.oLogger, this.oIntMap_Settings, this.oInterfaceParams);
                                    string jsonString = messageResponse;

                                    if ((bool)responseHandler.ProcessAPIResponsewithJSONInternal(jsonString, STP_Deal_No))
                                    {
                                        oLogger.LogInformationMessage("HttpClient : Response processed successfully for deal no:" + STP_Deal_No);
                                    }
                                    else
                                    {
                                        oLogger.LogInformationMessage("HttpClient : Response could not be processed for deal no:" + STP_Deal_No);
                                    }
                                }
                            }
                            else
                            {
                                // ExportHTTPPOST receives the content, monitor record, DTO and
                                // result by ref and sets _retval itself. Because TargetFileContent
                                // is passed by ref, it may change the driver's content.
                                ExportHTTPPOST(ref TargetFileContent, STP_Deal_No, Option_ID, ref objFile_Monitor, objDBHelper, ref _retval, ref pelroRioAsyncResponseDTO);
                            }
                            break;
                        }

                    #endregion
                    #region[Email]

                    case "E-MAIL":
                        try
                        {
                            EmailExport emailExport = new EmailExport(this.oLogger);
                            // A true result returns at once. A false result without an exception
                            // reaches the break and returns the default false.
                            if (emailExport.Export(this.oIntMap_Settings, TargetFileContent, TargetFileName, this.STP_Deal_No, this.Option_ID))
                            {
                                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Email sent sucessfully.");
                                return true;
                            }
                        }
                        catch (Exception exEmail)
                        {
                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while email sending...." + exEmail.ToString());
                            return false;
                        }
                        break;

                    #endregion
                    #region[FTP]

                    case "FTP":
                        FTPExport objFTPExport = null;
                        try
                        {
                            objFTPExport = new FTPExport(this.oLogger);
                            // Follows the e-mail pattern: success returns true, a false result
                            // falls through to the default false, and an exception is logged and
                            // returns false.
                            if (objFTPExport.Export(this.oIntMap_Settings, TargetFileContent, TargetFileName))
                            {
                                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "Email sent sucessfully.");
                                return true;
                            }                            
                        }
                        catch (Exception exFTPEmail)
                        {
                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while email sending...." + exFTPEmail.ToString());
                            return false;
                        }
                        finally
                        {
                            if (objFTPExport != null)
                            {
                                objFTPExport = null;
                            }
                        }
                        break;

                    #endregion
                    #region[SFTP]

                    case "SFTP":
                        FTPExport _objFTPExport = null;
                        try
                        {
                            _objFTPExport = new FTPExport(this.oLogger);
                            // The SFTP sender receives the configured Config_SFTP_ClientExePAth,
                            // the host, the remote folder and the target file. It also receives
                            // output and status log files named CoreFTPOutLog.log and
                            // CoreFTPStatusLog.log under the mapping's Log_File_Path.
                            if (_objFTPExport.ExportFileViaSFTP(this.oConfig_Data.Config_SFTP_ClientExePAth, this.oIntMap_Settings.PelroRio_FTP_Settings.HostName, this.oIntMap_Settings.PelroRio_FTP_Settings.Remote_Folder, TargetFileName, this.oIntMap_Settings.Log_File_Path + "/CoreFTPOutLog.log", this.oIntMap_Settings.Log_File_Path + "/CoreFTPStatusLog.log","5000"))
                            {
                                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Info_Log, "SFTP file export sucessfully.");
                                return true;
                            }
                        }
                        catch (Exception exFTPEmail)
                        {
                            this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while SFTP sending...." + exFTPEmail.ToString());
                            return false;
                        }
                        finally
                        {
                            if (_objFTPExport != null)
                            {
                                _objFTPExport = null;
                            }
                        }
                        break;

                    #endregion
                    #region[Hard Drive]

                    case "HARDDRIVE":
                        {
                            HardDriveExport hardDriveExport = new HardDriveExport(this.oLogger);
                            try
                            {
                                // Returns the disk writer's result directly. An exception is
                                // logged and falls through to the break, so the method returns
                                // false.
                                return hardDriveExport.ExportMessageToHardDrive(this.oIntMap_Settings, this.oInterfaceParams.Documnet_Generation_Type, TargetFileName);
                            }
                            catch (Exception exHardDrive)
                            {
                                this.oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while hard drive : " + exHardDrive.ToString());
                            }
                            finally
                            {
                                if (hardDriveExport != null)
                                {
                                    hardDriveExport = null;
                                }
                            }
                            break;
                        }

                    #endregion
                    #region[Brararia]

                    case "BRARARIA API":
                    // Both Brararia variants share one sender, and the channel name decides nothing
                    // further here.
                    case "BRARARIA SSL API":
                        {
                            _Msg = string.Empty;
                            // The result comes from the Brararia sender. ExportFile calls
                            // UpdateLowAck only after it sees this succeed.
                            _retval = brarariaExport.ExportToBrararia(this.STP_Deal_No, TargetFileContent, this.UniqueMessageRef_ID,ref _Msg);
                            break;
                        }
                    #endregion
                    #region DradaNor
                    case "DRADANOR":
                        {
                            // Unlike the other channels, DradaNor also receives the order, quote
                            // request and note deal identifiers.
                            DradaNorAExport export = new DradaNorAExport(this.oLogger, this.oInterfaceParams, this.Note_Deal_ID);
                            // The result comes straight from the DradaNor exporter, which also
                            // gets the configuration and mapping along with the identifiers.
                            _retval = export.Export(this.oConfig_Data, this.oIntMap_Settings, this.STP_Deal_No, this.OrderID, this.QuoteRequestId, this.UniqueMessageRef_ID, TargetFileContent);
                            break;
                        }
                        #endregion
                }

                return _retval;
            }
            catch (Exception ex)
            {
                // Any exception inside the try, including a content validation failure, is logged
                // here and reported as false, so ExportFile takes its failure branch.
                this.oLogger.WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error While Export_File to channel : " + ex.ToString());
                return false;
            }
            finally
            {
                mqExport = null;
            }
        }

        #endregion


        

        /// <summary>
        /// Folds the per-request AutoSTPFlag into the mapping's Auto_Export_YN and writes the
        /// result back through ref into the driver's settings. A mapping "Y" with flag "Y" or a
        /// blank flag stays "Y". A mapping "Y" with flag "N" or "y" becomes "N", and a mapping "X"
        /// becomes "N". A null or empty mapping value is left as is. Errors are logged, not thrown.
        /// </summary>
        private void CheckAutoSTPStatus(NDLib.Core.Com.Logger oLogParm, InterfaceParams oInputReqParm, ref INTMAP_Settings oIntmapParm)
        {
            try
            {
                oLogParm.WriteMethodBeginDebugSymbol();

                if (!string.IsNullOrEmpty(oIntmapParm.Auto_Export_YN))
                {
                    if (oIntmapParm.Auto_Export_YN == "Y")
                    {
                        if (!string.IsNullOrWhiteSpace(oInputReqParm.AutoSTPFlag))
                        {
                            if (oInputReqParm.AutoSTPFlag == "Y")
                            {
                                oIntmapParm.Auto_Export_YN = "Y";
                            }
                            else
                            {
                                oIntmapParm.Auto_Export_YN = "N";
                            }
                        }
                    }
                    else// Always set Export as N, if Auto_Export_YN is not Y
                    {
                        oIntmapParm.Auto_Export_YN = "N";
                    }
                }
            }
            catch (Exception ex)
            {
                oLogParm.LogErrorMessage("Error while evaluating CheckAutoSTPStatus function " + ex.ToString());
            }
            finally
            {
                oLogParm.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Called only after a successful export. Builds its own BrarariaExport from the same
        /// settings instead of reusing the one in Export_File.
        /// </summary>
        private void UpdateLowAck()
        {
            try
            {
                // The channel matches by substring, so both "BRARARIA API" and "BRARARIA SSL API"
                // trigger the low-acknowledgement update for UniqueMessageRef_ID. A failed update
                // is only logged.
                if (this.oIntMap_Settings.Export_Channel_Id.ToUpper().Contains("BRARARIA"))
                {
                    BrarariaExport brarariaExport = new BrarariaExport(this.oLogger, this.oConfig_Data.CONFIG_ENABLETIMEZONE, oInterfaceParams.BusinessDate, this.oIntMap_Settings, this.oConfig_Data.CONFIG_Import_Receive_Time_Out_In_Seconds);
                    if (brarariaExport.UpdateBrarariaLowAck(this.UniqueMessageRef_ID))
                    {
                        this.oLogger.WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Low ack update successfully for Unique PelroRioMessageID : " + this.UniqueMessageRef_ID);
                    }
                    else
                    {
                        this.oLogger.WriteLog(global::PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Failed to update Low ack for Unique PelroRioMessageID : " + this.UniqueMessageRef_ID);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
