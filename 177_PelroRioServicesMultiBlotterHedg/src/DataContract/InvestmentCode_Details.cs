/*
 * Wraps a single investment code string so it can cross a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class InvestmentCode_Details
    {
        [DataMember]
        public string Investment_Code { get; set; }
    }
}
