using PelroRio.BL.Profiling;
using PelroRio.BO.Profiling;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Profiling;
using Core_Const = PelroRio.NDLib.Core.Com.Core_Const;
using PelroRioAuditRequest = PelroRio.DataContracts.Profiling.PelroRioAuditRequest;
using PelroRio.DB.Profiling;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.INTMap;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace PelroRio.Services.Profiling
{
    /// <summary>
    /// This class implements all methods in ISOLARCESProfilingService interface
    /// </summary>
    public class SOLARCESProfilingService : ISOLARCESProfilingService
    {
        /// <summary>
        /// Guards ImportMDCData so only one MDC import runs at a time in this process. The flag is
        /// read and set under MDCSyncObject, but the finally block in ImportMDCData clears it
        /// without taking the lock.
        /// </summary>
        private static bool MDCInProgress = false;
        private static object MDCSyncObject = new object();

        /// <summary>
        /// Guards ImportMDAData in the same way as the MDC flag. The MDC and MDA imports are
        /// tracked separately, so one of each can run at the same time.
        /// </summary>
        private static bool MDAInProgress = false;
        private static object MDASyncObject = new object();

        /// <summary>
        /// This method provides the initialization parameters required for client side data filtering.
        /// All initialization parameters will have availability duration specified by "CacheTimeInMinutes"
        /// </summary>
        /// <returns>Object containing available initialization parameters</returns> 
        public INIParameters GetINIParams()
        {
            try
            {
                return new INIParameters();
            }
            catch (Exception excep)
            {
                throw new PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// This method downloads MDC file from a secured FTP location
        /// Follow the steps below to know more about the processing:
        /// 1. Download MDC file from secured SFTP site
        /// 2. Archive the downloaded file
        /// 3. Parse the file and perform validation
        /// 4. Save the data in the MDC staging table
        /// 5. Process the data
        /// </summary>
        /// <param name="Request">Template details is grouped under FinIQMDCDataImportRequest. 
        /// Use ProductCode - SOLAR, TemplateCode - SOL_INTMAP_SFTP_MDC, EventCode - INIT. These are used to identify the SFTP url, credentials etc.,
        /// Note: All information related to where to download the file, what to name the file should be provided in [TargetFileName]. 
        /// For example 'MDC_{0:yyyyMMdd}'. Here system will take care of reading current datatime and re-format the filename.</param>
        public void ImportMDCData(MDCDataImportRequest Request)
        {
            try
            {
                // The check and the set happen under one lock, so two callers cannot both see
                // false and both start. A caller that finds the flag set gets an
                // InvalidOperationException, wrapped as a PelroRioServiceException tagged "MDC".
                lock (MDCSyncObject)
                {
                    if (MDCInProgress)
                        throw new InvalidOperationException("Another MDC process is in progress. Please try after some time.");

                    MDCInProgress = true;
                }
            }
            catch (Exception excep)
            {
                throw new PelroRioServiceException(excep, "MDC");
            }

            // Everything from here on runs inside the try whose finally clears MDCInProgress.
            // Every return and every exception below therefore releases the flag. The earlier
            // throw returns before this try, so it leaves the flag as the running import set it.
            InterfaceLogger oLogger = null;
            try
            {
                //Get template information from INTMAP data
                PelroRioSecuredFTPTemplateDetails SFTPTD = this.GetTemplateInfo(Request.ProductCode, Request.TemplateCode, Request.EventCode, Request.AuditInfo.AuditUserHomeEntityID);

                // With no template there is no configured log path. The error is written to the
                // FICBatchLogPath config folder instead, with debug forced on. The method then
                // returns quietly, and the finally still clears the in-progress flag.
                if (SFTPTD == null) //Unable to pickup template information! Possibly an INTMAP issue
                {
                    string strLogFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FICBatchLogPath", 0, "");
                    oLogger = GetLogger(Request.AuditInfo.AuditActionBy, "CES_MDC", "SOLAR", strLogFilePath, true);

                    if (oLogger != null)
                        oLogger.LogErrorMessage("Service failed to initialize! Please check the INTMAP setup");
                    return;
                }

                //At this juncture, we are sure that INTMAP data is successfully read. 
                //Hence we are looking at configurable logging behavior.
                oLogger = GetLogger(Request.AuditInfo.AuditActionBy, "CES_MDC", "SOLAR", SFTPTD.LogFilePath, SFTPTD.EnableDebugLog);

                //Good to log the start of the MDC method
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin: Import");

                //Remove old staging data
                ClearOldMDCStagingData(oLogger);

                //Get file from SFTP site
                string localFileName = string.Empty, FullyQualifiedPathOfLocalFile = string.Empty;
                // Each step below returns early on failure after logging, so a failed step never
                // raises an error to the caller. The finally block still clears the flag and
                // writes the end marker.
                if (!this.DownloadMDCFile(oLogger, SFTPTD, out localFileName, out FullyQualifiedPathOfLocalFile))
                    return;

                //Read MDC file
                string[] dataLines = null;
                // The file is read before it is archived because archiving moves it away from
                // FullyQualifiedPathOfLocalFile. If these two steps swap, ReadMDCFile finds no
                // file.
                if (!this.ReadMDCFile(oLogger, FullyQualifiedPathOfLocalFile, out dataLines))
                    return;

                //Archive MDC file
                this.ArchiveDownloadedMDCFile(oLogger, SFTPTD.ArchiveFilePath, localFileName, FullyQualifiedPathOfLocalFile);

                //Save staging data
                if (!this.SaveDataInMDCStagingTable(oLogger, dataLines, FullyQualifiedPathOfLocalFile))
                    return;

                //Process MDC data
                this.ProcessMDC(oLogger, Request.AuditInfo);

                //Display the processing results
                LogMDCProcessingResult(oLogger);
            }
            catch (Exception excep)
            {
                if (oLogger != null)
                    oLogger.LogErrorMessage(excep.ToString());

                throw new PelroRioServiceException(excep);
            }
            finally
            {
                MDCInProgress = false;
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This method downloads MDA file from a secured FTP location
        /// Follow the steps below to know more about the processing:
        /// 1. Download MDA file from SFTP site
        /// 2. Archive the downloaded file
        /// 3. Parse the file and perform validation
        /// 4. Read license usage information - First time
        /// 5. Save the data in the MDA staging table
        /// 6. Pre-Process staging data - Check whether license is available for new user creation
        /// 7. Read license usage information -  Second time, but if license check is only needed
        /// 8. Process the data
        /// </summary>
        /// <param name="Request">Template details is grouped under FinIQMDADataImportRequest. 
        /// Use ProductCode - SOLAR, TemplateCode - SOL_INTMAP_SFTP_MDA, EventCode - INIT. These are used to identify the SFTP url, credentials etc.,
        /// Note: All information related to where to download the file, what to name the file should be provided in [TargetFileName]. 
        /// For example 'MDA_{0:yyyyMMdd}'. Here system will take care of reading current datatime and re-format the filename.</param>
        public void ImportMDAData(MDADataImportRequest Request)
        {
            // Same one-at-a-time guard as ImportMDCData, using the MDA flag and lock. A rejected
            // caller gets an exception tagged "MDA".
            try
            {
                lock (MDASyncObject)
                {
                    if (MDAInProgress)
                        throw new InvalidOperationException("Another MDA process is in progress. Please try after some time.");

                    MDAInProgress = true;
                }
            }
            catch (Exception excep)
            {
                throw new PelroRioServiceException(excep, "MDA");
            }

            InterfaceLogger oLogger = null;            

            try
            {
                //Get template information from INTMAP data
                PelroRioSecuredFTPTemplateDetails SFTPTD = this.GetTemplateInfo(Request.ProductCode, Request.TemplateCode, Request.EventCode, Request.AuditInfo.AuditUserHomeEntityID);

                if (SFTPTD == null) //Unable to pickup template information! Possibly an INTMAP issue
                {
                    string strLogFilePath = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FICBatchLogPath", 0, "");
                    oLogger = GetLogger(Request.AuditInfo.AuditActionBy, "CES_MDA", "SOLAR", strLogFilePath, true);

                    if (oLogger != null)
                        oLogger.LogErrorMessage("Service failed to initialize! Please check the INTMAP setup");
                    return;
                }

                //At this juncture, we are sure that INTMAP data is successfully read. 
                //Hence we are looking at configurable logging behavior.
                oLogger = GetLogger(Request.AuditInfo.AuditActionBy, "CES_MDA", "SOLAR", SFTPTD.LogFilePath, SFTPTD.EnableDebugLog);

                //Good to log the start of the method
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                // The MDA import only runs once today's MDCE staging data is in place. If
                // CheckMDCEStagingData finds no records for the current date, the method returns
                // before any staging data is cleared or any file is downloaded.
                if (!CheckMDCEStagingData(oLogger))
                    return;

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin: Import");

                //Remove old staging data
                ClearOldMDAStagingData(oLogger);

                //Get file from SFTP site
                string localFileName = string.Empty, FullyQualifiedPathOfLocalFile = string.Empty;
                if (!this.DownloadMDAFile(oLogger, SFTPTD, out localFileName, out FullyQualifiedPathOfLocalFile))
                    return;

                //Read MDA file
                string[] dataLines = null;
                // As in the MDC flow, the file is read before ArchiveDownloadedMDAFile moves it
                // away from its downloaded path.
                if (!this.ReadMDAFile(oLogger, FullyQualifiedPathOfLocalFile, out dataLines))
                    return;

                //Archive MDA file
                this.ArchiveDownloadedMDAFile(oLogger, SFTPTD.ArchiveFilePath, localFileName, FullyQualifiedPathOfLocalFile);

                //Save staging data
                if (!this.SaveDataInMDAStagingTable(oLogger, dataLines, FullyQualifiedPathOfLocalFile))
                    return;

                //Pre - process staging data
                if (!PreprocessStagingData(oLogger, Request.AuditInfo))
                    return;

                // If LicenseLimitCheckNeeded throws, these defaults never reach ProcessMDA. The
                // exception goes to the outer catch instead.
                long remainingLicenses = 0;
                // The "After" query below runs only when the "Before" query found a named licence.
                // Its results are only logged and are not passed on to any later step.
                bool licCheckNeeded = true;

                //Check how many user licenses are remaining to add more users from MDA file
                //Actually. to save time we should not pull license information as it is an overhead
                //unless there are new users to be created. But since we want to log the before after
                //effect, we are taking a hit and querying the license information twice!
                this.LogLicenseUsageIf(oLogger, Request.AuditInfo, "Before", out remainingLicenses, out licCheckNeeded);

                //Process MDA data
                this.ProcessMDA(oLogger, Request.AuditInfo, remainingLicenses, licCheckNeeded);

                //Check how many user licenses are remaining to add more users from MDA file
                //Actually. to save time we should not pull license information as it is an overhead
                //unless there are new users to be created. But since we want to log the before after
                //effect, we are taking a hit and querying the license information twice!
                if (licCheckNeeded)
                    this.LogLicenseUsageIf(oLogger, Request.AuditInfo, "After", out remainingLicenses, out licCheckNeeded);

                //Display the processing results
                LogMDAProcessingResult(oLogger);
            }
            catch (Exception excep)
            {
                if (oLogger != null)
                    oLogger.LogErrorMessage(excep.ToString());

                throw new PelroRioServiceException(excep);
            }
            finally
            {
                MDAInProgress = false;
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This method exports POS data to SFTP location
        /// Follow the steps below to know more about the processing:
        /// 1. Get the data from the data provider
        /// 2. Send the data to the SFTP upload helper method.
        /// </summary>
        /// <param name="Request">Template details is grouped under FinIQPOSDataExportRequest. 
        /// Use ProductCode - SOLAR, TemplateCode - SOL_INTMAP_SFTP_POS, EventCode - INIT. These are used to identify the SFTP url, credentials etc.,</param>
        public void ExportPOSData(POSDataExportRequest Request)
        {
            // Unlike the imports, the export has no in-progress guard, and it does not check
            // SFTPTD for null. A failed template lookup shows up as an exception when GetLogger
            // reads SFTPTD.LogFilePath.
            InterfaceLogger oLogger = null;

            try
            {
                //Get template information from INTMAP data
                PelroRioSecuredFTPTemplateDetails SFTPTD = this.GetTemplateInfo(Request.ProductCode, Request.TemplateCode, Request.EventCode, Request.AuditInfo.AuditUserHomeEntityID);

                //We are sure that INTMAP data is successfully read. 
                //Hence we are looking at configurable logging behavior.
                oLogger = GetLogger(Request.AuditInfo.AuditActionBy, "CES_POS", "SOLAR", SFTPTD.LogFilePath, SFTPTD.EnableDebugLog);

                //Good to log the start of the Child method
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                //Get the new file name
                String localFileName = String.Format(SFTPTD.LocalFileName, DateTime.Now);
                //Get new local fqn to write POS data as file to this location
                String LocalFQN = Path.Combine(SFTPTD.LocalFolderName, localFileName);

                //Check if local folder path exists or not, if not then we can stop further processing and return error
                if (!Directory.Exists(SFTPTD.LocalFolderName))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(String.Format("POS file generation failed. Path {0} does not exists", SFTPTD.LocalFolderName));

                    return;
                }

                if (oLogger != null)
                    oLogger.LogDebugMessage("Begin: Prepare POS data");

                List<POSData> pOSDataList = null;

                //Get new POS file lines from the SP
                PelroRioActionResponse oResp = ProfilingDataProvider.GetPOSProfileData(out pOSDataList);
                
                if (oLogger != null)
                    oLogger.LogDebugMessage("End: Prepare POS data");

                if (oLogger != null)
                    oLogger.LogDebugMessage(oResp.TryGetJSON());


                // A null or empty POS list from the provider is logged and the export stops, so no
                // empty file is written or uploaded.
                if (pOSDataList == null || pOSDataList.Count <= 0)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("No POS data received from the data provider");

                    return;
                }

                // Each record is written as the user code padded to 8 characters, a comma, then
                // the role name padded to 40. For example, user "AB12" with role "Admin" becomes
                // "AB12    ,Admin" followed by 35 spaces. PadRight never truncates, so longer
                // values widen the line beyond 49 characters. A null UserCode or RoleName throws.
                Char OPR = ',';
                StringBuilder sbPOSRecord = new StringBuilder();

                //Write out end-output and close the file to ensure that its saved to disk as well
                using (StreamWriter oStreamWriter = new StreamWriter(LocalFQN, false))
                {
                    foreach (POSData pOSData in pOSDataList)
                    {
                        oStreamWriter.WriteLine(pOSData.UserCode.PadRight(8, ' ') +
                                                OPR +
                                                pOSData.RoleName.PadRight(40, ' '));
                    }
                }

                if (oLogger != null)
                    oLogger.LogDebugMessage(String.Format("{0} file generated successfully with POS data", LocalFQN));

                if (oLogger != null)
                    oLogger.LogDebugMessage("Begin SFTP upload");

                //Upload to given SFTP site
                String FTPTargetFolder = SFTPTD.FTPTargetFolder;
                string error = string.Empty;
                List<String> lstUploadedFiles = SFTPHelper.UploadFile(SFTPTD.FTPServerName, Convert.ToInt32(SFTPTD.PortNo), SFTPTD.FTPUserName, SFTPTD.FTPUserPassword,
                                                                        SFTPTD.HostKey, SFTPTD.PrivateKeyFilePath, 
                                                                        FTPTargetFolder, LocalFQN, oLogger, out error);

                // The upload counts as successful only when exactly one file was reported and no
                // error text came back. On failure the generated file stays in the local folder
                // and is not archived.
                if (lstUploadedFiles == null || lstUploadedFiles.Count != 1 ||
                    !string.IsNullOrEmpty(error))
                {
                    if (oLogger != null && lstUploadedFiles == null)
                        oLogger.LogErrorMessage("Uploaded file list is null");

                    if (oLogger != null && lstUploadedFiles != null && lstUploadedFiles.Count != 1)
                        oLogger.LogErrorMessage("Uploaded file list contains more than one file. Count = " + lstUploadedFiles.Count.ToString());

                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to upload the file from SFTP site. " + error);

                    return;
                }

                if (oLogger != null)
                    oLogger.LogDebugMessage("POS file generation and upload to SFTP site completed");

                //Move generated POS text file to specified archive folder
                String NewArchiveFQN = Path.Combine(SFTPTD.ArchiveFilePath, String.Format("Archived_{0:ddMMyyyyHHmmssfff}_" + localFileName, DateTime.Now));
                if (oLogger != null)
                    oLogger.LogDebugMessage(String.Format("Begin archive the file [{0}] to [{1}]", LocalFQN, NewArchiveFQN));

                // File.Move throws if the archive path already holds a file of that name or the
                // archive folder does not exist. That exception goes to the catch and is rethrown
                // as a service exception, even though the upload already succeeded.
                File.Move(LocalFQN, NewArchiveFQN);

                if (oLogger != null)
                    oLogger.LogDebugMessage(String.Format("End archive the file [{0}] to [{1}]", LocalFQN, NewArchiveFQN));

                if (oLogger != null)
                    oLogger.LogInformationMessage("POS process completed!");
            }
            catch (Exception excep)
            {
                if (oLogger != null)
                    oLogger.LogErrorMessage(excep.ToString());

                throw new PelroRioServiceException(excep);
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns whether license usage check is required or not based on user type and license type
        /// </summary>
        /// <param name="loggedInUserID">Currently loggedin user</param>
        /// <param name="loggedInUserEntityID">Loggedin user entity id</param>
        /// <param name="logger">Logger to write messages to</param>
        /// <param name="remainingLicenses">Remaining named user licenses</param>
        /// <returns>true if license usage check is required. otherwise, false.</returns>
        bool LicenseLimitCheckNeeded(string loggedInUserID, int loggedInUserEntityID, InterfaceLogger logger, out long remainingLicenses)
        {
            // Returns true only for a licence type containing "NAMED" in any letter case.
            // remainingLicenses stays 0 whenever the method returns false.
            try
            {
                if (logger != null)
                    logger.WriteMethodBeginDebugSymbol();
                remainingLicenses = 0;
                var lssSvc = new LSS.LSSLicenseUsageReportingService();
                PelroRioLicenseUsageResponse oLicUsageInfo = lssSvc.GetLicenseUsageData(new PelroRioLicenseUsageQuery()
                {
                    LicensedEntityID = loggedInUserEntityID,
                    LoggedInUserID = loggedInUserID,
                    LSSApplicationType = PelroRioApplicationType.SOLAR
                });
                if (logger != null && oLicUsageInfo != null)
                    logger.LogDebugMessage("License information :- " + oLicUsageInfo.TryGetJSON());
                // A null LicenseType on a non-null response throws here and fails the whole
                // import.
                if (oLicUsageInfo != null && oLicUsageInfo.LicenseType.ToUpper().Contains("NAMED"))
                {
                    //license usage check is needed only when license type is 'named'
                    long lngRemainingLicenses;
                    // A PurchasedLicense of "Unlimited" (any letter case) means no limit check.
                    // Any other value that is not a number falls through with lngRemainingLicenses
                    // at 0, so the remaining count comes out as the negative of the used count.
                    if (!long.TryParse(oLicUsageInfo.PurchasedLicense, out lngRemainingLicenses) &&
                        String.Compare(oLicUsageInfo.PurchasedLicense, "Unlimited", true) == 0)
                        return false; //user types do not matter - they can be added ad-hoc

                    // Example: 100 purchased and 97 currently used gives 3 remaining. This value
                    // can be zero or negative once usage reaches or passes the purchased count.
                    remainingLicenses = lngRemainingLicenses - oLicUsageInfo.CurrentlyUsedLicense;
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();
            }
        }

        #region MDA private methods

        /// <summary>
        /// Failures while deleting old staging data are only logged and swallowed, so the import
        /// continues onto whatever rows remain.
        /// </summary>
        void ClearOldMDAStagingData(InterfaceLogger logger)
        {
            try
            {
                DateTime currentDateTime = DateTime.Now;

                if (logger != null)
                    logger.LogDebugMessage("Before cleaning old staging table data.");

                //Delete MDA batch default data before regenerating
                PelroRioActionResponse oActionResp = ProfilingDataProvider.DeleteMDAStagingDataByDate(currentDateTime);

                if (logger != null && oActionResp != null)
                    logger.LogDebugMessage("DeleteMDAStagingDataByDate action response:- " + oActionResp.TryGetJSON());

                if (logger != null)
                    logger.LogDebugMessage("After cleaning old staging table data.");
            }
            catch (Exception excep)
            {
                if (logger != null)
                    logger.LogErrorMessage(excep.ToString());
            }
        }

        private bool DownloadMDAFile(InterfaceLogger oLogger, PelroRioSecuredFTPTemplateDetails SFTPTD, out string localFileName, out string FullyQualifiedPathOfLocalFile)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogDebugMessage("Begin: Get MDA file");
                //Add "DateInfo" to the following to generate a fqn on the fly
                String InPath = Path.Combine(SFTPTD.FTPTargetFolder, String.Format(SFTPTD.FTPTargetFileName, DateTime.Now));
                //Add "DateInfo" to the following to generate a fqn on the fly
                localFileName = String.Format(SFTPTD.LocalFileName, DateTime.Now);
                String LocalFQN = Path.Combine(SFTPTD.LocalFolderName, localFileName);
                FullyQualifiedPathOfLocalFile = String.Empty;

                string error;

                List<String> lstDownloadedFiles = SFTPHelper.DownloadFile(SFTPTD.FTPServerName, Convert.ToInt32(SFTPTD.PortNo), SFTPTD.FTPUserName, SFTPTD.FTPUserPassword,
                                                                            SFTPTD.HostKey, SFTPTD.PrivateKeyFilePath, 
                                                                            InPath, LocalFQN, oLogger, out error);
                // Exactly one downloaded file with no error text is required. The local path
                // returned by the helper, not LocalFQN, is passed on for reading.
                if (lstDownloadedFiles == null || lstDownloadedFiles.Count != 1 ||
                    !string.IsNullOrEmpty(error))
                {
                    if (oLogger != null && lstDownloadedFiles == null)
                        oLogger.LogErrorMessage("Downloaded file list is null");

                    if (oLogger != null && lstDownloadedFiles != null && lstDownloadedFiles.Count != 1)
                        oLogger.LogErrorMessage("Downloaded file list contains more than one file. Count = " + lstDownloadedFiles.Count.ToString());

                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to download the file from SFTP site. " + error);

                    localFileName = string.Empty;
                    FullyQualifiedPathOfLocalFile = string.Empty;

                    return false;
                }
                FullyQualifiedPathOfLocalFile = lstDownloadedFiles[0];

                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        private bool ReadMDAFile(InterfaceLogger oLogger, string FullyQualifiedPathOfLocalFile, out string[] dataLines)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                dataLines = null;

                if (!File.Exists(FullyQualifiedPathOfLocalFile))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("{0} does not exists in the downloaded path", FullyQualifiedPathOfLocalFile));
                    return false;
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin: Read MDA file");

                using (StreamReader oFile = new StreamReader(FullyQualifiedPathOfLocalFile))
                    dataLines = oFile.ReadToEnd().Split(new char[] { '\n' });

                if (oLogger != null)
                    oLogger.LogInformationMessage("End: Read MDA file");

                if (dataLines == null || dataLines.Length == 0)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("{0} file is empty", FullyQualifiedPathOfLocalFile));
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        private void ArchiveDownloadedMDAFile(InterfaceLogger oLogger, string ArchiveFilePath, string localFileName, string FullyQualifiedPathOfLocalFile)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                // Same millisecond-stamped archive name as the POS export. File.Move throws if the
                // target exists, and that aborts the import after the file has already been read.
                String ArchivedFQN = Path.Combine(ArchiveFilePath, String.Format("Archived_{0:ddMMyyyyHHmmssfff}_" + localFileName, DateTime.Now));

                if (oLogger != null)
                    oLogger.LogDebugMessage(String.Format("Begin archive the file [{0}] to [{1}]", FullyQualifiedPathOfLocalFile, ArchivedFQN));

                File.Move(FullyQualifiedPathOfLocalFile, ArchivedFQN);
                if (oLogger != null)
                    oLogger.LogDebugMessage(String.Format("End archive the file [{0}] to [{1}]", FullyQualifiedPathOfLocalFile, ArchivedFQN));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

 
        private bool SaveDataInMDAStagingTable(InterfaceLogger oLogger, string[] dataLines, string FullyQualifiedPathOfLocalFile)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                List<MDARecord> lstMDARecords = new List<MDARecord>();
                string errorMsg = string.Empty;
                // Parse failure stops the import before anything is written to staging, with the
                // parser's error message logged.
                if (!new ParsedMDAFile().Parse(dataLines, out lstMDARecords, out errorMsg))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("{0} file parsing failed. Error :- {1}", FullyQualifiedPathOfLocalFile, errorMsg));
                    return false;
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin: Bulk upload the MDA data to staging table");

                PelroRioActionResponse oActionResponse = ProfilingDataProvider.SaveDataInMDAStagingTable(lstMDARecords);

                if (oLogger != null)
                    oLogger.LogInformationMessage("End: Bulk upload the MDA data to staging table");

                // Only an explicit Success status counts. A null response or any other status
                // stops the import.
                if (oActionResponse == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to save the data in the staging table. Action response is null!");
                    return false;
                }
                else if (oActionResponse.Status != Core_Const.ProcessStatus.PS_Successful)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to save the data in the staging table. Error Msg - " + oActionResponse.ResponseMessage);
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        private bool PreprocessStagingData(InterfaceLogger oLogger, PelroRioAuditRequest AuditInfo)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogDebugMessage("Staging table data pre-processing started");

                PelroRioActionResponse oActionResponse = ProfilingDataProvider.PerformPreProcessingOnMDAStagingData(AuditInfo);

                if (oLogger != null)
                    oLogger.LogDebugMessage("Staging table data pre-processing completed");

                if (oActionResponse == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Staging table data preprocessing failed. Action response is null!");
                    return false;
                }

                // Unlike the other steps, a failed pre-processing status is only logged. The
                // method still returns true, so processing of the MDA data continues.
                if (oActionResponse.Status != Core_Const.ProcessStatus.PS_Successful)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Staging table data preprocessing failed. Error - " + oActionResponse.ResponseMessage);
                }
                else if (oActionResponse.Status == Core_Const.ProcessStatus.PS_Successful)
                {
                    if (oLogger != null)
                        oLogger.LogInformationMessage("Staging table data preprocessing successfully completed. " + oActionResponse.ResponseMessage);
                }

                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private void LogLicenseUsageIf(InterfaceLogger oLogger, PelroRioAuditRequest AuditInfo, string MessagePrefix, out long remainingLicenses, out Boolean licCheckNeeded)
        {
            if (oLogger != null)
                oLogger.LogDebugMessage(MessagePrefix + " MDA processing - Get license information");

            // This queries the licence service through LicenseLimitCheckNeeded. Both out values
            // are overwritten on every call.
            licCheckNeeded = LicenseLimitCheckNeeded(
                                AuditInfo.AuditActionBy,
                                AuditInfo.AuditUserHomeEntityID,
                                oLogger, out remainingLicenses);

            if (oLogger != null)
                oLogger.LogDebugMessage("License check is " + (licCheckNeeded ? "needed" : "not needed"));

            // Uses the non-short-circuit & operator, but both sides are plain bools, so the result
            // matches &&.
            if (oLogger != null & licCheckNeeded)
                oLogger.LogDebugMessage(MessagePrefix + "  MDA processing - Remaining licenses = " + remainingLicenses.ToString());
        }

        private void ProcessMDA(InterfaceLogger oLogger, PelroRioAuditRequest AuditInfo, long remainingLicenses, Boolean licCheckNeeded)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogDebugMessage("Staging table data processing started");

                // remainingLicenses and licCheckNeeded come from the "Before" licence query and
                // are passed to the data provider unchanged.
                PelroRioActionResponse oActionResponse = ProfilingDataProvider.ProcessMDA(AuditInfo, remainingLicenses, licCheckNeeded);

                if (oLogger != null)
                    oLogger.LogDebugMessage("Staging table data processing completed");

                //Figure out whether the update was successful or not
                if (oActionResponse == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Process failed. Action response is null! ");
                }
                else if (oActionResponse.Status == Core_Const.ProcessStatus.PS_Unsuccessful)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Process failed. Last error msg - " + oActionResponse.ResponseMessage);
                }
                else if (oActionResponse.Status == Core_Const.ProcessStatus.PS_Successful)
                {
                    //Log information to we can keep track of whats going on
                    if (oLogger != null)
                        oLogger.LogInformationMessage("Process completed successfully. " + oActionResponse.ResponseMessage);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private void LogMDAProcessingResult(InterfaceLogger oLogger)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                //Now get the results as XML and log them as well
                DataTable StagingData = ProfilingDataProvider.GetMDAProcessResult();

                if (oLogger != null)
                    oLogger.LogInformationMessage("Processing status per staging record is provided in as xml below");

                // TableName is set before serialising to XML; TryGetXML is then called even when
                // StagingData is null, with whatever result that extension gives for null.
                if (StagingData != null)
                {
                    StagingData.TableName = "StagingData";
                    StagingData.AcceptChanges();
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage(StagingData.TryGetXML());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion

        #region MDC private methods

        /// <summary>
        /// Method clears staging data based on date older than current date
        /// </summary>
        /// <param name="logger">Logger object to log informational messages to</param>
        void ClearOldMDCStagingData(InterfaceLogger logger)
        {
            // The MDC cleanup matches the MDA one: errors are logged and swallowed, and the import
            // goes ahead.
            DateTime currentDateTime = DateTime.Now;
            try
            {
                if (logger != null)
                    logger.LogDebugMessage("Before cleaning old staging table data.");

                //Delete MDC batch default data before regenerating
                PelroRioActionResponse oActionResp = ProfilingDataProvider.DeleteMDCStagingDataByDate(currentDateTime);

                if (logger != null && oActionResp != null)
                    logger.LogDebugMessage("DeleteMDCStagingDataByDate action response:- " + oActionResp.TryGetJSON());

                if (logger != null)
                    logger.LogDebugMessage("After cleaning old staging table data.");
            }
            catch (Exception excep)
            {
                if (logger != null)
                    logger.LogErrorMessage(excep.ToString());
            }
        }

        /// <summary>
        /// Helper method downloads file from SFTP site
        /// </summary>
        /// <param name="oLogger">Logger object to log informational messages to</param>
        /// <param name="SFTPTD">Template information record</param>
        /// <param name="localFileName">Returns local file name of the downloaded file</param>
        /// <param name="FullyQualifiedPathOfLocalFile">Returns fully qualified path of local file that was downloaded to</param>
        /// <returns>true if file was successfully downloaded. otherwise false.</returns>
        private bool DownloadMDCFile(InterfaceLogger oLogger, PelroRioSecuredFTPTemplateDetails SFTPTD, out string localFileName, out string FullyQualifiedPathOfLocalFile)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                //Add "DateInfo" to the following to generate a fqn on the fly
                String InPath = Path.Combine(SFTPTD.FTPTargetFolder, String.Format(SFTPTD.FTPTargetFileName, DateTime.Now));
                //Add "DateInfo" to the following to generate a fqn on the fly
                localFileName = String.Format(SFTPTD.LocalFileName, DateTime.Now);
                String LocalFQN = Path.Combine(SFTPTD.LocalFolderName, localFileName);
                FullyQualifiedPathOfLocalFile = String.Empty;

                if (SFTPTD == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("SFTP template details recevied is null!");
                    return false;
                }

                string error;

                List<String> lstDownloadedFiles = SFTPHelper.DownloadFile(SFTPTD.FTPServerName, Convert.ToInt32(SFTPTD.PortNo), SFTPTD.FTPUserName, SFTPTD.FTPUserPassword,
                                                                            SFTPTD.HostKey, SFTPTD.PrivateKeyFilePath, 
                                                                            InPath, LocalFQN, oLogger, out error);
                if (lstDownloadedFiles == null || lstDownloadedFiles.Count != 1 ||
                    !string.IsNullOrEmpty(error))
                {
                    if (oLogger != null && lstDownloadedFiles == null)
                        oLogger.LogErrorMessage("Downloaded file list is null");

                    if (oLogger != null && lstDownloadedFiles != null && lstDownloadedFiles.Count != 1)
                        oLogger.LogErrorMessage("Downloaded file list contains more than one file. Count = " + lstDownloadedFiles.Count.ToString());

                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to download the file from SFTP site. " + error);

                    return false;
                }

                FullyQualifiedPathOfLocalFile = lstDownloadedFiles[0];
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Helper method reads MDC file contents from local path where it was downloaded to
        /// </summary>
        /// <param name="oLogger">Logger object to log informational messages to</param>
        /// <param name="FullyQualifiedPathOfLocalFile">Fully qualified path to the locally downloaded MDC file</param>
        /// <param name="dataLines">Returns downloaded MDC file contents</param>
        /// <returns>true if MDC file was successfully read. otherwise false.</returns>
        private bool ReadMDCFile(InterfaceLogger oLogger, string FullyQualifiedPathOfLocalFile, out string[] dataLines)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                dataLines = null;

                if (!File.Exists(FullyQualifiedPathOfLocalFile))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("{0} does not exists in the downloaded path", FullyQualifiedPathOfLocalFile));
                    return false;
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin: Read " + FullyQualifiedPathOfLocalFile);

                using (StreamReader oFile = new StreamReader(FullyQualifiedPathOfLocalFile))
                    dataLines = oFile.ReadToEnd().Split(new char[] { '\n' });

                if (oLogger != null)
                    oLogger.LogInformationMessage("End: Read " + FullyQualifiedPathOfLocalFile);

                if (dataLines == null || dataLines.Length == 0)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("{0} file is empty", FullyQualifiedPathOfLocalFile));
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        /// <summary>
        /// Helper method moves specified MDC file to archive path
        /// </summary>
        /// <param name="oLogger">Logger object to log informational messages to</param>
        /// <param name="ArchiveFilePath">Fully qualified path to the archive folder</param>
        /// <param name="localFileName">Short file name of the file to move</param>
        /// <param name="FullyQualifiedPathOfLocalFile">Fully qualified path to the MDC file to move to archive folder</param>
        private void ArchiveDownloadedMDCFile(InterfaceLogger oLogger, string ArchiveFilePath, string localFileName, string FullyQualifiedPathOfLocalFile)
        {
            // This archiver has no try/finally and writes no method begin/end markers. Exceptions
            // from File.Move go straight to ImportMDCData's catch.
            String ArchivedFQN = Path.Combine(ArchiveFilePath, String.Format("Archived_{0:ddMMyyyyHHmmssfff}_" + localFileName, DateTime.Now));

            if (oLogger != null)
                oLogger.LogDebugMessage(String.Format("Begin archive the file [{0}] to [{1}]", FullyQualifiedPathOfLocalFile, ArchivedFQN));

            File.Move(FullyQualifiedPathOfLocalFile, ArchivedFQN);
            if (oLogger != null)
                oLogger.LogDebugMessage(String.Format("End archive the file [{0}] to [{1}]", FullyQualifiedPathOfLocalFile, ArchivedFQN));
        }

        /// <summary>
        /// Helper method is used to parse MDC file record by record and do
        /// bulk save of all records to MDC staging table
        /// </summary>
        /// <param name="oLogger">Logger object to log informational messages to</param>
        /// <param name="dataLines">MDC file contents obtained from downloaded file</param>
        /// <param name="FullyQualifiedPathOfLocalFile">Fully qualified path of the MDC file that was downloaded locally</param>
        /// <returns>true, if MDC records are successfully read and saved to the staging table. otherwise, false.</returns>
        private bool SaveDataInMDCStagingTable(InterfaceLogger oLogger, string[] dataLines, string FullyQualifiedPathOfLocalFile)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                List<MDCRecord> lstMDCRecords = new List<MDCRecord>();
                string errorMsg = string.Empty;
                if (!new ParsedMDCFile().Parse(dataLines, out lstMDCRecords, out errorMsg))
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage(string.Format("{0} file parsing failed. Error :- {1}", FullyQualifiedPathOfLocalFile, errorMsg));
                    return false;
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin: Bulk upload the MDC data to staging table");

                PelroRioActionResponse oActionResponse = ProfilingDataProvider.SaveDataInMDCStagingTable(lstMDCRecords);

                if (oLogger != null)
                    oLogger.LogInformationMessage("End: Bulk upload the MDC data to staging table");

                if (oActionResponse == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to save the data in the staging table. Action response is null!");
                    return false;
                }
                else if (oActionResponse.Status != Core_Const.ProcessStatus.PS_Successful)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to save the data in the staging table. Error Msg - " + oActionResponse.ResponseMessage);
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private void ProcessMDC(InterfaceLogger oLogger, PelroRioAuditRequest AuditInfo)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                if (oLogger != null)
                    oLogger.LogInformationMessage("Begin processing the staging table data");

                //Encrypt Dates
                PELRORIO_ENCRYPT_DECRYPT FIQ_Crypto = new PELRORIO_ENCRYPT_DECRYPT();

                // Both dates are formatted as "dd-MMM-yyyy" and encrypted before being passed to
                // the provider. For example, today 05-Mar-2024 with ExpiryDays 30 gives an end
                // date of 04-Apr-2024. The month name follows the current culture.
                String cStartDate = FIQ_Crypto.Encrypt(DateTime.Today.ToString("dd-MMM-yyyy"));
                // ExpiryDays is read from the "Backend" config. Convert.ToInt32 throws on
                // non-numeric text; a missing value ("") is 0, making the end date equal the
                // start date.
                string ExpiryDays = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExpiryDays", 0, "Backend");
                int ConfiguredExpiryDays = ExpiryDays == "" ? 0 : Convert.ToInt32(ExpiryDays);
                String cEndDate = FIQ_Crypto.Encrypt(DateTime.Today.AddDays(ConfiguredExpiryDays).ToString("dd-MMM-yyyy"));

                PelroRioActionResponse oActionResponse = ProfilingDataProvider.ProcessMDC(AuditInfo, cStartDate, cEndDate);

                //Figure out whether the update was successful or not
                if (oActionResponse == null)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Failed to process the data in the staging table. Action response is null!");
                }
                else if (oActionResponse.Status == Core_Const.ProcessStatus.PS_Unsuccessful)
                {
                    if (oLogger != null)
                        oLogger.LogErrorMessage("Errors occurred while processing all/a few records in staging table. Last error msg - " + oActionResponse.ResponseMessage);
                }
                else if (oActionResponse.Status == Core_Const.ProcessStatus.PS_Successful)
                {
                    //Log information to we can keep track of whats going on
                    if (oLogger != null)
                        oLogger.LogInformationMessage("Completed processing the staging table data " + (string.IsNullOrEmpty(oActionResponse.ResponseMessage) ? "" : "." + oActionResponse.ResponseMessage));
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        private void LogMDCProcessingResult(InterfaceLogger oLogger)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                //Now get the results as XML and log them as well
                DataTable StagingData = ProfilingDataProvider.GetMDCProcessResult();

                if (oLogger != null)
                    oLogger.LogInformationMessage("Processing status per staging record is provided in as xml below");

                if (StagingData != null)
                {
                    StagingData.TableName = "StagingData";
                    StagingData.AcceptChanges();
                }

                if (oLogger != null)
                    oLogger.LogInformationMessage(StagingData.TryGetXML());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }



        #endregion

        #region common private methods

        /// <summary>
        /// Method returns staging records count from MDCE table for current date
        /// </summary>
        bool CheckMDCEStagingData(InterfaceLogger oLogger)
        {
            try
            {
                if (oLogger != null)
                    oLogger.WriteMethodBeginDebugSymbol();

                // The import proceeds only when the count is above zero. Zero or a negative count
                // stops it.
                int count = ProfilingDataProvider.Number_of_MDCE_Records_for_today();
                if (oLogger != null)
                    oLogger.LogInformationMessage("MDCE staging table contains " + count.ToString() + " records for current date.");

                if (count > 0)
                    return true;

                if (oLogger != null)
                    oLogger.LogErrorMessage("MDA batch exited as no records for current date present in MDCE staging table.");

                return false;
            }
            catch(Exception)
            {
                throw;
            }
            finally
            {
                if (oLogger != null)
                    oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This method gets INTMAP FTP information based on the template code and event code
        /// </summary>
        /// <param name="ProductCode">SOLAR</param>
        /// <param name="TemplateCode">SOL_INTMAP_FTP_MDC</param>
        /// <param name="EventCode">INIT</param>
        /// <param name="EntityID">Entity for which INTMAP is to be pulled</param>
        /// <returns>Template information or exception.</returns>
        private PelroRioSecuredFTPTemplateDetails GetTemplateInfo(String ProductCode, String TemplateCode, String EventCode, int EntityID)
        {
            try
            {
                // The template constructor does the lookup. Any exception it raises propagates as
                // is, and throwing excep resets its stack trace.
                return new PelroRioSecuredFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
            }
            catch(Exception excep)
            {
                throw excep;
            }
        }

        /// <summary>
        /// This method conveniently creates a logger, based on name/value pair read from PelroRio.ini file located under PelroRio services folder.
        /// </summary>
        /// <param name="UserID">Current user id</param>
        /// <param name="AppMode">Application asking for logging support</param>
        /// <param name="EntityName">Application entity name</param>
        /// <param name="LogFilePath">Log file path default from INTMAP</param>
        /// <param name="DebugFlagIsON">Flag should be made ON to ensure runtime debugging can be turned ON.</param>
        /// <returns>Logger object</returns>
        static InterfaceLogger GetLogger(string UserID, string AppMode, string EntityName, string LogFilePath, Boolean DebugFlagIsON)
        {
            InterfaceLogger oLogger = null;

            try
            {
                if (AppMode == null || AppMode == string.Empty)
                    AppMode = "NONUI";

                if (UserID == null || UserID == string.Empty)
                    UserID = "NOUSR";

                if (EntityName == null || EntityName == string.Empty)
                    EntityName = "SYS";

                // An empty or missing folder falls back to the ini ServiceLogPath, then to the
                // system temp folder. A null LogFilePath skips the empty-string test but fails
                // Directory.Exists, so it falls back too.
                if (LogFilePath == string.Empty || !Directory.Exists(LogFilePath))
                    LogFilePath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", Path.GetTempPath());

                String cLogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                String cLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                Boolean lbLogFileGrowthControl = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "Y").Trim().StartsWith("Y");
                // The size limit defaults to 1024 KB. A non-numeric ini value throws, which sends
                // control to the catch and the default logger.
                int nLogFileGrowthInKB = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));
                //Create a logger for yourself!
                oLogger = new InterfaceLogger(UserID, EntityName, AppMode, LogFilePath, cLogLevel, cLogFileFormat, lbLogFileGrowthControl, nLogFileGrowthInKB);
                return oLogger;
            }
            catch (Exception)
            {
                // Any failure building the configured logger, including a bad ini value, switches
                // to a hard-coded debug-level internal logger using the same path.
                oLogger = GetDefaultLogger(UserID, EntityName, AppMode, LogFilePath);
                return oLogger;
            }
            finally
            {
                // Runs for both the configured and the default logger, so a true flag always ends
                // with DBG logging regardless of the ini LogLevel.
                if (DebugFlagIsON && oLogger != null)
                    oLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log;
            }
        }

        /// <summary>
        /// Method provides default logger
        /// </summary>
        /// <param name="UserID">Logged in user id</param>
        /// <param name="EntityName">Entity name</param>
        /// <param name="AppMode">Web / NonUI / UI</param>
        /// <param name="LogDirectoryPath">Log path</param>
        /// <returns>Default logger object</returns>
        static InterfaceLogger GetDefaultLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath)
        {
            String cLogLevel = "DEBUG";//You do not want to miss any errors
            String cLogFileFormat = "INTERNAL";//You do not want to use external logging for essential informational messages
            Boolean lbLogFileGrowthControl = true;
            Int32 nMaxLogFileSizeAllowedInKB = 1024;
            //Create a logger for yourself!
            return new InterfaceLogger(UserID, EntityName, AppMode, LogDirectoryPath, cLogLevel, cLogFileFormat, lbLogFileGrowthControl, nMaxLogFileSizeAllowedInKB);
        }
        #endregion
    }
}
