/*
 * A data contract that the blotter service takes as an array in getQueues, getQueuesArchivedData,
 * the getDataFromUSP operations and getSearchedTokensDetail, and hands to DB_Blotter unchanged. No
 * member sets an Order, so DataContractSerializer writes and expects the members in ordinal
 * alphabetical order of their names, which is the order declared here. Renaming a member changes
 * its element name and can move its position.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Filter
    {
        /// <summary>
        /// A member left out of an incoming message is not required, so it keeps its default: null
        /// for the strings, false for the flags and 0 for the numbers.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string allEntity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bAll { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bShowBoth { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool bShowParentToken { get; set; }

        /// <summary>
        /// This is typed double, unlike parentTokenId's long, so it travels as a floating-point
        /// number; whole values are exact up to 2^53.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double lEntity_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long parentTokenId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sBackSucessQueue { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sBook { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sCustomerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sEvent { get; set; }

        /// <summary>
        /// The date range travels as text, in sFromDate here and sToDate below. The contract sets
        /// no format, so the client and the data layer must agree on one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sFromDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProductId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProduct_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sProduct_Doc_Type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sQueueId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sRm { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sScheme { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sScheme_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sTemplateId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sToDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sTokenToSearch { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sWorkFlowType { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sWorkFlowTypeId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sWorkflowSuperType { get; set; }
    }
}
