/*
 * Generates interface documents for deals returned by a database query. Each row resolves its
 * mapping settings and builds a parameter object, then passes a chain of checks, any of which
 * skips the deal with a log entry, sometimes an e-mail and sometimes an error on the response.
 * Deals that pass get a message reference, a sequence number and a target file name, have their
 * tags filled by a retrying pipeline, and then are either exported at once ("N") or gathered for
 * one bulk export after the loop ("Y"). State passes between the steps through instance fields
 * such as oLogger, oIntMap_Settings, TargetFileName, TargetFileContent, dtTags_Info and
 * finIQSTPProcessorResponse, so call order matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.Common;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Interface.Service
{ 
    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {
        #region ==================== Methods ====================

        /// <summary>
        /// Runs one generation pass for the named interface. A failure inside one deal is caught
        /// and reported per deal, and the loop goes on. A failure outside the deal loop is recorded
        /// on the first status entry and rethrown.
        /// </summary>
        private void GenerateDocument(string interface_name)
        {
            DataTable dtDealNos = null;
            int intRecordCounter;
            // Collects one traffic-monitor record per file written in bulk ("Y") mode, and is
            // handed to ExportBulkFile once after the loop.
            List<FXC_TELVODEX_Interface_File_Monitor> lstInterface_File_Monitor = new List<FXC_TELVODEX_Interface_File_Monitor>();
            FXC_TELVODEX_Interface_File_Monitor objInterface_Traffic_Monitor = new FXC_TELVODEX_Interface_File_Monitor();
            FileOperation objFileOperation = null;
            // Stays 0 unless the offset setting is enabled. It is passed as text into both
            // target-file-name calls and into blank-file generation.
            int intSTP_Time_Offset = 0;
            DB_Common_Function objDB_Common_Function = null;
            CommonMethod objCommonMethod = new CommonMethod();
            FinIQSTPLogger objFinIQSTPLogger = new FinIQSTPLogger();
            InterfaceTemplateEventMapping objInterfaceTemplateEventMapping = null;
            string STPLoggerDealNo = string.Empty;
            PelroRioApp_NotificationService emailObj = new PelroRioApp_NotificationService();
            try
            {
                // Paired with WriteMethodEndDebugSymbol in the outer finally, so the end marker is
                // logged even when the method throws.
                oLogger.WriteMethodBeginDebugSymbol();

                dtDealNos = new DataTable();

                objInterfaceTemplateEventMapping = new InterfaceTemplateEventMapping(oLogger, oConfig_Data, oInterfaceParams);
                // Starts at 0 for the whole pass and is passed by reference into every deal's tag
                // replacement, so the count carries over from deal to deal.
                intRecordCounter = 0;
                objDB_Common_Function = new DB_Common_Function(oLogger);
              
                // The comparison is exact, so only "Y" or "YES" in upper case turns on the entity
                // time offset.
                if (oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME == "Y" || 
                    oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME == "YES")
                {
                    intSTP_Time_Offset = objDB_Common_Function.DB_Get_Offset(oInterfaceParams.Home_Entity_ID);
                }
                // Fills dtDealNos with the deals to process. A false return sends control to the
                // "no deals" branch, where the optional blank file is handled. A blank UCP
                // template reference is passed as an empty string.
                if (objDB_Common_Function.GetDealNosForFileGeneration(oInterfaceParams.InterfaceType, 
                                oInterfaceParams.Template_Code, oInterfaceParams.Event_Code, oInterfaceParams.Home_Entity_ID.ToString(), 
                                oInterfaceParams.Export_Pending_Flag, oInterfaceParams.Product_Code, oInterfaceParams.Product_Type, 
                                oInterfaceParams.Deal_No, oConfig_Data.CONFIG_ENABLETIMEZONE, oInterfaceParams.BusinessDate,
                                oInterfaceParams.UseCutOffTime, oInterfaceParams.Cutofftime, oConfig_Data.CONFIG_TRADING_END_TIME, 
                                oConfig_Data.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE, oInterfaceParams.IsAllEntityFlag, 
                                oInterfaceParams.App_UID, oInterfaceParams.CSVMappedEntityIDs, oInterfaceParams.InterfaceType, 
                                oInterfaceParams.Interface_Method, oConfig_Data.Config_UseProductWiseStoredProcedure, 
                                oInterfaceParams.InterfaceDealType, oInterfaceParams.EventBasedInterfaceYN, false,
                                !string.IsNullOrWhiteSpace(oInterfaceParams.UCPTemplateRef) ? oInterfaceParams.UCPTemplateRef : "", 
                                ref dtDealNos))
                {
                   
                    // Logs the row count before the loop, so it counts every row, including ones
                    // later skipped.
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, dtDealNos.Rows.Count + "  deals found. ");

                    // A continue inside the try below still runs the finally, so the heartbeat is
                    // updated after every row, whether it was processed, skipped or failed.
                    foreach (DataRow dr in dtDealNos.Rows)
                    {
                        try
                        {
                            #region Initilizers

                            // Called first in each iteration so that values from the previous deal
                            // do not leak into this one. The logger deal number and the
                            // file-operation object are cleared for the same reason.
                            InitializeDealsVariable();
                            STPLoggerDealNo = string.Empty;
                            objFileOperation = null;

                            #endregion

                            #region Get INTMAP, Output folder and Event Code Settings

                            // Picks the mapping settings that match the row's FTDP_ID. A value
                            // that is not an integer makes Convert.ToInt32 throw, and the per-deal
                            // catch handles that failure.
                            oIntMap_Settings = objInterfaceTemplateEventMapping.GetIntmapSettings(Convert.ToInt32(DB_Com_Methods.Get_Record_Value(dr, "FTDP_ID")), oLstIntMap_Settings);
                          
                            STP_Deal_No = DB_Com_Methods.Get_Record_Value(dr, "STP_Deal_No");
                            Option_ID = DB_Com_Methods.Get_Record_Value(dr, "OPTION_DEAL_NO");
                            OrderID = DB_Com_Methods.Get_Record_Value(dr, "OrderID");
                            QuoteRequestId = DB_Com_Methods.Get_Record_Value(dr, "QuoteRequestId");
                            Note_Deal_ID = DB_Com_Methods.Get_Record_Value(dr, "Note_Deal_ID");

                            // Builds the parameter object for custom functions from the row and
                            // the interface parameters. The template code, mapping id, button and
                            // token start empty and are filled in below.
                            customFunctionInputParameterDTO = new CustomFunctionInputParameterDTO
                            {
                                STPDealNo = STP_Deal_No,
                                InterfaceDealTypeMode = oInterfaceParams.InterfaceDealType,
                                InterfaceDownstreamUpStreamSystemName = oInterfaceParams.InterfaceType,
                                InterfaceEventCode = DB_Com_Methods.Get_Record_Value(dr, "Event_Code"),
                                InterfaceMappingID = "",
                                InterfaceTemplateCode = "",
                                OptionID = DB_Com_Methods.Get_Record_Value(dr, "OPTION_DEAL_NO"),
                                ProductCode = oInterfaceParams.Product_Code,
                                UCPTemplateCode = "",
                                NoteMasterId = DB_Com_Methods.Get_Record_Value(dr, "Note_Deal_ID"),
                                TokenID = "",
                                ButtonID = "",
                                QuoteRequestId = DB_Com_Methods.Get_Record_Value(dr, "QuoteRequestId"),
                                OrderRequestId = DB_Com_Methods.Get_Record_Value(dr, "OrderID"),
                                RH_Id = DB_Com_Methods.Get_Record_Value(dr, "RH_ID"),
                                Misc1 = "",
                                Misc2 = "",
                                Misc3 = "",
                                Misc4 = "",
                                Misc5 = "",
                                Misc6 = "",
                                Misc7 = "",
                                Misc8 = "",
                                Misc9 = "",
                                Misc10 = ""
                            };

                            // When no mapping is found, the object takes the interface's own
                            // template code and a mapping id of "-1". The deal is still skipped a
                            // few lines further down in that case.
                            if (oIntMap_Settings != null)
                            {
                                customFunctionInputParameterDTO.InterfaceTemplateCode = oIntMap_Settings.Template_Code;
                                customFunctionInputParameterDTO.InterfaceMappingID = Convert.ToString(oIntMap_Settings.FTDP_Id);
                            }
                            else
                            {
                                customFunctionInputParameterDTO.InterfaceTemplateCode = oInterfaceParams.Template_Code;
                                customFunctionInputParameterDTO.InterfaceMappingID = "-1";
                            }

                            if (!string.IsNullOrWhiteSpace(oInterfaceParams.UCPButtonId))
                            {
                                customFunctionInputParameterDTO.ButtonID = oInterfaceParams.UCPButtonId;
                            }
                            // Both this check and the next write TokenID. Because UCPTokenId is
                            // assigned second, it wins over UCPTemplateRef when both are set.
                            if (!string.IsNullOrWhiteSpace(oInterfaceParams.UCPTemplateRef))
                            {
                                customFunctionInputParameterDTO.TokenID = oInterfaceParams.UCPTemplateRef;
                            }
                            if (!string.IsNullOrWhiteSpace(oInterfaceParams.UCPTokenId))
                            {
                                customFunctionInputParameterDTO.TokenID = oInterfaceParams.UCPTokenId;
                            }

                            // Adds this deal's status entry before any check runs. Every later
                            // error for the deal goes through index Count - 1, which therefore
                            // always points at the current deal.
                            if (finIQSTPProcessorResponse != null)
                            {
                                finIQSTPProcessorResponse.DealProcessStatus.Add(new DealProcessStatus()
                                {
                                    DealNo = STP_Deal_No
                                });
                            }

                            // With no mapping for the deal there is no template, output path or
                            // event data to use. The deal is marked ERROR, logged, e-mailed and
                            // skipped.
                            if (oIntMap_Settings == null)
                            {
                                if(finIQSTPProcessorResponse != null)
                                {
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "Intmap setup not found for deal no : " + STP_Deal_No + " and entity code : " + DB_Com_Methods.Get_Record_Value(dr, "Entity_Code");
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "ERROR";
                                }
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Intmap setup not found for deal no : " + STP_Deal_No + " and entity code : " + DB_Com_Methods.Get_Record_Value(dr, "Entity_Code"));
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "END -> Deal no : " + STP_Deal_No);
                                emailObj.sendEmail(oInterfaceParams.Home_Entity_ID.ToString(), "Intmap setup not found for RFQID : " + QuoteRequestId + ", OrderID : " + OrderID + " and entity code : " + DB_Com_Methods.Get_Record_Value(dr, "Entity_Code"), "", oConfig_Data, false, Note_Deal_ID, QuoteRequestId, OrderID, false, "");
                                continue;
                            }

                            // This number names the per-deal logger and is also passed into the
                            // target file name. It is the option deal number when that setting is
                            // on, and the STP deal number otherwise.
                            if (oConfig_Data.CONFIG_Use_Option_DealNo_In_STP_TargetFileName)
                            {
                                STPLoggerDealNo = Option_ID;
                            }
                            else
                            { 
                                STPLoggerDealNo = STP_Deal_No;
                            }

                            // Only an upper-cased value of "Y" switches to a logger built from the
                            // mapping's path. If that path is blank or the directory does not
                            // exist, neither START line is written.
                            if (oConfig_Data.CONFIG_INTERFACE_LOGPATH_FROM_INTMAP.ToUpper() == "Y")
                            {
                                if (!string.IsNullOrWhiteSpace(oIntMap_Settings.Log_File_Path) && Directory.Exists(oIntMap_Settings.Log_File_Path))
                                {
                                    oLogger.LogDebugMessage(" INTMAP Logs Directory Path " + oIntMap_Settings.Log_File_Path);
                                    Logger newLogger = objFinIQSTPLogger.GetEventDrivenLogger(oInterfaceParams.Product_Code, oInterfaceParams.InterfaceType,
                                                       oInterfaceParams.Template_Code, oInterfaceParams.App_UID, STPLoggerDealNo, oInterfaceParams.Interface_Method.ToString(),
                                                       oIntMap_Settings.Log_File_Path, oIntMap_Settings.Debug_Flag_YN, "EXP");
                                    oLogger.LogDebugMessage("Continue Log File Name : " + newLogger.LogFileName);
                                    // Replaces the shared logger field and does not restore it in
                                    // this method. Later deals, the file operation built below and
                                    // the end-of-method log all write to this logger unless
                                    // another deal replaces it again.
                                    oLogger = newLogger;
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> STP Deal No : " + STP_Deal_No + " " + "PelroRio Trade No :  " + Option_ID);
                                
                                }
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "START -> STP Deal No : " + STP_Deal_No + " " + "PelroRio Trade No :  " + Option_ID);
                            }
                            // Dumps the whole deal row to the debug log for tracing.
                            oLogger.LogDebugMessage(" Deal DataContract : " + objCommonMethod.SoapMessageLog(dr));
                            STP_Source_System = DB_Com_Methods.Get_Record_Value(dr, "SourceSystem");
                            // Overwrites the shared interface parameter with this row's event
                            // code. Code that runs later in the pass sees the last deal's value.
                            oInterfaceParams.Event_Code = DB_Com_Methods.Get_Record_Value(dr, "Event_Code");
                            // Built after the logger switch, so file operations for this deal log
                            // to the per-deal logger when one was created.
                            objFileOperation = new FileOperation(oLogger, oInterfaceParams.Product_Code, oInterfaceParams.Template_Code,
                                                oIntMap_Settings.Event_Code, oIntMap_Settings.Entity_Code, oInterfaceParams.App_UID, "");
                            // Get_Leg receives the row and the mapping and fills the price
                            // provider list. A false result skips the deal with only an info log.
                            if (Get_Leg(dr, oIntMap_Settings, ref oLstPrice_Provider_Details))
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, " Condition validate successfully.");
                            }
                            else
                            {
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, " Condition Not Validate...");
                                continue;
                            }
                            // Re-reads the option deal number from the row after Get_Leg has run,
                            // together with the leg, entity, fixing date and RH_ID values used
                            // later.
                            Option_ID = DB_Com_Methods.Get_Record_Value(dr, "OPTION_DEAL_NO");
                            Leg_Deal_No = DB_Com_Methods.Get_Record_Value(dr, "Leg_Deal_No");
                            Deal_Entity_ID = DB_Com_Methods.Get_Record_Value(dr, "Deal_Entity_ID");
                            DealFixingDate = DB_Com_Methods.Get_Record_Value(dr, "FixingDate");
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "Schedule Fixing Date : " + DealFixingDate);

                            rh_ID = DB_Com_Methods.Get_Record_Value(dr, "RH_ID");
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "RH_ID : " + rh_ID);

                            // Only the SCTRSC template reads the retry columns. A value that
                            // int.Parse rejects throws, and the per-deal catch handles it.
                            if (oInterfaceParams.Template_Code == "SCTRSC")
                            {
                                SCTRSC_RetryCount = int.Parse(DB_Com_Methods.Get_Record_Value(dr, "SCTRSC_Retry"));
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "SCTRSC Retry : " + SCTRSC_RetryCount);

                                SCTRSC_Retry_Exceeded = DB_Com_Methods.Get_Record_Value(dr, "SCTRSC_Retry_Exceeded");
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "SCTRSC Retry Exceeded : " + SCTRSC_Retry_Exceeded);
                            }

                            PP_Interface_Identifier = DB_Com_Methods.Get_Record_Value(dr, "PP_Interface_Identifier");

                            // Deals whose price provider identifier matches CommonMethod.INTERNAL,
                            // compared in upper case, are recorded through
                            // InterfaceTrafficMonitorAudit with a fresh monitor object. No
                            // document is generated for them.
                            if (PP_Interface_Identifier.ToUpper() == CommonMethod.INTERNAL)
                            {
                                FXC_TELVODEX_Interface_File_Monitor objinct = new FXC_TELVODEX_Interface_File_Monitor();
                                InterfaceTrafficMonitorAudit(ref objinct);
                                continue;
                            }

                            // Builds the tag table from the mapping. It is built again after the
                            // checks below, and that second copy is the one the validation and tag
                            // pipeline use.
                            dtTags_Info = DataExtendedMethods.ToDataTable<Tags_Info>(oIntMap_Settings.Tags_Info);
                            
                            // For a fixed-length message the reference is the deal number followed
                            // by a 6-digit date, 6-digit time and 3-digit milliseconds. A
                            // 5-character deal number therefore gives a 20-character id.
                            if (oIntMap_Settings.Interface_MessageType.ToUpper() == CONST_FIXED_LENGTH)
                            {
                                UniqueMessageRef_ID = STP_Deal_No.ToString() + DateTime.Now.ToString("yyMMdd") + DateTime.Now.ToString("HHmmss") + DateTime.Now.ToString("fff");
                            }
                            else
                            {
                                // For any other message type the reference joins 32 hex digits of
                                // a GUID without dashes, the deal number, 17 digits of time and
                                // date (fff, ss, mm, HH, yyyyMMdd) and a random number from 1999
                                // to 99998. Because Next excludes its upper bound, that number has
                                // 4 or 5 digits.
                                UniqueMessageRef_ID = Guid.NewGuid().ToString().Replace("-","") + STP_Deal_No + DateTime.Now.ToString("fff") + DateTime.Now.ToString("ss") + DateTime.Now.ToString("mm") + DateTime.Now.ToString("HH") + DateTime.Now.ToString("yyyyMMdd") + (new Random()).Next(1999, 99999).ToString();
                            }
                            oLogger.LogDebugMessage("Unique Message ID : " + UniqueMessageRef_ID.ToString());

                            // The interface type is compared in upper case. MIFID gets a sequence
                            // number either from the interface sequence or from
                            // WealthControlid(13), and every other interface gets an empty string.
                            if (oInterfaceParams.InterfaceType.ToUpper() == "MIFID")
                            {
                                if (oConfig_Data.CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID)
                                {
                                    InterfaceSequenceNumber = objCommonMethod.Get_Interface_Sequence_Number(oLogger, oInterfaceParams.InterfaceType);
                                }
                                else
                                {
                                    InterfaceSequenceNumber = objCommonMethod.WealthControlid(13);
                                }
                            }
                            else
                            {
                                InterfaceSequenceNumber = "";
                            }

                            // In "Y" mode the current target name is kept while it is non-empty
                            // and the file exists, so successive deals share one file name. A new
                            // name is built only when that file is missing.
                            if (oInterfaceParams.Documnet_Generation_Type.ToUpper() == "Y")
                            {
                                if (TargetFileName.ToString() == string.Empty || File.Exists(TargetFileName) == false)
                                {
                                    TargetFileName = oIntMap_Settings.Output_Directory_Path + "\\" + objFileOperation.Get_Target_FileName(STP_Deal_No, 
                                                        STPLoggerDealNo, oIntMap_Settings.FTDP_Id.ToString(), oConfig_Data.CONFIG_ENABLETIMEZONE, 
                                                        oInterfaceParams.BusinessDate, oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME, 
                                                        intSTP_Time_Offset.ToString(), oInterfaceParams.InterfaceType, oInterfaceParams.Documnet_Generation_Type, 
                                                        oInterfaceParams.Documnet_Generation_Type, oInterfaceParams.InterfaceDealType, 
                                                        oIntMap_Settings.Local_File_Name, oIntMap_Settings.Output_File_Extension);
                                }
                            }
                            else
                            {
                                // In any mode other than "Y", every deal gets a freshly built file
                                // name inside the mapping's output directory.
                                TargetFileName = oIntMap_Settings.Output_Directory_Path + "\\" + objFileOperation.Get_Target_FileName(STP_Deal_No, 
                                                    STPLoggerDealNo, oIntMap_Settings.FTDP_Id.ToString(), oConfig_Data.CONFIG_ENABLETIMEZONE, 
                                                    oInterfaceParams.BusinessDate, oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME, 
                                                    intSTP_Time_Offset.ToString(), oInterfaceParams.InterfaceType, oInterfaceParams.Documnet_Generation_Type, 
                                                    oInterfaceParams.Documnet_Generation_Type, oInterfaceParams.InterfaceDealType, 
                                                    oIntMap_Settings.Local_File_Name, oIntMap_Settings.Output_File_Extension);
                            }

                            oLogger.LogDebugMessage("Target file name : " + TargetFileName);
                            // The name was built before this check. A missing output directory
                            // sends an e-mail and skips the deal without marking its status entry.
                            if (!Directory.Exists(oIntMap_Settings.Output_Directory_Path))
                            {
                                emailObj.sendEmail(oInterfaceParams.Home_Entity_ID.ToString(), "Output directory path '" + oIntMap_Settings.Output_Directory_Path + "' not exists.",
                                                    "", oConfig_Data, false, Note_Deal_ID, QuoteRequestId, OrderID, false, "");
                                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Output directory path '" + oIntMap_Settings.Output_Directory_Path + "' not exists.");
                                continue;
                            }

                            oLogger.LogDebugMessage("Before Interface message generation validation.");
                            // A true result from this database check means a message already
                            // exists for this deal and mapping. The deal is marked ERROR and
                            // skipped, so the same event is not generated twice.
                            if (objDB_Common_Function.DB_Get_Message_Status(STP_Deal_No, oIntMap_Settings.Template_Id, oIntMap_Settings.Entity_Id,
                                                    oIntMap_Settings.Product_Id, oIntMap_Settings.Event_Id, oIntMap_Settings.Product_Code,
                                                    oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams.InterfaceDealType))
                            {
                                if (finIQSTPProcessorResponse != null)
                                {
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "Interface message already generated for deal no '" + STP_Deal_No + "' and event code '" + oIntMap_Settings.Event_Code + "' .";
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "ERROR";
                                }
                                oLogger.WriteLog(Core_Log.LogType.Warning_Log, "Interface message already generated for deal no '" + STP_Deal_No + "' and event code '" + oIntMap_Settings.Event_Code + "' .");
                                continue;
                            }

                            dtTags_Info = DataExtendedMethods.ToDataTable<Tags_Info>(oIntMap_Settings.Tags_Info);
                            // When deal data must come from the database, a null tag table leaves
                            // nothing to resolve. The deal is marked ERROR and skipped.
                            if (oInterfaceParams.UseDbToExtractDealData && dtTags_Info == null)
                            {
                                if (finIQSTPProcessorResponse != null)
                                {
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "Tag Info Blank." + STP_Deal_No + "' and event code '" + oIntMap_Settings.Event_Code + "' .";
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "ERROR";
                                }
                                oLogger.WriteLog(Core_Log.LogType.Error_log, "Tag Info Blank.");
                                continue;
                            }
                            #endregion

                            #region document creation
                            // Dumps the tag table as XML only when the detail-log setting is
                            // exactly "YES" or "Y".
                            if (!string.IsNullOrWhiteSpace(oConfig_Data.CONFIG_FILEGENDETAILSLOG))
                            {
                                if (oConfig_Data.CONFIG_FILEGENDETAILSLOG == "YES" || oConfig_Data.CONFIG_FILEGENDETAILSLOG == "Y")
                                {
                                    oLogger.LogDebugMessage("Tags Lib Info : " + objCommonMethod.ConvertDatatableToXML(dtTags_Info));
                                }
                            }

                            // Fetches, evaluates and replaces the tags, retrying on failure. After
                            // it returns, TargetFileContent holds the filled document, and an
                            // exception that remains after the last retry reaches the per-deal
                            // catch.
                            GetDbTagData_EvaluateTags_ReplaceTagsWithValue(ref intRecordCounter);

                            // The repeat and visibility markers are handled only when the
                            // mapping's source extension is XML, compared in upper case.
                            if (oIntMap_Settings.Source_File_Extension.ToUpper() == "XML")
                            {
                                //Handling XML repeaters [XML Start]
                                EvaluateXMLRepeateTag objXMLrepeatTag_Eval = new EvaluateXMLRepeateTag(STP_Deal_No, oLogger);
                                // The marker is matched with either double or single quotes. Every
                                // & is escaped to &amp; before the repeaters are expanded, and the
                                // file is rewritten with the result.
                                if (TargetFileContent.Contains("PelroRioRepetitive=\"Y\"") || TargetFileContent.Contains("PelroRioRepetitive='Y'"))
                                {
                                    TargetFileContent = TargetFileContent.Replace("&", "&amp;");
                                    TargetFileContent = objXMLrepeatTag_Eval.EvaluateXMLRepetativeTag(TargetFileContent);
                                    File.WriteAllText(TargetFileName, TargetFileContent);
                                }

                                // Elements marked not visible are removed from the content, and
                                // the file is written again.
                                if (TargetFileContent.Contains("PelroRioVisibleYN=\"N\"") || TargetFileContent.Contains("PelroRioVisibleYN='N'"))
                                {
                                    TargetFileContent = objXMLrepeatTag_Eval.RemoveUnwantedTags(TargetFileContent);
                                    File.WriteAllText(TargetFileName, TargetFileContent);
                                }
                                //Handling XML repeaters [XML End]
                            }
                            // Runs after the XML handling, so it sees the final content.
                            // TargetFileContent is passed by reference, so the content can be
                            // changed in place.
                            objCommonMethod.ReplaceUniCodeCharacter(oLogger, TargetFileName, ref TargetFileContent);

                            // The match is exact and case-sensitive, unlike the upper-cased check
                            // above. Any value other than "N" or "Y" writes no status content and
                            // does not export.
                            switch (oInterfaceParams.Documnet_Generation_Type)
                            {
                                case "N":
                                    // In single mode the generated content is stored on this
                                    // deal's status entry and its error code is cleared before the
                                    // file is exported.
                                    if (finIQSTPProcessorResponse != null)
                                    {
                                        finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].RequestContent = TargetFileContent;
                                        finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "";
                                    }

                                    ExportFile();

                                    break;

                                case "Y":
                                    // A monitor record is queued for the bulk export only if the
                                    // target file exists at this point.
                                    if (File.Exists(TargetFileName))
                                    {
                                        objInterface_Traffic_Monitor = new FXC_TELVODEX_Interface_File_Monitor();
                                        objInterface_Traffic_Monitor = Init_Interface_Traffic_Monitor_DC();
                                        lstInterface_File_Monitor.Add(objInterface_Traffic_Monitor);
                                    }
                                    break;
                            }
                            #endregion

                            oLogger.WriteLog(Core_Log.LogType.Info_Log, "END -> Deal : " + STP_Deal_No);
                        }

                        catch (Exception err)
                        {
                            // Any failure in one deal is logged here, and the loop then moves on
                            // to the next deal.
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Processing end with error for Deal : " + STP_Deal_No);
                            oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while generate document : " + err.ToString());

                            if (finIQSTPProcessorResponse != null)
                            {
                                // The status message uses the inner exception's message when it
                                // has text, and the full exception text otherwise. The e-mail
                                // below always carries the full exception text.
                                if (err.InnerException != null && string.IsNullOrWhiteSpace(err.InnerException.Message) == false)
                                {
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "Processing end with error for Deal : " + STP_Deal_No + "Error while generation of stp message. Error details " + err.InnerException.Message;
                                }
                                else
                                {
                                    finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorMessage = "Processing end with error for Deal : " + STP_Deal_No + "Error while generation of stp message. Error details " + err.ToString();
                                }
                                finIQSTPProcessorResponse.DealProcessStatus[finIQSTPProcessorResponse.DealProcessStatus.Count - 1].ErrorCode = "ERROR";
                            }
                            emailObj.sendEmail(oInterfaceParams.Home_Entity_ID.ToString(), "Error occured while generating document." + Environment.NewLine + err.ToString(), "", oConfig_Data, false, Note_Deal_ID, QuoteRequestId, OrderID, false, "");
                        }
                        finally
                        {
                            // Runs after every row, including rows skipped with continue, so the
                            // heartbeat keeps advancing during a long pass.
                            Update_HeartBeat_Status(interface_name);
                            objFileOperation = null; 
                        }
                    }

                    // After the loop, "Y" mode exports all queued monitor records in one call. An
                    // empty list is still passed when no file was written.
                    switch (oInterfaceParams.Documnet_Generation_Type)
                    {
                        case "N":
                            break;

                        case "Y":
                            ExportBulkFile(lstInterface_File_Monitor);
                            break;
                    }
                }
                else
                {
                    // This branch is taken when the deal query returned false. The heartbeat is
                    // still updated once.
                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "No deals found.");
                    Update_HeartBeat_Status(interface_name);

                    #region empty blank file
                    // Uses oIntMap_Settings and TargetFileName as they stand on entry to this
                    // pass, because no deal ran to set them.
                    if (oConfig_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE.ToUpper() == "Y")
                    {
                        objFileOperation = new FileOperation(oLogger, oInterfaceParams.Product_Code, oInterfaceParams.Template_Code, oIntMap_Settings.Event_Code, oIntMap_Settings.Entity_Code, oInterfaceParams.App_UID, "");
                        objFileOperation.GenerateBlankFile(oInterfaceParams.Documnet_Generation_Type, oConfig_Data.CONFIG_GENERATE_INTERFACE_BLANK_FILE, oConfig_Data.CONFIG_Email_Service_Call_From_Interface, oConfig_Data.CONFIG_ENABLETIMEZONE, oConfig_Data.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME, intSTP_Time_Offset, oLstIntMap_Settings, TargetFileName, oInterfaceParams.BusinessDate, oIntMap_Settings.Local_File_Name, oIntMap_Settings.Output_File_Extension, oConfig_Data.Config_UseProductWiseStoredProcedure, oInterfaceParams);
                    }
                    #endregion
                }



                // In "Y" mode the configured carriage-return text is appended to the last target
                // file name, after either branch has run.
                if (!string.IsNullOrWhiteSpace(oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER))
                {
                    switch (oInterfaceParams.Documnet_Generation_Type)
                    {
                        case "N":
                            break;

                        case "Y":
                            File.AppendAllText(TargetFileName, oConfig_Data.CONFIG_CARRIAGE_RETURN_CHARACTER);
                            break;
                    }
                }
            }

            catch (Exception err)
            {
                // Only errors outside the per-deal try reach here: setup, the deal query, bulk
                // export and the final append. They are recorded on the first status entry, not on
                // the current deal.
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error " + err.ToString());
                }
                if (finIQSTPProcessorResponse != null)
                {
                    if (err.InnerException != null && string.IsNullOrWhiteSpace(err.InnerException.Message) == false)
                    {
                        finIQSTPProcessorResponse.DealProcessStatus[0].ErrorMessage = "Error while generation of stp message. Error details " + err.InnerException.Message;
                    }
                    else
                    {
                        finIQSTPProcessorResponse.DealProcessStatus[0].ErrorMessage = "Error while generation of stp message. Error details " + err.ToString();
                    }

                    finIQSTPProcessorResponse.DealProcessStatus[0].ErrorCode = "ERROR";
                }
                throw err;
            }
            finally
            {
                // Clears the local helper references. The end-of-method debug symbol goes to
                // whichever logger oLogger holds by now.
                if (objDB_Common_Function != null)
                {
                    objDB_Common_Function = null;
                }
                objFileOperation = null;
                objFinIQSTPLogger = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Runs the tag pipeline: fetch values, evaluate functions and formulas, flag missing tags,
        /// then replace tags in the content. One success ends the loop, and a failure restarts all
        /// four steps from the fetch.
        /// </summary>
        private void GetDbTagData_EvaluateTags_ReplaceTagsWithValue(ref int intRecordCounter)
        {
            int intCounter = 0;

            while (true)
            {
                // A new notification object is created on every attempt, and each one is used only
                // by that attempt's catch.
                PelroRioApp_NotificationService emailObj = new PelroRioApp_NotificationService();
                try
                {
                    if (intCounter != 0)
                    {
                        oLogger.LogDebugMessage("Start -> retry attempt : " + intCounter);
                    }

                    // Each attempt starts again from the fetch, so values from an earlier failed
                    // attempt are fetched again, not reused.
                    GetTagValues();

                    oLogger.LogDebugMessage("Evaluate Function,Formula,Formatting etc ");
                    EvaluateUdfTags();

                    // Throws if any tag has an empty data type, so an unresolved tag is retried
                    // like any other failure.
                    InsertTagNotFoundMessageInTagsInfoDt();

                    // Runs last, after every tag is resolved. The record counter passes through by
                    // reference to the caller's running count.
                    ReplaceTags(ref intRecordCounter);
                    break;
                }

                catch (Exception err)
                {
                    oLogger.LogErrorMessage("Error while  GetTagValues or EvaluateUdfTags or  ReplaceTags or InsertTagNotFoundMessageInTagsInfoDt " + err.ToString());
                    emailObj.sendEmail(oInterfaceParams.Home_Entity_ID.ToString(), "Error retrieving tag values from database " + err.ToString(), "", oConfig_Data, false, Note_Deal_ID, QuoteRequestId, OrderID, false, "");
                    // The counter starts at 0 and a retry is allowed while it is still no greater
                    // than the configured count, so the work runs up to count + 2 times. For
                    // example, a setting of 2 gives four attempts with counter values 0, 1, 2 and
                    // 3. An e-mail goes out after every failed attempt. After the last failure the
                    // error is rethrown to the caller.
                    if (intCounter <= oConfig_Data.CONFIG_NoOfRetryAttemptForFileGen)
                    {
                        if (intCounter != 0)
                        {
                            oLogger.LogDebugMessage("End -> Error -> retry attempt : " + intCounter);
                        }
                        intCounter++;
                        // Waits the configured time between attempts. Thread.Sleep takes this
                        // value as milliseconds.
                        Thread.Sleep(oConfig_Data.CONFIG_TimeLangBetweenRetryAttempt);

                        continue;
                    }
                    // Rethrows the same exception once the retries are used up, leaving the
                    // failure to the caller's per-deal catch.
                    throw;
                }

                finally
                {
                    // Runs after success as well as failure. A failed attempt has already
                    // incremented the counter, so when attempt 0 fails the log reads "End -> retry
                    // attempt : 1".
                    if (intCounter != 0)
                    {
                        oLogger.LogDebugMessage("End -> retry attempt : " + intCounter);
                    }
                }
            }
        }


        /// <summary>
        /// Treats a tag row with an empty TAGS_DATATYPE as a tag with no value, and throws to stop
        /// generation.
        /// </summary>
        private void InsertTagNotFoundMessageInTagsInfoDt()
        {
            DataRow[] dr = null;
            try
            {
                if (dtTags_Info != null && dtTags_Info.Rows.Count > 0)
                {
                    // The filter matches only an empty string. A DBNull data type does not match,
                    // so that row is not flagged.
                    dr = dtTags_Info.Select("TAGS_DATATYPE=''");
                    if (dr.Length > 0)
                    {
                        
                        // The first matching row gets a "Tag Not Found" value, its change is
                        // accepted, and the exception is thrown at once. Any other matching rows
                        // are left unchanged.
                        foreach (DataRow drow in dr)
                        {
                            drow["Tag_VALUE"] = drow["TAGS"] + " Tag Not Found";
                            drow.AcceptChanges();

                            throw new Exception(drow["TAGS"] + " Tag Not Found");
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Passes the exception on to the retry loop in
                // GetDbTagData_EvaluateTags_ReplaceTagsWithValue.
                throw err;
            }
        }

        #endregion ==================== Methods ====================
    }
}
