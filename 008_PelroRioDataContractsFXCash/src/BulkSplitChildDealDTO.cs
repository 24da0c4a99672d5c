/*
 * Carries one child deal of a bulk split through the data contract serializer: its amounts in both
 * currencies, customer and bank rates, spread, customer and relationship details, a last-action
 * stamp and several Y/N style flags. Arrays of it form SplitChildDeals in both the bulk split
 * request and the bulk split response. No contract namespace is given, so the serializer derives
 * one from the CLR namespace, and moving the class changes the wire contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
	public class BulkSplitChildDealDTO
	{
        /// <summary>
        /// Order fixes each element's position in the serialized XML, so renumbering or renaming a
        /// property changes the contract that both ends must share.
        /// </summary>
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }
        [DataMember(Order = 2)]
        public string Deal_Status { get; set; }
        [DataMember(Order = 3)]
        public double? CcyAmt1 { get; set; }
        [DataMember(Order = 4)]
        public double? CcyAmt2 { get; set; }
        [DataMember(Order = 5)]
        public double? CustRate { get; set; }
        [DataMember(Order = 6)]
        public double? BankRate { get; set; }
        [DataMember(Order = 7)]
        public double? Spread { get; set; }
        [DataMember(Order = 8)]
        public string CustomerName { get; set; }
        [DataMember(Order = 9)]
        public long? Cust_PAN { get; set; }
        [DataMember(Order = 10)]
        public string LastAction_By { get; set; }
        [DataMember(Order = 11)]
        public string LastAction_At { get; set; }
        [DataMember(Order = 12)]
        public string ProductCode { get; set; }
        [DataMember(Order = 13)]
        public string GroupID { get; set; }
        [DataMember(Order = 14)]
        public long EntityId { get; set; }
        [DataMember(Order = 15)]
        public long? DRM_ID { get; set; }
        [DataMember(Order = 16)]
        public string RM_Name { get; set; }
        [DataMember(Order = 17)]
        public string CallLogYN { get; set; }
        [DataMember(Order = 18)]
        public string customerCIF { get; set; }
        [DataMember(Order = 19)]
        public string Released_YN { get; set; }
    }
}
