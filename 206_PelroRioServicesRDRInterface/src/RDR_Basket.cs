/*
 * Imports a basket file in a fixed order. Template details are built from the request's product,
 * template and event codes, one dated file is downloaded over SFTP, it is read as a sequence of
 * JSON objects, copied to an archive folder, and the records are bulk-saved through DB_RDR_Basket.
 * ImportBasketData drives these steps and returns quietly after any helper that logs an error and
 * reports false. A static flag, checked and set under a static lock, is shared by every instance,
 * so a second import started while one is running is refused. Exceptions are logged and rethrown
 * wrapped in PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace PelroRio.Services.RDRInterface
{
    using PelroRio.DataContracts.Events;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.SVCLib.Core.Util;
    using PelroRio.SVCLib.INTMap;
    using Newtonsoft.Json;

    public class RDR_Basket : IRDR_Basket
    {
        DB_RDR_Basket obj = null;
        /// <summary>
        /// Static, so it is shared by every RDR_Basket in the process; it is set under
        /// BasketSyncObject at the start of ImportBasketData and cleared in that method's finally
        /// block.
        /// </summary>
        static bool BasketInProgress = false;
        static Object BasketSyncObject = new object();

        public RDR_Basket()
        {
            obj = new DB_RDR_Basket();
        }

        public void ImportBasketData(PelroRio.DataContracts.RDRInterface.RDR_BasketRequest BasketRequest)
        {
            try
            {
                // The check and the set happen inside one lock, so two threads cannot both see
                // false and both start. A refused caller gets an InvalidOperationException,
                // rewrapped below with the tag "Basket". This try is separate from the main one,
                // so a refused caller never reaches the finally that would clear the running
                // import's flag.
                lock (BasketSyncObject)
                {
                    if (BasketInProgress == true)
                    {
                        throw new InvalidOperationException("Another Basket process is in progress. Please try after dome time.");
                    }
                    BasketInProgress = true;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Basket");
            }

            InterfaceLogger oLogger = null;
            try
            {
                ////Getting Template Info
                PelroRioSecuredFTPTemplateDetails SFTPTD;
                // Builds the SFTP, folder, log and archive settings from the request's codes and
                // the auditing user's home entity; exceptions from this step reach the catch
                // below.
                SFTPTD = GetTemplateInfo(BasketRequest.ProductCode, BasketRequest.TemplateCode, BasketRequest.EventCode, BasketRequest.AuditInfo.AuditUserHomeEntityID);

                if (SFTPTD == null)
                {
                    // With no template details there is no template log folder, so the entity
                    // setting FICBatchLogPath is used with debug on; GetLogger falls back further
                    // if that folder is blank or missing.
                    string js_LogLocation = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FICBatchLogPath", 0, "");

                    oLogger = GetLogger(BasketRequest.AuditInfo.AuditActionBy, "RDRBasket", "SOLAR", js_LogLocation, true);
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Service failed to initialize! Please check the INTMAP setup");

                    return;
                }

                // From here on, logging uses the template's own log folder and debug switch.
                oLogger = GetLogger(BasketRequest.AuditInfo.AuditActionBy, "RDRBasket", "SOLAR", SFTPTD.LogFilePath, SFTPTD.EnableDebugLog);
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin: Import");

                string localFileName = string.Empty;
                string FullyQualifiedPathOfLocalFile = string.Empty;

                // Each helper logs its own error before returning false, so the import only needs
                // to return; the finally block still clears the in-progress flag.
                if (DownloadBasketFile(oLogger, SFTPTD, out localFileName, out FullyQualifiedPathOfLocalFile) == false)
                {
                    return;
                }

                List<RDRBasketRecords> JsondataLines;

                if (ReadJsonFile(oLogger, FullyQualifiedPathOfLocalFile, out JsondataLines) == false)
                {
                    return;
                }

                // Archiving happens before the save, so a file whose records then fail to save is
                // already copied into the archive folder.
                ArchiveDownloadedBasketFile(oLogger, SFTPTD.ArchiveFilePath, localFileName, FullyQualifiedPathOfLocalFile);

                SaveDataInJsonTable(oLogger, JsondataLines, FullyQualifiedPathOfLocalFile);

                return;

            }
            catch (Exception exApp)
            {
                if (oLogger != null) oLogger.LogErrorMessage(exApp.ToString());
                throw new PelroRioServiceException(exApp);
            }
            finally
            {
                // Runs on every exit after the flag was set, including early returns and
                // exceptions, so the next import can start.
                BasketInProgress = false;

                if (oLogger != null) oLogger.WriteMethodEndDebugSymbol();

            }
        }

        /// <summary>
        /// Succeeds only when SFTPHelper returns exactly one path and an empty response message;
        /// that path is handed back in FullyQualifiedPathOfLocalFile for the read and archive
        /// steps.
        /// </summary>
        private bool DownloadBasketFile(InterfaceLogger oLogger, PelroRioSecuredFTPTemplateDetails SFTPTD, out string localFileName, out string FullyQualifiedPathOfLocalFile)
        {
            try
            {
                if (oLogger != null) oLogger.WriteMethodBeginDebugSymbol();

                //Remote file to download
                string fileToDownload;
                // The template file names are format strings that receive the current time as {0},
                // so a name such as basket_{0:yyyyMMdd}.json picks up the run's date.
                fileToDownload = Path.Combine(SFTPTD.FTPTargetFolder, string.Format(SFTPTD.FTPTargetFileName, DateTime.Now));

                //File to download after download proccess 
                localFileName = string.Format(SFTPTD.LocalFileName, DateTime.Now);

                //Local Folder to download archive
                string localFileWithLocalFolder;
                localFileWithLocalFolder = Path.Combine(SFTPTD.LocalFolderName, localFileName);

                // Assigned before the first return so every path leaves the out parameter set, as
                // C# requires for out parameters.
                FullyQualifiedPathOfLocalFile = string.Empty;

                if (SFTPTD == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("SFTP template details recevied is null!");
                    return false;
                }

                string responseMessage;

                //Download the file from SFTP site
                List<string> downloadedFiles = new List<string>();

                // PortNo goes through Convert.ToInt32, so a non-numeric port throws and the
                // exception reaches ImportBasketData's catch.
                downloadedFiles = SFTPHelper.DownloadFile(SFTPTD.FTPServerName, Convert.ToInt32(SFTPTD.PortNo), SFTPTD.FTPUserName, SFTPTD.FTPUserPassword, SFTPTD.HostKey, SFTPTD.PrivateKeyFilePath, fileToDownload, localFileWithLocalFolder,
                    oLogger, out responseMessage);
                //Fail safe check
                if (downloadedFiles == null || downloadedFiles.Count != 1 || string.IsNullOrEmpty(responseMessage) == false)
                {
                    if (oLogger != null && downloadedFiles == null)
                        oLogger.LogErrorMessage("Downloaded file list is null");

                    if (oLogger != null && downloadedFiles != null && downloadedFiles.Count != 1)
                        oLogger.LogErrorMessage("Downloaded file list contains more than one file. Count = " + downloadedFiles.Count);

                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to download the file from SFTP site. " + responseMessage);

                    return false;
                }
                FullyQualifiedPathOfLocalFile = downloadedFiles[0];
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null) oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Loads the whole file into memory and deserializes it as a run of separate JSON values
        /// rather than one array. With SupportMultipleContent, each Read moves to the next value's
        /// first token and Deserialize consumes that whole value, so two objects written back to
        /// back yield two RDRBasketRecords. An empty file yields an empty list and true.
        /// </summary>
        private bool ReadJsonFile(InterfaceLogger oLogger, string FullyQualifiedPathOfLocalFile, out List<RDRBasketRecords> JsondataLines)
        {
            try
            {
                if (oLogger != null) oLogger.WriteMethodBeginDebugSymbol();

                JsondataLines = null;
                // A missing file returns false with JsondataLines left null.
                if (!File.Exists(FullyQualifiedPathOfLocalFile))
                {
                    if (oLogger != null) oLogger.LogErrorMessage(string.Format("{0} does not exists in the downloaded path", FullyQualifiedPathOfLocalFile));
                    return false;
                }

                if (oLogger != null) oLogger.LogInformationMessage("Begin: Read Basket file");
                string input;
                input = File.ReadAllText(FullyQualifiedPathOfLocalFile);
                List<RDRBasketRecords> BasketDataRecord = new List<RDRBasketRecords>();

                JsonTextReader reader = new JsonTextReader(new StringReader(input)) { SupportMultipleContent = true };
                JsonSerializer serializer = new JsonSerializer();
                while (reader.Read())
                {
                    BasketDataRecord.Add(serializer.Deserialize<RDRBasketRecords>(reader));
                }
                JsondataLines = BasketDataRecord;
                if (JsondataLines == null)
                {
                    if (oLogger != null) oLogger.LogErrorMessage(string.Format("{0} file is empty", FullyQualifiedPathOfLocalFile));
                    return false;
                }
                else
                    return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null) oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Sends all records to DB_RDR_Basket in one bulk call. The result is true only when the
        /// response Status is PS_Successful; a null response, or any other status logged with its
        /// message, gives false.
        /// </summary>
        private bool SaveDataInJsonTable(InterfaceLogger oLogger, List<RDRBasketRecords> JsondataLines, string FullyQualifiedPathOfLocalFile)
        {
            try
            {
                if (oLogger != null) oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null) oLogger.LogInformationMessage("Begin: Bulk upload the Basket data to table");

                PelroRio.DataContracts.RDRInterface.PelroRioActionResponse response = PelroRio.Services.RDRInterface.DB_RDR_Basket.SaveDataInJsonTable(JsondataLines, oLogger);

                if (oLogger != null) oLogger.LogInformationMessage("End: Bulk upload the Basket data to table");

                if (response == null)
                {
                    if (oLogger != null) oLogger.LogErrorMessage("Failed to save the data in the table. Action response is null!");
                    return false;
                }
                if (response.Status != PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful)
                {
                    if (oLogger != null) oLogger.LogErrorMessage("Failed to save the data in the table. " + "Error Msg - " + response.ResponseMessage);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null) oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The details come straight from the PelroRioSecuredFTPTemplateDetails constructor, and
        /// any exception it throws propagates to ImportBasketData's catch.
        /// </summary>
        PelroRioSecuredFTPTemplateDetails GetTemplateInfo(string ProductCode, string TemplateCode, string EventCode, int EntityID)
        {
            try
            {
                return new PelroRioSecuredFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Blank user, mode and entity names become NOUSR, NONUI and SYS. A log folder that is
        /// empty or does not exist is replaced by the INI setting Log/ServiceLogPath, which
        /// defaults to the system temp folder. Level, format, growth control and size cap come from
        /// the INI Log section.
        /// </summary>
        private static InterfaceLogger GetLogger(string UserID, string AppMode, string EntityName, string LogFilePath, bool DebugFlagIsON)
        {
            InterfaceLogger oLogger = null;
            try
            {
                if (AppMode == null || AppMode == string.Empty) AppMode = "NONUI";
                if (UserID == null || UserID == string.Empty) UserID = "NOUSR";
                if (EntityName == null || EntityName == string.Empty) EntityName = "SYS";
                //if the passed log directory is empty use the Windows Temp log path
                if (LogFilePath == string.Empty || !Directory.Exists(LogFilePath)) LogFilePath = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", System.IO.Path.GetTempPath());

               string LogLevel = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
               string LogWriteFormat = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
               // A missing key reads as Y; only a value that starts with an uppercase Y after
               // trimming turns growth control on.
               bool ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "Y").Trim().StartsWith("Y");
                // A non-numeric value makes Convert.ToInt32 throw, which sends the call to the
                // default logger with a 1024 KB cap.
                int MaximumSizeAllowedForLogFileInKiloBytes = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));

                oLogger = new InterfaceLogger(UserID, EntityName, AppMode, LogFilePath, LogLevel, LogWriteFormat, ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
                return oLogger;
            }
            catch (Exception)
            {
                //if any exception occurs like save permission problem, unauthorized access exception, then need to switch to WindowsTemp directory.
                oLogger = GetDefaultLogger(UserID, EntityName, AppMode, LogFilePath);
                return oLogger;
            }
            finally
            {
                // The finally block applies to either logger, so a debug-enabled template gets
                // debug-level logging even on the fallback logger.
                if (DebugFlagIsON && oLogger != null) oLogger.SystemDefinedLogLevel = PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log;
            }
        }

        /// <summary>
        /// Fallback settings are fixed: DEBUG level, INTERNAL format and growth capped at 1024 KB,
        /// written to whatever folder GetLogger had already settled on.
        /// </summary>
        private static InterfaceLogger GetDefaultLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath)
        {
            string LogLevel = "DEBUG";
            string LogWriteFormat = "INTERNAL";
            bool ControlLogFileGrowth = true;
            int MaximumSizeAllowedForLogFileInKiloBytes = 1024;
            return new InterfaceLogger(UserID, EntityName, AppMode, LogDirectoryPath, LogLevel, LogWriteFormat, ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
        }

        /// <summary>
        /// Renaming the downloaded files in archieve path with Archived_filename_date
        /// </summary>
        /// <param name="oLogger"></param>
        /// <param name="ArchiveFilePath"></param>
        /// <param name="localFileName"></param>
        /// <param name="FullyQualifiedPathOfLocalFile"></param>
        private void ArchiveDownloadedBasketFile(InterfaceLogger oLogger, string ArchiveFilePath, string localFileName, string FullyQualifiedPathOfLocalFile)
        {
            // The archive name is Archived_ followed by the already formatted local name, placed
            // in the archive folder. The source is the path the download returned.
            string archiveFileName = Path.Combine(ArchiveFilePath, string.Format("Archived_" + localFileName, DateTime.Now));

            if (oLogger != null) oLogger.LogDebugMessage(string.Format("Begin archive the file [{0}] to [{1}]", FullyQualifiedPathOfLocalFile, archiveFileName));
            // File.Copy overwrites here. A second run producing the same archive name replaces the
            // earlier archive copy.
            File.Copy(FullyQualifiedPathOfLocalFile, archiveFileName, true);
            if (oLogger != null) oLogger.LogDebugMessage(string.Format("End archive the file [{0}] to [{1}]", FullyQualifiedPathOfLocalFile, archiveFileName));
        }
    }
}
