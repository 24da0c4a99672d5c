/*
 * Declares the WCF operations of the auto-process service. They read queue, token, metadata and
 * background-button details, process a token, and record each action execution.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.AutoProcess.ServiceContract
{
    /// <summary>
    /// Every method below carries OperationContract, so all eight are exposed to clients.
    /// </summary>
    [ServiceContract]
    public interface IAutoprocess
    {      

        [OperationContract]
        DataContract.QueueDetail[] GetQueueDetail(string queuename, string workflowType);

        [OperationContract]
        DataContract.TokenDetails[] getTradeTokenDetails(string currentQId, string workflowType);

        [OperationContract]
        DataContract.ProcessMetaData[] GetAutoProcessMetaData(string loginID, string strBatchRunAt);

        [OperationContract]
        string processToken(string spName, string tokenId, string loginID, string workflowQname);

        [OperationContract]
        DataContract.TokenDetails[] GetAutoProcessData(string queueID, string loginID, string workflowQname);

        [OperationContract]
        DataContract.ButtonIds[] getQueueBackGroundActionButtonIds(string Queueid, string loginID, string workflowQname);

        [OperationContract]
        DataContract.ExeParam[] getModeButtonDetails_queueBackGroundActions(string tokenid, string entityid, long buttonid, string loginID, string workflowQname);

        /// <summary>
        /// It is not marked one-way, so under WCF's request-reply default the caller still waits
        /// for completion even though nothing is returned.
        /// </summary>
        [OperationContract]
        void insertActionExecutionTrail(string tokenid, string queueid, string buttonid, DateTime executedat, string executedBy, string successful_YN, string workflowQname);

    }
}
