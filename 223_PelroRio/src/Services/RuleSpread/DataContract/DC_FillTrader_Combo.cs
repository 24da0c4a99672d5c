/*
 * Holds one trader entry: a long DealerID, which defaults to 0, followed by the DealerName string.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillTrader_Combo")]
    public class DC_FillTrader_Combo
    {
        [DataMember(Name = "DealerID", Order = 1)]
        public long DealerID { get; set; }
        [DataMember(Name = "DealerName", Order = 2)]
        public string DealerName { get; set; }
    }
}
