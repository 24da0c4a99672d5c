/*
 * Carries extra details about one FX trade as a data contract made only of auto-properties with no
 * logic. DataContractSerializer writes and reads every member in ascending Order from 1 to 35,
 * with no gaps or repeats. Amounts mix decimal and double, and dates travel as plain strings whose
 * format the type does not check.
 */
namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// The Namespace URI becomes the XML namespace of the serialized elements, so changing it stops
    /// existing peers from matching this contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/26/JUN/2018/AdditionalTradeInformationDTO")]
    public class AdditionalTradeInformationDTO
    {
        /// <summary>
        /// Order fixes each member's position on the wire, so a new member given the next unused
        /// number, 36, is appended without moving any of the others.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public long PelroRioPriceQuoteId { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string ExternalQuoteID { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string PriceProviderId { get; set; }

        /// <summary>
        /// Setting EmitDefaultValue = true matches the serializer's default, so a null TradeDate is
        /// still written, the same as the string members without the setting.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 4, EmitDefaultValue = true)]
        public string TradeDate { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 5, EmitDefaultValue = true)]
        public string SpotDate { get; set; }

        /// <summary>
        /// Revenue and the quoted rate use decimal, while the spreads, rates and margins from Order
        /// 17 onward use double, so copying values between the two groups needs an explicit cast.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public decimal Revenue { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 7)]
        public decimal RevenueInBaseCurrency { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 8)]
        public decimal RevenueInGlobalCurrency { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 9)]
        public decimal ExternalQuotedRate { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 10)]
        public decimal ToleranceSpread { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 11)]
        public long CallLogId { get; set; }

        /// <summary>
        /// The enum is written by member name, so a numeric value that is not a defined member of
        /// StickyRateParameter cannot be serialized.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 12)]
        public PelroRio.DataContracts.FXCash.Enums.StickyRateParameter StickyType { get; set; }

        /// <summary>
        /// Value-type members such as this long read as 0 when their element is absent from
        /// incoming data, so 0 and "not sent" look the same.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 13)]
        public long Parent_Ref_DealsFX { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 14)]
        public string AppliedReason { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 15)]
        public string ThirdPartyCode { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 16)]
        public string DealonPhone_Type { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 17)]
        public double SpotSpread { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 18)]
        public double SwapSpread { get; set; } 

        [System.Runtime.Serialization.DataMember(Order = 19)]
        public double NearSpotRateClient { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 20)]
        public double NearSwapPtsClient { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 21)]
        public double ConversionRate { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 22)]
        public double FarSwapSpread { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 23)]
        public double FarSwapPtsClient { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 24)]
        public double NearMargin { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 25)]
        public double FarMargin { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 26)]
        public bool isTimeOptions { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 27)]
        public string Data_Input { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 28)]
        public double PnlAmount { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 29)]
        public string Misc_Short5 { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 30)]
        public string Misc_Short2 { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 31)]
        public string Misc_Short4 { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 32)]
        public string Misc_Long2 { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 33)]
        public long temp_id2 { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 34)]
        public long Tm_Sr_No2 { get; set; }


        [System.Runtime.Serialization.DataMember(Order = 35)]
        public string AutoRoll { get; set; }
    }
}
