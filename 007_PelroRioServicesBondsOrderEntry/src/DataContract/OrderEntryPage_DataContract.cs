/*
 * Defines the data contracts used by order entry: user default settings, four kinds of band rows,
 * spread configuration rows, the request and response sides of an exception-rule lookup, customer
 * status and suitability results, callback records and small lookup rows. Every type is a bag of
 * auto-properties serialized through DataContractSerializer, with no validation or behavior.
 * Notional_Band, Maturity_Band, Yield_Band and Delta_Band share the ID, BandCode, BandDescription,
 * LowerBound and UpperBound shape. Special_Spread and Request_Exception_Rules carry band values as
 * strings, and Request_Exception_Rules does so through its I_ fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    /// <summary>
    /// Every setting here is a string, Notional and Tenor included, so nothing stops a non-numeric
    /// value from being sent or received.
    /// </summary>
    [DataContract]
    public class PersonalSettings
    {
        [DataMember]
        public string DepoCcy { get; set; }

        [DataMember]
        public string AltCcy { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Pan { get; set; }

        [DataMember]
        public string Dealing_RM { get; set; }

        [DataMember]
        public string Book { get; set; }

        [DataMember]
        public string RMID { get; set; }
    }

    /// <summary>
    /// LowerBound and UpperBound are doubles, and the type places no ordering between them.
    /// Whatever compares a notional against a band decides whether each bound is inclusive.
    /// </summary>
    [DataContract]
    public class Notional_Band
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string BandCode { get; set; }

        [DataMember]
        public string BandDescription { get; set; }

        [DataMember]
        public double LowerBound { get; set; }

        [DataMember]
        public double UpperBound { get; set; }

        [DataMember]
        public string ProductCcy { get; set; }

        [DataMember]
        public string DenominationCcy { get; set; }

        /// <summary>
        /// BN_Entity_Id is a non-nullable long. A message without it deserializes as 0, which
        /// cannot be told apart from an explicit 0.
        /// </summary>
        [DataMember]
        public long BN_Entity_Id { get; set; }

        [DataMember]
        public string Product_Code { get; set; }
    }

    /// <summary>
    /// Besides the common band fields, Maturity_Band also carries ProductCcyPair and
    /// DenominationDelta, with the same names and string types as in Delta_Band, and ends with
    /// Product_Code like Notional_Band.
    /// </summary>
    [DataContract]
    public class Maturity_Band
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string BandCode { get; set; }

        [DataMember]
        public string BandDescription { get; set; }

        [DataMember]
        public double LowerBound { get; set; }

        [DataMember]
        public double UpperBound { get; set; }

        [DataMember]
        public string ProductCcy { get; set; }

        [DataMember]
        public string DenominationMat { get; set; }

        [DataMember]
        public long BM_Entity_Id { get; set; }

        [DataMember]
        public string ProductCcyPair { get; set; }

        [DataMember]
        public string DenominationDelta { get; set; }

        [DataMember]
        public string Product_Code { get; set; }
    }

    /// <summary>
    /// Yield_Band has no product code member. Only ProductCcy and DenominationYield accompany the
    /// shared band fields and its own BY_Entity_Id.
    /// </summary>
    [DataContract]
    public class Yield_Band
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string BandCode { get; set; }

        [DataMember]
        public string BandDescription { get; set; }

        [DataMember]
        public double LowerBound { get; set; }

        [DataMember]
        public double UpperBound { get; set; }

        [DataMember]
        public string ProductCcy { get; set; }

        [DataMember]
        public string DenominationYield { get; set; }

        [DataMember]
        public long BY_Entity_Id { get; set; }
    }

    [DataContract]
    public class Delta_Band
    {
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string BandCode { get; set; }

        [DataMember]
        public string BandDescription { get; set; }

        [DataMember]
        public double LowerBound { get; set; }

        [DataMember]
        public double UpperBound { get; set; }

        [DataMember]
        public string ProductCcyPair { get; set; }

        [DataMember]
        public string DenominationDelta { get; set; }

        [DataMember]
        public long BD_Entity_Id { get; set; }

        /// <summary>
        /// This member is spelled product_code in lowercase, unlike Product_Code in Notional_Band
        /// and Maturity_Band. XML element names are case-sensitive, so a sender using Product_Code
        /// would leave this property null.
        /// </summary>
        [DataMember]
        public string product_code { get; set; }
    }

    /// <summary>
    /// The priorities and identifiers here are longs and the spread amounts and limits are doubles.
    /// Bid_Spread, Ask_Spread and every date-like member (EnteredAt, CheckedAt, ValidFrom, ValidTo)
    /// are strings, so they are compared and formatted as text unless a caller parses them.
    /// </summary>
    [DataContract]
    public class Special_Spread
    {
        [DataMember]
        public long SpreadID { get; set; }

        [DataMember]
        public long ManualPriority { get; set; }

        [DataMember]
        public long SystemPriority { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string CustomerKey { get; set; }

        [DataMember]
        public string CustomerCode { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string DealerKey { get; set; }

        [DataMember]
        public string DealerCode { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string BookKey { get; set; }

        [DataMember]
        public string BookCode { get; set; }

        [DataMember]
        public string BookName { get; set; }

        /// <summary>
        /// The maturity, notional, delta and yield bands are held as strings here, not as
        /// references to the band types above, so no link between them is checked by this type.
        /// </summary>
        [DataMember]
        public string MaturityBand { get; set; }

        [DataMember]
        public string NotionalBand { get; set; }

        [DataMember]
        public string DeltaBand { get; set; }

        [DataMember]
        public string YieldBand { get; set; }

        [DataMember]
        public string DepositCurrency { get; set; }

        [DataMember]
        public string SpreadDefault { get; set; }

        [DataMember]
        public string CurrencyPair { get; set; }

        /// <summary>
        /// SalesSpread, Min_Spread_Percentage, Max_Spread_Percentage and Max_Deal_Notional default
        /// to 0.0 when absent, the same value as an explicit zero.
        /// </summary>
        [DataMember]
        public double SalesSpread { get; set; }

        [DataMember]
        public string Denomination { get; set; }

        [DataMember]
        public string EnteredBy { get; set; }

        [DataMember]
        public string EnteredAt { get; set; }

        [DataMember]
        public string CheckedBy { get; set; }

        [DataMember]
        public string CheckedAt { get; set; }

        [DataMember]
        public string PermissionMask { get; set; }

        [DataMember]
        public string DisabledEntry { get; set; }

        [DataMember]
        public string ValidFrom { get; set; }

        [DataMember]
        public string ValidTo { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public long Spread_Entity_Id { get; set; }

        [DataMember]
        public string CustomerID_Type { get; set; }

        [DataMember]
        public string DealerGroup { get; set; }

        [DataMember]
        public string Relationship_Package_Code { get; set; }

        [DataMember]
        public double Min_Spread_Percentage { get; set; }

        [DataMember]
        public double Max_Spread_Percentage { get; set; }

        [DataMember]
        public double Max_Deal_Notional { get; set; }

        [DataMember]
        public string Spread_Type { get; set; }

        [DataMember]
        public long CounterParty_ID { get; set; }

        [DataMember]
        public string Accredited_Investor_YN { get; set; }

        [DataMember]
        public string Spread_Mode { get; set; }

        [DataMember]
        public string Customer_Tier { get; set; }

        [DataMember]
        public string Scheme { get; set; }

        [DataMember]
        public string Template { get; set; }

        [DataMember]
        public string Volatility { get; set; }

        [DataMember]
        public string Bid_Spread { get; set; }

        [DataMember]
        public string Ask_Spread { get; set; }
    }

    /// <summary>
    /// Carries the inputs of an exception-rule lookup. Deal values such as Notional, Tenor,
    /// CalculatedYield and EnteredDelta arrive as strings next to the band codes in the I_ fields.
    /// </summary>
    [DataContract]
    public class Request_Exception_Rules
    {
        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public string DepoCcy { get; set; }

        [DataMember]
        public string AltCcy { get; set; }

        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string CalculatedYield { get; set; }

        [DataMember]
        public string EnteredDelta { get; set; }

        [DataMember]
        public string CounterpartyCode { get; set; }

        [DataMember]
        public string BookName { get; set; }

        [DataMember]
        public string BookGroup { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string DealerGroup { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CustomerGroup { get; set; }

        [DataMember]
        public string CustomerType { get; set; }

        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string ProductCode { get; set; }

        /// <summary>
        /// The DCDDEN_ booleans are non-nullable. An omitted flag deserializes as false, so leaving
        /// one out has the same effect as sending false.
        /// </summary>
        [DataMember]
        public bool DCDDEN_CaptureExceptionsByProduct { get; set; }

        [DataMember]
        public string Accredited_Investor_YN { get; set; }

        [DataMember]
        public string I_NotionalBand { get; set; }

        [DataMember]
        public string I_MaturityBand { get; set; }

        [DataMember]
        public string I_YieldBand { get; set; }

        [DataMember]
        public string I_DeltaBand { get; set; }

        [DataMember]
        public bool DCDDEN_ValidateAccreditedInvestorStatusDuringDealBooking { get; set; }

        [DataMember]
        public ReadExceptionRulesMode ReadExceptionRulesFor { get; set; }

        /// <summary>
        /// TradeDate is a string, unlike the DateTime members elsewhere in these contracts, so its
        /// format depends entirely on the sender.
        /// </summary>
        [DataMember]
        public string TradeDate { get; set; }

        [DataMember]
        public bool DCDDEN_CaptureExceptionsByValidDateRange { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string LoginUserGroup { get; set; }
    }

    /// <summary>
    /// ManualPriority and SystemPriority are longs, as in Special_Spread, so matched rows can be
    /// ordered numerically. Remarks and PermissionMask travel as text.
    /// </summary>
    [DataContract]
    public class Response_Exception_Rules
    {
        [DataMember]
        public string ExceptionType { get; set; }

        [DataMember]
        public long ManualPriority { get; set; }

        [DataMember]
        public long SystemPriority { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        [DataMember]
        public string PermissionMask { get; set; }

        [DataMember]
        public string Root_to_Dealer { get; set; }
    }

    [DataContract]
    public class CustomerStatus
    {
        [DataMember]
        public string CustomerActivationFlag { get; set; }

        [DataMember]
        public string DisabledFlag { get; set; }
    }

    [DataContract]
    public class Get_Ord_Suitability_Status
    {
        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string Suit_Rule { get; set; }
    }

    [DataContract]
    public class Get_Cust_Callback_details
    {
        [DataMember]
        public string CustomerName { get; set; }
    }

    /// <summary>
    /// contact_time and CVD_ActionAt are the only DateTime members. Phone numbers, the extension
    /// and the action code are all strings, which keeps leading zeros and symbols in numbers
    /// intact.
    /// </summary>
    [DataContract]
    public class Callback_details
    {
        [DataMember]
        public string call_staff_Id { get; set; }

        [DataMember]
        public string caller_name { get; set; }

        [DataMember]
        public string extension_no { get; set; }

        [DataMember]
        public string contact_no { get; set; }

        [DataMember]
        public string contact_person { get; set; }

        [DataMember]
        public DateTime contact_time { get; set; }

        [DataMember]
        public string comments { get; set; }

        [DataMember]
        public string CVD_Clbk_Action { get; set; }

        [DataMember]
        public string CVD_UnregisteredNo { get; set; }

        [DataMember]
        public string CVD_CustRegisteredNo { get; set; }

        [DataMember]
        public string CVD_FO_ContactedNo { get; set; }

        [DataMember]
        public string CVD_ActionBy { get; set; }

        [DataMember]
        public DateTime CVD_ActionAt { get; set; }
    }

    [DataContract]
    public class CAller_Clbk_Details
    {
        [DataMember]
        public string userID { get; set; }

        [DataMember]
        public string userName { get; set; }

        [DataMember]
        public string ExtensionNo { get; set; }
    }

    [DataContract]
    public class Callback_commom_data
    {
        [DataMember]
        public string product { get; set; }

        [DataMember]
        public string workflow_code { get; set; }

        [DataMember]
        public string button { get; set; }
    }
    /// <summary>
    /// All three members are strings, including the _YN flag, so any yes or no value is read from
    /// text.
    /// </summary>
    [DataContract]
    public class Callback_FO_Details
    {
        [DataMember]
        public string Placement_mode { get; set; }

        [DataMember]
        public string Unregistered_YN { get; set; }

        [DataMember]
        public string Contacted_No_FO { get; set; }
    }

    /// <summary>
    /// Dealers is a single string, so more than one dealer has to be packed into that one value by
    /// whoever fills it.
    /// </summary>
    [DataContract]
    public class ReassignDealers
    {
        [DataMember]
        public string Dealers { get; set; }
    }
    /// <summary>
    /// Six untyped string slots. Their element names are fixed to PARAM1 through PARAM6 by the
    /// property names, so renaming or reordering them changes the contract.
    /// </summary>
    [DataContract]
    public class Get_Loan_Details
    {
        [DataMember]
        public string PARAM1 { get; set; }

        [DataMember]
        public string PARAM2 { get; set; }

        [DataMember]
        public string PARAM3 { get; set; }

        [DataMember]
        public string PARAM4 { get; set; }

        [DataMember]
        public string PARAM5 { get; set; }

        [DataMember]
        public string PARAM6 { get; set; }
    }
}
