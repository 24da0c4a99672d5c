/*
 * Reports the current status string for a price quote reference, with response details.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/19/NOV/2018/RFQStatusResponseDTO")]
    public class RFQStatusResponseDTO
    {
        /// <summary>
        /// The constructor fills ResponseDetails only for objects made with new. The serializer
        /// skips constructors, so a deserialized instance holds null here if the XML lacks that
        /// element.
        /// </summary>
        public RFQStatusResponseDTO()
        {
            ResponseDetails = new ResponseDetailsDTO();
        }
        [DataMember(Order = 1)]
        public string PriceQuoteRef { get; set; }
        [DataMember(Order = 2)]
        public string CurrentStatus { get; set; }
        [DataMember(Order = 3)]
        public ResponseDetailsDTO ResponseDetails { get; set; }
    }
}
