/*
 * WCF contract for the RFS FIX service: it sets up the FIX connection and sends RFQ and order
 * requests, and none of these return a value.
 */
using System.ServiceModel;
using PelroRio.Services.DataContracts;

namespace PelroRio.Services.FIXRFS
{
    [ServiceContract]
    public interface IFIXRFS
    {
        [OperationContract]
        void InitializeFIXConnection();

        [OperationContract]
        void RFQRequest(RFQRequestDetails RFQRequestDetails);

        [OperationContract]
        void OrderRequest(OrderRequestDetails OrderRequestDetails);
    }
}
