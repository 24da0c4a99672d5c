/*
 * Runs market-data imports as pairs of service operations. A download call fetches the file named
 * by a template code into a DownlodedFileDetails_DTO, or one DTO per template for instrument info.
 * The matching readAndUpdate call then parses that file into a DataTable, replaces spaces in
 * column names, hands the table to a DB_PelroRioMarketDataImport update method, mails a status
 * report and optionally archives the file. The PelroRio_ConfigSettings passed to both calls comes
 * from getConfigSettings, and its skip-download and archive flags steer the FTP handler and the
 * archive step. get_UDT_Name maps template codes to UDT names and get_FTPSkipDownloadConfigValue
 * maps them to skip-download flags. A separate path fetches a company description through a
 * database-cached session token; the logger field is the only state shared across calls, and every
 * entry point except test replaces it first.
 */
namespace PelroRio.Services.Interface.MarketDataImport.V47.Service
{
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.SVCLib.Core.Util;
    using PelroRio.Services.Interface.MarketDataImport.V47.DB_Methods;
    using PelroRio.Services.Interface.MarketDataImport.V47.Classes;
    using PelroRio.Services.Interface.MarketDataImport.V47.DataContracts;
    using Microsoft.VisualBasic;
    using System;
    using System.Data;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Each public method is a self-contained operation that builds its own logger, FTP or file
    /// handler, DB object and mail utility. The download and read halves of an import share nothing
    /// through this instance except the logger; they communicate only through the DTO the caller
    /// passes back in.
    /// </summary>
    public class PelroRioMarketDataImportService : PelroRio.Services.Interface.MarketDataImport.V47.ServiceContracts.IPelroRioMarketDataImportService
    {
        /// <summary>
        /// Replaced at the start of every public method except test, so it always holds the logger
        /// of the most recent entry call. It is null on a fresh instance and whenever
        /// InitializeLogger gives up and returns null.
        /// </summary>
        private Logger logger;

        /// <summary>
        /// The only constructor is private and empty, so the logger field starts out null.
        /// </summary>
        private PelroRioMarketDataImportService()
        {
        }

        #region Common area

        /// <summary>
        /// Builds a Logger from the Log section of the INI reader. If any step throws, such as a
        /// size value that Convert.ToInt32 cannot parse, it falls back to a fixed DEBUG logger. If
        /// the fallback also fails it returns null instead of throwing. LoginID defaults to empty
        /// for callers that have no user.
        /// </summary>
        private Logger InitializeLogger(string appMode, string LoginID = "")
        {
            try
            {
                // Any value whose trimmed, upper-cased form starts with Y turns size control on,
                // so "yes", " y" and "Y" all count, while "NO" or an empty value turn it off. A
                // missing key reads as YES and so turns it on.
                bool bControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith("Y");
                // Size limit in kilobytes, 1024 when the key is missing. A non-numeric or
                // out-of-range value throws here and sends the method to the fallback logger.
                int iMaxLogFileSizeInKB = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024").Trim().ToUpper());
                // Only the directory part of the configured path is kept, so a value such as
                // C:\Logs\svc.log yields C:\Logs, and a bare file name yields an empty string.
                string ServiceLogPath = Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""));
                string LogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string WriteLogFileFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");

                // The app mode is the tag each entry point passes (FXRTIM, EQTRDS, RTIMPT, TRDSIM,
                // MKDTIMP or RKDAPI), and the user id comes from the caller. The import kinds and
                // users are told apart in the log by these two values.
                var loggerHandle = new Logger(LoginID, appMode, "", ServiceLogPath, false, LogLevel, WriteLogFileFormat);
                // Size control is applied after construction. The fallback below forces it on at
                // 1024 KB whatever the INI file says.
                loggerHandle.SetLogSizeControlParams(bControlLogFileGrowth, iMaxLogFileSizeInKB);

