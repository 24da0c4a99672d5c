/*
 * WCF contract for the EQC FIX service: the suitability request and the order acknowledgement
 * return bool, while the RFQ, order and cancel requests return nothing.
 */
using System.Collections.Generic;
using System.ServiceModel;
using PelroRio.Services.DataContracts;

namespace PelroRio.Services.FIXEQC
{
    [ServiceContract]
    public interface IFIXEQC
    {
        [OperationContract]
        bool SendSuitabilityRequestToLP(string RFQID, string userID);

        [OperationContract]
        bool SendOrderAckToLP(string RFQID);

        /// <summary>
        /// The two EQCRFQRequest overloads carry distinct Name values because operation names in
        /// one WCF contract must be unique; this one takes a bulk list.
        /// </summary>
        [OperationContract(Name = "EQCRFQRequest1")]
        void EQCRFQRequest(List<EQCBulkRFQRequest> BulkRFQRequest, string product);

        [OperationContract(Name = "EQCRFQRequest2")]
        void EQCRFQRequest(string RFQID, string product);

        [OperationContract]
        void EQCOrderRequest(string RFQIDs);

        [OperationContract]
        void EQCOrderCancelRequest(string RFQIDs);
    }
}
