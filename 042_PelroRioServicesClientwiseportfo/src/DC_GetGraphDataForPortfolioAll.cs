/*
 * Data contract for one chart point across portfolios, adding the portfolio name and risk fields
 * to the facility code, holdings and price.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_GetGraphDataForPortfolioAll
    {
        [DataMember(Order = 0)]
        public string CEHDF_Facility_Code { get; set; }

        [DataMember(Order = 1)]
        public string Holdings { get; set; }
        [DataMember(Order = 2)]
        public string Market_Price { get; set; }

        [DataMember(Order = 3)]
        public string portfolioName { get; set; }

        /// <summary>
        /// Order fixes the serialized sequence, and IsRequired = false lets a payload without the
        /// risk fields or the short name still deserialize.
        /// </summary>
        [DataMember(Order = 4, IsRequired = false)]
        public string RiskRating { get; set; }

        [DataMember(Order = 5, IsRequired = false)]
        public string Risk_Profile { get; set; }

        [DataMember(Order = 6, IsRequired = false)]
        public string PortfolioNameWithoutIO { get; set; }
    }
}
