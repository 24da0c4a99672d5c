/*
 * Holds one schedule period: start, end, fixing and settlement dates as strings, an int day count
 * and a DCF double; unset numbers serialize as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.Schedule
{
    [DataContract]
    public class Schedule_table
    {
        [DataMember]
        public string Start_Date { get; set; }
        [DataMember]
        public string End_Date { get; set; }
        [DataMember]
        public string Fixing { get; set; }
        [DataMember]
        public string Settlement { get; set; }
        [DataMember]
        public int Days { get; set; }
        [DataMember]
        public double DCF { get; set; }
    }
}
