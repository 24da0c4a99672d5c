/*
 * Imports counterparty records. ImportCounterpartyData builds SFTP template details from the
 * request, downloads one dated pipe-delimited file, copies it to the archive folder, parses its
 * lines into CPTYDataImportRecord items and saves them through DB_RDR_Counterparty. It returns
 * false after logging at the first failing check and true once the save succeeds. Any exception is
 * rethrown as a PelroRioServiceException tagged "CPTY". Unlike the basket import, there is no
 * guard against concurrent runs.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PelroRio.Services.RDRInterface
{
    using PelroRio.DataContracts.Events;
    using PelroRio.DataContracts.RDRInterface;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.SVCLib.Core.Util;
    using PelroRio.SVCLib.INTMap;

    public class RDR_Counterparty : IRDR_Counterparty
    {
        /// <summary>
        /// Holds the save call used at the end of the import; it is created once per instance in
        /// the constructor.
        /// </summary>
        DB_RDR_Counterparty obj = null;

        public RDR_Counterparty()
        {
            obj = new DB_RDR_Counterparty();
        }

        #region "CPTY_Import CODE"

        /// <summary>
        /// Download, missing-file, empty-file, parse and save failures return false rather than
        /// throwing, so callers must check the result.
        /// </summary>
        public bool ImportCounterpartyData(PelroRio.DataContracts.RDRInterface.RDR_CPTYRequest cPTYRequest)
        {
            InterfaceLogger oLogger = null;

            PelroRioSecuredFTPTemplateDetails SFTPTD;
            bool response = false;

            try
            {
                //Getting Template Info
                SFTPTD = new PelroRioSecuredFTPTemplateDetails(cPTYRequest.TemplateCode, cPTYRequest.AuditInfo.AuditUserHomeEntityID, cPTYRequest.ProductCode, cPTYRequest.EventCode);

                // The log folder and debug switch come from the template; GetLogger replaces a
                // blank or missing folder.
                oLogger = GetLogger(cPTYRequest.AuditInfo.AuditActionBy, "Counterparty_RDR", "SOLAR", SFTPTD.LogFilePath, SFTPTD.EnableDebugLog);

                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogInformationMessage("RDR Counterparty :: Begin Import");

                //Remote file to download
                string fileToDownload = Path.Combine(SFTPTD.FTPTargetFolder, string.Format(SFTPTD.FTPTargetFileName, DateTime.Now));

                //File to download after download proccess 
                string localFileName = string.Format(SFTPTD.LocalFileName, DateTime.Now);

                //Local Folder to download archive
                string localFileWithLocalFolder = Path.Combine(SFTPTD.LocalFolderName, localFileName);

                string responseMessage;

                //Download the file from SFTP site
                List<string> downloadedFiles = SFTPHelper.DownloadFile(SFTPTD.FTPServerName, Convert.ToInt32(SFTPTD.PortNo), SFTPTD.FTPUserName, SFTPTD.FTPUserPassword, SFTPTD.HostKey, SFTPTD.PrivateKeyFilePath,fileToDownload, localFileWithLocalFolder, oLogger,
                    out responseMessage);

                //Fail safe check
                if (downloadedFiles == null || downloadedFiles.Count != 1 || string.IsNullOrEmpty(responseMessage) == false)
                {
                    if (oLogger != null && downloadedFiles == null)
                        oLogger.LogErrorMessage("RDR Counterparty :: Downloaded file is empty");

                    if (oLogger != null && downloadedFiles != null && downloadedFiles.Count != 1)
                        oLogger.LogErrorMessage("RDR Counterparty :: Downloaded file list contains more than one file. Count = " + downloadedFiles.Count);

                    if (oLogger != null)
                        oLogger.LogErrorMessage("RDR Counterparty :: Failed to donwload the file from SFTP site. " + responseMessage);

                    return response;
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage("RDR Counterparty :: Begin read counterparty file");

                string downloadedFileName = downloadedFiles[0];

                if (!File.Exists(downloadedFileName))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("RDR Counterparty :: {0} does not exists in the downloaded path ", downloadedFileName));
                    return response;
                }

                string[] lines = null;

                using (StreamReader streamReader = new StreamReader(downloadedFileName))
                {
                    // Splitting on '\n' alone leaves a trailing '\r' on each line of a CRLF file;
                    // the per-field Trim in parseCPTYFile removes it from the last field. An empty
                    // file becomes one empty string, which the parser treats as the header,
                    // returning an empty list.
                    lines = streamReader.ReadToEnd().Split('\n');
                }

                if (lines == null || lines.Length == 0)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("RDR Counterparty :: {0} file is empty ", downloadedFileName));
                    return response;
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage("RDR Counterparty :: End read counterparty file");

                //Archive format file
                string archiveFileName = Path.Combine(SFTPTD.ArchiveFilePath, string.Format("Archived_" + localFileName, DateTime.Now));

                if (oLogger != null)
                    oLogger.LogDebugMessage(string.Format("RDR Counterparty :: Begin archive the file [{0}] to [{1}]", downloadedFileName, archiveFileName));
                File.Copy(downloadedFileName, archiveFileName, true);//Copy file content to archive format file
                if (oLogger != null)
                    oLogger.LogDebugMessage(string.Format("RDR Counterparty :: End archive the file [{0}] to [{1}]", downloadedFileName, archiveFileName));

                //Fromat the data to data table
                List<CPTYDataImportRecord> DataImportRecords = new List<CPTYDataImportRecord>();
                string responseDetails = string.Empty;
                // responseDetails is empty when every counted line parsed; otherwise it holds the
                // line and record counts.
                DataImportRecords = parseCPTYFile(lines, out responseDetails, oLogger);
                if (oLogger != null)
                    oLogger.LogErrorMessage("RDR Counterparty :: " + responseDetails);


                if (DataImportRecords == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("RDR Counterparty :: {0} file parsing failes. Error :- {1}", downloadedFileName, responseDetails));


                    return response;
                }

                // The parsed list is passed to the save even when it is empty; only a false result
                // stops the import here.
                if (obj.SaveCounterpartyData(DataImportRecords, oLogger) == false)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("RDR Counterparty :: Failed to save the counterparty RDR data.");
                    return false;
                }

                if (oLogger != null) oLogger.LogInformationMessage("RDR Counterparty :: End Import");

            }
            catch (Exception exApp)
            {
                throw new PelroRioServiceException(exApp, "CPTY");
            }

            return true;
        }



        /// <summary>
        /// File parser method, converting the line array to data row.
        /// </summary>
        /// <param name="data">string array of data for collumn conversion</param>
        /// <param name="responseMessage"> Response code</param>
        /// <param name="oLogger"></param>
        /// <returns></returns>
        private List<CPTYDataImportRecord> parseCPTYFile(String[] data, out string responseMessage, InterfaceLogger oLogger)
        {
            List<CPTYDataImportRecord> DataImportRecords = new List<CPTYDataImportRecord>();

            String[] line;
            int splitLength;

            try
            {
                if (data == null)
                {
                    responseMessage = "data parameter should not be null!";
                    return null;
                }
                else if (data.Length == 0)
                {
                    responseMessage = "data parameter should not be empty!";
                    return null;
                }

                // splitLength starts at the total line count and loses one for each blank line, so
                // after the loop a clean file has exactly one more than the record count, for the
                // header.
                splitLength = data.Length;

                foreach (String lineTemp in data)
                {
                    // First line is heading, need to skip it
                    if (data[0] == lineTemp)
                    {
                        continue;
                    }
                    // Remove empty lines from the file
                    if (string.IsNullOrEmpty(lineTemp.Trim()))
                    {
                        splitLength = splitLength - 1;
                        continue;
                    }

                    line = lineTemp.Split('|');
                    // Only lines with exactly five pipe-separated fields become records: name,
                    // LEID, Murex code, fiscal country, entity. Lines with any other field count
                    // are dropped without a log entry and show up only in the count check below.
                    if (line.Length == 5)
                    {
                        // A blank third field skips the row with a debug entry, and the row still
                        // counts in splitLength, so it triggers the mismatch message.
                        if (line[2].Trim() == string.Empty)
                        {
                            if (oLogger != null) oLogger.LogDebugMessage("RDR Counterparty :: Murex code is blank. Skipping the record");
                            continue;
                        }


                        CPTYDataImportRecord record = new CPTYDataImportRecord();
                        record.CounterpartName = line[0].Trim();
                        record.LEID = line[1].Trim();
                        record.MurexCode = line[2].Trim();
                        record.FiscalCountry = line[3].Trim();
                        record.EntityField = line[4].Trim();

                        DataImportRecords.Add(record);
                    }
                }

                // Example: a header, two valid rows, one four-field row and a trailing blank give
                // 5 lines. The blank line brings splitLength to 4, and 2 records are parsed; 4 is
                // not 3, so the message reports 4 lines read and 2 parsed.
                if (splitLength != DataImportRecords.Count + 1)
                    responseMessage = "Parsing errors occurred. Lines read from file = " + (data.Length - 1).ToString() + ". Parsed record count = " + DataImportRecords.Count.ToString();
                else
                    responseMessage = string.Empty;

                return DataImportRecords;
            }
            catch (Exception ex)
            {
                // Any exception during parsing is rethrown tagged "CPTY" and ends up in the
                // import's catch, which wraps it again.
                throw new PelroRioServiceException(ex, "CPTY");
            }
        }
        #endregion

        /// <summary>
        /// Returns a new INIParameters; a failure in its constructor is rethrown as a
        /// PelroRioServiceException.
        /// </summary>
        public INIParameters GetINIParams()
        {
            try
            {
                return new INIParameters();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Blank user, mode and entity names become NOUSR, NONUI and SYS. A blank or nonexistent
        /// log folder becomes the INI setting Log/ServiceLogPath or the system temp folder. Any
        /// exception while building the logger falls back to the fixed default logger.
        /// </summary>
        private static InterfaceLogger GetLogger(string UserId, string AppMode, string EntityName, string LogFilePath, bool DebugIsON)
        {
            InterfaceLogger oLogger = null;
            try
            {
                if (AppMode == null || AppMode == string.Empty) AppMode = "NONUI";
                if (UserId == null || UserId == string.Empty) UserId = "NOUSR";
                if (EntityName == null || EntityName == string.Empty) EntityName = "SYS";
                //if the passed log directory is empty use the Windows Temp log path
                if (LogFilePath == string.Empty || !Directory.Exists(LogFilePath)) LogFilePath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", Path.GetTempPath());

                string LogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string LogWriteFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                // Growth control reads the INI key ControlLogFileGroth; a missing key reads as Y,
                // and only a trimmed value starting with uppercase Y enables it.
                bool ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGroth", "Y").Trim().StartsWith("Y");
                int MaximumSizeAllowedForLogFileInKiloBytes = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));

                oLogger = new InterfaceLogger(UserId, EntityName, AppMode, LogFilePath, LogLevel, LogWriteFormat, ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
                return oLogger;
            }
            catch (Exception)
            {
                //if any exception occurs like save permission problem, unauthorized access exception, then need to switch to WindowsTemp directory.
                oLogger = GetDefaultLogger(UserId, EntityName, AppMode, LogFilePath);
                return oLogger;
            }
            finally
            {
                // Applies to whichever logger was built, so a debug-enabled template raises the
                // level to debug even on the fallback logger.
                if (DebugIsON && oLogger != null) oLogger.SystemDefinedLogLevel = PelroRio.NDLib.Core.Com.Core_Log.LogType.Debug_Log;
            }
        }

        /// <summary>
        /// Fallback logger with a fixed DEBUG level, INTERNAL format and a 1024 KB growth cap,
        /// written to the folder GetLogger had settled on.
        /// </summary>
        private static InterfaceLogger GetDefaultLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath)
        {
            string LogLevel = "DEBUG";
            string LogWriteFormat = "INTERNAL";
            bool ControlLogFileGrowth = true;
            int MaximumSizeAllowedForLogFileInKiloBytes = 1024;
            return new InterfaceLogger(UserID, EntityName, AppMode, LogDirectoryPath, LogLevel, LogWriteFormat, ControlLogFileGrowth, MaximumSizeAllowedForLogFileInKiloBytes);
        }
    }
}
