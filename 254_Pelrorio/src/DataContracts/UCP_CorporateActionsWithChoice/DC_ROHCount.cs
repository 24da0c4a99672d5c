/*
 * Pairs a count with a customer id; the count is a string.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_ROHCount
    {
        [DataMember(Order = 1)]
        public string Count { get; set; }

        [DataMember(Order = 2)]
        public string CustomerID { get; set; }
    }
}
