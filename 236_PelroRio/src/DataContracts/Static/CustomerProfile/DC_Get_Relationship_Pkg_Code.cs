/*
 * Has the same shape as the CSI contract but with CRM_ prefixes: id, customer type and code,
 * active flag, creation audit, five Misc strings and an entity id.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Get_Relationship_Pkg_Code
    /// </summary>
    [DataContract]
    public class DC_Get_Relationship_Pkg_Code
    {
        [DataMember]
        public string CRM_ID { get; set; }
        [DataMember]
        public string CRM_Customer_Type { get; set; }
        [DataMember]
        public string CRM_Customer_Code { get; set; }
        [DataMember]
        public string CRM_Active_YN { get; set; }
        /// <summary>
        /// CRM_Created_At is text, so date formatting and parsing are left to the code that
        /// produces and reads it.
        /// </summary>
        [DataMember]
        public string CRM_Created_At { get; set; }
        [DataMember]
        public string CRM_Created_By { get; set; }
        [DataMember]
        public string CRM_Misc1 { get; set; }
        [DataMember]
        public string CRM_Misc2 { get; set; }
        [DataMember]
        public string CRM_Misc3 { get; set; }
        [DataMember]
        public string CRM_Misc4 { get; set; }
        [DataMember]
        public string CRM_Misc5 { get; set; }
        /// <summary>
        /// CRM_Entity_Id is a string here, whereas DC_Read_Document_Types carries Entity_Id as a
        /// long.
        /// </summary>
        [DataMember]
        public string CRM_Entity_Id { get; set; }

    }
}
