/*
 * Declares the message shapes that the customer allocation simulation service exchanges: proposal
 * and portfolio summaries, relationship-manager login details, deal legs, order-book rows,
 * note-deal fields, batch numbers, spread setup rows and a generic parameter bag. None of the
 * classes holds logic. Each is a property bag that DataContractSerializer reads and writes by its
 * attributes, so class names, property names and the Order and IsRequired settings fix the wire
 * format. Most members are strings, so numbers and dates travel as text and callers parse them.
 * LegDetails and SpreadSetupDC are the ones with typed numeric members. Renaming a class, property
 * or namespace changes the contract clients see.
 */
using System;

using System.Runtime.Serialization;

namespace PelroRio.Services.CustAllocSimulation
{
    /// <summary>
    /// Three string identifiers, none required, so an absent element deserializes as null instead
    /// of failing. With no Order given, the elements are written in ordinal order of property name.
    /// </summary>
    [DataContract]
    public class DC_Private_Proposal
    {
        [DataMemberAttribute]
        public string PF_Folder_Name { get; set; }
        [DataMemberAttribute]
        public string PFD_Customer_Id { get; set; }
        [DataMemberAttribute]
        public string PFD_Note_Master_ID { get; set; }
    }

    /// <summary>
    /// Pairs an asset label with its nominal. Nominal is text, so a caller that sums nominals must
    /// parse it and handle null or non-numeric values itself.
    /// </summary>
    [DataContract]
    public class DC_PortfolioGraph
    {
        [DataMemberAttribute]
        public string Asset { get; set; }
        [DataMemberAttribute]
        public  string Nominal { get; set; }
        
    }

    /// <summary>
    /// All four members are text. CapitalPosted is not a number here, so any arithmetic on it needs
    /// a parse first.
    /// </summary>
    [DataContract]
    public class DC_Proposalportfolio
    {
        [DataMemberAttribute]
        public string Portfolio { get; set; }
        [DataMemberAttribute]
        public string InvestmentObjective { get; set; }
        [DataMemberAttribute]
        public string CapitalPosted { get; set; }
        [DataMemberAttribute]
        public string Currency { get; set; }
    }


    /// <summary>
    /// Explicit Order values 1 to 12 make the element sequence follow the declaration order shown,
    /// not alphabetical order. A new member should take the next Order number so that existing
    /// positions stay the same.
    /// </summary>
    [DataContract]
    public class DC_LoginRMMap
    {
        [DataMemberAttribute(Order = 1)]
        public string Code { get; set; }
        [DataMemberAttribute(Order = 2)]
        public string ID { get; set; }
        [DataMemberAttribute(Order = 3)]
        public string Type { get; set; }
        [DataMemberAttribute(Order = 4)]
        public string DocId { get; set; }
        [DataMemberAttribute(Order = 5)]
        public string EmailID { get; set; }
        [DataMemberAttribute(Order = 6)]
        public string Building { get; set; }
        [DataMemberAttribute(Order = 7)]
        public string Street { get; set; }
        [DataMemberAttribute(Order = 8)]
        public string City { get; set; }
        /// <summary>
        /// The element name is taken from the property name exactly as written. The lowercase here
        /// must be kept for existing clients to match, and the same holds for zipcode.
        /// </summary>
        [DataMemberAttribute(Order = 9)]
        public string state { get; set; }
        [DataMemberAttribute(Order = 10)]
        public string Country { get; set; }
        [DataMemberAttribute(Order = 11)]
        public string zipcode { get; set; }
        [DataMemberAttribute(Order = 12)]
        public string ContactNo { get; set; }
    }

