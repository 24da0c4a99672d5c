/*
 * Wraps a single required frequency-source string; deserialization fails when it is absent.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ScheduleCSV
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string RM_Frequency_Source
        {
            get;
            set;
        }
    }
}
