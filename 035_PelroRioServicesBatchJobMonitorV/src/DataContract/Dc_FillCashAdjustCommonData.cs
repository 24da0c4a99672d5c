/*
 * Carries one Common_Data row across the service boundary. Its six string members share their
 * names with the columns of the batch query; the log-path query selects only the first four.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.BatchJobMonitor.V47.DataContract
{
    [DataContract]
    public class Dc_FillCashAdjustCommonData
    {
        [DataMember]
        public string CommonData_ID { get; set; }

        [DataMember]
        public string Data_value { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Data_value_Old { get; set; }

    }
}
