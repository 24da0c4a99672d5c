/*
 * Declares the serialisable shapes the date schedule service exchanges: one schedule record with
 * its trade date, period dates and counts, and a wrapper that carries only the trade date to
 * import for.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DateSchedule.DataContracts
{
    [DataContract]
    public class DC_DateSchedule
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Freq_Type { get; set; }

        [DataMember]
        public string Country { get; set; }

        [DataMember]
        public string CounterParty { get; set; }

        [DataMember]
        public DateTime TradeDate { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string StartDays { get; set; }

        [DataMember]
        public string SettlementCycle { get; set; }

        [DataMember]
        public DateTime Period_Start { get; set; }

        [DataMember]
        public DateTime Period_End { get; set; }

        [DataMember]
        public DateTime Period_Settle { get; set; }

        [DataMember]
        public int Exch_B_Days { get; set; }
    }

    [DataContract]
    public class DateScheduleDef
    {
        /// <summary>
        /// Held as a string and passed to SQL as a string parameter, where the server converts it
        /// to a date. A value the server cannot convert makes the import query fail.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }

    }
}
