using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A row of Blotter_Parent_Level_Master, as GetParentLevelData reads it and the update and insert write it.
    /// </summary>
    [DataContract]
    public class DC_MPGParentLevelMaster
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
    }
}
