/*
 * Holds one saved deal's full record as a flat data contract, from deal identity and amounts
 * through market data, premiums, export flags and multi-range fields. Apart from the final
 * Process_Status bool, every member is a string, so numbers and dates cross the wire as text, and
 * this class neither parses, validates nor formats them. Each property is a [DataMember] with no
 * Name or Order. Its element name is therefore the property name exactly as spelled and cased, and
 * members are written in alphabetical order rather than declaration order. Absent elements
 * deserialize to null, or to false for Process_Status.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// Description of OutputSaveDealDataDataContract class --Contain Saved Deal Data.
    /// </summary>
    [DataContract]
    public class OutputSaveDealDataDataContract
    {
        /// <summary>
        /// Deal_Class, Deal_Product, Deal_Dir, Deal_Type_Code and Deal_Type are independent
        /// strings. No member here derives one from another, so callers must fill each one they
        /// need.
        /// </summary>
        [DataMember]
        public string Deal_Class { get; set; }

        [DataMember]
        public string Deal_Product { get; set; }

        [DataMember]
        public string Deal_Dir { get; set; }

        [DataMember]
        public string Deal_Type_Code { get; set; }

        [DataMember]
        public string Deal_Type { get; set; }

        /// <summary>
        /// Deal_No is a string, so leading zeros or non-numeric characters pass through unchanged.
        /// </summary>
        [DataMember]
        public string Deal_No { get; set; }

        [DataMember]
        public string Deal_Pair { get; set; }

        /// <summary>
        /// Ccy1_Amt, Deal_Rate and Ccy2_Amt are stored as text with no arithmetic link enforced
        /// between them. Any consistency among them is up to the code that fills the object.
        /// </summary>
        [DataMember]
        public string Ccy1_Amt { get; set; }

        [DataMember]
        public string Deal_Rate { get; set; }

        [DataMember]
        public string Ccy2_Amt { get; set; }

        [DataMember]
        public string Prem_Pts { get; set; }

        [DataMember]
        public string Prem_Ccy2_Amt { get; set; }

        /// <summary>
        /// Value_Date, Fixing_Date, Maturity_Date and the other date members are strings. Sorting
        /// or comparing them therefore follows the text format the producer used, not date order.
        /// </summary>
        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Option_Days { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Fwd_Days { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// The Mkt_* values sit beside the Current_* members further down as separate properties,
        /// and setting one group does not update the other.
        /// </summary>
        [DataMember]
        public string Mkt_Spot { get; set; }

        [DataMember]
        public string Mkt_Pts { get; set; }

        [DataMember]
        public string Mkt_Fwd { get; set; }

        [DataMember]
        public string Mkt_Prem { get; set; }

        [DataMember]
        public string Delta_Amt { get; set; }

        [DataMember]
        public string Deal_Vol { get; set; }

        [DataMember]
        public string Ccy1_IR { get; set; }

        [DataMember]
        public string Ccy2_IR { get; set; }

        [DataMember]
        public string Reason_Code { get; set; }

        /// <summary>
        /// Parent_Ref and Child_Ref are plain strings, and the contract does not check that a
        /// referenced deal exists.
        /// </summary>
        [DataMember]
        public string Parent_Ref { get; set; }

        [DataMember]
        public string Child_Ref { get; set; }

        /// <summary>
        /// Entered_At and Entered_By, like Deleted_At and Deleted_By, are paired text fields.
        /// Nothing ties a deletion timestamp to Deal_Status or ActiveYN_Flag.
        /// </summary>
        [DataMember]
        public string Entered_At { get; set; }

        [DataMember]
        public string Entered_By { get; set; }

        [DataMember]
        public string Source_System { get; set; }

        [DataMember]
        public string Option_Type { get; set; }

        [DataMember]
        public string Exercise_Type { get; set; }

        /// <summary>
        /// Cust_PAN and Cust_Name are serialized with every instance, so they appear in any output
        /// this object is written to.
        /// </summary>
        [DataMember]
        public string Cust_PAN { get; set; }

        [DataMember]
        public string Cust_Name { get; set; }

        [DataMember]
        public string ActiveYN_Flag { get; set; }

        [DataMember]
        public string Deal_Status { get; set; }

        [DataMember]
        public string Deleted_At { get; set; }

        [DataMember]
        public string Deleted_By { get; set; }

        [DataMember]
        public string Current_Mkt_Spot { get; set; }

        [DataMember]
        public string Lower_Barrier { get; set; }

        [DataMember]
        public string Upper_Barrier { get; set; }

        /// <summary>
        /// Board_rate, Premium_per_annum, Enhanced_yield, Margin_per_annum and Customer_yield use
        /// lower-case words after the underscore. Element names are case-sensitive, so recasing
        /// these members would change the wire contract.
        /// </summary>
        [DataMember]
        public string Board_rate { get; set; }

        [DataMember]
        public string Premium_per_annum { get; set; }

        [DataMember]
        public string Enhanced_yield { get; set; }

        [DataMember]
        public string Margin_per_annum { get; set; }

        [DataMember]
        public string Customer_yield { get; set; }

        /// <summary>
        /// Margin_in_USD, Margin_IN_SGD and Margin_In_DepoCcy differ in casing as well as currency,
        /// and each is its own element name.
        /// </summary>
        [DataMember]
        public string Margin_in_USD { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

        [DataMember]
        public string Spot_Date { get; set; }

        [DataMember]
        public string Book_ID { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string Current_Spot { get; set; }

        [DataMember]
        public string Current_IR1 { get; set; }

        [DataMember]
        public string Current_IR2 { get; set; }

        [DataMember]
        public string Current_Vol { get; set; }

        [DataMember]
        public string Current_Prem { get; set; }

        [DataMember]
        public string Current_Prem_Amt { get; set; }

        [DataMember]
        public string Current_Delta { get; set; }

        [DataMember]
        public string Current_Delta_Amt { get; set; }

        /// <summary>
        /// Remainig_Maturity is the serialized element name exactly as spelled. Any rename must be
        /// matched on every client, or the incoming value is ignored and the property stays null.
        /// </summary>
        [DataMember]
        public string Remainig_Maturity { get; set; }

        [DataMember]
        public string Mark_To_MarketDoneAt { get; set; }

        [DataMember]
        public string Net_USD_Delta_Amt { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

        /// <summary>
        /// Mkt_Prem_Amt, Customer_Prem_Amt, Customer_Prem_USD and Prem_Spread_Amt are separate text
        /// values, and the class computes nothing between them.
        /// </summary>
        [DataMember]
        public string Mkt_Prem_Amt { get; set; }

        [DataMember]
        public string Customer_Prem { get; set; }

        [DataMember]
        public string Customer_Prem_Amt { get; set; }

        [DataMember]
        public string Customer_Prem_USD { get; set; }

        /// <summary>
        /// Like Remainig_Maturity, Prem_Spread_Percentgae binds only by its exact spelling.
        /// </summary>
        [DataMember]
        public string Prem_Spread_Percentgae { get; set; }

        [DataMember]
        public string Prem_Spread_Amt { get; set; }

        [DataMember]
        public string Prem_Ccy { get; set; }

        /// <summary>
        /// Link_Type, Link_Created_At and Link_Created_By describe a link as three independent
        /// strings, and none is required when the others are set.
        /// </summary>
        [DataMember]
        public string Link_Type { get; set; }

        [DataMember]
        public string Link_Created_At { get; set; }

        [DataMember]
        public string Link_Created_By { get; set; }

        [DataMember]
        public string CounterParty { get; set; }

        [DataMember]
        public string Mkt_Prem_Amt_USD { get; set; }

        [DataMember]
        public string DigitalYN { get; set; }

        [DataMember]
        public string Margin_IN_SGD { get; set; }

        [DataMember]
        public string Deposit_Ccy { get; set; }

        [DataMember]
        public string Alternate_Ccy { get; set; }

        [DataMember]
        public string Option_Cut { get; set; }

        [DataMember]
        public string Knocked_In_At { get; set; }

        [DataMember]
        public string Knocked_Out_At { get; set; }

        [DataMember]
        public string Underlying_Info { get; set; }

        [DataMember]
        public string DRM_ID { get; set; }

        [DataMember]
        public string MRM_ID { get; set; }

        [DataMember]
        public string TSMRM_ID { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Delta_Amount1 { get; set; }

        [DataMember]
        public string Delta_Amount2 { get; set; }

        /// <summary>
        /// Misc_Short1, Misc_Long4 and the later Misc_Short5 are generic slots. This class gives
        /// them no meaning and places no limit on their length.
        /// </summary>
        [DataMember]
        public string Misc_Short1 { get; set; }

        [DataMember]
        public string Misc_Long4 { get; set; }

        [DataMember]
        public string Old_Deal_No { get; set; }

        /// <summary>
        /// Flag members ending in _YN or _YPN, such as Opt_Export_Ready_YN, are strings rather than
        /// bools, so any text is accepted and null is possible.
        /// </summary>
        [DataMember]
        public string Opt_Export_Ready_YN { get; set; }

        [DataMember]
        public string Opt_MX_Export_YN { get; set; }

        [DataMember]
        public string Premium_Payable { get; set; }

        [DataMember]
        public string Premium_Receivable { get; set; }

        [DataMember]
        public string Opt_NT_Exported_YPN { get; set; }

        [DataMember]
        public string Pricing_Ref1 { get; set; }

        [DataMember]
        public string Remaining_Days { get; set; }

        [DataMember]
        public string FX_Notional_Amt { get; set; }

        [DataMember]
        public string FX_MM_Spread { get; set; }

        [DataMember]
        public string FX_MM_Spread_Amt { get; set; }

        /// <summary>
        /// The FX_Hub_* and FX_Local_* date and date-time members are separate strings for creation
        /// and deletion, and the class does no conversion between them.
        /// </summary>
        [DataMember]
        public string FX_Hub_Business_Date { get; set; }

        [DataMember]
        public string FX_Hub_Deal_Creation_Time { get; set; }

        [DataMember]
        public string FX_Local_Business_Date_On_Creation { get; set; }

        [DataMember]
        public string FX_Local_Business_DateTime_On_Creation { get; set; }

        [DataMember]
        public string FX_Local_Business_Date_On_Deletion { get; set; }

        [DataMember]
        public string FX_Local_Business_DateTime_On_Deletion { get; set; }

        [DataMember]
        public string FX_Product_Type { get; set; }

        [DataMember]
        public string FX_Internal_Product_Type { get; set; }

        [DataMember]
        public string FX_Far_Strike_Flag_YN { get; set; }

        [DataMember]
        public string FX_Far_Strike { get; set; }

        [DataMember]
        public string Ccy3_Amt { get; set; }

        [DataMember]
        public string Product_Id { get; set; }

        /// <summary>
        /// The DFM_DHI_ export members are four independent strings, so their ready, exported, by
        /// and at values are not kept consistent here.
        /// </summary>
        [DataMember]
        public string DFM_DHI_Export_Ready_YN { get; set; }

        [DataMember]
        public string DFM_DHI_Exported_YN { get; set; }

        [DataMember]
        public string DFM_DHI_Exported_By { get; set; }

        [DataMember]
        public string DFM_DHI_Exported_At { get; set; }

        [DataMember]
        public string DFM_OPB2B_Deal_Dir { get; set; }

        [DataMember]
        public string DFM_OPB2B_Prem_Ccy { get; set; }

        [DataMember]
        public string DFM_DHISPT_Deal_Dir { get; set; }

        [DataMember]
        public string DFM_DHUSPT_Deal_Dir { get; set; }

        [DataMember]
        public string DFM_DHI_SpotRate { get; set; }

        [DataMember]
        public string DFM_DHU_Ccy2_Amount { get; set; }

        [DataMember]
        public string DFM_B2C_CounterpartyName { get; set; }

        [DataMember]
        public string Static_Field1 { get; set; }

        [DataMember]
        public string DFM_DHU_Exported_YN { get; set; }

        /// <summary>
        /// DF_Vega_Value, DF_Gamma_Value, DF_Theta_Value and DF_Rho_Value are strings, so any
        /// rounding or number format is fixed by the producer.
        /// </summary>
        [DataMember]
        public string DF_Vega_Value { get; set; }

        [DataMember]
        public string DF_Gamma_Value { get; set; }

        [DataMember]
        public string DF_Theta_Value { get; set; }

        [DataMember]
        public string DF_Rho_Value { get; set; }

        [DataMember]
        public string FX_Product_Code { get; set; }

        [DataMember]
        public string Misc_Short5 { get; set; }

        [DataMember]
        public string Deal_Facing_Type { get; set; }

        [DataMember]
        public string Margin_In_DepoCcy { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string DFM_Profit_Sharing_Pct { get; set; }

        [DataMember]
        public string DFM_Profit_Sharing1_Amt { get; set; }

        [DataMember]
        public string DFM_Profit_Sharing2_Amt { get; set; }

        [DataMember]
        public string DFM_GoodOrderSpotRate_SF { get; set; }

        [DataMember]
        public string DFM_GoodOrderStrikeRate_SF { get; set; }

        [DataMember]
        public string DFM_SpotFactor { get; set; }

        [DataMember]
        public string Cust_Interest_Amount { get; set; }

        [DataMember]
        public string Spot_Spread { get; set; }

        /// <summary>
        /// The PRS_* members repeat names of earlier members with a prefix, such as PRS_Deal_Vol
        /// beside Deal_Vol, and are stored independently of them.
        /// </summary>
        [DataMember]
        public string PRS_Current_Mkt_Spot { get; set; }

        [DataMember]
        public string PRS_Deal_Vol { get; set; }

        [DataMember]
        public string PRS_Mkt_Prem { get; set; }

        [DataMember]
        public string PRS_Premium_Receivable { get; set; }

        [DataMember]
        public string DFM_Minimum_Yield { get; set; }

        [DataMember]
        public string DFM_Funding_Percentage { get; set; }

        [DataMember]
        public string DFM_Tower_Premium { get; set; }

        [DataMember]
        public string DFM_CT_Export_Ready_YN { get; set; }

        [DataMember]
        public string DFM_Range_Type { get; set; }

        [DataMember]
        public string DFM_Tower_ATM_Vol { get; set; }

        [DataMember]
        public string DFM_Tower_Payout { get; set; }

        [DataMember]
        public string DFM_Volatility_FS { get; set; }

        [DataMember]
        public string DFM_Minimum_Repay { get; set; }

        /// <summary>
        /// The DFM_Pair2_* and DFM_Pair12_* members form their own group beside Deal_Pair. Nothing
        /// here requires them to be set together, and DFM_Pair12_Corelation binds only by that
        /// exact spelling.
        /// </summary>
        [DataMember]
        public string DFM_Pair2_CurrencyPair { get; set; }

        [DataMember]
        public string DFM_Pair2_Strike { get; set; }

        [DataMember]
        public string DFM_Pair2_GoodOrderYN { get; set; }

        [DataMember]
        public string DFM_Pair2_Spot { get; set; }

        [DataMember]
        public string DFM_Pair2_GoodOrderLabel { get; set; }

        [DataMember]
        public string DFM_Pair2_CallPut { get; set; }

        [DataMember]
        public string DFM_Pair2_Ccy2_IR { get; set; }

        [DataMember]
        public string DFM_Pair2_Volatility { get; set; }

        [DataMember]
        public string DFM_Pair2_ForwardRate { get; set; }

        [DataMember]
        public string DFM_Pair12_CrossVolatility { get; set; }

        [DataMember]
        public string DFM_Pair12_Corelation { get; set; }

        [DataMember]
        public string DFM_Pair12_Input_CV_CR_Flag { get; set; }

        [DataMember]
        public string DFM_Pair2_Repayment2 { get; set; }

        [DataMember]
        public string DFM_Pair2_UnderlyingPair { get; set; }

        /// <summary>
        /// DFM_TotalRanges is a string, and nothing ties it to the _Range_2 to _Range_4 members
        /// below. For example, with DFM_TotalRanges set to "2", the _Range_3 and _Range_4 members
        /// are still serialized, as null if unset.
        /// </summary>
        [DataMember]
        public string DFM_TotalRanges { get; set; }

        [DataMember]
        public string DFM_FundingPerRange { get; set; }

        [DataMember]
        public string DFM_Tower_Premium_Range_2 { get; set; }

        [DataMember]
        public string DFM_Tower_Premium_Range_3 { get; set; }

        [DataMember]
        public string DFM_Tower_Premium_Range_4 { get; set; }

        [DataMember]
        public string DFM_Tower_Payout_Range_2 { get; set; }

        [DataMember]
        public string DFM_Tower_Payout_Range_3 { get; set; }

        [DataMember]
        public string DFM_Tower_Payout_Range_4 { get; set; }

        [DataMember]
        public string DFM_Repayment_Range_2 { get; set; }

        [DataMember]
        public string DFM_Repayment_Range_3 { get; set; }

        [DataMember]
        public string DFM_Repayment_Range_4 { get; set; }

        /// <summary>
        /// DFM_Yield_Range has no suffix while its siblings run _2 to _4, matching the Tower
        /// premium, payout and repayment groups. Each is a separate element.
        /// </summary>
        [DataMember]
        public string DFM_Yield_Range { get; set; }

        [DataMember]
        public string DFM_Yield_Range_2 { get; set; }

        [DataMember]
        public string DFM_Yield_Range_3 { get; set; }

        [DataMember]
        public string DFM_Yield_Range_4 { get; set; }

        [DataMember]
        public string DFM_MaximumRepayment { get; set; }

        /// <summary>
        /// Process_Status is the only non-string member. As a bool it cannot be null, so an absent
        /// element reads as false and cannot be told apart from an explicit false.
        /// </summary>
        [DataMember]
        public bool Process_Status { get; set; }
    }
}
