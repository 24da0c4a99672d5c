/*
 * Imports four kinds of semicolon-delimited market data (FX spot, equity spot, liquidity and
 * volatility), each through one public method. Each method resolves its SFTP and folder settings
 * from the request's template, opens a log and downloads a file. It reads the file into lines
 * split on '\n', copies it to an archive folder, hands the lines to its own private parser and
 * passes the rows to the shared database object. The spot imports use DownloadLatestFile and
 * archive under the remote file name. Liquidity and volatility use DownloadFile, require exactly
 * one file back and archive under a locally formatted name. The download, file-exists, null-parse
 * and save checks each return false early, while exceptions are logged when a logger exists and
 * rethrown inside PelroRioServiceException.
 */
using System;

using System.Collections.Generic;
using System.Linq;
using System.IO;

using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.SDFTyphoon;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.INTMap;

namespace PelroRio.Services.SDFTyphoon
{
    /// <summary>
    /// WCF service that pulls one market data file per call from the secure file server, archives
    /// it, parses its semicolon-separated lines and saves the rows. Every import returns false for
    /// failures it handles itself and throws PelroRioServiceException for anything unexpected.
    /// </summary>
    public class SDFTyphoon : ISDFTyphoon
    {
        /// <summary>
        /// Database object shared by every import on this instance; each import ends by handing its
        /// parsed rows to one of its Save methods, and that boolean becomes the import's return
        /// value.
        /// </summary>
        DB_SDF_Typhoon obj = null;

        /// <summary>
        /// Assigns the database object once; nothing in this class reassigns it, so every import
        /// can call its Save methods directly.
        /// </summary>
        public SDFTyphoon()
        {
            obj = new DB_SDF_Typhoon();
        }

