using System.Runtime.Serialization;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// A partner blotter and its row count, as DB_Get_PartnerMPG_Data builds them.
    /// </summary>
    [DataContract]
    public class DC_Partner_MPG
    {
        [DataMember]
        public string MPG_Name { get; set; }

        [DataMember]
        public string Row_Count { get; set; }
    }
}
