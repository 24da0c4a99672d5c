/*
 * Holds the same members as Dealer_Detail under its own contract name Dealer_Details, so the two
 * types are not interchangeable on the wire.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Dealer_Details")]
    public class Dealer_Details
    {
        [DataMember(Order = 1, Name = "DealerId")]
        public long DealerId { get; set; }

        [DataMember(Order = 2, Name = "DealerName")]
        public string DealerName { get; set; }
    }
}
