/*
 * Carries a full DCI pricing request. It holds entity, login and product identity, the SolveFor
 * target, the currency pair, call or put flag, spot and strike rates, trade date, tenor, notional,
 * premium basis and optional margin or customer yield inputs.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DCILibrary.DataContract
{
    [DataContract]
    public class DC_DCIPricing_Request
    {
        /// <summary>
        /// EntityID is a string here but a long in the calculation requests, so callers convert it
        /// when passing it on.
        /// </summary>
        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string ProductID { get; set; }

        [DataMember]
        public string ProductCode { get; set; }

        [DataMember]
        public SolveFor SolveFor { get; set; }

        [DataMember]
        public string DepoCcy { get; set; }

        [DataMember]
        public string AltCcy { get; set; }

        [DataMember]
        public string CallPutFlag { get; set; }

        /// <summary>
        /// SpotRate and StrikeRate are doubles, while NotionalAmount and the inputted margin and
        /// yield travel as strings.
        /// </summary>
        [DataMember]
        public double SpotRate { get; set; }

        [DataMember]
        public double StrikeRate { get; set; }

        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public string TenorSoft { get; set; }

        [DataMember]
        public string NotionalAmount { get; set; }

        [DataMember]
        public string PremiumBasedOn { get; set; }

        [DataMember]
        public string InputtedMargin { get; set; }

        [DataMember]
        public string InputtedCustomerYield { get; set; }
    }
}
