/*
 * Carries one customer's transaction summary for dormancy tracking as a serializable data contract
 * with no behavior of its own. It holds the current and old customer id and name. It has three
 * parallel sets of first and last transaction details (overall, NMT and MT), each with a datetime,
 * deal number and done-by value. It also carries the source of the last transaction, a dormancy
 * period and a days count as Int64, and the dormancy status both as a CUSTOMER_TXN_DORMANCY_STATUS
 * value and as strings for the current and old status. Dates travel as String, so whoever fills
 * the object sets their format, and nothing here parses or checks them. Nothing here keeps the
 * enum status and its string form in step, so each must be filled separately.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.CustomerDormancy
{
   /// <summary>
   /// Only members marked DataMember are serialized, and none of them sets Name or Order. Each
   /// element name is therefore the property name, and members are written in alphabetical order
   /// rather than in the order declared here, so renaming a property changes the wire format the
   /// other side sees.
   /// </summary>
   [DataContract]
   public class CUSTOMER_TRANSACTION_SUMMARY_DETAILS
    {
        #region"Transaction details For CUSTOMER_TRANSACTION_SUMMARY"
        /// <summary>
        /// MetalDealYN is a free String with no validation. No member is marked IsRequired, so when
        /// a sender omits a member the Int64 fields deserialize as 0 and the String fields as null.
        /// </summary>
        [DataMember]
        public String MetalDealYN { get; set; }
        /// <summary>
        /// CUS_ID
        /// </summary>
        [DataMember]
        public String CTS_CustomerId { get; set; }
        /// <summary>
        /// CUSTOMER_NAME
        /// </summary>
        [DataMember]
        public String CTS_CustomerName { get; set; }
        /// <summary>
        /// PRODUCT_ID
        /// </summary>
        [DataMember]
        public String CTS_Product_Id { get; set; }
        /// <summary>
        /// ENTITY_ID
        /// </summary>
        [DataMember]
        public String CTS_Entity_Id { get; set; }
        /// <summary>
        /// CUS_ID
        /// </summary>
        [DataMember]
        public String CTS_Old_CustomerId { get; set; }
        /// <summary>
        /// CUSTOMER_NAME
        /// </summary>
        [DataMember]
        public String CTS_Old_CustomerName { get; set; }
        /// <summary>
        /// FIRST_TXN_DATETIME
        /// </summary>
        [DataMember]
        public String CTS_FirstTxnDateTime { get; set; }
        /// <summary>
        /// FIRST_TXN_DEAL_NO
        /// </summary>
        [DataMember]
        public String CTS_FirstTxnDealNo { get; set; }
        /// <summary>
        /// FIRST_TXN_DONE_BY
        /// </summary>
        [DataMember]
        public String CTS_FirstTxn_DoneBy { get; set; }
        /// <summary>
        /// LAST_TXN_DATETIME
        /// </summary>
        [DataMember]
        public String CTS_LastTxnDateTime { get; set; }
        /// <summary>
        /// LAST_TXN_DEAL_NO
        /// </summary>
        [DataMember]
        public String CTS_LastTxnDealNo { get; set; }
        /// <summary>
        /// LAST_TXN_DONE_BY
        /// </summary>
        [DataMember]
        public String CTS_LastTxn_DoneBy { get; set; }
        /// <summary>
        /// NON_METAL_FIRST_TXN_DATETIME
        /// </summary>
        [DataMember]
        public String CTS_NMT_FirstTxnDateTime { get; set; }
        /// <summary>
        /// NON_METAL_FIRST_TXN_DEAL_NO
        /// </summary>
        [DataMember]
        public String CTS_NMT_FirstTxnDealNo { get; set; }
        /// <summary>
        /// NON_METAL_FIRST_TXN_DONE_BY
        /// </summary>
        [DataMember]
        public String CTS_NMT_FirstTxn_DoneBy { get; set; }
        /// <summary>
        /// NON_METAL_LAST_TXN_DATETIME
        /// </summary>
        [DataMember]
        public String CTS_NMT_LastTxnDateTime { get; set; }
        /// <summary>
        /// NON_METAL_LAST_TXN_DEAL_NO
        /// </summary>
        [DataMember]
        public String CTS_NMT_LastTxnDealNo { get; set; }
        /// <summary>
        /// NON_METAL_LAST_TXN_DONE_BY
        /// </summary>
        [DataMember]
        public String CTS_NMT_LastTxn_DoneBy { get; set; }
        /// <summary>
        /// METAL_FIRST_TXN_DATETIME
        /// </summary>
        [DataMember]
        public String CTS_MT_FirstTxnDateTime { get; set; }
        /// <summary>
        /// METAL_FIRST_TXN_DEAL_NO
        /// </summary>
        [DataMember]
        public String CTS_MT_FirstTxnDealNo { get; set; }
        /// <summary>
        /// METAL_FIRST_TXN_DONE_BY
        /// </summary>
        [DataMember]
        public String CTS_MT_FirstTxn_DoneBy { get; set; }
        /// <summary>
        /// METAL_LAST_TXN_DATETIME
        /// </summary>
        [DataMember]
        public String CTS_MT_LastTxnDateTime { get; set; }
        /// <summary>
        /// METAL_LAST_TXN_DEAL_NO
        /// </summary>
        [DataMember]
        public String CTS_MT_LastTxnDealNo { get; set; }
        /// <summary>
        /// METAL_LAST_TXN_DONE_BY
        /// </summary>
        [DataMember]
        public String CTS_MT_LastTxn_DoneBy { get; set; }
        /// <summary>
        /// LAST_TXN_PRODUCT
        /// </summary>
        [DataMember]
        public String CTS_LastTxn_Source { get; set; }
        /// <summary>
        /// CUSTOMER_DORMANCY_PERIOD
        /// </summary>
        [DataMember]
        public Int64 CTS_CustomerTransactionDormancyPeriod { get; set; }
        /// <summary>
        /// CUSTOMER_DORMANCY_STATUS
        /// </summary>
        [DataMember]
        public CUSTOMER_TXN_DORMANCY_STATUS CTS_CustomerDormancyStatus { get; set; }
        /// <summary>
        /// CUSTOMER_DORMANCY_STATUS_STRING
        /// </summary>
        [DataMember]
        public String CTS_CustomerDormancyStatusString { get; set; }
        /// <summary>
        /// OLD_CUSTOMER_DORMANCY_STATUS
        /// </summary>
        [DataMember]
        public String CTS_OldCustomerDormancyString { get; set; }
        /// <summary>
        /// CUSTOMER_DORMANCY_DAY_DONE
        /// </summary>
        [DataMember]
        public Int64 CTS_DaysBeforeLastTxnDone { get; set; }
        /// <summary>
        /// LAST_CUSTOMER_DORMANCY_COMPARE_DATETIME
        /// </summary>
        [DataMember]
        public String CustomerDormancyComparisonDate { get; set; }
        #endregion
    }
}
