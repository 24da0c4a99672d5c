/*
 * Declares the data contracts the limit services exchange: limit records and their audit rows,
 * shared-limit figures, currency, owner and purpose-code data, search, verification and paging
 * inputs, trade rows and per-deal limit history. None holds behaviour; each is a bag of members
 * that DataContractSerializer fills by matching element names. No Name or Namespace is set, so
 * class names, member names and the CLR namespace make up the wire contract, and renaming or
 * moving one breaks existing callers. Most classes leave Order unset, so their elements are
 * written in alphabetical order.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.LimitServices
{
    /// <summary>
    /// LimitID is the only nullable number here, while every DateTime member is non-nullable; the
    /// serializer runs no constructor, so a missing date element leaves DateTime.MinValue, which a
    /// receiver cannot tell from a real date.
    /// </summary>
    [DataContract]
    public class Settlement_LimitsData
    {
        [DataMember]
        public long? LimitID { get; set; }

        [DataMember]
        public long Limit_CustomerID { get; set; }

        [DataMember]
        public string Limit_Owner { get; set; }

        [DataMember]
        public double Limit_Usage { get; set; }

        [DataMember]
        public double Limit_Exposure { get; set; }

        [DataMember]
        public string Limit_Ccy { get; set; }

        [DataMember]
        public double Limit_Amount { get; set; }

        /// <summary>
        /// Max_Tenor is text and Max_Tenor_Days a long; nothing links them, so each arrives exactly
        /// as sent and an omitted Max_Tenor_Days reads as 0.
        /// </summary>
        [DataMember]
        public string Max_Tenor { get; set; }

        [DataMember]
        public long Max_Tenor_Days { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public double Sharing_Percent { get; set; }

        [DataMember]
        public string Limit_Amount_Type { get; set; }

        [DataMember]
        public string Limit_Type { get; set; }

        /// <summary>
        /// Each *_YN member is a plain string with no restriction on its content, so readers see
        /// whatever text the sender wrote, null included.
        /// </summary>
        [DataMember]
        public string Purpose_Trade_YN { get; set; }

        [DataMember]
        public string Purpose_Loan_YN { get; set; }

        [DataMember]
        public string Purpose_Investment_YN { get; set; }

        [DataMember]
        public string Purpose_Deposit_YN { get; set; }

        [DataMember]
        public string Limit_Against_Ccy1 { get; set; }

        [DataMember]
        public string Limit_Against_Ccy2 { get; set; }

        [DataMember]
        public string Limit_Against_Ccy3 { get; set; }

        [DataMember]
        public string Limit_Against_CrossCcy { get; set; }

        [DataMember]
        public DateTime Valid_Till { get; set; }

        [DataMember]
        public DateTime Next_Review { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public DateTime Updated_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public DateTime Verified_At { get; set; }

        [DataMember]
        public string Facility_ID { get; set; }

        [DataMember]
        public string Rate_Type { get; set; }

        [DataMember]
        public DateTime Last_Review_Date { get; set; }

        [DataMember]
        public string CA_Number { get; set; }

        [DataMember]
        public string Product_Flexi_YN { get; set; }

        [DataMember]
        public string Product_Fwd_YN { get; set; }

        [DataMember]
        public string Product_Spot_YN { get; set; }

        [DataMember]
        public string Product_Swap_YN { get; set; }

        [DataMember]
        public string Dormant_YN { get; set; }

        [DataMember]
        public string Blocked_YN { get; set; }

        [DataMember]
        public DateTime Approved_At { get; set; }

        [DataMember]
        public string Project_Code { get; set; }

        [DataMember]
        public string Special_Lending_Code { get; set; }

        [DataMember]
        public DateTime Setup_Date { get; set; }

        [DataMember]
        public string SharableUpto_YN { get; set; }

        [DataMember]
        public string Commited_YN { get; set; }

        [DataMember]
        public Int64 EntityID { get; set; }

        [DataMember]
        public string Product_FwdFwdSwap_YN { get; set; }
        [DataMember]
        public string Unwindable_YN { get; set; }

        /// <summary>
        /// Declared last, but with no Order set the members are sorted by ordinal name, so this is
        /// written between Approved_At and Blocked_YN: Active_YN, Approved_At and
        /// Available_After_Earmark compare on their second letters c, p and v.
        /// </summary>
        [DataMember]
        public double Available_After_Earmark { get; set; }

    }

    /// <summary>
    /// Holds a customer's figures for one limit, all doubles stored as sent; none is computed from
    /// the others, so they agree only if the sender made them agree.
    /// </summary>
    [DataContract]
    public class SharedLimitData
    {
        [DataMember]
        public long? LimitID { get; set; }
        [DataMember]
        public long CustomerID { get; set; }
        [DataMember]
        public double Max_Limit_Percentage { get; set; }
        [DataMember]
        public string Limit_Ccy { get; set; }
        [DataMember]
        public double Limit_Amount { get; set; }
        [DataMember]
        public double Limit_Usage { get; set; }
        [DataMember]
        public double Accumulated_Usage { get; set; }
        [DataMember]
        public double Limit_Available { get; set; }
    }

    /// <summary>
    /// Links a limit to one asset through AssetID and AssetCode. The class name as written is the
    /// contract name, so changing its spelling breaks callers that send or expect it.
    /// </summary>
    [DataContract]
    public class Settlement_Limit_Currecies
    {

        [DataMember]
        public long? LimitID { get; set; }

        [DataMember]
        public long AssetID { get; set; }

        [DataMember]
        public string AssetCode { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }
    }


    /// <summary>
    /// Assetcode differs in case from AssetCode in Settlement_Limit_Currecies; element names are
    /// case-sensitive, so the two do not map to each other. OrderPriority is only carried, and no
    /// ordering is applied here.
    /// </summary>
    [DataContract]
    public class CCYData
    {

        [DataMember]
        public string Assetcode { get; set; }

        [DataMember]
        public long AssetID { get; set; }

        [DataMember]
        public long OrderPriority { get; set; }
    }

    [DataContract]
    public class LimitOwnerData
    {
        [DataMember]
        public long AllocationID { get; set; }
        [DataMember]
        public string AllocationCode { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string EmployeeID { get; set; }
    }

    [DataContract]
    public class Inp_Searchfilter
    {
        [DataMember]
        public string SearchFilter { get; set; }
        [DataMember]
        public string SearchText { get; set; }
        [DataMember]
        public long SearchEntityID { get; set; }
    }

    /// <summary>
    /// Every member is IsRequired with an explicit Order from 1 to 21, so elements are written in
    /// declaration order and deserialization throws a SerializationException if any one is absent,
    /// RowCount included. A null string still counts as present, because it is written as a nil
    /// element.
    /// </summary>
    [DataContract]
    public class LimitTradeData
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Transaction_Id { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public DateTime Transaction_Date { get; set; }


        [DataMember(IsRequired = true, Order = 3)]
        public string Bank { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string CCY_Pair { get; set; }

        /// <summary>
        /// Ccy1_Amt is text here though a double in the split contracts; like Rate, MTM, PFE,
        /// Add_On, Limit_Id and Fwd_Days it keeps the sender's formatting, and only
        /// Limit_BeforeDeal, Limit_AfterDeal and RowCount are numeric.
        /// </summary>
        [DataMember(IsRequired = true, Order = 5)]
        public string Ccy1_Amt { get; set; }
        

        [DataMember(IsRequired = true, Order = 6)]
        public double Limit_BeforeDeal { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public double Limit_AfterDeal { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string Rate { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public DateTime Value_Date { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public DateTime Maturity_Date { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string FX_Opt_Soft_Tenor { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public string Flexi { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public string Product_Acronym { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string Customer { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string MTM { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string PFE { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string Add_On { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public string Limit_Id { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public string ActiveYN_Flag { get; set; }

        [DataMember(IsRequired = true, Order = 20)]
        public string Fwd_Days { get; set; }


        [DataMember(IsRequired = true, Order = 21)]
        public int RowCount { get; set; }
    }

    /// <summary>
    /// Same pattern as LimitTradeData: Order 1 to 4 with every member required, so ID, Code,
    /// Description and Applicable are written in that order and must each appear.
    /// </summary>
    [DataContract]
    public class ApplicableData
    {

       [DataMember(IsRequired = true, Order = 1)]
        public long ID { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Code { get; set; }
        [DataMember(IsRequired = true, Order = 3)]
        public string Description { get; set; }
        [DataMember(IsRequired = true, Order = 4)]
        public string Applicable { get; set; }
    }

    /// <summary>
    /// LimitID is a non-nullable long here, so an omitted id arrives as 0 rather than null, unlike
    /// the nullable LimitID of Settlement_LimitsData.
    /// </summary>
    [DataContract]
    public class Inp_VerifiedData
    {  
       
       [DataMember]
        public long LimitID { get; set; }
        [DataMember]
        public string Verified_YN { get; set; }
        [DataMember]
        public string Verified_By { get; set; }

    }

    [DataContract]
    public class PurposeCodeData
    {

        [DataMember]
        public string Code { get; set; }
         [DataMember]
        public string AllowedYN { get; set; }
    }

    [DataContract]
    public class Parent_Company
    {
        [DataMember]
        public string AH_Parent_Company { get; set; }
    }

    /// <summary>
    /// Pre-deal, current and post-deal usage and availability plus the earmark figures are each
    /// stored as sent, with none derived from another.
    /// </summary>
    [DataContract]
    public class FXCreditLimitHistoryLogData
    {
        [DataMember]
        public long Deal_Id { get; set; }
        [DataMember]
        public long Customer_Id { get; set; }
        [DataMember]
        public DateTime? Transaction_Date { get; set; }
        [DataMember]
        public string Limit_Id { get; set; }
        [DataMember]
        public string Deal_Buy_Ccy { get; set; }
        [DataMember]
        public double Deal_Buy_Amount { get; set; }
        [DataMember]
        public double Limit_Amount { get; set; }
        [DataMember]
        public string Limit_CCY { get; set; }
        [DataMember]
        public double Pre_Deal_Limit_Usage { get; set; }
        [DataMember]
        public double Pre_Deal_Limit_Available { get; set; }
        [DataMember]
        public double Current_Deal_Limit_Usge { get; set; }
        [DataMember]
        public double Post_Deal_Limit_Usge { get; set; }
        [DataMember]
        public double Post_Deal_Limit_Available { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Bank_Direction { get; set; }
        [DataMember]
        public string Limit_Type { get; set; }
        [DataMember]
        public string UserId { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        /// <summary>
        /// Limit_Release and Order_YN are char, not string: an unset value is '\0', and each holds
        /// exactly one character.
        /// </summary>
        [DataMember]
        public char Limit_Release { get; set; }
        [DataMember]
        public string Limit_Released_By { get; set; }
        /// <summary>
        /// IsRequired on a nullable DateTime means the element must be present or deserialization
        /// throws, but a nil element is accepted and yields null; this is the only required member
        /// of the class.
        /// </summary>
        [DataMember(IsRequired=true)]
        public DateTime? Limit_Released_At { get; set; }
        [DataMember]
        public char Order_YN { get; set; }
        [DataMember]
        public double Conversion_Rate { get; set; }
        [DataMember]
        public string Limit_Notional_Ccy { get; set; }
        [DataMember]
        public double Limit_Notional_Amt { get; set; }
        /// <summary>
        /// Spelled EntityId here but EntityID in Settlement_LimitsData and Settlement_Limits_Log;
        /// element names are case-sensitive, so these are different elements.
        /// </summary>
        [DataMember]
        public Int64 EntityId { get; set; }
        [DataMember]
        public string Last_Action { get; set; }
        [DataMember]
        public double LimitPreEarmark { get; set; }
        [DataMember]
        public double EarmarkedAmount { get; set; }
        [DataMember]
        public double LimitPostEarmark { get; set; }
        [DataMember]
        public DateTime? Inserted_At { get; set; }
        [DataMember]
        public long Sequence_Id { get; set; }
        [DataMember]
        public double Current_Deal_Usage { get; set; }
    }

    /// <summary>
    /// Built from public fields rather than properties; DataMember applies to fields too, so they
    /// serialize the same way. RowsPerPage and PageNumber are strings, and nothing here parses them
    /// as numbers.
    /// </summary>
    [DataContract]
    public class LimitLogDetails
    {
        [DataMember]
        public string FilterID;
        [DataMember]
        public string FilterVal;
        [DataMember]
        public string OrderYN;
        [DataMember]
        public string RowsPerPage;
        [DataMember]
        public string PageNumber;
    }

    /// <summary>
    /// Mixes auto-properties and public fields, all serialized alike. intLimitID is an int while
    /// limit IDs elsewhere are long, so values above 2,147,483,647 do not fit; FromDate and ToDate
    /// are strings, so their format is whatever the sender writes.
    /// </summary>
    [DataContract]
    public class Inp_CreditLimitLog
    {
        [DataMember]
        public int intLimitID { get; set; }
        [DataMember]
        public string FromDate { get; set; }
        [DataMember]
        public string ToDate { get; set; }
        [DataMember]
        public long intEntityID { get; set; }
        [DataMember]
        public string RowsPerPage;
        [DataMember]
        public string PageNumber;
    }

     /// <summary>
     /// Row keyed by AuditID and LimitID with Action_By and Action_At, repeating much of
     /// Settlement_LimitsData alongside names, descriptions, LimitAvailable and OTP_YN.
     /// </summary>
     [DataContract]
    public class Settlement_Limits_Log
    {

        [DataMember]
        public long AuditID { get; set; }

        [DataMember]
        public long LimitID { get; set; }

        [DataMember]
        public string Action_By { get; set; }

        [DataMember]
        public DateTime Action_At { get; set; }

        [DataMember]
        public string FacilityDescription { get; set; }

        [DataMember]
        public string CA_Number { get; set; }

        [DataMember]
        public string ProjDescription { get; set; }

        [DataMember]
        public string SpeLDescription { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Eng_Name { get; set; }

        [DataMember]
        public string Limit_Type { get; set; }

        [DataMember]
        public string Limit_CCy { get; set; }

        [DataMember]
        public Double Limit_Amount { get; set; }

        [DataMember]
        public Double Limit_Usage { get; set; }

        [DataMember]
        public Double LimitAvailable { get; set; }

        [DataMember]
        public string Limit_Amount_Type { get; set; }

        [DataMember]
        public DateTime Valid_Till { get; set; }

        /// <summary>
        /// A string here, whereas Settlement_LimitsData sends Next_Review as a DateTime, so the two
        /// contracts do not share one format for it.
        /// </summary>
        [DataMember]
        public string Next_Review { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public string Dormant_YN { get; set; }

        [DataMember]
        public string Blocked_YN { get; set; }

        [DataMember]
        public string Commited_YN { get; set; }

        [DataMember]
        public string OTP_YN { get; set; }

        [DataMember]
        public Double Limit_Exposure { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public DateTime Verified_At { get; set; }

        [DataMember]
        public string Facility_ID { get; set; }

        [DataMember]
        public string Project_Code { get; set; }

        [DataMember]
        public string Special_Lending_Code { get; set; }

        [DataMember]
        public Int64 Limit_CustomerID { get; set; }

        [DataMember]
        public string Limit_Owner { get; set; }

        [DataMember]
        public Int64 EntityID { get; set; }

        /// <summary>
        /// Not required here, so a missing RowCount reads as 0, unlike the required RowCount of
        /// LimitTradeData.
        /// </summary>
        [DataMember]
        public int RowCount { get; set; }
    }
}
