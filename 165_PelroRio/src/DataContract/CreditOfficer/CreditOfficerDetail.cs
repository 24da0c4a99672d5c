/*
 * Holds a credit officer's profile for a data contract: officer code and employee id, Th_Name and
 * Eng_Name, email and phone numbers, job title and department in two forms, office location,
 * owning entity and audit stamps. No member sets Order, so DataContractSerializer writes them
 * alphabetically by name, not in declared order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.CreditOfficer
{
    [DataContract]
    public class CreditOfficerDetail
    {

        [DataMember]
        public Int64 OfficerID { get; set; }

        [DataMember]
        public string OfficerCode { get; set; }

        [DataMember]
        public string OfficerEmployeeId { get; set; }

        [DataMember]
        public string Th_Name { get; set; }

        [DataMember]
        public string Eng_Name { get; set; }

        [DataMember]
        public string EmailId { get; set; }

        [DataMember]
        public string PhoneNo { get; set; }

        [DataMember]
        public string MobileNumber { get; set; }

        [DataMember]
        public string CreatedBy { get; set; }

        [DataMember]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// CreatedAt and UpdatedAt are non-nullable, so a missing value becomes DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime CreatedAt { get; set; }

        [DataMember]
        public DateTime UpdatedAt { get; set; }

        [DataMember]
        public string JobTitle { get; set; }

        [DataMember]
        public string JobTitle_Thai { get; set; }

        [DataMember]
        public string Department_Code { get; set; }

        [DataMember]
        public string Department { get; set; }

        [DataMember]
        public string Department_Thai { get; set; }

        [DataMember]
        public string Office_Location { get; set; }

        [DataMember]
        public string WorkPhone { get; set; }

        [DataMember]
        public Int64 EntityID { get; set; }
    }
}