                return loggerHandle;
            }
            catch (Exception)
            {
                // The fallback needs no level, format or size settings from the INI file, but it
                // rereads ServiceLogPath. If that read is what failed, this attempt throws as
                // well.
                try
                {
                    // Fallback logger: no login id, the app mode with _H appended (FXRTIM becomes
                    // FXRTIM_H), DEBUG level and INTERNAL format.
                    var loggerHandle = new Logger("", appMode + "_H", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                    loggerHandle.SetLogSizeControlParams(true, 1024);
                    return loggerHandle;
                }
                catch (Exception)
                {
                    // Returning null means a broken logging setup never stops an entry point at
                    // this step. The ?. calls in the entry points then skip logging.
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the fixed text OK without calling InitializeLogger. It logs only if an earlier
        /// call on this instance left a logger behind, and a logging exception comes back wrapped
        /// in PelroRioServiceException.
        /// </summary>
        public string test()
        {
            try
            {
                // On a fresh instance the field is still null, so ?. skips this call and the
                // method just returns OK.
                logger?.LogInformationMessage(" Invoked test()");
            }
            catch (Exception ex)
            {
                logger?.LogCriticalMessage(ex.ToString());
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            return "OK";
        }

        #endregion Common area

        #region FXRateImport

        /// <summary>
        /// This function downloads file from server using SFTP
        /// </summary>
        public DownlodedFileDetails_DTO downloadFXRatesFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            // The same FXRTIM mode is used by readAndUpdateFXRatesFromFile, so both halves of one
            // FX import are logged under one mode with the caller's user id.
            logger = InitializeLogger("FXRTIM", UserID);
            logger?.LogInformationMessage("<START> downloadFXRatesFile");

            // This DTO is the only link to readAndUpdateFXRatesFromFile. The downloaded path,
            // archive path and flags that DownloadFile records in it are what the read step later
            // acts on.
            var oDownloadedFileDetails = new DownlodedFileDetails_DTO();

            try
            {
                // A null template code returns at once with only errorMessage set. No download is
                // attempted and no mail is sent, and templateCode stays unset because the stamping
                // step further down is never reached.
                if (TemplateCode == null)
                {
                    oDownloadedFileDetails.errorMessage = "Invalid template code";
                    logger?.LogInformationMessage("Invalid template code");
                    return oDownloadedFileDetails;
                }

                logger?.LogInformationMessage("Getting INTMAP settings");

                // Transfer settings are looked up from the template code, entity, product and
                // event codes. Any exception while loading them goes to the catch below, which
                // mails a failure and rethrows.
                PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails oFtpTemplateDetails = new PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);

                logger?.LogInformationMessage("INTMAP settings received");
                logger?.LogInformationMessage("Downloading file from server");

                PelroRio_FTP oFtpHandler = new PelroRio_FTP();

                logger?.LogDebugMessage("Before DownloadFile");
                // DownloadFile fills the DTO by reference. The skip flag is the settings value
                // that get_FTPSkipDownloadConfigValue picks for this template; for example,
                // FXPRICE_IMPORT reads EQC_SKIPFTPFILEDOWNLOAD_FXRTIM_YN.
                oFtpHandler.DownloadFile(oFtpTemplateDetails, oPelroRio_ConfigSettings, get_FTPSkipDownloadConfigValue(TemplateCode, oPelroRio_ConfigSettings), logger, ref oDownloadedFileDetails);
                logger?.LogDebugMessage("After DownloadFile");

                // Set after the download so the read step can derive the UDT name through
                // get_UDT_Name. The stale-file branch below comes after this line, so a stale
                // result is stamped too.
                oDownloadedFileDetails.templateCode = TemplateCode;

                // A stale file is reported as a failure mail but not thrown, and the DTO is still
                // returned. Whether the read step then finds a file to import depends on what
                // DownloadFile put into isFileDownloaded.
                if (oDownloadedFileDetails.staleFileFound)
                {
                    logger.LogErrorMessage("Stale file found on server. Last modified timestamp of the file on server is:" + oDownloadedFileDetails.lastModifiedTimestamp);

                    // The mail body passes the server timestamp through
                    // Core_Date.PelroRioDateTime, while the log line above shows the raw string.
                    var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "FX Rate Import Job Status - FAILURE", "Stale file found on server. Last modified timestamp of the file on server is:" + Core_Date.PelroRioDateTime(oDownloadedFileDetails.lastModifiedTimestamp));
                    oMailUtility.SendMail(logger);
                    return oDownloadedFileDetails;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try block ends here, including one from the stale-file
                // mail. It is logged, mailed with the exception message and rethrown as
                // PelroRioServiceException, so no DTO reaches the caller.
                logger?.LogCriticalMessage(ex.ToString());

                var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "FX Rate Import Job Status - FAILURE", "FX Rate Import failed. Error occurred while downloading file from FTP server: " + ex.Message);
                oMailUtility.SendMail(logger);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            logger?.LogInformationMessage("<END> downloadFXRatesFile");
            return oDownloadedFileDetails;
        }

        /// <summary>
        /// Second half of the FX import: takes the DTO from downloadFXRatesFile and the same
        /// settings object. Returns true only when the file was parsed, DB_Update_FXRate reported
        /// success and the optional archive move finished. Parse and update failures return false
        /// after a mail; a missing download returns false without one; anything outside the inner
        /// blocks is mailed and rethrown.
        /// </summary>
        public bool readAndUpdateFXRatesFromFile(DownlodedFileDetails_DTO objFXRatesFileDetails, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            logger = InitializeLogger("FXRTIM", UserID);
            logger?.LogInformationMessage("<START> readAndUpdateFXRates");

            // sColName is reused: first for column names during renaming, then as the subject line
            // of the result mail.
            string sColName = "";
            // These strings are filled by reference from DB_Update_FXRate. Any that come back
            // blank are shown as 0 in the report.
            string sRowsAffected = "";
            string sListOfRowsUpdated = "";
            string sTotalCcycode = "";
            string sTotalCcyPriceReceived = "";

            string sRowsUpdated = "";
            string sRecordSkippedForUpdate = "";

            string sInvalidRecordsFound = "";

            StringBuilder sMsg;

            // The same handler instance parses the downloaded file into a DataTable and, after a
            // successful update, moves the file to its archive path.
            PelroRioFileHandler pelroRio_FTP = new PelroRioFileHandler();

            try
            {
                // This dump of the DTO runs before any check on it. A null DTO throws here, and so
                // does a null templateCode, because get_UDT_Name calls ToUpper on it. Both go to
                // the outer catch, which mails and rethrows.
                sMsg = new StringBuilder();
                sMsg.Append("---------------").Append(objFXRatesFileDetails.templateCode).AppendLine("---------------");
                sMsg.Append("templateCode :").AppendLine(objFXRatesFileDetails.templateCode);
                sMsg.Append("staleFileFound :").AppendLine(objFXRatesFileDetails.staleFileFound.ToString());
                sMsg.Append("lastModifiedTimestamp :").AppendLine(objFXRatesFileDetails.lastModifiedTimestamp);
                sMsg.Append("isFileDownloaded :").AppendLine(objFXRatesFileDetails.isFileDownloaded.ToString());
                sMsg.Append("errorMessage :").AppendLine(objFXRatesFileDetails.errorMessage);
                sMsg.Append("downloadedFileName :").AppendLine(objFXRatesFileDetails.downloadedFileName);
                sMsg.Append("archiveFileName :").AppendLine(objFXRatesFileDetails.archiveFileName);
                sMsg.Append("insertUpdateUDT :").AppendLine(get_UDT_Name(objFXRatesFileDetails.templateCode));
                logger.LogDebugMessage(sMsg.ToString());

                // Starts as an empty named table and is replaced by whatever ReadCSVFile returns.
                DataTable dtFXRateData = new DataTable("dtFXRateData");
                try
                {
                    // With nothing to import the call ends with false and only a debug log line,
                    // unlike the failure paths below, which also send mail.
                    if (objFXRatesFileDetails.isFileDownloaded == false)
                    {
                        logger.LogDebugMessage("No file to parse and import. isFileDownloaded: " + objFXRatesFileDetails.isFileDownloaded.ToString());
                        return false;
                    }

                    // For FXPRICE_IMPORT this gives udtAssetImportudtFXAssetImportTRDSS.
                    // ReadCSVFile receives it together with DBN.CommonDBName and the local file
                    // path.
                    string sUDTName = get_UDT_Name(objFXRatesFileDetails.templateCode);
                    DBN oDBN = DBN.CommonDBName;
                    logger.LogDebugMessage("Before ReadCSVFile_FXRates");
                    dtFXRateData = pelroRio_FTP.ReadCSVFile(objFXRatesFileDetails.downloadedFileName, sUDTName, oDBN, logger);
                    logger.LogDebugMessage("After ReadCSVFile_FXRates");
                }
                catch (Exception ex)
                {
                    logger.LogErrorMessage("File parsing resulted in an error. " + ex.ToString());
                    // The failure mail is generic. The exception text goes only to the error log,
                    // and the file is not archived.
                    var oMailUtility = new PelroRio.Services.Interface.MarketDataImport.V47.Classes.PelroRio_MailUtility(oPelroRio_ConfigSettings, "FX Rate Import Job Status - FAILURE", "FX Rate Import failed. Error details: File parsing resulted in an error.");
                    oMailUtility.SendMail(logger);

                    return false;
                }
                // Passed by reference below, so after the call it holds only what DB_Update_FXRate
                // wrote.
                sInvalidRecordsFound = "";

                sMsg = new StringBuilder();

                // Spaces in column names become underscores before the table reaches the database
                // layer. For example, Last Price becomes Last_Price, while names without spaces
                // stay as they are.
                for (int i = 0; i < dtFXRateData.Columns.Count; i++)
                {
                    sColName = dtFXRateData.Columns[i].ToString();
                    dtFXRateData.Columns[i].ColumnName = sColName.Replace(" ", "_");
                }

                try
                {
                    DB_PelroRioMarketDataImport oObjDB = new DB_PelroRioMarketDataImport();

                    logger.LogDebugMessage("Before DB_UpdateFXRate()");
                    // Returns a success flag and fills the seven strings by reference.
                    // DB_Update_FXRate decides which of them are set, so each count in the report
                    // is guarded against a blank value.
                    bool isUpdateSucceed = oObjDB.DB_Update_FXRate(dtFXRateData, EntityID, oPelroRio_ConfigSettings, logger, ref sRowsAffected, ref sInvalidRecordsFound, ref sTotalCcycode, ref sTotalCcyPriceReceived, ref sRowsUpdated, ref sRecordSkippedForUpdate, ref sListOfRowsUpdated);
                    logger.LogDebugMessage("After DB_UpdateFXRate()");

                    if (isUpdateSucceed)
                    {
                        logger.LogInformationMessage("FX Rate import successful.");

                        logger.LogInformationMessage("Info from DB Object:" + sRowsAffected);
                        sMsg.AppendLine("  ");
                        // Example: with 120 rows in the file and sRowsUpdated left blank, the
                        // report says 120 received and 0 updated.
                        sMsg.AppendLine("  Total no. Record received in file:" + dtFXRateData.Rows.Count);
                        sMsg.AppendLine("  No. of active Ccys:" + (sTotalCcycode.Trim() != "" ? sTotalCcycode : "0"));
                        sMsg.AppendLine("  No. of active Ccys for which price were received:" + (sTotalCcyPriceReceived.Trim() != "" ? sTotalCcyPriceReceived : "0"));
                        sMsg.AppendLine("  No. of Ccys for which price were updated:" + (sRowsUpdated.Trim() != "" ? sRowsUpdated : "0"));
                        sMsg.AppendLine("  No. of Ccys for which invalid price were found:" + (sRecordSkippedForUpdate.Trim() != "" ? sRecordSkippedForUpdate : "0"));
                        // Any non-blank invalid-records text changes the subject to PARTIAL
                        // FAILURE, yet the call still archives and returns true.
                        if (sInvalidRecordsFound.Trim() != "")
                        {
                            logger.LogWarningMessage("Invalid prices for ccys:" + sInvalidRecordsFound.Trim());
                            sColName = "FX Rate Import Job Status - PARTIAL FAILURE";
                        }
                        else
                        {
                            sColName = "FX Rate Import Job Status - SUCCESS";
                        }
                        logger.LogInformationMessage(sMsg.ToString());
                        // The result mail goes out before archiving, so it is sent even if the
                        // archive move that follows fails.
                        var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, sColName, "FX Rate Import job executed successfully." + sMsg.ToString());
                        oMailUtility.SendMail(logger);

                        logger.LogDebugMessage("Before MoveTo_ArchiveFile FX Rate Import");
                        logger.LogDebugMessage("EQC_ArchiveFile_FXRTIM_YN: " + oPelroRio_ConfigSettings.EQC_ArchiveFile_FXRTIM_YN_);
                        // Archiving happens only when the flag, trimmed and upper-cased, equals
                        // YES or Y; with the default N the file stays in place. An exception from
                        // the move is handled by the catch below, which mails a failure and
                        // returns false after the result mail has already gone out.
                        if (oPelroRio_ConfigSettings.EQC_ArchiveFile_FXRTIM_YN_.Trim().ToUpper() == "YES" || oPelroRio_ConfigSettings.EQC_ArchiveFile_FXRTIM_YN_.Trim().ToUpper() == "Y")
                        {
                            pelroRio_FTP.MoveTo_ArchiveFile(objFXRatesFileDetails.downloadedFileName, objFXRatesFileDetails.archiveFileName, logger);
                        }
                        logger?.LogDebugMessage("After MoveTo_ArchiveFile FX Rate Import");
                    }
                    else
                    {
                        // When DB_Update_FXRate returns false rather than throwing, the mail
                        // carries no error details.
                        logger.LogErrorMessage("Error while updating prices.");

                        var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "FX Rate Import Job Status - FAILURE", "FX Rate Import failed. Error while updating prices.");
                        oMailUtility.SendMail(logger);

                        // Exit execution at this stage, as there was error. Sending an email to support.

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    logger.LogErrorMessage("Error while updating prices.");
                    logger.LogDebugMessage("Error in Code Block DB_UpdateFXRate(), error details:" + ex.ToString());

                    // Exceptions from the update, the report mail or the archive move end here.
                    // The mail quotes the inner exception's message when there is one, otherwise
                    // the exception's own message, and the call returns false without rethrowing.
                    var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "FX Rate Import Job Status - FAILURE", "FX Rate Import failed. Error while updating prices." + Environment.NewLine + "Error details:" + Environment.NewLine + (ex.InnerException ?? ex).Message);
                    oMailUtility.SendMail(logger);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Reached for errors outside the two inner blocks, including exceptions thrown
                // inside their catch blocks, such as a failing SendMail. Unlike the inner
                // failures, this one is rethrown, wrapped in PelroRioServiceException.
                logger.LogInformationMessage("Error in file download.");
                logger?.LogCriticalMessage(ex.ToString());

                var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "FX Rate Import Job Status - FAILURE", "FX Rate Import failed. Error while downloading file." + Environment.NewLine + "Error details:" + Environment.NewLine + (ex.InnerException ?? ex).Message);
                oMailUtility.SendMail(logger);

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            logger?.LogInformationMessage("<END> readAndUpdateFXRates");
            logger?.LogInformationMessage("---------------------------------------------------------------------------------");

            // Reached only when the update succeeded and the archive move, if enabled, completed.
            return true;
        }
        #endregion FXRateImport

        #region IntradayRateImport

        /// <summary>
        /// This function downloads file from server using SFTP
        /// </summary>
        public DownlodedFileDetails_DTO downloadIntradayRatesFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            // Same flow as downloadFXRatesFile, logged under EQTRDS and mailed with EQ Intraday
            // subjects.
            logger = InitializeLogger("EQTRDS", UserID);
            logger?.LogInformationMessage("<START> downloadIntradayRatesFile");

            var oDownloadedFileDetails = new DownlodedFileDetails_DTO();

            try
            {
                // A DTO returned from this branch has no templateCode, so passing it to
                // readAndUpdateIntradayRatesFromFile fails in get_UDT_Name and ends in that
                // method's mail-and-rethrow path.
                if (TemplateCode == null)
                {
                    oDownloadedFileDetails.errorMessage = "Invalid template code";
                    logger?.LogInformationMessage("Invalid template code");
                    return oDownloadedFileDetails;
                }

                logger?.LogInformationMessage("Getting INTMAP settings");

                PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails oFtpTemplateDetails = new PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
                logger?.LogInformationMessage("INTMAP settings received");
                logger?.LogInformationMessage("Downloading file from server");

                PelroRio_FTP oFtpHandler = new PelroRio_FTP();

                logger?.LogDebugMessage("Before DownloadFile");
                // The raw template code is passed here. get_FTPSkipDownloadConfigValue upper-cases
                // it, so eq_intraday_price_import selects the same
                // EQC_SKIPFTPFILEDOWNLOAD_EQTRDS_YN flag.
                oFtpHandler.DownloadFile(oFtpTemplateDetails, oPelroRio_ConfigSettings, get_FTPSkipDownloadConfigValue(TemplateCode, oPelroRio_ConfigSettings), logger, ref oDownloadedFileDetails);
                logger?.LogDebugMessage("After DownloadFile");

                oDownloadedFileDetails.templateCode = TemplateCode;

                // Stale-file handling matches the FX path: a failure mail, the DTO returned and no
                // exception.
                if (oDownloadedFileDetails.staleFileFound)
                {
                    logger.LogErrorMessage("Stale file found on server. Last modified timestamp of the file on server is:" + oDownloadedFileDetails.lastModifiedTimestamp);

                    var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "EQ Intraday Rate Import JobStatus - FAILURE", "Stale file found on server. Last modified timestamp of the file on server is:" + Core_Date.PelroRioDateTime(oDownloadedFileDetails.lastModifiedTimestamp));
                    oMailUtility.SendMail(logger);
                    return oDownloadedFileDetails;
                }
            }
            catch (Exception ex)
            {
                logger?.LogCriticalMessage(ex.ToString());

                // Only the subject names the intraday job; the body uses the general Price Import
                // wording.
                var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "EQ Intraday Rate Import JobStatus - FAILURE", "Price Import failed. Error occurred while downloading file from FTP server: " + ex.Message);
                oMailUtility.SendMail(logger);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            logger?.LogInformationMessage("<END> downloadIntradayRatesFile");
            return oDownloadedFileDetails;
        }

        /// <summary>
        /// Second half of the intraday import, built like readAndUpdateFXRatesFromFile but calling
        /// DB_UpdatePrice_Intraday and archiving under EQC_ArchiveFile_EQTRDS_YN_. It returns true
        /// only after a successful update and the optional archive, and false after a mail when
        /// parsing or updating fails.
        /// </summary>
        public bool readAndUpdateIntradayRatesFromFile(DownlodedFileDetails_DTO objIntradayRatesFileDetails, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            logger = InitializeLogger("EQTRDS", UserID);
            logger?.LogInformationMessage("<START> readAndUpdateIntradayRates");

            string sColName = "";
            string sRowsAffected = "";
            string sListOfRowsUpdated = "";
            string sTotalCcycode = "";
            string sTotalCcyPriceReceived = "";

            string sRowsUpdated = "";
            string sRecordSkippedForUpdate = "";

            string sInvalidRecordsFound = "";
            StringBuilder sMsg;

            PelroRioFileHandler pelroRio_FTP = new PelroRioFileHandler();

            try
            {
                // The debug dump runs before any check, so a null DTO or templateCode throws here
                // and reaches the outer catch.
                sMsg = new StringBuilder();
                sMsg.Append("---------------").Append(objIntradayRatesFileDetails.templateCode).AppendLine("---------------");
                sMsg.Append("templateCode :").AppendLine(objIntradayRatesFileDetails.templateCode);
                sMsg.Append("staleFileFound :").AppendLine(objIntradayRatesFileDetails.staleFileFound.ToString());
                sMsg.Append("lastModifiedTimestamp :").AppendLine(objIntradayRatesFileDetails.lastModifiedTimestamp);
                sMsg.Append("isFileDownloaded :").AppendLine(objIntradayRatesFileDetails.isFileDownloaded.ToString());
                sMsg.Append("errorMessage :").AppendLine(objIntradayRatesFileDetails.errorMessage);
                sMsg.Append("downloadedFileName :").AppendLine(objIntradayRatesFileDetails.downloadedFileName);
                sMsg.Append("archiveFileName :").AppendLine(objIntradayRatesFileDetails.archiveFileName);
                sMsg.Append("insertUpdateUDT :").AppendLine(get_UDT_Name(objIntradayRatesFileDetails.templateCode));
                logger.LogDebugMessage(sMsg.ToString());

                DataTable dtIntradayRatesData = new DataTable("dtIntradayRatesData");
                try
                {
                    // A DTO whose isFileDownloaded is false ends the call with false. Only the
                    // debug log records this.
                    if (objIntradayRatesFileDetails.isFileDownloaded == false)
                    {
                        logger.LogDebugMessage("No file to parse and import. isFileDownloaded: " + objIntradayRatesFileDetails.isFileDownloaded.ToString());
                        return false;
                    }

                    // EQ_INTRADAY_PRICE_IMPORT maps to udtEQ_TRDSS_IntradayPrice. An unrecognised
                    // code gives NA, which is still passed to ReadCSVFile.
                    string sUDTName = get_UDT_Name(objIntradayRatesFileDetails.templateCode);
                    DBN oDBN = DBN.CommonDBName;
                    logger.LogDebugMessage("Before ReadCSVFile_IntradayRates");
                    dtIntradayRatesData = pelroRio_FTP.ReadCSVFile(objIntradayRatesFileDetails.downloadedFileName, sUDTName, oDBN, logger);
                    logger.LogDebugMessage("After ReadCSVFile_IntradayRates");
                }
                catch (Exception ex)
                {
                    // The parse error text goes to the log only; the mail says just that parsing
                    // failed.
                    logger.LogErrorMessage("File parsing resulted in an error." + ex.ToString());
                    var oMailUtility = new PelroRio.Services.Interface.MarketDataImport.V47.Classes.PelroRio_MailUtility(oPelroRio_ConfigSettings, "EQ Intraday Rate Import JobStatus - FAILURE", "Price Import failed. Error details: File parsing resulted in an error.");
                    oMailUtility.SendMail(logger);

                    return false;
                }
                sInvalidRecordsFound = "";

                sMsg = new StringBuilder();

                // Renaming happens before the update call, so DB_UpdatePrice_Intraday receives
                // column names without spaces; for example, Open Price arrives as Open_Price.
                for (int i = 0; i < dtIntradayRatesData.Columns.Count; i++)
                {
                    sColName = dtIntradayRatesData.Columns[i].ToString();
                    dtIntradayRatesData.Columns[i].ColumnName = sColName.Replace(" ", "_");
                }

                try
                {
                    DB_PelroRioMarketDataImport oObjDB = new DB_PelroRioMarketDataImport();

                    logger.LogDebugMessage("Before DB_UpdatePrice_Intraday()");
                    // The same seven ref strings as in the FX import are filled here, and the
                    // report below labels the counts as stocks. A blank value prints as 0.
                    bool isUpdateSucceed = oObjDB.DB_UpdatePrice_Intraday(dtIntradayRatesData, EntityID, oPelroRio_ConfigSettings, logger, ref sRowsAffected, ref sInvalidRecordsFound, ref sTotalCcycode, ref sTotalCcyPriceReceived, ref sRowsUpdated, ref sRecordSkippedForUpdate, ref sListOfRowsUpdated);
                    logger.LogDebugMessage("After DB_UpdatePrice_Intraday()");

                    if (isUpdateSucceed)
                    {
                        logger.LogInformationMessage("Price import successful.");

                        logger.LogInformationMessage("Info from DB Object:" + sRowsAffected);
                        sMsg.AppendLine("  ");
                        sMsg.AppendLine("  Total no. Record received in file:" + dtIntradayRatesData.Rows.Count);
                        sMsg.AppendLine("  No. of active stocks:" + (sTotalCcycode.Trim() != "" ? sTotalCcycode : "0"));
                        sMsg.AppendLine("  No. of active stocks for which price were received:" + (sTotalCcyPriceReceived.Trim() != "" ? sTotalCcyPriceReceived : "0"));
                        sMsg.AppendLine("  No. of stocks for which price were updated:" + (sRowsUpdated.Trim() != "" ? sRowsUpdated : "0"));
                        sMsg.AppendLine("  No. of stocks for which invalid price were found:" + (sRecordSkippedForUpdate.Trim() != "" ? sRecordSkippedForUpdate : "0"));
                        // Non-blank invalid-records text gives the PARTIAL FAILURE subject, while
                        // the method still archives and returns true.
                        if (sInvalidRecordsFound.Trim() != "")
                        {
                            logger.LogWarningMessage("Invalid prices for stocks:" + sInvalidRecordsFound.Trim());
                            sColName = "EQ Intraday Rate Import JobStatus - PARTIAL FAILURE";
                        }
                        else
                        {
                            sColName = "EQ Intraday Rate Import JobStatus - SUCCESS";
                        }

                        logger.LogInformationMessage(sMsg.ToString());
                        var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, sColName, "Price Import job executed successfully." + sMsg.ToString());
                        oMailUtility.SendMail(logger);

                        // Move the generated file to archive
                        logger.LogDebugMessage("Before MoveTo_ArchiveFile Intraday Rate Import");
                        logger.LogDebugMessage("EQC_ArchiveFile_EQTRDS_YN: " + oPelroRio_ConfigSettings.EQC_ArchiveFile_EQTRDS_YN_);
                        // Governed by its own flag, independent of the FX and EOD archive flags; Y
                        // or YES in any letter case turns it on.
                        if (oPelroRio_ConfigSettings.EQC_ArchiveFile_EQTRDS_YN_.Trim().ToUpper() == "YES" || oPelroRio_ConfigSettings.EQC_ArchiveFile_EQTRDS_YN_.Trim().ToUpper() == "Y")
                        {
                            pelroRio_FTP.MoveTo_ArchiveFile(objIntradayRatesFileDetails.downloadedFileName, objIntradayRatesFileDetails.archiveFileName, logger);
                        }
                        logger?.LogDebugMessage("After MoveTo_ArchiveFile Intraday Rate Import");
                    }
                    else
                    {
                        logger.LogErrorMessage("Error while updating prices.");

                        var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "EQ Intraday Rate Import JobStatus - FAILURE", "Price Import failed. Error while updating prices.");
                        oMailUtility.SendMail(logger);

                        // Exit execution at this stage, as there was error. Sending an email to support.

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    logger.LogErrorMessage("Error while updating prices.");
                    logger.LogDebugMessage("Error in Code Block DB_UpdateIntradayRate(), error details:" + ex.ToString());

                    // Failures here, including an archive error after the result mail, return
                    // false instead of throwing.
                    var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "EQ Intraday Rate Import JobStatus - FAILURE", "Price Import failed. Error while updating prices." + Environment.NewLine + "Error details:" + Environment.NewLine + (ex.InnerException ?? ex).Message);
                    oMailUtility.SendMail(logger);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // This catch is the only one in the method that rethrows. Its log text calls the
                // error a download error whatever the cause.
                logger.LogInformationMessage("Error in file download.");
                logger?.LogCriticalMessage(ex.ToString());

                var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "EQ Intraday Rate Import JobStatus - FAILURE", "Price Import failed. Error while downloading file." + Environment.NewLine + "Error details:" + Environment.NewLine + (ex.InnerException ?? ex).Message);
                oMailUtility.SendMail(logger);

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            logger?.LogInformationMessage("<END> readAndUpdateIntradayRates");
            logger?.LogInformationMessage("---------------------------------------------------------------------------------");

            return true;
        }

        #endregion IntradayRateImport

        #region EODRateImport

        /// <summary>
        /// This function downloads file from server using SFTP
        /// </summary>
        public DownlodedFileDetails_DTO downloadEODRatesFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            // EOD counterpart of the download step, logged under RTIMPT and mailed with Rate
            // Import subjects. PRICE_IMPORT selects EQC_SKIPFTPFILEDOWNLOAD_RTIMPT_YN as its skip
            // flag.
            logger = InitializeLogger("RTIMPT", UserID);
            logger?.LogInformationMessage("<START> downloadEODRatesFile");

            var oDownloadedFileDetails = new DownlodedFileDetails_DTO();

            try
            {
                if (TemplateCode == null)
                {
                    oDownloadedFileDetails.errorMessage = "Invalid template code";
                    logger?.LogInformationMessage("Invalid template code");
                    return oDownloadedFileDetails;
                }

                logger?.LogInformationMessage("Getting INTMAP settings");

                PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails oFtpTemplateDetails = new PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
                logger?.LogInformationMessage("INTMAP settings received");
                logger?.LogInformationMessage("Downloading file from server");

                PelroRio_FTP oFtpHandler = new PelroRio_FTP();

                logger?.LogDebugMessage("Before DownloadFile");
                oFtpHandler.DownloadFile(oFtpTemplateDetails, oPelroRio_ConfigSettings, get_FTPSkipDownloadConfigValue(TemplateCode, oPelroRio_ConfigSettings), logger, ref oDownloadedFileDetails);
                logger?.LogDebugMessage("After DownloadFile");

                // Because the catch below rethrows, an exception from DownloadFile leaves the
                // caller with no DTO at all, not one with templateCode set.
                oDownloadedFileDetails.templateCode = TemplateCode;

                // A stale file yields a FAILURE mail and a returned DTO. Whether the read step
                // then has a file depends on the isFileDownloaded value that DownloadFile set.
                if (oDownloadedFileDetails.staleFileFound)
                {
                    logger.LogErrorMessage("Stale file found on server. Last modified timestamp of the file on server is:" + oDownloadedFileDetails.lastModifiedTimestamp);

                    var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "Rate Import Job Status - FAILURE", "Stale file found on server. Last modified timestamp of the file on server is:" + Core_Date.PelroRioDateTime(oDownloadedFileDetails.lastModifiedTimestamp));
                    oMailUtility.SendMail(logger);
                    return oDownloadedFileDetails;
                }
            }
            catch (Exception ex)
            {
                logger?.LogCriticalMessage(ex.ToString());

                // The body quotes only ex.Message, not the inner exception, unlike the read-step
                // mails.
                var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "Rate Import Job Status - FAILURE", "Price Import failed. Error occurred while downloading file from FTP server: " + ex.Message);
                oMailUtility.SendMail(logger);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            logger?.LogInformationMessage("<END> downloadEODRatesFile");
            return oDownloadedFileDetails;
        }

        /// <summary>
        /// Second half of the EOD import: parses the file into dtEODRatesData, renames columns,
        /// calls DB_UpdatePrice_EODRates and archives under EQC_ArchiveFile_RTIMPT_YN_. Return
        /// values and mail subjects follow the same rules as the FX and intraday read steps.
        /// </summary>
        public bool readAndUpdateEODRatesFromFile(DownlodedFileDetails_DTO objEODRatesFileDetails, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            logger = InitializeLogger("RTIMPT", UserID);
            logger?.LogInformationMessage("<START> readAndUpdateEODRatesFromFile");

            string sColName = "";
            string sRowsAffected = "";
            string sListOfRowsUpdated = "";
            string sTotalCcycode = "";
            string sTotalCcyPriceReceived = "";

            string sRowsUpdated = "";
            string sRecordSkippedForUpdate = "";

            string sInvalidRecordsFound = "";
            StringBuilder sMsg;

            PelroRioFileHandler pelroRio_FTP = new PelroRioFileHandler();

            try
            {
                sMsg = new StringBuilder();
                sMsg.Append("---------------").Append(objEODRatesFileDetails.templateCode).AppendLine("---------------");
                sMsg.Append("templateCode :").AppendLine(objEODRatesFileDetails.templateCode);
                sMsg.Append("staleFileFound :").AppendLine(objEODRatesFileDetails.staleFileFound.ToString());
                sMsg.Append("lastModifiedTimestamp :").AppendLine(objEODRatesFileDetails.lastModifiedTimestamp);
                sMsg.Append("isFileDownloaded :").AppendLine(objEODRatesFileDetails.isFileDownloaded.ToString());
                sMsg.Append("errorMessage :").AppendLine(objEODRatesFileDetails.errorMessage);
                sMsg.Append("downloadedFileName :").AppendLine(objEODRatesFileDetails.downloadedFileName);
                sMsg.Append("archiveFileName :").AppendLine(objEODRatesFileDetails.archiveFileName);
                sMsg.Append("insertUpdateUDT :").AppendLine(get_UDT_Name(objEODRatesFileDetails.templateCode));
                logger.LogDebugMessage(sMsg.ToString());

                DataTable dtEODRatesData = new DataTable("dtEODRatesData");
                try
                {
                    if (objEODRatesFileDetails.isFileDownloaded == false)
                    {
                        logger.LogDebugMessage("No file to parse and import. isFileDownloaded: " + objEODRatesFileDetails.isFileDownloaded.ToString());
                        return false;
                    }

                    // PRICE_IMPORT maps to udtAssetImport.
                    string sUDTName = get_UDT_Name(objEODRatesFileDetails.templateCode);
                    DBN oDBN = DBN.CommonDBName;
                    logger.LogDebugMessage("Before ReadCSVFile_EODRates");
                    dtEODRatesData = pelroRio_FTP.ReadCSVFile(objEODRatesFileDetails.downloadedFileName, sUDTName, oDBN, logger);
                    logger.LogDebugMessage("After ReadCSVFile_EODRates");
                }
                catch (Exception ex)
                {
                    logger.LogErrorMessage("File parsing resulted in an error." + ex.ToString());
                    // A parse failure returns false before the update is attempted, so the file is
                    // neither imported nor archived.
                    var oMailUtility = new PelroRio.Services.Interface.MarketDataImport.V47.Classes.PelroRio_MailUtility(oPelroRio_ConfigSettings, "Rate Import Job Status - FAILURE", "Price Import failed. Error details: File parsing resulted in an error.");
                    oMailUtility.SendMail(logger);

                    return false;
                }
                sInvalidRecordsFound = "";

                sMsg = new StringBuilder();

                // Example: columns Trade Date and Close become Trade_Date and Close.
                for (int i = 0; i < dtEODRatesData.Columns.Count; i++)
                {
                    sColName = dtEODRatesData.Columns[i].ToString();
                    dtEODRatesData.Columns[i].ColumnName = sColName.Replace(" ", "_");
                }

                try
                {
                    DB_PelroRioMarketDataImport oObjDB = new DB_PelroRioMarketDataImport();

                    logger.LogDebugMessage("Before DB_UpdatePrice_EODRates()");
                    // Fills the same seven ref strings as the other price updates. The report
                    // treats blanks as 0.
                    bool isUpdateSucceed = oObjDB.DB_UpdatePrice_EODRates(dtEODRatesData, EntityID, oPelroRio_ConfigSettings, logger, ref sRowsAffected, ref sInvalidRecordsFound, ref sTotalCcycode, ref sTotalCcyPriceReceived, ref sRowsUpdated, ref sRecordSkippedForUpdate, ref sListOfRowsUpdated);
                    logger.LogDebugMessage("After DB_UpdatePrice_EODRates()");

                    if (isUpdateSucceed)
                    {
                        logger.LogInformationMessage("Price import successful.");

                        logger.LogInformationMessage("Info from DB Object:" + sRowsAffected);
                        sMsg.AppendLine("  ");
                        sMsg.AppendLine("  Total no. Record received in file:" + dtEODRatesData.Rows.Count);
                        sMsg.AppendLine("  No. of active stocks:" + (sTotalCcycode.Trim() != "" ? sTotalCcycode : "0"));
                        sMsg.AppendLine("  No. of active stocks for which price were received:" + (sTotalCcyPriceReceived.Trim() != "" ? sTotalCcyPriceReceived : "0"));
                        sMsg.AppendLine("  No. of stocks for which price were updated:" + (sRowsUpdated.Trim() != "" ? sRowsUpdated : "0"));
                        // Note the difference in the subject: a non-blank sInvalidRecordsFound,
                        // not the skipped count, decides PARTIAL FAILURE.
                        sMsg.AppendLine("  No. of stocks for which invalid price were found:" + (sRecordSkippedForUpdate.Trim() != "" ? sRecordSkippedForUpdate : "0"));
                        if (sInvalidRecordsFound.Trim() != "")
                        {
                            logger.LogWarningMessage("Invalid prices for stocks:" + sInvalidRecordsFound.Trim());
                            sColName = "Rate Import Job Status - PARTIAL FAILURE";
                        }
                        else
                        {
                            sColName = "Rate Import Job Status - SUCCESS";
                        }
                        logger.LogInformationMessage(sMsg.ToString());
                        var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, sColName, "Price Import job executed successfully." + sMsg.ToString());
                        oMailUtility.SendMail(logger);

                        // Move the generated file to archive
                        logger?.LogDebugMessage("Before MoveTo_ArchiveFile EOD Rate Import");
                        logger.LogDebugMessage("EQC_ArchiveFile_RTIMPT_YN: " + oPelroRio_ConfigSettings.EQC_ArchiveFile_RTIMPT_YN_);
                        // Compared after Trim and ToUpper, so a stored value of " y " also
                        // archives.
                        if (oPelroRio_ConfigSettings.EQC_ArchiveFile_RTIMPT_YN_.Trim().ToUpper() == "YES" || oPelroRio_ConfigSettings.EQC_ArchiveFile_RTIMPT_YN_.Trim().ToUpper() == "Y")
                        {
                            pelroRio_FTP.MoveTo_ArchiveFile(objEODRatesFileDetails.downloadedFileName, objEODRatesFileDetails.archiveFileName, logger);
                        }
                        logger?.LogDebugMessage("After MoveTo_ArchiveFile EOD Rate Import");
                    }
                    else
                    {
                        logger.LogErrorMessage("Error while updating prices.");

                        // A false result from DB_UpdatePrice_EODRates leaves the file unarchived
                        // and returns false.
                        var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "Rate Import Job Status - FAILURE", "Price Import failed. Error while updating prices.");
                        oMailUtility.SendMail(logger);

                        // Exit execution at this stage, as there was error. Sending an email to support.

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    logger.LogErrorMessage("Error while updating prices.");
                    logger.LogDebugMessage("Error in Code Block DB_UpdateEODRate(), error details:" + ex.ToString());

                    var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "Rate Import Job Status - FAILURE", "Price Import failed. Error while updating prices." + Environment.NewLine + "Error details:" + Environment.NewLine + (ex.InnerException ?? ex).Message);
                    oMailUtility.SendMail(logger);
                    return false;
                }
            }
            catch (Exception ex)
            {
                logger.LogInformationMessage("Error in file download.");
                logger?.LogCriticalMessage(ex.ToString());

                // Rethrown as PelroRioServiceException after the mail, unlike the inner failures,
                // which return false.
                var oMailUtility = new PelroRio_MailUtility(oPelroRio_ConfigSettings, "Rate Import Job Status - FAILURE", "Price Import failed. Error while downloading file." + Environment.NewLine + "Error details:" + Environment.NewLine + (ex.InnerException ?? ex).Message);
                oMailUtility.SendMail(logger);

                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

            logger?.LogInformationMessage("<END> readAndUpdateEODRatesFromFile");
            logger?.LogInformationMessage("---------------------------------------------------------------------------------");

            return true;
        }

        #endregion EODRateImport

        #region InstrumentInfoImport

        /// <summary>
        /// This function downloads file from server using SFTP
        /// </summary>
        public DownlodedMultiFileDetails_DTO downloadInstrumentInfoFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            // Downloads one file per code in a semicolon-separated template list and collects the
            // DTOs in one multi-file result. Unlike the single-file downloads, it sends no mail,
            // does not act on stale files and does not rethrow; failures are only logged.
            logger = InitializeLogger("TRDSIM", UserID);
            logger?.LogInformationMessage("<START> downloadInstrumentInfoFile");

            DownlodedFileDetails_DTO oDownloadedFileDetails;
            // Collects one DTO for each template whose download returned normally; the array built
            // from it is what the read step iterates.
            var lstoDownlodedFileDetails = new System.Collections.Generic.List<DownlodedFileDetails_DTO>();
            var oDownloadedMultiFileDetails = new DownlodedMultiFileDetails_DTO();
            PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails oFtpTemplateDetails;

            try
            {
                // A null list sets isError and errorText and returns with no file entries. No
                // other path sets isError, so per-template failures show only as missing entries
                // and log lines.
                if (TemplateCode == null)
                {
                    oDownloadedMultiFileDetails.errorText = "Invalid template code";
                    oDownloadedMultiFileDetails.isError = true;
                    return oDownloadedMultiFileDetails;
                }

                // Download the files
                for (int k = 0; k < TemplateCode.Split(';').Length; k++)
                {
                    try
                    {
                        // The logger can be null here when InitializeLogger gave up, hence the
                        // explicit checks in this method.
                        if (logger != null)
                        {
                            logger.LogInformationMessage("-------Getting INTMAP settings [" + TemplateCode.Split(';')[k] + "]");
                        }

                        // Each template gets its own settings object, FTP handler and fresh DTO,
                        // so one template's download result never carries into the next.
                        oFtpTemplateDetails = new PelroRio.SVCLib.INTMap.FinIQFTPTemplateDetails(TemplateCode.Split(';')[k], EntityID, ProductCode, EventCode);
                        if (logger != null)
                        {
                            logger.LogInformationMessage("INTMAP settings received");
                        }
                        if (logger != null)
                        {
                            logger.LogInformationMessage("Downloading file from server");
                        }
                        PelroRio_FTP oFtpHandler = new PelroRio_FTP();
                        oDownloadedFileDetails = new DownlodedFileDetails_DTO();

                        if (logger != null)
                        {
                            logger.LogDebugMessage("Before DownloadFile");
                        }
                        // The skip flag is chosen per segment; all TRDSS codes share
                        // EQC_SKIPFTPFILEDOWNLOAD_TRDSIM_YN.
                        oFtpHandler.DownloadFile(oFtpTemplateDetails, oPelroRio_ConfigSettings, get_FTPSkipDownloadConfigValue(TemplateCode.Split(';')[k], oPelroRio_ConfigSettings), logger, ref oDownloadedFileDetails);

                        if (logger != null)
                        {
                            logger.LogDebugMessage("After DownloadFile");
                        }

                        // Only templates whose download returned without an exception are added,
                        // in list order, each stamped with its own code.
                        oDownloadedFileDetails.templateCode = TemplateCode.Split(';')[k];
                        lstoDownlodedFileDetails.Add(oDownloadedFileDetails);
                    }
                    catch (Exception templateCodeExc)
                    {
                        if (logger != null)
                        {
                            // A failing template is logged with its code and skipped, and the loop
                            // continues with the next code.
                            logger.LogErrorMessage(TemplateCode.Split(';')[k] + " --> " + templateCodeExc.ToString());
                        }
                    }
                }

                // Reached only when nothing outside the per-template handler threw; otherwise the
                // property keeps whatever value the DTO was created with.
                oDownloadedMultiFileDetails.DownlodedFileDetails = lstoDownlodedFileDetails.ToArray();
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogCriticalMessage(ex.ToString());
                }
            }

            if (logger != null)
            {
                logger.LogInformationMessage("<END> downloadInstrumentInfoFile");
            }
            return oDownloadedMultiFileDetails;
        }

        /// <summary>
        /// Imports each downloaded instrument-info file in the multi-file DTO. Its argument order
        /// is UserID then EntityID, the reverse of the other read steps. It prepares the target
        /// tables, loads empty schemas for five TRDSS UDTs, then parses each downloaded file into
        /// its slot and calls DB_Update_InstrumentInfo with all five tables. Per-file errors are
        /// logged and skipped, an unusable DTO gives false, and preparation or schema exceptions
        /// are rethrown unchanged.
        /// </summary>
        public bool readAndUpdateInstrumentInfoFromFile(DownlodedMultiFileDetails_DTO objInstrumentFileDetails, string UserID, int EntityID, PelroRio_ConfigSettings oPelroRio_ConfigSettings)
        {
            logger = InitializeLogger("TRDSIM", UserID);
            logger?.LogInformationMessage("<START> readAndUpdateInstrumentInfoFromFile");

            PelroRioFileHandler pelroRio_FTP = new PelroRioFileHandler();

            // One table per supported template code. Each is replaced first by an empty schema
            // table and then by parsed data when that template's file is imported.
            DataTable oDT_TRDSShortTech = new DataTable();
            DataTable oDT_TRDSIntrday = new DataTable();
            DataTable oDT_TRDSDivident = new DataTable();
            DataTable oDT_TRDSActualMultiEstim = new DataTable();
            DataTable oDT_TRDSCompositie = new DataTable();

            try
            {
                // Step 1:- Prepare market data import tables for the update
                try
                {
                    bool isPrepareTRDSSSucceed = false;
                    DB_PelroRioMarketDataImport clsDBMarketDataImport = new DB_PelroRioMarketDataImport();

                    // Runs before the DTO is checked, so this preparation happens on every call,
                    // including calls that later return false for lack of files. A false result is
                    // logged as critical but does not stop the import.
                    isPrepareTRDSSSucceed = clsDBMarketDataImport.DB_prepareTRDSDataTableForDataUpdate(EntityID, oPelroRio_ConfigSettings, logger);

                    if (!isPrepareTRDSSSucceed)
                    {
                        logger.LogCriticalMessage("Error in prepareTRDSDataTableForDataUpdate. isPrepareTRDSSSucceed :" + isPrepareTRDSSSucceed.ToString());
                    }
                }
                catch (Exception ex)
                {
                    // An exception here, unlike a false result, aborts the whole call. It is
                    // rethrown here and again by the outermost catch, with no mail.
                    logger.LogCriticalMessage("Error in prepareTRDSDataTableForDataUpdate. -->" + ex.ToString());
                    throw;
                }

                // Step 2:- Get the schema of the tables mentioned in UDT
                try
                {
                    DB_PelroRioMarketDataImport clsDBEODImport = new DB_PelroRioMarketDataImport();
                    // Tables with each UDT's column layout and no rows, so
                    // DB_Update_InstrumentInfo receives tables of the right layout for templates
                    // that have no file in this run.
                    oDT_TRDSShortTech = clsDBEODImport.DB_GetUDTSchema(get_UDT_Name("TRDSS_SHORT_TECH"), DBN.CommonDBName);
                    oDT_TRDSIntrday = clsDBEODImport.DB_GetUDTSchema(get_UDT_Name("TRDSS_INTRADAY"), DBN.CommonDBName);
                    oDT_TRDSDivident = clsDBEODImport.DB_GetUDTSchema(get_UDT_Name("TRDSS_DIVIDENDS"), DBN.CommonDBName);
                    oDT_TRDSActualMultiEstim = clsDBEODImport.DB_GetUDTSchema(get_UDT_Name("TRDSS_ACTUAL_MULTI_ESTIM"), DBN.CommonDBName);
                    oDT_TRDSCompositie = clsDBEODImport.DB_GetUDTSchema(get_UDT_Name("TRDSS_COMPOSITE"), DBN.CommonDBName);
                }
                catch (Exception)
                {
                    throw;
                }

                try
                {
                    // These three checks return false with only a debug log. A DTO flagged isError
                    // is logged but still processed, so files that did download are imported.
                    if (objInstrumentFileDetails == null)
                    {
                        logger.LogDebugMessage("DownlodedMultiFileDetails_DTO is null");
                        return false;
                    }
                    else if (objInstrumentFileDetails.DownlodedFileDetails == null)
                    {
                        logger.LogDebugMessage("DownlodedFileDetails is null");
                        return false;
                    }
                    else if (objInstrumentFileDetails.DownlodedFileDetails.Length == 0)
                    {
                        logger.LogDebugMessage("Invalid value of object objInstrumentFileDetails.DownlodedFileDetails ");
                        return false;
                    }
                    else if (objInstrumentFileDetails.isError == true)
                    {
                        logger.LogDebugMessage("Error while downloading the files[objInstrumentFileDetails.isError = true], Check download file setup and logs. [objInstrumentFileDetails.errorText] :" + objInstrumentFileDetails.errorText);
                    }

                    for (int i = 0; i < objInstrumentFileDetails.DownlodedFileDetails.Length; i++)
                    {
                        // Null entries and entries without a template code are skipped one by one
                        // instead of failing the whole import.
                        if (objInstrumentFileDetails.DownlodedFileDetails[i] == null)
                        {
                            logger.LogDebugMessage("Invalid value of object objInstrumentFileDetails.DownlodedFileDetails[i]  -->[" + i + "]");
                            continue;
                        }
                        else if (string.IsNullOrEmpty(objInstrumentFileDetails.DownlodedFileDetails[i].templateCode))
                        {
                            logger.LogDebugMessage("Invalid value of object objInstrumentFileDetails.DownlodedFileDetails[i].templateCode  -->[" + i + "]");
                            continue;
                        }

                        // A separate dump per entry, so the log shows each template's download
                        // result before it is parsed.
                        StringBuilder sMsg = new StringBuilder();
                        sMsg.Append("---------------").Append(objInstrumentFileDetails.DownlodedFileDetails[i].templateCode).AppendLine("---------------");
                        sMsg.Append("templateCode :").AppendLine(objInstrumentFileDetails.DownlodedFileDetails[i].templateCode);
                        sMsg.Append("staleFileFound :").AppendLine(objInstrumentFileDetails.DownlodedFileDetails[i].staleFileFound.ToString());
                        sMsg.Append("lastModifiedTimestamp :").AppendLine(objInstrumentFileDetails.DownlodedFileDetails[i].lastModifiedTimestamp);
                        sMsg.Append("isFileDownloaded :").AppendLine(objInstrumentFileDetails.DownlodedFileDetails[i].isFileDownloaded.ToString());
                        sMsg.Append("errorMessage :").AppendLine(objInstrumentFileDetails.DownlodedFileDetails[i].errorMessage);
                        sMsg.Append("downloadedFileName :").AppendLine(objInstrumentFileDetails.DownlodedFileDetails[i].downloadedFileName);
                        sMsg.Append("archiveFileName :").AppendLine(objInstrumentFileDetails.DownlodedFileDetails[i].archiveFileName);
                        sMsg.Append("insertUpdateUDT :").AppendLine(get_UDT_Name(objInstrumentFileDetails.DownlodedFileDetails[i].templateCode));
                        logger.LogDebugMessage(sMsg.ToString());

                        DataTable dtEODRatesData = new DataTable("dtEODRatesData");
                        // An entry whose file was not downloaded is logged and skipped. Its slot
                        // keeps the empty schema table, or the data from an earlier entry with the
                        // same code.
                        if (objInstrumentFileDetails.DownlodedFileDetails[i].isFileDownloaded == true)
                        {
                            try
                            {
                                string sUDTName = get_UDT_Name(objInstrumentFileDetails.DownlodedFileDetails[i].templateCode);
                                DBN oDBN = DBN.CommonDBName;
                                logger.LogDebugMessage("Before ReadCSVFile_InstrumentInfo");
                                // Parsed against the UDT for this entry's template code. Codes
                                // outside get_UDT_Name's list, such as TRDSS_ACTUAL_ESTIM, get NA
                                // as the UDT name.
                                dtEODRatesData = pelroRio_FTP.ReadCSVFile(objInstrumentFileDetails.DownlodedFileDetails[i].downloadedFileName, sUDTName, oDBN, logger);
                                logger.LogDebugMessage("After ReadCSVFile_InstrumentInfo");

                                try
                                {
                                    // Mapping the UDT column names with DataTable
                                    string sColName = "";
                                    // Spaces in column names become underscores, as in the price
                                    // imports.
                                    for (int j = 0; j < dtEODRatesData.Columns.Count; j++)
                                    {
                                        sColName = dtEODRatesData.Columns[j].ToString();
                                        dtEODRatesData.Columns[j].ColumnName = sColName.Replace(" ", "_");
                                    }

                                    bool isInstrumentInfoUpdateCompleted = false;
                                    DB_PelroRioMarketDataImport clsDBEODImport = new DB_PelroRioMarketDataImport();
                                    string InsertUpdateStatus = "";

                                    // The parsed table replaces the slot for its template code,
                                    // matched on the upper-cased code. A code outside these five
                                    // changes no slot, yet DB_Update_InstrumentInfo is still
                                    // called with that code and the tables as they stand.
                                    switch (objInstrumentFileDetails.DownlodedFileDetails[i].templateCode.ToString().ToUpper())
                                    {
                                        case "TRDSS_SHORT_TECH":
                                            oDT_TRDSShortTech = dtEODRatesData;
                                            break;

                                        case "TRDSS_INTRADAY":
                                            oDT_TRDSIntrday = dtEODRatesData;
                                            break;

                                        case "TRDSS_DIVIDENDS":
                                            oDT_TRDSDivident = dtEODRatesData;
                                            break;

                                        case "TRDSS_ACTUAL_MULTI_ESTIM":
                                            oDT_TRDSActualMultiEstim = dtEODRatesData;
                                            break;

                                        case "TRDSS_COMPOSITE":
                                            oDT_TRDSCompositie = dtEODRatesData;
                                            break;
                                    }
                                    logger.LogDebugMessage("Before DB_Update_InstrumentInfo()");
                                    // All five tables go into every call, so a slot filled by an
                                    // earlier entry is passed again alongside the current one. The
                                    // current template code, the entity id as text, the user id
                                    // and the multi-entity feed flag go with them, and
                                    // InsertUpdateStatus comes back by reference for the log.
                                    isInstrumentInfoUpdateCompleted = clsDBEODImport.DB_Update_InstrumentInfo(oDT_TRDSShortTech, oDT_TRDSIntrday, oDT_TRDSDivident, oDT_TRDSActualMultiEstim, oDT_TRDSCompositie, oPelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN, logger, objInstrumentFileDetails.DownlodedFileDetails[i].templateCode.ToString(), EntityID.ToString(), UserID, ref InsertUpdateStatus);
                                    logger.LogDebugMessage("After DB_Update_InstrumentInfo()");

                                    // Success is logged and the file is optionally archived. A
                                    // false result is only logged at debug level, with no mail and
                                    // no effect on the return value.
                                    if (isInstrumentInfoUpdateCompleted == true)
                                    {
                                        logger.LogInformationMessage("Instrument info import successful.[" + objInstrumentFileDetails.DownlodedFileDetails[i].templateCode + "]");
                                        logger.LogInformationMessage("Info from DB Object:" + InsertUpdateStatus);

                                        // Move the generated file to archive
                                        logger.LogDebugMessage("Before MoveTo_ArchiveFile Instrument Info Import");
                                        logger.LogDebugMessage("EQC_ArchiveFile_TRDSIM_YN: " + oPelroRio_ConfigSettings.EQC_ArchiveFile_TRDSIM_YN_);
                                        // With EQC_ArchiveFile_TRDSIM_YN_ set to Y or YES, each
                                        // successfully imported file moves to its own archive
                                        // path, and files that failed stay where they are.
                                        if (oPelroRio_ConfigSettings.EQC_ArchiveFile_TRDSIM_YN_.Trim().ToUpper() == "YES" || oPelroRio_ConfigSettings.EQC_ArchiveFile_TRDSIM_YN_.Trim().ToUpper() == "Y")
                                        {
                                            pelroRio_FTP.MoveTo_ArchiveFile(objInstrumentFileDetails.DownlodedFileDetails[i].downloadedFileName, objInstrumentFileDetails.DownlodedFileDetails[i].archiveFileName, logger);
                                        }
                                        logger?.LogDebugMessage("After MoveTo_ArchiveFile Instrument Info Import");
                                    }
                                    else
                                    {
                                        logger.LogDebugMessage("Error while updating instrument info. isInstrumentInfoUpdateCompleted:" + isInstrumentInfoUpdateCompleted.ToString());
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An update or archive error for one file is logged, and the
                                    // loop moves on to the next entry.
                                    logger.LogDebugMessage("Error in InsertUpdateFunction :" + ex.ToString());
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A parse error for one file is logged and skipped. The earlier
                                // slots are left as they were, so later calls still pass them on.
                                logger.LogDebugMessage("Error in ReadCSVFile_InstrumentInfo :" + ex.ToString());
                                continue;
                            }
                        }
                        else
                        {
                            logger.LogDebugMessage("isFileDownloaded :" + objInstrumentFileDetails.DownlodedFileDetails[i].isFileDownloaded.ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions outside the per-file handlers land here and give false.
                    // Files imported before the failure stay imported.
                    logger.LogErrorMessage("File parsing resulted in an error." + ex.ToString());

                    return false;
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged, so preparation and schema failures reach the caller as their
                // original exceptions, not as PelroRioServiceException.
                throw;
            }

            logger?.LogInformationMessage("<END> readAndUpdateInstrumentInfoFromFile");
            logger?.LogInformationMessage("---------------------------------------------------------------------------------");

            // True even when every entry was skipped or failed, as long as the DTO passed the
            // initial checks.
            return true;
        }

        #endregion InstrumentInfoImport

        #region Share class

        /// <summary>
        /// Gets the UDT name for a template code.
        /// </summary>
        private string get_UDT_Name(string TemplateCode)
        {
            string UDTName = "NA";

            try
            {
                // Matching is on the upper-cased code, so fxprice_import and FXPRICE_IMPORT both
                // give udtAssetImportudtFXAssetImportTRDSS. A null code throws
                // NullReferenceException, which the catch rethrows.
                switch (TemplateCode.ToUpper())
                {
                    case "FXPRICE_IMPORT":
                        UDTName = "udtAssetImportudtFXAssetImportTRDSS";
                        break;

                    case "EQ_INTRADAY_PRICE_IMPORT":
                        UDTName = "udtEQ_TRDSS_IntradayPrice";
                        break;

                    case "PRICE_IMPORT":
                        UDTName = "udtAssetImport";
                        break;

                    case "TRDSS_SHORT_TECH":
                        UDTName = "UDT_TRDSS_SHORT_TECH";
                        break;

                    case "TRDSS_INTRADAY":
                        UDTName = "UDT_TRDSS_INTRADAY";
                        break;

                    case "TRDSS_DIVIDENDS":
                        UDTName = "UDT_TRDSS_DIVIDENDS";
                        break;

                    case "TRDSS_ACTUAL_MULTI_ESTIM":
                        UDTName = "UDT_TRDSS_ACTUAL_MULTI_ESTIM";
                        break;

                    case "TRDSS_COMPOSITE":
                        UDTName = "UDT_TRDSS_COMPOSITE";
                        break;

                    // Any other code, including TRDSS_ACTUAL_ESTIM and TRDSS_FUTURE_ESTIM, gives
                    // NA, and callers pass it on without checking.
                    default:
                        UDTName = "NA";
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return UDTName;
        }

        /// <summary>
        /// Gets the skip-FTP-download setting for the template code from the config settings.
        /// </summary>
        private string get_FTPSkipDownloadConfigValue(string TemplateCode, PelroRio_ConfigSettings oCFG)
        {
            string RetValue = "NA";

            try
            {
                // Matches on the upper-cased code like get_UDT_Name and throws on null. Every
                // branch assigns RetValue, so the initial NA is never returned.
                switch (TemplateCode.ToUpper())
                {
                    case "FXPRICE_IMPORT":
                        RetValue = oCFG.EQC_SKIPFTPFILEDOWNLOAD_FXRTIM_YN;
                        break;

                    case "EQ_INTRADAY_PRICE_IMPORT":
                        RetValue = oCFG.EQC_SKIPFTPFILEDOWNLOAD_EQTRDS_YN;
                        break;

                    case "PRICE_IMPORT":
                        RetValue = oCFG.EQC_SKIPFTPFILEDOWNLOAD_RTIMPT_YN;
                        break;

                    // Seven TRDSS codes, two more than get_UDT_Name knows, share the single
                    // instrument-info flag.
                    case "TRDSS_SHORT_TECH":
                    case "TRDSS_INTRADAY":
                    case "TRDSS_DIVIDENDS":
                    case "TRDSS_ACTUAL_MULTI_ESTIM":
                    case "TRDSS_COMPOSITE":
                    case "TRDSS_ACTUAL_ESTIM":
                    case "TRDSS_FUTURE_ESTIM":
                        RetValue = oCFG.EQC_SKIPFTPFILEDOWNLOAD_TRDSIM_YN;
                        break;

                    // Codes that are not listed get NO instead of a configured value.
                    default:
                        RetValue = "NO";
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return RetValue;
        }

        /// <summary>
        /// Resolves one setting from the table returned by DB_getConfigurationSettings. A SYSTEM
        /// row comes first, then an ENTITY row for the given entity, then the first ENTITY row's
        /// default, then the caller's default. Any exception, such as a missing column, also yields
        /// defaultValue.
        /// </summary>
        private string getConfigValue(DataTable _DTCFG, string ConfigName, string defaultValue, string EntityID)
        {
            {
                try
                {
                    string drString;
                    string drString2;

                    // DataTable.Select compares strings case-insensitively unless the table's
                    // CaseSensitive is set, so a stored name in any letter case is found.
                    drString = "Setting_Name='" + ConfigName + "' AND SETTING_LEVEL='SYSTEM'";
                    drString2 = "Setting_Name='" + ConfigName + "' AND SETTING_LEVEL=";
                    drString2 += "'ENTITY'";
                    DataRow[] drArray = _DTCFG.Select(drString);

                    // A SYSTEM-level row wins outright and its DEFAULT_VALUE is returned; the
                    // entity id plays no part.
                    if (drArray.Length != 0)
                    {
                        // ToString turns a database null into an empty string, so this never
                        // returns null.
                        return drArray[0]["DEFAULT_VALUE"].ToString();
                    }
                    else
                    {
                        DataRow[] entDrarray = _DTCFG.Select(drString2);

                        if (entDrarray.Length != 0)
                        {
                            // Entity ids are compared as text, so a row holding 2 matches EntityID
                            // "2" but not "02". Example: with ENTITY rows for entities 1 and 2,
                            // EntityID "2" returns row 2's CONFIG_VALUE. With EntityID "3" neither
                            // row matches, and the loop falls through to the first row's
                            // DEFAULT_VALUE.
                            for (int i = 0; i < entDrarray.Length; i++)
                            {
                                if (entDrarray[i]["ENTITY_ID"].ToString() == EntityID)
                                {
                                    return entDrarray[i]["CONFIG_VALUE"].ToString();
                                }
                            }
                            return entDrarray[0]["DEFAULT_VALUE"].ToString();
                        }
                        else
                        {
                            // With no row of either level, the hard-coded default from
                            // getConfigSettings applies.
                            return defaultValue;
                        }
                    }
                }
                catch (Exception)
                {
                    return defaultValue;
                }
            }
        }

        /// <summary>
        /// Loads the configuration rows for configName and the entity, then copies each known
        /// setting into a new PelroRio_ConfigSettings, which the download and read steps take as
        /// input. On any error it logs and returns the object as filled so far; properties set
        /// before the failure keep their values.
        /// </summary>
        public PelroRio_ConfigSettings getConfigSettings(string configName, string EntityID, string UserID)
        {
            logger = InitializeLogger("MKDTIMP", UserID);

            DataTable dtConfigSettings = new DataTable();
            // Created before the try block so that a partly filled object is returned even when
            // the database call throws.
            PelroRio_ConfigSettings pelroRio_ConfigSettings = new PelroRio_ConfigSettings();

            try
            {
                logger?.LogInformationMessage("<START> getConfigSettings");

                DB_PelroRioMarketDataImport db_PelroRioMarketDataImport = new DB_PelroRioMarketDataImport();
                logger.LogDebugMessage("Before DB_getConfigurationSettings()");

                // One query feeds all the getConfigValue lookups below.
                dtConfigSettings = db_PelroRioMarketDataImport.DB_getConfigurationSettings(configName, EntityID);

                logger.LogDebugMessage("After DB_getConfigurationSettings()");

                // Skip-download flags default to N. get_FTPSkipDownloadConfigValue picks one of
                // them by template code for the FTP handler.
                pelroRio_ConfigSettings.EQC_SKIPFTPFILEDOWNLOAD_EQTRDS_YN = getConfigValue(dtConfigSettings, "EQC_SKIPFTPFILEDOWNLOAD_EQTRDS_YN", "N", EntityID);
                pelroRio_ConfigSettings.EQC_SKIPFTPFILEDOWNLOAD_FXRTIM_YN = getConfigValue(dtConfigSettings, "EQC_SKIPFTPFILEDOWNLOAD_FXRTIM_YN", "N", EntityID);
                pelroRio_ConfigSettings.EQC_SKIPFTPFILEDOWNLOAD_RTIMPT_YN = getConfigValue(dtConfigSettings, "EQC_SKIPFTPFILEDOWNLOAD_RTIMPT_YN", "N", EntityID);
                pelroRio_ConfigSettings.EQC_SKIPFTPFILEDOWNLOAD_TRDSIM_YN = getConfigValue(dtConfigSettings, "EQC_SKIPFTPFILEDOWNLOAD_TRDSIM_YN", "N", EntityID);

                // An empty default is returned as an empty string, never null, because
                // getConfigValue passes it through unchanged.
                pelroRio_ConfigSettings.PELRORIO_INTERNAL_SUPPORT_EMAIL_ID = getConfigValue(dtConfigSettings, "PelroRio_Internal_Support_Email_Id", "", EntityID);

                pelroRio_ConfigSettings.SENDMAILALERT_YN = getConfigValue(dtConfigSettings, "sendMailAlert_YN", "NO", EntityID);

                // The default 1440 minutes is 24 hours.
                pelroRio_ConfigSettings.SHAREFILESTALELIMITCHECKINMINUTES = getConfigValue(dtConfigSettings, "ShareFileStaleLimitCheckInMinutes", "1440", EntityID);

                pelroRio_ConfigSettings.SMTP_ENABLE_SSL = getConfigValue(dtConfigSettings, "SMTP_Enable_SSL", "YES", EntityID);

                // The SMTP values travel inside this object to PelroRio_MailUtility, which each
                // import creates with the settings object. User and password default to empty.
                pelroRio_ConfigSettings.SMTP_MAIL_PASSWORD = getConfigValue(dtConfigSettings, "SMTP_Mail_Password", "", EntityID);
                pelroRio_ConfigSettings.SMTP_MAIL_PORT = getConfigValue(dtConfigSettings, "SMTP_Mail_Port", "587", EntityID);
                pelroRio_ConfigSettings.SMTP_MAIL_SERVER = getConfigValue(dtConfigSettings, "SMTP_Mail_Server", "smtp.gmail.com", EntityID);
                pelroRio_ConfigSettings.SMTP_MAIL_USER = getConfigValue(dtConfigSettings, "SMTP_Mail_User", "", EntityID);

                // Passed unchanged to DB_Update_InstrumentInfo.
                pelroRio_ConfigSettings.EQC_MultiEntityMarketDataFeed_YN = getConfigValue(dtConfigSettings, "EQC_MultiEntityMarketDataFeed_YN", "N", EntityID);

                // The archive flags go into the properties ending in an underscore, which the read
                // steps test for Y or YES. With the default N no file is archived, and since
                // getConfigValue never returns null here, the Trim calls on them do not meet a
                // null.
                pelroRio_ConfigSettings.EQC_ArchiveFile_EQTRDS_YN_ = getConfigValue(dtConfigSettings, "EQC_ArchiveFile_EQTRDS_YN", "N", EntityID);
                pelroRio_ConfigSettings.EQC_ArchiveFile_RTIMPT_YN_ = getConfigValue(dtConfigSettings, "EQC_ArchiveFile_RTIMPT_YN", "N", EntityID);
                pelroRio_ConfigSettings.EQC_ArchiveFile_TRDSIM_YN_ = getConfigValue(dtConfigSettings, "EQC_ArchiveFile_TRDSIM_YN", "N", EntityID);
                pelroRio_ConfigSettings.EQC_ArchiveFile_FXRTIM_YN_ = getConfigValue(dtConfigSettings, "EQC_ArchiveFile_FXRTIM_YN", "N", EntityID);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogCriticalMessage("Error in getConfigSettings " + ex.ToString());
                }
            }
            if (logger != null)
            {
                logger.LogInformationMessage("<END> getConfigSettings");
            }
            return pelroRio_ConfigSettings;
        }

        /// <summary>
        /// Reads a stored company description for an underlying code from the database. It returns
        /// the first row's COMPANY_DESCRIPTION, or an empty string when there is no row or any
        /// error occurs, and errors are only logged. Unlike saveCompanyDescription, it makes no
        /// remote call.
        /// </summary>
        public string getCompanyDescription(string UnderlyingCode, int EntityID)
        {
            // Logged under RKDAPI as user SYSTEM, because this method receives no user id.
            logger = InitializeLogger("RKDAPI", "SYSTEM");
            logger?.LogInformationMessage("<START> getCompanyDescription");
            string retCompanyDescr = string.Empty;

            try
            {
                DataTable dtCompanyDesc = new DataTable();

                logger.LogDebugMessage("Before DB_getCompanyDescription()");
                var oObjDB = new DB_PelroRioMarketDataImport();
                dtCompanyDesc = oObjDB.DB_getCompanyDescription(UnderlyingCode, EntityID);
                logger.LogDebugMessage("After DB_getCompanyDescription()");

                if (dtCompanyDesc != null && dtCompanyDesc.Rows.Count > 0)
                {
                    // Only the first row is used, whatever number of rows the query returns.
                    retCompanyDescr = dtCompanyDesc.Rows[0]["COMPANY_DESCRIPTION"].ToString();
                }

                // The same empty string is returned whether the row was missing, the value was
                // blank or the lookup failed.
                if (retCompanyDescr == null || retCompanyDescr.Trim() == "")
                {
                    logger.LogDebugMessage("companyDescription not found in database");
                }
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogCriticalMessage("Error in getCompanyDescription " + ex.ToString());
                }
            }
            if (logger != null)
            {
                logger.LogInformationMessage("<END> getCompanyDescription");
            }
            return retCompanyDescr;
        }

        /// <summary>
        /// Fetches a company description from the remote API and, when it is non-empty, saves it
        /// through DB_UpdateShareInfo as a one-row udtShareInfo table keyed by the underlying code.
        /// It returns the fetched text whether or not the save worked, and an empty string when
        /// fetching fails.
        /// </summary>
        public string saveCompanyDescription(string UnderlyingCode, int EntityID)
        {
            logger = InitializeLogger("RKDAPI", "SYSTEM");
            logger?.LogInformationMessage("<START> saveCompanyDescription");
            string retstatus = string.Empty;
            string paramErrorMessage = string.Empty;
            string strInsertUpdateStatus = string.Empty;
            string strRetCompanyDescr = string.Empty;

            try
            {
                // Get Company Description
                strRetCompanyDescr = getCompanyDescriptionFromAPI(UnderlyingCode, EntityID.ToString(), logger) ;
                if (strRetCompanyDescr != null && strRetCompanyDescr != "")
                {
                    DB_PelroRioMarketDataImport clsDBEODImport = new DB_PelroRioMarketDataImport();
                    DataTable oDT_UDTShareInfo = new DataTable();
                    oDT_UDTShareInfo = clsDBEODImport.DB_GetUDTSchema("udtShareInfo", DBN.CommonDBName);
                    // Rows.Add() with no values appends one row with column defaults, and the
                    // three fields are then set. Exchange_Code is always empty here.
                    oDT_UDTShareInfo.Rows.Add();
                    oDT_UDTShareInfo.Rows[0]["RIC"] = UnderlyingCode;
                    oDT_UDTShareInfo.Rows[0]["Exchange_Code"] = "";
                    oDT_UDTShareInfo.Rows[0]["ShareInfo"] = strRetCompanyDescr;

                    logger.LogDebugMessage("Before DB_UpdateShareInfo()");
                    // Status and error text come back by reference but are not examined, so a
                    // failed save still returns the description.
                    clsDBEODImport.DB_UpdateShareInfo(oDT_UDTShareInfo, ref retstatus, ref paramErrorMessage, ref strInsertUpdateStatus);
                    logger.LogDebugMessage("After DB_UpdateShareInfo()");
                }
                else
                {
                    logger.LogDebugMessage("Company description is null");
                }
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogCriticalMessage("Error in saveCompanyDescription " + ex.ToString());
                }
            }
            if (logger != null)
            {
                logger.LogInformationMessage("<END> saveCompanyDescription");
            }
            return strRetCompanyDescr;
        }

        /// <summary>
        /// Gets a session token and application id from getRKDSessionToken, then asks rkdAPI for
        /// the description. Any exception is logged through the logger parameter, which shadows the
        /// field, and turns into an empty string.
        /// </summary>
        private string getCompanyDescriptionFromAPI(string UnderlyingCode, string EntityID, Logger logger)
        {
            string retCompanyDescr = string.Empty;
            try
            {
                string retTRSessionToken = string.Empty;
                string retAppID = string.Empty;
                // Even an empty token from a failed lookup is passed on to rkdAPI.
                retTRSessionToken = getRKDSessionToken(EntityID, ref retAppID, logger);

                PelroRio.Services.Classes.rkdAPI oRKD = new PelroRio.Services.Classes.rkdAPI();
                retCompanyDescr = oRKD.getCompanyDescriptionFromAPI(UnderlyingCode, retTRSessionToken, retAppID, EntityID, logger);
            }
            catch (Exception ex)
            {
                if (logger != null)
                {
                    logger.LogCriticalMessage("Error in getCompanyDescriptionFromAPI " + ex.ToString());
                }
            }
            return retCompanyDescr;
        }

        /// <summary>
        /// Returns a session token for the entity. It reuses the token stored in the database while
        /// that token is younger than the configured expiry; otherwise it authenticates afresh and
        /// saves the new token. The first part of the credential string is returned through
        /// applicationID. Every exception is logged and swallowed, so the caller gets whatever
        /// token value had been set by then, possibly empty.
        /// </summary>
        private string getRKDSessionToken(string EntityID, ref string applicationID, Logger logger)
        {
            string strTRSessionToken = string.Empty;
            string strTRUpdAt = string.Empty;
            DataTable oDT = new DataTable("dttokendetails");
            try
            {
                logger.LogDebugMessage("----------------Start getTRSessionToken-----------------");
                logger.LogDebugMessage("checking if RKD session taken present in database");

                var oObjDB = new DB_PelroRioMarketDataImport();
                var objTR = new PelroRio.Services.Classes.rkdAPI();

                string RKD_CREDSTR;
                string[] TR_Credentials;
                string PDS2TR_SERVER = string.Empty;

                // int.Parse throws on a non-numeric EntityID, which the catch at the end turns
                // into an empty token.
                RKD_CREDSTR = objTR.getTRCredentialsFromINTMAP(int.Parse(EntityID), ref PDS2TR_SERVER, logger);
                // The credential string must split on colons into more than two parts: a:b:c
                // passes, while a:b is rejected. The exception thrown in that case is caught by
                // this method's own catch, so the method returns an empty token and leaves
                // applicationID unchanged.
                if (RKD_CREDSTR.Split(':').Length > 2)
                {
                    TR_Credentials = RKD_CREDSTR.Split(':');
                }
                else
                {
                    logger.LogCriticalMessage("Invalid TR Credentials, [UserID:Password]");
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(new Exception("Invalid TR Credentials, [UserID:Password]"));
                }
                // Set before the database lookup, so applicationID is filled even if a later step
                // fails.
                applicationID = TR_Credentials[0].ToString();

                logger.LogDebugMessage("Before DB_GetTRSessionToken");
                // The stored token is looked up by the first credential part, an empty second key
                // and the entity id; the same key is used when saving.
                oDT = oObjDB.DB_GetTRSessionToken(TR_Credentials[0].ToString(), "", EntityID);
                logger.LogDebugMessage("After DB_GetTRSessionToken");

                if (oDT.Rows.Count > 0)
                {
                    // The stored token is taken before the expiry check. If anything below fails,
                    // such as an unparsable TRSTS_UpdatedAt or a failed re-authentication, this
                    // stored token is what the method returns.
                    strTRSessionToken = oDT.Rows[0]["TRSTS_SessionToken"].ToString();
                    strTRUpdAt = oDT.Rows[0]["TRSTS_UpdatedAt"].ToString();
                    logger.LogDebugMessage("Session token received from Databse");

                    // Expiry in minutes from the entity config, 50 when unset. short.Parse throws
                    // on a non-numeric value or one above 32767, ending in the catch.
                    string sRKDSessionExpiryInMins = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EQC_RKDSessionExpiryInMins", int.Parse(EntityID), "");
                    if (sRKDSessionExpiryInMins == "")
                    {
                        sRKDSessionExpiryInMins = "50";
                    }

                    // TRSTS_UpdatedAt is parsed by Convert.ToDateTime under the current culture
                    // and compared with local DateAndTime.Now. A token stored at 10:00 with a
                    // 50-minute expiry is reused until 10:50 and refreshed from 10:51 on.
                    logger.LogDebugMessage("1:" + Convert.ToDateTime(strTRUpdAt).AddMinutes(short.Parse(sRKDSessionExpiryInMins)).ToString() + ",2:" + DateAndTime.Now.ToString());
                    // Check if session has expired
                    if (Convert.ToDateTime(strTRUpdAt).AddMinutes(short.Parse(sRKDSessionExpiryInMins)) < DateAndTime.Now)
                    {
                        // An expired token is replaced by a fresh authentication and written back
                        // under the same key, overwriting the stored one.
                        logger.LogDebugMessage("Session token expired. [EQC_RKDSessionExpiryInMins]");
                        logger.LogDebugMessage("Calling TR Auth method");
                        strTRSessionToken = objTR.getReutersAuthentication(EntityID, logger);
                        logger.LogDebugMessage("Session token received from TR");
                        logger.LogDebugMessage("Session token-->[hidden]");

                        logger.LogDebugMessage("Saving TR token to database");
                        // The save happens after the new token is in strTRSessionToken, so a
                        // failed save still returns the new token.
                        oObjDB.DB_SetTRSessionToken(TR_Credentials[0].ToString(), "", EntityID, strTRSessionToken);
                        logger.LogDebugMessage("After Saving TR token to database");
                    }

                    logger.LogDebugMessage("Session token-->[hidden]");
                }
                else
                {
                    // No stored token: authenticate, then save the token so later calls within the
                    // expiry window reuse it.
                    logger.LogDebugMessage("Session not present in datatbase");
                    logger.LogDebugMessage("Calling TR Auth method");
                    strTRSessionToken = objTR.getReutersAuthentication(EntityID, logger);
                    logger.LogDebugMessage("Session token received from TR");
                    logger.LogDebugMessage("Session token-->[hidden]");

                    logger.LogDebugMessage("Saving TR token to database");

                    // Same key as the lookup, so the next call finds this row and measures its age
                    // from TRSTS_UpdatedAt.
                    oObjDB.DB_SetTRSessionToken(TR_Credentials[0].ToString(), "", EntityID, strTRSessionToken);
                    logger.LogDebugMessage("After Saving TR token to database");
                }
            }
            catch (Exception ex)
            {
                // Because the error is swallowed, failures in credentials, lookup or
                // authentication reach callers only as an empty or stored token.
                logger.LogCriticalMessage("error in  getTRSessionToken-->" + ex.ToString());
            }
            return strTRSessionToken;
        }

        #endregion Share class
    }
}
