/*
 * Gathers the deals waiting for message generation and the SCTRSC request deals, resets the
 * driver's shared fields per run and per deal, and writes file-monitor audit records for generated
 * and exported files. All of these methods share the class-level fields (oLogger,
 * oInterfaceParams, oConfig_Data, oIntMap_Settings, TargetFileName and the per-deal identifiers),
 * so the values they read are whatever earlier steps left there. InitializeDealsVariable and the
 * monitor builders read oInterfaceParams and oIntMap_Settings, so those must be set before they
 * run. Init_Interface_Traffic_Monitor_DC turns the current deal's fields into one monitor record,
 * and InterfaceTrafficMonitorAudit saves it. ExportBulkFile saves a whole list of such records,
 * exports the file, then updates the records' status, tri-state flag and email audit. Both public
 * methods set oLogger to null when they finish, so later code that logs needs a logger assigned
 * again.
 */
using System;

using PelroRio.SVCLib.Core;

using PelroRio.SVCLib.Core.DB;

using PelroRio.NDLib.Core.Com;

using System.Collections.Generic;


using System.Dynamic;

using System.IO;

using System.Data;

using System.Linq;


using System.Threading;


using System.IO.Compression;

using System.Security.Cryptography;



using PelroRio.NDLib.Core;

using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.Services.Interface.DatabaseClass;


using PelroRio.Services.Interface.DataContracts;

 
namespace PelroRio.Services.Interface.Service

{
    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver

    {

        /// <summary>
        /// Returns every queued deal for each product code in I_InterfaceParams, merged into one
        /// list, by running one database query per code. Failures are logged and not thrown.
        /// </summary>
        public List<QUEUE_TABLE> Get_Deals_For_Message_Generation(InterfaceParams I_InterfaceParams)

        {

            List<QUEUE_TABLE> lstDeals = null;
			
            DataTable dtbl;

			CommonMethod oCommonMethod = new CommonMethod();

            FinIQSTPLogger oPelroRioLogger = new FinIQSTPLogger();

            try

            {

                // The list is created first thing, so an exception at any later point still
                // returns the deals gathered so far (possibly none), never null.
                lstDeals = new List<QUEUE_TABLE>();

                // Colons are stripped from the product and template codes in the logger's name, so
                // "A:B" becomes "AB". The logger goes into the shared oLogger field, which the
                // finally block clears.
                oLogger = oPelroRioLogger.GetEventDrivenLogger(I_InterfaceParams.Product_Code.Replace(":", ""), I_InterfaceParams.InterfaceType,

                                                            I_InterfaceParams.Template_Code.Replace(":", ""), I_InterfaceParams.App_UID, "",

                                                            I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");



                DB_Common_Function oDB_Common_Function = new DB_Common_Function(oLogger);
                // A run that set them before keeps its own; a call on its own takes the request's and their configuration.
                oInterfaceParams = oInterfaceParams ?? I_InterfaceParams;
                oConfig_Data = oConfig_Data ?? Get_Config_Data(I_InterfaceParams);

                // Each colon-separated code gets its own query. "A:B" runs two queries and appends
                // the results in that order. "A:" also runs a query for an empty code.
                foreach (string oProduct_Code in I_InterfaceParams.Product_Code.Split(':'))

                {

                    // A new table for each product means the count logged and the rows appended
                    // come only from this product's query.
                    dtbl = new DataTable("MyDummy");

                    // Interface type, cut-off use and cut-off time come from the instance field
                    // oInterfaceParams, not from the I_InterfaceParams argument.
                    if (oDB_Common_Function.GetDealNosForFileGeneration(oInterfaceParams.InterfaceType, I_InterfaceParams.Template_Code,

                                                                        I_InterfaceParams.Event_Code, I_InterfaceParams.Home_Entity_ID.ToString(),

                                                                        I_InterfaceParams.Export_Pending_Flag, oProduct_Code,

                                                                        I_InterfaceParams.Product_Type, I_InterfaceParams.Deal_No,

                                                                        oConfig_Data.CONFIG_ENABLETIMEZONE, I_InterfaceParams.BusinessDate,

                                                                        oInterfaceParams.UseCutOffTime, oInterfaceParams.Cutofftime,

                                                                        oConfig_Data.CONFIG_TRADING_END_TIME,

                                                                        oConfig_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE,

                                                                        I_InterfaceParams.IsAllEntityFlag, I_InterfaceParams.App_UID,

                                                                        I_InterfaceParams.CSVMappedEntityIDs, I_InterfaceParams.InterfaceType,

                                                                        oConfig_Data.CONFIG_INTERFACE_METHOD, oConfig_Data.Config_UseProductWiseStoredProcedure,

                                                                        I_InterfaceParams.InterfaceDealType, I_InterfaceParams.EventBasedInterfaceYN,

                                                                        false, string.IsNullOrWhiteSpace(I_InterfaceParams.UCPTemplateRef) == false ? I_InterfaceParams.UCPTemplateRef : "",

                                                                        ref dtbl))

                    {

                        // Logs this product's row count only, not the running total in lstDeals.
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, dtbl.Rows.Count.ToString() + "  deals found. ");





                        // Converts each returned row into a QUEUE_TABLE and adds it after the
                        // deals of earlier products.
                        foreach (QUEUE_TABLE oDeal in dtbl.ToList<QUEUE_TABLE>())
                        {
                            lstDeals.Add(oDeal);
                        }
                    }

                    else

                    {

                        // A false result adds nothing for this product, and the loop goes on to
                        // the next code.
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "No deals found.");

                    }

                }



            }

            catch (Exception e)

            {

                // The error is only logged. The caller cannot tell a failed query from a partly
                // filled or empty result.
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while Get_Deals_For_Message_Generation : " + e.ToString());

            }

            finally

            {

                // Clears the shared logger even after success, so any method called afterwards
                // must get a logger set again before it logs.
                oLogger = null;

                oPelroRioLogger = null;

            }

            // Returns the list built so far, including on the error path.
            return lstDeals;
        }

        

