/*
 * Describes one gold account holding: customer and account, quantity, cost and market values in
 * base currency and in LCYE, unrealised profit and loss, facility account, and payable and
 * receivable totals.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_XAUGold
    {
       
        /// <summary>
        /// Order starts at 1 here. Only the relative order of the values matters to the serializer,
        /// so elements still follow 1 to 19.
        /// </summary>
        [DataMember(Order = 1)]
        public string Customer_CIF { get; set; }

        [DataMember(Order = 2)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 3)]
        public string Account_Name { get; set; }

        [DataMember(Order = 4)]
        public string Account_Number { get; set; }

        [DataMember(Order = 5)]
        public string Quantity { get; set; }

        [DataMember(Order = 6)]
        public string BaseCurr { get; set; }

        [DataMember(Order = 7)]
        public string AvgCost { get; set; }

        [DataMember(Order = 8)]
        public string NetCostValue { get; set; }

        [DataMember(Order = 9)]
        public string MarketPrice { get; set; }

        [DataMember(Order = 10)]
        public string MarketValueBCcy { get; set; }

        
        /// <summary>
        /// The LCYE market value is the only numeric type among the value columns. It is 0 when
        /// unset, while the LCYE profit and loss stays a string.
        /// </summary>
        [DataMember(Order = 11)]
        public decimal MarketValueLCYE { get; set; }

        [DataMember(Order = 12)]
        public string MktExchRate { get; set; }

        [DataMember(Order = 13)]
        public string UnrealisedPnL { get; set; }

        [DataMember(Order = 14)]
        public string UnrealisedPnLLCYE { get; set; }

        [DataMember(Order = 15)]
        public string UnrealisedPnLPerc { get; set; }

        [DataMember(Order = 16)]
        public string Processing_Date { get; set; }

        [DataMember(Order = 17)]
        public string FacilityAccNo { get; set; }

        [DataMember(Order =18)]
        public decimal Payable { get; set; }

        [DataMember(Order =19)]
        public decimal Receivable { get; set; }

    }

}
