/*
 * Produces output and import file names, and writes header-only files for interface mapping
 * settings. Get_Target_FileName asks the database for a name when entity configuration allows it.
 * Otherwise it builds one from the codes captured by the constructor, a base date and the current
 * time. GenerateBlankFile calls it for each mapping setting and writes a file holding the
 * template's first line and a 0 line. It can also copy that file to an export folder and record an
 * email audit entry for it. Get_Import_FileName derives an import name from an existing target
 * name.
 */
using System;
using System.Collections.Generic;
using PelroRio.Services.Authentication;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.DatabaseClass;
using System.IO;
using static PelroRio.NDLib.Core.Com.Core_Log;
using System.Text.RegularExpressions;



namespace PelroRio.Services.Interface.Service
{
    public class FileOperation
    {
        private PelroRio.NDLib.Core.Com.Logger oLogger = null;
        private string oProductCode = string.Empty;
        private string oTemplateCode = string.Empty;
        private string oEventCode = string.Empty;
        private string oEntityCode = string.Empty;

        private string oLoginId = string.Empty;
        private string oInterfaceType = string.Empty;

        /// <summary>
        /// Stores the codes used for locally built names, plus the product code, login and
        /// interface type passed to the email audit; interfaceType defaults to an empty string.
        /// </summary>
        public FileOperation(PelroRio.NDLib.Core.Com.Logger logger, string product_Code, string template_code, string event_code, string entity_code, string loginId, string interfaceType = "")
        {
            oLogger = logger;
            oProductCode = product_Code;
            oTemplateCode = template_code;
            oEventCode = event_code;
            oEntityCode = entity_code;
            oLoginId = loginId;
            oInterfaceType = interfaceType;
        }
        /// <summary>
        /// Returns a file name without a directory. Errors, including parse failures, are logged
        /// and rethrown.
        /// </summary>
        internal string Get_Target_FileName(string Deal_No, string STPFileDealNo, string FTDP_ID, string Enable_Time_Zone, string BusinessDate, string USESTPADDOFFSETTIMEINFILENAME, string offSetTimeInHour, string InterfaceType, string IsBatchInterface, string IsBulkFileGeneration, string InterfaceDealType, String localFileName, String Outputextension = "txt")
        {
            String targetfileName = string.Empty;
            DateTime currentDateTime = new DateTime();
            CommonMethod commonMethod = new CommonMethod();
            string Use_STP_StoredProc_To_Generate_OutputFileName = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                Use_STP_StoredProc_To_Generate_OutputFileName = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USE_STP_StoredProc_To_Generate_OutputFileName", 0));
                oLogger.LogDebugMessage("Config : UseSTPStoredProctoGenerateOutputFileName => " + Use_STP_StoredProc_To_Generate_OutputFileName);
                // The config value is upper-cased, so y and yes also select the database name. Any
                // other value, including an empty one, falls through to local naming.
                switch (Use_STP_StoredProc_To_Generate_OutputFileName.ToUpper())
                {
                    case "Y":
                    case "YES":
                        DB_Common_Function oDbHelper = new DB_Common_Function(oLogger);
                        targetfileName = oDbHelper.DB_GetOutputFileName(Deal_No, STPFileDealNo, FTDP_ID, Enable_Time_Zone, BusinessDate, USESTPADDOFFSETTIMEINFILENAME, offSetTimeInHour, InterfaceType, IsBatchInterface, IsBulkFileGeneration, InterfaceDealType, Outputextension);
                        break;
                    case "N":
                    case "NO":
                    default:
                        targetfileName = "";
                        break;
                }
                // A blank or whitespace database result is treated the same as the config being
                // off.
                if (string.IsNullOrWhiteSpace(targetfileName))
                {
                    // The local form is base name, then _date_time, then an optional random part,
                    // then the extension. With entity E1, product P1, template T1, event EV and
                    // deal 100, the base is E1_P1_T1_EV_100.
                    targetfileName = "";
                    // The date part comes from the parsed business date when time zones are
                    // enabled, and from the local clock otherwise; a business date that cannot be
                    // parsed throws.
                    if (Enable_Time_Zone == "Y")
                    {
                        currentDateTime = Convert.ToDateTime(BusinessDate);
                    }
                    else
                    {
                        currentDateTime = DateTime.Now;
                    }

                    // The offset moves only the date part, and only when the flag is exactly Y or
                    // YES. A business date parsed to midnight with an offset of -3 lands on the
                    // previous day. A null offset converts to 0, and non-numeric text throws.
                    if (USESTPADDOFFSETTIMEINFILENAME == "Y" || USESTPADDOFFSETTIMEINFILENAME == "YES")
                    {
                        currentDateTime = currentDateTime.AddHours(Convert.ToInt32(offSetTimeInHour));
                    }
                    oLogger.LogInformationMessage("Local File Name " + localFileName);
                    // A given local name replaces the whole code-based base name.
                    if (string.IsNullOrWhiteSpace(localFileName))
                    {
                        // NEW_TRADE_AVQ is matched trimmed and in any case, and gets the shorter
                        // template_deal base.
                        if (oTemplateCode.ToUpper().Trim() == "NEW_TRADE_AVQ")
                        {
                            targetfileName = targetfileName + oTemplateCode + "_" + STPFileDealNo;
                        }
                        else
                        {
                            targetfileName = targetfileName + oEntityCode + "_" + oProductCode + "_" + oTemplateCode + "_" + oEventCode + "_" + STPFileDealNo;
                        }
                    }
                    else
                    {
                        targetfileName += localFileName;
                    }

                    // This match is trimmed but case-sensitive. The time part always comes from
                    // the local clock, with neither the business date nor the offset applied.
                    if (oTemplateCode.Trim() == "OUTSTANDING_CONTRACT")
                    {
                        // The random part from GenerateRandomAlfaNumeric sits between the time and
                        // the extension.
                        targetfileName = targetfileName + "_" + currentDateTime.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + "_" + commonMethod.GenerateRandomAlfaNumeric() + "." + Outputextension;
                    }
                    else
                    {
                        targetfileName = targetfileName + "_" + currentDateTime.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + "." + Outputextension;
                    }
                }

                return targetfileName;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(" Get_Target_FileName  : " + ex.ToString());
                throw ex;
            }
            finally

            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Builds IMP_ plus the target name without directory or extension, then _date_time, then
        /// the target's extension; E1_P1.txt becomes IMP_E1_P1_ followed by the date, the time and
        /// .txt. The date follows the same time-zone rule as target names, but no offset is added.
        /// A target without an extension gives a name ending in a dot.
        /// </summary>
        public string Get_Import_FileName(string TargetFileName, string config_Enable_Time_Zone, string businessDate)
        {
            DateTime currentDateTime = new DateTime();
            string importfilename = string.Empty;
            importfilename = "IMP_" + Path.GetFileNameWithoutExtension(TargetFileName);
            if (config_Enable_Time_Zone == "Y")
            {
                currentDateTime = Convert.ToDateTime(businessDate);
            }
            else
            {
                currentDateTime = DateTime.Now;
            }

            importfilename = importfilename + "_" + currentDateTime.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + "." + Path.GetExtension(TargetFileName)?.TrimStart('.');
            return importfilename;
        }




