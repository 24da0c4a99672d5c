/*
 * Carries one CSI row: id, type, code, active flag, creation audit, five Misc slots and an entity
 * id, all as strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Get_Customer_Segment_Indicator
    /// </summary>
    [DataContract]
    public class DC_Get_Customer_Segment_Indicator
    {
        [DataMember]
        public string CSI_ID { get; set; }
        [DataMember]
        public string CSI_Type { get; set; }
        [DataMember]
        public string CSI_Code { get; set; }
        /// <summary>
        /// CSI_Active_YN is a free string; nothing here limits it to particular letters.
        /// </summary>
        [DataMember]
        public string CSI_Active_YN { get; set; }
        [DataMember]
        public string CSI_Created_At { get; set; }
        [DataMember]
        public string CSI_Created_By { get; set; }
        /// <summary>
        /// The five Misc slots are untyped strings; their meaning comes from whatever fills them,
        /// not from this contract.
        /// </summary>
        [DataMember]
        public string CSI_Misc1 { get; set; }
        [DataMember]
        public string CSI_Misc2 { get; set; }
        [DataMember]
        public string CSI_Misc3 { get; set; }
        [DataMember]
        public string CSI_Misc4 { get; set; }
        [DataMember]
        public string CSI_Misc5 { get; set; }
        [DataMember]
        public string CSI_Entity_Id { get; set; }
    }
}
