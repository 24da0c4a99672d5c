/*
 * Declares the calculation, rate, system-setup, validation and miscellaneous lookup WCF contracts,
 * followed by JSON-over-HTTP contracts marked with WebGet or WebInvoke. Pairs such as IFXRate and
 * IJFXRate, or IFXCalculations and IJFXCalculations, declare members with identical names and
 * signatures. A single class implementing both interfaces can therefore serve both shapes through
 * one public method. The interfaces hold no state and require no call order; request and response
 * shapes come from types declared elsewhere in the DataContract namespace or under this namespace.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// Declared without public, so the interface type is visible only inside this assembly. The
    /// service can still expose it, but outside code cannot reference it as a type.
    /// </summary>
    [ServiceContract]
    interface IFXCalculations
    {
        

        /// <summary>
        /// Takes spot and strike as decimal plus an integer point shift, yet returns a string. A
        /// caller that wants to do arithmetic on the result has to parse it first.
        /// </summary>
        [OperationContract]
        string CalculateStrikePoints(decimal Spotrate, decimal Strikerate, int Pointshift, string CallPut, string Productcode, string Mode, int iEntityID, int iProductId);

        [OperationContract]
        decimal CalculateStrikeFromStrikePoints(decimal Spotrate, decimal Strikepoints, int Pointshift, string CallPut, string Productcode, string Mode, int iEntityID, int iProductId);


        /// <summary>
        /// Swap and forward results come back as double, while the strike methods above use
        /// decimal. C# has no implicit conversion between decimal and double, so combining them
        /// needs an explicit cast.
        /// </summary>
        [OperationContract]
        double SwapPointsCalculations(DataContract.DCReq_SwapPoint ObjSwap);

        [OperationContract]
        double ForwardRateCalculations(DataContract.DCReq_Fwdrate objFwd);

        [OperationContract]
        DataContract.DCIPricingResponse YieldCalculations(DataContract.DCIPricingRequest objReq);

        /// <summary>
        /// Both boolean switches travel with every call rather than being fixed by the contract, so
        /// each caller chooses them per request.
        /// </summary>
        [OperationContract]
        double GetCompoundedIR1(double Time_Days, double YearBasis, double IR_Annualized, bool DCDDEN_IRCompoundingUsing365Basis, bool DCDDEN_BackwardCompatibilityEnabled);

        [OperationContract]
        CalculateDCDTaxAmountResp CalculateDCDTaxAmount(CalculateDCDTaxAmountReq objReq);

        [OperationContract]
        DC_ResAmountCalculations AmountCalculations(DC_ReqAmountCalculations oReqAmountCalculations);

        [OperationContract]
        DC_EnhanceYieldResp EnhancedYieldAndTotalYieldUsingPremium(DC_EnhanceYieldReq objReq);

        [OperationContract]
        double CalculateAmounts_AltCcy(double Investment_Amount, string CPFlag, double Strike_Rate, double SpotFactor, string Rounding_Method, int Rounding_Decimals);

        [OperationContract]
        DC_resFXAmountCalculations FXAmountCalculations(DC_reqFXAmountCalculations oreqFXAmountCalculations);

        [OperationContract]
        DC_resFXAmountCalculations CalculateClientPremiumAndMarginAmountsUsingIBPremiumAmount(DC_reqCusomerPremCalculations oreqreqCusomerPremCalculations);

        /// <summary>
        /// The defaults are a C# compile-time feature and are not carried in service metadata. A
        /// direct call GetOtherRates(req) through this interface compiles as GetOtherRates(req,
        /// "1", 0, 0, ""), whereas a generated client proxy sees all five parameters as ordinary
        /// ones.
        /// </summary>
        [OperationContract]
        DC_GetOtherRatesResp GetOtherRates(DC_GetOtherRatesReq objReq, string ProductId = "1",double dDepoAmt=0,int iCustomerId=0, string sUseOnScreenCustomerResidency = "");

        [OperationContract]
        DC_OPTPremiumCalculationResp OPTPremiumCalculation(DC_OPTPremiumCalculationReq objReq);
    }

   

   /// <summary>
   /// Public, unlike the calculation contract, so other assemblies can reference this rate contract
   /// directly.
   /// </summary>
   [ServiceContract]
    public interface IFXRate
    {
        /// <summary>
        /// The bid, ask and mid getters share one signature (pair, product code, mode). Only the
        /// operation name decides which value comes back.
        /// </summary>
        [OperationContract]
        double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        [OperationContract]
        double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        [OperationContract]
        double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        /// <summary>
        /// Takes a request object instead of three strings, so new inputs can be added to
        /// DCReq_SpotRate without changing this signature.
        /// </summary>
        [OperationContract]
        double DB_Get_Spot_rate(DataContract.DCReq_SpotRate objSpot);

        [OperationContract]
        DataContract.DCRes_OtherRates[] Get_OtherRates(DataContract.DCReq_OtherRates ObjRate);
    }


    [ServiceContract]
    public interface IFXSysSetupFunction
    {
        [OperationContract]
        DataContract.Entity_MemberData[] DB_Get_Entity_Member_Map_Data(int iEntityID, int iProductId, string ProductCode, string Mode, string MemberType);

        [OperationContract]
        DataContract.D_OptionCut[] DB_Get_OptionCut(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair, string CustomerID);

        [OperationContract]
        DataContract.ETSD[] DB_Get_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair);

        [OperationContract]
        DataContract.ProductDetails[] DB_GetProductInfo(int iEntityID, string ProductCode, string Mode);

        /// <summary>
        /// Days and TradeDate arrive as strings and an int comes back. The contract fixes no date
        /// or number format, so callers must match whatever format the implementation parses.
        /// </summary>
        [OperationContract]
        int GetHardMaturityDays(string Days, string TradeDate);

        [OperationContract]
        string FormatNotional(string Amount);

        [OperationContract]
        DataContract.Value_Days[] DB_Get_Value_Days_From_Entity_Tradable_Settlement_Days(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair, string MemberType);

        [OperationContract]
        string Get_RateSetName(int iEntityID);

        [OperationContract]
        DataContract.PriceProviderDetails[] DB_GetPriceProviderDetails(int iEntityID, int ProductId, string Mode, string UserGroup, DataContract.DCReq_PPDetails objReq);

        /// <summary>
        /// The mapping switch is passed as a string rather than a bool, so its accepted values are
        /// not constrained by the contract.
        /// </summary>
        [OperationContract]
        DataContract.ProductDetails[] DB_GetProductsForTab(string sTabName, string sLoginGroup, string bOPTDEN_EnableUserGroupToProductMapping);

        [OperationContract]
        DataContract.PricerLayoutDetails[] DB_GetPricerLayoutConfigurationDetails(int EntityId, int ProductId, string PricerMode);

        [OperationContract]
        string Get_Id(String sTableName, String sFieldName, String sWhereClause);

        /// <summary>
        /// Returns a single String, whereas DB_Get_OptionCut returns an array of D_OptionCut
        /// records for a pair.
        /// </summary>
        [OperationContract]
        String DB_Get_DefaultOptionCut(int EntityId, int ProductId, string PricerMode, string CcyPair, string Internal_Product_Class);

        [OperationContract]
        DataContract.ProductDetails[] GetAllProductInfo(int iEntityID, string Mode);

        /// <summary>
        /// This and the following Mltprc getters take no parameters. Their results cannot be
        /// narrowed by entity, product or user from the calling side.
        /// </summary>
        [OperationContract]
        DataContract.DC_PriceProviderDetails[] GetPriceProviderDetailsMltprc();

        [OperationContract]
        DataContract.DC_OptionTypes[] GetStrategy(string CallPut, string productId);

        [OperationContract]
        DataContract.DC_CommonData[] GetNotionalTypeDataMltprc();

        [OperationContract]
        DataContract.DC_CommonData[] GetFixingSettlFreqDataMltprc();

        [OperationContract]
        DataContract.DC_CommonData[] GetLeverageFactorDataMltprc();

        [OperationContract]
        DataContract.DC_CommonData[] GetFinalStrikeDataMltprc();

        [OperationContract]
        DataContract.DC_CommonData[] GetTargetTypeDataMltprc();

        [OperationContract]
        DataContract.DC_ProductDetails[] GetProductDetails(string Product_Code);

        [OperationContract]
        string MLTPRC_GetSummary(DataContract.DC_ReqSummary oDC_ReqSummary);

        [OperationContract]
        DataContract.DC_TreadeIdeaBtnAccessToLoginUSerGroups[] GetTradeIdeaBtnAccessToLoginUserGroup();


    }


    /// <summary>
    /// Internal like IFXCalculations, so only this assembly can name the validation contract type.
    /// </summary>
    [ServiceContract]
    interface IFXValidateData
    {
        [OperationContract]
        DataContract.DCRes_ValidateInTheMoneyStrike ValidateInTheMoneyStrike(DataContract.DCReq_ValidateInTheMoneyStrike ObjValidatePara);

        [OperationContract]
        DataContract.DCRes_Validate_SpreadYield_RatioLimit Validate_SpreadYield_RatioLimit(DataContract.DCReq_Validate_SpreadYield_RatioLimit ObjValidatePara);

        /// <summary>
        /// SpecialSpreadValidation, ExceptionRulesValidation and
        /// ExceptionRulesValidationForNotional all accept DCReq_RuleValidation. One request object
        /// can be sent to any of the three, each returning its own response type.
        /// </summary>
        [OperationContract]
        DataContract.DCRes_SpreadValidation SpecialSpreadValidation(DataContract.DCReq_RuleValidation ObjReq);

        [OperationContract]
        DataContract.DCRes_MinMaxSpecialSpreadValidation MinMaxSpecialSpreadValidation(DataContract.DCReq_MinMaxSpecialSpreadValidation ObjReq);

        [OperationContract]
        DataContract.DCRes_ValidateSystemState ValidateSystemState(DataContract.DCReq_ValidateSystemState ObjReq);

        [OperationContract]
        DataContract.DCRes_ValidatePairOnlineOffline ValidatePairOnlineOffline(DataContract.DCReq_ValidatePairOnlineOffline ObjReq);

        [OperationContract]
        DataContract.DCRes_RuleExceptionValidation ExceptionRulesValidation(DataContract.DCReq_RuleValidation ObjReq);

        [OperationContract]
        DataContract.DCRes_CheckHoliday CheckHolidayOnSelectedDate(DataContract.DCReq_CheckHoliday ObjReq);

        [OperationContract]
        DataContract.DCResp_QuoteValidityPeriod GetQuoteValidityPeriodDCD(DataContract.DCReq_QuoteValidityPeriod ObjReq);

        [OperationContract]
        DataContract.DC_SpecialSpreadDCD_StaffBasedResp GetSpecialSpreadDCD_StaffBased(DataContract.DC_SpecialSpreadDCD_StaffBasedReq oCapturedData);

        [OperationContract]
        DataContract.DC_CustomerBookAndGroupResp DB_Get_CustomerBookAndGroup(string CustomerId);

        /// <summary>
        /// Despite the Get prefix, only a bool comes back, not summary data.
        /// </summary>
        [OperationContract]
        bool DB_Get_Customer_Txn_Summary(string CustomerId);

        [OperationContract]
        string DB_ValidateHegdePairOnlineOffline(string sDepoCcy, string sAltCcy);

        [OperationContract]
        DataContract.DC_GetSchemeAndTemplateIdForProductResp DB_GetSchemeAndTemplateIdForProduct(string sProductID);

        [OperationContract]
        string DB_Gettemplatecode(string sTemplatetID);

        /// <summary>
        /// Parameter order is the flag, then login group, then tab name. DB_GetProductsForTab takes
        /// the same three values in the reverse order, and since all are strings a swapped call
        /// compiles.
        /// </summary>
        [OperationContract]
        DataContract.DC_OptionStripProducts[] DB_GetAllOptionStripProducts(string bOPTDEN_EnableUserGroupToProductMapping,string sLoginGroup,string sTabName);


        [OperationContract]
        String GetNDFFlagForSelectedCcyPair(String sCurrencyPair, String sProductId, string EntityId);

        /// <summary>
        /// Strike, spot and both barriers are passed as strings and the outcome is a string. Any
        /// numeric parsing and the meaning of the returned text belong to the implementation.
        /// </summary>
        [OperationContract]
        string BarrierValidations(string Strike, string SpotRate, string UpperBarrier, string LowerBarrier, string ProductType);

        [OperationContract]
        DataContract.DC_ActivateLowerUpperBarrier[] ActivateLowerUpperBarrier(string ExoticCode);

        [OperationContract]
        DataContract.DCRes_RuleExceptionValidation ExceptionRulesValidationForNotional(DataContract.DCReq_RuleValidation ObjReq);
        
    }

    /// <summary>
    /// Internal contract for customer, portfolio, RFQ, leg and party lookups. Most of its inputs
    /// are plain String ids and flags.
    /// </summary>
    [ServiceContract]
    interface IFX_Misc
    {
        /// <summary>
        /// strUseCAI_ID is a string flag that sits beside both identifiers, so the contract itself
        /// does not say which identifier wins.
        /// </summary>
        [OperationContract]
        DC_CustomerDetails[] Get_Customer_Details(String customerId, String CAI_ID, String strUseCAI_ID);

        [OperationContract]
        DC_CustomerDetails[] Get_Customer_Details_PCI(String CustomerId);

        [OperationContract]
        string Get_Portfolio_Details(String metalYN, String SGDCrossYN, String NDFYN, String productID, String entityid, String BookingCenter, String ClientType);

        [OperationContract]
        string Get_Strategy_Code(String productID, String entityid, String Exotic_ShortName);



        [OperationContract]
        DC_PersonSettingsData[] GetPersonalSettings(String ObjectName, String LoginName, String I_EntityID);

        [OperationContract]
        DC_BookRMDetails[] GetBookRMDetails(string CustID);

        [OperationContract]
        DC_ExecutionDetails[] GetExecutionDetails(String sRFQID);

        /// <summary>
        /// The lock time is passed as a string alongside login and mode; the contract does not
        /// specify its unit or format.
        /// </summary>
        [OperationContract]
        DC_RFQDetails[] GetRFQDetails(string sNoteMasterId, string sOpenDealEntry, string LoginID, string Mode, string RFQLockTime);


        [OperationContract]
        String Get_SchemeName(String CustomerId, String CAI_ID);

        [OperationContract]
        String Get_MurexCounterPartyRef(String CustomerId, String CAI_ID);

        [OperationContract]
        string Get_QueueName(String sQueueId);

        [OperationContract]
        DC_LegDetails[] Get_LegDetails(String DealNo);

        [OperationContract]
        string Get_ProductGroup(String Product_ID);

        [OperationContract]
        DC_PPDetails[] Get_PriceProviderList(String Entity_ID, String Product_ID, String strLP_ID, String Ccy);

        /// <summary>
        /// Trade and settlement dates travel as strings, so the date format is agreed between
        /// caller and implementation, not by the contract.
        /// </summary>
        [OperationContract]
        DC_NonSettlementDatesForLP[] Get_NonSettlementDates_For_LP(String Product_Code, String Entity_ID, String PP_Code, String CcyPair, String TradeDate, String SettlementDate);

        [OperationContract]
        DC_DealDetailsfromDealno[] GetDealDetailsfromDealno(String DealNo);

        [OperationContract]
        DC_MandatoryFields[] GetMandatoryFieldsForBulkUpload(string ProductName);

        [OperationContract]
        String GetAccountTypeForCustomer(String CAI_ID);

        [OperationContract]
        DC_PartyIDResponse[] GetPartyID(DC_PartyIDRequest ODC_PartyIDRequest);

        [OperationContract]
        DC_PartyNameResponse GetPartyName(DC_PartyNameRequest ODC_PartyNameRequest);

        [OperationContract]
        String GetPartyIDfromDealsfx(String Deal_No);
    }

   

    /// <summary>
    /// Public JSON contract. Each WebGet without a UriTemplate is addressed by its method name,
    /// with parameters read from the query string.
    /// </summary>
    [ServiceContract]
    public interface IJAssetInfo
    {
        /// <summary>
        /// With no UriTemplate, a request looks like
        /// .../DB_Get_Currency_Details?iEntityID=1&amp;iProductId=2&amp;ProductCode=X&amp;Mode=Y&amp;Ccy=Z.
        /// Bare style makes the JSON array itself the whole response body.
        /// </summary>
        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DataContract.DC_CurrencyInfo[] DB_Get_Currency_Details(Int32 iEntityID, Int32 iProductId, string ProductCode, string Mode, string Ccy);


        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DataContract.DC_PairInfo[] DB_Get_CurrencyPair_Details(Int32 iEntityID, Int32 iProductId, string ProductCode, string Mode, string CcyPair);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DataContract.Pair_Tradable_Details[] DB_Get_Tradable_Pair_Details(Int32 iEntityID, Int32 iProductId, string ProductCode, string Mode, string sAssetIdentifier, string FetchOnlyStandardPairs, string selectedDepoCcy, string selectedAlternatCcy);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        String Write_Deals_UnderlyingText(DataContract.DC_UnderlyingText ObjReq);
    }

    /// <summary>
    /// Exposes only the RFQ save from IDCDSaveData, with the identical signature, so one
    /// implementing method satisfies both interfaces.
    /// </summary>
    [ServiceContract]
    public interface IJDCDSaveData
    {
        /// <summary>
        /// WrappedRequest means the POST body must be a JSON object keyed by parameter name, for
        /// example {"RFQXML":"...","productcode":"...","mode":"...","productid":"..."}. The
        /// response is not wrapped, so the long comes back as a bare JSON number.
        /// </summary>
        [OperationContract][WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.WrappedRequest)]
        long SaveDCDRFQ(string RFQXML, string productcode, string mode, string productid);
    }
 


    /// <summary>
    /// Internal HTTP counterpart holding eight of the IFXCalculations operations with the same
    /// signatures. Operations such as FXAmountCalculations and GetOtherRates exist only on the
    /// non-HTTP contract.
    /// </summary>
    [ServiceContract]
    interface IJFXCalculations
    {
        /// <summary>
        /// Scalar parameters map to query-string values of the same name, and the string result is
        /// returned as a bare JSON string.
        /// </summary>
        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        string CalculateStrikePoints(decimal Spotrate, decimal Strikerate, int Pointshift, string CallPut, string Productcode, string Mode, int iEntityID, int iProductId);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        decimal CalculateStrikeFromStrikePoints(decimal Spotrate, decimal Strikepoints, int Pointshift, string CallPut, string Productcode, string Mode, int iEntityID, int iProductId);
        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double SwapPointsCalculations(DataContract.DCReq_SwapPoint ObjSwap);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double ForwardRateCalculations(DataContract.DCReq_Fwdrate objFwd);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DataContract.DCIPricingResponse YieldCalculations(DataContract.DCIPricingRequest objReq);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double GetCompoundedIR1(double Time_Days, double YearBasis, double IR_Annualized, bool DCDDEN_IRCompoundingUsing365Basis, bool DCDDEN_BackwardCompatibilityEnabled);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CalculateDCDTaxAmountResp CalculateDCDTaxAmount(CalculateDCDTaxAmountReq objReq);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DC_ResAmountCalculations AmountCalculations(DC_ReqAmountCalculations oReqAmountCalculations);
    }

   /// <summary>
   /// Mirrors IFXRate member for member, so a class implementing both answers plain WCF and JSON
   /// callers from the same methods.
   /// </summary>
   [ServiceContract]
    public interface IJFXRate
    {
        /// <summary>
        /// Called as .../DB_Get_Spot_Bid_Rate?I_StandardPair=P&amp;I_ProductCode=C&amp;I_Mode=M,
        /// with the double returned as a bare JSON number.
        /// </summary>
        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double DB_Get_Spot_rate(DataContract.DCReq_SpotRate objSpot);

        [OperationContract][WebGet(ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DataContract.DCRes_OtherRates[] Get_OtherRates(DataContract.DCReq_OtherRates ObjRate);
    }
}
