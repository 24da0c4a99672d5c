using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A parent level (Blotter_Parent_Level_Master) with the long name of a blotter under it, as DB_GetMPGDataForExp selects them.
    /// </summary>
    [DataContract]
    public class DC_MPGDataForExp
    {
        [DataMember]
        public long BPLM_Id { get; set; }

        [DataMember]
        public string BPLM_Code { get; set; }

        [DataMember]
        public string BPLM_Long_Name { get; set; }

        [DataMember]
        public string BPLM_ViewName { get; set; }

        [DataMember]
        public string BPLM_Primary_Exec_Code { get; set; }

        [DataMember]
        public string BPLM_Active_YN { get; set; }

        [DataMember]
        public string BPLM_Created_By { get; set; }

        [DataMember]
        public string BCM_long_name { get; set; }
    }
}
