/*
 * Serializable row for one earmark of loanable collateral: its liquidity flag, validity and
 * earmarked amount, all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.CollateralCLPRReport.DataContract
{
    [DataContract]
    public class Get_Earmark_of_loanable_collateral_DTO
    {
        /// <summary>
        /// Description (Order 1) is written first, then the Order 2 members alphabetically:
        /// AmtEarmarkedHKD, LiquidYN, Valid_till.
        /// </summary>
        [DataMember(Order = 1)]
        public string Description { get; set; }
        [DataMember(Order = 2)]
        public string LiquidYN { get; set; }
        [DataMember(Order = 2)]
        public string Valid_till { get; set; }
        [DataMember(Order = 2)]
        public string AmtEarmarkedHKD { get; set; }
    }
}
