/*
 * Dealer id and name pair under the contract name Dealer_Detail. A missing id element leaves
 * DealerId at 0.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Dealer_Detail")]
    public class Dealer_Detail
    {
        [DataMember(Order = 1, Name = "DealerId")]
        public long DealerId { get; set; }

        [DataMember(Order = 2, Name = "DealerName")]
        public string DealerName { get; set; }
    }
}
