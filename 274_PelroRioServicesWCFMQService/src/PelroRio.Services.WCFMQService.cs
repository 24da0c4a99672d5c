/*
 * Declares a WCF service contract with five attribute-marked operations that remote clients can
 * call; four of them return bool, while the order send returns a DC_Result.
 */
namespace PelroRio.Services.WCFMQService
{
    using System.ServiceModel;

    [ServiceContract()]
    public interface IWCFMQService
    {
        [OperationContract()]
        bool SendRFQDataToLP(string RFQID, string userID);

        [OperationContract()]
        DC_Result SendOrderDataToLP(string OrderID, string userID);

        [OperationContract()]
        bool SendOrderExecAckToLP(string OrderID, string userID);

        [OperationContract()]
        bool checkConnectionsAndStartAll(string userID);

        [OperationContract()]
        bool SendSuitabilityRequestToLP(string RFQID, string userID);

        /// <summary>
        /// Without OperationContract, this method and the next one are not part of the WCF
        /// contract, so remote clients cannot call them.
        /// </summary>
        bool SendQuoteCancelToLP(DC_FXO_QuoteCancel_Details[] DC_FXO_QuoteCancel_Data, string userID);

        bool SendFIXMsgStringToLP(DC_SendFIXMsgOnQueue SendFIXMsgDetails);
    }
}
