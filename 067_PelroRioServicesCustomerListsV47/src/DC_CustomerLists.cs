/*
 * Carries one customer row from the search as a data contract of 17 string members, serialized in
 * ascending Order from CustomerName to CustomerId.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.CustomerLists.V47
{
    [DataContract]
    public class DC_CustomerLists
    {
        /// <summary>
        /// Every member is a string, so dates such as CustomerRegisterDate and flags such as
        /// CustomerActivationFlag travel as text; a new member with an Order above 17 leaves the
        /// existing sequence unchanged.
        /// </summary>
        [DataMember(Order = 1)]
        public string CustomerName { get; set; }

        [DataMember(Order = 2)]
        public string JointAccountName1 { get; set; }

        [DataMember(Order = 3)]
        public string JointAccountName2 { get; set; }

        [DataMember(Order = 4)]
        public string JAH_Name3 { get; set; }

        [DataMember(Order = 5)]
        public string JAH_Name4 { get; set; }

        [DataMember(Order = 6)]
        public string JAH_Name5 { get; set; }

        [DataMember(Order = 7)]
        public string CustomerType { get; set; }

        [DataMember(Order = 8)]
        public string BranchNo { get; set; }

        [DataMember(Order = 9)]
        public string ExternalKey { get; set; }

        [DataMember(Order = 10)]
        public string ExternalId { get; set; }

        [DataMember(Order = 11)]
        public string CreditRating1 { get; set; }

        [DataMember(Order = 12)]
        public string CreditRating2 { get; set; }

        [DataMember(Order = 13)]
        public string CustomerRegisterDate { get; set; }

        [DataMember(Order = 14)]
        public string CustomerMisc4 { get; set; }

        [DataMember(Order = 15)]
        public string CustomerMisc5 { get; set; }

        [DataMember(Order = 16)]
        public string CustomerActivationFlag { get; set; }

        [DataMember(Order = 17)]
        public string CustomerId { get; set; }


    }
}
