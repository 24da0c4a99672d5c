/*
 * Declares the message shapes a market-data service exchanges through .NET data contract
 * serialization: holiday calendars and their audit trail, currency and system settings, date
 * lookups and their audit trail, and FX rate sets with their spreads. Each type is a plain mutable
 * bag of auto-properties with no constructor, validation or behaviour, so any string member may
 * arrive null and equality is by reference only. Only members marked DataMember cross the wire,
 * under their property names, because no Name is given. Types whose members carry Order values
 * serialize in that numeric order; the rest serialize alphabetically by member name.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    /// <summary>
    /// Holiday calendar row whose ID and audit fields are strings while HolidayDate is a real
    /// DateTime, so only the date travels as a typed value.
    /// </summary>
    [DataContract]
    public class DCSelectIDHolidayCalender
    {
        [DataMember]
        public String ID{ get; set; }
        [DataMember]
        public String HolidayCcy{ get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a message that omits this member leaves it at
        /// DateTime.MinValue on deserialization rather than null; callers cannot tell "absent" from
        /// "minimum date".
        /// </summary>
        [DataMember]
        public DateTime HolidayDate{ get; set; }
        [DataMember]
        public String HolidayName{ get; set; }
        [DataMember]
        public String Misc{ get; set; }
        [DataMember]
        public String HolidayType{ get; set; }
        /// <summary>
        /// Updated_At is a string here, unlike the DateTime Updated_At in the audit-trail types, so
        /// its text format is whatever the sender writes.
        /// </summary>
        [DataMember]
        public String Updated_At{ get; set; }
        [DataMember]
        public String Updated_By{ get; set; }
    }

    /// <summary>
    /// Currency-definition read model keyed by a numeric ID, unlike the string ID of the
    /// holiday-calendar row above.
    /// </summary>
    [DataContract]
    public class DCReadCurrencyDefinition
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string  Holiday_Pair{ get; set; }
        [DataMember]
        public DateTime Holiday_Date{ get; set; }
        [DataMember]
        public string Holiday_Type{ get; set; }
        /// <summary>
        /// Kept as a string even though a volatility figure suggests a number, so parsing and
        /// culture handling are left to the caller.
        /// </summary>
        [DataMember]
        public string Daily_Volatility{ get; set; }
    }
    
    /// <summary>
    /// Setting row combining an entity key with a setting name and two string values; nothing here
    /// picks between SOLVEDVALUE and DEFAULT_VALUE, that choice belongs to the consumer.
    /// </summary>
    [DataContract]
    public class DCGet_ChecksystemdefineCcy
    {
        /// <summary>
        /// Int64 is the same type as long, so this key matches the long IDs used elsewhere in this
        /// namespace.
        /// </summary>
        [DataMember]
        public Int64 ENTITY_ID{ get; set; }
        [DataMember]
        public String SETTING_NAME{ get; set; }
        [DataMember]
        public String SOLVEDVALUE { get; set; }
        [DataMember]
        public String DEFAULT_VALUE{ get; set; }
    }

    /// <summary>
    /// Audit-trail row for holiday definitions in which every member carries an explicit Order from
    /// 1 to 21, so wire order follows these numbers rather than the alphabet; renumbering or
    /// inserting a member shifts the sequence that order-sensitive readers expect.
    /// </summary>
    [DataContract]
    public class DCGetHolidayDefAuditTrailInfo
    {
        [DataMember(Order = 1)]
        public long AuditID { get; set; }  
        [DataMember(Order = 2)]
        public string AuditIP { get; set; }  
        [DataMember(Order = 3)]
        public string SequenceID { get; set; }  
        [DataMember(Order = 4)]
        public string HolidayPair { get; set; }  
        [DataMember(Order = 5)]
        public string HolidayType { get; set; }  
        [DataMember(Order = 6)]
        public string HolidayDay { get; set; }  
        /// <summary>
        /// HolidayDate is text in this audit row, while Updated_At and AuditActionAt below are
        /// DateTime, so the three dates are formatted differently on the wire.
        /// </summary>
        [DataMember(Order = 7)]
        public string HolidayDate { get; set; }  
        [DataMember(Order = 8)]
        public string HolidayVolatilityYN { get; set; }  
        [DataMember(Order = 9)]
        public string Active_YN { get; set; }  
        [DataMember(Order = 10)]
        public string ReverseYN { get; set; }  
        [DataMember(Order = 11)]
        public string NegateYN { get; set; }
        [DataMember(Order = 12)]
        public string ValueHolidayYN { get; set; }  
        [DataMember(Order = 13)]
        public string FixingHolidayYN { get; set; }  
        [DataMember(Order = 14)]
        public string Daily_Volatility { get; set; }  
        [DataMember(Order = 15)]
        public string SelectionPriority { get; set; }  
        [DataMember(Order = 16)]
        public string DefinitionType { get; set; }  
        [DataMember(Order = 17)]
        public string ReversePair { get; set; }  
        [DataMember(Order = 18)]
        public string Updated_By { get; set; }  
        /// <summary>
        /// Both DateTime members in this type default to DateTime.MinValue when a message leaves
        /// them out.
        /// </summary>
        [DataMember(Order = 19)]
        public DateTime Updated_At { get; set; }  
        [DataMember(Order = 20)]
        public string AuditActionBy { get; set; }  
        [DataMember(Order = 21)]
        public DateTime AuditActionAt { get; set; }
    }

    /// <summary>
    /// Date-lookup detail row with 28 ordered members; Order 1 to 21 match the first 21 members of
    /// DCGetDateLookUpAuditTrail name for name except the key, which is DL_ID here and Audit_ID
    /// there.
    /// </summary>
    [DataContract]
    public class DCGetAllDateLookupDetails
    {
        /// <summary>
        /// Numeric key here, whereas the insert/update contract below carries DL_ID as a string, so
        /// values must be converted when moving between the two.
        /// </summary>
        [DataMember(Order = 1)]
        public long DL_ID { get; set; }
        [DataMember(Order = 2)]
        public string Entity_Name { get; set; }
        [DataMember(Order = 3)]
        public string Pair_Type { get; set; }
        [DataMember(Order = 4)]
        public string Pair_Code { get; set; }
        [DataMember(Order = 5)]
        public DateTime Transaction_Date { get; set; }
        [DataMember(Order = 6)]
        public string Transaction_Day { get; set; }
        [DataMember(Order = 7)]
        public string Tenor_Code { get; set; }
        [DataMember(Order = 8)]
        public string Value_Days { get; set; }
        [DataMember(Order = 9)]
        public string Selection_Priority { get; set; }
        [DataMember(Order = 10)]
        public string Active_YN { get; set; }
        [DataMember(Order = 11)]
        public string Negate_YN { get; set; }
        [DataMember(Order = 12)]
        public string Reverse_YN { get; set; }
        [DataMember(Order = 13)]
        public string Reverse_Pair { get; set; }

        /// <summary>
        /// The four date members Spot_Date, Deposit_Date, Fixing_Date and Maturity_Date are
        /// non-nullable DateTime, so a row without one of them reads back as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 14)]
        public DateTime Spot_Date { get; set; }
        [DataMember(Order = 15)]
        public DateTime Deposit_Date { get; set; }
        [DataMember(Order = 16)]
        public DateTime Fixing_Date { get; set; }
        [DataMember(Order = 17)]
        public DateTime Maturity_Date { get; set; }

        [DataMember(Order = 18)]
        public string Action { get; set; }

        [DataMember(Order = 19)]
        public string Updated_By { get; set; }
        [DataMember(Order = 20)]
        public DateTime Updated_At { get; set; }
        [DataMember(Order = 21)]
        public string Remark { get; set; }
        [DataMember(Order = 22)]
        public string Misc1 { get; set; }
        [DataMember(Order = 23)]
        public string Misc2 { get; set; }
        [DataMember(Order = 24)]
        public string Misc3 { get; set; }
        [DataMember(Order = 25)]
        public string Misc4 { get; set; }
        [DataMember(Order = 26)]
        public string Misc5 { get; set; }
        /// <summary>
        /// Entity_ID is a string here although other contracts in this namespace type entity IDs as
        /// Int64.
        /// </summary>
        [DataMember(Order = 27)]
        public string Entity_ID { get; set; }
        [DataMember(Order = 28)]
        public string Selection { get; set; }
    }

    /// <summary>
    /// Audit-trail form of the date-lookup row: Orders 1 to 21 mirror DCGetAllDateLookupDetails,
    /// and Orders 22 to 27 add the audit fields, so a new shared member has to be slotted into both
    /// types at matching positions to keep them aligned.
    /// </summary>
    [DataContract]
    public class DCGetDateLookUpAuditTrail
    {
        /// <summary>
        /// Audit_ID is a string, unlike the long DL_ID in the detail contract it otherwise mirrors.
        /// </summary>
        [DataMember(Order = 1)]
        public string Audit_ID { get; set; }
        [DataMember(Order = 2)]
        public string Entity_Name { get; set; }
        [DataMember(Order = 3)]
        public string Pair_Type { get; set; }
        [DataMember(Order = 4)]
        public string Pair_Code { get; set; }
        [DataMember(Order = 5)]
        public DateTime Transaction_Date { get; set; }
        [DataMember(Order = 6)]
        public string Transaction_Day { get; set; }
        [DataMember(Order = 7)]
        public string Tenor_Code { get; set; }
        [DataMember(Order = 8)]
        public string Value_Days { get; set; }
        [DataMember(Order = 9)]
        public string Selection_Priority { get; set; }
        [DataMember(Order = 10)]
        public string Active_YN { get; set; }
        [DataMember(Order = 11)]
        public string Negate_YN { get; set; }
        [DataMember(Order = 12)]
        public string Reverse_YN { get; set; }
        [DataMember(Order = 13)]
        public string Reverse_Pair { get; set; }

        [DataMember(Order = 14)]
        public DateTime Spot_Date { get; set; }
        [DataMember(Order = 15)]
        public DateTime Deposit_Date { get; set; }
        [DataMember(Order = 16)]
        public DateTime Fixing_Date { get; set; }
        [DataMember(Order = 17)]
        public DateTime Maturity_Date { get; set; }

        [DataMember(Order = 18)]
        public string Action { get; set; }

        [DataMember(Order = 19)]
        public string Updated_By { get; set; }
        [DataMember(Order = 20)]
        public DateTime Updated_At { get; set; }
        [DataMember(Order = 21)]
        public string Remark { get; set; }
        /// <summary>
        /// Insert_Update_Delete_Type and Old_New_Flag are free strings; no enum or check here
        /// limits their values.
        /// </summary>
        [DataMember(Order = 22)]
        public string Insert_Update_Delete_Type { get; set; }
        [DataMember(Order = 23)]
        public string Old_New_Flag { get; set; }
        [DataMember(Order = 24)]
        public string Audit_IP { get; set; }
        [DataMember(Order = 25)]
        public string SequenceID { get; set; }
        [DataMember(Order = 26)]
        public string AuditAction_By { get; set; }
        [DataMember(Order = 27)]
        public DateTime AuditAction_At { get; set; }
    }

    /// <summary>
    /// Two-member pair/date contract; with no Order set, HolidayCcy serializes before HolidayDate
    /// because of alphabetical order.
    /// </summary>
    [DataContract]
    public class DCGet_HolidayCcyPairs
    {
        [DataMember]
        public String HolidayCcy{ get; set; }
        [DataMember]
        public DateTime HolidayDate{ get; set; }
    }

    /// <summary>
    /// Two string members with no Order, so on the wire HolidayType precedes Weekday
    /// alphabetically, not in declaration order.
    /// </summary>
    [DataContract]
    public class DC_InsertOrUpdateRecordCcyPair
    {
        [DataMember]
        public String Weekday { get; set; }
        [DataMember]
        public String HolidayType { get; set; }
    }

    /// <summary>
    /// Insert/update payload with the same 28 member names as DCGetAllDateLookupDetails, but every
    /// member, including DL_ID and all dates, is a string and none has an Order, so members
    /// serialize alphabetically and the caller must format and parse dates and IDs itself.
    /// </summary>
    [DataContract]
    public class DC_InsetUpdateDateLookup
    {
        [DataMember]
        public string DL_ID { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Pair_Type { get; set; }
        [DataMember]
        public string Pair_Code { get; set; }
        /// <summary>
        /// Transaction_Date is text here, so for example a value sent as a date string is not
        /// checked or converted by this contract; the DateTime counterpart in the read model gets
        /// its value only from whatever later parses this text.
        /// </summary>
        [DataMember]
        public string Transaction_Date { get; set; }
        [DataMember]
        public string Transaction_Day { get; set; }
        [DataMember]
        public string Tenor_Code { get; set; }
        [DataMember]
        public string Value_Days { get; set; }
        [DataMember]
        public string Selection_Priority { get; set; }
        [DataMember]
        public string Active_YN { get; set; }
        [DataMember]
        public string Negate_YN { get; set; }
        [DataMember]
        public string Reverse_YN { get; set; }
        [DataMember]
        public string Reverse_Pair { get; set; }

        [DataMember]
        public string Spot_Date { get; set; }
        [DataMember]
        public string Deposit_Date { get; set; }
        [DataMember]
        public string Fixing_Date { get; set; }
        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Action { get; set; }

        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public string Updated_At { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string Entity_ID { get; set; }
        [DataMember]
        public string Selection { get; set; }
    }

    /// <summary>
    /// FX rate-set master row with 28 ordered members, all strings, including amounts, flags and
    /// the created, updated and deactivated timestamps.
    /// </summary>
    [DataContract]
    public class DCFXRateSetMaster
    {
        [DataMember(Order = 1)]
        public String FXRateSet_Id { get; set; }
        [DataMember(Order = 2)]
        public String FXRateSet_DisplayName { get; set; }        
        [DataMember(Order = 3)]
        public String FXRateSet_Name { get; set; }
        [DataMember(Order = 4)]
        public String RateType { get; set; }        
        [DataMember(Order = 5)]
        public String TRDS_Code { get; set; }
        [DataMember(Order = 6)]
        public String CustomerType { get; set; }        
        [DataMember(Order = 7)]
        public String FXActiveYN { get; set; }        
        /// <summary>
        /// Min_Amount and Max_Amount are strings, so neither numeric parsing nor any check that the
        /// minimum does not exceed the maximum happens in this type.
        /// </summary>
        [DataMember(Order = 8)]
        public String Min_Amount { get; set; }
        [DataMember(Order = 9)]
        public String Max_Amount { get; set; }        
        [DataMember(Order = 10)]
        public String Edit_Flag_NEBW { get; set; }
        [DataMember(Order = 11)]
        public String Approval_Needed_YN { get; set; }        
        [DataMember(Order = 12)]
        public String Published_or_Live_Rates { get; set; }        
        [DataMember(Order = 13)]
        public String IS_Child_Rateset { get; set; }        
        [DataMember(Order = 14)]
        public String Denomination_Currency { get; set; }
        [DataMember(Order = 15)]
        public String RFQ_YN { get; set; }        
        [DataMember(Order = 16)]
        public String FXRateSet_THRSTP { get; set; }
        [DataMember(Order = 17)]
        public String ParentRatesetName { get; set; }        
        [DataMember(Order = 18)]
        public String Cust_seg_type_group { get; set; }        
        [DataMember(Order = 19)]
        public String Stickyness { get; set; }        
        [DataMember(Order = 20)]
        public String FX_Transaction_Type { get; set; }

        /// <summary>
        /// The audit stamps from Order 21 to 26 are plain text, unlike the DateTime audit stamps in
        /// the holiday and date-lookup audit types.
        /// </summary>
        [DataMember(Order = 21)]
        public String FXCreatedBy { get; set; }
        [DataMember(Order = 22)]
        public String FXCreatedAt { get; set; }
        [DataMember(Order = 23)]
        public String FXUpdatedBy { get; set; }
        [DataMember(Order = 24)]
        public String FXUpdatedAt { get; set; }

        [DataMember(Order = 25)]
        public String FXDeactivatedBy { get; set; }
        [DataMember(Order = 26)]
        public String FXDeactivatedAt { get; set; }
        
        [DataMember(Order = 27)]
        public String TreasuryYN { get; set; }
        [DataMember(Order = 28)]
        public String NonTreasuryYN { get; set; }
    }

    /// <summary>
    /// Wider rate-set record with no Order values, so its members serialize alphabetically; it
    /// shares several names with DCFXRateSetMaster, such as FXRateSet_Id, FXRateSet_Name and
    /// FXActiveYN, but carries the amount bounds as FXMIN and FXMAX instead of Min_Amount and
    /// Max_Amount.
    /// </summary>
    [DataContract]
    public class DCRateSetMaster
    {
        [DataMember]
        public String FXRateSet_Id{ get; set; }
        [DataMember]
        public String FXRateSet_Name{ get; set; }
        [DataMember]
        public String FXActiveYN{ get; set; }
        /// <summary>
        /// FXMAX is declared before FXMIN, but alphabetical serialization does not depend on
        /// declaration order, so moving these lines changes nothing on the wire while renaming them
        /// does.
        /// </summary>
        [DataMember]
        public String FXMAX{ get; set; }
        [DataMember]
        public String FXMIN{ get; set; }
        [DataMember]
        public String FXEdit_Flag_NEBW{ get; set; }
        [DataMember]
        public String FXApproval_Needed_YN{ get; set; }
        [DataMember]
        public String FXPublished_or_Live_Rates{ get; set; }
        [DataMember]
        public String FXChild{ get; set; }
        [DataMember]
        public String FXParent{ get; set; }
        [DataMember]
        public String RFQYN{ get; set; }
        [DataMember]
        public String DenominationCurrency{ get; set; }
        [DataMember]
        public String ThresholdCheckYN{ get; set; }
        [DataMember]
        public String FXCustSeg{ get; set; }
        [DataMember]
        public String FXStickyness{ get; set; }
        [DataMember]
        public String FXTTS_or_Fwd{ get; set; }
        [DataMember]
        public String FXTT_Type{ get; set; }
        [DataMember]
        public String FXVerifyYN{ get; set; }
        [DataMember]
        public String FXCreatedBy{ get; set; }
        [DataMember]
        public String FXCreatedAt{ get; set; }
        [DataMember]
        public String FXUpdatedBy{ get; set; }
        [DataMember]
        public String FXUpdatedAt{ get; set; }
        [DataMember]
        public String FXVerifiedBy{ get; set; }
        [DataMember]
        public String FXVerifiedAt{ get; set; }
        [DataMember]
        public String FXDeactivatedBy{ get; set; }
        [DataMember]
        public String FXDeactivatedAt{ get; set; }
        [DataMember]
        public String FXMisc1{ get; set; }
        [DataMember]
        public String FXMisc2{ get; set; }
        [DataMember]
        public String FXMisc3{ get; set; }
        [DataMember]
        public String FXMisc4{ get; set; }
        [DataMember]
        public String FXMisc5{ get; set; }
   
        /// <summary>
        /// Display name, rate type, code and customer type repeat members of DCFXRateSetMaster with
        /// the same names, so data can be copied between the two by name for these fields.
        /// </summary>
        [DataMember]
        public String FXRateSet_DisplayName{ get; set; }        
        [DataMember]
        public String RateType{ get; set; }
        [DataMember]
        public String TRDS_Code{ get; set; }
        [DataMember]
        public String CustomerType{ get; set; }
      
        [DataMember]
        public String TreasuryYN{ get; set; }
        [DataMember]
        public String NonTreasuryYN{ get; set; }
        [DataMember]
        public String TraderSpreadGroup { get; set; }
        /// <summary>
        /// Entity_ID is text here as in the date-lookup contracts, though
        /// DCGet_ChecksystemdefineCcy carries its entity key as Int64.
        /// </summary>
        [DataMember]
        public String Entity_ID { get; set; }
}
    
    /// <summary>
    /// Per-currency spread row for a rate set, with bid, TT bid and ask spreads and pending/verify
    /// flags all carried as strings.
    /// </summary>
    [DataContract]
    public class DCGetCurrencyRSSP
    {
        [DataMember]
        public String RateSetID{ get; set; }
        [DataMember]
        public String ID{ get; set; }
        [DataMember]
        public String Code{ get; set; }
        [DataMember]
        public String BidSpread{ get; set; }
        [DataMember]
        public String TTBidSpread{ get; set; }
        [DataMember]
        public String AskSpread{ get; set; }
        [DataMember]
        public String IsPending{ get; set; }
        [DataMember]
        public String IsVerify{ get; set; }
    }
    /// <summary>
    /// Rate-set spread record for insertion, holding verified and unverified copies of bid, offer,
    /// mid and TT bid spreads side by side, so a caller can send both states in one message.
    /// </summary>
    [DataContract]
    public class DCInsertRateSetData
    {
        [DataMember]
        public String FRS_ID{ get; set; }
        [DataMember]
        public String FRS_Entity_ID{ get; set; }
        [DataMember]
        public String FRS_Pair_ID{ get; set; }   
        [DataMember]
        public String FRS_Rateset_ID{ get; set; }
        /// <summary>
        /// The spread values are strings, so no numeric range or format is enforced when a message
        /// is deserialized into this type.
        /// </summary>
        [DataMember]
        public String FRS_Bid_Spread{ get; set; }
        [DataMember]
        public String FRS_Pair_Code{ get; set; }
        [DataMember]
        public String FRS_TransactionType{ get; set; }
        [DataMember]
        public String TTBidSpread{ get; set; }
        [DataMember]
        public String FRS_Offer_Spread{ get; set; }
        [DataMember]
        public String FRS_Mid_Spread{ get; set; }
        [DataMember]
        public String FRS_Bid_Spread_UnVerified{ get; set; }
        [DataMember]
        public String FRS_Offer_Spread_UnVerified{ get; set; }
        [DataMember]
        public String FRS_Mid_Spread_UnVerified{ get; set; }
        [DataMember]
        public String FRS_Misc1{ get; set; }
        [DataMember]
        public String FRS_Misc2{ get; set; }
        [DataMember]
        public String FRS_Misc3{ get; set; }
        [DataMember]
        public String FRS_Misc4{ get; set; }
        [DataMember]
        public String FRS_Misc5{ get; set; }
        [DataMember]
        public String FRS_Created_By{ get; set; }
        [DataMember]
        public String FRS_Verified_By{ get; set; }
        [DataMember]
        public String FRS_Updated_By{ get; set; }
        [DataMember]
        public String FRS_TT_Bid_Spread{ get; set; }
        [DataMember]
        public String FRS_TT_Bid_Spread_UnVerified{ get; set; }
        /// <summary>
        /// The created, verified and updated timestamps are strings, matching the string by-user
        /// members above them.
        /// </summary>
        [DataMember]
        public String FRS_Created_At{ get; set; }
        [DataMember]
        public String FRS_Verified_At{ get; set; }
        [DataMember]
        public String FRS_Updated_At{ get; set; }
    }
}
