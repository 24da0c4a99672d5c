/*
 * Declares the WCF service contract without web attributes, implemented by DocumentViewer, for
 * listing a deal's tracked documents and fetching the newest generated file for a deal and event.
 */
using System.ServiceModel;

namespace Pelrorio.Services.DocumentViewer
{
    [ServiceContract]
    public interface IDocumentViewer
    {
        [OperationContract]
        DCDocgenTracking[] DB_GetDocuments(string DealNo);

        [OperationContract]
        DCDocgenTrackingImage[] DB_GetDocBody(string TokenId, string PrimaryTransactionNumber, string SecondaryTransactionNumber, string TertiaryTransactionNumber, string EventCode);
    }
}
