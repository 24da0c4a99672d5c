/*
 * Data contract carrying only the fund umbrella name as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_FundHouse
    {
        [DataMember]
        public string fund_umbrella { get; set; }
    }
}
