/*
 * Returns a special spread setting: its type and sales spread, percentage and absolute spread
 * limits, the deal-notional range it covers, and a status with remarks.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/APR/2018/FXSpecialSpreadResponseDTO")]
    public class FXSpecialSpreadResponseDTO
    {
        [DataMember(Order = 1)]
        public string SpreadType { set; get; }

        [DataMember(Order = 2)]
        public double SalesSpread { set; get; }

        /// <summary>
        /// Limits come in two forms, percentage (MinSpreadPct, MaxSpreadPct) and amount
        /// (MinSpreadAmount, MaxSpreadAmount); this class does not say which applies or compare a
        /// minimum with its maximum.
        /// </summary>
        [DataMember(Order = 3)]
        public double MaxSpreadPct { set; get; }

        [DataMember(Order = 4)]
        public double MaxDealNotional { set; get; }

        [DataMember(Order = 5)]
        public double MinDealNotional { set; get; }

        [DataMember(Order = 6)]
        public double MinSpreadPct { set; get; }

        [DataMember(Order = 7)]
        public double MaxSpreadAmount { set; get; }

        [DataMember(Order = 8)]
        public double MinSpreadAmount { set; get; }

        [DataMember(Order = 9)]
        public string Status { set; get; }

        [DataMember(Order = 10)]
        public string Remarks { set; get; }



    }
}
