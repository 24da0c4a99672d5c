using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A user's MPG settings (page size and dates of a blotter), as DB_GetMPGCustomSettings selects them and DB_SetMPGCustomSettings writes them.
    /// </summary>
    [DataContract]
    public class DCMPG_Custom_Settings
    {
        [DataMember]
        public string MCS_Login_ID { get; set; }

        [DataMember]
        public string MCS_BCM_ID { get; set; }

        [DataMember]
        public string MCS_BCM_Long_Name { get; set; }

        [DataMember]
        public string MCS_Page_Size { get; set; }

        [DataMember]
        public DateTime MCS_From_Date { get; set; }

        [DataMember]
        public DateTime MCS_To_Date { get; set; }
    }
}
