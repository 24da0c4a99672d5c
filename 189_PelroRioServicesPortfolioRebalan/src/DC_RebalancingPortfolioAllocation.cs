/*
 * Data contract for one share's allocation row, carrying available quantity, current allocation,
 * stock code and buy/sell direction, all as strings.
 */
namespace PelroRio.Services.PortfolioRebalancing_equities
{
    using System.Runtime.Serialization;
    using System.ServiceModel;


    [DataContract()]
    public class DC_RebalancingPortfolioAllocation
    {
        [DataMember]
        public string CEHD_Available_Qty { get; set; }
        [DataMember]
        public string Current_Allocation { get; set; }
        [DataMember]
        public string CEHD_Stock_Code { get; set; }
        [DataMember]
        public string BuySell { get; set; }
       
    }
}