        /// <summary>
        /// This method is only for SCTRSC message.
        /// Created : 25-04-2021 (dd-mm-yyyy)
        /// </summary>
        /// <param name="I_InterfaceParams"></param>
        /// <param name="oConfigData"></param>
        /// <param name="lstSCTRSC"></param>
        public void Perform_Action_SCTRSC_Request_Deals(InterfaceParams I_InterfaceParams, Config_Data oConfigData, out List<SCTRSCDeals> lstSCTRSC)
        {
            // Holds the logger factory, which is used only if a new logger has to be created
            // below.
            FinIQSTPLogger oPelroRioLogger = new FinIQSTPLogger();
            try
            {
                DataTable dtbl = new DataTable("SCTRSC");
                // A new logger is made only when none is set and the method is not event-driven.
                // Otherwise the existing oLogger is used, and it can still be null in the
                // event-driven case.
                if (oLogger == null && I_InterfaceParams.Interface_Method.ToUpper() != CommonMethod.FGM_EVENT_DRIVEN)
                {
                    oLogger = oPelroRioLogger.GetEventDrivenLogger(I_InterfaceParams.Product_Code, I_InterfaceParams.InterfaceType,
                                                                I_InterfaceParams.Template_Code, I_InterfaceParams.App_UID, "",
                                                                I_InterfaceParams.Interface_Method.ToString(), "", "N", "EXP");

                }

                // An empty Deal_No list gets one blank entry so that index 0 exists. This adds to
                // the caller's own list, and the entry stays after the call.
                if(I_InterfaceParams.Deal_No.Count == 0)
                {
                    I_InterfaceParams.Deal_No.Add("");
                }

                DB_Common_Function oDB_Common_Function = new DB_Common_Function(oLogger);
                // Only the first deal number is sent. With several deal numbers, the rest are
                // ignored by this call.
                oDB_Common_Function.GetUpdateDecativate_SCTRSC_Deals(I_InterfaceParams.Deal_No[0], I_InterfaceParams.SCTRSCMode, I_InterfaceParams.SCTRSCRetry,
                                                    I_InterfaceParams.UseCutOffTime, I_InterfaceParams.SCTRSCRetryExceeded,oConfigData.Config_SCTRSCRequestProducts, ref dtbl);

                // On success, the out list holds one SCTRSCDeals per row returned.
                lstSCTRSC = dtbl.ToList<SCTRSCDeals>();

                // Returning here still runs the finally block, so oLogger is cleared on success as
                // well.
                return;
            }
            catch (Exception e)
            {
                // Error path. The message is logged and the out list becomes null, so callers must
                // tell null (failure) apart from an empty list (no deals).
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while performing actions for SCTRSC message : " + e.ToString());
                lstSCTRSC = null;
            }
            finally
            {
                // Clears the shared logger whatever the outcome.
                oLogger = null;
                oPelroRioLogger = null;
            }
        }

