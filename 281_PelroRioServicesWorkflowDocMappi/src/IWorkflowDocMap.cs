/*
 * WCF service contract for workflow document mapping: six read operations return arrays of data
 * contracts, and two take arrays of mapping rows to save or delete and return a bool.
 */
using System.ServiceModel;

namespace PelroRio.Services.WorkflowDocMapping
{
    [ServiceContract]
    public interface IWorkflowDocMap
    {
        [OperationContract]
        dcWorkflowType[] DB_fillWorkflowType();

        /// <summary>
        /// An empty WFTYpe returns every queue; any other value filters by workflow type ID.
        /// </summary>
        [OperationContract]
        DC_FIllQueue[] DB_FIllQueue(string WFTYpe);

        [OperationContract]
        DC_Fill_DocEvent[] DB_Fill_DocEvent();

        [OperationContract]
        DC_Fill_QObjEventMapDeails[] DB_Fill_QObjEventMapDeails(string WFTYpe);

        [OperationContract]
        DC_FillObjectType[] DB_Fill_DocObjectType();

        [OperationContract]
        bool DB_DeleteQEventMapping(DC_Fill_QObjEventMapDeails[] Workflow);

        [OperationContract]
        bool DB_Insert_PriceDetails(DC_Fill_QObjEventMapDeails[] SaveButtonMasterData);

        [OperationContract]
        DC_FillObjectType[] DB_Fill_WFObjectType();
    }
}
