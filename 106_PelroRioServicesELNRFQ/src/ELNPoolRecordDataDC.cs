/*
 * Holds one pool record as a data contract whose thirty members are all strings, so dates,
 * percentages, sizes and identifiers travel as text and any parsing or checking falls to the code
 * that reads or writes them. Each member carries an explicit Order from 0 to 29. This fixes the
 * element sequence on the wire to match declaration order, instead of the alphabetical order the
 * serializer uses when no Order is given.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class ELNPoolRecordDataDC
    {
        /// <summary>
        /// Order values should stay unique and ascending. Two members that share an Order are
        /// written alphabetically among themselves, and the serializer expects elements in this
        /// sequence when reading.
        /// </summary>
        [DataMember(Order = 0)]
        public string Exchange { get; set; }

        [DataMember(Order = 1)]
        public string Share { get; set; }

        [DataMember(Order = 2)]
        public string SolveFor { get; set; }

        [DataMember(Order = 3)]
        public string StrikePercentage { get; set; }

        [DataMember(Order = 4)]
        public string PricePercentage { get; set; }

        [DataMember(Order = 5)]
        public string Upfront { get; set; }

        [DataMember(Order = 6)]
        public string PoolMinimum { get; set; }

        [DataMember(Order = 7)]
        public string PoolMaximum { get; set; }

        [DataMember(Order = 8)]
        public string MinOrderSize { get; set; }

        [DataMember(Order = 9)]
        public string MinIncrement { get; set; }


        [DataMember(Order = 10)]
        public string Tenor { get; set; }

        [DataMember(Order = 11)]
        public string TenorType { get; set; }

        [DataMember(Order = 12)]
        public string ELNType { get; set; }

        [DataMember(Order = 13)]
        public string SettlementWeeks { get; set; }

        [DataMember(Order = 14)]
        public string SettlementDays { get; set; }

        [DataMember(Order = 15)]
        public string Currency { get; set; }

        [DataMember(Order = 16)]
        public string BarrierPercentage { get; set; }

        [DataMember(Order = 17)]
        public string BarrierType { get; set; }

        [DataMember(Order = 18)]
        public string TradeDate { get; set; }

        [DataMember(Order = 19)]
        public string SettlementDate { get; set; }

        [DataMember(Order = 20)]
        public string ExpiryDate { get; set; }

        [DataMember(Order = 21)]
        public string MaturityDate { get; set; }

        [DataMember(Order = 22)]
        public string RecommendedFlag { get; set; }

        [DataMember(Order = 23)]
        public string Notional { get; set; }


        /// <summary>
        /// PPCODE, RFQID and PPID continue the sequence from Order 24. A member appended after
        /// BookingCenter would take Order 30 to keep the wire order unchanged for the existing
        /// members.
        /// </summary>
        [DataMember(Order = 24)]
        public string PPCODE { get; set; }

        [DataMember(Order = 25)]
        public string RFQID { get; set; }

        [DataMember(Order = 26)]
        public string PPID { get; set; }

        [DataMember(Order = 27)]
        public string LockVal { get; set; }

        [DataMember(Order = 28)]
        public string EOP_OrderPoolCode { get; set; }

        [DataMember(Order = 29)]
        public string BookingCenter { get; set; }

    }
}
