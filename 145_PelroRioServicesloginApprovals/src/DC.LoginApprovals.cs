/*
 * Declares the WCF data contracts the service returns: one holding a group ID and one holding a
 * user awaiting approval. Every property is a string marked DataMember, so each one is serialized
 * by its name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.loginApprovals {
    [DataContract]
    public class DC_GetGroupID
    {
        [DataMember]
        public string Group_Id { get; set; }
    }
    /// <summary>
    /// Each row from USP_Get_PendingApproval_Data becomes one of these, with contact, status,
    /// domain and department values all carried as strings, UserActive included.
    /// </summary>
    [DataContract]
    public class DC_Get_PendingApproval_Data
    {
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public string UserHostName { get; set; }
        [DataMember]
        public string ExternalUserID { get; set; }
        [DataMember]
        public string PrimaryEmailAddress { get; set; }
        [DataMember]
        public string PrimaryPhoneNumber { get; set; }
        [DataMember]
        public string SecondaryEmailAddress { get; set; }
        [DataMember]
        public string SecondaryPhoneNumber { get; set; }
        [DataMember]
        public string UserStatus { get; set; }
        [DataMember]
        public string UserStatusReason { get; set; }
        [DataMember]
        public string UserDomainName { get; set; }
        [DataMember]
        public string UserActive { get; set; }
        [DataMember]
        public string DepartmentName { get; set; }
        [DataMember]
        public string TableFlag { get; set; }


    }
}
