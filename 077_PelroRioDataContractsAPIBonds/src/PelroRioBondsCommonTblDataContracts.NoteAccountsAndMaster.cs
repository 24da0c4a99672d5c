/*
 * Defines three record shapes that DataContractSerializer reads and writes: more members for the
 * deal-log record Note_Deals_log, the whole Note_Accounts record, and members of Note_Master, all
 * nested in the partial PelroRioBondsCommonTblDataContracts class. The types hold no logic, share
 * no state and need no call order; each is a set of auto-properties marked [DataMember]. No member
 * sets Name, Order or IsRequired. So each serialized element name is the exact C# property name,
 * members go on the wire in ordinal alphabetical order rather than the order declared here, and
 * any member may be left out of incoming data. Renaming, recasing or retyping a property changes
 * the contract every peer sees.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {
        public partial class Note_Deals_log
        {

            /// <summary>
            /// When DataContractSerializer rebuilds one of these objects, it runs no constructor or
            /// property initializer. A String member whose element is missing therefore stays null,
            /// and callers reading these values must allow for that.
            /// </summary>
            [DataMember]
            public String NDL_Lead_Generator_Name { get; set; }

            [DataMember]
            public String NDL_Lead_Generator_Id { get; set; }

            [DataMember]
            public String NDL_NORM_Customer_Tier { get; set; }

            [DataMember]
            public String NDL_BookId { get; set; }

            [DataMember]
            public String NDL_AI_Per_Bond { get; set; }

            [DataMember]
            public String NDL_RM_Addon_Info { get; set; }

            [DataMember]
            public String NDL_ND_Price_Type { get; set; }

            /// <summary>
            /// The Double price and quantity members are value types. A missing element leaves 0,
            /// so a price of 0 here can't be told apart from one that was never sent.
            /// </summary>
            [DataMember]
            public Double NDL_ND_IBPrice { get; set; }

            [DataMember]
            public Double NDL_ND_CLientPrice { get; set; }

            [DataMember]
            public Double NDL_ND_Upfront { get; set; }

            [DataMember]
            public Double NDL_ND_Quantity { get; set; }

            /// <summary>
            /// ND_CustomerNameDisplay and NDL_ND_CustomerNameDisplay below are two separate
            /// properties with two separate wire elements. Nothing in this type copies one into the
            /// other, so each must be set on its own.
            /// </summary>
            [DataMember]
            public String ND_CustomerNameDisplay { get; set; }

            [DataMember]
            public String NDL_ND_CustomerNameDisplay { get; set; }

            [DataMember]
            public String NDL_ND_Structure { get; set; }

            [DataMember]
            public String NDL_ND_Format { get; set; }

            [DataMember]
            public String NDL_ND_Underlying { get; set; }

            /// <summary>
            /// NDL_Done_Upfront and NDL_Done_Notional are separate members from the NDL_ND_Upfront
            /// and NDL_ND_Quantity members above. Setting one pair leaves the other at 0.
            /// </summary>
            [DataMember]
            public Double NDL_Done_Upfront { get; set; }

            [DataMember]
            public Double NDL_Done_Notional { get; set; }

            [DataMember]
            public String NDL_OpsExport { get; set; }

            /// <summary>
            /// Element names are case-sensitive, so this member travels as lowercase
            /// ndl_deal_status. A peer that sends NDL_Deal_Status would not fill it.
            /// </summary>
            [DataMember]
            public String ndl_deal_status { get; set; }

            /// <summary>
            /// NDL_NDDone is a Double, while the other done markers below, such as
            /// NDL_DoneTrade_YN, are strings.
            /// </summary>
            [DataMember]
            public Double NDL_NDDone { get; set; }

            [DataMember]
            public String NDL_ND_DocgenAmendYN { get; set; }

            [DataMember]
            public String NDL_ND_Class { get; set; }

            /// <summary>
            /// NDL_Commission_PC is a String, unlike the Double margin and cost members after it.
            /// Any numeric format in it is whatever the sender writes.
            /// </summary>
            [DataMember]
            public String NDL_Commission_PC { get; set; }

            [DataMember]
            public Double NDL_Hard_Margin { get; set; }

            [DataMember]
            public Double NDL_Dealer_Cost_PA { get; set; }

            [DataMember]
            public Double NDL_convexity { get; set; }

            [DataMember]
            public Double NDL_discount_margin { get; set; }

            [DataMember]
            public Double NDL_Modified_Duration { get; set; }

            /// <summary>
            /// NDL_Deal_Reference_Number is a 32-bit int, so it holds values up to 2,147,483,647. A
            /// missing element reads as 0. The id members in Note_Accounts and Note_Master are
            /// 64-bit long instead.
            /// </summary>
            [DataMember]
            public int NDL_Deal_Reference_Number { get; set; }

            [DataMember]
            public Double NDL_IND_FX_Rate { get; set; }

            [DataMember]
            public String NDL_Broker_code { get; set; }

            [DataMember]
            public String NDL_ND_Portfolio_ID { get; set; }

            [DataMember]
            public Double NDL_Reoffer_Price { get; set; }

            [DataMember]
            public Double NDL_Rebate { get; set; }

            /// <summary>
            /// The yield members, NDL_ND_YieldToPut here and NDL_ND_YieldToWorst below, are
            /// strings, unlike the Double analytics above such as NDL_Modified_Duration. This
            /// contract enforces no numeric form on them.
            /// </summary>
            [DataMember]
            public String NDL_ND_YieldToPut { get; set; }

            /// <summary>
            /// NDL_Ind_Fx_Rate_MD is a String and is a separate member from the Double
            /// NDL_IND_FX_Rate above. The two names differ only in case and suffix, so each travels
            /// under its own element.
            /// </summary>
            [DataMember]
            public String NDL_Ind_Fx_Rate_MD { get; set; }

            [DataMember]
            public String NDL_External_Order_Id { get; set; }

            [DataMember]
            public String NDL_External_Exec_Id { get; set; }

            [DataMember]
            public String NDL_ND_YieldToWorst { get; set; }

            /// <summary>
            /// NDL_DoneTrade_At is a String rather than a DateTime, so its text form is set by the
            /// sender. Entity_Created_At and NDL_Entity_ActionDoneAt below are real DateTime
            /// values.
            /// </summary>
            [DataMember]
            public String NDL_DoneTrade_YN { get; set; }

            [DataMember]
            public String NDL_DoneTrade_At { get; set; }

            [DataMember]
            public String NDL_DoneTrade_By { get; set; }

            /// <summary>
            /// A DateTime whose element is missing stays DateTime.MinValue. DataContractSerializer
            /// writes the DateTime Kind into the text (a trailing Z for Utc, an offset for Local,
            /// nothing for Unspecified), so values with different Kind serialize differently.
            /// </summary>
            [DataMember]
            public DateTime Entity_Created_At { get; set; }

            [DataMember]
            public DateTime NDL_Entity_ActionDoneAt { get; set; }
        }

        /// <summary>
        /// Because the type carries [DataContract], only members marked [DataMember] are
        /// serialized. A property added here without the attribute is skipped, with no error, in
        /// both directions.
        /// </summary>
        [DataContract]
        public class Note_Accounts
        {

            /// <summary>
            /// NA_ID, NA_NM_ID, NA_Customer_ID, NA_Note_Hedge_Ref_No and NA_Entity_ID are long. A
            /// missing element reads as 0, not null.
            /// </summary>
            [DataMember]
            public long NA_ID { get; set; }

            [DataMember]
            public long NA_NM_ID { get; set; }

            /// <summary>
            /// NA_RO_ID, NA_RM_ID and NA_TSM_ID are strings, unlike the long id members around
            /// them. No numeric form is enforced on them.
            /// </summary>
            [DataMember]
            public String NA_RO_ID { get; set; }

            [DataMember]
            public String NA_Prehedged_YN { get; set; }

            [DataMember]
            public String NA_RM_ID { get; set; }

            [DataMember]
            public String NA_TSM_ID { get; set; }

            [DataMember]
            public long NA_Customer_ID { get; set; }

            /// <summary>
            /// NA_Notes_Acc_No and NA_Acc_No below are distinct members with distinct element
            /// names.
            /// </summary>
            [DataMember]
            public String NA_Notes_Acc_No { get; set; }

            [DataMember]
            public String NA_Customer_Acc_Name { get; set; }

            [DataMember]
            public String NA_Acc_Type { get; set; }

            [DataMember]
            public String NA_Acc_No { get; set; }

            [DataMember]
            public String NA_Customer_Type { get; set; }

            [DataMember]
            public String NA_CDP_No { get; set; }

            /// <summary>
            /// The _YN members in this type are plain strings. The contract puts no limit on their
            /// values or length, so any check on them happens outside these types.
            /// </summary>
            [DataMember]
            public String NA_Active_YN { get; set; }

            [DataMember]
            public long NA_Note_Hedge_Ref_No { get; set; }

            [DataMember]
            public String NA_Acc_Attached_By { get; set; }

            /// <summary>
            /// NA_Acc_Attached_At and NA_Created_At are DateTime values. When absent they read as
            /// DateTime.MinValue, not null.
            /// </summary>
            [DataMember]
            public DateTime NA_Acc_Attached_At { get; set; }

            [DataMember]
            public String NA_Created_By { get; set; }

            [DataMember]
            public DateTime NA_Created_At { get; set; }

            /// <summary>
            /// NA_Misc1 to NA_Misc5 are untyped string slots with no meaning fixed by this
            /// contract. Each is a separate wire element.
            /// </summary>
            [DataMember]
            public String NA_Misc1 { get; set; }

            [DataMember]
            public String NA_Misc2 { get; set; }

            [DataMember]
            public String NA_Misc3 { get; set; }

            [DataMember]
            public String NA_Misc4 { get; set; }

            [DataMember]
            public String NA_Misc5 { get; set; }

            /// <summary>
            /// The Secondary, Payout, CR and Residual members each form a group of type, number,
            /// amount, currency and remark. Primary has amount, currency and remark members but no
            /// type or number member with a _Primary suffix.
            /// </summary>
            [DataMember]
            public String NA_ACC_Type_Secondary { get; set; }

            [DataMember]
            public String NA_ACC_No_Secondary { get; set; }

            [DataMember]
            public String NA_ACC_Type_Payout { get; set; }

            [DataMember]
            public String NA_ACC_No_Payout { get; set; }

            [DataMember]
            public String NA_ACC_CR_Type { get; set; }

            [DataMember]
            public String NA_ACC_CR_No { get; set; }

            /// <summary>
            /// Each amount is a Double held apart from its currency string, so an amount is only
            /// meaningful next to the matching Ccy member. For example, NA_ACC_Amt_Secondary pairs
            /// with NA_ACC_Ccy_Secondary. An amount whose element is missing reads as 0.
            /// </summary>
            [DataMember]
            public Double NA_ACC_Amt_Primary { get; set; }

            [DataMember]
            public String NA_ACC_Ccy_Primary { get; set; }

            [DataMember]
            public String NA_ACC_Remark_Primary { get; set; }

            [DataMember]
            public Double NA_ACC_Amt_Secondary { get; set; }

            [DataMember]
            public String NA_ACC_Ccy_Secondary { get; set; }

            [DataMember]
            public String NA_ACC_Remark_Secondary { get; set; }

            [DataMember]
            public Double NA_ACC_Amt_Payout { get; set; }

            [DataMember]
            public String NA_ACC_Ccy_Payout { get; set; }

            [DataMember]
            public String NA_ACC_Remark_Payout { get; set; }

            [DataMember]
            public Double NA_ACC_CR_Amt { get; set; }

            [DataMember]
            public String NA_ACC_CR_Ccy { get; set; }

            [DataMember]
            public String NA_ACC_CR_Remark { get; set; }

            [DataMember]
            public String NA_ACC_Residual_Type { get; set; }

            [DataMember]
            public String NA_ACC_Residual_No { get; set; }

            [DataMember]
            public Double NA_ACC_Residual_Amt { get; set; }

            [DataMember]
            public String NA_ACC_Residual_Ccy { get; set; }

            [DataMember]
            public String NA_ACC_Residual_Remark { get; set; }

            [DataMember]
            public long NA_Entity_ID { get; set; }

            [DataMember]
            public String NA_Source_Of_Fund { get; set; }

            [DataMember]
            public String NA_Custodian_Acc_No { get; set; }

            [DataMember]
            public String NA_Sec_Source_Of_Fund { get; set; }

            /// <summary>
            /// NA_Primary_Acc_Status and NA_Secondary_Acc_Status are free strings, separate from
            /// the NA_Active_YN flag above.
            /// </summary>
            [DataMember]
            public String NA_Primary_Acc_Status { get; set; }

            [DataMember]
            public String NA_Secondary_Acc_Status { get; set; }

            /// <summary>
            /// Amended_At and Amended_By have no NA_ prefix, so their element names are exactly
            /// Amended_At and Amended_By.
            /// </summary>
            [DataMember]
            public DateTime Amended_At { get; set; }

            [DataMember]
            public String Amended_By { get; set; }
        }

        [DataContract]
        public partial class Note_Master
        {

            /// <summary>
            /// Note_Master_Id is a long. A missing element reads as 0.
            /// </summary>
            [DataMember]
            public long Note_Master_Id { get; set; }

            [DataMember]
            public String Product_Name { get; set; }

            /// <summary>
            /// Template_Sr_No and Template_ID below are two separate long members.
            /// </summary>
            [DataMember]
            public long Template_Sr_No { get; set; }

            [DataMember]
            public String Issuer { get; set; }

            [DataMember]
            public String Asset { get; set; }

            [DataMember]
            public String Exchange { get; set; }

            [DataMember]
            public String Counterparty { get; set; }

            [DataMember]
            public String Type { get; set; }

            [DataMember]
            public String Guarantor { get; set; }

            [DataMember]
            public String RM { get; set; }

            [DataMember]
            public Double Number_Of_Units { get; set; }

            [DataMember]
            public String Currency { get; set; }

            [DataMember]
            public Double Nominal_Amount { get; set; }

            /// <summary>
            /// Each of these DateTime members reads as DateTime.MinValue when absent. No ordering
            /// among the trade, strike, valuation, value and maturity dates is checked here.
            /// </summary>
            [DataMember]
            public DateTime Trade_Date { get; set; }

            [DataMember]
            public DateTime Strike_Date { get; set; }

            [DataMember]
            public DateTime Valuation_Date { get; set; }

            [DataMember]
            public DateTime Value_Date { get; set; }

            [DataMember]
            public DateTime Maturity_Date { get; set; }

            [DataMember]
            public DateTime Published_DateTime { get; set; }

            /// <summary>
            /// Tenor and YearBasis are plain int members, and the contract attaches no unit to
            /// either.
            /// </summary>
            [DataMember]
            public int Tenor { get; set; }

            [DataMember]
            public int YearBasis { get; set; }

            [DataMember]
            public Double Settlement_Amount { get; set; }

            [DataMember]
            public String Redemption_Formula { get; set; }

            [DataMember]
            public Double Profit { get; set; }

            [DataMember]
            public Double Cost { get; set; }

            [DataMember]
            public Double Issue_Price { get; set; }

            [DataMember]
            public Double Strike_Price { get; set; }

            [DataMember]
            public Double Dealer_Price { get; set; }

            [DataMember]
            public Double Customer_Price { get; set; }

            [DataMember]
            public Double Current_Spot { get; set; }

            [DataMember]
            public Double Published_Spot { get; set; }

            [DataMember]
            public Double Strike_Price_Percentage { get; set; }

            [DataMember]
            public Double Interest_Rate { get; set; }

            [DataMember]
            public Double Participation_Rate { get; set; }

            [DataMember]
            public Double Minimum_Issue_Size { get; set; }

            [DataMember]
            public Double Maximum_Issue_Size { get; set; }

            [DataMember]
            public Double Minimum_Investment_Amount { get; set; }

            [DataMember]
            public Double Minimum_Subsequent_Amount { get; set; }

            [DataMember]
            public Double Denomination { get; set; }

            [DataMember]
            public Double Capital_Guaranteed_Amount { get; set; }

            [DataMember]
            public Double Principal_Protected_Amount { get; set; }

            [DataMember]
            public Double Note_Delta { get; set; }

            /// <summary>
            /// Tranche_YN_Flag is a char, unlike the string _YN members in this type.
            /// DataContractSerializer writes a char as its numeric code, and an unsent char stays
            /// '\0'.
            /// </summary>
            [DataMember]
            public char Tranche_YN_Flag { get; set; }

            [DataMember]
            public DateTime Launch_Date { get; set; }

            [DataMember]
            public String Launched_By { get; set; }

            [DataMember]
            public DateTime Open_Date { get; set; }

            [DataMember]
            public DateTime Close_Date { get; set; }

            [DataMember]
            public Double Capital_Protected_PC { get; set; }

            [DataMember]
            public Double Indicative_Participation_Rate { get; set; }

            [DataMember]
            public Double Actual_Participation_Rate { get; set; }

            /// <summary>
            /// AllowExtensionOfOffer_YN, Callable_YN and the other _YN members declared as String
            /// can be null or any text. The char _YN members cannot be null.
            /// </summary>
            [DataMember]
            public String AllowExtensionOfOffer_YN { get; set; }

            [DataMember]
            public String Callable_YN { get; set; }

            [DataMember]
            public Double Customer_Yield { get; set; }

            [DataMember]
            public Double Internal_Cost { get; set; }

            [DataMember]
            public String GFM_Distributors { get; set; }

            [DataMember]
            public String Discounted_YN { get; set; }

            [DataMember]
            public String PreHedged_YN { get; set; }

            [DataMember]
            public String AssetClass { get; set; }

            [DataMember]
            public long Entity_ID { get; set; }

            /// <summary>
            /// Trigger_Amount_Warning and the two tolerance amounts are independent Double values.
            /// No relation between the minimum and maximum is checked here. The spelling in the
            /// member names is also their wire name.
            /// </summary>
            [DataMember]
            public Double Trigger_Amount_Warning { get; set; }

            [DataMember]
            public Double Minimum_Tolerence_Amount { get; set; }

            [DataMember]
            public Double Maximum_Tolerence_Amount { get; set; }

            [DataMember]
            public long Template_ID { get; set; }

            [DataMember]
            public String Remarks { get; set; }

            [DataMember]
            public String Active_YN_Flag { get; set; }

            [DataMember]
            public String Verify_YN_Flag { get; set; }

            [DataMember]
            public String Created_By { get; set; }

            [DataMember]
            public DateTime Created_At { get; set; }

            [DataMember]
            public String Verified_By { get; set; }

            [DataMember]
            public DateTime Verified_At { get; set; }

            [DataMember]
            public String Deactivated_By { get; set; }

            [DataMember]
            public DateTime Deactivated_At { get; set; }

            /// <summary>
            /// Misc1 to Misc6 are free string slots. Misc6 is declared apart from the others, but
            /// on the wire it still sorts by name.
            /// </summary>
            [DataMember]
            public String Misc1 { get; set; }

            [DataMember]
            public String Misc2 { get; set; }

            [DataMember]
            public String Misc3 { get; set; }

            [DataMember]
            public String Misc4 { get; set; }

            [DataMember]
            public String Misc5 { get; set; }

            [DataMember]
            public Double ThresholdAmountForNonAICustomer { get; set; }

            /// <summary>
            /// Accredited_Investor_YN, Certificate_YN, Transferable_YN_Flag and Prematured_YN are
            /// char flags. Like Tranche_YN_Flag, each reads as '\0' when missing.
            /// </summary>
            [DataMember]
            public char Accredited_Investor_YN { get; set; }

            [DataMember]
            public Double PerUnit_Equivalent_Amount { get; set; }

            [DataMember]
            public String Misc6 { get; set; }

            [DataMember]
            public String Product_Type_To_Automate { get; set; }

            [DataMember]
            public char Certificate_YN { get; set; }

            [DataMember]
            public String Sub_Entity_Code { get; set; }

            [DataMember]
            public String Principal_Exchange_YN { get; set; }

            [DataMember]
            public Double Maximum_Certificate_Amount { get; set; }

            [DataMember]
            public String Secret_Key2 { get; set; }

            [DataMember]
            public String Secret_key1 { get; set; }

            [DataMember]
            public String Organization_Code1 { get; set; }

            [DataMember]
            public String Organization_Code2 { get; set; }

            [DataMember]
            public DateTime Date_Of_SC_Approval { get; set; }

            [DataMember]
            public char Transferable_YN_Flag { get; set; }

            [DataMember]
            public String Strategy_Code { get; set; }

            [DataMember]
            public String Product_Type { get; set; }

            /// <summary>
            /// Debit_CutOff_Date is a String, while most other date members here are DateTime. Its
            /// format is therefore set by the sender.
            /// </summary>
            [DataMember]
            public String Debit_CutOff_Date { get; set; }

            [DataMember]
            public String Withholding_Tax_Applicable_YN { get; set; }

            /// <summary>
            /// The callable and puttable offset-day and frequency members are strings, so this
            /// contract imposes no numeric range on them.
            /// </summary>
            [DataMember]
            public String Callable_Offset_Days { get; set; }

            [DataMember]
            public String Puttable_Offset_Days { get; set; }

            [DataMember]
            public String Callable_Frequency { get; set; }

            [DataMember]
            public String Puttable_Frequency { get; set; }

            /// <summary>
            /// The four schedule dates are independent DateTime members. No check here keeps a
            /// start date before its end date.
            /// </summary>
            [DataMember]
            public DateTime Callable_Schedule_StartDate { get; set; }

            [DataMember]
            public DateTime Puttable_Schedule_StartDate { get; set; }

            [DataMember]
            public DateTime Callable_Schedule_EndDate { get; set; }

            [DataMember]
            public DateTime Puttable_Schedule_EndDate { get; set; }

            [DataMember]
            public char Prematured_YN { get; set; }

            [DataMember]
            public String Coupon_Payment_YN { get; set; }

            [DataMember]
            public String Coupon_PaymentType { get; set; }

            [DataMember]
            public DateTime Holding_Date { get; set; }

            [DataMember]
            public String Product_Risk_Profile { get; set; }

            [DataMember]
            public DateTime Product_Risk_Profile_UpdateAt { get; set; }

            [DataMember]
            public String Product_Risk_Profile_UpdateBy { get; set; }

            [DataMember]
            public String Product_Bundle_Code { get; set; }

            [DataMember]
            public String Product_Bundle_Name { get; set; }

            [DataMember]
            public String Product_Bundle_by { get; set; }

            [DataMember]
            public DateTime Product_Bundle_At { get; set; }

            /// <summary>
            /// The Rocommended_ members are serialized under exactly these spellings.
            /// Rocommended_Price is a Double, while Rocommended_at is a String with a lowercase a,
            /// so renaming either one breaks peers that use the current names.
            /// </summary>
            [DataMember]
            public Double Rocommended_Price { get; set; }

            /// <summary>
            /// volatility and returns begin in lowercase, and that case is part of their element
            /// names.
            /// </summary>
            [DataMember]
            public Double volatility { get; set; }

            [DataMember]
            public Double returns { get; set; }

            [DataMember]
            public String Flow_YN { get; set; }

            [DataMember]
            public String Rocommended_By { get; set; }

            [DataMember]
            public String Benchmark_ID { get; set; }

            [DataMember]
            public String Rocommended_at { get; set; }

            [DataMember]
            public String ScenarioParameters { get; set; }

            /// <summary>
            /// The LatestUnwind members mix types: a DateTime, two strings and a char flag. An
            /// unsent LatestUnwindActiveYN reads as '\0', not as a string value.
            /// </summary>
            [DataMember]
            public DateTime LatestUnwindCreatedAt { get; set; }

            [DataMember]
            public String LatestUnwindCreatedBy { get; set; }

            [DataMember]
            public String LatestUnwindSerialNo { get; set; }

            [DataMember]
            public char LatestUnwindActiveYN { get; set; }

            /// <summary>
            /// denomination_Ccy is a String and is a separate member from the Double Denomination
            /// above.
            /// </summary>
            [DataMember]
            public String denomination_Ccy { get; set; }

            [DataMember]
            public Double Note_Product_Rating { get; set; }

            [DataMember]
            public String ISIN { get; set; }

            /// <summary>
            /// The C_ members form their own group. C_Note_Currency and C_Interest_Rate_PA are
            /// separate from Currency and Interest_Rate above, and setting one does not set the
            /// other.
            /// </summary>
            [DataMember]
            public String C_Note_Currency { get; set; }

            [DataMember]
            public Double C_Interest_Rate_PA { get; set; }

            [DataMember]
            public Double C_Lot_Size { get; set; }

            [DataMember]
            public String C_Note_Delivery { get; set; }

            [DataMember]
            public Double C_Note_Strike_PC { get; set; }

            [DataMember]
            public Double C_Note_Barrier_PC { get; set; }

            /// <summary>
            /// The C_YN_ members are char flags and serialize as numeric codes.
            /// </summary>
            [DataMember]
            public char C_YN_Direct_Deal { get; set; }

            [DataMember]
            public char C_YN_Order_Input { get; set; }

            [DataMember]
            public char C_YN_Note_Master { get; set; }

            [DataMember]
            public char C_YN_Auto_Rules { get; set; }

            [DataMember]
            public String C_Settled_IN { get; set; }

            /// <summary>
            /// C_Fixing_Start_Point and C_Fixing_End_Point are int members, held apart from the
            /// DateTime C_Fixing_Start_Date and C_Fixing_End_Date below. Nothing here keeps the two
            /// pairs in step.
            /// </summary>
            [DataMember]
            public int C_Fixing_Start_Point { get; set; }

            [DataMember]
            public int C_Fixing_End_Point { get; set; }

            [DataMember]
            public DateTime C_Fixing_Start_Date { get; set; }

            [DataMember]
            public DateTime C_Fixing_End_Date { get; set; }

            /// <summary>
            /// ORD_INTEREST_PC_PA through Dividend_PC use uppercase or mixed names, and element
            /// matching is case-sensitive, so peers must use these exact spellings.
            /// </summary>
            [DataMember]
            public Double ORD_INTEREST_PC_PA { get; set; }

            [DataMember]
            public Double DEPO_INTEREST_PC_PA { get; set; }

            [DataMember]
            public Double AMT_VOLATILITY_PC { get; set; }

            [DataMember]
            public Double STRIKE_VOLATILITY_PC { get; set; }

            [DataMember]
            public Double AMT_VOLATILITY2_PC { get; set; }

            [DataMember]
            public Double Dividend_PC { get; set; }

            /// <summary>
            /// OptionDays is a long, while Tenor above is an int.
            /// </summary>
            [DataMember]
            public long OptionDays { get; set; }

            /// <summary>
            /// Exotic_Type, Exotic_Remark and Exotic_Misc1 are free strings with no format fixed by
            /// this contract.
            /// </summary>
            [DataMember]
            public String Exotic_Type { get; set; }

            [DataMember]
            public String Exotic_Remark { get; set; }

            [DataMember]
            public String Exotic_Misc1 { get; set; }
        }
    }
}
