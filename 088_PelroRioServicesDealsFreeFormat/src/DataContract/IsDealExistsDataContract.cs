/*
 * Carries one deal's option, pricing and currency-pair fields as a flat data contract that
 * DataContractSerializer turns to and from its wire form, with no behaviour of its own.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// No member sets a Name, so each is serialized under its property name, and renaming a
    /// property changes the wire element that clients expect.
    /// </summary>
    [DataContract]
    public class IsDealExistsDataContract
    {
        [DataMember]
        public long OptionId { get; set; }
        [DataMember]
        public string Profit_Centre { get; set; }
        [DataMember]
        public string OD_Flag { get; set; }
        [DataMember]
        public string Reason { get; set; }
        [DataMember]
        public string Parent_Deal_Num { get; set; }
        /// <summary>
        /// Nullable, so an absent rollover time is sent as nil rather than DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? Rollover_At { get; set; }
        /// <summary>
        /// Dates here are plain strings, so the contract checks no format on either side.
        /// </summary>
        [DataMember]
        public string OptionDate { get; set; }
        [DataMember]
        public long Price_Provider_ID { get; set; }
        [DataMember]
        public string PP_Name { get; set; }
        [DataMember]
        public string OptionValueDate { get; set; }
        [DataMember]
        public string OptionMaturity { get; set; }
        [DataMember]
        public string DepositCurrency { get; set; }
        [DataMember]
        public string AlternateCurrency { get; set; }
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember]
        public string Product_Type { get; set; }
        [DataMember]
        public string Pair2_CurrencyPair { get; set; }
        [DataMember]
        public string Pair2_CallPut { get; set; }
        [DataMember]
        public string Pair2_GoodOrderYN { get; set; }
        /// <summary>
        /// Spot, strike and the other Pair2 figures travel as text, and any parsing is left to
        /// whoever reads them.
        /// </summary>
        [DataMember]
        public string Pair2_Spot { get; set; }
        [DataMember]
        public string Pair2_Strike { get; set; }
        [DataMember]
        public string Product_SubType { get; set; }
        [DataMember]
        public string Pair2_Repayment2 { get; set; }
        [DataMember]
        public string Pair12_Corelation { get; set; }
        [DataMember]
        public string Pair2_GoodOrderLabel { get; set; }
        [DataMember]
        public string Pair2_Volatility { get; set; }
        [DataMember]
        public string Pair2_Ccy2_IR { get; set; }
        [DataMember]
        public string Pair12_CrossVolatility { get; set; }
        /// <summary>
        /// Like the other flag fields, this is a free string, and the contract itself restricts no
        /// values.
        /// </summary>
        [DataMember]
        public string Suspend_YN { get; set; }
    }
}
