/*
 * Serves the two IDocumentViewer operations by handing each call to a new DocumentViewerDataBase
 * and converting the DataTable it returns into a data contract array. The constructor builds one
 * Logger from the LOG section of the INI settings, and both operations share it. Each operation
 * writes START and END debug lines around its query, and the finally block writes END even when
 * the query fails.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.IO;

namespace Pelrorio.Services.DocumentViewer
{
    public class DocumentViewer : IDocumentViewer
    {
        #region << Properties >>

        /// <summary>
        /// Set once in the constructor and passed to every DocumentViewerDataBase, so query text
        /// and errors from both operations land in the same log.
        /// </summary>
        Logger OLogger;

        #endregion

        #region << Constructors >>

        /// <summary>
        /// Private constructor
        /// </summary>
        private DocumentViewer()
        {

            OLogger = InitializeLogger("Auto", "AutoId");

        }

        #endregion

        #region <<funcations >>
        /// <summary>
        /// GetDirectoryName reduces LOG.ServiceLogPath to its directory. D:\Logs\Service\viewer.log
        /// gives D:\Logs\Service, but D:\Logs\Service with no trailing separator gives D:\Logs.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            try
            {
                return new Logger(LoginId, "DocumentViwer", EntityName,
                  Path.GetDirectoryName(
                  PELRORIO_INI_READER.Instance().Read("LOG",
                                               "ServiceLogPath",
                                               "")),
                  false,
                  PELRORIO_INI_READER.Instance().Read("LOG",
                                                    "LogLevel",
                                                    ""),
                  PELRORIO_INI_READER.Instance().Read("LOG",
                                                    "WriteLogFileFormat",
                                                    ""));


            }
            catch (Exception)
            {
                // Used when building the configured logger throws. The level is fixed at DEBUG and
                // the format at INTERNAL instead of the LogLevel and WriteLogFileFormat settings.
                return new Logger(LoginId, "AttachDocument", EntityName,
                   Path.GetDirectoryName(
                   PELRORIO_INI_READER.Instance().Read("LOG",
                                                "ServiceLogPath",
                                                "")),
                   false,
                   "DEBUG",
                   "INTERNAL");
            }
        }


        #endregion

        #region << Document Viewer Request >>


        /// <summary>
        /// get documents
        /// </summary>
        public DCDocgenTracking[] DB_GetDocuments(string NoteRefId)
        {
            try
            {
                OLogger.LogDebugMessage("START : Get Documents");

                DocumentViewerDataBase ODb = new DocumentViewerDataBase(OLogger);

                // NoteRefId becomes the Note_Ref_ID filter. The selected DGT_ID, Event_Code and
                // Created_At columns share their names with the DCDocgenTracking properties.
                return ODb.DBGetDocuments(NoteRefId).ToList<DCDocgenTracking>().ToArray();
            }
            catch (Exception Oex)
            {
                // Only the stack trace is logged before the exception goes back to the caller, and
                // the finally block still writes the END line.
                OLogger.LogErrorMessage(Oex.StackTrace.ToString());
                throw Oex;
            }
            finally
            {
                OLogger.LogDebugMessage("END : Get Documents");
            }
        }

        /// <summary>
        /// Get document byte[]
        /// </summary>
        public DCDocgenTrackingImage[] DB_GetDocBody(string TokenId, string PrimaryTransactionNumber, string SecondaryTransactionNumber, string TertiaryTransactionNumber, string EventCode)
        {
            try
            {
                OLogger.LogDebugMessage("START : Get Document Body");

                DocumentViewerDataBase ODb = new DocumentViewerDataBase(OLogger);

                // The query returns at most one row, so the array has at most one element: the
                // latest image for the given transaction number and event.
                return ODb.DBGetDocBody(TokenId, PrimaryTransactionNumber, SecondaryTransactionNumber, TertiaryTransactionNumber, EventCode).ToList<DCDocgenTrackingImage>().ToArray();
            }
            catch (Exception Oex)
            {
                OLogger.LogErrorMessage(Oex.StackTrace.ToString());
                throw Oex;
            }
            finally
            {
                OLogger.LogDebugMessage("END : Get Document Body");
            }
        }

        #endregion
    }
}
