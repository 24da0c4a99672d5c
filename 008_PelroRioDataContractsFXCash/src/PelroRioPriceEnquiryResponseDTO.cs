/*
 * Returns a price enquiry result behind the shared response header; the KnownType list lets the
 * result be a PriceEnquiryExtendedResponseDTO as well as the base type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [KnownType(typeof(PriceEnquiryResponseDTO))]
    [KnownType(typeof(PriceEnquiryExtendedResponseDTO))]
    [DataContract(Namespace = "http://PelroRio/DataContracts/07/MAR/2018/PelroRioPriceEnquiryResponseDTO")]
    public class PelroRioPriceEnquiryResponseDTO
    {
        /// <summary>
        /// Ensures both members start non-null when code builds a response; deserialization skips
        /// constructors, so a received message missing either member still leaves it null.
        /// </summary>
        public PelroRioPriceEnquiryResponseDTO()
        {
            PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
            PriceEnquiryResponse = new PriceEnquiryResponseDTO();
        }

        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }

        [DataMember(Order = 2)]
        public PriceEnquiryResponseDTO PriceEnquiryResponse { get; set; }        
    }
}
