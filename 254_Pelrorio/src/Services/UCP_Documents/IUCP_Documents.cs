/*
 * Declares the WCF contract for the document tab. It lists documents and their history, fetches
 * document details and customer or counterparty names for a note master, and turns uploaded bytes
 * into a file.
 */
using System.ServiceModel;
using PelroRio.DataContracts.DC_UCP_Documents;

namespace PelroRio.Services.UCP_Documents
{
    #region UCP_Documents Service Contract
    [ServiceContract]
    public interface IUCP_Documents
    {
        [OperationContract]
        Data_DocumentViewer[] Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string strUseDocgenDBForDocumentTracking, string UserID);

        [OperationContract]
        DocumentHistory[] Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID);

        /// <summary>
        /// Takes eight string arguments, all positional, including the link, document type and
        /// DVH_ID of the document to fetch.
        /// </summary>
        [OperationContract]
        Data_DocumentViewer[] Get_DocumentDetails(string link, string docType, string strUseDocgenDBForDocumentTracking, string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID);

        [OperationContract]
        Document_CustCpy[] CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab, bool custorprod);

        /// <summary>
        /// The byte[] argument is carried inside the WCF message, so large files are bounded by the
        /// binding's message and array size limits.
        /// </summary>
        [OperationContract]
        string GenerateFilesFromByte(byte[] FileData, long ientity);
    }
    #endregion
}
