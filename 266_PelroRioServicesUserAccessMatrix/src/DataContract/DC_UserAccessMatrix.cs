/*
 * Serializable row of the access matrix, whose property names match the column aliases MenuGroup,
 * LoginID, TitleOption and GroupID produced by the matrix query.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.UserAccessMatrix.DataContract
{
    [DataContract]
    class DC_UserAccessMatrix  
    {
        [DataMember]
        public string MenuGroup { get; set; }
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string TitleOption { get; set; }
        [DataMember]
        public string GroupID { get; set; }
    }
}
