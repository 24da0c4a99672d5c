/*
 * Data contract holding total and remaining subscription units, both as strings rather than
 * numbers.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_FundAllocSubscriptionUnits
    {
        [DataMember]
        public string TotalsubscriptionUnit { get; set; }

        [DataMember]
        public string RemSubscriptionUnit { get; set; }
    }
}
