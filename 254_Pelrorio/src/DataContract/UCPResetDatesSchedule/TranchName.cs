/*
 * Pairs a tranche name with a product code in one required two-member record, written in that
 * order.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContract.UCPResetDatesSchedule
{
    [DataContract()]
    public class TranchName
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Tranche_Name { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string ProductCode { get; set; }
    }
}