        /// <summary>
        /// Imports the FX spot file. The request's template code, the user's home entity, product
        /// code and event code select the SFTP settings, and AuditActionBy becomes the log user.
        /// Returns true only when the save succeeds.
        /// </summary>
        public bool ImportFXSpotData(SDFTyphoonRequest FXSpotRequest)
        {
            // Declared before the try so the catch can log with it; it stays null if building the
            // template details throws, which is why every log call checks for null.
            InterfaceLogger _InterfaceLogger = null;
            PelroRioSecuredFTPTemplateDetails _SFTP = null;
            bool ImportStatus = false;

            try
            {
                // Supplies server, credentials, keys, folders, file-name templates, archive
                // folder, log folder and the debug flag; a request without AuditInfo throws here
                // before any logger exists, so that failure reaches the catch unlogged.
                _SFTP = new PelroRioSecuredFTPTemplateDetails(FXSpotRequest.TemplateCode,
                                                           FXSpotRequest.AuditInfo.AuditUserHomeEntityID,
                                                           FXSpotRequest.ProductCode,
                                                           FXSpotRequest.EventCode);

                // GetLogger swaps a blank or missing log folder for the INI value, and the
                // template's debug flag forces debug-level output.
                _InterfaceLogger = GetLogger(FXSpotRequest.AuditInfo.AuditActionBy,
                                            "SDF_FXSpot",
                                            "SOLAR",
                                            _SFTP.LogFilePath,
                                            _SFTP.EnableDebugLog);

                if (_InterfaceLogger != null) _InterfaceLogger.WriteMethodBeginDebugSymbol();
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon FX Spot :: Begin Import");

                string ArchivePath;
                string localFilePath;
                string remoteFileName;
                string responseMessage;
                // FTPTargetFileName is a composite format string filled with the current time, and
                // only the text before its first dot is passed on, so a template such as
                // FXSPOT.csv yields FXSPOT. The helper returns the local path and reports the
                // remote name through remoteFileName, which later names the archive copy.
                localFilePath = SFTPHelper.DownloadLatestFile(_SFTP.FTPServerName,
                                                            Convert.ToInt32(_SFTP.PortNo),
                                                            _SFTP.FTPUserName,
                                                            _SFTP.FTPUserPassword,
                                                            _SFTP.HostKey,
                                                            _SFTP.PrivateKeyFilePath,
                                                            _SFTP.FTPTargetFolder,
                                                            String.Format(_SFTP.FTPTargetFileName, DateTime.Now).Split('.')[0],
                                                            _SFTP.LocalFolderName,
                                                            out remoteFileName,
                                                            _InterfaceLogger,
                                                            out responseMessage);

                // A non-empty responseMessage counts as failure even when a path came back. The
                // first log line appears only for a null path; an empty path gets just the generic
                // download-failure line with the helper's message appended.
                if (localFilePath == null || localFilePath.Length <= 0 || !string.IsNullOrEmpty(responseMessage))
                {
                    if (_InterfaceLogger != null && localFilePath == null) _InterfaceLogger.LogErrorMessage("SDF Typhoon FX Spot :: Downloaded file is empty");
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF Typhoon FX Spot :: Failed to download the file from SFTP site. " + responseMessage);

                    return ImportStatus;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon FX Spot :: Begin read file");
                var FilePath = localFilePath;
                // Checks the path the helper reported; if it is not on disk the import returns
                // false before anything is archived or parsed.
                if (!File.Exists(FilePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon FX Spot :: {FilePath} does not exists in the downloaded path ");
                    return ImportStatus;
                }

                string[] lineArray = null;
                // Splitting only on '\n' leaves a trailing '\r' on each line of a CRLF file; the
                // parser strips it from the last field and treats a lone '\r' as blank. A file
                // ending in a newline also yields one final empty entry.
                using (StreamReader reader = new StreamReader(FilePath))
                {
                    lineArray = reader.ReadToEnd().Split('\n');
                }
                // String.Split always returns at least one element, so an empty file arrives as a
                // single empty string and passes this check; the parser then sees only a header
                // and returns an empty list.
                if (lineArray == null || lineArray.Length == 0)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon FX Spot :: {FilePath} file is empty ");
                    return ImportStatus;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon FX Spot :: End read file");

                //===================File Archive=============
                ArchivePath = Path.Combine(_SFTP.ArchiveFilePath, "Archived_" + remoteFileName);

                // The archive copy is named Archived_ plus the remote file name inside the
                // template's archive folder. Archiving runs before parsing, so a file that later
                // fails to parse or save is still archived.
                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Typhoon FX Spot :: Begin archive the file [{0}] to [{1}]", FilePath, ArchivePath));
                // File.Copy is called without overwrite, so an existing archive is only logged as
                // an error and the import continues with the downloaded file.
                if (File.Exists(ArchivePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon FX Spot :: {ArchivePath} already exists in archive path ");
                }
                else
                {
                    File.Copy(FilePath, ArchivePath);
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Typhoon FX Spot :: End archive the file [{0}] to [{1}]", FilePath, ArchivePath));

                List<SDFFXSpotRecordImport> SDFFXSpotData = new List<SDFFXSpotRecordImport>();
                string responseMsg = String.Empty;
                // The parser returns null only for null or zero-length input. A count mismatch
                // still returns the parsed rows with a non-empty responseMsg, which is logged as
                // information and does not stop the save.
                SDFFXSpotData = parseSDFFXSpotFile(lineArray, out responseMsg, _InterfaceLogger);
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon FX Spot :: " + responseMsg);

                if (SDFFXSpotData == null)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon FX Spot :: {FilePath} file parsing failes. Error :- {responseMsg}");
                    return ImportStatus;
                }

                // The rows, possibly an empty list, go to the database object; a false result is
                // logged and returned as the method's result.
                ImportStatus = obj.SaveFXSpotData(SDFFXSpotData, _InterfaceLogger);
                if (!ImportStatus)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF Typhoon FX Spot :: Failed to save the SDF FX Spot data.");
                    return false;
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon FX Spot :: End Import");

                return ImportStatus;
            }
            catch (Exception ex)
            {
                // ex.ToString() logs type, message and stack trace. A PelroRioServiceException
                // thrown by the parser is caught here as well, logged a second time and passed
                // into a new PelroRioServiceException.
                if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage(string.Format("SDF Typhoon FX Spot :: Exception occurred in ImportFXSpotData. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFTyphoonFXSpot");
            }
        }

        /// <summary>
        /// Turns FX spot lines into records of pair, RIC and value. The first line is a header,
        /// blank lines are skipped and counted out, and a line is kept only with exactly three
        /// semicolon fields, a non-blank first field and a third field that double.TryParse accepts
        /// under the current culture.
        /// </summary>
        private List<SDFFXSpotRecordImport> parseSDFFXSpotFile(string[] data, out string responseMessage, InterfaceLogger oLogger)
        {
            List<SDFFXSpotRecordImport> SDFSPOTData = new List<SDFFXSpotRecordImport>();

            try
            {
                if (data == null)
                {
                    responseMessage = "data parameter should not be null!";
                    return null;
                }
                if (data.Length == 0)
                {
                    responseMessage = "data parameter should not be empty!";
                    return null;
                }

                /*========================Get count of non empty lines===============*/
                int iNoOfValidLines = data.Length;
                /*======================================================================*/
                foreach (string FileRecord in data)
                {
                    // Compares by text, not by position: any later line equal to the first line is
                    // skipped too, and unlike a blank line it is not subtracted from
                    // iNoOfValidLines, so it surfaces as a discrepancy.
                    if (data[0] == FileRecord)
                    {
                        /*=================Exclude header record=======================*/
                        continue;
                    }
                    // Trim reduces the lone '\r' of a CRLF blank line and the empty entry after a
                    // final newline to empty, so both count as blank; each blank lowers the
                    // expected count by one.
                    if (string.IsNullOrEmpty(FileRecord.Trim()))
                    {
                        iNoOfValidLines--;
                        continue;
                        /*=================Empty lines will be skipped=======================*/
                    }
                    // The split has no quoting rules, so a semicolon inside a field adds a field
                    // and the line fails the three-field check.
                    string[] lineArray = FileRecord.Split(';');
                    /*-----------------Validate formatted record entries---------------------*/
                    if (lineArray.Length != 3)
                    {
                        // Lines with the wrong field count are logged at debug level and skipped;
                        // they stay in iNoOfValidLines and so cause the discrepancy message.
                        if (oLogger != null) oLogger.LogDebugMessage("SDF Typhoon FX Spot :: Invalid record input - " + FileRecord);
                        continue;
                        /*=================Invalid record type will be skipped=======================*/
                    }
                    else if (lineArray.Length == 3)
                    {
                        double dblValue;
                        // The numeric check runs after trailing CR and LF are removed; the parsed
                        // number is discarded and the value is stored as text. Example:
                        // 'AAA;BBB;1.25\r' passes and stores 1.25, while 'AAA;BBB;' fails and is
                        // skipped.
                        if (lineArray[0].Trim() == string.Empty || !double.TryParse(lineArray[2].TrimEnd(new[] { '\r', '\n' }), out dblValue))
                        {
                            if (oLogger != null) oLogger.LogDebugMessage("SDF Typhoon FX Spot :: Murex code / Value is blank. Skipping the record for - " + lineArray[0].Trim());
                            continue;
                        }
                        SDFFXSpotRecordImport record = new SDFFXSpotRecordImport();
                        // Pair and Ric are stored exactly as split, without trimming, so
                        // surrounding spaces reach the saved rows.
                        record.Pair = lineArray[0];
                        record.Ric = lineArray[1];
                        record.Value = lineArray[2].TrimEnd('\r', '\n');
                        SDFSPOTData.Add(record);
                    }
                    /*-----------------Validate formatted record entries---------------------*/
                    continue;
                    /*----------------Parse each Case/Detail Entries-----------------------*/
                }
                /*------------------Parse each file lines-----------------------------*/
                if (iNoOfValidLines != SDFSPOTData.Count + 1)
                {
                    // iNoOfValidLines is all entries minus blanks, so a clean file gives parsed
                    // rows plus one for the header. Example: 'H', 'A;R;1.2', 'B;R;x', '' are 4
                    // entries with one blank, expected 3, parsed 1, so the message reports 3 lines
                    // (entries minus header, blanks included) and 1 record.
                    responseMessage = "Parsing discrepancy found. Lines read from file = " + (data.Length - 1) + ". Parsed record count = " + SDFSPOTData.Count;
                    /*=================Reponse message into Service=======================*/
                }
                else
                {
                    // An empty message means every non-blank, non-header line became a record; the
                    // caller logs the message either way.
                    responseMessage = string.Empty;
                }
                return SDFSPOTData;

            }
            catch (Exception ex)
            {
                // The exception is logged with the caller's logger and passed on inside a
                // PelroRioServiceException, which the import method catches and wraps again.
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("SDF Typhoon FX Spot :: Exception occurred in parseSDFFXSpotFile. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFFXSpot");
            }
        }

        /// <summary>
        /// Imports the equity spot file with the same steps and early-false checks as the FX spot
        /// import, using its own log mode, parseSDFEquitySpotFile and SaveEquitySpotData.
        /// </summary>
        public bool ImportEquitySpotData(SDFTyphoonRequest EquitySpotRequest)
        {
            InterfaceLogger _InterfaceLogger = null;
            PelroRioSecuredFTPTemplateDetails _SFTP = null;
            bool ImportStatus = false;

            try
            {
                _SFTP = new PelroRioSecuredFTPTemplateDetails(EquitySpotRequest.TemplateCode,
                                                          EquitySpotRequest.AuditInfo.AuditUserHomeEntityID,
                                                           EquitySpotRequest.ProductCode,
                                                           EquitySpotRequest.EventCode);

                _InterfaceLogger = GetLogger(EquitySpotRequest.AuditInfo.AuditActionBy,
                                            "SDF_EquitySpot",
                                            "SOLAR",
                                            _SFTP.LogFilePath,
                                            _SFTP.EnableDebugLog);

                if (_InterfaceLogger != null) _InterfaceLogger.WriteMethodBeginDebugSymbol();
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Equity Spot :: Begin Import");

                string ArchivePath;
                string localFilePath;
                string remoteFileName;
                string responseMessage;
                // As with FX spot, the formatted template is cut at its first dot before the call,
                // and the remoteFileName reported back names the archive copy.
                localFilePath = SFTPHelper.DownloadLatestFile(_SFTP.FTPServerName,
                                                          Convert.ToInt32(_SFTP.PortNo),
                                                          _SFTP.FTPUserName,
                                                          _SFTP.FTPUserPassword,
                                                          _SFTP.HostKey,
                                                          _SFTP.PrivateKeyFilePath,
                                                          _SFTP.FTPTargetFolder,
                                                          String.Format(_SFTP.FTPTargetFileName, DateTime.Now).Split('.')[0],
                                                          _SFTP.LocalFolderName,
                                                          out remoteFileName,
                                                          _InterfaceLogger,
                                                          out responseMessage);

                // Any helper message, a null path or an empty path ends the import with false
                // before the file is read.
                if (localFilePath == null || localFilePath.Length <= 0 || !string.IsNullOrEmpty(responseMessage))
                {
                    if (_InterfaceLogger != null && localFilePath == null) _InterfaceLogger.LogErrorMessage("SDF Typhoon Equity Spot :: Downloaded file is empty");
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF Typhoon Equity Spot :: Failed to download the file from SFTP site. " + responseMessage);

                    return ImportStatus;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Equity Spot :: Begin read file");
                var FilePath = localFilePath;
                if (!File.Exists(FilePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon Equity Spot :: {FilePath} does not exists in the downloaded path ");
                    return ImportStatus;
                }

                string[] lineArray = null;
                using (StreamReader reader = new StreamReader(FilePath))
                {
                    lineArray = reader.ReadToEnd().Split('\n');
                }
                if (lineArray == null || lineArray.Length == 0)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon Equity Spot :: {FilePath} file is empty ");
                    return ImportStatus;
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Equity Spot :: End read file");


                //===================File Archive=============
                ArchivePath = Path.Combine(_SFTP.ArchiveFilePath, "Archived_" + remoteFileName);

                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Typhoon Equity Spot :: Begin archive the file [{0}] to [{1}]", FilePath, ArchivePath));
                // An archive that already exists is logged and left untouched; the import goes on
                // to parse the freshly downloaded file.
                if (File.Exists(ArchivePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon Equity Spot :: {ArchivePath} already exists in archive path ");
                }
                else
                {
                    File.Copy(FilePath, ArchivePath);
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Typhoon Equity Spot :: End archive the file [{0}] to [{1}]", FilePath, ArchivePath));

                List<SDFEquitySpotRecordImport> SDFEquitySpotData = new List<SDFEquitySpotRecordImport>();
                string responseMsg = String.Empty;
                // Only null input makes the parser return null; a discrepancy message is logged as
                // information and the rows are still saved.
                SDFEquitySpotData = parseSDFEquitySpotFile(lineArray, out responseMsg, _InterfaceLogger);
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Equity Spot :: " + responseMsg);

                if (SDFEquitySpotData == null)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon Equity Spot :: {FilePath} file parsing failes. Error :- {responseMsg}");
                    return ImportStatus;
                }

                // The save result is the import result; a false save is logged and returned.
                ImportStatus = obj.SaveEquitySpotData(SDFEquitySpotData, _InterfaceLogger);
                if (!ImportStatus)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF Typhoon Equity Spot :: Failed to save the SDF Equity SPOT data.");
                    return false;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Equity Spot :: End Import");
                return ImportStatus;
            }
            catch (Exception ex)
            {
                if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage(string.Format("SDF Typhoon Equity Spot :: Exception occurred in ImportEquitySpotData. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFTyphoonEquitySpot");
            }
        }

        /// <summary>
        /// Applies the FX spot parser's rules (header skipped by text match, blanks counted out,
        /// exactly three fields, non-blank first field, numeric third field) but stores the first
        /// field as Label.
        /// </summary>
        private List<SDFEquitySpotRecordImport> parseSDFEquitySpotFile(string[] data, out string responseMessage, InterfaceLogger oLogger)
        {
            List<SDFEquitySpotRecordImport> SDFSPOTData = new List<SDFEquitySpotRecordImport>();

            try
            {
                if (data == null)
                {
                    responseMessage = "data parameter should not be null!";
                    return null;
                }
                if (data.Length == 0)
                {
                    responseMessage = "data parameter should not be empty!";
                    return null;
                }

                /*========================Get count of non empty lines===============*/
                int iNoOfValidLines = data.Length;
                /*======================================================================*/
                foreach (string FileRecord in data)
                {
                    // Text comparison with the first line: a repeated header line further down is
                    // skipped without lowering the expected count.
                    if (data[0] == FileRecord)
                    {
                        /*=================Exclude header record=======================*/
                        continue;
                    }
                    if (string.IsNullOrEmpty(FileRecord.Trim()))
                    {
                        iNoOfValidLines--;
                        continue;
                        /*=================Empty lines will be skipped=======================*/
                    }
                    string[] lineArray = FileRecord.Split(';');
                    /*-----------------Validate formatted record entries---------------------*/
                    if (lineArray.Length != 3)
                    {
                        if (oLogger != null) oLogger.LogDebugMessage("SDF Typhoon Equity Spot :: Invalid record input - " + FileRecord);
                        continue;
                        /*=================Invalid record type will be skipped=======================*/
                    }
                    else if (lineArray.Length == 3)
                    {
                        double dblValue;
                        // Example: 'XYZ;XYZ.R;12.5' is kept with value 12.5, while ' ;XYZ.R;12.5'
                        // fails the blank first-field check and is only logged at debug level.
                        if (lineArray[0].Trim() == string.Empty || !double.TryParse(lineArray[2].TrimEnd(new[] { '\r', '\n' }), out dblValue))
                        {
                            if (oLogger != null) oLogger.LogDebugMessage("SDF Typhoon Equity Spot :: Murex code / Value is blank. Skipping the record for - " + lineArray[0].Trim());
                            continue;
                        }
                        SDFEquitySpotRecordImport record = new SDFEquitySpotRecordImport();
                        record.Label = lineArray[0];
                        record.Ric = lineArray[1];
                        record.Value = lineArray[2].TrimEnd('\r', '\n');
                        SDFSPOTData.Add(record);
                    }
                    /*-----------------Validate formatted record entries---------------------*/
                    continue;
                    /*----------------Parse each Case/Detail Entries-----------------------*/
                }
                /*------------------Parse each file lines-----------------------------*/
                if (iNoOfValidLines != SDFSPOTData.Count + 1)
                {
                    // Example: a header, two good lines and one four-field line with no final
                    // newline give 4 entries and no blanks, so 4 is compared with 2 parsed plus 1,
                    // and the message reports 3 lines and 2 records.
                    responseMessage = "Parsing discrepancy found. Lines read from file = " + (data.Length - 1) + ". Parsed record count = " + SDFSPOTData.Count;
                    /*=================Reponse message into Service=======================*/
                }
                else
                {
                    responseMessage = string.Empty;
                }

                return SDFSPOTData;
            }
            catch (Exception ex)
            {
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("SDF Typhoon Equity Spot :: Exception occurred in parseSDFEquitySpotFile. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFEQSpot");
            }
        }

        /// <summary>
        /// Imports the liquidity file through DownloadFile with an exact remote path built from the
        /// target folder and formatted FTPTargetFileName, saving locally under the formatted
        /// LocalFileName. It continues only when exactly one local file comes back and no message
        /// is set.
        /// </summary>
        public bool ImportLiquidityData(SDFTyphoonRequest LiquidityRequest)
        {
            InterfaceLogger _InterfaceLogger = null;
            PelroRioSecuredFTPTemplateDetails _SFTP = null;
            bool ImportStatus = false;

            try
            {
                _SFTP = new PelroRioSecuredFTPTemplateDetails(LiquidityRequest.TemplateCode,
                LiquidityRequest.AuditInfo.AuditUserHomeEntityID,
                                                           LiquidityRequest.ProductCode,
                                                           LiquidityRequest.EventCode);

                _InterfaceLogger = GetLogger(LiquidityRequest.AuditInfo.AuditActionBy,
                                            "SDF_Liquidity",
                                            "SOLAR",
                                            _SFTP.LogFilePath,
                                            _SFTP.EnableDebugLog);

                if (_InterfaceLogger != null) _InterfaceLogger.WriteMethodBeginDebugSymbol();

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Liquidity :: Begin Import");

                // Unlike the spot imports, the whole formatted template, extension included, forms
                // the remote path, and the local name comes from its own format template filled
                // with the current time.
                string remoteDirectoryPath = Path.Combine(_SFTP.FTPTargetFolder, String.Format(_SFTP.FTPTargetFileName, DateTime.Now));
                string localFileName = String.Format(_SFTP.LocalFileName, DateTime.Now);
                string localFilePath = Path.Combine(_SFTP.LocalFolderName, localFileName);
                string responseMessage;

                List<string> localFileList = SFTPHelper.DownloadFile(_SFTP.FTPServerName,
                                                                        Convert.ToInt32(_SFTP.PortNo),
                                                                        _SFTP.FTPUserName,
                                                                        _SFTP.FTPUserPassword,
                                                                        _SFTP.HostKey,
                                                                        _SFTP.PrivateKeyFilePath,
                                                                        remoteDirectoryPath,
                                                                        localFilePath,
                                                                        _InterfaceLogger,
                                                                        out responseMessage);

                // Zero files and several files both fail. The count message is written for any
                // count other than one, zero included, and the helper's message is appended to the
                // generic line.
                if (localFileList == null || localFileList.Count != 1 || !string.IsNullOrEmpty(responseMessage))
                {
                    if (_InterfaceLogger != null && localFileList == null) _InterfaceLogger.LogErrorMessage("SDF Liquidity :: Downloaded file is empty");
                    if (_InterfaceLogger != null && localFileList != null && localFileList.Count != 1) _InterfaceLogger.LogErrorMessage("SDF Liquidity :: Downloaded file list contains more than one file. Count = " + localFileList.Count);
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF Liquidity :: Failed to donwload the file from SFTP site. " + responseMessage);

                    return ImportStatus;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Liquidity:: Begin read file");
                // The file read is the one path the helper returned, not the localFilePath built
                // above.
                var FilePath = localFileList[0];
                if (!File.Exists(FilePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Liquidity :: {FilePath} does not exists in the downloaded path ");
                    return ImportStatus;
                }

                string[] lineArray =null;
                using (StreamReader reader = new StreamReader(FilePath))
                {
                    lineArray = reader.ReadToEnd().Split('\n');
                }
                if (lineArray == null || lineArray.Length == 0)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Liquidity :: {FilePath} file is empty ");
                    return ImportStatus;
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Liquidity :: End read file");

                //===================File Archive=============
                string archivePath = Path.Combine(_SFTP.ArchiveFilePath, String.Format("Archived_" + localFileName, DateTime.Now));

                // The archive name comes from the local name rather than the remote one, so two
                // runs that format the same local name target the same archive file, and the later
                // run is only logged.
                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Liquidity :: Begin archive the file [{0}] to [{1}]", FilePath, archivePath));
                if (File.Exists(archivePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDFLiquidity :: {archivePath} already exists in archive path ");
                }
                else
                {
                    File.Copy(FilePath, archivePath);
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Liquidity :: End archive the file [{0}] to [{1}]", FilePath, archivePath));

                List<SDFLiquidityRecordImport> SDFLiquidityData = new List<SDFLiquidityRecordImport>();
                string responseMsg = String.Empty;
                // The parser keeps lines of exactly two fields; its discrepancy text is logged as
                // information and does not block the save.
                SDFLiquidityData = parseSDFLiquidityFile(lineArray, out responseMsg, _InterfaceLogger);
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Liquidity :: " + responseMsg);

                if (SDFLiquidityData == null)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Liquidity :: {FilePath} file parsing failes. Error :- {responseMsg}");
                    return ImportStatus;
                }

                // Rows go to SaveLiquidityData; false is logged and returned.
                ImportStatus = obj.SaveLiquidityData(SDFLiquidityData, _InterfaceLogger);
                if (!ImportStatus)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF Liquidity :: Failed to save the SDF Liquidity data.");
                    return false;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Liquidity :: End Import");
                return ImportStatus;
            }
            catch (Exception ex)
            {
                if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage(string.Format("SDF Typhoon Liquidity :: Exception occurred in ImportLiquidityData. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFLiquidity");
            }
        }

        /// <summary>
        /// Builds label/value records from lines of exactly two semicolon fields. Neither field is
        /// checked for blanks or numbers, and lines with another field count are dropped without
        /// any log line, showing only in the discrepancy message.
        /// </summary>
        private List<SDFLiquidityRecordImport> parseSDFLiquidityFile(string[] data, out string responseMessage, InterfaceLogger oLogger)
        {
            List<SDFLiquidityRecordImport> SDFLiquidityData = new List<SDFLiquidityRecordImport>();

            try
            {
                if (data == null)
                {
                    responseMessage = "data parameter should not be null!";
                    return null;
                }
                if (data.Length == 0)
                {
                    responseMessage = "data parameter should not be empty!";
                    return null;
                }

                /*========================Get count of non empty lines===============*/
                int iNoOfValidLines = data.Length;
                /*======================================================================*/
                foreach (string FileRecord in data)
                {
                    // Same text-based header skip as the spot parsers, so an exact repeat of the
                    // header later in the file is also left out.
                    if (data[0] == FileRecord)
                    {
                        /*=================Exclude header record=======================*/
                        continue;
                    }
                    if (string.IsNullOrEmpty(FileRecord.Trim()))
                    {
                        iNoOfValidLines--;
                        continue;
                        /*=================Empty lines will be skipped=======================*/
                    }
                    string[] lineArray = FileRecord.Split(';');

                    // Only the value loses trailing CR and LF; the label is stored untrimmed.
                    // Example: 'ABC;0.5\r' gives Label ABC and Value 0.5, while 'ABC;0.5;X' has
                    // three fields and is dropped silently.
                    if (lineArray.Length == 2)
                    {
                        SDFLiquidityRecordImport record = new SDFLiquidityRecordImport();
                        record.Label = lineArray[0];
                        record.Value = lineArray[1].TrimEnd('\r', '\n');
                        SDFLiquidityData.Add(record);
                    }

                    /*-----------------Validate formatted record entries---------------------*/
                    continue;
                    /*----------------Parse each Case/Detail Entries-----------------------*/
                }
                /*------------------Parse each file lines-----------------------------*/
                if (iNoOfValidLines != SDFLiquidityData.Count + 1)
                {
                    // Example: entries 'H', 'A;1', 'B', '' have one blank, expected 3, parsed 1,
                    // so the message reports 3 lines and 1 record.
                    responseMessage = "Parsing discrepancy found. Lines read from file = " + (data.Length - 1) + ". Parsed record count = " + SDFLiquidityData.Count;
                    /*=================Reponse message into Service=======================*/
                }
                else
                {
                    responseMessage = string.Empty;
                }

                return SDFLiquidityData;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and wrapped here, then wrapped again by
                // ImportLiquidityData's catch.
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("SDF Typhoon Liquidity :: Exception occurred in parseSDFLiquidityFile. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFLiquidity");
            }
        }

        /// <summary>
        /// Imports the volatility file with the same exact-path download, one-file rule and
        /// local-name archiving as the liquidity import, then parses six-field lines and calls
        /// SaveVolatilityData.
        /// </summary>
        public bool ImportVolatilityData(SDFTyphoonRequest VolatilityRequest)
        {
            InterfaceLogger _InterfaceLogger = null;
            PelroRioSecuredFTPTemplateDetails _SFTP = null;
            bool ImportStatus = false;

            try
            {
                _SFTP = new PelroRioSecuredFTPTemplateDetails(VolatilityRequest.TemplateCode,
                                                            VolatilityRequest.AuditInfo.AuditUserHomeEntityID,
                                                           VolatilityRequest.ProductCode,
                                                           VolatilityRequest.EventCode);

                _InterfaceLogger = GetLogger(VolatilityRequest.AuditInfo.AuditActionBy,
                                            "SDF_Volatility",
                                            "SOLAR",
                                            _SFTP.LogFilePath,
                                            _SFTP.EnableDebugLog);

                if (_InterfaceLogger != null) _InterfaceLogger.WriteMethodBeginDebugSymbol();
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Volatility :: Begin Import");

                string remoteDirectoryPath = Path.Combine(_SFTP.FTPTargetFolder, String.Format(_SFTP.FTPTargetFileName, DateTime.Now));
                string localFileName = String.Format(_SFTP.LocalFileName, DateTime.Now);
                string localFilePath = Path.Combine(_SFTP.LocalFolderName, localFileName);
                string responseMessage;

                // The helper receives the full local path; the import reads whatever single path
                // the helper returns in its list.
                List<string> localFileList = SFTPHelper.DownloadFile(_SFTP.FTPServerName,
                                                                        Convert.ToInt32(_SFTP.PortNo),
                                                                        _SFTP.FTPUserName,
                                                                        _SFTP.FTPUserPassword,
                                                                        _SFTP.HostKey,
                                                                        _SFTP.PrivateKeyFilePath,
                                                                        remoteDirectoryPath,
                                                                        localFilePath,
                                                                        _InterfaceLogger,
                                                                        out responseMessage);

                // Fails on a missing list, any count other than one, or any helper message,
                // returning false before reading.
                if (localFileList == null || localFileList.Count != 1 || !string.IsNullOrEmpty(responseMessage))
                {
                    if (_InterfaceLogger != null && localFileList == null) _InterfaceLogger.LogErrorMessage("SDF Typhoon Equity Spot :: Downloaded file is empty");
                    if (_InterfaceLogger != null && localFileList != null && localFileList.Count != 1) _InterfaceLogger.LogErrorMessage("SDF Typhoon Equity Spot :: Downloaded file list contains more than one file. Count = " + localFileList.Count);
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF TyphoonVolatility :: Failed to donwload the file from SFTP site. " + responseMessage);

                    return ImportStatus;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Volatility:: Begin read file");
                var FilePath = localFileList[0];
                // A reported path that is not on disk returns false without archiving.
                if (!File.Exists(FilePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Volatility Spot :: {FilePath} does not exists in the downloaded path ");
                    return ImportStatus;
                }

                string[] lineArray =null;
                using (StreamReader reader = new StreamReader(FilePath))
                {
                    lineArray = reader.ReadToEnd().Split('\n');
                }
                if (lineArray == null || lineArray.Length == 0)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Volatility  :: {FilePath} file is empty ");
                    return ImportStatus;
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Volatility :: End read file");

                //===================File Archive=============
                string archivePath = Path.Combine(_SFTP.ArchiveFilePath, String.Format("Archived_" + localFileName, DateTime.Now));

                // The archive target is Archived_ plus the formatted local name in the archive
                // folder; an existing file there is logged and the import continues.
                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Typhoon Volatility :: Begin archive the file [{0}] to [{1}]", FilePath, archivePath));
                if (File.Exists(archivePath))
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon Volatility :: {archivePath} already exists in archive path ");
                }
                else
                {
                    File.Copy(FilePath, archivePath);
                }
                if (_InterfaceLogger != null) _InterfaceLogger.LogDebugMessage(string.Format("SDF Typhoon Volatility :: End archive the file [{0}] to [{1}]", FilePath, archivePath));

                List<SDFVolatilityRecordImport> SDFVolatilityData = new List<SDFVolatilityRecordImport>();
                string responseMsg = String.Empty;
                // Returns null only for null or empty input; otherwise the rows, possibly fewer
                // than the data lines, go on to the save.
                SDFVolatilityData = parseSDFVolatilityFile(lineArray, out responseMsg, _InterfaceLogger);
                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Volatility :: " + responseMsg);

                if (SDFVolatilityData == null)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage($"SDF Typhoon Volatility :: {FilePath} file parsing failes. Error :- {responseMsg}");
                    return ImportStatus;
                }

                // The save result becomes the return value; a false save is logged and returned.
                ImportStatus = obj.SaveVolatilityData(SDFVolatilityData, _InterfaceLogger);
                if (!ImportStatus)
                {
                    if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage("SDF Typhoon Volatility :: Failed to save the SDF FX SPOT data.");
                    return false;
                }

                if (_InterfaceLogger != null) _InterfaceLogger.LogInformationMessage("SDF Typhoon Volatility :: End Import");

                return ImportStatus;
            }
            catch (Exception ex)
            {
                if (_InterfaceLogger != null) _InterfaceLogger.LogErrorMessage(string.Format("SDF Typhoon Volatility :: Exception occurred in ImportVolatilityData. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFTyphoonVolatility");
            }
        }

        /// <summary>
        /// Maps six-field lines to as-of date, underlying, strike, bucket date, bucket excel and
        /// vol in that column order, all as raw text. Nothing is validated, so any six-field line
        /// other than the header becomes a record; other field counts are dropped without logging.
        /// </summary>
        private List<SDFVolatilityRecordImport> parseSDFVolatilityFile(string[] data, out string responseMessage, InterfaceLogger oLogger)
        {
            List<SDFVolatilityRecordImport> SDFVolatilityData = new List<SDFVolatilityRecordImport>();

            try
            {
                if (data == null)
                {
                    responseMessage = "data parameter should not be null!";
                    return null;
                }
                if (data.Length == 0)
                {
                    responseMessage = "data parameter should not be empty!";
                    return null;
                }

                /*========================Get count of non empty lines===============*/
                int iNoOfValidLines = data.Length;
                /*======================================================================*/
                foreach (string FileRecord in data)
                {
                    if (data[0] == FileRecord)
                    {
                        /*=================Exclude header record=======================*/
                        continue;
                    }
                    if (string.IsNullOrEmpty(FileRecord.Trim()))
                    {
                        iNoOfValidLines--;
                        continue;
                        /*=================Empty lines will be skipped=======================*/
                    }
                    string[] lineArray = FileRecord.Split(';');

                    /*-----------------Validate formatted record entries---------------------*/
                    if (lineArray.Length == 6)
                    {
                        SDFVolatilityRecordImport record = new SDFVolatilityRecordImport();
                        record.ASOFDATE = lineArray[0];
                        record.UNDERLYING = lineArray[1];
                        record.STRIKE = lineArray[2];
                        record.BUCKET_DATE = lineArray[3];
                        record.BUCKET_EXCEL = lineArray[4];
                        // Only VOL, the last column, loses trailing CR and LF; the other five
                        // fields are stored exactly as split.
                        record.VOL = lineArray[5].TrimEnd('\r', '\n');
                        SDFVolatilityData.Add(record);
                    }
                    /*-----------------Validate formatted record entries---------------------*/
                    continue;
                    /*----------------Parse each Case/Detail Entries-----------------------*/
                }
                /*------------------Parse each file lines-----------------------------*/
                if (iNoOfValidLines != SDFVolatilityData.Count + 1)
                {
                    // Example: entries 'H', a six-field row, a five-field row and '' give one
                    // blank, expected 3, parsed 1, so the message reports 3 lines and 1 record
                    // while the one good row is still returned.
                    responseMessage = "Parsing discrepancy found. Lines read from file = " + (data.Length - 1) + ". Parsed record count = " + SDFVolatilityData.Count;
                    /*=================Reponse message into Service=======================*/
                }
                else
                {
                    responseMessage = string.Empty;
                }

                return SDFVolatilityData;
            }
            catch (Exception ex)
            {
                // Logged with the caller's logger, then wrapped here and again by
                // ImportVolatilityData.
                if (oLogger != null) oLogger.LogErrorMessage(string.Format("SDF Typhoon Volatility :: Exception occurred in parseSDFVolatilityFile. Error message: {0}", ex.ToString()));

                throw new PelroRioServiceException(ex, "SDFVolatility");
            }
        }

        /// <summary>
        /// Returns a new INIParameters on each call; anything its constructor throws is passed on
        /// inside PelroRioServiceException with no context label.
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
        /// Builds the logger each import uses. Blank user, mode or entity become NOUSR, NONUI or
        /// SYS. Level, format, growth control and size limit come from the INI Log section, any
        /// exception falls back to GetDefaultLogger, and the debug flag is applied last.
        /// </summary>
        private static InterfaceLogger GetLogger(string UserId, string AppMode, string EntityName, string LogFilePath, Boolean DebugIsON)
        {
            InterfaceLogger _InterfaceLogger = null;
            try
            {
                if (AppMode == null || AppMode == string.Empty) AppMode = "NONUI";
                if (UserId == null || UserId == string.Empty) UserId = "NOUSR";
                if (EntityName == null || EntityName == string.Empty) EntityName = "SYS";

                // Directory.Exists returns false for null, so a null folder also takes the INI
                // ServiceLogPath value, whose default is the system temp folder; the replacement
                // itself is not checked for existence.
                if (LogFilePath == string.Empty || !Directory.Exists(LogFilePath))
                    LogFilePath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", Path.GetTempPath());

                string LogLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "");
                string LogFormat = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "");
                // Growth control is on when the trimmed setting starts with an uppercase Y, which
                // is also the default; values such as 'y' or 'N' turn it off.
                bool ControlLogFileGroth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGroth", "Y").Trim().StartsWith("Y");
                // The limit is in kilobytes, default 1024; a non-numeric setting makes
                // Convert.ToInt32 throw, which lands in the catch and produces the default logger.
                int MaximumSizeLimit = Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"));

                _InterfaceLogger = new InterfaceLogger(UserId, EntityName, AppMode, LogFilePath, LogLevel, LogFormat, ControlLogFileGroth, MaximumSizeLimit);
            }
            catch (Exception)
            {
                // The fallback gets the parameters as the try left them, so defaulted names and an
                // already replaced folder carry over. If this constructor throws too, finally
                // still runs and the exception leaves GetLogger into the import's catch, where no
                // logger exists.
                _InterfaceLogger = GetDefaultLogger(UserId, EntityName, AppMode, LogFilePath);
            }
            finally
            {
                // Runs after either path, so a template with debug enabled overrides the INI or
                // fallback level with debug-level logging.
                if (DebugIsON && _InterfaceLogger != null) _InterfaceLogger.SystemDefinedLogLevel = Core_Log.LogType.Debug_Log;
            }

            return _InterfaceLogger;
        }

        /// <summary>
        /// Fallback used when reading settings or building the configured logger fails; it makes no
        /// INI reads, so it does not depend on the settings that may have caused the failure.
        /// </summary>
        private static InterfaceLogger GetDefaultLogger(string UserID, string EntityName, string AppMode, string LogDirectoryPath)
        {
            String LogLevel = "DEBUG";
            String LogFormat = "INTERNAL";
            Boolean ControlLogFileGroth = true;
            int MaximumSizeLimit = 1024;

            InterfaceLogger _InterfaceLogger = new InterfaceLogger(UserID, EntityName, AppMode, LogDirectoryPath, LogLevel, LogFormat, ControlLogFileGroth, MaximumSizeLimit);

            return _InterfaceLogger;
        }
    }
}