        #region Common method

        #region Init_CommonVariable

        /// <summary>
        /// Resets the run-level shared state. oLogger must already be set, because it is used
        /// before the try and again in the finally block.
        /// </summary>
        private void Init_CommonVariable()

        {

            CommonMethod oCommonMethod = new CommonMethod();

            try

            {

                oLogger.WriteMethodBeginDebugSymbol();

                // dtTags_Info gets the tag-info schema here. InitializeDealsVariable later
                // replaces it with a table that has no columns.
                dtTags_Info = oCommonMethod.GetTagInfoTableSchema();

                LstUdfTypes = oCommonMethod.GetTagPrefixList();

                // After this reset oInterfaceParams and oConfig_Data are no longer null.
                // Get_Deals_For_Message_Generation then keeps these objects instead of taking the
                // request's values and configuration.
                oInterfaceParams = new InterfaceParams();

                oConfig_Data=new Config_Data();

                oLstIntMap_Settings = new List<INTMAP_Settings>();

                oLstPrice_Provider_Details = new List<Interface_Price_Provider_Details>();

                oInterface_Name = "";

                Deal_Entity_ID = "";

            }

            catch (Exception ex)

            {

                // Logs the failure and then rethrows it to the caller.
                oLogger.LogErrorMessage("Error while Init Common Variables : " + ex.ToString());

                throw ex;

            }

            finally

            {

                oCommonMethod = null;

                // The end marker is written even when initialisation failed.
                oLogger.WriteMethodEndDebugSymbol();

            }

        }

        #endregion

        #region InitializeDealsVariable

        /// <summary>

        /// Initialize private variables for each deals

        /// </summary>

        private void InitializeDealsVariable()

        {

            // Clears the identifiers of the previous deal before the next one is processed.
            STP_Deal_No = "";

            Note_Deal_ID = "";

            OrderID = "";

            QuoteRequestId = "";

            STP_Source_System = string.Empty;

            Option_ID = "";

            Leg_Deal_No = "";

            // The comparison ignores case. With "Y" the output file name carries over from deal to
            // deal. Any other value, such as "N" or "", clears it.
            if (oInterfaceParams.Documnet_Generation_Type.ToUpper() != "Y")

            {

                TargetFileName = "";

            }

            TargetFileContent = "";

            oIntMap_Settings = new INTMAP_Settings();



            // Replaces the tag table with an empty one that has no schema, unlike the run-level
            // reset.
            dtTags_Info = new DataTable();



            // New stores for each deal keep function, procedure and view results from one deal out
            // of the next.
            FunctionDtSet = new DataSet("FunctionDtSet"); //udf object store

            SpDataSet = new DataSet("SpDataSet"); //storeprocedure object store

            ViewDtSet = new DataSet("ViewDtSet"); //view object store

            UniqueMessageRef_ID = "";

            FXC_TELVODEX_Interface_File_Monitor oFile_Monitor = new FXC_TELVODEX_Interface_File_Monitor();

            Deal_Entity_ID = "";

            PP_Interface_Identifier = "";

            // Gives each deal a new, empty set of custom function inputs.
            customFunctionInputParameterDTO = new CustomFunctionInputParameterDTO();

        }

