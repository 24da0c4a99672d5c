/*
 * Requests rollover swap points. It carries the customer's buy and sell legs, spot, start and end
 * dates, rates, tenor codes, entity and product identifiers, serialized in the fixed sequence 1 to
 * 21.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace= "http://PelroRio/DataContracts/29/JUL/2019/RollOverSwapPointsRequestDTO")]
    public class RollOverSwapPointsRequestDTO
    {

        [DataMember(Order = 1)]
        public string CusBuyCcy { get; set; }

        /// <summary>
        /// The amounts are decimal, but every date and rate in this contract is a string. Those
        /// values travel as text, and whoever reads them has to parse them.
        /// </summary>
        [DataMember(Order = 2)]
        public decimal CusBuyAmt { get; set; }

        [DataMember(Order = 3)]
        public string CusSellCcy { get; set; }

        [DataMember(Order = 4)]
        public decimal CusSellAmt { get; set; }

        [DataMember(Order = 5)]
        public string SpotDate { get; set; }

        [DataMember(Order = 6)]
        public string StartDate { get; set; }

        [DataMember(Order = 7)]
        public string EndDate { get; set; }

        [DataMember(Order = 8)]
        public string DealtCcy { get; set; }

        [DataMember(Order = 9)]
        public string SpotRate { get; set; }

        [DataMember(Order = 10)]
        public string DealRate { get; set; }

        [DataMember(Order = 11)]
        public string FixPLCcy { get; set; }

        [DataMember(Order = 12)]
        public string QueryOption { get; set; }

        [DataMember(Order = 13)]
        public string Pair { get; set; }

        [DataMember(Order = 14)]
        public string NearLegTenorCode { get; set; }

        [DataMember(Order = 15)]
        public string FarLegTenorCode { get; set; }

        /// <summary>
        /// SourceSystem also appears in PelroRioMessageHeaderDTO; this copy belongs to the request
        /// body itself.
        /// </summary>
        [DataMember(Order = 16)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 17)]
        public string EntityID { get; set; }

        /// <summary>
        /// The product travels both as a long id here and as a code at Order 21; nothing in the
        /// contract ties the two together.
        /// </summary>
        [DataMember(Order = 18)]
        public long ProductID { get; set; }

        [DataMember(Order = 19)]
        public string NearLegValueDate { get; set; }

        [DataMember(Order = 20)]
        public string TradeDate { get; set; }

        [DataMember(Order = 21)]
        public string ProductCode { get; set; }




    }
}
