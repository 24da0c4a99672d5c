/*
 * Envelope for a non-RFQ price enquiry: the shared request header at order 1, then the
 * PriceEnquiryRequestDTO carrying the enquiry itself.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace= "http://PelroRio/DataContracts/07/MAR/2018/PelroRioPriceEnquiryRequestDTO")]
    public class PelroRioPriceEnquiryRequestDTO
    {      
        [DataMember(Order = 1)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }

        [DataMember(Order = 2)]
        public PriceEnquiryRequestDTO PriceEnquiryRequest { get; set; }
    }
}