        /// <summary>
        /// For each mapping setting, writes a header-only file to the setting's output folder, and
        /// can export it and record an email audit. Failures are logged instead of thrown. An
        /// exception outside the email block ends the loop, so later settings are not handled.
        /// </summary>
        internal void GenerateBlankFile(string oDocumnet_Generation_Type, string config_Generate_Interface_Blank_File, string config_Email_Service_Call_From_Interface, string config_Enable_Time_Zone, string config_AddOffSetTimeInFileName, int offsetTimeinHour, List<INTMAP_Settings> oLstIntMap_Settings, string targetFileName, string businessDate, string localFileName, string outputext, bool Config_UseProductWiseStoredProcedure, InterfaceParams requestParm)
        {
            DB_Common_Function blankFileAudit = null;
            string content = string.Empty;

            try
            {

                if (blankFileAudit == null)
                {
                    blankFileAudit = new DB_Common_Function(oLogger);
                }
                // Nothing happens unless the flag is Y in any case and at least one setting is
                // given.
                if (config_Generate_Interface_Blank_File.ToUpper() == "Y" && oLstIntMap_Settings != null && oLstIntMap_Settings.Count > 0)
                {
                    string givenTargetFileName = targetFileName;
                    foreach (var intmapItem in oLstIntMap_Settings)
                    {
                        targetFileName = givenTargetFileName;
                        // Files are written only when the generation type is Y in any case; the
                        // output folder must already exist.
                        if (oDocumnet_Generation_Type.ToUpper() == "Y")
                        {
                            if (Directory.Exists(intmapItem.Output_Directory_Path))
                            {


                                // A new name is generated only when no target is given or the
                                // given file does not exist. The given target is restored for
                                // each setting.
                                if (targetFileName.ToString() == "" || !File.Exists(targetFileName))
                                {
                                    // The new name uses the setting's FTDP id and extension, empty
                                    // deal numbers, bulk flag Y and an empty deal type. It is
                                    // joined to the output folder with a backslash.
                                    targetFileName = intmapItem.Output_Directory_Path + @"\" + Get_Target_FileName("", "", intmapItem.FTDP_Id.ToString(), config_Enable_Time_Zone, businessDate, config_AddOffSetTimeInFileName, offsetTimeinHour.ToString(), requestParm.InterfaceType, requestParm.Documnet_Generation_Type, "Y", "", localFileName, intmapItem.Output_File_Extension);
                                    if (intmapItem.Use_Db_Template == "Y")
                                    {
                                        // The header is the template's first line. A database
                                        // template is split on runs of CR and LF; a file template
                                        // is read whole and its first line taken, so an empty file
                                        // makes the index throw.
                                        content = Regex.Split(intmapItem.Db_Template_Content, @"[\r\n]+")[0];
                                    }
                                    else
                                    {
                                        content = File.ReadAllLines(intmapItem.Source_File_Path)[0];
                                    }
                                    // The file holds the header line and then a line with 0, each
                                    // ended by CRLF, and overwrites any file already at that path.
                                    File.WriteAllText(targetFileName, content + "\r\n" + "0" + "\r\n");
                                    // Export needs Auto_Export_YN of Y in any case, hard-drive
                                    // settings and an existing export folder; each missing piece
                                    // is logged.
                                    if (intmapItem.Auto_Export_YN.ToUpper() == "Y")
                                    {
                                        if (intmapItem.PelroRio_HardDrive_Settings != null)
                                        {
                                            if (Directory.Exists(intmapItem.PelroRio_HardDrive_Settings.Export_File_Path))
                                            {
                                                // The copy keeps the file name and overwrites a file
                                                // of the same name in the export folder. Its
                                                // presence is checked before it is logged as
                                                // exported.
                                                File.Copy(targetFileName, intmapItem.PelroRio_HardDrive_Settings.Export_File_Path + @"\" + Path.GetFileName(targetFileName), true);
                                                if (File.Exists(intmapItem.PelroRio_HardDrive_Settings.Export_File_Path + @"\" + Path.GetFileName(targetFileName)))
                                                {
                                                    oLogger.WriteLog(LogType.Info_Log, "File exported successfully to : " + intmapItem.PelroRio_HardDrive_Settings.Export_File_Path + @"\" + Path.GetFileName(targetFileName));

                                                    // The email audit needs the flag exactly Y and an
                                                    // existing archive folder. It records the archived
                                                    // copy if one with the same name is there, and
                                                    // otherwise the output file. Errors here are logged
                                                    // and do not stop the loop.
                                                    if (config_Email_Service_Call_From_Interface == "Y")
                                                    {
                                                    try
                                                    {
                                                        oLogger.WriteLog(LogType.Info_Log, "Email service call begin..");
                                                       

                                                        if (Directory.Exists(intmapItem.PelroRio_HardDrive_Settings.Export_File_Archive_Path))
                                                        {
                                                            if (File.Exists(intmapItem.PelroRio_HardDrive_Settings.Export_File_Archive_Path + @"\" + Path.GetFileName(targetFileName)))
                                                            {
                                                                if (blankFileAudit.DB_Bulk_File_Monitor_Email_Audit(intmapItem.PelroRio_HardDrive_Settings.Export_File_Archive_Path + @"\" + Path.GetFileName(targetFileName), oProductCode, oLoginId, Config_UseProductWiseStoredProcedure, oInterfaceType) == Database_Transaction_Response.Db_Successful)
                                                                {
                                                                    oLogger.WriteLog(LogType.Info_Log, "Email service calling record insert successfully.");
                                                                }
                                                                else
                                                                {
                                                                    oLogger.WriteLog(LogType.Info_Log, "Error while email service calling record insertion process.");
                                                                }
                                                            }
                                                            else if (File.Exists(targetFileName))
                                                            {
                                                                if (blankFileAudit.DB_Bulk_File_Monitor_Email_Audit(targetFileName, oProductCode, oLoginId, Config_UseProductWiseStoredProcedure, oInterfaceType) == Database_Transaction_Response.Db_Successful)
                                                                {
                                                                    oLogger.WriteLog(LogType.Info_Log, "Email service calling record insert successfully.");
                                                                }
                                                                else
                                                                {
                                                                    oLogger.WriteLog(LogType.Info_Log, "Error while email service calling record insertion process.");
                                                                }
                                                            }
                                                        }

                                                    }
                                                    catch (Exception exp)
                                                    {
                                                        oLogger.WriteLog(LogType.Info_Log, "Email service error : " + exp.ToString());
                                                    }
                                                    finally
                                                    {
                                                        oLogger.WriteLog(LogType.Info_Log, "Email service call end..");
                                                    }
                                    }
                                                }
                                                else
                                                {
                                                    oLogger.WriteLog(LogType.Error_log, "Unable to export blank file at : " + targetFileName);
                                                }
                                            }
                                            else
                                            {
                                                oLogger.WriteLog(LogType.Error_log, "Export path does '" + intmapItem.PelroRio_HardDrive_Settings.Export_File_Path + "'  not exists.");

                                            }
                                        }
                                        else
                                        {
                                            oLogger.WriteLog(LogType.Error_log, "Hard-drive configuration not found.");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                oLogger.WriteLog(LogType.Error_log, "Output folder path '" + intmapItem.Output_Directory_Path + "'  not exists.");
                            }
                        }

                        else
                        {
                            // When the generation type is not Y, only a name is built, this time
                            // with the request's deal type; no file is written.
                            targetFileName = intmapItem.Output_Directory_Path + @"\" + Get_Target_FileName("", "", intmapItem.FTDP_Id.ToString(), config_Enable_Time_Zone, businessDate, config_AddOffSetTimeInFileName, offsetTimeinHour.ToString(), requestParm.InterfaceType, requestParm.Documnet_Generation_Type, "Y", requestParm.InterfaceDealType, localFileName, intmapItem.Output_File_Extension);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                oLogger.WriteLog(LogType.Error_log, "Error while writing blank file. Error  : " + exp.ToString());
            }
        }
    }
}
