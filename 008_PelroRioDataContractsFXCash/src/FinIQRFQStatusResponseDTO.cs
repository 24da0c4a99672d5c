/*
 * Returns an RFQ status result, an RFQStatusResponseDTO, under the standard response header.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/11/NOV/2018/FinIQRFQStatusResponseDTO")]
    public class FinIQRFQStatusResponseDTO
    {
        /// <summary>
        /// Creating both parts up front lets code that builds this object with new set their fields
        /// without null checks. The data contract serializer does not run constructors, so a
        /// deserialized instance relies on the XML for them.
        /// </summary>
        public FinIQRFQStatusResponseDTO()
        {
            PelroRioResponseHeader = new PelroRioResponseHeaderDTO();
            RFQStatusResponse = new RFQStatusResponseDTO();
        }
        [DataMember(Order = 1)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public RFQStatusResponseDTO RFQStatusResponse { get; set; }
    }
}
