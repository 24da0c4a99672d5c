/*
 * Defines the message shapes this service exchanges: plain property bags marked [DataContract],
 * whose [DataMember] properties DataContractSerializer writes and reads. No class holds logic or
 * validation, and none refers to another. No member sets Name or Order, so each property's wire
 * name is its C# name and members go on the wire in alphabetical order; renaming a property
 * therefore changes the contract seen by clients. A member missing from an incoming message keeps
 * its type default: null for strings, 0 for numbers, false for bools.
 */
using System.Data.SqlClient;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.Services.DealsFreeFormat.DataContract
{
    /// <summary>
    /// One shape serves the three lookups named in the region comment, so an instance may have only
    /// some members set; an unset double reads as 0 and cannot be told apart from a stored zero.
    /// </summary>
    [DataContract]
    public class DataContract_DealsFreeFormat
    {
        //FillAssetCode,GetDecimalAmount,GetDecimalRate
        #region "DataContractFillAssetCode/GetDecimalAmount,GetDecimalRate"
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// Both year bases are doubles, unlike the short Basis in EntityCurrencyBasisDataContract,
        /// so moving a value between the two needs an explicit cast that drops any fraction,
        /// turning 365.5 into 365.
        /// </summary>
        [DataMember]
        public double YearBasisShortTerm { get; set; }
        [DataMember]
        public double YearBasisLongTerm { get; set; }
        [DataMember]
        public double DecimalAmount { get; set; }
        [DataMember]
        public double DecimalRate { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        #endregion "DataContractFillAssetCode/GetDecimalAmount,GetDecimalRate"

        /// <summary>
        /// DataContractSerializer does not run this constructor when it deserializes, so any
        /// default set here would never reach a received message.
        /// </summary>
        public DataContract_DealsFreeFormat()
        { }
    }

    /// <summary>
    /// The same member names (Code, DecimalRate) also appear in DataContract_DealsFreeFormat, but
    /// they are separate fields, and nothing copies values between the two classes.
    /// </summary>
    [DataContract]
    public class CrossDefDataContract
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public double PointShift { get; set; }

        /// <summary>
        /// Spot_Factor and Delta_Hedge_Spot_Spread are strings, while PointShift and DecimalRate
        /// are doubles, so the string members hold whatever text the sender writes and must be
        /// parsed before any arithmetic.
        /// </summary>
        [DataMember]
        public string Spot_Factor { get; set; }


        [DataMember]
        public string Delta_Hedge_Spot_Spread { get; set; }

        [DataMember]
        public double DecimalRate { get; set; }

        /// <summary>
        /// ID is long, so a value above int.MaxValue (2,147,483,647) survives the round trip, but
        /// it overflows if it is cast to int.
        /// </summary>
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string AssetOrder { get; set; }

        [DataMember]
        public string TypeAsset { get; set; }

    }

    [DataContract]
    public class OptionCutDataContract
    {
        [DataMember]
        public string Option_Cut { get; set; }
    }
    [DataContract]
    public class CancellationReasonsDataContract
    {
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Data_Type { get; set; }
    }

    [DataContract]
    public class FillRMDataContract
    {
        /// <summary>
        /// DealerId and Dealer_Entity_Id are independent longs; a missing one arrives as 0, and
        /// that cannot be told apart from an id of 0.
        /// </summary>
        [DataMember]
        public long DealerId { get; set; }
        [DataMember]
        public string Rel_Manager_Name { get; set; }
        //DCDCPY
        [DataMember]
        public long Dealer_Entity_Id { get; set; }
        [DataMember]
        public string DealerName { get; set; }
    }
    /// <summary>
    /// Holds a flat set of settings in which most switches are strings and others are bools;
    /// nothing here limits a string switch to set values, so reading one means comparing text,
    /// while an absent bool switch simply becomes false.
    /// </summary>
    [DataContract]
    public class ConfigsDataContract
    {
        #region MultiEntityInfo
        [DataMember]
        public string IsMultiEntityEnabled { get; set; }
        /// <summary>
        /// g_EntityId and lngEntityId are two independent longs; nothing in this class keeps them
        /// equal.
        /// </summary>
        [DataMember]
        public long g_EntityId { get; set; }
        [DataMember]
        public string DisableLRCInFDE { get; set; }
        [DataMember]
        public string DisableLRCInFFI { get; set; }
        [DataMember]
        public string DisableLRCInDCDCPY { get; set; }
        [DataMember]
        public string EnableGroupBasedMapping { get; set; }
        [DataMember]
        public string UserID { get; set; }
        [DataMember]
        public string AllowCrossEntityLRDealsAccess { get; set; }
        [DataMember]
        public long lngEntityId { get; set; }
        [DataMember]
        public string CrossDealingRMSourceEntity { get; set; }
        [DataMember]
        public string EnableLRLCInFFI { get; set; }
        [DataMember]
        public string StoreIDFieldsInLRCMappingTables { get; set; }
        #endregion MultiEntityInfo
        [DataMember]
        public string AllowMultipleConsolCustomers { get; set; }
        /// <summary>
        /// ParametersForCustomerDataContract carries a member with the same name, but each class
        /// has its own value.
        /// </summary>
        [DataMember]
        public bool p_blnIsConsolCustomer { get; set; }
        [DataMember]
        public string SpecialConsolidationCounterParty { get; set; }
        [DataMember]
        public string ConsolDealInFFI { get; set; }
        [DataMember]
        public bool blnCheck_LRC_Mapping { get; set; }
        [DataMember]
        public string UdeSpecial_Customers { get; set; }
        [DataMember]
        public string CustomerProductMappingInQEN { get; set; }
        [DataMember]
        public string CaptureLeapYearBasis { get; set; }
        [DataMember]
        public string UseSpotTwoWayQuote { get; set; }

        [DataMember]
        public string strMode { get; set; }
        [DataMember]
        public string ValidateAccountHoldersAge { get; set; }
        [DataMember]
        public string CaptureThirdPartyPriceProvider { get; set; }
        [DataMember]
        public string AllowFinancialDealAmendmentOnExternalSourceDeal { get; set; }
        [DataMember]
        public bool DCDNET_EnableMultiProductFunctionality { get; set; }
        [DataMember]
        public string SaveAdditionalFieldsInDcdDeals { get; set; }
        [DataMember]
        public string ShowNetRevenue { get; set; }
        [DataMember]
        public bool DCDCAN_CaptureCounterPartyPenaltyFee { get; set; }
        [DataMember]
        public bool DCDCAN_CaptureBuyBackPrice { get; set; }
        /// <summary>
        /// This string and the bool bln_AutogenOptionExportDetails are independent members, so
        /// setting one leaves the other unchanged.
        /// </summary>
        [DataMember]
        public string AutogenOptionExportDetails { get; set; }
        [DataMember]
        public string SaveBreakEvenRateInDatabase { get; set; }
        [DataMember]
        public bool DCDMOD_EnableKYCCheck { get; set; }
        [DataMember]
        public string AllowMultipleTaxRatesPerCustomer { get; set; }
        [DataMember]
        public string Check_Customer_Residency { get; set; }
        [DataMember]
        public bool DCDCAN_CapturePenaltyApplicable { get; set; }
        [DataMember]
        public bool DCDCAN_CaptureCancellationFeeByDesk { get; set; }
        [DataMember]
        public bool EnableTimeZone { get; set; }
        [DataMember]
        public bool bln_AutogenOptionExportDetails { get; set; }
        [DataMember]
        public string AutoExportReadyCancelledDeals { get; set; }
        [DataMember]
        public bool UseCommonDealNoSeriesForAllProducts { get; set; }
        [DataMember]
        public string DealReferenceByEntity { get; set; }

        /// <summary>
        /// An int that defaults to 0 when it is absent from a message, so a stored length of 0 and
        /// a missing value look the same.
        /// </summary>
        [DataMember]
        public int Entity_Code_Character_Length { get; set; }
        [DataMember]
        public string CaptureLTVAtDealLevel { get; set; }
        [DataMember]
        public string AllowSpecialProcessingForMetalsInDCD { get; set; }
        [DataMember]
        public string CaptureDealingRMsBookNameIDAtDealLevel { get; set; }
        [DataMember]
        public string CaptureCustomersBookNameIDAtDealLevel { get; set; }
        [DataMember]
        public string EnablePrincipalProtection { get; set; }
        [DataMember]
        public bool DCDDEN_CalculatePrincipalProtectedNetPremium { get; set; }
        [DataMember]
        public int CustomerYieldRoundingDecimals { get; set; }
        [DataMember]
        public string SuppressExternalSourceDealsFromMurex { get; set; }

        [DataMember]
        public bool DCDFFI_Temporarily_Define_PP_As_PR { get; set; }
        [DataMember]
        public string CaptureEquivalentAmountsAtDealLevel { get; set; }

        [DataMember]
        public string OptionExportCustomerPremiumValue { get; set; }
        [DataMember]
        public bool DCDDEN_CaptureConsolidatedFXOptionInfo { get; set; }
        [DataMember]
        public bool DCDDEN_SaveSecondaryLeg { get; set; }
        [DataMember]
        public string CaptureExternalOptionPositionSystemStaticField1 { get; set; }
        [DataMember]
        public string DCDDEN_SalesProfitSharingPercentage { get; set; }

        [DataMember]
        public bool Use_Prespread_Spot_In_Pricer { get; set; }
        /// <summary>
        /// This bool sits alongside the string DCDDEN_DeltaAmountPrecisionValue; the two are
        /// separate members, and neither is derived from the other.
        /// </summary>
        [DataMember]
        public bool DCDDEN_CaptureHighPrecisionDeltaAmount { get; set; }
        [DataMember]
        public bool DCDAMD_CaptureSpotFactorBaseNumbersInCustomerFacingFields { get; set; }
        [DataMember]
        public string strg_ID_1 { get; set; }
        [DataMember]
        public string strg_ID_2 { get; set; }
        [DataMember]
        public string CaptureCustomerDormancyStatusAtDealLevel { get; set; }
        [DataMember]
        public string g_BankBaseCurrency { get; set; }
        [DataMember]
        public string AllowSpecialProcessingForMetalDeals { get; set; }

        [DataMember]
        public string g_AP_Mode { get; set; }

        [DataMember]
        public string DealsAuditTrailRunningSequenceID { get; set; }

        [DataMember]
        public string ip_address { get; set; }
        //<!--Special Config to show BreakFundFee and Cancellation Amount Field directly in Preconfirmation Screens-->
        [DataMember]
        public bool DCDAMD_CaptureBreakFundFee { get; set; }
        [DataMember]
        public bool DCDAMD_CaptureCancellationFeeByDesk { get; set; }
        [DataMember]
        public bool DCDAMD_CaptureBuyBackPrice { get; set; }
        [DataMember]
        public bool DCDAMD_CaptureCounterPartyPenaltyFee { get; set; }
        [DataMember]
        public string DCDDEN_UnwindingAdminFeeSplitPercentage { get; set; }
        /// <summary>
        /// Global_Business_Date and both server dates are strings, so their format is whatever the
        /// sender wrote, and they must be parsed before any date arithmetic; comparing them as text
        /// orders them correctly only for formats such as yyyy-MM-dd, where 2023-09-30 sorts before
        /// 2023-10-01.
        /// </summary>
        [DataMember]
        public string Global_Business_Date { get; set; }
        [DataMember]
        public string Global_Server_Date_PostOffSet { get; set; }
        [DataMember]
        public string Global_Server_Date { get; set; }
        [DataMember]
        public string Default_Day_Count_Method { get; set; }
        [DataMember]
        public string AllowTaxExemptionForSpecialCustomers { get; set; }
        [DataMember]
        public bool DCDDEN_CaptureNonRoundedFarStrike { get; set; }
        [DataMember]
        public bool DCDMOD_EnableCIPValidationForNonIndividuals { get; set; }
        [DataMember]
        public string AutoGenOptionExportString { get; set; }
        [DataMember]
        public string AutoExportReadyAmendedDeal { get; set; }

        //Phase3 Changes-OptionPortFolio
        [DataMember]
        public string OptionPortfolioLinkType { get; set; }
        [DataMember]
        public string OptionPortfolioAtCustomerLevel { get; set; }
        [DataMember]
        public string UseSpecialCommodityOptionPortfolio { get; set; }

        [DataMember]
        public string EnableBarrierOption { get; set; }
        [DataMember]
        public string UseNonRoundedRepaymentInOptionExport { get; set; }
        [DataMember]
        public string ReplaceAmendmentReasonInMurexString { get; set; }
        [DataMember]
        public string BlankOff_Remark_In_Option_Export { get; set; }
        [DataMember]
        public string OptionPremAsTotalIntMinusOrdInt { get; set; }
        [DataMember]
        public string CalculateSplitInterestWithSpecialLeapYearBasis { get; set; }
        [DataMember]
        public bool DCDDEN_CalculatePremPayableFromPremRec { get; set; }
        [DataMember]
        public string ProfitSpecialRoundingToOptionSystem { get; set; }

        /// <summary>
        /// Markup in this string is escaped on the wire, as with any XML text content, and comes
        /// back unchanged after deserialization.
        /// </summary>
        [DataMember]
        public string PreConfoHTML { get; set; }
        [DataMember]
        public string B2B_Option_Tickets { get; set; }
        [DataMember]
        public string B2B_Option_Filter_Condition { get; set; }


        [DataMember]
        public string B2B_Option_Filter_Value { get; set; }
        [DataMember]
        public string OrdinaryInterestAmountRoundingMethod { get; set; }
        [DataMember]
        public string DCDAMD_EnableBackwardCompatibility { get; set; }
        [DataMember]
        public string DCDDEN_DeltaAmountPrecisionValue { get; set; }
    }

    /// <summary>
    /// Both members are strings; the class carries no link between a rate set name and its map type
    /// beyond sharing an instance.
    /// </summary>
    [DataContract]
    public class RateSetNameDataContract
    {
        [DataMember]
        public string RateSet_Name { get; set; }
        [DataMember]
        public string Map_Type { get; set; }

    }
    [DataContract]
    public class FillBookDataContract
    {
        /// <summary>
        /// BookID and Book_Entity_ID are separate longs, and the class does nothing to check that a
        /// book belongs to the entity.
        /// </summary>
        [DataMember]
        public long BookID { get; set; }
        [DataMember]
        public string BookName { get; set; }
        //DCDCPY
        [DataMember]
        public long Book_Entity_ID { get; set; }
    }
    [DataContract]
    public class PriceProviderDataContract
    {
        [DataMember]
        public long PP_ID { get; set; }
        [DataMember]
        public string PP_Name { get; set; }
    }
    [DataContract]
    public class CustomerDataContract
    {
        [DataMember]
        public long CustomerID { get; set; }
        [DataMember]
        public string Rel_Manager_Name { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        /// <summary>
        /// ExternalKey and ExternalID are separate strings; either can be null while the other is
        /// set.
        /// </summary>
        [DataMember]
        public string ExternalKey { get; set; }

        [DataMember]
        public string ExternalID { get; set; }
        //DCDMOD
        [DataMember]
        public string CustomerGroup { get; set; }
    }
    [DataContract]
    public class ParametersForCustomerDataContract
    {
        /// <summary>
        /// strRMNames is a single string; nothing in this class splits it or checks how many names
        /// it contains.
        /// </summary>
        [DataMember]
        public string strRMNames { get; set; }
        [DataMember]
        public long lngProductID { get; set; }
        [DataMember]
        public string strCustomerName { get; set; }
        [DataMember]
        public string strPAN { get; set; }
        //DCDMOD
        [DataMember]
        public bool p_blnIsConsolCustomer { get; set; }
    }
    [DataContract]
    public class ParameterForFXBidAskRateDataContract
    {
        /// <summary>
        /// The currency codes and both rate-feed settings are plain strings, with no length or
        /// format check.
        /// </summary>
        [DataMember]
        public string ccy1 { get; set; }
        [DataMember]
        public string ccy2 { get; set; }
        [DataMember]
        public string EnableRateFeedDownTimeCheck { get; set; }
        [DataMember]
        public string ActionIfRateStale { get; set; }
    }
    //GetFXBidAskRate
    [DataContract]
    public class FXBidAskRateDataContract
    {
        /// <summary>
        /// The class computes nothing: Bid_Rate and Ask_Rate, BidRate_Org and AskRate_Org,
        /// SpotSpread and SpotFactor are independent doubles, so any relation between them holds
        /// only if the sender sets the values consistently.
        /// </summary>
        [DataMember]
        public string AssetOrder { get; set; }
        [DataMember]
        public double Bid_Rate { get; set; }
        [DataMember]
        public double Ask_Rate { get; set; }
        [DataMember]
        public string LCY_USD_Pair { get; set; }
        [DataMember]
        public string RCY_USD_Pair { get; set; }
        [DataMember]
        public double LCY_USD_Rate { get; set; }
        [DataMember]
        public double RCY_USD_Rate { get; set; }
        /// <summary>
        /// A string rather than an enum, so any text the sender writes passes serialization
        /// unchecked.
        /// </summary>
        [DataMember]
        public string LCY_To_RCY_Divide_Multiply { get; set; }
        [DataMember]
        public string RESULT_BID_ASK { get; set; }
        [DataMember]
        public string LCY_USD_Position { get; set; }
        [DataMember]
        public string RCY_USD_Position { get; set; }
        /// <summary>
        /// A string rather than a bool, so a staleness test must compare text, and a missing value
        /// arrives as null.
        /// </summary>
        [DataMember]
        public string IsFXRateStaleYN { get; set; }
        [DataMember]
        public string FXRateDowntimeReason { get; set; }
        [DataMember]
        public double BidRate_Org { get; set; }
        [DataMember]
        public double AskRate_Org { get; set; }
        [DataMember]
        public double SpotSpread { get; set; }
        [DataMember]
        public double SpotFactor { get; set; }
    }


    [DataContract]
    public class LTVForCcyPairDataContract
    {
        [DataMember]
        public string OAI_Field_1 { get; set; }
    }
    //GetEntityCurrencyBasis
    [DataContract]
    public class EntityCurrencyBasisDataContract
    {
        /// <summary>
        /// Both bases are shorts, covering −32,768 to 32,767; an incoming value outside that range
        /// makes deserialization fail rather than wrap around.
        /// </summary>
        [DataMember]
        public short Basis { get; set; }
        [DataMember]
        public short Leapyear_Basis { get; set; }
    }

    [DataContract]
    public class ParameterForGoodOrderDataContract
    {
        [DataMember]
        public string Asset1 { get; set; }
        [DataMember]
        public string Asset2 { get; set; }
        [DataMember]
        public string Mode { get; set; }
        /// <summary>
        /// GoodOrderDataContract has its own p_dblSpotFactor; nothing in these types copies the
        /// value from one to the other.
        /// </summary>
        [DataMember]
        public double p_dblSpotFactor { get; set; }
    }

    [DataContract]
    public class GoodOrderDataContract
    {

        [DataMember]
        public string GoodOrderCcyPair { get; set; }
        [DataMember]
        public double GOSpotRate { get; set; }
        [DataMember]
        public double GOStrikeRate { get; set; }
        [DataMember]
        public double p_dblSpotFactor { get; set; }
        /// <summary>
        /// Defaults to false, so a response that omits this member reads as not a good order.
        /// </summary>
        [DataMember]
        public bool IsItGoodOrder { get; set; }
    }

    [DataContract]
    public class MetalCurrencyPairDetailsDataContract
    {
        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string SubProductCode { get; set; }
        [DataMember]
        public string Pair_SubProductCode { get; set; }
        [DataMember]
        public string Metal_Option_Counterparty { get; set; }
        [DataMember]
        public string Metal_Option_Portfolio { get; set; }
        /// <summary>
        /// The size limits and point shifts are strings, while LCY_LotSize and RCY_LotSize are
        /// doubles, so comparing an amount against a limit needs the limit parsed first.
        /// </summary>
        [DataMember]
        public string Metal_Minimum_Size { get; set; }
        [DataMember]
        public string Metal_Maximum_Size { get; set; }
        [DataMember]
        public string LCY_Type { get; set; }
        [DataMember]
        public string RCY_Type { get; set; }
        [DataMember]
        public string Metal_GO_PointShift { get; set; }
        [DataMember]
        public string Metal_NGO_PointShift { get; set; }
        [DataMember]
        public double LCY_LotSize { get; set; }
        [DataMember]
        public double RCY_LotSize { get; set; }
    }
    [DataContract]
    public class TransactionSummaryMessagesDataContract
    {
        /// <summary>
        /// All four members are independent strings; a message may carry any subset of them, and
        /// the missing ones arrive as null.
        /// </summary>
        [DataMember]
        public string reason_code { get; set; }
        [DataMember]
        public string return_reason { get; set; }
        [DataMember]
        public string alert_action { get; set; }
        [DataMember]
        public string Customer_Advice_Info { get; set; }
    }
}
