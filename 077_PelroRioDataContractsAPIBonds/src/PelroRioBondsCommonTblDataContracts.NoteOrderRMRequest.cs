/*
 * Defines two data-carrying types nested in the partial PelroRioBondsCommonTblDataContracts class:
 * Note_Order_RM_Request, which holds an order request's timestamps, names, pricing figures,
 * account slots and order-management settings, and Note_Order_Product, which holds a note
 * product's prices, dates, parties and audit stamps. Neither type has methods or logic; every
 * member is an auto-property marked [DataMember], so its wire name is the property name exactly as
 * written. Value-typed members (DateTime, double, long, int, char) cannot be null and read as
 * their defaults until set, while string members start as null. Several names appear in both
 * types, a few with different CLR types, so copying values from one type to the other has to be
 * done member by member.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {
        public partial class Note_Order_RM_Request
        {

            /// <summary>
            /// No member sets Order or Name, so DataContractSerializer writes the members in
            /// ordinal alphabetical order of their names, not in the order declared here, and the
            /// reader expects that same order; for example Amended_At is written before
            /// Documents_Received_By.
            /// </summary>
            [DataMember]
            public string Documents_Received_By { get; set; }

            /// <summary>
            /// As a non-nullable DateTime, an unset timestamp holds DateTime.MinValue, and because
            /// EmitDefaultValue is left at true that value is still written out, so a receiver can
            /// only spot "not set" by comparing against DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime Documents_Verified_At { get; set; }

            [DataMember]
            public string Documents_Verified_By { get; set; }

            /// <summary>
            /// Debiting_Date1, Debiting_Date2 and the later Debiting_Date are three independent
            /// members; nothing in this type keeps them in step.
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

            /// <summary>
            /// A null remark and an empty remark are different values on the wire: null is written
            /// as a nil element, empty as an element with no text.
            /// </summary>
            [DataMember]
            public string Order_Rejection_Remark { get; set; }

            [DataMember]
            public DateTime Order_Rejected_At { get; set; }

            [DataMember]
            public string Order_Rejected_By { get; set; }

            [DataMember]
            public string Sub_Entity_Code { get; set; }

            /// <summary>
            /// Members ending in _YN are plain strings here, so any text is accepted; the matching
            /// flags in Note_Order_Product are typed char instead.
            /// </summary>
            [DataMember]
            public string Principal_Exchange_YN { get; set; }

            [DataMember]
            public string Order_Source { get; set; }

            [DataMember]
            public string Deleted_By { get; set; }

            [DataMember]
            public DateTime Deleted_At { get; set; }

            [DataMember]
            public string Amended_By { get; set; }

            [DataMember]
            public DateTime Amended_At { get; set; }

            /// <summary>
            /// Percentage and amount pairs such as PREM_PAYABLE_PC and PREM_PAYABLE_AMT sit side by
            /// side with no derivation between them; nothing here computes one from the other.
            /// </summary>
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
            public double ORD_INTEREST_AMT { get; set; }

            [DataMember]
            public double DEPO_INTEREST_PC_PA { get; set; }

            [DataMember]
            public double AMT_VOLATILITY_PC { get; set; }

            [DataMember]
            public double STRIKE_VOLATILITY_PC { get; set; }

            [DataMember]
            public double AMT_VOLATILITY2_PC { get; set; }

            /// <summary>
            /// DEPO_DAYS is a long whose default 0 cannot be told apart from an explicit zero.
            /// </summary>
            [DataMember]
            public long DEPO_DAYS { get; set; }

            [DataMember]
            public string Exotic_Type { get; set; }

            [DataMember]
            public string Exotic_Remark { get; set; }

            [DataMember]
            public string Exotic_Misc1 { get; set; }

            [DataMember]
            public string Exotic_Misc2 { get; set; }

            [DataMember]
            public string Exotic_Misc3 { get; set; }

            [DataMember]
            public string Exotic_Misc4 { get; set; }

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

            [DataMember]
            public string Legacy_Order_No { get; set; }

            /// <summary>
            /// USD_Equivalent_Amt is text while USD_Equivalent further down is a double; this type
            /// keeps no link between them, so parsing or formatting is left to the code that fills
            /// them.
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
            public string BS_Direction { get; set; }

            /// <summary>
            /// Interest_Amount is a string here but a double in Note_Order_Product, so moving the
            /// value between the two types needs an explicit parse or format.
            /// </summary>
            [DataMember]
            public string Interest_Amount { get; set; }

            [DataMember]
            public double Base_Equivalent_Margin { get; set; }

            [DataMember]
            public double Base_Equivalent_Amount { get; set; }

            [DataMember]
            public double Margin_PC { get; set; }

            [DataMember]
            public double Commission_PC { get; set; }

            [DataMember]
            public double Financing_PC { get; set; }

            [DataMember]
            public double USD_Equivalent { get; set; }

            [DataMember]
            public string Order_Type { get; set; }

            [DataMember]
            public string Order_Expiry { get; set; }

            [DataMember]
            public string Order_Trigger_Price { get; set; }

            /// <summary>
            /// Both FIX message members are carried as opaque strings; nothing here parses or
            /// checks them.
            /// </summary>
            [DataMember]
            public string Outgoing_FIX_Message { get; set; }

            [DataMember]
            public string Incoming_FIX_Message { get; set; }

            /// <summary>
            /// Identifiers typed long, such as PFO_ID, default to 0 when unset, so 0 is what a
            /// receiver sees for an identifier that was never assigned.
            /// </summary>
            [DataMember]
            public long PFO_ID { get; set; }

            /// <summary>
            /// Local_Business_Date is a string while Local_Creation_Time is a DateTime;
            /// Note_Order_Product uses the same split for these two names.
            /// </summary>
            [DataMember]
            public string Local_Business_Date { get; set; }

            [DataMember]
            public DateTime Local_Creation_Time { get; set; }

            [DataMember]
            public string Note_Issuer_Type { get; set; }

            [DataMember]
            public string Reference_Code { get; set; }

            [DataMember]
            public long NORM_PC_Product_ID { get; set; }

            [DataMember]
            public double NORM_Referral_RM_Margin { get; set; }

            [DataMember]
            public double NORM_Referral_RM_Margin_Amt { get; set; }

            [DataMember]
            public double NORM_Main_RM_Margin { get; set; }

            [DataMember]
            public double NORM_Main_RM_Margin_Amt { get; set; }

            [DataMember]
            public string NORM_Referral_Branch { get; set; }

            [DataMember]
            public long NORM_Referral_Branch_ID { get; set; }

            [DataMember]
            public long NORM_Referral_Branch_Entity_ID { get; set; }

            [DataMember]
            public string Soft_Tenor { get; set; }

            [DataMember]
            public long NORM_Fixing_Source { get; set; }

            /// <summary>
            /// The [DataMember] attribute still applies to Campaign_Code despite the blank line,
            /// since an attribute binds to the next declaration.
            /// </summary>
            [DataMember]

            public string Campaign_Code { get; set; }

            [DataMember]
            public string Requested_By { get; set; }

            [DataMember]
            public DateTime Requested_At { get; set; }

            [DataMember]
            public string Replied_By { get; set; }

            [DataMember]
            public DateTime Replied_At { get; set; }

            [DataMember]
            public string ActionType { get; set; }

            [DataMember]
            public string  NORM_Reference_Note { get; set; }

            [DataMember]
            public DateTime  NORM_HoldExpiryDate { get; set; }

            /// <summary>
            /// Insufficient_Funds_YN follows the same string typing as the other _YN members, so
            /// any value, not just a single letter, can be stored.
            /// </summary>
            [DataMember]
            public string  Insufficient_Funds_YN { get; set; }
            
            [DataMember]
            public string  NORM_Domicile_Branch_Name { get; set; }

            [DataMember]
            public long  NORM_Domicile_Branch_ID { get; set; }

            [DataMember]
            public string  NORM_Domicile_RM_Name { get; set; }

            [DataMember]
            public string  NORM_Domicile_RM_ID { get; set; }

            [DataMember]
            public string  PICOP { get; set; }

            [DataMember]
            public double  NORM_AddOnSettlementAmount { get; set; }

            [DataMember]
            public string  RM_Group_Name { get; set; }
            [DataMember]
            public double  OMS_Order_Level { get; set; }

            [DataMember]
            public double  OMS_Customer_Level { get; set; }

            [DataMember]
            public double  OMS_Profit_Spread { get; set; }

            [DataMember]
            public string  OMS_Watch_Type { get; set; }

            [DataMember]
            public double  OMS_Watch_Level { get; set; }

            [DataMember]
            public double  OMS_Watch_PC { get; set; }

            [DataMember]
            public string  OMS_Expiry_Type { get; set; }

            /// <summary>
            /// The OMS expiry dates and their _Local counterparts are four separate values;
            /// DataContractSerializer keeps each DateTime's Kind in the text (a trailing Z for Utc,
            /// an offset for Local, nothing for Unspecified), so the Kind the producer sets decides
            /// how a receiver reads them.
            /// </summary>
            [DataMember]
            public DateTime  OMS_Expiry_Date1 { get; set; }

            [DataMember]
            public DateTime  OMS_Expiry_Date2 { get; set; }

            [DataMember]
            public DateTime  OMS_Expiry_Date1_Local { get; set; }

            [DataMember]
            public DateTime  OMS_Expiry_Date2_Local { get; set; }

            /// <summary>
            /// OMS_Issue_Date_Offset and OMS_Payment_Lag are int, unlike the long DEPO_DAYS;
            /// nothing here bounds them or applies them to any date.
            /// </summary>
            [DataMember]
            public int   OMS_Issue_Date_Offset { get; set; }

            [DataMember]
            public int   OMS_Payment_Lag { get; set; }

            [DataMember]
            public string  OMS_Unit { get; set; }

            /// <summary>
            /// The NA_*_Request members are grouped by name into primary, secondary, payout and CR
            /// sets; each amount is a double with its currency in a separate string, so an amount
            /// carries no currency unless the matching Ccy member is also set.
            /// </summary>
            [DataMember]
            public string NA_Notes_Acc_No_Request { get; set; }

            [DataMember]
            public string NA_Customer_Acc_Name_Request { get; set; }

            [DataMember]
            public string NA_Acc_Type_Request { get; set; }

            [DataMember]
            public string NA_Acc_No_Request { get; set; }

            [DataMember]
            public string NA_Customer_Type_Request { get; set; }

            [DataMember]
            public string NA_CDP_No_Request { get; set; }

            [DataMember]
            public string NA_ACC_Type_Secondary_Request { get; set; }

            [DataMember]
            public string NA_ACC_No_Secondary_Request { get; set; }

            [DataMember]
            public double NA_ACC_Amt_Secondary_Request { get; set; }

            [DataMember]
            public string NA_ACC_Ccy_Secondary_Request { get; set; }

            [DataMember]
            public string NA_ACC_Type_Payout_Request { get; set; }

            [DataMember]
            public string NA_ACC_No_Payout_Request { get; set; }

            [DataMember]
            public double NA_ACC_Amt_Payout_Request { get; set; }

            [DataMember]
            public string NA_ACC_CR_Type_Request { get; set; }

            [DataMember]
            public string NA_ACC_CR_No_Request { get; set; }

            [DataMember]
            public double NA_ACC_CR_Amt_Request { get; set; }

            [DataMember]
            public string NA_ACC_CR_Ccy_Request { get; set; }

            [DataMember]
            public double NA_ACC_Amt_Primary_Request { get; set; }

            [DataMember]
            public string NA_ACC_Ccy_Primary_Request { get; set; }

            [DataMember]
            public string NA_ACC_Remark_Primary_Request { get; set; }

            [DataMember]
            public string NA_ACC_Ccy_Payout_Request { get; set; }
            /// <summary>
            /// The five NORM_Interface_Field members and NORM_Interface_StatusFlags are untyped
            /// strings with no format enforced in this type.
            /// </summary>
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

            [DataMember]
            public string NORM_HoldFundOverideRemark { get; set; }
            /// <summary>
            /// portfolio, customer_id, rebate and minimumyield begin with a lowercase letter; with
            /// ordinal ordering 'p' (0x70) sorts after 'P' (0x50), so portfolio is written after
            /// PICOP and after every name starting with an uppercase letter, and because names
            /// match case-sensitively an element named Portfolio would not bind to it.
            /// </summary>
            [DataMember]
            public string portfolio { get; set; }
            [DataMember]
            public string NORM_Acc_Int { get; set; }

            [DataMember]
            public double Ind_fx_rate { get; set; }

            [DataMember]
            public string TSOX_Partial_YN { get; set; }
            [DataMember]
            public string customer_id { get; set; }
            
            /// <summary>
            /// NORM_Limit_price and Reoffer_Price are doubles that read 0 until set, so a zero
            /// price and a missing price look the same.
            /// </summary>
            [DataMember]
            public double   NORM_Limit_price { get; set; }
            [DataMember]
            public double Reoffer_Price { get; set; }

            [DataMember]
            public string NORM_Benchmark_spread { get; set; }

            [DataMember]
            public string Ind_Yield_Type { get; set; }

            [DataMember]
            public double NORM_minimum_Issue_size { get; set; }

            [DataMember]
            public double rebate { get; set; }

            [DataMember]
            public string NORM_UNHW_YN { get; set; }

            [DataMember]
            public string NORM_YieldToPut { get; set; }

            [DataMember]
            public double minimumyield { get; set; }

            [DataMember]
            public string Action_Details { get; set; }

            [DataMember]
            public string NORM_YieldToWorst { get; set; }

            /// <summary>
            /// TSOX_Expiry_date is a DateTime while TSOX_settlement_type and TSOX_Time_in_Force are
            /// free strings, so the same Kind rules as the OMS dates apply to it.
            /// </summary>
            [DataMember]
            public DateTime TSOX_Expiry_date { get; set; }

            [DataMember]
            public string TSOX_settlement_type { get; set; }

            [DataMember]
            public string TSOX_Time_in_Force { get; set; }

            [DataMember]
            public DateTime Entity_Created_At { get; set; }
            /// <summary>
            /// TSOX_Filled_Amount and TSOX_Leaves_Amount are independent doubles; no total or check
            /// is kept here, so values such as 300 filled and 700 leaving are stored exactly as
            /// given.
            /// </summary>
            [DataMember]
            public double TSOX_Filled_Amount { get; set; }

            [DataMember]
            public double TSOX_Leaves_Amount { get; set; }
        }







        [DataContract]
        public partial class Note_Order_Product
        {
            /// <summary>
            /// Note_Order_Product repeats several members of Note_Order_RM_Request, including
            /// Sub_Entity_Code, Deleted_At, Order_Type and the Exotic_* set, as its own copies; the
            /// two types share no base, so each copy is set separately.
            /// </summary>
            [DataMember]
            public long Note_Master_Id { get; set; }
            [DataMember]
            public string Note_Product_Name { get; set; }
            [DataMember]
            public string PO_Id { get; set; }
            /// <summary>
            /// Spot_Price, Strike_Price and Strike_Price_Per are stored independently;
            /// Strike_Price_Per is not computed from the other two in this type.
            /// </summary>
            [DataMember]
            public double Spot_Price { get; set; }
            [DataMember]
            public double Strike_Price { get; set; }
            [DataMember]
            public double Strike_Price_Per { get; set; }
            [DataMember]
            public string Tenor { get; set; }
            /// <summary>
            /// YearBasis is an int that reads 0 until set; nothing here restricts it to any set of
            /// values.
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
            public string Note_Type { get; set; }
            [DataMember]
            public string Included_In_Position { get; set; }
            [DataMember]
            public string Sent_To { get; set; }
            [DataMember]
            public DateTime Sent_At { get; set; }
            [DataMember]
            public DateTime Received_At { get; set; }
            [DataMember]
            public string Filled_By { get; set; }
            [DataMember]
            public DateTime Filled_At { get; set; }
            [DataMember]
            public string Filled_Status { get; set; }
            /// <summary>
            /// NominalAmt_Pending and NoOfShares_Pending sit beside Nominal_Amount and No_Of_Shares
            /// with no link between them in this type.
            /// </summary>
            [DataMember]
            public double NominalAmt_Pending { get; set; }
            [DataMember]
            public double NoOfShares_Pending { get; set; }
            [DataMember]
            public double Soft_Margin { get; set; }
            [DataMember]
            public double Hard_Margin { get; set; }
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
            /// Active_YNFlag is a char, which DataContractSerializer writes as its numeric code, so
            /// 'Y' goes out as 89; left unset it holds '\0' and goes out as 0.
            /// </summary>
            [DataMember]
            public char Active_YNFlag { get; set; }
            [DataMember]
            public long Template_ID { get; set; }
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
            public string RM_Employee_ID { get; set; }
            [DataMember]
            public string TSM_Employee_Name { get; set; }
            [DataMember]
            public string TSM_Employee_ID { get; set; }
            /// <summary>
            /// Tranche_YN_Flag is also a char and is serialized the same way, as a number rather
            /// than a letter.
            /// </summary>
            [DataMember]
            public char Tranche_YN_Flag { get; set; }
            [DataMember]
            public DateTime LastTimeWhenProductModified { get; set; }
            [DataMember]
            public string Misc6 { get; set; }
            [DataMember]
            public long NOP_ENTITY_ID { get; set; }
            [DataMember]
            public string Sub_Entity_Code { get; set; }
            [DataMember]
            public string Principal_Exchange_YN { get; set; }
            [DataMember]
            public string Reference_Number { get; set; }
            /// <summary>
            /// Order_Count is an int that reads 0 until set; it is not kept in step with any list
            /// of orders here.
            /// </summary>
            [DataMember]
            public int Order_Count { get; set; }
            [DataMember]
            public long Link_No { get; set; }
            [DataMember]
            public string Deleted_By { get; set; }
            [DataMember]
            public DateTime Deleted_At { get; set; }
            [DataMember]
            public string Order_Type { get; set; }
            [DataMember]
            public string Soft_Tenor { get; set; }
            [DataMember]
            public string Action_Mode { get; set; }
            [DataMember]
            public DateTime Amended_At { get; set; }
            [DataMember]
            public string Amended_By { get; set; }
            /// <summary>
            /// AUTO_INC_ID is an ordinary settable long; this type does not generate or increment
            /// it.
            /// </summary>
            [DataMember]
            public long AUTO_INC_ID { get; set; }
            [DataMember]
            public double Commission_PC { get; set; }
            [DataMember]
            public double Customer_Price_NR { get; set; }
            [DataMember]
            public string DSR_Info { get; set; }
            [DataMember]
            public DateTime Exotic_Date1 { get; set; }
            [DataMember]
            public DateTime Exotic_Date2 { get; set; }
            [DataMember]
            public DateTime Exotic_Date3 { get; set; }
            [DataMember]
            public string Exotic_Misc1 { get; set; }
            [DataMember]
            public string Exotic_Misc2 { get; set; }
            [DataMember]
            public string Exotic_Misc3 { get; set; }
            [DataMember]
            public string Exotic_Misc4 { get; set; }
            [DataMember]
            public string Exotic_Misc5 { get; set; }
            [DataMember]
            public string Exotic_Remark { get; set; }
            [DataMember]
            public string Exotic_Type { get; set; }
            [DataMember]
            public string Fill_Reference_No { get; set; }
            [DataMember]
            public double Financing_PC { get; set; }
            [DataMember]
            public double Indicative_RM_Spread { get; set; }
            /// <summary>
            /// Interest_Amount here is a double, unlike the string member of the same name in
            /// Note_Order_RM_Request.
            /// </summary>
            [DataMember]
            public double Interest_Amount { get; set; }
            [DataMember]
            public string Local_Business_Date { get; set; }
            [DataMember]
            public DateTime Local_Creation_Time { get; set; }
            /// <summary>
            /// Margin_PC, like the other percentage members, is a plain double with no range check
            /// in this type.
            /// </summary>
            [DataMember]
            public double Margin_PC { get; set; }


        }

    }


}
