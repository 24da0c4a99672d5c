/*
 * WCF service that imports a temp blacklist: it builds template details from the request,
 * downloads one file over SFTP, reads it into lines, copies it to an archive folder, parses one
 * code per line and saves the codes through DB_TempBlacklist. A logger is built first from the
 * template's log path and the INI settings, then passed to the helper, the parser and the save
 * step; each use in this file checks it for null. One DB_TempBlacklist is created per service
 * object and reused by each import call. GetINIParams returns the Log section values.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SqlClient;
using System.Linq;
using PelroRio.DataContracts;
using PelroRio.DataContracts.TempBlacklist;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.INTMap;

namespace PelroRio.Services.TempBlacklist
{
    public class PelroRio_TempBlacklist : IPelroRio_TempBlacklist
    {
        DB_TempBlacklist obj;

        public PelroRio_TempBlacklist()
        {
            obj = new DB_TempBlacklist();
        }
        /// <summary>
        /// Returns false for expected failures such as a bad download, a missing or empty file, an
        /// unparseable file or a failed save, and wraps any exception in PelroRioServiceException.
        /// </summary>
        public bool ImportTemlBlacklistData(TempBlacklist_Request cPTYRequest)
        {
            InterfaceLogger oLogger = null;
            PelroRioSecuredFTPTemplateDetails objTemplateDetails;
            bool result = false;

            try
            {
                // An exception raised while building the details or the logger reaches the outer
                // catch and is wrapped there.
                objTemplateDetails = new PelroRioSecuredFTPTemplateDetails(cPTYRequest.TemplateCode, cPTYRequest.AuditInfo.AuditUserHomeEntityID, cPTYRequest.ProductCode, cPTYRequest.EventCode);
                // The logger's user is the auditing user and its folder comes from the template;
                // debug logging is forced on when the template enables it.
                oLogger = GetLogger(cPTYRequest.AuditInfo.AuditActionBy, "TempBlacklist", "SOLAR", objTemplateDetails.LogFilePath, objTemplateDetails.EnableDebugLog);

                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogInformationMessage("Temp Blacklist :: Begin Import");

                // Both names are format strings filled with the current time, so a template name
                // such as list_{0:yyyyMMdd}.txt selects today's file. The local copy goes into the
                // template's local folder.
                string fileToDownloadFromSFTPSite = Path.Combine(objTemplateDetails.FTPTargetFolder, String.Format(objTemplateDetails.FTPTargetFileName, DateTime.Now));
                string localFileName = String.Format(objTemplateDetails.LocalFileName, DateTime.Now);
                string localfileFullPath = Path.Combine(objTemplateDetails.LocalFolderName, localFileName);
                string ErrorMessageFromDownload;
                List<string> downLoadedFiles = SFTPHelper.DownloadFile(objTemplateDetails.FTPServerName
                                                            , Convert.ToInt32(objTemplateDetails.PortNo)
                                                            , objTemplateDetails.FTPUserName
                                                            , objTemplateDetails.FTPUserPassword
                                                            , objTemplateDetails.HostKey
                                                            , objTemplateDetails.PrivateKeyFilePath, fileToDownloadFromSFTPSite
                                                            , localfileFullPath, oLogger, out ErrorMessageFromDownload); // FTP file download

                // The import goes on only when exactly one file was transferred and no transfer
                // error text came back. An empty list, or several matches from a remote wildcard,
                // ends the call with false.
                if (downLoadedFiles == null || downLoadedFiles.Count != 1 || !string.IsNullOrEmpty(ErrorMessageFromDownload))
                {
                    if (oLogger != null && downLoadedFiles == null)
                        oLogger.LogErrorMessage("Temp Blacklist :: Downloaded file is empty");
                    if (oLogger != null && downLoadedFiles != null && downLoadedFiles.Count != 1)
                        oLogger.LogErrorMessage("Temp Blacklist :: Downloaded file list contains more than one file. Count = " + downLoadedFiles.Count);
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Temp Blacklist :: Failed to donwload the file from SFTP site. " + ErrorMessageFromDownload);
                    return result;
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage("Temp Blacklist :: Begin read counterparty file");

                string downloadedFilePath = downLoadedFiles[0];
                if (!File.Exists(downloadedFilePath))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(String.Format("Temp Blacklist :: {0} does not exists in the downloaded path " , downloadedFilePath));
                    return result;
                }

                string[] fileData = null;
                // The whole file is read into memory and split on line feeds only, so Windows line
                // ends leave a carriage return on each line for the parser to strip.
                using (StreamReader strmRead = new StreamReader(downloadedFilePath))
                    fileData = strmRead.ReadToEnd().Split('\n');

                if (fileData == null || fileData.Length == 0)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(String.Format("Temp Blacklist :: {0} file is empty ", downloadedFilePath));
                    return result;
                }


                if (oLogger != null)
                    oLogger.LogInformationMessage("Temp Blacklist :: End read counterparty file");

                // The archive name is "Archived_" plus the local name, run through Format again;
                // an existing archive file with that name is overwritten.
                string ArchivedFilePath = Path.Combine(objTemplateDetails.ArchiveFilePath, String.Format("Archived_" + localFileName, DateTime.Now));
                if (oLogger != null)
                    oLogger.LogDebugMessage(String.Format("Temp Blacklist :: Begin archive the file [{0}] to [{1}]", downloadedFilePath, ArchivedFilePath));

                // The archive copy is made before parsing, so a file that later fails to parse or
                // save is still archived.
                File.Copy(downloadedFilePath, ArchivedFilePath, true);

                if (oLogger != null)
                    oLogger.LogDebugMessage(String.Format("Temp Blacklist :: End archive the file [{0}] to [{1}]", downloadedFilePath, ArchivedFilePath));

                List<TempBlacklistImportRecord> tempBlacklistLst = new List<TempBlacklistImportRecord>();

                string errorMessage = string.Empty;
                // The parser's message is logged at error level on every call. A list returned
                // together with a mismatch message still goes on to be saved; only a null list
                // stops the import here.
                tempBlacklistLst = parseTempBlacklistFile(fileData, out errorMessage, oLogger);
                if (oLogger != null)
                    oLogger.LogErrorMessage("Temp Blacklist :: " + errorMessage);

                if (tempBlacklistLst == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(String.Format("Temp Blacklist :: {0} file parsing failes. Error :- {1}", downloadedFilePath, errorMessage));
                    return result;
                }

                // A false result from the stored procedure ends the call with false. An exception
                // from the save is logged inside it and then rethrown into the catch below.
                if (!obj.SaveTempBlacklistData(tempBlacklistLst, oLogger))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Temp Blacklist :: Failed to save the tem blacklist data.");
                    return false;
                }
                if (oLogger != null)
                    oLogger.LogInformationMessage("Temp Blacklist :: End Import");                
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "TempBlacklist");
            }
            return true;
        }

        /// <summary>
        /// Turns file lines into records and treats the first line as a header. It returns null
        /// only for null or empty input; otherwise it returns the list and a message that is empty
        /// when the count check holds.
        /// </summary>
        private List<TempBlacklistImportRecord> parseTempBlacklistFile(string[] data, out string responseMessage, InterfaceLogger oLogger)
        {
            List<TempBlacklistImportRecord> objTempBlacklistImportData = new List<TempBlacklistImportRecord>();
            string[] splitdate;
            try
            {
                if (data == null)
                {
                    responseMessage = $"{nameof(data)} parameter should not be null!";
                    return null;
                }
                if (data.Length == 0)
                {
                    responseMessage = $"{nameof(data)} parameter should not be empty!";
                    return null;
                }

                // The expected count starts at the line count and drops by one for each blank
                // line; at the end it must equal the record count plus one for the header.
                // Example: lines CODE, A1, an empty line and "B 2" give 4 - 1 = 3 expected, but
                // only A1 becomes a record, 3 is not 1 + 1, and the message reports 3 lines read
                // and 1 record.
                int expectedAutoGeneratedRecrdCount = data.Length;
                foreach (string strLine in data)
                {
                    // Any line whose text equals the first line is skipped as a header, later
                    // copies included, and those copies are not subtracted from the expected
                    // count.
                    if (!(data[0] == strLine)) // Header
                    {
                        // Tabs, carriage returns and line feeds are removed before the blank
                        // check, so a line that holds only a carriage return counts as blank.
                        string scrubbedString = System.Text.RegularExpressions.Regex.Replace(strLine, @"\t|\n|\r", "");
                        if (string.IsNullOrEmpty(scrubbedString.Trim()))
                        {
                            expectedAutoGeneratedRecrdCount--;
                            continue;
                        }
                        else
                        {
                            // split line on SPACE to obtain fields  
                            splitdate = scrubbedString.Split(' ');
                            // Only a line with no space at all becomes a record. A line with two
                            // fields, or with a leading or trailing space, splits into several
                            // parts and is left out, which the count check then reports. Tabs were
                            // removed above, so "A1<tab>B2" becomes the single code A1B2.
                            if (splitdate.Length == 1)
                            {
                                if (splitdate[0].Trim() == string.Empty)
                                {
                                    if (oLogger != null)
                                        oLogger.LogDebugMessage("Temp Blacklist :: Murex code is blank. Skipping the record");
                                }
                                else
                                {
                                    TempBlacklistImportRecord td = new TempBlacklistImportRecord();
                                    td.MurexCode = splitdate[0];
                                    objTempBlacklistImportData.Add(td);
                                }
                            }
                        }
                    }
                }

                if (expectedAutoGeneratedRecrdCount != (objTempBlacklistImportData.Count + 1)) // [+1 for Header]
                {
                    responseMessage = $"Parsing errors occurred. Lines read from file = {(data.Length - 1)}. Parsed record count = {objTempBlacklistImportData.Count}";
                    return objTempBlacklistImportData;
                }

                responseMessage = String.Empty;
                return objTempBlacklistImportData;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "TempBlacklist");
            }
        }

        public INIParameters GetINIParams()
        {
            try
            {
                // INIParameters reads the INI file in its constructor, so a failure there is
                // wrapped without the TempBlacklist tag that the import uses.
                return new INIParameters();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Fills an empty user, mode or entity with NOUSR, NONUI or SYS. An empty or missing log
        /// folder is replaced by the INI service log path, or by the system temp folder when that
        /// key is absent.
        /// </summary>
        private static InterfaceLogger GetLogger(string UserId, string AppMode, string EntityName, string LogFilePath, bool DebugIsON)
        {
            InterfaceLogger oLogger = null;
            try
            {
                if (AppMode == null || AppMode == String.Empty)
                    AppMode = "NONUI";
                if (UserId == null || UserId == String.Empty)
                    UserId = "NOUSR";
                if (EntityName == null || EntityName == String.Empty)
                    EntityName = "SYS";
                if (LogFilePath == String.Empty || !Directory.Exists(LogFilePath))
                    LogFilePath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", Path.GetTempPath());

                string sLogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string sLogFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                bool bIsControled = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGroth", "Y").Trim().StartsWith("Y");
                int nSizeLimitKB = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));

                oLogger =
                    new InterfaceLogger(UserId
                                   , EntityName
                                   , AppMode
                                   , LogFilePath
                                   , sLogLevel
                                   , sLogFormat
                                   , bIsControled
                                   , nSizeLimitKB);
            }
            catch (Exception)
            {
                // Reached when reading the settings or creating the logger throws, for example on
                // a non-numeric size limit; the default logger gets the names and folder as
                // already adjusted above.
                oLogger = GetDefaultLogger(UserId, EntityName, AppMode, LogFilePath);
            }
            finally
            {
                // Runs after both paths, so debug logging requested by the template overrides the
                // INI level. If the default logger also throws, the exception leaves the method
                // once this block has run.
                if (DebugIsON && oLogger != null)
                    oLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log;
            }
            return oLogger;
        }

        /// <summary>
        /// Uses fixed settings equal to the INIParameters defaults: DEBUG level, INTERNAL format,
        /// growth control on and a 1024 KB limit.
        /// </summary>
        private static InterfaceLogger GetDefaultLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath)
        {
            string LogLevel = "DEBUG";
            string LogFormat = "INTERNAL";
            bool LogGrowthIsControlled = true;
            int FileSizeLimitInKiloBytes = 1024;
            return
                new InterfaceLogger(UserID
                               , EntityName
                               , AppMode
                               , LogDirectoryPath
                               , LogLevel
                               , LogFormat
                               , LogGrowthIsControlled
                               , FileSizeLimitInKiloBytes);
        }
    }
}
