/*
 * Defines the serializable request and response shapes for a deal-entry service. Each class is
 * marked [DataContract] and each property [DataMember], so DataContractSerializer writes every
 * property under its own name and ignores anything left unmarked. Several classes are paired by
 * name: a Parameter type holds the inputs and a matching type holds the result. The classes hold
 * no logic and share no state. One side of a call fills an instance and the other reads it, so
 * renaming a property or changing its type changes the contract both ends must agree on.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    #region Presence Of Column/Control

    /// <summary>
    /// Every member except lngDealNo is a non-nullable bool. A flag the sender never sets therefore
    /// deserializes as false and reads the same as an explicit "absent", so a new flag added here
    /// is off for any caller not yet sending it.
    /// </summary>
    [DataContract]
    public class ParameterForDealDataContract
    {
        /// <summary>
        /// None of these members sets Order, so DataContractSerializer writes them alphabetically
        /// by name, not in declaration order. Moving a property within the class does not change
        /// the serialized layout, but renaming one can.
        /// </summary>
        [DataMember]
        public bool p_blnIsExistDealsInfo_AC_OrdIntAmt_BeforeTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsInfo_DC_OrdIntAmt_AfterTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsInfo_AC_OrdIntAmt_AfterTax { get; set; }
        [DataMember]
        public bool p_ISDM_CalculatedVol_ColumnExists { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsInfo_Product_ID { get; set; }
        /// <summary>
        /// This is the only numeric member of the class. As a long it holds deal numbers beyond the
        /// int range, and it arrives as 0 when the sender leaves it unset.
        /// </summary>
        [DataMember]
        public long lngDealNo { get; set; }
        [DataMember]
        public bool p_IsMisc12_ColumnExists { get; set; }
        [DataMember]
        public bool p_blnIsRMIdExists { get; set; }
        [DataMember]
        public bool p_blnIsValueDaysType { get; set; }
        [DataMember]
        public bool p_blnIsExistDepoCcyMetalYN { get; set; }
        [DataMember]
        public bool p_blnIsExistAltCcyMetalYN { get; set; }
        [DataMember]
        public bool p_blnIsExistSubProductCode { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsDCDeltaAmt { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsACDeltaAmt { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_CustYield_BeforeTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_CustPremiumPct_BeforeTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_CustAnnPremium_BeforeTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_CustPremiumPct { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_CustAnnPremium { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_MktYield_AfterTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_NetFDRate_BeforeTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_NetFDRate_AfterTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_CustYield_AfterTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_DT_Trade_Date { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_DT_Value_Date { get; set; }
        [DataMember]
        public bool p_blnIsExistDeals_DT_Maturity_Date { get; set; }
        [DataMember]
        public bool p_blnIsExistRepayment1_AfterTax_NonRounded { get; set; }
        [DataMember]
        public bool p_blnIsExistRepayment2_AfterTax_NonRounded { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsMisc_Repayment1_BeforeTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsMisc_Repayment2_BeforeTax { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsMisc_DT_Fixing_Date { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsMisc_DT_Spot_Date { get; set; }
        [DataMember]
        public bool p_IsDM_TotalRanges_ColumnExists { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsFX_Cust_Interest_Amount { get; set; }
        [DataMember]
        public bool p_IsDFX_Spot_Spread_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFX_PRS_Current_Mkt_Spot_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFX_PRS_Deal_Vol_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFX_PRS_Mkt_Prem_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFX_PRS_Premium_Receivable_ColumnExists { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsFX_ProductId { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsFX_FX_Internal_Product_Type { get; set; }
        [DataMember]
        public bool p_blnIsDataChanged { get; set; }
        [DataMember]
        public bool p_IsFXNotionalAmtColumnExist { get; set; }
        [DataMember]
        public bool p_IsExistsFXMMSpread { get; set; }
        [DataMember]
        public bool p_IsExistsFXMMSpreadAmt { get; set; }
        [DataMember]
        public bool p_IsDFM_SpotFactor_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFM_GoodOrderStrikeRate_SF_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFM_GoodOrderSpotRate_SF_ColumnExists { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsFX_Misc_Deal_Done_By { get; set; }
        [DataMember]
        public bool p_blnIsExistDealsFX_Misc_Deal_Done_At { get; set; }
        [DataMember]
        public bool p_blnIsExistSoftTenor_WithMonthDays { get; set; }
        [DataMember]
        public bool p_IsDM_Spot_Spread_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDM_PRS_Current_Mkt_Spot_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDM_PRS_Deal_Vol_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDM_PRS_Mkt_Prem_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDM_PRS_Premium_Receivable_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDM_GoodOrderSpotRate_SF_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDM_GoodOrderStrikeRate_SF_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDM_SpotFactor_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFX_Unwind_Remark_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFM_Buy_Back_Price_ColumnExists { get; set; }
        [DataMember]
        public bool p_IsDFM_Unwinding_Cost_Amount_ColumnExists { get; set; }
    }

    /// <summary>
    /// Carries a counterparty's name, code and numeric id. CM_ID is a long that is 0 when missing,
    /// while a missing CM_Name or CM_Code arrives as null.
    /// </summary>
    [DataContract]
    public class GetCounterPartyDataContract
    {
        [DataMember]
        public string CM_Name { get; set; }
        [DataMember]
        public string CM_Code { get; set; }
        [DataMember]
        public long CM_ID { get; set; }
    }

    //To GET TAX DETAILS OF CUSTOMER
    [DataContract]
    public class TaxRateDataContract
    {
        /// <summary>
        /// The tax fields mix representations. Fixed_Rate_YN is a long and Tax_Rate a string here,
        /// while MultiLegTaxRateDetailsDataContract holds the same-named fields as string and long.
        /// Values cannot be assigned between the two classes without conversion.
        /// </summary>
        [DataMember]
        public long TaxID { get; set; }
        [DataMember]
        public string Tax_Type { get; set; }
        [DataMember]
        public long Fixed_Rate_YN { get; set; }
        [DataMember]
        public string Tax_Rate { get; set; }
        /// <summary>
        /// Tax_FreeSlab_Amt and Tax_Threshold are doubles, so the amounts travel as binary floating
        /// point rather than decimal.
        /// </summary>
        [DataMember]
        public double Tax_FreeSlab_Amt { get; set; }
        [DataMember]
        public string Tax_FreeSlab_Ccy { get; set; }
        [DataMember]
        public string Tax_Underlined_Type { get; set; }
        [DataMember]
        public string Customer_Tax_Residency { get; set; }
        [DataMember]
        public double Tax_Threshold { get; set; }
        [DataMember]
        public string MultiLeg { get; set; }
        [DataMember]
        public string Rounding_Method { get; set; }
        /// <summary>
        /// These two bools exist only in this tax class. They default to false when not sent, so an
        /// old sender that omits them cannot be told apart from one sending false.
        /// </summary>
        [DataMember]
        public bool Use_Default_TaxRates { get; set; }
        [DataMember]
        public bool Customer_Residency { get; set; }
    }

    //To GET Product Details
    [DataContract]
    public class ProductDetailsDataContract
    {
        /// <summary>
        /// Product_Id is a long, and Product_Code and Product_Name are free strings; nothing here
        /// ties the three together.
        /// </summary>
        [DataMember]
        public long Product_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
    }

    //To GET SCSCODE FOR RM
    [DataContract]
    public class SCSCodeForRMDataContract
    {
        /// <summary>
        /// Every member is a string, including the three numbered ids and DSR_Id, so no numeric
        /// range or format is checked during deserialization.
        /// </summary>
        [DataMember]
        public string SCS_ID1 { get; set; }
        [DataMember]
        public string SCS_ID2 { get; set; }
        [DataMember]
        public string SCS_ID3 { get; set; }
        [DataMember]
        public string SCS_Code { get; set; }
        [DataMember]
        public string DSR_Id { get; set; }
    }

    [DataContract]
    public class ParameterForSCSCodeForRMDataContract
    {        
        /// <summary>
        /// Both I_RM_ID and I_RM_Name travel on every request. An unused id arrives as 0 and an
        /// unused name as null, and ID_Name_Flag is a separate string beside them.
        /// </summary>
        [DataMember]
        public string ID_Name_Flag { get; set; }
        [DataMember]
        public long I_RM_ID { get; set; }
        [DataMember]
        public string I_RM_Name { get; set; }
    }
    
    //To CheckPairHolidayVolatility
    [DataContract]
    public class PairHolidayVolatilityDataContract
    {
        /// <summary>
        /// Value_Holiday_YN is a long while the other YN members are strings, so a reader must
        /// compare it as a number, not as text.
        /// </summary>
        [DataMember]
        public string Holiday_Volatility_YN { get; set; }
        [DataMember]
        public long Value_Holiday_YN { get; set; }
        [DataMember]
        public string Fixing_Holiday_YN { get; set; }
        [DataMember]
        public double Daily_Volatility { get; set; }
    }

    //To CheckHolidayCcyPair
    [DataContract]
    public class HolidayCcyPairDataContract
    {
        [DataMember]
        public string HolidayCcy { get; set; } 
        /// <summary>
        /// HolidayDate is a non-nullable DateTime, so an omitted date deserializes as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime HolidayDate { get; set; } 
        [DataMember]
        public string HolidayName { get; set; } 
        [DataMember]
        public string HolidayYN { get; set; } 
        [DataMember]
        public string MsgPromptYN { get; set; } 
        [DataMember]
        public string Msg { get; set; } 
    }

    [DataContract]
    public class ParameterForHolidayCcyPairDataContract
    {
        /// <summary>
        /// The five currencies and the check date are all strings. Any of them can arrive null, and
        /// strCheckDate's date format is not enforced by this type.
        /// </summary>
        [DataMember]
        public string strCcy1 { get; set; }
        [DataMember]
        public string strCcy2 { get; set; }
        [DataMember]
        public string strCcy3 { get; set; }
        [DataMember]
        public string strCcy4 { get; set; }
        [DataMember]
        public string strCcy5 { get; set; }
        [DataMember]
        public string strCheckDate { get; set; }
    }

    //To get  GetInterpolation
    [DataContract]
    public class ParameterForInterpolationDataContract
    {
        /// <summary>
        /// Apart from I_vntEntity_Id, every input is a string, including xvalue. The entity id is
        /// an int here, whereas other entity ids in this file are long or string.
        /// </summary>
        [DataMember]
        public string xvalue { get; set; }
        [DataMember]
        public string IType { get; set; }
        [DataMember]
        public string strCCY1 { get; set; }
        [DataMember]
        public string strCCY2 { get; set; }
        [DataMember]
        public string IMethod { get; set; }
        [DataMember]
        public string SingleRateYN { get; set; }
        [DataMember]
        public string BidMidAskBMA { get; set; }
        [DataMember]
        public string i_RateSetName { get; set; }
        [DataMember]
        public string i_RateSetType { get; set; }
        [DataMember]
        public string i_UseRateSet { get; set; }
        [DataMember]
        public int I_vntEntity_Id { get; set; }
    }

    [DataContract]
    public class ParameterForDealDeactivateDataContract
    {
        /// <summary>
        /// All amounts, percentages and fees in this class are strings except
        /// DealsInfo_DI_CP_Penalty_Fee_For_Old_Deal. That member is an int, so it arrives as 0 when
        /// unset and cannot carry a fraction.
        /// </summary>
        [DataMember]
        public string OptionID { get; set; }
        [DataMember]
        public string DealsMisc_Remarks { get; set; }
        [DataMember]
        public string DealsMisc_Misc5 { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string Deletion_Date { get; set; }
        [DataMember]
        public string DealsInfo_Misc10_OldReasonPIDLogin { get; set; }
        [DataMember]
        public string DealsInfo_Unwinding_Cost_Percent { get; set; }
        [DataMember]
        public string DealsInfo_Unwinding_PL_Amount { get; set; }
        [DataMember]
        public string DealsInfo_Unwinding_PL_Currency { get; set; }
        [DataMember]
        public int DealsInfo_DI_CP_Penalty_Fee_For_Old_Deal { get; set; }
        [DataMember]
        public string DealsInfo_DI_Buy_Back_Price_For_Old_Deal { get; set; }
        [DataMember]
        public string DealsInfo_DI_Financial_Position_Impact_For_Old_Deal { get; set; }
        [DataMember]
        public string DealsInfo_DI_Penalty_Applicable { get; set; }
        [DataMember]
        public string DealsInfo_DI_UW_Opt_Penalty { get; set; }
        [DataMember]
        public string DealsInfo_DI_UW_Depo_Penalty { get; set; }
        [DataMember]
        public string DealsInfo_DI_Admin_Fee_1 { get; set; }
        [DataMember]
        public string DealsInfo_DI_Admin_Fee_2 { get; set; }
        [DataMember]
        public string DealsInfo_DI_UW_Customer_Penalty { get; set; }
        [DataMember]
        public string DCDDEN_UnwindingAdminFeeSplitPercentage { get; set; }
        /// <summary>
        /// Global_Business_Date below is an int, so any leading zero digit is dropped.
        /// Global_Server_Date_PostOffSet is a string and keeps every character as sent, including a
        /// leading zero.
        /// </summary>
        [DataMember]
        public string DealsInfo_Unwinding_Cost_Amount { get; set; }
        /// <summary>
        /// 19921110
        /// </summary>
        [DataMember]
        public int Global_Business_Date { get; set; }
        /// <summary>
        /// 020116101610
        /// </summary>
        [DataMember]
        public string Global_Server_Date_PostOffSet { get; set; }
    }
    
    //FOR CHECK AND UPDATE ACCOUNT HOLDER    
    [DataContract]
    public class AccountHolderDataContract
    {
        /// <summary>
        /// The customer and account-holder ids are longs that default to 0. AH_Age is a string, so
        /// no numeric check applies to it.
        /// </summary>
        [DataMember]
        public long CAH_Customer_ID { get; set; }
        [DataMember]
        public long CAH_Account_Holder_Id { get; set; }
        [DataMember]
        public string AH_Name { get; set; }
        [DataMember]
        public string AH_Type_1 { get; set; }
        [DataMember]
        public string AH_Age { get; set; }
    }

    //GetOldDealDetails
    [DataContract]
    public class OldDealDetailsDataContract
    {
        /// <summary>
        /// Every member is a string, including the rates, notionals and all the dates. Parsing,
        /// culture and rounding are left entirely to whoever reads these values.
        /// </summary>
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
        [DataMember]
        public string OptionNotional { get; set; }
        [DataMember]
        public string OptionEnhancedYield { get; set; }
        [DataMember]
        public string GoodOrderStrikeRate { get; set; }
        [DataMember]
        public string GoodOrderSpotRate { get; set; }
        [DataMember]
        public string MktPremium { get; set; }
        [DataMember]
        public string PremSpread { get; set; }
        [DataMember]
        public string MktYield { get; set; }
        [DataMember]
        public string MMSpread { get; set; }
        [DataMember]
        public string OriginalMktYield { get; set; }
        [DataMember]
        public string OriginalMktYieldCcy2 { get; set; }
        [DataMember]
        public string EnteredDelta { get; set; }
        [DataMember]
        public string OptionDate { get; set; }
        [DataMember]
        public string OptionValueDate { get; set; }
        [DataMember]
        public string OptionMaturity { get; set; }
        [DataMember]
        public string OptionFixingDate { get; set; }
        [DataMember]
        public string Spot_Date { get; set; }
    }
    
    //CustomerProductSubscriptionDataContract
    [DataContract]
    public class CustomerProductSubscriptionDataContract
    {        
        /// <summary>
        /// Pairs a bool outcome with a message string. Basis defaults to false and ErrorMessage to
        /// null when the sender sets neither.
        /// </summary>
        [DataMember]
        public bool Basis { get; set; }
        [DataMember]
        public string ErrorMessage { get; set; }
    }

    [DataContract]
    public class ParameterCustomerProductSubscriptionDataContract
    {       
        /// <summary>
        /// CustomerId is typed object, so DataContractSerializer records the runtime type with the
        /// value. Primitives and strings serialize directly, but any other runtime type has to be
        /// registered as a known type, or serialization fails.
        /// </summary>
        [DataMember]
        public string MetalCurrency { get; set; }
        [DataMember]
        public object CustomerId { get; set; }
        [DataMember]
        public string CustomerName { get; set; }       
        /// <summary>
        /// EntityId is a long and defaults to 0 when not set.
        /// </summary>
        [DataMember]
        public long EntityId { get; set; }       
    }

    //MultiLegTaxRateDetailsDataContract
    [DataContract]
    public class MultiLegTaxRateDetailsDataContract
    {
        /// <summary>
        /// Tax_Rate, Tax_FreeSlab_Amt and Tax_Threshold are longs in this class, so only whole
        /// numbers fit. Converting a fractional rate, such as 0.25, into one of them drops the
        /// fraction. This class has no Use_Default_TaxRates or Customer_Residency members.
        /// </summary>
        [DataMember]
        public long TaxID { get; set; }
        [DataMember]
        public string Tax_Type { get; set; }
        [DataMember]
        public string Fixed_Rate_YN { get; set; }
        [DataMember]
        public long Tax_Rate { get; set; }
        [DataMember]
        public long Tax_FreeSlab_Amt { get; set; }
        [DataMember]
        public string Tax_FreeSlab_Ccy { get; set; }
        [DataMember]
        public string Tax_Underlined_Type { get; set; }
        [DataMember]
        public string Customer_Tax_Residency { get; set; }
        [DataMember]
        public long Tax_Threshold { get; set; }
        [DataMember]
        public string MultiLeg { get; set; }
        [DataMember]
        public string Rounding_Method { get; set; }
    }

    //CustomerTxnDataContract
    [DataContract]
    public class CustomerTxnDataContract
    {
        /// <summary>
        /// The deal number is carried as a string. LatestDealNumberDataContract also uses a string,
        /// while ParameterForDealDataContract uses a long.
        /// </summary>
        [DataMember]
        public string First_Deal_Number { get; set; }
    }

    #region GetBidAskRate

    [DataContract]
    public class ParameterForBidAskRateDataContract
    {
        /// <summary>
        /// Unlike the long entity ids elsewhere in this file, EntityId is a string here. Mode and
        /// CcyPairIsGoodOrder are free strings with no allowed values enforced.
        /// </summary>
        [DataMember]
        public string DepoCcy { get; set; }
        [DataMember]
        public string AltCcy { get; set; }
        [DataMember]
        public string EntityId { get; set; }
        [DataMember]
        public string Mode { get; set; }
        [DataMember]
        public string CcyPairIsGoodOrder { get; set; }
    }

    [DataContract]
    public class GetBidAskRateDataContract
    {
        /// <summary>
        /// All four results are doubles and default to 0 when unset, so a zero rate cannot be told
        /// apart from a missing one.
        /// </summary>
        [DataMember]
        public double InverseDealRate { get; set; }
        [DataMember]
        public double SpotRate { get; set; }
        [DataMember]
        public double DecimatRate { get; set; }
        [DataMember]
        public double NumberSpot { get; set; }
    }

    #endregion

    #region ValidateSalesInfo

    [DataContract]
    public class ParameterForValidateSalesInfoDataContract
    {
        /// <summary>
        /// The three sales ids are strings, any of which may be null, and EntityId is a long that
        /// defaults to 0.
        /// </summary>
        [DataMember]
        public string ReferralId { get; set; }
        [DataMember]
        public string SourcingId { get; set; }
        [DataMember]
        public string ClosingId { get; set; }
        [DataMember]
        public long EntityId { get; set; }
    }

    [DataContract]
    public class ValidateSalesInfoDataContract
    {
        /// <summary>
        /// The only result is a message string, so the outcome is carried entirely by whether it
        /// holds text.
        /// </summary>
        [DataMember]
        public string O_strErrMsg { get; set; }
    }
    #endregion

    #region DealEnquiry

    //GetLatestDealNumber
    [DataContract]
    public class LatestDealNumberDataContract
    {
        /// <summary>
        /// DealNumber is a string, so leading zeros or other characters survive serialization
        /// unchanged.
        /// </summary>
        [DataMember]
        public string DealNumber { get; set; }
    }
    #endregion


    //GetPriceProvidersCounterpartyId
    [DataContract]
    public class PriceProvidersCounterpartyIdDataContract
    {
        /// <summary>
        /// Holds a single counterparty id as a long, the same type as CM_ID in
        /// GetCounterPartyDataContract, and 0 when unset.
        /// </summary>
        [DataMember]
        public long CM_ID { get; set; }       
    }

    #endregion 
}
