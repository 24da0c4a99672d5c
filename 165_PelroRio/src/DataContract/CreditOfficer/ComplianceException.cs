/*
 * Describes one compliance check outcome for a deal as a serializable data contract: transaction
 * and rule ids, a pass flag, the pair, notional amounts, customer type, profile, product, purpose
 * code, maturity, deal event, entity and login, and the template field, control level and user
 * group involved, with a failure reason. Members carry Order values 1 to 25, so
 * DataContractSerializer emits them in that fixed sequence.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.CreditOfficer
{
    [DataContract]
    public class ComplianceException
    {
        [DataMember(Order = 1)]
        public Int64 ID { get; set; }
        [DataMember(Order = 2)]
        public string TransactionId { get; set; }
        /// <summary>
        /// A single Char rather than a string, so when the element is absent on deserialization it
        /// stays '\0', not a letter.
        /// </summary>
        [DataMember(Order = 3)]
        public Char SuccessfulYN { get; set; }
        [DataMember(Order = 4)]
        public string Rule_Id { get; set; }
        [DataMember(Order = 5)]
        public Int64 Map_Id { get; set; }
        [DataMember(Order = 6)]
        public string RCM_Limit_On { get; set; }
        [DataMember(Order = 7)]
        public string Bank_Direction { get; set; }
        [DataMember(Order = 8)]
        public string Pair { get; set; }
        [DataMember(Order = 9)]
        public string Notional_CCY { get; set; }
        [DataMember(Order = 10)]
        public Double Notional { get; set; }
        [DataMember(Order = 11)]
        public Double Notional_ccy2 { get; set; }
        [DataMember(Order = 12)]
        public string Cust_Type { get; set; }
        [DataMember(Order = 13)]
        public Int64 Profile_Id { get; set; }
        [DataMember(Order = 14)]
        public string Product { get; set; }
        [DataMember(Order = 15)]
        public string Purpose_Code { get; set; }
        [DataMember(Order = 16)]
        public string Underlying_YN { get; set; }
        /// <summary>
        /// Non-nullable, so an absent maturity reads back as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Order = 17)]
        public DateTime Maturity_Date { get; set; }
        [DataMember(Order = 18)]
        public string Deal_Event { get; set; }
        [DataMember(Order = 19)]
        public Int64 Entity_Id { get; set; }
        [DataMember(Order = 20)]
        public string Login_Id { get; set; }
        [DataMember(Order = 21)]
        public Int64 Template_Id { get; set; }
        [DataMember(Order = 22)]
        public string Field_Name { get; set; }
        [DataMember(Order = 23)]
        public string Control_Level { get; set; }
        [DataMember(Order = 24)]
        public string UserGroup { get; set; }
        [DataMember(Order = 25)]
        public string FailedReason { get; set; }
    }
}
