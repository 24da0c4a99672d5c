using System.ServiceModel;

namespace PelroRio.Services.WorkflowDashboard
{
    /// <summary>
    /// The workflow dashboard's contract (not in the code; written from WorkflowDashboardService): the token counts of
    /// each workflow, and of each queue of one workflow, between two dates.
    /// </summary>
    [ServiceContract]
    public interface IWorkflowDashboard
    {
        [OperationContract]
        DC_getWFCount[] getTokenData(string fromDate, string toDate, string loginId, string entityId);

        [OperationContract]
        DC_getWFCount[] getWFName(string fromDate, string toDate, string loginId, string entityId);

        [OperationContract]
        DC_getQueueCount[] getWFTokenList(string fromDate, string toDate, string loginId, string entityId, string wfId);
    }
}
