/*
 * Holds the Total_Profit value as text in a single-member contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class DC_profit
    {
        [DataMember(Order = 1)]
        public string Total_Profit { get; set; }
    }
}
