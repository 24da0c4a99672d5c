/*
 * Gives the parent deal of a closeout by number, together with its remaining amount in each
 * currency, for use as CloseoutParentDeal.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
    public class CloseoutParentDealDTO
	{
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }
        [DataMember(Order = 2)]
        public double? RemainingAmtCCY1 { get; set; }
        [DataMember(Order = 3)]
        public double? RemainingAmtCCY2 { get; set; }
    }
}
