/*
 * Data contract for one chart point of a portfolio: stock code, holdings and market price,
 * serialized in that fixed order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_GetGraphDataForPortfolio
    {
        [DataMember(Order = 0)]
        public string CEHD_Stock_Code { get; set; }

        [DataMember(Order = 1)]
        public string Holdings { get; set; }

        [DataMember(Order = 2)]
        public string Market_Price { get; set; }
    }
}
