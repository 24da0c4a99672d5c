/*
 * Pairs a holding quantity with a customer id, both strings.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_HoldingqtyDetails
    {
        [DataMember(Order = 1)]
        public string quantity { get; set; }

        [DataMember(Order = 2)]
        public string CustomerID { get; set; }
    }
}
