/*
 * Describes one schedule period: start, end, fixing and settlement dates as strings, a day count
 * and a double fraction. With no Order set, members go out alphabetically, and DCF precedes Days
 * because uppercase sorts first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/ScheduleTableDTO")]
    public class ScheduleTableDTO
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
