/*
 * Serves document data for a note master. The viewer, history, details and customer or
 * counterparty lookups each forward their arguments to one DB_UCP_Documents provider, turn the
 * returned table into an array of data contracts, and wrap any failure in
 * PelroRioServiceException. GenerateFilesFromByte works differently: it writes raw bytes to a
 * temporary file under a folder configured for the entity, opens that file as a Word-processing
 * package and returns the body text. It rethrows its exception without wrapping it.
 */
using System;
using System.Data;
using System.Net.Mail;
using PelroRio.DB_Provider.UCP_Documents;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.DC_UCP_Documents;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.SqlClient;
using System.IO;

namespace PelroRio.Services.UCP_Documents
{
    public class UCP_Documents:IUCP_Documents
    {
        /// <summary>
        /// Provider used by every lookup method of this instance; it is created in the constructor.
        /// GenerateFilesFromByte is the only method that does not use it.
        /// </summary>
        DB_UCP_Documents oDB;
        public UCP_Documents()
        {
            oDB = new DB_UCP_Documents();
        }
        #region Public Methods

        /// <summary>
        /// Fill_Grid_DocumentViewer
        /// </summary>
        /// <param name="noteMasterId"></param>
        /// <param name="customerId"></param>
        /// <param name="strUseDocgenDBForDocumentTracking"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public Data_DocumentViewer[] Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string strUseDocgenDBForDocumentTracking, string UserID)
        {
            try
            {
                DataTable dtGrp = new DataTable();
                // Any failure, including one from the table-to-list conversion, reaches the caller
                // wrapped in PelroRioServiceException rather than as the raw exception.
                return oDB.DB_Fill_Grid_DocumentViewer(noteMasterId, customerId, strUseDocgenDBForDocumentTracking, UserID).ToList<Data_DocumentViewer>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Get Document History
        /// </summary>
        /// <param name="DGTID"></param>
        /// <param name="strUseDocgenDBForDocumentTracking"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public DocumentHistory[] Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID)
        {
            try
            {
                DataTable dtGrp = new DataTable();
                // The document ID, tracking switch and user go to the provider unchanged, and each
                // row becomes a DocumentHistory entry.
                return oDB.DB_Fill_DocumentHistory(DGTID, strUseDocgenDBForDocumentTracking, UserID).ToList<DocumentHistory>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Get_DocumentDetails
        /// </summary>
        /// <param name="link"></param>
        /// <returns></returns>
        public Data_DocumentViewer[] Get_DocumentDetails(string link, string docType, string strUseDocgenDBForDocumentTracking, string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID)
        {
            string strDocTyp = string.Empty;
            string strSrc = string.Empty;
            string strsourceName = string.Empty;
            try
            { 
                DataTable dtGrp = new DataTable();
                // All eight arguments, including the link and document type, are forwarded in
                // order; the result uses the same Data_DocumentViewer contract as
                // Fill_Grid_DocumentViewer.
                return oDB.DB_Get_DocumentDetails(link, docType, strUseDocgenDBForDocumentTracking, noteMasterId, customerId, dealNo, DVH_ID, UserID).ToList<Data_DocumentViewer>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public Document_CustCpy[] CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab, bool custorprod)
        {
            try
            {
                DataTable dtGrp = new DataTable();
                // custorprod is forwarded as a bool along with the setting string, and the rows
                // become Document_CustCpy entries.
                return oDB.DB_Get_CustomerCptyName(noteMasterId, UCP_UseCustomerFromROHinEventTab, custorprod).ToList<Document_CustCpy>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion

        #region Swift Advise

        /// <summary>
        /// Writes the bytes to a file name unique to each call in the entity's DOCGEN_TEMP_PATH folder.
        /// </summary>
        public string GenerateFilesFromByte(byte[] FileData, long ientity)
        {
            string strOutputfile = string.Empty, strFolderPath = string.Empty, strTemplateFile = string.Empty;
            string strHTML = string.Empty;
            try
            {
                // The folder is read on each call from the configuration of the given entity, so
                // different entities can resolve to different folders.
                strFolderPath = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
                // A backslash and a GUID in "N" format (32 hex digits, no hyphens) make the name
                // distinct per call. For example, a folder value of D:\Docs gives
                // D:\Docs\Temp_SwiftAdvise_ followed by 32 hex digits and .PDF.
                strFolderPath = strFolderPath+"\\Temp_SwiftAdvise_" + Guid.NewGuid().ToString("N") + ".PDF";

                // Each call writes its own temp file, which is deleted when the call ends.
                File.WriteAllBytes(strFolderPath, FileData);
                // The package is opened with write access, but nothing is saved. Only the main
                // part's body InnerText is read, which joins the text of its descendant elements
                // with no separators, so text in headers, footers and other parts is not returned.
                // The using block closes the file before the finally block deletes it.
                using (var wordDocument = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(strFolderPath, true))
                {
                    strHTML = wordDocument.MainDocumentPart.Document.Body.InnerText;
                }
                return strHTML;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // The existence check skips deletion when the file was never created, for example
                // when the configuration read or File.WriteAllBytes threw; File.Exists returns
                // false for an empty path.
                if (File.Exists(strFolderPath))
                    File.Delete(strFolderPath);
            }
        }

        #endregion
    }
}
