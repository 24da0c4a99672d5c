/*
 * Data contracts for four deal-rollover request/response pairs, linked by their type names:
 * rollover info, deal root details, parent-deal update and rollover verification. Each request
 * carries a deal number as a string, and the parent-deal update also carries the login ID of the
 * user doing the rollover. Each response ends with a bool ResponseStatus. Because no DataMember
 * sets Order, DataContractSerializer writes members alphabetically rather than in declaration
 * order. Because none sets IsRequired, a member missing from a message stays null for strings and
 * false for bools.
 */
namespace PelroRio.DataContracts.DCI_Rollover_DataContract
{
    /// <summary>
    /// DealNumber is the only input. The contract enforces no format and no non-empty rule, so an
    /// omitted member arrives as null and any checking falls to the code handling the request.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Request_DCI_GetRolloverInfo
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DealNumber { get; set; }
    }

    /// <summary>
    /// Every descriptive member is a string, including date-like ones such as OptionMaturity and
    /// OptionFixingDate and amount-like ones such as OptionNotional. Parsing and formatting are
    /// left to the code on each side of the wire.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Response_DCI_GetRolloverInfo
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Customer { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CAI_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionMaturity { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionFixingDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Business_Unit { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DealerName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DepositCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateCurrency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Repayment1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Repayment2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionNotional { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Misc5 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GoodOrderLabel { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CLD_Settlement_Mode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rollover_Root { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Parent_Deal_Num { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CRelManager { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Converted_Flag { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remarks { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BookName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CCustomerActivationFlag { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CDisabledFlag { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentDeal_DepositCcy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentDeal_AlternateCcy { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionNotionalBasis { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustGroup { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CContact1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BookId { get; set; }

        /// <summary>
        /// The PI_typeN and PI_AccountN members are four fixed numbered slots, not a collection.
        /// Carrying a fifth would mean adding members that both ends of the contract must know.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_type1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_type2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_type3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_type4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_Account1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_Account2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_Account3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PI_Account4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Profit_Centre { get; set; }

        /// <summary>
        /// This member is not marked IsRequired. A message that omits it therefore deserializes as
        /// false, which cannot be told apart from an explicit false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResponseStatus { get; set; }
    }

    /// <summary>
    /// The request shape matches Request_DCI_GetRolloverInfo: a single string DealNumber.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Request_DCI_FindDealRootDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DealNumber { get; set; }
    }

    /// <summary>
    /// With no Order set, members are written alphabetically. This response goes out as Amt_Root,
    /// Ccy_Root, Deal_Root, ResponseStatus, whatever the declaration order. Amt_Root is a string,
    /// so no numeric format is enforced.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Response_DCI_FindDealRootDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Deal_Root { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ccy_Root { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Amt_Root { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResponseStatus { get; set; }
    }

    /// <summary>
    /// Both members are plain strings with no required flag, so either one can arrive as null.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Request_DCI_RollOver_Update_ParentDeal
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentDealNumber { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RollOver_By_LoginID { get; set; }
    }

    /// <summary>
    /// Only a success flag comes back; no updated deal data is returned.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Response_DCI_RollOver_Update_ParentDeal
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResponseStatus { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    public class Request_DCI_Verify_RolloverDeal
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParentDealNumber { get; set; }
    }

    /// <summary>
    /// ErrorMsg and isDuplicateRollloverDeal are separate from ResponseStatus, so a response can
    /// report a duplicate as well as its overall status. Member names are the serialized element
    /// names, so respelling one breaks any peer that uses the current name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Response_DCI_Verify_RolloverDeal
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMsg { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isDuplicateRollloverDeal { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResponseStatus { get; set; }
    }
}
