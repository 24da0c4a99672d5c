/*
 * Pairs a string BookCode with a long BookId; the id serializes as 0 when it is never assigned.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.RuleSpread.DataContract
{
    [DataContract(Name = "DC_FillTradeBookCode")]
    public class DC_FillTradeBookCode
    {
        [DataMember(Name = "BookCode", Order = 1)]
        public string BookCode { get; set; }
        [DataMember(Name = "BookId", Order = 2)]
        public long BookId { get; set; }
    }
}
