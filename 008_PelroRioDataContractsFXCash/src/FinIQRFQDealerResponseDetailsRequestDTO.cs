/*
 * Request envelope pairing the shared request header with the RFQ_ID whose dealer-response details
 * are asked for.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class FinIQRFQDealerResponseDetailsRequestDTO
    {
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }


        [DataMember(Order = 2)]
        public string RFQ_ID { get; set; }

    }

}
