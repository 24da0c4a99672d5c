/*
 * Describes one deal in bulk split detail form: direction, pair, amounts and rate, dates,
 * customer, status, original and available amounts per currency, back-office verification, branch
 * and entity. An array of it forms DealDetails in the bulk split deal details response. The
 * contract carries an explicit namespace, and both ends must use the same one or elements will not
 * bind on deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/SplitDealDetailsDTO")]
	public class BulkSplitDealDetailsDTO
	{
        [DataMember(Order = 1)]
        public long Deal_No { get; set; }
        [DataMember(Order = 2)]
        public string Deal_Dir { get; set; }
        [DataMember(Order = 3)]
        public string Deal_Pair { get; set; }
        [DataMember(Order = 4)]
        public double? Ccy1_Amt { get; set; }
        [DataMember(Order = 5)]
        public double? Deal_Rate { get; set; }
        [DataMember(Order = 6)]
        public double? Ccy2_Amt { get; set; }
        /// <summary>
        /// Maturity_Date and Trade_Date travel as strings, whereas Entered_At and BO_Verified_At
        /// are nullable DateTime values, so callers must parse the string dates themselves.
        /// </summary>
        [DataMember(Order = 7)]
        public string Maturity_Date { get; set; }
        [DataMember(Order = 8)]
        public double? Profit_Pts { get; set; }
        [DataMember(Order = 9)]
        public string Reason_Code { get; set; }
        [DataMember(Order = 10)]
        public DateTime? Entered_At { get; set; }
        [DataMember(Order = 11)]
        public string Entered_By { get; set; }
        [DataMember(Order = 12)]
        public long? Cust_PAN { get; set; }
        [DataMember(Order = 13)]
        public string Cust_Name { get; set; }
        [DataMember(Order = 14)]
        public string Deal_Status { get; set; }
        [DataMember(Order = 15)]
        public string Deleted_By { get; set; }
        [DataMember(Order = 16)]
        public string Deposit_Ccy { get; set; }
        [DataMember(Order = 17)]
        public string Alternate_Ccy { get; set; }
        [DataMember(Order = 18)]
        public string Trade_Date { get; set; }
        [DataMember(Order = 19)]
        public string FX_product_Code { get; set; }
        [DataMember(Order = 20)]
        public string Data_Input { get; set; }
        [DataMember(Order = 21)]
        public double? CVR_Rate { get; set; }
        /// <summary>
        /// The original and available amounts per currency are independent members, and nothing in
        /// this type ties them together, so any relation between them is kept by the code that
        /// fills them.
        /// </summary>
        [DataMember(Order = 22)]
        public double? OrgAmtCCY1 { get; set; }
        [DataMember(Order = 23)]
        public double? OrgAmtCCY2 { get; set; }
        [DataMember(Order = 24)]
        public double? AvailableAmtCCY1 { get; set; }
        [DataMember(Order = 25)]
        public double? AvailableAmtCCY2 { get; set; }
        [DataMember(Order = 26)]
        public string BO_Verified_YN { get; set; }
        [DataMember(Order = 27)]
        public DateTime? BO_Verified_At { get; set; }
        [DataMember(Order = 28)]
        public string BO_Verified_By { get; set; }
        [DataMember(Order = 29)]
        public string Deal_Branch { get; set; }
        /// <summary>
        /// Entity_ID is a string here, while BulkSplitChildDealDTO and
        /// SplitParentDealCalculateAmountDTO carry the entity as a long EntityId, so values must be
        /// converted when moving between these contracts.
        /// </summary>
        [DataMember(Order = 30)]
        public string Entity_ID { get; set; }
        [DataMember(Order = 31)]
        public string customerCIF { get; set; }

    }
}