        #endregion



        #region Init_Interface_Traffic_Monitor_DC
        /// <summary>
        /// Initialize object of FXC_TELVODEX_Interface_File_Monitor
        /// </summary>
        /// <returns>FXC_TELVODEX_Interface_File_Monitor</returns>
        private FXC_TELVODEX_Interface_File_Monitor Init_Interface_Traffic_Monitor_DC()
        {
            CommonMethod oCommonMethod = new CommonMethod();

            FXC_TELVODEX_Interface_File_Monitor oFile_Monitor;

            FinIQSTPLogger oPelroRioLogger = new FinIQSTPLogger();

            try
            {
                // Every field is copied from the current shared deal, settings and request state,
                // so those must be filled in before this runs.
                oFile_Monitor = new FXC_TELVODEX_Interface_File_Monitor();
                oFile_Monitor.FIM_Deal_No = STP_Deal_No;
                oFile_Monitor.FIM_Leg_Deal_No = Leg_Deal_No;
                oFile_Monitor.FIM_Active_YN = "Y";
                oFile_Monitor.FIM_File_Type = "Data";
                oFile_Monitor.FIM_Template_ID = oIntMap_Settings.Template_Id;
                oFile_Monitor.FIM_Event_ID = oIntMap_Settings.Event_Id;
                oFile_Monitor.FIM_File_Creation_Mode = "System";
                oFile_Monitor.FIM_File_Sent_By = oIntMap_Settings.File_Sent_By;
                oFile_Monitor.FIM_File_Sent_To = oIntMap_Settings.File_Sent_To;

                ///Audit fields

                oFile_Monitor.FIM_Created_By = oInterfaceParams.App_UID;

                // Records the client IP address as reported by the logger.
                oFile_Monitor.FIM_IP_Address = oPelroRioLogger.getClientIPAddress();

               
				// Misc1 holds the unique message reference, Misc4 the deal fixing date and Misc5
				// the rh_ID field.
				oFile_Monitor.FIM_Misc1 = UniqueMessageRef_ID;

                ///File monitor table latest version columns

                oFile_Monitor.FIM_OutputFile_Path = TargetFileName;

                oFile_Monitor.FIM_UCP_Template_ID = oIntMap_Settings.UCP_Template_Id;
                oFile_Monitor.FIM_Misc4 = DealFixingDate;
                oFile_Monitor.FIM_Misc5 = rh_ID;


                // The comparison ignores case. Only "Y" stores the generated file content on the
                // record; any other value stores an empty string.
                if (oConfig_Data.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE.ToUpper() == "Y")
                {
                    oFile_Monitor.FIM_Trade_Export_Message = TargetFileContent;
                }
                else
                {
                    oFile_Monitor.FIM_Trade_Export_Message = "";
                }

                // A non-blank deal entity wins: "5" gives entity 5. A blank or all-space value
                // falls back to the request's home entity. A non-numeric value throws and ends up
                // in the catch below.
                if (Deal_Entity_ID.Trim() != "")
                {
                    oFile_Monitor.FIM_Entity_ID = Convert.ToInt32(Deal_Entity_ID);
                }
                else
                {
                    oFile_Monitor.FIM_Entity_ID = oInterfaceParams.Home_Entity_ID;
                }


                oFile_Monitor.FIM_Product_ID = oIntMap_Settings.Product_Id;

                // The SCTRSC retry count, retry-exceeded flag and requester are copied from the
                // shared fields for this deal.
                oFile_Monitor.FIM_SCTRSC_Retry = SCTRSC_RetryCount;

                oFile_Monitor.FIM_SCTRSC_Retry_Exceeded = SCTRSC_Retry_Exceeded;

                oFile_Monitor.FIM_SCTRSC_Reuqested_By = oInterfaceParams.App_UID;

                oFile_Monitor.FIM_UCPTokenID = oInterfaceParams.UCPTokenId;

                oFile_Monitor.FIM_UCPButtonID = oInterfaceParams.UCPButtonId;

                // Misc2 carries the source application mode from the request.
                oFile_Monitor.FIM_Misc2 = oInterfaceParams.SourceApplicationMode;

                return oFile_Monitor;
            }
            catch (Exception Et)
            {

                // Rethrows as a new plain Exception whose message is the original's full text,
                // stack trace included. The original exception type is not kept.
                throw new Exception(Et.ToString());

            }

            finally

            {

                oPelroRioLogger = null;

            }

        }

