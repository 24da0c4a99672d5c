/*
 * Describes one customer record as a flat data contract. It combines identity, type and group,
 * joint account names and their document type ids, branch, relationship data from CDM_RM fields,
 * residency and tax status, book assignment and several yes/no style indicators. CustomerID is the
 * only numeric member; everything else travels as text. Because no DataMember sets a Name, each
 * property name is also its serialized element name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class DCI_GetAll_Customer_Data
    {
        /// <summary>
        /// CustomerID is an int. A record deserialized without it keeps the value 0, not null.
        /// </summary>
        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CustomerType { get; set; }

        [DataMember]
        public string CustomerGroup { get; set; }

        [DataMember]
        public string JointAccountName1 { get; set; }

        [DataMember]
        public string JointAccountName2 { get; set; }

        [DataMember]
        public string CustomerMisc2 { get; set; }

        [DataMember]
        public string BranchNo { get; set; }

        [DataMember]
        public string RelManager { get; set; }

        [DataMember]
        public string ExternalKey { get; set; }

        [DataMember]
        public string ExternalID { get; set; }

        [DataMember]
        public string Main_AC_DocTypeId { get; set; }

        [DataMember]
        public string Joint_AC1_DocTypeId { get; set; }

        [DataMember]
        public string Joint_AC2_DocTypeId { get; set; }

        [DataMember]
        public string Joint_AC3_DocTypeId { get; set; }

        [DataMember]
        public string Joint_AC4_DocTypeId { get; set; }

        [DataMember]
        public string AH_Misc_1 { get; set; }

        [DataMember]
        public string AH_Type_1 { get; set; }
        /// <summary>
        /// ReturnedMail_YN, ResidentYN and Customer_AccreditedYN are strings rather than bool, so
        /// no set of allowed values is enforced by this type.
        /// </summary>
        [DataMember]
        public string ReturnedMail_YN { get; set; }
        /// <summary>
        /// Primary_Account_Holder_Age is also a string. Parse it before doing any numeric
        /// comparison, such as an age threshold.
        /// </summary>
        [DataMember]
        public string Primary_Account_Holder_Age { get; set; }
        [DataMember]
        public string ResidentYN { get; set; }
        [DataMember]
        public string Customer_Tax_Status { get; set; }
        [DataMember]
        public string Customer_BookName { get; set; }
        [DataMember]
        public string Customer_BookId { get; set; }
        [DataMember]
        public string Customer_AccreditedYN { get; set; }
        [DataMember]
        public string CDM_RM_Name { get; set; }
        [DataMember]
        public string CDM_RM_Location { get; set; }
        [DataMember]
        public string CDM_RM_Officer_Code { get; set; }
    }
}
