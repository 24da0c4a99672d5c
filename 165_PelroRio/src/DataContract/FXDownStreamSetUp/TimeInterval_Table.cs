/*
 * Pairs a setup id, FCS_ID, with a time string, FCS_Time_AMPM, both under explicit wire names.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.FXDownStreamSetUp
{
    [DataContract(Name = "TimeInterval_Table")]
    public class TimeInterval_Table
    {
        [DataMember(Name = "FCS_ID")]
        public long FCS_ID { get; set; }
        [DataMember(Name = "FCS_Time_AMPM")]
        public string FCS_Time_AMPM { get; set; }
    }
}
