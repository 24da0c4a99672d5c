/*
 * One-way WCF contract: callers publish an RFQ ID and get no reply.
 */
using System.ServiceModel;
namespace PelroRio.Services.ELNRFQ
{
    [ServiceContract]
    interface IELNRFQResponse
    {
        [OperationContract(IsOneWay = true)]

        void PublishEQPriceToSubscriber(string strRFQID);
    }
}
