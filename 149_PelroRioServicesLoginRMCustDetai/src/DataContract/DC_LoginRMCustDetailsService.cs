/*
 * Holds one row of login, relationship manager and customer details, and is the item type of the
 * arrays both service operations return. Every member is a string, including Age and
 * RiskScoreUpdatedAt, so numeric and date-like values reach clients as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.LoginRMCustDetailsService.V47.DataContract
{
    public class DC_LoginRMCustDetailsService
    {
        [DataMember]
        public string LoginID { get; set; }
        [DataMember]
        public string RMName { get; set; }
        [DataMember]
        public string RMGroup { get; set; }
        [DataMember]
        public string RMBranch { get; set; }
        [DataMember]
        public string Customer { get; set; }
        [DataMember]
        public string CustomerGroup { get; set; }
        [DataMember]
        public string CIF { get; set; }
        [DataMember]
        public string IDType { get; set; }
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Age { get; set; }
        [DataMember]
        public string PreferredCcy { get; set; }
        [DataMember]
        public string Segment { get; set; }
        [DataMember]
        public string RiskRating { get; set; }
        [DataMember]
        public string RiskProfile { get; set; }
        [DataMember]
        public string RiskScoreUpdatedAt { get; set; }
        /// <summary>
        /// This is the only member whose name starts in lower case. With no Name given, the
        /// serialized name matches the property, so clients see it as contact.
        /// </summary>
        [DataMember]
        public string contact { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Address { get; set; }
    }
}