        #endregion

        #region ExportBulkFile

        /// <summary>
        /// Saves a batch of monitor records, exports the file when auto-export is on, then records
        /// the export status, tri-state flag and email audit. Database failures are only logged;
        /// other exceptions are rethrown.
        /// </summary>
        private void ExportBulkFile(List<FXC_TELVODEX_Interface_File_Monitor> oBulkList)

        {

            FileOperation oFileOperation = null;

            int oCurrentOffsetMinFromClientServer;

            DB_Common_Function oDB_Common_Function = null;
			
			CommonMethod oCommonMethod = new CommonMethod();

            try

            {

                // The file helper is used only on the blank-file path below.
                oFileOperation = new FileOperation(oLogger, oInterfaceParams.Product_Code, oInterfaceParams.Template_Code,

                                                  oIntMap_Settings.Event_Code, oIntMap_Settings.Entity_Code, oInterfaceParams.App_UID, "");



                ///Use client or server time when file generation.

                if (oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME == "Y" || oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME == "YES")

                {

                    // Either setting gives an offset of 0 minutes, and that is the value
                    // GenerateBlankFile receives.
                    oCurrentOffsetMinFromClientServer = 0;

                }

                else

                {

                    oCurrentOffsetMinFromClientServer = 0;

                }



                /// 15-09-2016 : If no data found for a deals then go for blank file generation by calling seperate function block.

                if (oBulkList != null && oBulkList.Count == 0)

                {

                    // Only a non-null, empty list takes this path. A blank file is generated and
                    // the method returns without writing any monitor rows or exporting.
                    oLogger.LogInformationMessage("Bulk export data not found." + Environment.NewLine + "Blank File Generation Begin ...");

                     oFileOperation.GenerateBlankFile(oInterfaceParams.Documnet_Generation_Type, oConfig_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE,

                                                    oConfig_Data.CONFIG_Email_Service_Call_From_Interface, oConfig_Data.CONFIG_ENABLETIMEZONE,

                                                    oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME, oCurrentOffsetMinFromClientServer,

                                                    oLstIntMap_Settings, TargetFileName, oInterfaceParams.BusinessDate,

                                                    oIntMap_Settings.Local_File_Name, oIntMap_Settings.Output_File_Extension,

                                                    oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams);



                    return;

                }



                oLogger.LogDebugMessage("Inside ExportFile..");

                // The whole batch is serialised into the debug log before the first database
                // write.
                oLogger.LogDebugMessage("Monitor table insert update structure : " + oCommonMethod.SerializeToString(oBulkList));



                ///2.write database : call database function to save data in FXC_TELVODEX_Interface_File_Monitor table

                oDB_Common_Function = new DB_Common_Function(oLogger);


                // First write: every record is saved in the file-generated state. Any response
                // other than success skips the export entirely and only logs a failure.
                if (oDB_Common_Function.DB_Bulk_File_Monitor(CONST_FILEGENERATED, ref oBulkList, oInterfaceParams.Product_Code,

                                                                 oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.Db_Successful)

                {

                    // The comparison ignores case. With auto-export "N" the records stay in the
                    // generated state and no file is sent.
                    if (oIntMap_Settings.Auto_Export_YN.ToUpper() == "N")

                    {

                        return;

                    }

                    if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")

                    {

                        // Where(true).Select(...).ToList() is used to set the flag on every
                        // record. ToList makes the deferred Select run; without it the lambda
                        // would never execute. The returned list is discarded, and the changes
                        // land on the objects already in oBulkList.
                        oBulkList.Where(w => true).Select(s =>

                        {

                            // "Y" marks the batch as export in progress for the tri-state option.
                            s.FIM_Misc3 = "Y";

                            return s;

                        }).ToList();



                        /// 3.write database : call database function to save data in FXC_TELVODEX_Interface_File_Monitor table

                        if (oDB_Common_Function.DB_Bulk_File_Monitor(CONST_TRI_STATE, ref oBulkList, oInterfaceParams.Product_Code,

                                                                         oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.Db_Error)

                        {

                            // Only Db_Error stops the method here. Any other non-success response
                            // carries on to the export.
                            return;

                        }

                    }



                    oLogger.LogInformationMessage("Deal no '" + STP_Deal_No + "' exporting to " + oIntMap_Settings.Export_Channel_Id + " Start...");



                    #region Export file

                    // The response object is passed by ref to Export_File and is not read again in
                    // this method.
                    PelroRioAsyncResponseDTO ozPelroRioAsyncResponseDTO = new PelroRioAsyncResponseDTO();

                    // A true result marks the batch exported. False goes to the tri-state "N"
                    // branch below.
                    if (Export_File(oDB_Common_Function,null ,ref ozPelroRioAsyncResponseDTO))

                    {
                        oBulkList.Where(w => true).Select(s =>

                        {

                            // "E" is the status written for exported records, along with the user
                            // who exported them.
                            s.FIM_Status = "E";

                            s.FIM_File_Exported_By = oInterfaceParams.App_UID;

                            return s;

                        }).ToList();



                        /// 4.write database : call database function to save data in FXC_TELVODEX_Interface_File_Monitor table

                        if (oDB_Common_Function.DB_Bulk_File_Monitor(CONST_FILEEXPORT, ref oBulkList, oInterfaceParams.Product_Code,

                                                                     oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.Db_Successful &&

                            oConfig_Data.CONFIG_Email_Service_Call_From_Interface == "Y")

                        {

                            /// 5.Call Email Service

                            try

                            {

                                // Email audit runs only when the export-status write succeeded and
                                // the email-service setting is exactly "Y".
                                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Email service call begin..");



                                // If the archive folder does not exist, no email audit record is
                                // written.
                                if (Directory.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path))

                                {

                                    // The archive copy is checked first: archive "D:\Arch" and
                                    // TargetFileName "C:\Out\f.csv" give "D:\Arch\f.csv". If that
                                    // file is missing, TargetFileName itself is used when it
                                    // exists.
                                    if (File.Exists(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + "\\" + Path.GetFileName(TargetFileName)))

                                    {

                                        // The audit result is only logged. A failure here does not
                                        // change the export status already saved.
                                        if (oDB_Common_Function.DB_Bulk_File_Monitor_Email_Audit(oIntMap_Settings.PelroRio_HardDrive_Settings.Export_File_Archive_Path + "\\" + Path.GetFileName(TargetFileName),

                                                                                                oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)

                                        {

                                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Email service calling record insert successfully.");

                                        }

                                        else

                                        {

                                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Error while email service calling record insertion process.");

                                        }

                                    }

                                    else if (File.Exists(TargetFileName))

                                    {

                                        // Same audit as above, but it points at the original
                                        // output path instead of the archive copy.
                                        if (oDB_Common_Function.DB_Bulk_File_Monitor_Email_Audit(TargetFileName, oInterfaceParams.Product_Code, oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)

                                        {

                                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Email service calling record insert successfully.");

                                        }

                                        else

                                        {

                                            oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Error while email service calling record insertion process.");

                                        }

                                    }

                                }

                            }

                            catch (Exception ex)

                            {

                                // Email errors are caught and logged at debug level, so they
                                // neither fail the export nor stop the tri-state update.
                                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Email service error : " + ex.ToString());

                            }

                            finally

                            {

                                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Email service call end..");

                            }

                        }



                        // After a successful export the tri-state flag moves from "Y" to "P".
                        if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")

                        {

                            oBulkList.Where(w => true).Select(s =>

                            {

                                // "P" is written to every record in the batch, in the same way as
                                // the "Y" step.
                                s.FIM_Misc3 = "P";

                                return s;

                            }).ToList();



                            /// 3.write database : call database function to save data in FXC_TELVODEX_Interface_File_Monitor table

                            if (oDB_Common_Function.DB_Bulk_File_Monitor(CONST_TRI_STATE, ref oBulkList, oInterfaceParams.Product_Code,

                                                                         oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.Db_Error)

                            {

                                // As before, only Db_Error returns early; the end-of-export log is
                                // then skipped.
                                return;

                            }

                        }



                    }

                    else if (oConfig_Data.CONFIG_USETRISTATEOPTIONEXPORT.ToUpper() == "Y")

                    {

                        // When Export_File returns false the tri-state flag becomes "N", and no
                        // status or email step runs.
                        oBulkList.Where(w => true).Select(s =>

                        {

                            s.FIM_Misc3 = "N";

                            return s;

                        }).ToList();

                        ///3.write database : call database function to save data in FXC_TELVODEX_Interface_File_Monitor table

                        if (oDB_Common_Function.DB_Bulk_File_Monitor(CONST_TRI_STATE, ref oBulkList, oInterfaceParams.Product_Code,

                                                                     oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType) == Database_Transaction_Response.Db_Error)

                        {

                            return;

                        }

                    }

                    // Logged whenever the export steps finish without an early return.
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End...");

                    #endregion

                }

                else

                {

                    // Reached when the first bulk write did not succeed. Nothing is exported and
                    // no exception is thrown.
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "File Monitor Entry Failed.");

                }



            }

            catch (Exception e)

            {

                // Logs which deal and channel failed, then rethrows the exception to the caller.
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log, "Deal no '" + STP_Deal_No + "' exporting to : " + oIntMap_Settings.Export_Channel_Id + " End with error...");

                throw e;

            }

            finally

            {

                oFileOperation = null;

                if (oDB_Common_Function != null)

                {

                    oDB_Common_Function = null;

                }

                if (oCommonMethod != null)

                {

                    oCommonMethod = null;

                }



                // Runs on every exit, including the blank-file and auto-export early returns.
                oLogger.LogDebugMessage("Outside ExportFile..");

            }

        }

        #endregion

        #region InterfaceTrafficMonitorAudit
        /// <summary>
        /// Called in Send_Generation_Interface_Monitor_Activity() method.
        /// </summary>
        /// <param name="oFile_Monitor"></param>
        /// <returns></returns>
        private bool InterfaceTrafficMonitorAudit(ref FXC_TELVODEX_Interface_File_Monitor oFile_Monitor)

        {

            // Builds and saves one monitor record for the current deal. The caller gets the built
            // record back through the ref parameter, even when the save fails.
            try

            {

                // Whatever the caller passed in is discarded, and the record is rebuilt from the
                // shared state.
                oFile_Monitor = new FXC_TELVODEX_Interface_File_Monitor();

                oFile_Monitor = Init_Interface_Traffic_Monitor_DC();

                if (oFile_Monitor == null)

                {

                    oLogger.WriteLog(NDLib.Core.Com.Core_Log.LogType.Error_log, "File Monitor structure blank.");

                    return false;

                }



                DB_Common_Function objDB_Common_Function = new DB_Common_Function(oLogger);

                // Saves the single record in the file-generated state. Because it is passed by
                // ref, the caller sees the record as the database call leaves it.
                if (objDB_Common_Function.DB_File_Monitor(CONST_FILEGENERATED, ref oFile_Monitor, oInterfaceParams.Product_Code,

                                                         oInterfaceParams.App_UID, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType, oInterfaceParams.InterfaceType) == Database_Transaction_Response.Db_Successful)

                {

                    return true;

                }

                // Any response other than success returns false without logging.
                return false;

            }

            catch (Exception e)

            {

                oLogger.LogErrorMessage("Error while InterfaceTrafficMonitorAudit " + e.ToString());

                // Logs the failure, then rethrows with the original stack trace kept.
                throw;

            }

        }

        #endregion

        #endregion

    }
}
