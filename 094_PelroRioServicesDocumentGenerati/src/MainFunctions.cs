/*
 * Runs document generation and document attachment requests, each with its own logging. Each entry
 * method builds a Logger from INI settings, keyed on the request's transaction number, the caller
 * and the login, and wraps it in LogMessages. It then hands the request to AttachmentOrGeneration.
 * Any exception is logged and rethrown as PelroRioServiceException. The finally blocks close the
 * log banner, copy the text buffered in LogMessages into the local logger and write the end
 * marker. The file also holds a plain text-formatting holder and the serialized attachment
 * response contract.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocumentGeneration
{
    #region TextFormatting

    class TextFormatting
    {
        internal string Text;
        internal string FontName;
        internal double FontSize;
        internal double ParagraghLineSpacing;
        internal bool UseBookmarkBuilderFormatting;
    }

    #endregion

    #region DocAttachResponse

    [DataContract(Name = "DocAttachResponse")]
    public class  DocAttachResponse
    {
        /// <summary>
        /// Order fixes this element's position in the serialized output, and IsRequired makes
        /// DataContractSerializer reject input that lacks it; the next member follows the same
        /// rules at position 2.
        /// </summary>
        [DataMember(Order = 1, IsRequired=true)]
        public long DocGenTackingId { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public long DocGenTrackingImageId { get; set; }
    }

    #endregion

    class MainFunctions
    {
        #region GenerateDocument

        /// <summary>
        /// Returns one DocGenResponse for each row of the DataTable that StartDocumentGeneration
        /// produces, mapped by the ToList extension.
        /// </summary>
        internal DocGenResponse[] GenerateDocument(DocGenRequest ObjDocGenRequest, string CallingFor)
        {
            System.Data.DataTable returnDataTable = null;
            LogMessages myLogger = null;
            Logger myLocalLogger = null;

            try
            {
                // If ObjDocGenRequest is null, this line throws before any logger exists, so the
                // catch logs nothing but still wraps the exception.
                myLocalLogger = InitializeLogger(ObjDocGenRequest.BulkTransactionNumber, CallingFor, ObjDocGenRequest.LoginId);

                if (myLocalLogger != null) myLocalLogger.WriteMethodBeginDebugSymbol();

                myLogger = new LogMessages(myLocalLogger, ObjDocGenRequest.HomeEntityId); 

                myLogger.InformationLog("==========================================================================================================================");
                myLogger.InformationLog("Start : Document Generation.");

                returnDataTable = (new AttachmentOrGeneration(myLogger)).StartDocumentGeneration(ObjDocGenRequest);

                myLogger.InformationLog("End : Document Generation.");
                // A null table becomes an exception with an empty message, so the catch turns it
                // into a PelroRioServiceException and the caller never gets null back.
                if (returnDataTable == null)
                    throw new Exception("");

                // The array is fully built before the finally block runs, so disposing the table
                // there does not affect the returned responses.
                return returnDataTable.ToList<DocGenResponse>().ToArray();
            }
            catch (Exception exc)
            {
                if (myLogger != null) myLogger.ErrorLog(exc.ToString(), null);
                else if (myLocalLogger != null) myLocalLogger.LogErrorMessage(exc.ToString());
                // Every failure reaches the caller as PelroRioServiceException with the original
                // exception kept inside it.
                throw new PelroRioServiceException(exc, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
            finally
            {
                if (myLogger != null) myLogger.InformationLog("==========================================================================================================================");
                if (myLocalLogger != null)
                {
                    // Text buffered by LogMessages is written as a single debug entry, and only
                    // when it contains something other than whitespace.
                    if (!(string.IsNullOrEmpty(myLogger.MyLocalLoggerSB.ToString()) || string.IsNullOrWhiteSpace(myLogger.MyLocalLoggerSB.ToString())))
                        myLocalLogger.LogDebugMessage(myLogger.MyLocalLoggerSB.ToString());
                    myLocalLogger.WriteMethodEndDebugSymbol();
                }
                if (returnDataTable != null)
                {
                    returnDataTable.Dispose();
                }
            }
        }

        #endregion

        #region AttachDocument

        /// <summary>
        /// docgenTrackingId is whatever StartDocumentAttachment sets; logging and error wrapping
        /// work the same way as in GenerateDocument.
        /// </summary>
        internal bool AttachDocument(DocGenRequest ObjDocGenRequest, out long docgenTrackingId, string CallingFor = "")
        {
            LogMessages myLogger = null;
            Logger myLocalLogger = null;

            try
            {
                myLocalLogger = InitializeLogger(ObjDocGenRequest.BulkTransactionNumber, CallingFor, ObjDocGenRequest.LoginId);

                if (myLocalLogger != null) myLocalLogger.WriteMethodBeginDebugSymbol();

                myLogger = new LogMessages(myLocalLogger, ObjDocGenRequest.HomeEntityId);

                myLogger.InformationLog("==========================================================================================================================");
                myLogger.InformationLog("Start : Document Attachment.");


                bool isattached = new AttachmentOrGeneration(myLogger).StartDocumentAttachment(ObjDocGenRequest, out docgenTrackingId, CallingFor);

                myLogger.InformationLog("End : Document Attachment.");

                return isattached;
            }
            catch (Exception exc)
            {
                if (myLogger != null) myLogger.ErrorLog(exc.ToString(), null);
                else if (myLocalLogger != null) myLocalLogger.LogErrorMessage(exc.ToString());
                throw new PelroRioServiceException(exc, LogDestination.DISKFILE | LogDestination.EVENTLOG);
            }
            finally
            {
                if (myLogger != null) myLogger.InformationLog("==========================================================================================================================");
                if (myLocalLogger != null)
                {
                    if (!(string.IsNullOrEmpty(myLogger.MyLocalLoggerSB.ToString()) || string.IsNullOrWhiteSpace(myLogger.MyLocalLoggerSB.ToString())))
                        myLocalLogger.LogDebugMessage(myLogger.MyLocalLoggerSB.ToString());
                    myLocalLogger.WriteMethodEndDebugSymbol();
                }
            }
        }

        #endregion

        #region InitializeLogger

        private Logger InitializeLogger(string TransactionNumber, string Caller, string LoginId)
        {
            Logger myLogger;

            try
            {
                // A number with no ':' counts as a single request, so "Gen" with "TX1" gives the
                // caller "Gen_TX1". A number like "A:B" splits into two parts and gives "Gen_Bulk"
                // with a blank transaction number. A null TransactionNumber throws here and falls
                // through to the fallback logger.
                if (TransactionNumber.Split(':').Length == 1) // single doc gen
                    Caller = Caller + "_" + TransactionNumber.Replace(":", "_");
                else // bulk
                {
                    Caller += "_Bulk";
                    TransactionNumber = "";
                }

                if (string.IsNullOrEmpty(LoginId)) LoginId = "NoUser";
                if (string.IsNullOrEmpty(Caller)) Caller = "DocGen";
                if (string.IsNullOrEmpty(TransactionNumber)) TransactionNumber = "";

                // Each setting passes a default to the INI reader, and the lines below also
                // replace empty results, so level and method are never blank.
                string logLevel = PELRORIO_INI_READER.Instance().Read("Log", "LogLevel", "INFO");
                string loggingMethod = PELRORIO_INI_READER.Instance().Read("Log", "WriteLogFileFormat", "INTERNAL");
                string loggingPath = PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", Path.GetTempPath());

                if (string.IsNullOrEmpty(logLevel)) logLevel = "INFO";
                if (string.IsNullOrEmpty(loggingMethod)) loggingMethod = "INTERNAL";
                // A configured path that does not exist as a directory is replaced by the temp
                // folder rather than causing a failure.
                if (!Directory.Exists(loggingPath)) loggingPath = Path.GetTempPath();

                // Any value that starts with Y after trimming, such as "yes" or " y", turns growth
                // control on; "NO" or "" turns it off.
                bool ControlLogFileGrowth = PELRORIO_INI_READER.Instance().Read("Log", "ControlLogFileGrowth", "YES").Trim().ToUpper().StartsWith("Y");
                // A non-numeric size such as "1MB" falls back to 1024 KB.
                int LogFileMaxSizeKB; if (!int.TryParse(PELRORIO_INI_READER.Instance().Read("Log", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out LogFileMaxSizeKB)) LogFileMaxSizeKB = 1024;

                //Create a Instance of Logger
                myLogger = new Logger(LoginId, Caller, TransactionNumber, loggingPath, true, logLevel, loggingMethod);

                //To Control the size of Err Log File as per the INI file
                myLogger.SetLogSizeControlParams(ControlLogFileGrowth, LogFileMaxSizeKB);
            }
            catch (Exception)
            {
                //Create a Instance of Logger
                myLogger = new Logger("NoUser", "DocGen", "UnKnown", Path.GetTempPath(), "DEBUG", "INTERNAL");
                // The fallback logger used after any failure above keeps growth control on with
                // the same 1024 KB cap as the INI default.
                myLogger.SetLogSizeControlParams(true, 1024);
            }

            return myLogger;
        }

        #endregion
    }
}
