/*
 * Describes a document type for an entity and member: the number format type, the format itself, a
 * Misc1 slot and a description.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_Read_Document_Types
    /// </summary>
    [DataContract]
    public class DC_Read_Document_Types
    {
        /// <summary>
        /// Entity_Id is a long and stays 0 when the message does not supply it.
        /// </summary>
        [DataMember]
        public long Entity_Id { get; set; }
        [DataMember]
        public string Member_Id { get; set; }
        [DataMember]
        public string Doc_No_Format_Type { get; set; }
        [DataMember]
        public string Doc_No_Format { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string ID_Doc_description { get; set; }
    }
}
