/*
 * Identifies the RFQ whose status is wanted by its price quote reference.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class RFQStatusRequestDTO
    {
        [DataMember(Order = 1)]
        public string PriceQuoteRef { get; set; }
    }
}