    /// <summary>
    /// Every member is IsRequired, so deserialization throws a SerializationException when any of
    /// the 21 elements is missing, the numeric ones included. Elements must also arrive in Order
    /// sequence: one out of place is not read into its slot and then counts as missing.
    /// </summary>
    [DataContract]
    public class LegDetails
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Deal_Customer_Type { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string BS_Direction { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string Customer_Name { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string RM_Name { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string RM_Employee_ID { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string Book_Name { get; set; }

        /// <summary>
        /// Unlike most members in this file, the share count, amounts, prices and yield are typed
        /// numbers. Malformed text therefore fails while the message is read, not later in business
        /// code.
        /// </summary>
        [DataMember(IsRequired = true, Order = 7)]
        public long No_Of_Shares { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public double Nominal_Amount { get; set; }

        /// <summary>
        /// CustomerID is an int here, while DCNoteDeals and SpreadSetupDC carry it as a string.
        /// Moving a value between these contracts needs a conversion, and a non-numeric identifier
        /// cannot be represented in this one.
        /// </summary>
        [DataMember(IsRequired = true, Order = 9)]
        public int CustomerID { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public double Strike_Price { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public double Customer_Price_NR { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public double Customer_Yield { get; set; }

        /// <summary>
        /// IsRequired checks only that the element is present. An empty Remark, or a null one
        /// written as a nil element, still passes.
        /// </summary>
        [DataMember(IsRequired = true, Order = 13)]
        public string Remark { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string Currency { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public double Spot_Price { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string Deal_Type { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string Note_Deal_Id { get; set; }

        /// <summary>
        /// LegCount stays a string even though the share count and CustomerID are numeric, so any
        /// arithmetic on the count needs a parse.
        /// </summary>
        [DataMember(IsRequired = true, Order = 18)]
        public string LegCount { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public string Parent_Deal_ID { get; set; }

        [DataMember(IsRequired = true, Order = 20)]
        public string Order_Status { get; set; }

        [DataMember(IsRequired = true, Order = 21)]
        public string Book_ID { get; set; }




    }

    /// <summary>
    /// A flat order-book row in which every member is a string and none is required. A partial
    /// message deserializes with the missing members left null. With no Order values, elements go
    /// out in ordinal name order, so for example AM precedes AccountNo, which precedes Asset.
    /// </summary>
    [DataContract]
    public class OrderBookNM
    {
        [DataMemberAttribute]
        public string Product_Name { get; set; }
        [DataMemberAttribute]
        public string ISIN { get; set; }
        [DataMemberAttribute]
        public string SETTLECCY { get; set; }
        [DataMemberAttribute]
        public string PREMIUM { get; set; }
        [DataMemberAttribute]
        public string SalesChargePCT { get; set; }
        [DataMemberAttribute]
        public string VATPCT { get; set; }
        [DataMemberAttribute]
        public string PledgePCT { get; set; }
        [DataMemberAttribute]
        public string RiskRating { get; set; }
        [DataMemberAttribute]
        public string BankingType { get; set; }
        [DataMemberAttribute]
        public string RegulatoryCompliant { get; set; }
        [DataMemberAttribute]
        public string QualifiedInvestor { get; set; }
        [DataMemberAttribute]
        public string Ticker { get; set; }
        [DataMemberAttribute]
        public string SCHEME_ALIAS { get; set; }
        [DataMemberAttribute]
        public string PRODUCT_ID { get; set; }
        [DataMemberAttribute]
        public string IB_Price { get; set; }
        [DataMemberAttribute]
        public string Client_Price { get; set; }
        [DataMemberAttribute]
        public string Upfront { get; set; }
        [DataMemberAttribute]
        public string Client_Yield { get; set; }
        /// <summary>
        /// Maturity, settlement, trade, tranche and close dates are plain text. Their format is
        /// whatever the sender writes, and no date validation happens at this layer.
        /// </summary>
        [DataMemberAttribute]
        public string Maturity_Date { get; set; }
        [DataMemberAttribute]
        public string Settlement_Date { get; set; }
        [DataMemberAttribute]
        public string Asset { get; set; }
        [DataMemberAttribute]
        public string Order_Type { get; set; }
        /// <summary>
        /// Nominal_Amount is a string here but a double in LegDetails. Copying between the two
        /// contracts needs a parse that can fail on empty or non-numeric text.
        /// </summary>
        [DataMemberAttribute]
        public string Nominal_Amount { get; set; }
        [DataMemberAttribute]
        public string Maximum_issue_Size { get; set; }
        [DataMemberAttribute]
        public string Minimum_issue_Size { get; set; }
        [DataMemberAttribute]
        public string Increment { get; set; }
        [DataMemberAttribute]
        public string Customer { get; set; }
        [DataMemberAttribute]
        public string Trade_Date { get; set; }
        [DataMemberAttribute]
        public string PICOP_Value { get; set; }
        [DataMemberAttribute]
        public string TrancheStartDate { get; set; }
        [DataMemberAttribute]
        public string TrancheStatus { get; set; }
        [DataMemberAttribute]
        public string Close_Date { get; set; }
        [DataMemberAttribute]
        public string Min_Notional_Amount { get; set; }
        [DataMemberAttribute]
        public string QueueCode { get; set; }
        [DataMemberAttribute]
        public string BS_Direction { get; set; }
        [DataMemberAttribute]
        public string SalesCharge { get; set; }
        [DataMemberAttribute]
        public string VATAmount { get; set; }
        [DataMemberAttribute]
        public string Customer_Name { get; set; }
        [DataMemberAttribute]
        public string Portfolio { get; set; }
        [DataMemberAttribute]
        public string AccountNo { get; set; }
        [DataMemberAttribute]
        public string AccountType { get; set; }
        [DataMemberAttribute]
        public string RMName { get; set; }
        [DataMemberAttribute]
        public string RMId { get; set; }
        [DataMemberAttribute]
        public string FreezeAmount { get; set; }
        [DataMemberAttribute]
        public string NoteMasterId { get; set; }
        [DataMemberAttribute]
        public string TemplateCode { get; set; }
        [DataMemberAttribute]
        public string ProductCode { get; set; }
        [DataMemberAttribute]
        public string Segment { get; set; }
        [DataMemberAttribute]
        public string AM { get; set; }
        [DataMemberAttribute]
        public string Contact { get; set; }
        [DataMemberAttribute]
        public string Email { get; set; }
        [DataMemberAttribute]
        public string LastCPRAUpdate { get; set; }
        [DataMemberAttribute]
        public string CIFStatus { get; set; }
        [DataMemberAttribute]
        public string LoginId { get; set; }
        [DataMemberAttribute]
        public string Remarks { get; set; }
        [DataMemberAttribute]
        public string InstructionId { get; set; }
        [DataMemberAttribute]
        public string InsertUpdate { get; set; }
        [DataMemberAttribute]
        public string NoteDealId { get; set; }
        [DataMemberAttribute]
        public string AvailableForDrawdown { get; set; }
        [DataMemberAttribute]
        public string SettlementAmount { get; set; }
        [DataMemberAttribute]
        public string OrderPlacementMode { get; set; }
        [DataMemberAttribute]
        public string PlacePhoneEmail { get; set; }
        [DataMemberAttribute]
        public string Units { get; set; }
        [DataMemberAttribute]
        public string ClientContribution { get; set; }
        [DataMemberAttribute]
        public string BankContribution { get; set; }
        [DataMemberAttribute]
        public string LoanAmountActual { get; set; }
        [DataMemberAttribute]
        public string LoanCurrency { get; set; }
        [DataMemberAttribute]
        public string LoanTenor { get; set; }
        /// <summary>
        /// The YN members are strings, not booleans. Checks on them must compare against the exact
        /// text the sender uses, and a null means the element was absent.
        /// </summary>
        [DataMemberAttribute]
        public string LoanRequestSpecialRateYN { get; set; }
        [DataMemberAttribute]
        public string LoanIntRateBenchmark { get; set; }
        [DataMemberAttribute]
        public string LoanInterestRate { get; set; }
        [DataMemberAttribute]
        public string LoanRolloverYN { get; set; }
        [DataMemberAttribute]
        public string LoanFeeYN { get; set; }
        [DataMemberAttribute]
        public string LoanFeePerc { get; set; }
        [DataMemberAttribute]
        public string LoanFeeAmount { get; set; }
        [DataMemberAttribute]
        public string LoanFeeVAT { get; set; }
        [DataMemberAttribute]
        public string LoanFeeMethod { get; set; }
        [DataMemberAttribute]
        public string UnRegisteredNumberFlag { get; set; }
        [DataMemberAttribute]
        public string UnRegisteredNumber { get; set; }
        [DataMemberAttribute]
        public string MinRedmCharge { get; set; }
        [DataMemberAttribute]
        public string MinSubCharge { get; set; }
        [DataMemberAttribute]
        public string MaxRedmCharge { get; set; }
        [DataMemberAttribute]
        public string MaxSubCharge { get; set; }
        [DataMemberAttribute]
        public string CommissionFailureMsgBuy { get; set; }
        [DataMemberAttribute]
        public string CommissionFailureMsgSell { get; set; }
        [DataMemberAttribute]
        public string CommissionBlockTypeBuy { get; set; }
        [DataMemberAttribute]
        public string CommissionBlockTypeSell { get; set; }
        [DataMemberAttribute]
        public string RedemptionAction { get; set; }
        [DataMemberAttribute]
        public string LoanODRefId { get; set; }
        [DataMemberAttribute]
        public string OrderNoteMasterId { get; set; }
        [DataMemberAttribute]
        public string SuitabilityTokenCount { get; set; }
        [DataMemberAttribute]
        public string Tenor { get; set; }
        [DataMemberAttribute]
        public string BackDatedYN { get; set; }
        [DataMemberAttribute]
        public string OrderTime { get; set; }
    }

    /// <summary>
    /// Carries customer, leg count and deal identifiers together with one Field_Name and
    /// Field_Value pair and four _Clmn strings. All are text and none is required, so absent
    /// elements come back as null.
    /// </summary>
    [DataContract]
    public class DCNoteDeals
    {

        [DataMemberAttribute]
        public string CustomerID { get; set; }
        [DataMemberAttribute]
        public string LegCount { get; set; }
        [DataMemberAttribute]
        public string Note_deal_Id { get; set; }
        [DataMemberAttribute]
        public string Field_Name { get; set; }
        [DataMemberAttribute]
        public string Field_Value { get; set; }
        [DataMemberAttribute]
        public string NoteOrders_Clmn { get; set; }
        [DataMemberAttribute]
        public string NoteAccount_Clmn { get; set; }
        [DataMemberAttribute]
        public string NoteDealsMisc_Clmn { get; set; }
        [DataMemberAttribute]
        public string NoteMaster_Clmn { get; set; }

    }

    /// <summary>
    /// Wraps a single batch number string in its own contract, so it serializes as a child element
    /// inside this type's element, not as a bare value.
    /// </summary>
    [DataContract]
    public class DC_AllfundsBatchNo
    {
        [DataMemberAttribute]
        public string BatchNo { get; set; }
    }

    /// <summary>
    /// Unlike the other classes in this file, it carries no DataContract attribute, so
    /// DataContractSerializer handles it as a plain type built from its public read-write
    /// properties.
    /// </summary>
    public class SpreadSetupDC
    {
        [DataMemberAttribute]
        public string ID { get; set; }
        [DataMemberAttribute]
        public string Customer_Segment { get; set; }
        [DataMemberAttribute]
        public string ccy { get; set; }
        [DataMemberAttribute]
        public string Currency_Pair { get; set; }
        /// <summary>
        /// The notional bounds and Spread are doubles and not required. When a message omits one it
        /// stays 0, so an omitted bound cannot be told apart from an explicit zero.
        /// </summary>
        [DataMemberAttribute]
        public double Notional_min { get; set; }
        [DataMemberAttribute]
        public double Notional_max { get; set; }
        [DataMemberAttribute]
        public double Spread { get; set; }
        [DataMemberAttribute]
        public string Created_At { get; set; }
        [DataMemberAttribute]
        public string Created_By { get; set; }
        [DataMemberAttribute]
        public string Updated_At { get; set; }
        [DataMemberAttribute]
        public string Updated_By { get; set; }
        /// <summary>
        /// Entity_ID is an int, while CustomerID below is a string. An absent Entity_ID
        /// deserializes as 0 in the same way as the bounds.
        /// </summary>
        [DataMemberAttribute]
        public int Entity_ID { get; set; }
        [DataMemberAttribute]
        public string DecimalAmount { get; set; }
        [DataMemberAttribute]
        public string Spread_Basis { get; set; }
        [DataMemberAttribute]
        public string Spread_Type { get; set; }
        [DataMemberAttribute]
        public string SpreadBasisFor { get; set; }
        [DataMemberAttribute]
        public string CustomerID { get; set; }

    }


    /// <summary>
    /// Twenty-two string slots whose meaning is set by each caller. Nothing in the contract says
    /// what a slot holds, so sender and receiver must agree per operation. With no Order, the
    /// serialized sequence is ordinal by name: Param1, then Param10 through Param19, then Param2,
    /// Param20, Param21, Param22, and Param3 through Param9.
    /// </summary>
    [DataContract]
    public class DC_GenericDataContract
    {
        [DataMemberAttribute]
        public string Param1 { get; set; }
        
        [DataMemberAttribute]
        public string Param2 { get; set; }
        
        [DataMemberAttribute]
        public string Param3 { get; set; }
        
        [DataMemberAttribute]
        public string Param4 { get; set; }
        
        [DataMemberAttribute]
        public string Param5 { get; set; }
        
        [DataMemberAttribute]
        public string Param6 { get; set; }
        
        [DataMemberAttribute]
        public string Param7 { get; set; }
        
        [DataMemberAttribute]
        public string Param8 { get; set; }
        
        [DataMemberAttribute]
        public string Param9 { get; set; }
        
        [DataMemberAttribute]
        public string Param10 { get; set; }
        
        [DataMemberAttribute]
        public string Param11 { get; set; }
        
        [DataMemberAttribute]
        public string Param12 { get; set; }

        [DataMemberAttribute]
        public string Param13 { get; set; }

        [DataMemberAttribute]
        public string Param14 { get; set; }

        [DataMemberAttribute]
        public string Param15 { get; set; }

        [DataMemberAttribute]
        public string Param16 { get; set; }

        [DataMemberAttribute]
        public string Param17 { get; set; }

        [DataMemberAttribute]
        public string Param18 { get; set; }

        [DataMemberAttribute]
        public string Param19 { get; set; }

        [DataMemberAttribute]
        public string Param20 { get; set; }

        [DataMemberAttribute]
        public string Param21 { get; set; }

        /// <summary>
        /// By the same ordinal rule, a Param23 would be placed between Param22 and Param3 in the
        /// serialized sequence. Slots absent from a message deserialize as null.
        /// </summary>
        [DataMemberAttribute]
        public string Param22 { get; set; }
    }
}
