/*
 * Imports user profile data for SOLAR in two ways. ImportMDCData and ImportMDAData each resolve
 * SFTP template settings and a logger, download exactly one file, read it into lines, move it to
 * the archive folder and parse it. The MDC path then clears and refills a staging table through
 * ProfilingDataProvider and makes one procedure call with encrypted password change and expiry
 * dates. The MDA path sends each parsed record to its own procedure call, holding back license
 * assignments once a named-user license count is used up. Most failures are logged and end the
 * call with a plain return, while exceptions are wrapped in PelroRioServiceException; the logger
 * may be null, so every log call is guarded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PelroRio.BL.Profiling;
using PelroRio.BO.Profiling;
using PelroRio.DataContracts.LSS;
using PelroRio.DB.Profiling;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.INTMap;
using PelroRio.Services.LSS;
using Core_Const = PelroRio.NDLib.Core.Com.Core_Const;

namespace PelroRio.Services.Profiling
{
    /// <summary>
    /// Profiling Service for SOLAR CES MDC
    /// </summary>
    public class SOLARCESProfilingService : ISOLARCESProfilingService
    {
        /// <summary>
        /// Import MDC data service
        /// </summary>
        /// <param name="Request">MDCDataImportRequest</param>
        /// <returns>void</returns>
        public void ImportMDCData(DataContracts.Profiling.MDCDataImportRequest Request)
        {
            try
            {
                PelroRioSecuredFTPTemplateDetails templateData = GetTemplateInfo(Request.ProductCode,
                                                                              Request.TemplateCode,
                                                                              Request.EventCode,
                                                                              Request.AuditInfo.AuditUserHomeEntityID);

                // The logger's app mode and entity name are fixed to CES_MDC and SOLAR; with
                // EnableDebugLog set, GetLogger forces debug level so the LogDebugMessage calls
                // below are written.
                InterfaceLogger logger = GetLogger(Request.AuditInfo.AuditActionBy,
                                                   "CES_MDC",
                                                   "SOLAR",
                                                   templateData.LogFilePath,
                                                   templateData.EnableDebugLog);

                if (logger != null) logger.WriteMethodBeginDebugSymbol();
                if (logger != null) logger.LogInformationMessage("Begin: Import");

                // bizDate is taken once, at the start, and only used for the staging clean-up; the
                // file names below read DateTime.Now again.
                DateTime bizDate = DateTime.Now;

                if (logger != null) logger.LogDebugMessage("Begin: Clear old staging data");
                // Runs before the download, so staging is cleared even when no file arrives;
                // ClearOldStagingData swallows its own errors, so a failed clean-up never stops
                // the import.
                ClearOldStagingData(logger, bizDate);
                if (logger != null) logger.LogDebugMessage("End: Clear old staging data");

                if (logger != null) logger.LogDebugMessage("Begin: Get MDC file");
                string fileDownloadErrors;
                // FTPTargetFileName and LocalFileName are composite format strings whose {0}
                // receives the current time, so a pattern such as MDC_{0:yyyyMMdd}.txt names the
                // current day's file; a pattern with no placeholder is used unchanged.
                string ftpFilePath = Path.Combine(templateData.FTPTargetFolder, string.Format(templateData.FTPTargetFileName, DateTime.Now));
                string localFileName = string.Format(templateData.LocalFileName, DateTime.Now);
                string localFilePath = Path.Combine(templateData.LocalFolderName, localFileName);

                List<string> downloadedFilePaths = SFTPHelper.DownloadFile(templateData.FTPServerName,
                                                                            Convert.ToInt32(templateData.PortNo),
                                                                            templateData.FTPUserName,
                                                                            templateData.FTPUserPassword,
                                                                            templateData.HostKey,
                                                                            templateData.PrivateKeyFilePath,
                                                                            ftpFilePath,
                                                                            localFilePath,
                                                                            logger,
                                                                            out fileDownloadErrors);

                // Only a non-null list with exactly one path and empty error text counts as a
                // successful download; zero or several paths, or any error text even alongside one
                // path, end the import after logging.
                if (downloadedFilePaths == null || downloadedFilePaths.Count != 1 || !string.IsNullOrEmpty(fileDownloadErrors))
                {
                    if (logger != null && downloadedFilePaths == null)
                        logger.LogErrorMessage("Downloaded file list is null");

                    if (logger != null && downloadedFilePaths != null && downloadedFilePaths.Count != 1)
                        logger.LogErrorMessage("Downloaded file list contains more than one file. Count = " + downloadedFilePaths.Count);

                    if (logger != null) logger.LogErrorMessage("Failed to download the file from SFTP site. " + fileDownloadErrors);
                    return;
                }

                if (logger != null) logger.LogInformationMessage("Begin: Read MDC file");

                string localDownloadedFilePath = downloadedFilePaths[0];

                // A listed path that is not on disk ends the import with only an error log.
                if (!File.Exists(localDownloadedFilePath))
                {
                    if (logger != null) logger.LogErrorMessage(string.Format("{0} does not exists in the downloaded path", localDownloadedFilePath));
                    return;
                }

                string[] fileLines = null;

                using (StreamReader localFileReader = new StreamReader(localDownloadedFilePath))
                {
                    // The whole file is read at once and split on '\n' only, so in CRLF files each
                    // line keeps a trailing '\r' and a final newline leaves an empty last element;
                    // the parser receives them as they are.
                    fileLines = localFileReader.ReadToEnd().Split('\n');
                }

                if (fileLines == null || fileLines.Length == 0)
                {
                    if (logger != null) logger.LogErrorMessage(string.Format("{0} file is empty", localDownloadedFilePath));
                    return;
                }

                // With LocalFileName resolving to MDC.txt, the archive name is Archived_ followed
                // by 17 digits (day, month, four-digit year, hours, minutes, seconds,
                // milliseconds) and then MDC.txt.
                string archivedFilePath = Path.Combine(templateData.ArchiveFilePath, string.Format("Archived_{0:ddMMyyyyHHmmssfff}" + localFileName, DateTime.Now));

                if (logger != null) logger.LogDebugMessage(string.Format("Begin archive the file [{0}] to [{1}]", localDownloadedFilePath, archivedFilePath));
                // The file is archived before parsing, so a file that fails to parse has already
                // left the download folder while its lines stay in memory. File.Move throws if the
                // archive path already exists, which ends the import through the outer catch.
                File.Move(localDownloadedFilePath, archivedFilePath);
                if (logger != null) logger.LogDebugMessage(string.Format("End archive the file [{0}] to [{1}]", localDownloadedFilePath, archivedFilePath));

                List<MDCRecord> mdcRecords = new List<MDCRecord>();
                string parsingErrorMessage = string.Empty;
                ParsedMDCFile parsedMdcFile = new ParsedMDCFile();

                // A parse failure returns after staging was cleared and the file archived, so
                // nothing new is staged in this run.
                if (!parsedMdcFile.Parse(fileLines, out mdcRecords, out parsingErrorMessage))
                {
                    if (logger != null) logger.LogErrorMessage(string.Format("{0} file parsing failed. Error :- {1}", localDownloadedFilePath, parsingErrorMessage));
                    return;
                }

                if (logger != null) logger.LogInformationMessage("Begin: Bulk upload the MDC data to staging table");
                // Staging exceptions are not caught here; they reach the outer catch and come back
                // to the caller as a PelroRioServiceException.
                PelroRioActionResponse actionResponse =  ProfilingDataProvider.SaveDataInStagingTable(mdcRecords);

                // A null or non-successful response stops the run before ProcessMDC is called.
                if (actionResponse == null)
                {
                    if (logger != null) logger.LogErrorMessage("Failed to save the data in the staging table. Action response is null!");
                    return;
                }

                if (actionResponse.Status != Core_Const.ProcessStatus.PS_Successful)
                {
                    if (logger != null) logger.LogErrorMessage("Failed to save the data in the staging table. Error Msg - " + actionResponse.ResponseMessage);
                    return;
                }

                if (logger != null) logger.LogInformationMessage("Begin: Process the staging table data");

                // Both dates are formatted with dd-MMM-yyyy under the current culture before
                // encryption, so the month abbreviation follows the culture the service runs
                // under.
                PELRORIO_ENCRYPT_DECRYPT fiqEncryptDecrypt = new PELRORIO_ENCRYPT_DECRYPT();

                // Password change date = today
                // Password expiry date = today + N days (getting N days from config - Backend section)
                string passwordChangeDateCipher = fiqEncryptDecrypt.Encrypt(DateTime.Today.ToString("dd-MMM-yyyy"));

                // ExpiryDays is read for entity 0 from the Backend section. An empty string gives
                // 0 days, so expiry equals the change date; a null value also gives 0 through
                // Convert.ToInt32, and non-numeric text throws FormatException and ends the
                // import. With ExpiryDays 90, expiry is today plus 90 days.
                string expiryDays = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExpiryDays", 0L, "Backend");
                int daysForExpiry = expiryDays == "" ? 0 : Convert.ToInt32(expiryDays);

                string passwordExpiryDateCipher = fiqEncryptDecrypt.Encrypt(DateTime.Today.AddDays(daysForExpiry).ToString("dd-MMM-yyyy"));

                // Called only after staging succeeded; exceptions from the procedure call reach
                // the outer catch.
                PelroRioActionResponse processActionResponse = ProfilingDataProvider.ProcessMDC(Request.AuditInfo,
                                                                                              passwordChangeDateCipher,
                                                                                              passwordExpiryDateCipher);

                if (processActionResponse == null)
                {
                    if (logger != null) logger.LogErrorMessage("Failed to process the data in the staging table. Action response is null!");
                    return;
                }

                if (processActionResponse.Status == Core_Const.ProcessStatus.PS_Unsuccessful)
                {
                    if (logger != null) logger.LogErrorMessage("Failed to process the data in the staging table. Error Msg - " + processActionResponse.ResponseMessage);
                    return;
                }

                // The logged message is empty here, because ProcessMDC clears the message on
                // success.
                if (processActionResponse.Status == Core_Const.ProcessStatus.PS_Successful)
                {
                    if (logger != null) logger.LogInformationMessage("Processed the staging table data. Processing messages - " + processActionResponse.ResponseMessage);
                }
            }
            catch (Exception ex)
            {
                // Early returns above leave the call looking successful to the caller; only
                // exceptions are reported back, wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns a default-constructed INIParameters; nothing is read or set, and only a
        /// constructor exception would reach the catch.
        /// </summary>
        public DataContracts.Profiling.INIParameters GetINIParams()
        {
            try
            {
                DataContracts.Profiling.INIParameters iniParams = new DataContracts.Profiling.INIParameters();
                return iniParams;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Import MDA data
        /// </summary>
        /// <param name="Request">MDADataImportRequest</param>
        /// <returns>void</returns>
        public void ImportMDAData(DataContracts.Profiling.MDADataImportRequest Request)
        {
            // Follows the same template, logger, download, read, archive and parse steps as
            // ImportMDCData, except that no staging table is involved and the logger uses app mode
            // CES_MDA; parsed records are then applied one at a time.
            try
            {
                PelroRioSecuredFTPTemplateDetails templateData = GetTemplateInfo(Request.ProductCode,
                                                                              Request.TemplateCode,
                                                                              Request.EventCode,
                                                                              Request.AuditInfo.AuditUserHomeEntityID);

                InterfaceLogger logger = GetLogger(Request.AuditInfo.AuditActionBy,
                                                   "CES_MDA",
                                                   "SOLAR",
                                                   templateData.LogFilePath,
                                                   templateData.EnableDebugLog);

                if (logger != null) logger.WriteMethodBeginDebugSymbol();
                if (logger != null) logger.LogInformationMessage("Begin: Import");

                if (logger != null) logger.LogDebugMessage("Begin: Get MDA file");
                string fileDownloadErrors;
                string ftpFilePath = Path.Combine(templateData.FTPTargetFolder, string.Format(templateData.FTPTargetFileName, DateTime.Now));
                string localFileName = string.Format(templateData.LocalFileName, DateTime.Now);
                string localFilePath = Path.Combine(templateData.LocalFolderName, localFileName);

                List<string> downloadedFilePaths = SFTPHelper.DownloadFile(templateData.FTPServerName,
                                                                            Convert.ToInt32(templateData.PortNo),
                                                                            templateData.FTPUserName,
                                                                            templateData.FTPUserPassword,
                                                                            templateData.HostKey,
                                                                            templateData.PrivateKeyFilePath,
                                                                            ftpFilePath,
                                                                            localFilePath,
                                                                            logger,
                                                                            out fileDownloadErrors);

                if (downloadedFilePaths == null || downloadedFilePaths.Count != 1 || !string.IsNullOrEmpty(fileDownloadErrors))
                {
                    if (logger != null && downloadedFilePaths == null)
                        logger.LogErrorMessage("Downloaded file list is null");

                    if (logger != null && downloadedFilePaths != null && downloadedFilePaths.Count != 1)
                        logger.LogErrorMessage("Downloaded file list contains more than one file. Count = " + downloadedFilePaths.Count);

                    if (logger != null) logger.LogErrorMessage("Failed to download the file from SFTP site. " + fileDownloadErrors);
                    return;
                }

                if (logger != null) logger.LogInformationMessage("Begin: Read MDA file");

                string localDownloadedFilePath = downloadedFilePaths[0];

                if (!File.Exists(localDownloadedFilePath))
                {
                    if (logger != null) logger.LogErrorMessage(string.Format("{0} does not exists in the downloaded path", localDownloadedFilePath));
                    return;
                }

                string[] fileLines = null;

                using (StreamReader localFileReader = new StreamReader(localDownloadedFilePath))
                {
                    fileLines = localFileReader.ReadToEnd().Split('\n');
                }

                if (fileLines == null || fileLines.Length == 0)
                {
                    if (logger != null) logger.LogErrorMessage(string.Format("{0} file is empty", localDownloadedFilePath));
                    return;
                }

                string archivedFilePath = Path.Combine(templateData.ArchiveFilePath, string.Format("Archived_{0:ddMMyyyyHHmmssfff}" + localFileName, DateTime.Now));

                if (logger != null) logger.LogDebugMessage(string.Format("Begin archive the file [{0}] to [{1}]", localDownloadedFilePath, archivedFilePath));
                File.Move(localDownloadedFilePath, archivedFilePath);
                if (logger != null) logger.LogDebugMessage(string.Format("End archive the file [{0}] to [{1}]", localDownloadedFilePath, archivedFilePath));

                List<MDARecord> mdaRecords = new List<MDARecord>();
                string parsingErrorMessage = string.Empty;
                ParsedMDAFile parsedMdaFile = new ParsedMDAFile();

                if (!parsedMdaFile.Parse(fileLines, out mdaRecords, out parsingErrorMessage))
                {
                    if (logger != null) logger.LogErrorMessage(string.Format("{0} file parsing failed. Error :- {1}", localDownloadedFilePath, parsingErrorMessage));
                    return;
                }

                // Both values span the whole loop. While a check is needed, the license service is
                // queried again for every license assignment, so the remaining count is refreshed
                // each time; once a query says no check is needed, no further queries are made for
                // this file and no assignment is held back.
                long remainingLicenses = 0;
                bool licenseLimitCheckNeeded = true;

                // Process the updates, call attribute SPs
                foreach (MDARecord rec in mdaRecords)
                {
                    if (logger != null) logger.LogDebugMessage("Begin processing the record " + rec.TryGetJSON());

                    // Only records whose attribute is LICENSEASSIGNED and value YES, both compared
                    // without case, go through the license gate; every other record, including
                    // LICENSEASSIGNED with NO, goes straight to ProcessMDA.
                    if ((string.Compare(rec.Attribute, "LICENSEASSIGNED", true) == 0)
                        && (string.Compare(rec.AttributeValue, "YES", true) == 0))
                    {
                        if (licenseLimitCheckNeeded)
                        {
                            if (logger != null) logger.LogDebugMessage("Get license information");
                            licenseLimitCheckNeeded = LicenseLimitCheckNeeded(Request.AuditInfo.AuditActionBy, 
                                                                              Request.AuditInfo.AuditUserHomeEntityID,
                                                                              logger, out remainingLicenses);
                            if (logger != null) logger.LogDebugMessage("License check " + (licenseLimitCheckNeeded ? "needed" : "not needed"));
                            if (logger != null & licenseLimitCheckNeeded) logger.LogDebugMessage("Remaining licenses = " + remainingLicenses);
                        }

                        // With 10 purchased and 10 used, remainingLicenses is 0 and the record is
                        // skipped with an error log; the loop carries on with the next record.
                        if (licenseLimitCheckNeeded && remainingLicenses <= 0)
                        {
                            if (logger != null) logger.LogErrorMessage("License limit reached. Cannot process the license requirement for user [" + rec.UserCode + "]");
                            continue;
                        }
                    }
                    
                    PelroRioActionResponse actionResponse = ProfilingDataProvider.ProcessMDA(Request.AuditInfo,
                                                                                           rec.UserCode,
                                                                                           rec.Attribute,
                                                                                           rec.AttributeValue);
                    // A failed record is logged and the loop continues, so one bad record does not
                    // stop the rest; an exception, though, abandons all remaining records.
                    if (actionResponse == null)
                    {
                        if (logger != null) logger.LogErrorMessage("Failed to process the record. Action response is null! ");
                    }
                    else if (actionResponse.Status == Core_Const.ProcessStatus.PS_Unsuccessful)
                    {
                        if (logger != null) logger.LogErrorMessage("Failed to process the record. Error Msg - " + actionResponse.ResponseMessage);
                    }
                    else if (actionResponse.Status == Core_Const.ProcessStatus.PS_Successful)
                    {
                        if (logger != null) logger.LogInformationMessage("Processed the record. Processing messages - " + actionResponse.ResponseMessage);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #region Private methods
        /// <summary>
        /// Asks the license usage service for the entity and user's SOLAR usage. Returns true, with
        /// remainingLicenses set to purchased minus used, for license types whose upper-cased name
        /// contains NAMED, unless PurchasedLicense is Unlimited; a null response or any other type
        /// returns false with remainingLicenses 0. Examples: PurchasedLicense 25 with 20 used gives
        /// true and 5; Unlimited in any letter case gives false.
        /// </summary>
        private bool LicenseLimitCheckNeeded(string loggedInUserID, int loggedInUserEntityID, InterfaceLogger logger, out long remainingLicenses)
        {
            remainingLicenses = 0;

            LSSLicenseUsageReportingService svcLSSLicenseUsageReporting = new LSSLicenseUsageReportingService();

            PelroRioLicenseUsageResponse licenseInfo = svcLSSLicenseUsageReporting.GetLicenseUsageData(new PelroRioLicenseUsageQuery()
            {
                LicensedEntityID = loggedInUserEntityID,
                LoggedInUserID = loggedInUserID,
                LSSApplicationType = DataContracts.Enums.Com.PelroRioApplicationType.SOLAR
            });

            if (logger != null && licenseInfo != null)
                logger.LogDebugMessage("License information :- " + licenseInfo.TryGetJSON());

            // License limit check needed only for Named users
            if(licenseInfo != null && licenseInfo.LicenseType.ToUpper().Contains("NAMED"))
            {
                long license = 0;

                // When PurchasedLicense is neither a whole number nor Unlimited, TryParse leaves
                // license at 0, so the result is true with remaining equal to minus the used
                // count; e.g. 3 used gives -3, which holds back every assignment.
                if (!long.TryParse(licenseInfo.PurchasedLicense, out license))
                {
                    if(string.Compare(licenseInfo.PurchasedLicense, "Unlimited", true) == 0)
                    {
                        return false;
                    }
                }

                remainingLicenses = license - licenseInfo.CurrentlyUsedLicense;

                return true;
            }

            return false;
        }
        
        private PelroRioSecuredFTPTemplateDetails GetTemplateInfo(string ProductCode,
                                                               string TemplateCode,
                                                               string EventCode,
                                                               int EntityID
                                                               )
        {
            try
            {
                // The constructor takes template code, entity ID, product code and event code, an
                // order different from this method's own parameters; keep the mapping when
                // changing either signature.
                PelroRioSecuredFTPTemplateDetails templateDetails = new PelroRioSecuredFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);

                return templateDetails;
            }
            catch (Exception nex)
            {
                throw nex;
            }
        }

        /// <summary>
        /// Blank user, app mode or entity name are replaced with NOUSR, NONUI and SYS. A null,
        /// empty or nonexistent log folder falls back to the INI Log ServiceLogPath, which defaults
        /// to the system temp path; Directory.Exists returns false for null, so null takes that
        /// branch. Any exception while reading settings or building the logger switches to
        /// GetDefaultLogger with the values already adjusted; if that throws too, the exception
        /// leaves this method.
        /// </summary>
        private static InterfaceLogger GetLogger(string UserID, string AppMode, string EntityName,
                                   string LogFilePath,
                                   bool DebugFlagIsON)
        {
            InterfaceLogger ApplLogger = default(InterfaceLogger);

            try
            {
                if (AppMode == null || AppMode == string.Empty) AppMode = "NONUI";
                if (UserID == null || UserID == string.Empty) UserID = "NOUSR";
                if (EntityName == null || EntityName == string.Empty) EntityName = "SYS";

                if ((LogFilePath == string.Empty) || Directory.Exists(LogFilePath) == false)
                {
                    LogFilePath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", System.IO.Path.GetTempPath());
                }

                string LogTrackLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", ""); ;
                string WriteLoggingFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                // Growth control is on only when the trimmed setting starts with an upper-case Y,
                // so the default Y enables it and a lower-case y does not.
                bool flag = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "Y").Trim().StartsWith("Y");
                // The size limit defaults to 1024 kilobytes; a non-numeric value throws here and
                // sends control to the default logger.
                int MAX_LOG_FILE_SIZE = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));

                ApplLogger = new InterfaceLogger(UserID, EntityName, AppMode, LogFilePath, LogTrackLevel, WriteLoggingFormat, flag, MAX_LOG_FILE_SIZE);
            }
            catch (Exception)
            {
                ApplLogger = GetDefaultLogger(UserID, EntityName, AppMode, LogFilePath);
            }
            finally
            {
                // Runs after either path, so an enabled debug flag overrides the configured log
                // level on the fallback logger too.
                if (DebugFlagIsON && ApplLogger != null)
                {
                    ApplLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log;
                }
            }

            return ApplLogger;
        }

        /// <summary>
        /// Fixed fallback settings: DEBUG level, INTERNAL format, growth control on and a 1024 size
        /// limit, with no INI reads, so it does not depend on the settings that may have made
        /// GetLogger fail.
        /// </summary>
        private static InterfaceLogger GetDefaultLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath)
        {
            string LogTrackLevel = "DEBUG";
            string WriteLoggingFormat = "INTERNAL";
            bool DeleteOldLogFile = true;
            int MAX_LOG_FILE_SIZE = 1024;

            InterfaceLogger retLogger = new InterfaceLogger(UserID, EntityName, AppMode, LogDirectoryPath, LogTrackLevel, WriteLoggingFormat, DeleteOldLogFile, MAX_LOG_FILE_SIZE);

            return retLogger;
        }
        /// <summary>
        /// Every exception is logged and swallowed so the import can go on. DeleteStagingDataByDate
        /// itself reports failures as a response rather than throwing, and that response is written
        /// only through LogDebugMessage, so a failed delete surfaces only in debug logging.
        /// </summary>
        private void ClearOldStagingData(InterfaceLogger logger, DateTime bizDate)
        {
            try
            {
                if (logger != null) logger.LogDebugMessage("Before cleaning old staging table data.");
                PelroRioActionResponse deleteOldDataResponse = ProfilingDataProvider.DeleteStagingDataByDate(bizDate);
                if (logger != null && deleteOldDataResponse != null)
                    logger.LogDebugMessage("DeleteStagingDataByDate action response:- " + deleteOldDataResponse.TryGetXML<PelroRioActionResponse>());
                if (logger != null) logger.LogDebugMessage("After cleaning old staging table data.");
            }
            catch (Exception ex)
            {
                if (logger != null) logger.LogErrorMessage(ex.ToString());
            }
        }
        #endregion
    }
}
