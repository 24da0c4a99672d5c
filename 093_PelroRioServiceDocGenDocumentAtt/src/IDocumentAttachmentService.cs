/*
 * Declares the twelve-operation service contract that DocumentAttachmentService implements. It
 * covers attachment, file, event, deal and count queries, plus updates for tokens and promotion
 * flags and deletion of attached documents.
 */
using System.ServiceModel;

namespace PelroRio.Service.DocGen.DocumentAttachment
{

    /// <summary>
    /// By default the service's operation and message names come from these declarations, so
    /// renaming a method or parameter here changes what clients bind to.
    /// </summary>
    [ServiceContract]
    public interface IDocumentAttachmentService
    {
        [OperationContract]
        DC_ResponseDocumentAttachDetails[] GetDocAttachmentDetails(DC_RequestDocumentAttachDetails req);
        [OperationContract]
        DC_ResponseAttachedDocuments[] GetAttachedDocuments(string PrimaryTransactionNUmber, string SecondaryTransactionNUmber, string TertiaryTransactionNumber);
        [OperationContract]
        DC_AttachedFile[] GetAttachedFile(string DTI_ID);
        [OperationContract]
        bool UpdateTokenInstance(string TokenInstancePara);
        [OperationContract]
        DC_DocGenEventDetails[] GetEventDetails();
        [OperationContract]
        AttachedTemsheetDetails[] AttachedDocumentDetails(string DealNo, string MiscData);
        [OperationContract]
        DC_DocGenEventDetails[] GetEventDetailsByMisc(string MiscData, string Issuer);
        [OperationContract]
        DocDealDetails[] DealDetails(string DealNo);
        /// <summary>
        /// The second parameter is named Issuer here but strIssuer in the implementation; this
        /// declaration's name is the one exposed to clients.
        /// </summary>
        [OperationContract]
        DocGenDocCount[] GetAttachedDocumentsCount(string strNoteMasterID, string Issuer, string strTokenID);
        [OperationContract]
        bool UpdatePromotionYN(string NoteMasterID);
        [OperationContract]
        bool DeleteAttachedDocument(string DGT_ID);
        [OperationContract]
        DC_DocGenEventDetails[] GetFilteredEventDetails(string EventType);

    }

}
