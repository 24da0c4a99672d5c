using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// PelroRio Pricing Leg DTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/05/OCT/2018/PricingLegDTO")]
    public class PricingLegDTO
    {
        /// <summary>
        ///  This contains the amount that is being bought in the left currency
        ///  This parameter is mandatory when amount is specified in the left currency
        /// </summary>
        [DataMember(Order = 1)]
        public decimal CCY1Amount { get; set; }

        /// <summary>
        ///  This contains the amount that is being bought in the right currency
        ///  This parameter is mandatory when amount is specified in the right currency
        /// </summary>
        [DataMember(Order = 2)]
        public decimal CCY2Amount { get; set; }

        /// <summary>
        /// This contains the actual rate at which the transaction will take place including all mark-ups
        /// </summary>
        [DataMember(Order = 3)]
        public decimal BankRate { get; set; }

        /// <summary>
        /// This contains the swap points applicable on the different tenors
        /// </summary>
        [DataMember(Order = 4)]
        public decimal SwapPoints { get; set; }

        /// <summary>
        /// This contains the total Spot rate being passed
        /// </summary>
        [DataMember(Order = 5)]
        public decimal SpotRate { get; set; }

        /// <summary>
        /// This contains the forward fixing date being passed
        /// </summary>
        [DataMember(Order = 6)]
        public string FixingDate { get; set; }

        /// <summary>
        /// This contains the forward value date being passed.
        /// </summary>
        [DataMember(Order = 7)]
        public string ValueDate { get; set; }

        /// <summary>
        /// This contains the Bank Spread (Bank Mark-up)
        /// <para> Attribute is Mandatory.</para>
        /// </summary>
        [DataMember(Order = 8)]
        public decimal BankSpread { get; set; }

        /// <summary>
        /// This contains the spread over mid-market(Customer Spread)
        /// <para> Attribute is Mandatory.</para>
        /// </summary>
        [DataMember(Order = 9)]
        public decimal CustomerRate { get; set; }
    }
}
