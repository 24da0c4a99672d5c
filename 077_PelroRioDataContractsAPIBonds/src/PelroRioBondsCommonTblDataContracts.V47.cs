/*
 * Defines two flat serializable shapes, nested in the partial PelroRioBondsCommonTblDataContracts
 * class, that carry bond order fields (Note_Order_RM) and note deal fields (Note_Deals) through
 * System.Runtime.Serialization. Neither type has constructors, methods, validation or shared
 * state. Each is only a set of auto-properties, so values pass through exactly as a caller assigns
 * them. Every property is marked DataMember with no Name, Order, IsRequired or EmitDefaultValue
 * arguments. The serializer's defaults therefore decide element names, element order and how
 * absent or default values are handled.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {
        public partial class Note_Order_RM
        {
            /// <summary>
            /// Yields are doubles, a value type, so an order whose yield was never set, or was left
            /// out of an incoming payload, reads as 0 and cannot be told apart from a genuine zero
            /// yield.
            /// </summary>
            [DataMember]
            public double Current_yield { get; set; }
            [DataMember]
            public double Stripped_Yield { get; set; }
            /// <summary>
            /// Names go to the wire exactly as declared, including the lowercase prefix here, and
            /// XML element names are case-sensitive, so renaming or recasing this property breaks
            /// exchange with any peer still using bond_RTD_flag.
            /// </summary>
            [DataMember]
            public string bond_RTD_flag { get; set; }
            /// <summary>
            /// The TSOX_ settings from here to TSOX_Stage_order are free-form strings. Nothing in
            /// this type limits them to a set of codes, and null is a legal value that the
            /// serializer writes as a nil element because EmitDefaultValue is left at true.
            /// </summary>
            [DataMember]
            public string TSOX_settlement_type { get; set; }
            [DataMember]
            public string TSOX_Dealer { get; set; }
            [DataMember]
            public string TSOX_Price_type { get; set; }
            [DataMember]
            public string TSOX_Market_Order_Type { get; set; }
            [DataMember]
            public string TSOX_Order_QTY_type { get; set; }
            [DataMember]
            public string TSOX_Time_in_Force { get; set; }
            [DataMember]
            public string TSOX_Stage_order { get; set; }
            /// <summary>
            /// Unlike the string settings above, an expiry cannot be null. When no expiry is sent,
            /// the property holds DateTime.MinValue, so an absent expiry shows up as that value
            /// rather than as null.
            /// </summary>
            [DataMember]
            public DateTime TSOX_Expiry_date { get; set; }
            /// <summary>
            /// Held as text, while TSOX_Filled_Amount and TSOX_Leaves_Amount below are doubles. A
            /// non-numeric quantity therefore deserializes without error, and any arithmetic
            /// combining it with the amounts needs an explicit parse first.
            /// </summary>
            [DataMember]
            public string TSOX_Contract_Qty { get; set; }
            [DataMember]
            public DateTime FBOReq_SettlmentDate { get; set; }
            [DataMember]
            public DateTime FBOReq_TransactionTime { get; set; }
            [DataMember]
            public string FBOReq_Symbol { get; set; }
            /// <summary>
            /// Flags ending in _YN are strings in this class and may be null, empty or any text.
            /// Three further flags, Signed_Declaration_YN, Voice_log_YN and Client_res_check_YN,
            /// are char instead and default to '\0', so flag checks need to handle both shapes.
            /// </summary>
            [DataMember]
            public string FBOReq_Order_Requested_YN { get; set; }
            [DataMember]
            public string FBOReq_OrigClOrdID { get; set; }
            /// <summary>
            /// Request, cancel and replace each use a flag, a DateTime and a user string. For a
            /// step never recorded, the DateTime stays at DateTime.MinValue while the user string
            /// stays null, so the two fields signal absence differently.
            /// </summary>
            [DataMember]
            public DateTime FBOReq_Order_Request_At { get; set; }
            [DataMember]
            public string FBOReq_Order_Request_By { get; set; }
            [DataMember]
            public string FBOReq_Order_Cancel_Request_YN { get; set; }
            [DataMember]
            public DateTime FBOReq_Order_Cancel_Requested_At { get; set; }
            [DataMember]
            public string FBOReq_Order_Cancel_Requested_By { get; set; }
            [DataMember]
            public string FBOReq_Order_Replace_YN { get; set; }
            [DataMember]
            public DateTime FBOReq_Order_Replaced_At { get; set; }
            [DataMember]
            public string FBOReq_Order_Replaced_By { get; set; }
            [DataMember]
            public string FBOReq_OrdStatus { get; set; }
            [DataMember]
            public string FBOReq_ExecutionID { get; set; }
            [DataMember]
            public string FBOReq_ExternalOrderId { get; set; }
            [DataMember]
            public string TSOX_ISIN { get; set; }
            [DataMember]
            public string CptyOrderType { get; set; }
            [DataMember]
            public string FBOReq_Order_Replaced_status { get; set; }
            /// <summary>
            /// Filled and leaves amounts are separate doubles with no link between them, and
            /// nothing recomputes one from the other. Binary floating point stores decimal amounts
            /// approximately; for example, 0.1 + 0.2 does not compare equal to 0.3.
            /// </summary>
            [DataMember]
            public double TSOX_Filled_Amount { get; set; }
            [DataMember]
            public double TSOX_Leaves_Amount { get; set; }
            [DataMember]
            public double Modified_Duration { get; set; }
            [DataMember]
            public string Order_Status { get; set; }
            [DataMember]
            public string Deal_Type { get; set; }
            [DataMember]
            public string TSOX_Partial_YN { get; set; }
            /// <summary>
            /// Total_proceeds, Ind_Fx_Rate and Modified_Duration read 0 when absent. Dividing by an
            /// Ind_Fx_Rate of 0 gives Infinity rather than an exception, because double division by
            /// zero does not throw.
            /// </summary>
            [DataMember]
            public double Total_proceeds { get; set; }
            [DataMember]
            public double Ind_Fx_Rate { get; set; }
            [DataMember]
            public string portfolio { get; set; }
            [DataMember]
            public string Ind_Yield_Type { get; set; }
            [DataMember]
            public string NORM_Benchmark_spread { get; set; }
            [DataMember]
            public string NORM_UNHW_YN { get; set; }
            [DataMember]
            public double NORM_Limit_price { get; set; }
            /// <summary>
            /// An unset char flag holds '\0', which equals no printable letter, so any comparison
            /// of it against a letter reports false.
            /// </summary>
            [DataMember]
            public char Signed_Declaration_YN { get; set; }
            [DataMember]
            public char Voice_log_YN { get; set; }
            [DataMember]
            public string Voice_log_by { get; set; }
            [DataMember]
            public string Extension { get; set; }
            [DataMember]
            public DateTime Call_Time_Data { get; set; }
            [DataMember]
            public char Client_res_check_YN { get; set; }
            [DataMember]
            public double Rebate { get; set; }
            [DataMember]
            public double Reoffer_Price { get; set; }
            [DataMember]
            public double NORM_minimum_Issue_size { get; set; }
            /// <summary>
            /// The yield-to-put and yield-to-worst members are strings, unlike Current_yield and
            /// Stripped_Yield above. Likewise Ind_Fx_Rate_MD is a string beside the double
            /// Ind_Fx_Rate, so the same kind of value appears in both representations within this
            /// class.
            /// </summary>
            [DataMember]
            public string NORM_YieldToPut { get; set; }
            [DataMember]
            public string Ind_Fx_Rate_MD { get; set; }
            [DataMember]
            public string NORM_YieldToWorst { get; set; }
            [DataMember]
            public DateTime Entity_Created_At { get; set; }
            [DataMember]
            public double PrimaryAllocatedTemp { get; set; }
        }

        [DataContract]
        public partial class Note_Deals
        {
            /// <summary>
            /// This class has an explicit DataContract attribute, so the serializer includes only
            /// members marked DataMember, and a property added without that attribute is silently
            /// left out of every payload. Note_Deal_Id is a string while Note_Master_Id below is a
            /// long, so the two identifiers are not interchangeable.
            /// </summary>
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Note_Ref { get; set; }
            [DataMember]
            public long Note_Master_Id { get; set; }
            [DataMember]
            public string Note_Product_Name { get; set; }
            [DataMember]
            public string CO_Id { get; set; }
            [DataMember]
            public string Parent_RO_Id { get; set; }
            [DataMember]
            public string Parent_PO_Id { get; set; }
            /// <summary>
            /// Spot, strike and strike percentage are independent doubles. Strike_Price_PC is not
            /// computed here from Strike_Price and Spot_Price, so whoever sets one must keep the
            /// others consistent.
            /// </summary>
            [DataMember]
            public double Spot_Price { get; set; }
            [DataMember]
            public double Strike_Price { get; set; }
            [DataMember]
            public double Strike_Price_PC { get; set; }
            [DataMember]
            public string Tenor_Code { get; set; }
            /// <summary>
            /// Both day counts are ints that default to 0. In integer arithmetic a ratio such as
            /// Tenor_Days / Year_Basis truncates, so 90 / 360 gives 0, and it throws
            /// DivideByZeroException when Year_Basis is 0. Converting to double first gives 0.25
            /// and Infinity respectively.
            /// </summary>
            [DataMember]
            public int Tenor_Days { get; set; }
            [DataMember]
            public int Year_Basis { get; set; }
            [DataMember]
            public double No_Of_Shares { get; set; }
            [DataMember]
            public double Nominal_Amt { get; set; }
            [DataMember]
            public double Soft_Margin { get; set; }
            [DataMember]
            public double Customer_Price { get; set; }
            [DataMember]
            public double Dealer_Price { get; set; }
            [DataMember]
            public double Settlement_Amt { get; set; }
            [DataMember]
            public double Redemption_Amt { get; set; }
            [DataMember]
            public double Dealer_Yield_PA { get; set; }
            [DataMember]
            public double Customer_Yield_PA { get; set; }
            /// <summary>
            /// Profit_Spread_PA is stored in its own right rather than computed from
            /// Dealer_Yield_PA and Customer_Yield_PA. It can therefore differ from their difference
            /// if only one side is updated.
            /// </summary>
            [DataMember]
            public double Profit_Spread_PA { get; set; }
            [DataMember]
            public double Note_Ccy_Profit { get; set; }
            [DataMember]
            public double Base_Ccy_Profit { get; set; }
            /// <summary>
            /// Accrued interest is split into a double amount and an int day count. Both default to
            /// 0, so an accrual that was never set looks the same as a zero accrual.
            /// </summary>
            [DataMember]
            public double Accrued_Int_Amt { get; set; }
            [DataMember]
            public int Accrued_Int_Days { get; set; }
            [DataMember]
            public string Asset_Code { get; set; }
            [DataMember]
            public string Asset_Long_Name { get; set; }
            [DataMember]
            public string Exchange { get; set; }
            [DataMember]
            public string Guarantor { get; set; }
            [DataMember]
            public string Note_Issuer { get; set; }
            [DataMember]
            public string Note_Ccy { get; set; }
            [DataMember]
            public string Internal_Counterparty { get; set; }
            [DataMember]
            public double Published_Spot { get; set; }
            [DataMember]
            public DateTime Published_DateTime { get; set; }
            /// <summary>
            /// Trade, settlement, start, fixing and maturity dates are independent DateTime values,
            /// and this type enforces no ordering among them, such as trade before maturity.
            /// </summary>
            [DataMember]
            public DateTime Trade_Date { get; set; }
            [DataMember]
            public DateTime Settlement_Date { get; set; }
            [DataMember]
            public DateTime Start_Date { get; set; }
            [DataMember]
            public DateTime Fixing_Date { get; set; }
            [DataMember]
            public DateTime Maturity_Date { get; set; }
            [DataMember]
            public string Dealer_Name { get; set; }
            [DataMember]
            public long Customer_Id { get; set; }
            [DataMember]
            public string Customer_Name { get; set; }
            [DataMember]
            public string RM_Name { get; set; }
            [DataMember]
            public string Book_Name { get; set; }
            [DataMember]
            public string Note_Type { get; set; }
            /// <summary>
            /// Each workflow step from sending to acknowledgement stores a string actor and a
            /// DateTime. The type does not require the step times to rise in sequence, nor that a
            /// time be set whenever its actor is.
            /// </summary>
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
            [DataMember]
            public string Created_By { get; set; }
            [DataMember]
            public DateTime Created_At { get; set; }
            [DataMember]
            public string Verified_By { get; set; }
            [DataMember]
            public DateTime Verified_At { get; set; }
            [DataMember]
            public string Completed_By { get; set; }
            [DataMember]
            public DateTime Completed_At { get; set; }
            [DataMember]
            public string Acknowledged_By { get; set; }
            [DataMember]
            public DateTime Acknowledged_At { get; set; }
            [DataMember]
            public string Remark { get; set; }
            [DataMember]
            public long Template_ID { get; set; }
            [DataMember]
            public string BO_Reconciled_By { get; set; }
            [DataMember]
            public DateTime BO_Reconciled_At { get; set; }
            /// <summary>
            /// Misc slots are untyped strings whose meaning this type does not fix, so the same
            /// slot may hold different content in different payloads.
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
            /// <summary>
            /// The customer and bank account blocks each use the same eight members: type,
            /// sub-type, name, number, currency, amount, bank and posting time. The amount is a
            /// string, so it is carried without numeric validation or rounding.
            /// </summary>
            [DataMember]
            public string Customer_Cash_AC_Type { get; set; }
            [DataMember]
            public string Customer_Cash_AC_Sub_Type { get; set; }
            [DataMember]
            public string Customer_Cash_AC_Name { get; set; }
            [DataMember]
            public string Customer_Cash_AC_Number { get; set; }
            [DataMember]
            public string Customer_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string Customer_Cash_AC_Amount { get; set; }
            [DataMember]
            public string Customer_Cash_AC_FI_Bank { get; set; }
            [DataMember]
            public DateTime Customer_Cash_Posted_At { get; set; }
            [DataMember]
            public string Customer_Sec_AC_Type { get; set; }
            [DataMember]
            public string Customer_Sec_AC_Sub_Type { get; set; }
            [DataMember]
            public string Customer_Sec_AC_Name { get; set; }
            [DataMember]
            public string Customer_Sec_AC_Number { get; set; }
            [DataMember]
            public string Customer_Sec_AC_Ccy { get; set; }
            [DataMember]
            public string Customer_Sec_AC_Amount { get; set; }
            [DataMember]
            public string Customer_Sec_AC_FI_Bank { get; set; }
            [DataMember]
            public DateTime Customer_Sec_Posted_At { get; set; }
            [DataMember]
            public string Bank_Cash_AC_Type { get; set; }
            [DataMember]
            public string Bank_Cash_AC_Sub_Type { get; set; }
            [DataMember]
            public string Bank_Cash_AC_Name { get; set; }
            [DataMember]
            public string Bank_Cash_AC_Number { get; set; }
            [DataMember]
            public string Bank_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string Bank_Cash_AC_Amount { get; set; }
            [DataMember]
            public string Bank_Cash_AC_FI_Bank { get; set; }
            [DataMember]
            public DateTime Bank_Cash_Posted_At { get; set; }
            [DataMember]
            public string Bank_Sec_AC_Type { get; set; }
            [DataMember]
            public string Bank_Sec_AC_Sub_Type { get; set; }
            [DataMember]
            public string Bank_Sec_AC_Name { get; set; }
            [DataMember]
            public string Bank_Sec_AC_Number { get; set; }
            [DataMember]
            public string Bank_Sec_AC_Ccy { get; set; }
            [DataMember]
            public string Bank_Sec_AC_Amount { get; set; }
            [DataMember]
            public string Bank_Sec_AC_FI_Bank { get; set; }
            [DataMember]
            public DateTime Bank_Sec_Posted_At { get; set; }
            [DataMember]
            public string Customer_Remarks { get; set; }
            [DataMember]
            public double Note_Delta { get; set; }
            [DataMember]
            public string Notes_AC_No { get; set; }
            /// <summary>
            /// Active_YNFlag and Tranche_YN_Flag are char, while Collateralised_YN,
            /// Prematured_YN_Flag and Matured_YN_Flag are strings, so the same suffix does not
            /// imply the same type within this class.
            /// </summary>
            [DataMember]
            public char Active_YNFlag { get; set; }
            [DataMember]
            public string TSM_Employee_Name { get; set; }
            [DataMember]
            public string TSM_Employee_ID { get; set; }
            /// <summary>
            /// Unwind_Cost, Unwind_Amount and Unwind_Bank_PL are independent doubles.
            /// Unwind_Link_No and Deal_Link_No are strings with no check that they refer to any
            /// other deal.
            /// </summary>
            [DataMember]
            public double Unwind_Cost { get; set; }
            [DataMember]
            public double Unwind_Amount { get; set; }
            [DataMember]
            public string Deletion_Reason { get; set; }
            [DataMember]
            public double Unwind_Bank_PL { get; set; }
            [DataMember]
            public string Unwind_Link_No { get; set; }
            [DataMember]
            public string Deal_Link_No { get; set; }
            [DataMember]
            public string Deletion_Remark { get; set; }
            /// <summary>
            /// Deletion fields sit beside the deal values, so a payload can carry a deal together
            /// with its deletion reason, remark, user and time. No member here prevents a deleted
            /// deal's other fields from being set.
            /// </summary>
            [DataMember]
            public string Deleted_By { get; set; }
            [DataMember]
            public DateTime Deleted_At { get; set; }
            [DataMember]
            public string Amended_By { get; set; }
            [DataMember]
            public DateTime Amended_At { get; set; }
            [DataMember]
            public string RM_ID { get; set; }
            [DataMember]
            public char Tranche_YN_Flag { get; set; }
            [DataMember]
            public DateTime Rollover_AT { get; set; }
            [DataMember]
            public string Deal_Closed_By { get; set; }
            [DataMember]
            public string Misc6 { get; set; }
            [DataMember]
            public string Collateralised_YN { get; set; }
            [DataMember]
            public string Prematured_YN_Flag { get; set; }
            [DataMember]
            public DateTime Prematurity_Date { get; set; }
            [DataMember]
            public string Prematured_By { get; set; }
            [DataMember]
            public DateTime Prematured_At { get; set; }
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
            [DataMember]
            public string Misc20 { get; set; }
            [DataMember]
            public string Matured_YN_Flag { get; set; }
            [DataMember]
            public string Matured_By { get; set; }
            [DataMember]
            public DateTime Matured_At { get; set; }
            /// <summary>
            /// Customer_Cash_AC_Remark extends the cash block above. The secondary cash, payout,
            /// credit and residual groups after it each have type, number, currency, amount and
            /// remark strings, with no name, sub-type, bank or posting time.
            /// </summary>
            [DataMember]
            public string Customer_Cash_AC_Remark { get; set; }
            [DataMember]
            public string Customer_Sec_Cash_AC_Type { get; set; }
            [DataMember]
            public string Customer_Sec_Cash_AC_Number { get; set; }
            [DataMember]
            public string Customer_Sec_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string Customer_Sec_Cash_AC_Amount { get; set; }
            [DataMember]
            public string Customer_Sec_Cash_AC_Remark { get; set; }
            [DataMember]
            public string Customer_Payout_Cash_AC_Type { get; set; }
            [DataMember]
            public string Customer_Payout_Cash_AC_Number { get; set; }
            [DataMember]
            public string Customer_Payout_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string Customer_Payout_Cash_AC_Amount { get; set; }
            [DataMember]
            public string Customer_Payout_Cash_AC_Remark { get; set; }
            [DataMember]
            public string Customer_Credit_Cash_AC_Type { get; set; }
            [DataMember]
            public string Customer_Credit_Cash_AC_Number { get; set; }
            [DataMember]
            public string Customer_Credit_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string Customer_Credit_Cash_AC_Amount { get; set; }
            [DataMember]
            public string Customer_Credit_Cash_AC_Remark { get; set; }
            /// <summary>
            /// The residual group declares Amount before Ccy, unlike the groups above. With no
            /// Order set on DataMember the serializer sorts members alphabetically, so declaration
            /// order here has no effect on the serialized layout.
            /// </summary>
            [DataMember]
            public string Customer_Residual_Cash_AC_Type { get; set; }
            [DataMember]
            public string Customer_Residual_Cash_AC_Number { get; set; }
            [DataMember]
            public string Customer_Residual_Cash_AC_Amount { get; set; }
            [DataMember]
            public string Customer_Residual_Cash_AC_Ccy { get; set; }
            [DataMember]
            public string Customer_Residual_Cash_AC_Remark { get; set; }
            /// <summary>
            /// Collateralised_At and Collateralised_By go with the Collateralised_YN flag declared
            /// earlier. The flag is a string, while the time is a DateTime that defaults to
            /// DateTime.MinValue.
            /// </summary>
            [DataMember]
            public DateTime Collateralised_At { get; set; }
            [DataMember]
            public string Collateralised_By { get; set; }
            [DataMember]
            public long ND_Entity_ID { get; set; }
            [DataMember]
            public string Parent_Deal_ID { get; set; }
            [DataMember]
            public string Customer_Credit_Cash_AC_Tenor { get; set; }
            [DataMember]
            public string Primary_Debit_Uplift_Instruction { get; set; }
            [DataMember]
            public string Secondary_Debit_Uplift_Instruction { get; set; }
            [DataMember]
            public double Prematurity_Amt { get; set; }
            [DataMember]
            public string Principal_Exchange_YN { get; set; }
            [DataMember]
            public string Sub_Entity_Code { get; set; }
            [DataMember]
            public string AutoExport_CRB_YN { get; set; }
            [DataMember]
            public string Pledge_Remarks { get; set; }
            [DataMember]
            public string USD_Equivalent_Amt { get; set; }
            [DataMember]
            public string USD_Equivalent { get; set; }
            [DataMember]
            public string PaymentType { get; set; }
            [DataMember]
            public string Product_Risk_profile { get; set; }
            [DataMember]
            public string Customer_Risk_profile { get; set; }
            /// <summary>
            /// Suspend and release details use string flags and remarks with DateTime stamps.
            /// Suspend_Release_Remark and Release_Remark are separate members and nothing keeps
            /// them in step.
            /// </summary>
            [DataMember]
            public string Suspend_YN { get; set; }
            [DataMember]
            public string Suspend_Reason { get; set; }
            [DataMember]
            public string Suspend_Release_Remark { get; set; }
            [DataMember]
            public DateTime Suspend_At { get; set; }
            [DataMember]
            public string Suspend_By { get; set; }
            [DataMember]
            public string Release_Remark { get; set; }
            [DataMember]
            public DateTime Release_At { get; set; }
            [DataMember]
            public string Release_By { get; set; }
            [DataMember]
            public string Allow_Coupon_Payment_YN { get; set; }
            [DataMember]
            public DateTime Aggregated_At { get; set; }
            [DataMember]
            public string UseForPayment { get; set; }
            [DataMember]
            public string ND_New_Agg_Type { get; set; }
            [DataMember]
            public DateTime before_value_Date { get; set; }
            [DataMember]
            public string Agg_Mirror { get; set; }
            [DataMember]
            public string AGG_Deal_Type { get; set; }
            [DataMember]
            public string IPO_Order_Type { get; set; }
        }
    }
}
