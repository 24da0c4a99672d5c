/*
 * Declares a flat record type whose public auto-properties carry one order's identifiers, prices,
 * amounts, dates, user stamps, flags and free-text slots, all marked [DataMember] for
 * DataContractSerializer or DataContractJsonSerializer. The class has no constructor, logic,
 * validation or derived values, so every member is read and written exactly as a caller or the
 * serializer sets it. Value-type members (double, long, int, char, DateTime) cannot hold null, so
 * an unset or missing value appears as 0, '\0' or DateTime.MinValue rather than as absent. Related
 * members (pending amounts, user and time pairs, local and plain dates) are independent, and
 * nothing here keeps them consistent.
 */
using System;
using System.CodeDom;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {

        [DataContract]
        public partial class Note_Order_RM
        {
            /// <summary>
            /// No DataMember sets Name or Order, so each property's own name becomes its wire name,
            /// and members are written in ordinal name order rather than declaration order.
            /// Renaming any property here changes the element or key that peers must send and read.
            /// </summary>
            [DataMember]
            public long Note_Master_ID { get; set; }
            [DataMember]
            public string Note_Product_Name { get; set; }
            [DataMember]
            public string Parent_PO_ID { get; set; }
            /// <summary>
            /// ID-named members mix types: Note_Master_ID is long, while Parent_PO_ID and RO_Id are
            /// strings. The string ones accept any text and are null when unset, whereas the long
            /// is 0.
            /// </summary>
            [DataMember]
            public string RO_Id { get; set; }
            /// <summary>
            /// Prices and amounts are double, so they carry binary floating-point rounding; for
            /// example 0.1 + 0.2 yields 0.30000000000000004. Compare with a tolerance or round
            /// before display or equality checks.
            /// </summary>
            [DataMember]
            public double Spot_Price { get; set; }
            [DataMember]
            public double Strike_Price { get; set; }
            [DataMember]
            public double Strike_Price_Per { get; set; }
            /// <summary>
            /// Tenor is free text, not a number or TimeSpan, and nothing in this class parses it,
            /// so its format depends entirely on whoever fills it.
            /// </summary>
            [DataMember]
            public string Tenor { get; set; }
            /// <summary>
            /// An int with default 0 when unset, so a zero here cannot be told apart from a value
            /// that was never sent.
            /// </summary>
            [DataMember]
            public int YearBasis { get; set; }
            [DataMember]
            public double No_Of_Shares { get; set; }
            [DataMember]
            public double Nominal_Amount { get; set; }
            [DataMember]
            public double Issue_Price { get; set; }
            [DataMember]
            public double Dealer_Price { get; set; }
            [DataMember]
            public double Settlement_Amt { get; set; }
            [DataMember]
            public double Redemption_Amt { get; set; }
            /// <summary>
            /// Barrier, Barrier1 and Barrier2 are independent doubles; no ordering or relation
            /// between them is enforced here.
            /// </summary>
            [DataMember]
            public double Barrier { get; set; }
            [DataMember]
            public double Barrier1 { get; set; }
            [DataMember]
            public double Barrier2 { get; set; }
            [DataMember]
            public double Dealer_Cost_PA { get; set; }
            [DataMember]
            public double Profit_PA { get; set; }
            [DataMember]
            public string Asset { get; set; }
            [DataMember]
            public string Exchange { get; set; }
            [DataMember]
            public string Guarantor { get; set; }
            [DataMember]
            public string Note_Issuer { get; set; }
            [DataMember]
            public string Currency { get; set; }
            [DataMember]
            public string Internal_Counterparty { get; set; }
            [DataMember]
            public double Published_Spot { get; set; }
            [DataMember]
            public double Customer_Yield { get; set; }
            /// <summary>
            /// DateTime members default to DateTime.MinValue. DataMember leaves IsRequired false,
            /// so an element missing from incoming data also leaves MinValue, and "not sent" looks
            /// the same as "earliest date".
            /// </summary>
            [DataMember]
            public DateTime Published_DateTime { get; set; }
            [DataMember]
            public DateTime Trade_Date { get; set; }
            [DataMember]
            public DateTime Start_Date { get; set; }
            [DataMember]
            public DateTime Fixing_Date { get; set; }
            [DataMember]
            public DateTime Maturity_Date { get; set; }
            [DataMember]
            public string Dealer_Name { get; set; }
            [DataMember]
            public string Customer_Name { get; set; }
            [DataMember]
            public string RM_Name { get; set; }
            [DataMember]
            public string Book_Name { get; set; }
            [DataMember]
            public string Included_In_Position { get; set; }
            [DataMember]
            public string Note_Type { get; set; }
            [DataMember]
            public string Sent_To { get; set; }
            [DataMember]
            public DateTime Sent_At { get; set; }
            [DataMember]
            public DateTime Received_At { get; set; }
            /// <summary>
            /// Filled_By, Filled_At and Filled_Status are separate members; setting one does not
            /// update the others.
            /// </summary>
            [DataMember]
            public string Filled_By { get; set; }
            [DataMember]
            public DateTime Filled_At { get; set; }
            [DataMember]
            public string Filled_Status { get; set; }
            /// <summary>
            /// The pending amounts sit beside Nominal_Amount and No_Of_Shares with no link in code.
            /// Recording a fill here does not reduce them; any caller that changes one must adjust
            /// the others itself.
            /// </summary>
            [DataMember]
            public double NominalAmt_Pending { get; set; }
            [DataMember]
            public double NoOfShares_Pending { get; set; }
            [DataMember]
            public double Soft_Margin { get; set; }
            [DataMember]
            public double Hard_Margin { get; set; }
            /// <summary>
            /// Each *_By string and *_At DateTime pair (Created, Verified, Acknowledged and the
            /// later ones) is two unrelated properties. An unset pair serializes as a null string
            /// and DateTime.MinValue.
            /// </summary>
            [DataMember]
            public string Created_By { get; set; }
            [DataMember]
            public DateTime Created_At { get; set; }
            [DataMember]
            public string Verified_By { get; set; }
            [DataMember]
            public DateTime Verified_At { get; set; }
            [DataMember]
            public string Acknowledged_By { get; set; }
            [DataMember]
            public DateTime Acknowledged_At { get; set; }
            [DataMember]
            public string Remark { get; set; }
            /// <summary>
            /// A char flag defaults to '\0', which is neither 'Y' nor 'N'. Any test such as
            /// Active_YNFlag == 'N' is therefore false for a record whose flag was never set.
            /// </summary>
            [DataMember]
            public char Active_YNFlag { get; set; }
            [DataMember]
            public long Template_ID { get; set; }
            /// <summary>
            /// The Misc members are untyped string slots with no meaning fixed by this class; their
            /// content and format depend on the code that fills them.
            /// </summary>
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
            public double Note_Delta { get; set; }
            [DataMember]
            public DateTime DoneDeal_Locked_At { get; set; }
            [DataMember]
            public string DoneDeal_Locked_By { get; set; }
            [DataMember]
            public string Tag_Status { get; set; }
            [DataMember]
            public string RM_Employee_ID { get; set; }
            [DataMember]
            public string TSM_Employee_Name { get; set; }
            [DataMember]
            public string TSM_Employee_ID { get; set; }
            /// <summary>
            /// Another char flag: like Active_YNFlag, it is '\0' when unset.
            /// </summary>
            [DataMember]
            public char Tranche_YN_Flag { get; set; }
            [DataMember]
            public long Link_No { get; set; }
            [DataMember]
            public string Deal_Closed_By { get; set; }
            [DataMember]
            public string Misc6 { get; set; }
            [DataMember]
            public string Misc11 { get; set; }
            [DataMember]
            public string Misc12 { get; set; }
            [DataMember]
            public string Misc13 { get; set; }
            [DataMember]
            public string Misc14 { get; set; }
            [DataMember]
            public string Misc15 { get; set; }
            [DataMember]
            public string Misc16 { get; set; }
            [DataMember]
            public string Misc17 { get; set; }
            [DataMember]
            public string Misc18 { get; set; }
            [DataMember]
            public string Misc19 { get; set; }
            /// <summary>
            /// Misc20 is a double while every other Misc member is a string, so it is written as a
            /// number and defaults to 0 instead of null.
            /// </summary>
            [DataMember]
            public double Misc20 { get; set; }
            [DataMember]
            public long NOR_Entity_ID { get; set; }
            [DataMember]
            public string Parent_Deal_ID { get; set; }
            [DataMember]
            public string Order_Status_Flag { get; set; }
            [DataMember]
            public string Beneficiary_Party { get; set; }
            /// <summary>
            /// Beneficiary_Book_Id is long while Beneficiary_Party beside it is a string, so one
            /// defaults to 0 and the other to null.
            /// </summary>
            [DataMember]
            public long Beneficiary_Book_Id { get; set; }
            [DataMember]
            public string Lead_Generator_Name { get; set; }
            [DataMember]
            public string Lead_Generator_Id { get; set; }
            [DataMember]
            public long Lead_Generator_Branch_Id { get; set; }
            [DataMember]
            public DateTime Documents_Received_At { get; set; }
            [DataMember]
            public string Documents_Received_By { get; set; }
            [DataMember]
            public DateTime Documents_Verified_At { get; set; }
            [DataMember]
            public string Documents_Verified_By { get; set; }
            /// <summary>
            /// Debiting_Date1 and Debiting_Date2 here, and Debiting_Date further down, are three
            /// separate DateTime members; none is derived from another.
            /// </summary>
            [DataMember]
            public DateTime Debiting_Date1 { get; set; }
            [DataMember]
            public DateTime Debiting_Date2 { get; set; }
            [DataMember]
            public DateTime Funding_Verified_At { get; set; }
            [DataMember]
            public string Funding_Verified_By { get; set; }
            [DataMember]
            public DateTime Order_Confirmed_At { get; set; }
            [DataMember]
            public string Order_Confirmed_By { get; set; }
            [DataMember]
            public string Order_Rejection_Remark { get; set; }
            [DataMember]
            public DateTime Order_Rejected_At { get; set; }
            [DataMember]
            public string Order_Rejected_By { get; set; }
            [DataMember]
            public string Sub_Entity_Code { get; set; }
            /// <summary>
            /// Some Y/N-named members are strings (this one, Share_Cust_Info_YN,
            /// Insufficient_Funds_YN), while others such as Tranche_YN_Flag are char. The string
            /// form defaults to null and the char form to '\0', and each is written differently on
            /// the wire.
            /// </summary>
            [DataMember]
            public string Principal_Exchange_YN { get; set; }
            [DataMember]
            public string Order_Source { get; set; }
            [DataMember]
            public string Legacy_Order_No { get; set; }
            [DataMember]
            public string Share_Cust_Info_YN { get; set; }
            [DataMember]
            public string Product_Risk_profile { get; set; }
            /// <summary>
            /// Wire names are matched case-sensitively, so Customer_Risk_profile and
            /// Product_Risk_profile, with their lowercase "profile", must be sent exactly in that
            /// casing or they are not bound.
            /// </summary>
            [DataMember]
            public string Customer_Risk_profile { get; set; }
            [DataMember]
            public string Order_Confirm_Remark { get; set; }
            [DataMember]
            public DateTime Order_Confirm_Remark_At { get; set; }
            [DataMember]
            public string Order_Confirm_Remark_By { get; set; }
            [DataMember]
            public long NOOFCERTIFICATES { get; set; }
            /// <summary>
            /// SolveCertificateBy is a char and defaults to '\0' when unset.
            /// </summary>
            [DataMember]
            public char SolveCertificateBy { get; set; }
            [DataMember]
            public string Exotic_Misc1 { get; set; }
            /// <summary>
            /// The incoming and outgoing message members each hold an entire message as one string.
            /// Nothing here splits or checks it.
            /// </summary>
            [DataMember]
            public string Incoming_FIX_Message { get; set; }
            [DataMember]
            public string LinkedOrderId { get; set; }
            [DataMember]
            public string Outgoing_FIX_Message { get; set; }
            [DataMember]
            public long NORM_PC_Product_ID { get; set; }
            [DataMember]
            public double NORM_Referral_RM_Margin { get; set; }
            [DataMember]
            public double NORM_Main_RM_Margin { get; set; }
            [DataMember]
            public string NORM_Referral_Branch { get; set; }
            /// <summary>
            /// Unlike the long-typed ID members around it, this ID-named member is a double. Whole
            /// numbers up to 2^53 (9007199254740992) round-trip exactly, so converting such values
            /// to long loses nothing.
            /// </summary>
            [DataMember]
            public double NORM_Referral_Branch_ID { get; set; }
            [DataMember]
            public long NORM_Referral_Branch_Entity_ID { get; set; }
            [DataMember]
            public long NORM_Fixing_Source { get; set; }
            [DataMember]
            public string NORM_Reference_Note { get; set; }
            [DataMember]
            public DateTime NORM_HoldExpiryDate { get; set; }
            [DataMember]
            public double NORM_AddOnSettlementAmount { get; set; }
            [DataMember]
            public char NORM_IF { get; set; }
            [DataMember]
            public string NORM_PAIR { get; set; }
            [DataMember]
            public double NORM_FXRate { get; set; }
            [DataMember]
            public string Campaign_Code { get; set; }
            [DataMember]
            public string RM_Group_Name { get; set; }
            [DataMember]
            public double OMS_Order_Level { get; set; }
            [DataMember]
            public double OMS_Customer_Level { get; set; }
            [DataMember]
            public double OMS_Profit_Spread { get; set; }
            [DataMember]
            public string OMS_Watch_Type { get; set; }
            [DataMember]
            public double OMS_Watch_Level { get; set; }
            [DataMember]
            public double OMS_Watch_PC { get; set; }
            [DataMember]
            public string OMS_Expiry_Type { get; set; }
            /// <summary>
            /// The plain and _Local expiry dates are four separate members, and no conversion
            /// between them happens here. In XML, DataContractSerializer writes each value with its
            /// DateTime.Kind: a Utc value ends in "Z", a Local one carries an offset, and an
            /// Unspecified one carries neither.
            /// </summary>
            [DataMember]
            public DateTime OMS_Expiry_Date1 { get; set; }
            [DataMember]
            public DateTime OMS_Expiry_Date2 { get; set; }
            [DataMember]
            public DateTime OMS_Expiry_Date1_Local { get; set; }
            [DataMember]
            public DateTime OMS_Expiry_Date2_Local { get; set; }
            /// <summary>
            /// The offset and lag are plain ints with no unit recorded here; 0 is both the default
            /// and a legal value.
            /// </summary>
            [DataMember]
            public int OMS_Issue_Date_Offset { get; set; }
            [DataMember]
            public int OMS_Payment_Lag { get; set; }
            [DataMember]
            public string OMS_Unit { get; set; }
            [DataMember]
            public string PICOP { get; set; }
            [DataMember]
            public string Exotic_Misc3 { get; set; }
            [DataMember]
            public string Exotic_Misc2 { get; set; }
            [DataMember]
            public string Exotic_Misc4 { get; set; }
            [DataMember]
            public string Soft_Tenor { get; set; }
            [DataMember]
            public string Order_Type { get; set; }
            [DataMember]
            public string Hedging_Type { get; set; }
            [DataMember]
            public string Deal_Customer_Type { get; set; }
            [DataMember]
            public string Deleted_By { get; set; }
            [DataMember]
            public DateTime Deleted_At { get; set; }
            [DataMember]
            public string Amended_By { get; set; }
            [DataMember]
            public DateTime Amended_At { get; set; }
            [DataMember]
            public string Exotic_Type { get; set; }
            [DataMember]
            public string Exotic_Remark { get; set; }
            [DataMember]
            public string Exotic_Misc5 { get; set; }
            [DataMember]
            public DateTime Exotic_Date1 { get; set; }
            [DataMember]
            public DateTime Exotic_Date2 { get; set; }
            [DataMember]
            public DateTime Exotic_Date3 { get; set; }
            [DataMember]
            public DateTime Debiting_Date { get; set; }
            /// <summary>
            /// Two USD equivalent members coexist: this string and the double USD_Equivalent
            /// further down. They are not tied together, so a reader must know which one the sender
            /// filled.
            /// </summary>
            [DataMember]
            public string USD_Equivalent_Amt { get; set; }
            [DataMember]
            public double IPO_Bid_Price { get; set; }
            [DataMember]
            public string Strike_Calc_By { get; set; }
            [DataMember]
            public string Strike_Points { get; set; }
            [DataMember]
            public double Base_Equivalent_Amount { get; set; }
            [DataMember]
            public double Commission_PC { get; set; }
            [DataMember]
            public double Financing_PC { get; set; }
            [DataMember]
            public double USD_Equivalent { get; set; }
            [DataMember]
            public string Order_Expiry { get; set; }
            [DataMember]
            public string Order_Trigger_Price { get; set; }
            [DataMember]
            public long PFO_ID { get; set; }
            /// <summary>
            /// Local_Business_Date is a string while Local_Creation_Time is a DateTime, so only the
            /// latter is parsed and typed by the serializer.
            /// </summary>
            [DataMember]
            public string Local_Business_Date { get; set; }
            [DataMember]
            public DateTime Local_Creation_Time { get; set; }
            [DataMember]
            public string Note_Issuer_Type { get; set; }
            [DataMember]
            public double Note_Board_Rate { get; set; }
            [DataMember]
            public double Ordinary_Int_Amt { get; set; }
            [DataMember]
            public string NORM_Price_Updated_YN { get; set; }
            [DataMember]
            public string Fill_Reference_No { get; set; }
            [DataMember]
            public double Indicative_RM_Spread { get; set; }
            [DataMember]
            public double Settlement_Amt_Filled { get; set; }
            [DataMember]
            public string DSR_Info { get; set; }
            [DataMember]
            public string Action_Mode { get; set; }
            [DataMember]
            public DateTime ExecutionDateTime { get; set; }
            [DataMember]
            public string PB_Entity { get; set; }
            /// <summary>
            /// These amount members are plain doubles defaulting to 0; nothing here computes them
            /// from prices or margins.
            /// </summary>
            [DataMember]
            public double CVA_Amt { get; set; }
            [DataMember]
            public double PLE_Amt { get; set; }
            [DataMember]
            public double IFFT_Amt { get; set; }
            [DataMember]
            public double RDR_Amt { get; set; }
            /// <summary>
            /// The audit members are data only, and nothing in this class stamps AuditTimestamp or
            /// sets AuditType.
            /// </summary>
            [DataMember]
            public string AuditType { get; set; }
            [DataMember]
            public DateTime AuditTimestamp { get; set; }
            [DataMember]
            public string AuditorInteractionType { get; set; }
            [DataMember]
            public string RateSource { get; set; }
            /// <summary>
            /// Names starting with a lowercase letter (region, customer_id, minimumyield, duration
            /// and others) sort after every uppercase-initial name in ordinal order. For example,
            /// "Tag_Status" ('T' is 0x54) is written before "region" ('r' is 0x72). The XML reader
            /// expects that same order and skips an element that arrives out of sequence, leaving
            /// the default.
            /// </summary>
            [DataMember]
            public string region { get; set; }
            /// <summary>
            /// A long that defaults to 0 when unset; nothing in this class assigns or increments
            /// it.
            /// </summary>
            [DataMember]
            public long AUTO_INC_ID { get; set; }
            [DataMember]
            public string Rejection_Remark { get; set; }
            [DataMember]
            public string NORM_Interface_Field1 { get; set; }
            [DataMember]
            public string NORM_Interface_Field2 { get; set; }
            [DataMember]
            public string NORM_Interface_Field3 { get; set; }
            [DataMember]
            public string NORM_Interface_Field4 { get; set; }
            [DataMember]
            public string NORM_Interface_Field5 { get; set; }
            [DataMember]
            public string NORM_Interface_StatusFlags { get; set; }
            /// <summary>
            /// minimum_Coupon is a string while minimumyield further down is a double, so one is
            /// null and the other 0 when unset, and only the double is checked as a number on read.
            /// </summary>
            [DataMember]
            public string minimum_Coupon { get; set; }
            [DataMember]
            public string NORM_HoldFundOverideRemark { get; set; }
            [DataMember]
            public string BS_Direction { get; set; }
            [DataMember]
            public string Indicative_Coupon_Rate { get; set; }
            [DataMember]
            public string Reference_Code { get; set; }
            [DataMember]
            public string Insufficient_Funds_YN { get; set; }
            [DataMember]
            public double NORM_Main_RM_Margin_Amt { get; set; }
            [DataMember]
            public double NORM_Referral_RM_Margin_Amt { get; set; }
            [DataMember]
            public long NORM_Domicile_Branch_ID { get; set; }
            [DataMember]
            public string NORM_Domicile_Branch_Name { get; set; }
            [DataMember]
            public string NORM_Domicile_RM_ID { get; set; }
            [DataMember]
            public string NORM_Domicile_RM_Name { get; set; }
            [DataMember]
            public double PREM_PAYABLE_PC { get; set; }
            [DataMember]
            public double PREM_PAYABLE_AMT { get; set; }
            [DataMember]
            public double PREM_RECEIVABLE_PC { get; set; }
            [DataMember]
            public double PREM_RECEIVABLE_AMT { get; set; }
            [DataMember]
            public double ORD_INTEREST_PC_PA { get; set; }
            [DataMember]
            public double DEPO_INTEREST_PC_PA { get; set; }
            [DataMember]
            public double AMT_VOLATILITY_PC { get; set; }
            [DataMember]
            public double STRIKE_VOLATILITY_PC { get; set; }
            [DataMember]
            public double AMT_VOLATILITY2_PC { get; set; }
            /// <summary>
            /// DEPO_DAYS is a long count with default 0; the interest members around it are not
            /// computed from it here.
            /// </summary>
            [DataMember]
            public long DEPO_DAYS { get; set; }
            [DataMember]
            public double ORD_INTEREST_AMT { get; set; }
            /// <summary>
            /// Interest_Amount is a string while ORD_INTEREST_AMT above is a double; the two are
            /// separate members, and neither is derived from the other.
            /// </summary>
            [DataMember]
            public string Interest_Amount { get; set; }
            [DataMember]
            public double Base_Equivalent_Margin { get; set; }
            [DataMember]
            public double Original_Dealer_Cost { get; set; }
            [DataMember]
            public double Original_Dealer_Price { get; set; }
            [DataMember]
            public double Customer_Price_NR { get; set; }
            [DataMember]
            public double Margin_PC { get; set; }
            [DataMember]
            public string Reference_Number { get; set; }
            [DataMember]
            public double NORM_Tax_Amount { get; set; }
            [DataMember]
            public double NORM_Proceed_After_tax { get; set; }
            [DataMember]
            public string NORM_Acc_Int { get; set; }
            [DataMember]
            public string Indicative_Yield { get; set; }
            [DataMember]
            public string Indicative_Price { get; set; }
            [DataMember]
            public double minimumyield { get; set; }
            [DataMember]
            public string MaximumPrice { get; set; }
            [DataMember]
            public string IPO_Order_Type { get; set; }
            [DataMember]
            public string AI_Per_Bond { get; set; }
            [DataMember]
            public string Bond_Trade_Type { get; set; }
            /// <summary>
            /// The cancelled amounts are stored separately from Nominal_Amount and
            /// NominalAmt_Pending; a cancellation recorded here does not change those.
            /// </summary>
            [DataMember]
            public double Cancelled_Nominal_Amt { get; set; }
            [DataMember]
            public double Cancelled_NominalAmt_Pending { get; set; }
            /// <summary>
            /// customer_id is a long defaulting to 0, independent of the Customer_Name string.
            /// </summary>
            [DataMember]
            public long customer_id { get; set; }
            [DataMember]
            public string NORM_Customer_Tier { get; set; }
            [DataMember]
            public string norm_overdraft_reason { get; set; }
            [DataMember]
            public string RM_Addon_Info { get; set; }
            [DataMember]
            public long RM_Dealer_ID { get; set; }
            [DataMember]
            public long TSM_Dealer_ID { get; set; }
            /// <summary>
            /// duration, convexity and discount_margin are doubles defaulting to 0, so an unset
            /// value reads the same as a true zero.
            /// </summary>
            [DataMember]
            public double duration { get; set; }
            [DataMember]
            public double convexity { get; set; }
            [DataMember]
            public double discount_margin { get; set; }


        }


    }

}
