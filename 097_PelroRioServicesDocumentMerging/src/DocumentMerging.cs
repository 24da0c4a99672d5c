/*
 * Merges stored documents into one PDF and hands the result back to document generation as an
 * attachment. MergDocument drives the process. It sets up a log file, reads the entity's
 * configuration and checks the template flag through Database. GetTableOfDocumentsForMerging then
 * writes each requested document's latest stored image to a temp file. Merge uses Aspose.Pdf to
 * combine those files in request order into a new temp PDF and deletes the sources. Finally
 * AttachDocument receives the path and bytes. OLogger and OConfigDataList are instance state set
 * at the start of MergDocument and read by every helper, so the helpers only work after that
 * setup.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Aspose.Pdf;
using PelroRio.Services.DocumentGeneration;
using PelroRio.Services.DocumentMerging.Configuration;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DocumentMerging
{
    /// <summary>
    /// Represents the class for the business methods
    /// </summary>
    class DocumentMerging : IDocumentMerging
    {
        #region Properties

        /// <summary>
        /// Null until InitializeLogger runs. The retry loops below set it back to null to force a
        /// new Logger to be built.
        /// </summary>
        Logger OLogger { get; set; }
        /// <summary>
        /// Repeats until the logger's file does not exist yet. Each attempt builds a name from
        /// "DocumentMerging_", the HHmmssffff time, 12 random characters, a GUID and the tick
        /// count. Any failure is wrapped in PelroRioServiceException.
        /// </summary>
        private void InitializeLogger(string userId, string entityName)
        {
            string logFileName = string.Empty;
            try
            {
                while (true)
                {
                    logFileName = "DocumentMerging_" + DateTime.Now.ToString("HHmmssffff")
                                                      + GenerateRandomAlfaNumeric()
                                                      + Guid.NewGuid().ToString()
                                                      + DateTime.Now.Ticks.ToString();
                    // InitializeLoggerObject builds a logger only when OLogger is null. On an
                    // instance that was used before, the first pass keeps the old logger, and the
                    // check below discards it if its file already exists.
                    InitializeLoggerObject(logFileName, userId, entityName);
                    if (!File.Exists(OLogger.LogFileName))
                        break;
                    logFileName = string.Empty;
                    // OLogger must be cleared here. Otherwise InitializeLoggerObject would return
                    // the same logger and the check would see the same existing file again.
                    OLogger = null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex); //rethrow to let the caller do the logging 
            }
            finally
            {
                logFileName = string.Empty;
            }
        }
        /// <summary>
        /// Builds the logger with the level and format from the INI LOG section. If that throws for
        /// any reason, it builds one with level DEBUG and format INTERNAL instead. It returns at
        /// once if OLogger is already set.
        /// </summary>
        private void InitializeLoggerObject(string logFileName, string userId, string entityName)
        {
            while (true)
            {
                if (OLogger != null)
                    break;

                try
                {
                    // Path.GetDirectoryName keeps only the folder part of ServiceLogPath. For
                    // example, "C:\Logs\svc.log" gives "C:\Logs", while "C:\Logs" with no trailing
                    // separator gives "C:\".
                    OLogger = new Logger(userId, logFileName, entityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty)),
                                false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", string.Empty),PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", string.Empty));
                    OLogger.SetLogSizeControlParams(true, 2048);
                }
                catch (Exception)
                {
                    OLogger = new Logger(userId, logFileName, entityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", string.Empty)),
                                false, "DEBUG", "INTERNAL");
                    OLogger.SetLogSizeControlParams(true, 2048);

                    // In the fallback branch, an existing log file clears the logger and the loop
                    // goes round again. Otherwise the break below ends the loop.
                    if (File.Exists(OLogger.LogFileName))
                    {
                        OLogger = null;
                        continue;
                    }
                }
                break;
            }
        }
        /// <summary>
        /// Method to generate a random AlfaNumeric string of 12 char
        /// </summary>
        /// <returns>AlfaNumeric string of 12 char</returns>
        protected string GenerateRandomAlfaNumeric()
        {
            System.Text.StringBuilder builder = null;
            try
            {
                builder = new System.Text.StringBuilder();
                Enumerable
                    .Range(65, 26)
                        .Select(e => ((char)e).ToString())
                        .Concat(Enumerable.Range(97, 26).Select(e => ((char)e).ToString()))
                        .Concat(Enumerable.Range(0, 10).Select(e => e.ToString()))
                            .OrderBy(e => Guid.NewGuid())
                                .Take(12)
                                    .ToList()
                                        .ForEach(e => builder.Append(e));
                return builder.ToString();
            }
            catch (Exception ex)
            {
                throw ex; //rethrow to let the caller do the logging
            }
        }

        /// <summary>
        /// Filled from the entity's configuration at the start of MergDocument. It is passed to
        /// every Database instance and supplies TempDirectory to GetFileName.
        /// </summary>
        private ConfigDataList OConfigDataList { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Method to call merge document and save the same in document generation folder.
        /// </summary>
        /// <param name="oDcDocumentMerging">Containig all params to be passed for document merging</param>
        public bool MergDocument(DcDocumentMerging oDcDocumentMerging)
        {
            // Returns true only when a merged file exists and AttachDocument accepts it. Returns
            // false when Merge produced no file or the attach was refused. Throws, after logging,
            // when the template flag is off, no document row could be built, or the CSV has fewer
            // than two entries.
            ConfigData oConfigData = null;
            DataTable dtDocumentForMerging = null;
            string mergeDocumentPath = string.Empty;
            string[] arrMergeDocumentUniqueNumber = null;
            string mergeDocumentUniqueNumberPrimary = string.Empty;
            string mergeDocumentUniqueNumberSecondary = string.Empty;
            string mergeDocumentUniqueNumberTertary = string.Empty;

            try
            {
                oConfigData = new ConfigData();
                // This empty list is replaced below by the configuration read for the request's
                // home entity.
                OConfigDataList = new ConfigDataList();

                // Must run before anything else, because every later step, including the catch
                // block, writes through OLogger.
                InitializeLogger(oDcDocumentMerging.UserId, oDcDocumentMerging.HomeEntityCodeOrName);
                OLogger.LogDebugMessage("Start : MergDocument:ReadAllConfigs");
                OConfigDataList = oConfigData.ReadAllConfigs(oDcDocumentMerging.HomeEntityId);
                OLogger.LogDebugMessage("End : MergDocument:ReadAllConfigs");

                // Created after the configuration is read, so the accessor choice and the logger
                // it uses are the ones for this request.
                Database oDatabase = new Database(OLogger, OConfigDataList);
                // The merged number must contain '#', because IsConfoWithTermSheet cuts it at the
                // first '#' and throws otherwise.
                if (!oDatabase.IsConfoWithTermSheet(oDcDocumentMerging.MergedDocumentTransactionType, oDcDocumentMerging.MergedDocumentTransactionNumber))
                {
                    throw new Exception("Bunching flag is N in template master, so merging can not be performed for current deal.");
                }

                OLogger.LogDebugMessage("Start : MergDocument:GetTableOfDocumentsForMerging");
                dtDocumentForMerging = GetTableOfDocumentsForMerging(oDcDocumentMerging);
                OLogger.LogDebugMessage("Start : MergDocument:GetTableOfDocumentsForMerging");

                // Zero rows means every CSV entry was either skipped or failed. A row whose
                // FilePath is empty still counts here.
                if (dtDocumentForMerging.Rows.Count < 1)
                {
                    throw new Exception("Document not generated or attached.");
                }

                // Splits the number into up to three parts. For example, "E008647I##" gives
                // ["E008647I", "", ""], so primary is "E008647I" and secondary and tertiary are
                // "". Blank parts become "". With more than three parts none of the branches below
                // runs, so all three stay empty.
                arrMergeDocumentUniqueNumber = oDcDocumentMerging.MergedDocumentTransactionNumber.Split(Convert.ToChar("#"));
                if (arrMergeDocumentUniqueNumber.Length == 1)
                {
                    if (!string.IsNullOrEmpty(arrMergeDocumentUniqueNumber[0]) && !string.IsNullOrWhiteSpace(arrMergeDocumentUniqueNumber[0]))
                        mergeDocumentUniqueNumberPrimary = arrMergeDocumentUniqueNumber[0].ToString().Trim();
                    else
                        mergeDocumentUniqueNumberPrimary = "";
                }

                if (arrMergeDocumentUniqueNumber.Length == 2)
                {
                    if (!string.IsNullOrEmpty(arrMergeDocumentUniqueNumber[0]) && !string.IsNullOrWhiteSpace(arrMergeDocumentUniqueNumber[0]))
                        mergeDocumentUniqueNumberPrimary = arrMergeDocumentUniqueNumber[0].ToString().Trim();
                    else
                        mergeDocumentUniqueNumberPrimary = "";

                    if (!string.IsNullOrEmpty(arrMergeDocumentUniqueNumber[1]) && !string.IsNullOrWhiteSpace(arrMergeDocumentUniqueNumber[1]))
                        mergeDocumentUniqueNumberSecondary = arrMergeDocumentUniqueNumber[1].ToString().Trim();
                    else
                        mergeDocumentUniqueNumberSecondary = "";
                }

                if (arrMergeDocumentUniqueNumber.Length == 3)
                {
                    if (!string.IsNullOrEmpty(arrMergeDocumentUniqueNumber[0]) && !string.IsNullOrWhiteSpace(arrMergeDocumentUniqueNumber[0]))
                        mergeDocumentUniqueNumberPrimary = arrMergeDocumentUniqueNumber[0].ToString().Trim();
                    else
                        mergeDocumentUniqueNumberPrimary = "";

                    if (!string.IsNullOrEmpty(arrMergeDocumentUniqueNumber[1]) && !string.IsNullOrWhiteSpace(arrMergeDocumentUniqueNumber[1]))
                        mergeDocumentUniqueNumberSecondary = arrMergeDocumentUniqueNumber[1].ToString().Trim();
                    else
                        mergeDocumentUniqueNumberSecondary = "";

                    if (!string.IsNullOrEmpty(arrMergeDocumentUniqueNumber[2]) && !string.IsNullOrWhiteSpace(arrMergeDocumentUniqueNumber[2]))
                        mergeDocumentUniqueNumberTertary = arrMergeDocumentUniqueNumber[2].ToString().Trim();
                    else
                        mergeDocumentUniqueNumberTertary = "";
                }

                OLogger.LogDebugMessage("Start Merging : Merge()");
                // Merge receives the merged-document event and numbers, so its output file name
                // comes from them and not from the source rows.
                mergeDocumentPath = Merge(dtDocumentForMerging,
                                            oDcDocumentMerging.MergedDocumentTransactionEventCode,
                                                oDcDocumentMerging.MergedDocumentTransactionType,
                                                    mergeDocumentUniqueNumberPrimary, 
                                                        mergeDocumentUniqueNumberSecondary,
                                                            mergeDocumentUniqueNumberTertary);
                OLogger.LogDebugMessage("End Merging :  Merge()");

                // On failure Merge returns the plain text "NotGeneratedOrAttached". File.Exists
                // treats that as a relative path in the working directory, so unless such a file
                // exists there, the method returns false.
                if (File.Exists(mergeDocumentPath))
                {
                    //Setting inputs for data member of document generation dll
                    DocGenRequest objDocGenRequest = new DocGenRequest();
                    // Both the entity code and the entity name are filled from
                    // HomeEntityCodeOrName, and the language id is fixed at 1.
                    objDocGenRequest.HomeEntityId = oDcDocumentMerging.HomeEntityId;
                    objDocGenRequest.HomeEntityCode = oDcDocumentMerging.HomeEntityCodeOrName;
                    objDocGenRequest.HomeEntityName = oDcDocumentMerging.HomeEntityCodeOrName;
                    objDocGenRequest.HomeEntityLanguageId = 1;
                    objDocGenRequest.LoginId = oDcDocumentMerging.UserId;
                    objDocGenRequest.TransactionType = oDcDocumentMerging.MergedDocumentTransactionType;
                    objDocGenRequest.TransactionEventCode = oDcDocumentMerging.MergedDocumentTransactionEventCode;
                    // Every '#' becomes '~', so "E008647I##" is passed on as "E008647I~~".
                    objDocGenRequest.BulkTransactionNumber = oDcDocumentMerging.MergedDocumentTransactionNumber.Replace("#", "~");
                    objDocGenRequest.DocumentGenerationCallingFrom = "PdfMergingService";
                    objDocGenRequest.DocumentGenerationSourceSystem = oDcDocumentMerging.PdfMergingSourceSystem;
                    // The attachment is passed both as its path and as the full file contents read
                    // into memory.
                    objDocGenRequest.AttchedFilePath = mergeDocumentPath;
                    objDocGenRequest.AttchedFileDetails = File.ReadAllBytes(mergeDocumentPath);
                    objDocGenRequest.Misc1 = "";
                    objDocGenRequest.Misc2 = "";
                    objDocGenRequest.Misc3 = "";
                    objDocGenRequest.Misc4 = "";
                    objDocGenRequest.Misc5 = "";

                    // A new DocumentGeneration is created for each request, and the boolean from
                    // AttachDocument is returned unchanged.
                    IDocumentGeneration oDocumentGeneration = new DocumentGeneration.DocumentGeneration();

                    if (oDocumentGeneration.AttachDocument(objDocGenRequest))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace, then uses a bare throw so the caller sees the
                // original exception and its stack.
                OLogger.LogErrorMessage(ex.Message.ToString());
                OLogger.LogErrorMessage(ex.StackTrace.ToString());
                throw;
            }
            finally
            {
            }

        }

        /// <summary>
        /// Method to get document full path, and document event code and transaction numbers, which are used for merging.
        /// </summary>
        /// <param name="oDcDocumentMerging">It contain csv of event name and transaction number for which 
        /// document need to be merged</param>
        /// <returns>Transaction event code, event transaction number, document path</returns>
        private DataTable GetTableOfDocumentsForMerging(DcDocumentMerging oDcDocumentMerging)
        {
            // Parses CsvTransactionDetails into a table with one row per usable entry, kept in
            // input order. Each row holds the temp file path and the event and numbers used to
            // fetch it. All five columns hold strings.
            string[] arrCsvTransactionDetails = null;
            string[] arrTransactionEventDetail = null;
            string[] arrTransactionUniqueNumber = null;

            string transactionEventCode = string.Empty;
            string transactionUniqueNumberPrimary = string.Empty;
            string transactionUniqueNumberSecondary = string.Empty;
            string transactionUniqueNumberTertary = string.Empty;
            DataTable dtDocumentForMerging = null;
            DataRow dRow = null;

            try
            {
                dtDocumentForMerging = new DataTable("DocumentsTable");
                dtDocumentForMerging.Columns.Add("EventCode");
                dtDocumentForMerging.Columns.Add("FilePath");
                dtDocumentForMerging.Columns.Add("PrimaryTransactionNumber");
                dtDocumentForMerging.Columns.Add("SecondaryTransactionNumber");
                dtDocumentForMerging.Columns.Add("TertaryTransactionNumber");

                // Entries are separated by ':'. The sample in the error message,
                // "PRODUCT_TERMSHEET$E008647I##:CONFIRMATION$E008647I##", splits into two entries.
                arrCsvTransactionDetails = oDcDocumentMerging.CsvTransactionDetails.Split(Convert.ToChar(":"));

                // At least two entries are needed to merge anything. An empty string splits into a
                // single entry, so it throws here too.
                if (arrCsvTransactionDetails.Length < 2)
                {
                    throw new Exception("Correct paramter not pased for merging  please correct paramter for merging.  need to pass atleast 2 transaction numbers and events in given format format <PRODUCT_TERMSHEET$E008647I##:CONFIRMATION$E008647I##>.");
                }

                for (int i = 0; i < arrCsvTransactionDetails.Length; i++)
                {
                    // Each entry is split on '$': the first part is the event code and the second
                    // holds the numbers, and any further parts are ignored. An entry without '$'
                    // is logged and skipped rather than treated as an error.
                    arrTransactionEventDetail = arrCsvTransactionDetails[i].ToString().Split(Convert.ToChar("$"));

                    if (arrTransactionEventDetail.Length < 2)
                    {
                        OLogger.LogDebugMessage("Passed paramters<" + arrCsvTransactionDetails[i].ToString() + ">. Please pass event name and transaction number of document used for merging in given format<EventName$PrimaryTransactionNumber#SecondaryTransactionNumber(optinal)#TertaryTransactionNumber(optinal)>");
                        continue;
                    }

                    transactionEventCode = arrTransactionEventDetail[0].ToString();
                    // For example, "E008647I#S1" gives primary "E008647I", secondary "S1" and
                    // tertiary "".
                    arrTransactionUniqueNumber = arrTransactionEventDetail[1].ToString().Split(Convert.ToChar("#"));
                    // The numbers are declared outside the loop, so the secondary and tertiary
                    // numbers are cleared here for each entry.
                    transactionUniqueNumberSecondary = "";
                    transactionUniqueNumberTertary = "";
                    // Primary is assigned in each of the one-, two- and three-part cases, so in
                    // those cases it never carries over from the previous entry.
                    if (arrTransactionUniqueNumber.Length == 1)
                    {
                        if (!string.IsNullOrEmpty(arrTransactionUniqueNumber[0]) && !string.IsNullOrWhiteSpace(arrTransactionUniqueNumber[0]))
                            transactionUniqueNumberPrimary = arrTransactionUniqueNumber[0].ToString().Trim();
                        else
                            transactionUniqueNumberPrimary = "";
                    }
                    if (arrTransactionUniqueNumber.Length == 2)
                    {
                        if (!string.IsNullOrEmpty(arrTransactionUniqueNumber[0]) && !string.IsNullOrWhiteSpace(arrTransactionUniqueNumber[0]))
                            transactionUniqueNumberPrimary = arrTransactionUniqueNumber[0].ToString().Trim();
                        else
                            transactionUniqueNumberPrimary = "";

                        if (!string.IsNullOrEmpty(arrTransactionUniqueNumber[1]) && !string.IsNullOrWhiteSpace(arrTransactionUniqueNumber[1]))
                            transactionUniqueNumberSecondary = arrTransactionUniqueNumber[1].ToString().Trim();
                        else
                            transactionUniqueNumberSecondary = "";
                    }
                    if (arrTransactionUniqueNumber.Length == 3)
                    {
                        if (!string.IsNullOrEmpty(arrTransactionUniqueNumber[0]) && !string.IsNullOrWhiteSpace(arrTransactionUniqueNumber[0]))
                            transactionUniqueNumberPrimary = arrTransactionUniqueNumber[0].ToString().Trim();
                        else
                            transactionUniqueNumberPrimary = "";

                        if (!string.IsNullOrEmpty(arrTransactionUniqueNumber[1]) && !string.IsNullOrWhiteSpace(arrTransactionUniqueNumber[1]))
                            transactionUniqueNumberSecondary = arrTransactionUniqueNumber[1].ToString().Trim();
                        else
                            transactionUniqueNumberSecondary = "";

                        if (!string.IsNullOrEmpty(arrTransactionUniqueNumber[2]) && !string.IsNullOrWhiteSpace(arrTransactionUniqueNumber[2]))
                            transactionUniqueNumberTertary = arrTransactionUniqueNumber[2].ToString().Trim();
                        else
                            transactionUniqueNumberTertary = "";
                    }
                    // Failures are caught per entry: the stack trace is logged and that entry is
                    // dropped while the rest continue. The table can therefore have fewer rows
                    // than there were entries.
                    try
                    {
                        dRow = dtDocumentForMerging.NewRow();

                        // The path is "" when no tracking row was found. The row is still added,
                        // and Merge later logs it as an empty path.
                        dRow["FilePath"] = CreatedFileFromAttachedOrGeneratedDocmentBytes(transactionEventCode,
                                                                                            transactionUniqueNumberPrimary,
                                                                                                transactionUniqueNumberSecondary,
                                                                                                    transactionUniqueNumberTertary);
                        dRow["EventCode"] = transactionEventCode;
                        dRow["PrimaryTransactionNumber"] = transactionUniqueNumberPrimary;
                        dRow["SecondaryTransactionNumber"] = transactionUniqueNumberSecondary;
                        dRow["TertaryTransactionNumber"] = transactionUniqueNumberTertary;

                        dtDocumentForMerging.Rows.Add(dRow);
                    }
                    catch (Exception ex) 
                    {
                        OLogger.LogErrorMessage(ex.StackTrace);
                        continue;
                    }
                    finally
                    {
                        dRow = null;
                    }
                } // for(int i = 0; i < arrCsvTransactionDetails.Length; i++)

                return dtDocumentForMerging;
            }
            catch (Exception ex)
            {
                // Writes the exception to the console, then rethrows it unchanged for MergDocument
                // to log.
                Console.WriteLine(ex);
                throw;
            }
            finally
            {
                // Clearing these after the return has no effect on the table already returned.
                transactionUniqueNumberPrimary = string.Empty;
                transactionUniqueNumberSecondary = string.Empty;
                transactionUniqueNumberTertary = string.Empty;
            }
        }

        /// <summary>
        /// Method to create file using blob get from on the basis of search criteria(eventname). 
        /// </summary>
        /// <param name="transactionEventCode">Transaction event name</param>
        /// <param name="primaryTransactionNumber">Primary Transaction number</param>
        /// <param name="secondaryTransactionNumber">Secondary Transaction Number</param>
        /// <param name="tertaryTransactionNumber">Tertary Transaction Number</param>
        /// <returns>returns document file name.</returns>
        private string CreatedFileFromAttachedOrGeneratedDocmentBytes(string transactionEventCode, 
                                                                        string primaryTransactionNumber, 
                                                                            string secondaryTransactionNumber,
                                                                                string tertaryTransactionNumber)
        {
            // Fetches the latest stored image through Database.GetFileBlobFrom and writes it to a
            // new temp file. The file name comes from GetFileName, with DOC_TYPE as the extension.
            // Returns the full path, or "" when the query returns no rows.
            string fileName = string.Empty;
            DataTable dt = null;
            byte[] fileBlob = null;

            try
            {
                // A new Database is created for each document. It reads the current OLogger and
                // OConfigDataList, so this method only works after MergDocument has set them.
                Database oDatabase = new Database(OLogger, OConfigDataList);
                dt = new DataTable("GeneratedOrAttachedTable");
                dt = oDatabase.GetFileBlobFrom(transactionEventCode,
                                                primaryTransactionNumber,
                                                    secondaryTransactionNumber,
                                                        tertaryTransactionNumber);

                if (dt.Rows.Count > 0)
                {
                    // Only the first row is used. If the query returns several images, the others
                    // are not written.
                    fileBlob = (byte[])dt.Rows[0]["DGI_Image"];

                    if (fileBlob != null)
                    {
                        /*start:to create file using blob*/
                        OLogger.LogDebugMessage("Creating file using blob");
                        // DOC_TYPE is trimmed and used as the extension, so "pdf" produces a
                        // ".pdf" file.
                        fileName = GetFileName(transactionEventCode, primaryTransactionNumber,
                                                 secondaryTransactionNumber, tertaryTransactionNumber, dt.Rows[0]["DOC_TYPE"].ToString().Trim());
                        // WriteAllBytes creates the file or overwrites an existing one. Name
                        // clashes are avoided by the time stamp and random part in the name.
                        File.WriteAllBytes(fileName, fileBlob);
                        
                        OLogger.LogDebugMessage("Created file [" + fileName + "] using blob");
                        /*End*/
                    }
                    else
                        fileName = "NotGeneratedOrAttached";
                }
                
                OLogger.LogDebugMessage("File created for " + transactionEventCode + 
                                                                ":" + primaryTransactionNumber +
                                                                ":" + secondaryTransactionNumber +
                                                                ":" + tertaryTransactionNumber + 
                                                                " with file name [" + fileName + "]");

                // The returned string is captured before the finally block clears fileName, so the
                // caller still receives the path.
                return fileName;
            }
            catch (Exception ex)
            {
                throw ex; //rethrow to let the caller do the logging
            }
            finally
            {
                fileName = string.Empty;
                dt = null;
                fileBlob = null;
            }            
        }

        /// <summary>
        /// Method to get the full file path based on the search criteria 
        /// </summary>
        /// <param name="transactionEventCode">Transaction event name</param>
        /// <param name="primaryTransactionNumber">Primary Transaction number</param>
        /// <param name="secondaryTransactionNumber">Secondary Transaction Number</param>
        /// <param name="tertaryTransactionNumber">Tertary Transaction Number</param>
        /// <param name="extension">pdf</param>
        /// <returns></returns>
        private string GetFileName(string transactionEventCode, 
                                                                    string primaryTransactionNumber, 
                                                                        string secondaryTransactionNumber,
                                                                            string tertaryTransactionNumber,
                                                                                string extension)
        {
            // Returns TempDirectory + a name starting with "\" + "." + extension, after checking
            // that the result sits directly in TempDirectory. Any failure, including that check,
            // is rethrown.
            string fileName = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(primaryTransactionNumber) && !string.IsNullOrEmpty(secondaryTransactionNumber)
                        && !string.IsNullOrEmpty(tertaryTransactionNumber))
                {
                    fileName = OConfigDataList.TempDirectory + "\\" + transactionEventCode
                                + "_" + primaryTransactionNumber + "_" + secondaryTransactionNumber
                                    + "_" + tertaryTransactionNumber
                                        + "_" + DateTime.Now.ToString("HHmmssffff")
                                            + "_" + GenerateRandomAlfaNumeric();
                }

                if (!string.IsNullOrEmpty(primaryTransactionNumber) && !string.IsNullOrEmpty(secondaryTransactionNumber))
                {
                    fileName = "\\" + transactionEventCode
                                + "_" + primaryTransactionNumber + "_"
                                    + secondaryTransactionNumber
                                        + "_" + DateTime.Now.ToString("HHmmssffff")
                                            + "_" + GenerateRandomAlfaNumeric();

                }

                // Example: with event "CONFIRMATION", primary "E008647I" and time 10:15:30.1234,
                // the name is "\CONFIRMATION_E008647I_1015301234_" followed by 12 random
                // characters. With an empty primary it becomes "\CONFIRMATION_1015301234_"
                // followed by the random part.
                if (!string.IsNullOrEmpty(primaryTransactionNumber))
                {
                    fileName = "\\" + transactionEventCode
                                + "_" + primaryTransactionNumber
                                    + "_" + DateTime.Now.ToString("HHmmssffff")
                                        + "_" + GenerateRandomAlfaNumeric();
                }
                else
                {
                    fileName = "\\" + transactionEventCode
                                + "_" + DateTime.Now.ToString("HHmmssffff") + "_"
                                    + GenerateRandomAlfaNumeric();
                }

                // Example: "D:\Temp" + "\CONFIRMATION_E008647I_1015301234_aB3dE9fG1hJ2" + ".pdf"
                // gives "D:\Temp\CONFIRMATION_E008647I_1015301234_aB3dE9fG1hJ2.pdf".
                string filePath = OConfigDataList.TempDirectory + fileName + "." + extension;
                // The event code and numbers come from the request. If one contains "\" or "..\",
                // the resolved path lands in a subfolder or outside TempDirectory, and the
                // exception below is thrown.
                if (!IsDirectlyInsideFolder(OConfigDataList.TempDirectory, filePath))
                {
                    throw new Exception("Document file name [" + filePath + "] must be located directly in the temp directory.");
                }
                return filePath;
            }
            catch (Exception ex)
            {
                throw ex; //rethrow to let the caller do the logging
            }
            finally
            {
                fileName = string.Empty;
            }
        }

        /// <summary>
        /// Checks that the given file path resolves to a file placed directly in the given folder.
        /// </summary>
        private static bool IsDirectlyInsideFolder(string folder, string filePath)
        {
            // Appending "\" before resolving makes the base end with a separator, so
            // "D:\Temp2\a.pdf" is not taken as being inside "D:\Temp". A null folder is treated as
            // empty. The prefix compare ignores case.
            string baseFull = Path.GetFullPath((folder ?? string.Empty) + "\\");
            string fileFull = Path.GetFullPath(filePath);
            if (!fileFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                return false;
            // The remainder is the part of the path below the base folder. It must be non-empty
            // and contain no separator: "a.pdf" passes, while "sub\a.pdf" or the folder itself
            // fails.
            string remainder = fileFull.Substring(baseFull.Length);
            return remainder.Length > 0
                   && remainder.IndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }) < 0;
        }

        /// <summary>
        /// To merge all documents which were pass as full path, if document is not exist on 
        /// passed path or document path is empty then method will donot include that document 
        /// for merging and will release memory.
        /// It will generate one single merged document on temp folder.
        /// </summary>
        /// <param name="dtDocumentForMerging">Contaiig all valid paths which need to pe merged</param>
        /// <returns>It Will return entire path of merged file</returns>
        private string Merge(DataTable dtDocumentForMerging, string MergedDocumentTransactionEventCode, 
                                                                string MergedDocumentTransactionType,
                                                                    string primaryTransactionNumber,
                                                                        string secondaryTransactionNumber,
                                                                            string tertaryTransactionNumber)
        {
            // Sets the Aspose license, then walks the rows in order. The first row whose file
            // exists becomes the base document, and the pages of later existing files are appended
            // to it. Each existing source file is deleted once processed. The result is saved to a
            // new temp PDF named from the merged-document numbers. Any exception is logged and
            // turned into the return value "NotGeneratedOrAttached" instead of being thrown.
            Document pdfDoc = null;
            Document pdfTemp = null;
            string mergingDoc = string.Empty;
            MemoryStream memStreamAsposeLicense = null;
            string asposeLicensePath = string.Empty;

            try
            {
                // The license file path comes from the DocGen section of the INI file. The license
                // is applied first from that path and then again from a stream of the same file's
                // bytes.
                asposeLicensePath = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", string.Empty);
                OLogger.LogDebugMessage("Aspose License File Path:" + asposeLicensePath);

                OLogger.LogDebugMessage("Start : Setting Aspose License.");
                Aspose.Pdf.License supPage = new Aspose.Pdf.License();
                OLogger.LogDebugMessage("Start : Setting aspose license path ");
                supPage.SetLicense(asposeLicensePath);
                OLogger.LogDebugMessage("End : Setting aspose license path ");

                OLogger.LogDebugMessage("Start : Reading aspose license in memory stream ");
                memStreamAsposeLicense = new MemoryStream(File.ReadAllBytes(asposeLicensePath));
                OLogger.LogDebugMessage("End : Reading aspose license in memory stream ");

                OLogger.LogDebugMessage("Start : Setting aspose license in memory stream ");
                supPage.SetLicense(memStreamAsposeLicense);
                OLogger.LogDebugMessage("End : Setting aspose license in memory stream ");

                OLogger.LogDebugMessage("End Setting Aspose License.");
                OLogger.LogDebugMessage("Start pdf writting.");

                // Rows are in CSV order, so that order sets the page order of the merged PDF.
                for (int i = 0; i <= dtDocumentForMerging.Rows.Count - 1; i++)
                {
                    // The first row whose file exists creates pdfDoc and the output file name.
                    // Rows before it with missing files are skipped.
                    if (pdfDoc == null)
                    {
                        OLogger.LogDebugMessage("Starting pdf writting of : " + (i + 1).ToString());

                        // A row is used only when its path is non-blank and the file exists on
                        // disk.
                        if (!string.IsNullOrEmpty(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                              && !string.IsNullOrWhiteSpace(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                                 && File.Exists(dtDocumentForMerging.Rows[i]["FilePath"].ToString()))
                                 {
                                    pdfDoc = new Document(dtDocumentForMerging.Rows[i]["FilePath"].ToString());
                                    // The output name is chosen once, when the base document is
                                    // opened. It always gets a "pdf" extension, whatever the
                                    // DOC_TYPE of the sources.
                                    mergingDoc = GetFileName(MergedDocumentTransactionEventCode,
                                                                primaryTransactionNumber,
                                                                    secondaryTransactionNumber,
                                                                       tertaryTransactionNumber, "pdf");
                                }

                        else if (string.IsNullOrEmpty(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                                    && string.IsNullOrWhiteSpace(dtDocumentForMerging.Rows[i]["FilePath"].ToString()))
                        {
                            // Only a truly empty path reaches this branch. A whitespace-only path
                            // fails the IsNullOrEmpty test and is logged below as not existing.
                            OLogger.LogDebugMessage(dtDocumentForMerging.Rows[i]["FilePath"].ToString() + 
                                                                    " <" + i.ToString() + "> path is empty.");
                        }
                        else
                        {
                            OLogger.LogDebugMessage(dtDocumentForMerging.Rows[i]["FilePath"].ToString() + 
                                                                        " <" + i.ToString() + "> Not exist on drive");
                        }

                        OLogger.LogDebugMessage("Completed pdf writting of : " + (i + 1).ToString());
                    } // if(i == 0)
                    else
                    {
                        OLogger.LogDebugMessage("Starting pdf writting of : " + (i + 1).ToString());

                        if (!string.IsNullOrEmpty(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                            && !string.IsNullOrWhiteSpace(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                                && File.Exists(dtDocumentForMerging.Rows[i]["FilePath"].ToString()))
                        {
                            pdfTemp = new Document(dtDocumentForMerging.Rows[i]["FilePath"].ToString());
                            // All pages of each later file are appended to the base document, in
                            // row order.
                            pdfDoc.Pages.Add(pdfTemp.Pages);
                            pdfTemp = null;
                        }
                        else if (string.IsNullOrEmpty(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                                    && string.IsNullOrWhiteSpace(dtDocumentForMerging.Rows[i]["FilePath"].ToString()))
                        {
                            OLogger.LogDebugMessage(dtDocumentForMerging.Rows[i]["FilePath"].ToString() + 
                                                                        " <" + i.ToString() + "> path is empty.");
                        }
                        else
                        {
                            OLogger.LogDebugMessage(dtDocumentForMerging.Rows[i]["FilePath"].ToString() + 
                                                                        " <" + i.ToString() + "> Not exist on drive");
                        }
                        OLogger.LogDebugMessage("Completed pdf writting of :" + (i + 1).ToString());
                    } // else if(i == 0)

                    // Every source file that exists is deleted after its turn, including the one
                    // opened as the base, so the temp files written by
                    // CreatedFileFromAttachedOrGeneratedDocmentBytes are removed. Rows with empty
                    // or missing paths have nothing to delete.
                    if (!string.IsNullOrEmpty(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                                && !string.IsNullOrWhiteSpace(dtDocumentForMerging.Rows[i]["FilePath"].ToString())
                                    && File.Exists(dtDocumentForMerging.Rows[i]["FilePath"].ToString()))
                    {
                        OLogger.LogDebugMessage("Deleting " + dtDocumentForMerging.Rows[i]["FilePath"].ToString());
                        File.Delete(dtDocumentForMerging.Rows[i]["FilePath"].ToString());
                        OLogger.LogDebugMessage("Deleted " + dtDocumentForMerging.Rows[i]["FilePath"].ToString());
                    }
                } // for (int i = 0; i <= dtDocumentForMerging.Rows.Count - 1; i++)
                OLogger.LogDebugMessage("End pdf writting.");
                OLogger.LogDebugMessage("Start Merged pdf saving.");
                // If no row had an existing file, pdfDoc is still null here. Save then throws
                // NullReferenceException, and the catch returns the fallback text.
                pdfDoc.Save(mergingDoc);
                OLogger.LogDebugMessage("End Merged pdf saving.");
                return mergingDoc;
            } //try
            catch (Exception ex)
            {
                OLogger.LogErrorMessage(ex.Message);
                OLogger.LogErrorMessage(ex.ToString());
                // Returns a marker string instead of throwing, so MergDocument finds no file and
                // returns false rather than raising an error.
                return "NotGeneratedOrAttached";
            }
            finally
            {
                // Clearing these locals happens after the return value is fixed and does not
                // change what the caller receives.
                memStreamAsposeLicense = null;
                asposeLicensePath = string.Empty;
                pdfDoc = null;
                pdfTemp = null;
                mergingDoc = string.Empty;
            }
        }
        #endregion
    }
}
