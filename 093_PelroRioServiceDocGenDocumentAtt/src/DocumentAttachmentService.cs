/*
 * Exposes document-attachment lookups and updates as service operations, each a thin pass-through
 * to a new DatabaseOperations object built around one shared logger. The logger is created once in
 * the constructor from the LOG section of the configuration file, and it is the only state the
 * operations share. Every operation writes a begin debug symbol and calls one database method;
 * UpdateTokenInstance calls two, in a fixed order. Query results are turned into arrays. Any
 * exception is logged and then either rethrown or wrapped in PelroRioServiceException, and the end
 * symbol is written in finally.
 */
using System;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.DocGen.DocumentAttachment
{
    public class DocumentAttachmentService : IDocumentAttachmentService
    {
        #region Variable
        /// <summary>
        /// Assigned only in the constructor and then handed to every DatabaseOperations instance,
        /// so all operations and their database calls write to the same log.
        /// </summary>
        NDLib.Core.Com.Logger OLogger = null;
        #endregion
        #region Constructor
        public DocumentAttachmentService()
        {
            // Entity name and login id are both the fixed text "Auto". If InitializeLogger throws
            // from its fallback branch, constructing the service fails.
            OLogger = InitializeLogger("Auto", "Auto");
        }
        #endregion
        #region Method
        /// <summary>
        ///Method to Initialize Logger
        /// </summary>
        /// <param name="EntityName">EntityName </param>
        /// <param name="LoginId">LOginID </param>
        private NDLib.Core.Com.Logger InitializeLogger(string EntityName, string LoginId)
        {
            // Reads ServiceLogPath, LogLevel and WriteLogFileFormat from the LOG section, each
            // defaulting to an empty string. Only the directory part of ServiceLogPath is used, so
            // "logs/service.log" gives the directory "logs".
            try
            {
                return new NDLib.Core.Com.Logger(LoginId,
                                                "DocumentAttachment",
                                                EntityName,
                                                System.IO.Path.GetDirectoryName(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                                false,
                                                SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                                                SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "")
                                                );
            }
            catch (Exception)
            {
                // Any exception in the first attempt lands here and falls back to level DEBUG and
                // format INTERNAL. ServiceLogPath is read and passed to GetDirectoryName again, so
                // an error from that read or path is not caught here and reaches the constructor.
                return new NDLib.Core.Com.Logger(LoginId,
                                               "DocumentAttachment",
                                               EntityName,
                                               System.IO.Path.GetDirectoryName(SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                                               false,
                                               "DEBUG",
                                               "INTERNAL"
                                               );
            }

        }

        /// <summary>
        ///to get the details of Attached documents of request id
        /// </summary>
        /// <param name="req">request id</param>
        /// <returns>return DC_ResponseDocumentAttachDetails[]</returns>
        public DC_ResponseDocumentAttachDetails[] GetDocAttachmentDetails(DC_RequestDocumentAttachDetails req)
        {
            try
            {
                // The begin symbol here and the end symbol in finally bracket every call,
                // including calls that throw, so the two symbols stay paired in the log.
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                // A fresh DatabaseOperations is built per call, so nothing but the logger carries
                // over from one request to the next.
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // The database result goes through ToList and then ToArray to give the array type
                // the contract declares.
                return databaseOperations.GetDocumentAttachmentDetails(req).ToList<DC_ResponseDocumentAttachDetails>().ToArray();

            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("GetDocAttachmentDetails : " + ex.ToString());
                // Rethrown as the original exception type, unlike the operations that wrap errors
                // in PelroRioServiceException.
                throw ex;
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// to get the attached document 
        /// </summary>
        /// <returns>return DC_ResponseAttachedDocuments[]</returns>
        public DC_ResponseAttachedDocuments[] GetAttachedDocuments(string PrimaryTransactionNUmber, string SecondaryTransactionNUmber, string TertiaryTransactionNumber)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // The three transaction numbers are forwarded unchanged and in the same order;
                // nothing here checks them for null or empty values.
                return databaseOperations.GetAttachedDocuments(PrimaryTransactionNUmber, SecondaryTransactionNUmber, TertiaryTransactionNumber).ToList<DC_ResponseAttachedDocuments>().ToArray();

            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("GetAttachedDocuments : " + ex.ToString());
                throw ex;
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To get the Attached File
        /// </summary>
        /// <param name="DTI_ID">Document Tracking Id</param>
        public DC_AttachedFile[] GetAttachedFile(string DTI_ID)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // DTI_ID is forwarded as given, and the contract returns an array of file records
                // for that one id rather than a single file.
                return databaseOperations.GetAttachedFile(DTI_ID).ToList<DC_AttachedFile>().ToArray();
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("GetAttachedFile : " + ex.ToString());
                throw ex;
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// to update the token instance table
        /// </summary>
        public bool UpdateTokenInstance(string TokenInstancePara)
        {
            // Declared outside try so that finally can clear it whether the updates succeed or
            // throw.
            DatabaseOperations databaseOperations = null;
            try
            {
                //Write method start symbol
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                // The raw parameter is logged before it is parsed, so a malformed value still
                // shows up in the log when the split or indexing below fails.
                if (OLogger != null) OLogger.LogDebugMessage("Token Push Param : " + TokenInstancePara);
                databaseOperations = new DatabaseOperations(OLogger);
                // TokenInstancePara must hold at least six colon-separated parts. With fewer,
                // reading TokenParam[5] throws IndexOutOfRangeException, and a null value throws
                // on Split; the catch logs and rethrows both. Example: "a:b:c:d:D1:I1" gives
                // TokenParam[4] = "D1" and TokenParam[5] = "I1".
                string[] TokenParam = TokenInstancePara.Split(':');

                if (OLogger != null) OLogger.LogDebugMessage("Start : UpdateNoteMasterDocAttchButtonPressedFlag");
                //Update the BtnDocAttchPressedYN to 'Y' on GenerateTemplateSetup table
                databaseOperations.UpdateNoteMasterDocAttchButtonPressedFlag(TokenParam[4], TokenParam[5]); // TokenParam[4] --> DealNo, TokenParam[5] --> Issuer
                if (OLogger != null) OLogger.LogDebugMessage("End : UpdateNoteMasterDocAttchButtonPressedFlag");

                // Reached only after the flag update returned without throwing. The full, unsplit
                // TokenInstancePara goes to the token update, and its boolean becomes the
                // operation's result.
                if (OLogger != null) OLogger.LogDebugMessage("Start : UpdateTokenInstance");
                //Update the token Instance table
                return databaseOperations.UpdateTokenInstance(TokenInstancePara);
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("UpdateTokenInstance : " + ex.ToString());
                throw ex;
            }
            finally
            {
                databaseOperations = null;
                //Write method end symbol
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// to fetch the event details
        /// </summary>
        public DC_DocGenEventDetails[] GetEventDetails()
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // Takes no filter and returns everything GetEventDetails yields;
                // GetEventDetailsByMisc and GetFilteredEventDetails are the parameterised lookups.
                return databaseOperations.GetEventDetails().ToList<DC_DocGenEventDetails>().ToArray();
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("GetEventDetails : " + ex.ToString());
                throw ex;
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///to get the list of attached tempsheets
        /// </summary>
        public AttachedTemsheetDetails[] AttachedDocumentDetails(string DealNo, string MiscData)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // DealNo and MiscData are passed to DBAttachedDocumentDetails unchanged and in
                // that order; errors are logged and rethrown unwrapped.
                return databaseOperations.DBAttachedDocumentDetails(DealNo, MiscData).ToList<AttachedTemsheetDetails>().ToArray();
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("AttachedDocumentDetails : " + ex.ToString());
                throw ex;
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the event details that DBGetEventDetailsByMisc yields for a MiscData and Issuer
        /// pair, as an array. Unlike the parameterless GetEventDetails, a failure here reaches
        /// callers wrapped in PelroRioServiceException rather than as the original exception.
        /// </summary>
        public DC_DocGenEventDetails[] GetEventDetailsByMisc(string MiscData, string Issuer)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                return databaseOperations.DBGetEventDetailsByMisc(MiscData, Issuer).ToList<DC_DocGenEventDetails>().ToArray();
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("GetEventDetailsByMisc : " + ex.ToString());
                // Wrapped in PelroRioServiceException tagged "GetEventDetails", not
                // "GetEventDetailsByMisc". Callers matching on that tag cannot tell the two apart.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "GetEventDetails");
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the DBDealDetails rows for one DealNo as an array; errors are logged and
        /// rethrown unwrapped, as in the other plain queries.
        /// </summary>
        public DocDealDetails[] DealDetails(string DealNo)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                return databaseOperations.DBDealDetails(DealNo).ToList<DocDealDetails>().ToArray();
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("DealDetails : " + ex.ToString());
                throw ex;
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns document counts for a note master id, issuer and token id; the three strings go
        /// to DBGetAttachedDocumentsCount unchanged and in the same order.
        /// </summary>
        public DocGenDocCount[] GetAttachedDocumentsCount(string strNoteMasterID, string strIssuer, string strTokenID)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                return databaseOperations.DBGetAttachedDocumentsCount(strNoteMasterID, strIssuer, strTokenID).ToList<DocGenDocCount>().ToArray();
            }
            catch (Exception ex)
            {
                // This log text does not contain the method name, so searching the log for
                // GetAttachedDocumentsCount will not find its failures.
                if (OLogger != null) OLogger.LogErrorMessage("Error occured in fetching documents count : " + ex.ToString());
                // Wrapped in PelroRioServiceException without an operation tag.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Update Promotion Flag
        /// </summary>
        /// <param name="NoteMasterID"></param>
        public bool UpdatePromotionYN(string NoteMasterID)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // The boolean from DBUpdatePromotionYN is returned as is; a failure comes back as
                // an exception, not as false.
                return databaseOperations.DBUpdatePromotionYN(NoteMasterID);
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("UpdatePromotionYN : " + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "UpdatePromotionYN");
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// To delete attached document details
        /// </summary>
        /// <param name="DGT_ID"></param>
        public bool DeleteAttachedDocument(string DGT_ID)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // The boolean comes straight from DBDeleteAttachedDocument. Failures surface as
                // PelroRioServiceException, not as false.
                return databaseOperations.DBDeleteAttachedDocument(DGT_ID);
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("DeleteAttachedDocument : " + ex.ToString());
                throw new SVCLib.Core.Com.PelroRioServiceException(ex, "DeleteAttachedDocument");
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To fetch the filtered event details
        /// </summary>
        /// <param name="EventType">Blank</param>
        public DC_DocGenEventDetails[] GetFilteredEventDetails(string EventType)
        {
            try
            {
                if (OLogger != null) OLogger.WriteMethodBeginDebugSymbol();
                DatabaseOperations databaseOperations = new DatabaseOperations(OLogger);
                // EventType is passed through without any checks, so whether an empty or null
                // value is accepted depends entirely on GetFilteredEventDetails in
                // DatabaseOperations.
                return databaseOperations.GetFilteredEventDetails(EventType).ToList<DC_DocGenEventDetails>().ToArray();
            }
            catch (Exception ex)
            {
                if (OLogger != null) OLogger.LogErrorMessage("GetFilteredEventDetails : " + ex.ToString());
                throw ex;
            }
            finally
            {
                if (OLogger != null) OLogger.WriteMethodEndDebugSymbol();
            }
        }

        #endregion
    }
}
