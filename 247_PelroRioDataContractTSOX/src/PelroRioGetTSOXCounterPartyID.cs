/*
 * Carries two required string identifiers in the order listed. IsRequired checks only that each
 * element is present, so either one can still be deserialized as null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXCounterPartyID/")]
    public class PelroRioGetTSOXCounterPartyID
    {
        [DataMember(Name = "Note_Deal_Id", IsRequired = true, Order = 1)]
        public string Note_Deal_Id { get; set; }
        [DataMember(Name = "Fill_Reference_No", IsRequired = true, Order = 2)]
        public string Fill_Reference_No { get; set; }
    }
}
