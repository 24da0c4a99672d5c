/*
 * Describes one customer's transaction summary as a data contract: customer and entity
 * identifiers, the first and last deal for each group, dormancy figures and a flag for updating
 * first-deal details. Every property is a [DataMember] serialized under its own name. No Order is
 * set, so members are written in alphabetical order rather than declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// Description of CustomerTransactionDataContract ---Class contain Customer Transaction Data .
    /// </summary>
    [DataContract]
    public class CustomerTransactionDataContract
    {
        [DataMember]
        public string CTS_CustomerId { get; set; }

        [DataMember]
        public string CTS_CustomerName { get; set; }

        [DataMember]
        public string CTS_Product_Id { get; set; }

        [DataMember]
        public string CTS_Entity_Id { get; set; }

        /// <summary>
        /// The CTS_Old_* members are separate fields alongside the current customer ones, and
        /// nothing in this class keeps the two pairs in step.
        /// </summary>
        [DataMember]
        public string CTS_Old_CustomerId { get; set; }

        [DataMember]
        public string CTS_Old_CustomerName { get; set; }

        /// <summary>
        /// Date-times are held as strings, so this class does no parsing, and their format is
        /// whatever the producing side writes.
        /// </summary>
        [DataMember]
        public string CTS_FirstTxnDateTime { get; set; }

        [DataMember]
        public string CTS_FirstTxnDealNo { get; set; }

        [DataMember]
        public string CTS_FirstTxn_DoneBy { get; set; }

        [DataMember]
        public string CTS_LastTxnDateTime { get; set; }

        [DataMember]
        public string CTS_LastTxnDealNo { get; set; }

        [DataMember]
        public string CTS_LastTxn_DoneBy { get; set; }

        /// <summary>
        /// The NMT_ and MT_ groups repeat the same shape as the unprefixed group: first and last
        /// date, deal number and done-by.
        /// </summary>
        [DataMember]
        public string CTS_NMT_FirstTxnDateTime { get; set; }

        [DataMember]
        public string CTS_NMT_FirstTxnDealNo { get; set; }

        [DataMember]
        public string CTS_NMT_FirstTxn_DoneBy { get; set; }

        [DataMember]
        public string CTS_NMT_LastTxnDateTime { get; set; }

        [DataMember]
        public string CTS_NMT_LastTxnDealNo { get; set; }

        [DataMember]
        public string CTS_NMT_LastTxn_DoneBy { get; set; }

        [DataMember]
        public string CTS_MT_FirstTxnDateTime { get; set; }

        [DataMember]
        public string CTS_MT_FirstTxnDealNo { get; set; }

        [DataMember]
        public string CTS_MT_FirstTxn_DoneBy { get; set; }

        [DataMember]
        public string CTS_MT_LastTxnDateTime { get; set; }

        [DataMember]
        public string CTS_MT_LastTxnDealNo { get; set; }

        [DataMember]
        public string CTS_MT_LastTxn_DoneBy { get; set; }

        [DataMember]
        public string CTS_LastTxn_Source { get; set; }

        /// <summary>
        /// Both long members read as 0 when their element is absent from the serialized input.
        /// </summary>
        [DataMember]
        public long CTS_CustomerTransactionDormancyPeriod { get; set; }

        [DataMember]
        public string CTS_CustomerDormancyStatusString { get; set; }

        [DataMember]
        public string CTS_OldCustomerDormancyString { get; set; }

        [DataMember]
        public long CTS_DaysBeforeLastTxnDone { get; set; }

        [DataMember]
        public string CustomerDormancyComparisonDate { get; set; }

        /// <summary>
        /// This flag defaults to false when its element is missing, so it must be sent explicitly
        /// to be true.
        /// </summary>
        [DataMember]
        public bool Update_FirstDealInformation { get; set; }

    }
}
