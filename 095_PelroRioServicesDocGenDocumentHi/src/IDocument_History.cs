/*
 * WCF service contract listing the document history operations that Document_History implements.
 * Each OperationContract method can be called by clients. Operation names, spellings included, are
 * part of the contract, so renaming one breaks existing clients.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [ServiceContract]
    public interface IDocument_History
    {
        [OperationContract]
        DCDocumentHistory[] GetDocumentHistoryDetails(string SearchField);

        [OperationContract]
        DCFileDetails[] GetFileDetails(int DgtId);

        [OperationContract]
        DCEventDetails[] GetEventDetails();

        [OperationContract]
        DCGeneratedDocumentDetails[] GetGeneratedDocumentDetails(string TrancheRefId, string EventCode, string PanId);

        /// <summary>
        /// Returns one file, a zip when several stored files match the tracking id.
        /// </summary>
        [OperationContract]
        DCFileDetails[] GetGeneatedFileDetails(string DocumentTrakingId);


        [OperationContract]
        DCEntityMaster[] GetEntityDetails();

        [OperationContract]
        DCProductClass[] GetProductDetails();

        [OperationContract]
        DCTemplateMaster[] GetTemplateDetails(Int32 ProductId);

        [OperationContract]
        DCDocumentHistory[] GetFilteredDocumentHistoryDetails(DCFilteredGrid dCFilteredGrid);

        [OperationContract]
        bool GetArchiveGeneratedDoc(string NoteRefId_DGT_ID, string IsArchive, string UserID, int EntityId);

        /// <summary>
        /// The parameter names declared here shape the messages; the implementation calls the
        /// second parameter dgtid, which does not change the contract.
        /// </summary>
        [OperationContract]
        DCDocumentUploadAPI[] GetDetailsForDocumentUploadAPI(string notedealid, int DGI_id);

        [OperationContract]
        bool UpdateDocumentExportFlag(string notedealid, int DGI_id, char DocumentExportYN);


        [OperationContract]
        DCDocumentParameters[] GetDocParameter(string notedealid, int DGI_id);


        [OperationContract]
        string ReturnBase64ForDocIndex(string docIndexID);

        [OperationContract]
        DCFileDetails[] ReturnDocumentDetailsToRender(string base64, string doctype, string dealnum);

        [OperationContract]
        bool SearchDocumentValidation(string refid);

        [OperationContract]
        DCDocumentHistory[] GetDocumentViewDetails(string SearchField);

        /// <summary>
        /// The array is converted to a DataTable before the update, and the result is the data
        /// layer's success flag.
        /// </summary>
        [OperationContract]
        bool UpdateEmail_Notification_Status(EmailNotificationStatus[] EmailNotificationStatus, string UserID);
    }
}
