/*
 * Carries a liquidity flag and an initial haircut amount per customer group. LiquidYN (Order 1) is
 * written first, then Customer_Group_id and Haircut_Amt_Initial alphabetically under Order 2.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_ReportSource_CreditSummary3_DTO
    {
        [DataMember(Order = 1)]
        public string LiquidYN { get; set; }
        [DataMember(Order = 2)]
        public string Haircut_Amt_Initial { get; set; }
        [DataMember(Order = 2)]
        public string Customer_Group_id { get; set; }
    }
}
