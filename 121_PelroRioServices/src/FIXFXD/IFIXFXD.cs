/*
 * WCF contract for the FXD FIX service: the RFS request, quote cancel and execution
 * acknowledgement return Boolean, and the order request returns a DC_Result.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.DTO;

namespace PelroRio.Services.FIXFXD
{
    [ServiceContract]
    public interface IFIXFXD
    {
        [OperationContract]
        Boolean FXDRFSRequest(string RFQID, string userID);

        /// <summary>
        /// The cancels come as an array, so several quotes can be cancelled in one call.
        /// </summary>
        [OperationContract]
        Boolean SendQuoteCancelToLP(DC_FXO_QuoteCancel_Data[] DC_FXO_QuoteCancel_Data, string userID);

        [OperationContract]
        DC_Result FXDOrderRequest(string OrderID, string userID);

        [OperationContract]
        Boolean SendOrderExecAckToLP(string OrderID, string userID);
    }
}
