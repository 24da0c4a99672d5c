/*
 * Implements the export service. For each report procedure listed in common_data, it finds the
 * procedure's blotter, runs the procedure and writes the result table to a spreadsheet file in the
 * export folder named by the INTMAP hard-drive template. Export_File stores product, event and
 * template in fields, reads the template details, rebuilds the logger from them and then hands off
 * to Generate_File. Before each write, ArchiveFile moves any earlier file of the same name into
 * the archive folder; it looks the template up again from the stored fields, so those fields must
 * be set before it runs. The constructor builds a logger from the INI settings so errors can be
 * logged before any template is known.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

using System.IO;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.MPGReportExport.V47.Class;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.SpreadSheetUtilLib;
using PelroRio.Services.INTMAP;
using PelroRio.DataContracts.INTMap;

namespace PelroRio.Services.MPGReportExport.V47
{
    public class MPGReportExport : IMPGReportExport
    {
        private Logger oLogger;
        private ExportFile objReadImport;
        private FinIQINTMAPService oINTMAP;

        /// <summary>
        /// Both filled by InitializeLog from the INI file and passed to the logger's size control.
        /// </summary>
        private  int MaximumSizeAllowedForLogFileInKiloBytes;
        private  bool ControlLogFileGrowth;        

        

        private string LogPath;
        /// <summary>
        /// Set by Export_File and read again by ArchiveFile to repeat the template lookup.
        /// </summary>
        private string Product;
        private string Event;
        private string Template;
        /// <summary>
        /// Built without a logger; each of its query methods opens its own accessor.
        /// </summary>
        DB_Functions ObjDBFunction = new DB_Functions();

        public MPGReportExport()
        {
            // A failure while setting up the logger is wrapped in PelroRioServiceException, so
            // creating the service itself fails.
            Initial_Main();
        }


        private void Initial_Main()
        {
            try
            {
                InitializeClassObject();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        public void Export_File(string UserID, string ProcessingDate, string strProduct, string strEvent, string strTemplate, string EntityName, string EntityId)
        {
            oINTMAP = new FinIQINTMAPService();
           
          
            try
            {
                this.Product = strProduct;
                this.Event = strEvent;
                this.Template = strTemplate;

                oLogger.LogInformationMessage("Reag INTAMP setup...");
                // EntityId must parse as an Int32. A non-numeric value throws here, and the catch
                // below logs it and rethrows it.
                PelroRioHardDriveTemplateDetailsDTO oINTMAPInfo = oINTMAP.GetHardDriveTemplateInfo(strTemplate, Convert.ToInt32(EntityId), strProduct, strEvent);

                // Replaces the constructor's INI-based logger with one built for this user,
                // template and entity. Messages logged before this line go to the INI log instead.
                InitializeLog(oINTMAPInfo, UserID, strTemplate, EntityName);
                oLogger.LogInformationMessage("ProcessingDate : " + ProcessingDate);
                oLogger.LogInformationMessage("EntityID : " + EntityId);
                oLogger.LogInformationMessage("Log File Path : " + oINTMAPInfo.LogFilePath);
                oLogger.LogInformationMessage("UserID : " + UserID);
                objReadImport = new ExportFile(oLogger);
                oLogger.LogInformationMessage("Call Export File service function start.");


                Generate_File(oINTMAPInfo, EntityId, UserID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function Import_File" + ex.GetBaseException().Message);
                throw ex;
            }

        }
 

        /// <summary>
        /// The catch at the end logs any failure and does not rethrow it, so Export_File returns
        /// normally even when this method stops partway through.
        /// </summary>
        public void Generate_File(PelroRioHardDriveTemplateDetailsDTO oINTMAP, string EntityId, string UserID)
        {
            try
            {
                DataTable dtSPResult = new DataTable();
                DataTable dtSPs = new DataTable();
                DataTable blotter_info = new DataTable();
               
                // An empty list takes the else branch below, which only logs a message.
                dtSPs = ObjDBFunction.DB_GetCommonDataSpNames(EntityId, UserID);

                if (dtSPs.Rows.Count > 0)
                {
                    for (int i = 0; i < dtSPs.Rows.Count; i++)
                    {
                        // Misc1 holds the procedure name. A lookup that finds nothing or fails
                        // gives zero rows, and this row is then skipped.
                        blotter_info = ObjDBFunction.DB_GetBlotterCode(dtSPs.Rows[i]["Misc1"].ToString());

                        if (blotter_info.Rows.Count > 0)
                        {
                            oLogger.LogInformationMessage("Sp Name : " + dtSPs.Rows[i]["Misc1"].ToString()); 
                            oLogger.LogInformationMessage("Blotter Code : " + blotter_info.Rows[0]["BPLM_ID"].ToString()); 
                            oLogger.LogInformationMessage(" Calling for SP execution "); 
                            
                            try
                            {
                                // The first blotter row's BPLM_ID is passed as the blotter code.
                                dtSPResult = ObjDBFunction.DB_GetSPData(blotter_info.Rows[0]["BPLM_ID"].ToString(), dtSPs.Rows[i]["Misc1"].ToString(), EntityId, UserID);
                            }
                            catch (Exception oSPEx)
                            {
                                // Only this procedure is skipped. The loop goes on with the next
                                // row of the list.
                                oLogger.LogErrorMessage("MPGReport : Error in procedure " + dtSPs.Rows[i]["Misc1"].ToString() + " - " + oSPEx.GetBaseException().Message);
                                continue;
                            }

                            oLogger.LogInformationMessage("Table Rows: " + dtSPResult.Rows.Count.ToString());
                            
                            oLogger.LogInformationMessage("File type to be exported is: ");
                            oLogger.LogInformationMessage("<Start> Excel Export file location to be read from INTMAP");

                            // A missing export folder ends the whole run with return, not just
                            // this row, so rows after it are never processed.
                            if (!Directory.Exists(oINTMAP.HD_ExportFilePath))
                            {
                                oLogger.LogErrorMessage("Output file path does not exists");
                                return;
                            }

                            DataSet ds = new DataSet();
                            ds.Tables.Add(dtSPResult);                            

                            oLogger.LogInformationMessage("Excel Export file location to be read from INTMAP");
                            ExportImportExcel oExportExcel = new ExportImportExcel();

                            oLogger.LogInformationMessage("<Start>Excel File Exporting");
                            
                                // With a Data_value of Daily and an extension of xlsx, the name is
                                // MPGExport_Daily.xlsx. Each list row therefore writes to a fixed
                                // name that the next run will archive.
                                string strNewOutputFile = "MPGExport_" + dtSPs.Rows[i]["Data_value"].ToString() + "." + oINTMAP.OutPutFileExtension;
                                oLogger.LogInformationMessage("Export file Name : " + strNewOutputFile);
                                // Archiving has to run before the export so an older file of the
                                // same name is moved aside rather than overwritten. When the
                                // move fails, this file is skipped so the older file is kept.
                                if (!ArchiveFile(oINTMAP.HD_ExportFilePath + "\\" + strNewOutputFile, "MPGExport_" + dtSPs.Rows[i]["Data_value"].ToString(), EntityId))
                                {
                                    oLogger.LogErrorMessage("Archive failed, file not exported : " + strNewOutputFile);
                                    continue;
                                }

                                // The export path is the folder and the file name joined with a
                                // backslash, the same string given to ArchiveFile.
                                oExportExcel.ExportDSToExcel(ds, oINTMAP.HD_ExportFilePath + "\\" + strNewOutputFile);
                                oLogger.LogInformationMessage("Report Exported path  : " + oINTMAP.HD_ExportFilePath + "\\" + strNewOutputFile);

                                if (oExportExcel == null)
                                {
                                    oLogger.LogErrorMessage("No data found to be attached to the excel");
                                    return;
                                }

                            oLogger.LogInformationMessage("<End> File Exported Successfully");
                        }
                        else
                        {
                            // No blotter row was found for this procedure, or the lookup failed,
                            // so nothing is run or written for it.
                            oLogger.LogInformationMessage("<Start> Excel Export file location to be read from INTMAP");
                        }
                    }
                }
                else
                {
                    oLogger.LogInformationMessage("Common Data MPG report list not set.");
                }
            }
            catch (Exception oEx)
            {
                oLogger.LogErrorMessage("MPGReport : Error in function Generate_File - " + oEx.GetBaseException().Message);
            }

        }


        /// <summary>
        /// Returns true both after a move and when no file exists yet. It returns false on any
        /// exception, including a failed template lookup or a failed move, and the caller then
        /// skips the export.
        /// </summary>
        public bool ArchiveFile(string strExportFilepath, string strMPGReportName, string EntityID)
        {

            try
            {

                oLogger.LogDebugMessage("Archive start for file " + strMPGReportName);
                FinIQINTMAPService oINTMAP = new FinIQINTMAPService();
                string strArchiveFileName;
                // The template is fetched again from the Template, Product and Event fields that
                // Export_File set, not from the details Generate_File already holds.
                PelroRioHardDriveTemplateDetailsDTO oINTMAPInfo = oINTMAP.GetHardDriveTemplateInfo(Template, Convert.ToInt32(EntityID), Product, Event);
                // The hh format is a 12-hour clock, so tt is what sets morning apart from
                // afternoon: at 14:05:09 the time part is 02-05-09-PM. The name then becomes
                // MPGExport_Daily_ followed by the date, _02-05-09-PM and the extension.
                strArchiveFileName = strMPGReportName + "_" + System.DateTime.Now.ToString("yyyyMMdd_hh-mm-ss-tt") + "." + oINTMAPInfo.OutPutFileExtension;
                oLogger.LogInformationMessage("Archive File name : " + strArchiveFileName);

                if (File.Exists(strExportFilepath))
                {
                    // File.Move throws when the target name already exists. Two archives of one
                    // report in the same second therefore return false, and that export is
                    // skipped.
                    File.Move(strExportFilepath, oINTMAPInfo.ArchiveFilePath + "/" + strArchiveFileName);
                    oLogger.LogInformationMessage(strExportFilepath + " archived at " + oINTMAPInfo.ArchiveFilePath + " as '" + strArchiveFileName + "'");
                    oLogger.LogDebugMessage("Archive successfully for file " + strMPGReportName);
                }
                else
                {
                    oLogger.LogDebugMessage("No file found at " + strExportFilepath + " to archive.");
                }
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error at ArchiveFile function." + ex.Message);
                return false;
            }
        }

        

        #region Initialization Methods

        /// <summary>
        /// The logger is built only when none exists yet. Later calls keep the logger that
        /// InitializeLog set.
        /// </summary>
        private void InitializeClassObject()
        {
            if (oLogger == null)
            {
                try
                {
                    // The log folder is the directory part of the ServiceLogPath setting, not the
                    // setting itself.
                    oLogger = new Logger("", "MPGReportExport", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Growth control is switched on only for the exact values YES or Y.
                    // InitializeLog instead accepts any value that starts with Y after trimming
                    // and upper-casing.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // A missing size setting defaults to 1024. A non-numeric one makes Convert
                        // throw, which leads to the fallback logger below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    // The fallback logger uses a fixed DEBUG level and INTERNAL format, and gets
                    // no size control.
                    oLogger = new Logger("", "MPGReportExport", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
           
            // A client is made here only if none exists, but Export_File creates a new one on
            // every call anyway.
            if (oINTMAP == null)
            {
                oINTMAP = new FinIQINTMAPService();
            }
        }

        /// <summary>
        /// Initialize Log
        /// </summary>
        private void InitializeLog(PelroRioHardDriveTemplateDetailsDTO oFTPINTMAP, string UserID, string p_strCallingMode, string EntityName)
        {
            //Setup log path
            if (Directory.Exists(oFTPINTMAP.LogFilePath))
                LogPath = oFTPINTMAP.LogFilePath;
            else
                LogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));

            // LogPath is the template's log folder when that folder exists, otherwise the
            // directory of ServiceLogPath.
            oLogger = new Logger(UserID, p_strCallingMode, EntityName, LogPath, false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            // A value of " yes " trims and upper-cases to YES, which starts with Y, so the result
            // is true. An empty or missing value gives false.
            ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "").Trim().ToUpper().StartsWith("Y");
            // A missing or non-numeric setting leaves the limit at 1024.
            if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", ""), out MaximumSizeAllowedForLogFileInKiloBytes))
            {
                MaximumSizeAllowedForLogFileInKiloBytes = 1024;
            }
            oLogger.SetLogSizeControlParams(ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
            
            // The template's EnableDebugLog flag overrides the INI LogLevel passed to the
            // constructor above, setting the level to either debug or info.
            if (oFTPINTMAP.EnableDebugLog)
                oLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log;
            else
                oLogger.SystemDefinedLogLevel = Core_Log.LogType.Info_Log;
        }
        #endregion
    }
}
