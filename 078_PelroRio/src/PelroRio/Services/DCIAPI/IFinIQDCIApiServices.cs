/*
 * Declares the HTTP contract for a set of JSON endpoints covering reference data (tenors,
 * entities, currencies, books), pricing, strike and margin calculations, validation checks, trade
 * queries by date, personal settings and deal saving. The WCF web programming model uses these
 * attributes to map each URI path to one method, read the request body into that method's single
 * parameter and serialize the returned object to JSON. No UriTemplate has placeholders, so every
 * input arrives in the body rather than in the path or query string. Several request and response
 * types are shared across operations, so changing one of those types changes the wire format of
 * every operation that uses it.
 */
using System;
using System.ServiceModel;

using API.Services.Contracts;
using System.ServiceModel.Web;

namespace PelroRio.Services.DCIAPI
{
    /// <summary>
    /// The attribute makes the interface a WCF service contract; with no Name or Namespace set, the
    /// contract takes the interface name and the default namespace.
    /// </summary>
    [ServiceContract]
    internal interface IFinIQDCIApiServices
    {
        /// <summary>
        /// WebInvoke without a Method property defaults to HTTP POST, so this and every other
        /// operation here is called with POST. Bare body style means the JSON body is the
        /// serialized TenorRequest itself, not an object wrapped in a member named after the
        /// operation, and the response is likewise unwrapped.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTenorList", BodyStyle = WebMessageBodyStyle.Bare)]
        TenorResponse GetTenorList(TenorRequest Request);


        /// <summary>
        /// The route a client calls is the UriTemplate, not the method name: a POST to
        /// GetEntityList lands in GetEntityDetails. Renaming the method leaves the route unchanged,
        /// but editing the template string breaks existing callers.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetEntityList", BodyStyle = WebMessageBodyStyle.Bare)]
        EntityResponse GetEntityDetails(DefaultRequest Request);

        /// <summary>
        /// Uses the same DefaultRequest body as the entity, deposit currency, product type, option
        /// cut and tradable pair operations, so a field added to DefaultRequest becomes visible on
        /// all of them.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetRatesetList", BodyStyle = WebMessageBodyStyle.Bare)]
        RatesetResponse GetRatesetDetails(DefaultRequest Request);

        /// <summary>
        /// Exposed at GetAllDates; the longer method name with its version suffix never appears on
        /// the wire.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetAllDates", BodyStyle = WebMessageBodyStyle.Bare)]
        DateCalculationResponse GetCalculatedDates_MetaData_Based_V2(DateCalculationRequest Request);

        /// <summary>
        /// Route GetDepositCurrencyList maps to GetDepoCurrencyDetails; callers must use the
        /// template text.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetDepositCurrencyList", BodyStyle = WebMessageBodyStyle.Bare)]
        CurrencyResponse GetDepoCurrencyDetails(DefaultRequest Request);

        /// <summary>
        /// Takes a CurrencyRequest and returns a CurrencyPairResponse, a different response type
        /// from the deposit currency list above.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetAlternateCurrencyDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        CurrencyPairResponse GetAlternateCurrencyDetails(CurrencyRequest Request);

        /// <summary>
        /// Routed as GetDCIPricing. DCIPricingRequest is also the body of Get_ModelPricing, so both
        /// endpoints accept the same JSON shape.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetDCIPricing", BodyStyle = WebMessageBodyStyle.Bare)]
        DCIPricingResponse DCIPricing(DCIPricingRequest Request);

        /// <summary>
        /// DCXPricing and DCXPricing_ExternalProvider share both DCXPricingRequest and
        /// DCXPricingResponse; only the URI path decides which method runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetDCXPricing", BodyStyle = WebMessageBodyStyle.Bare)]
        DCXPricingResponse DCXPricing(DCXPricingRequest Request);
        /// <summary>
        /// Unlike the other DCX pricing routes, this one has its own request and response types, so
        /// its JSON shape is independent of DCXPricingRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetDCXPricing_FenicsAPI", BodyStyle = WebMessageBodyStyle.Bare)]
        BarrierResponse_FinicsAPI_obj GetDCXPricing_FenicsAPI(BarrierRequest_FenicsAPI Request);

        /// <summary>
        /// Same request and response types as GetDCXPricing, reached through a separate path.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetDCXPricing_ExternalProvider", BodyStyle = WebMessageBodyStyle.Bare)]
        DCXPricingResponse DCXPricing_ExternalProvider(DCXPricingRequest Request);


        /// <summary>
        /// Another DefaultRequest operation; the route GetProductType differs from the method name
        /// GetProductTypeDetails.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetProductType", BodyStyle = WebMessageBodyStyle.Bare)]
        ProductTypeResponse GetProductTypeDetails(DefaultRequest Request);

        /// <summary>
        /// Route GetQuoteValidityTime maps to GetQuoteValidityPeriod.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetQuoteValidityTime", BodyStyle = WebMessageBodyStyle.Bare)]
        QuoteValidityPeriodResponse GetQuoteValidityPeriod(QuoteValidityPeriodRequest Request);

        /// <summary>
        /// Exposed as GetSpotRate even though the method and its types are named for pair bid/ask
        /// rates.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetSpotRate", BodyStyle = WebMessageBodyStyle.Bare)]
        PairBidAskRateResponse GetPairBidAskRate(PairBidAskRateRequest Request);

        /// <summary>
        /// Route GetRMBookInfo maps to RMSelectedBookInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetRMBookInfo", BodyStyle = WebMessageBodyStyle.Bare)]
        RMSelectedBookInfoResponse RMSelectedBookInfo(RMSelectedBookInfoRequest Request);

        /// <summary>
        /// Reached at IsCustomerMapped; the method name CheckIsCustomerMapped is not part of the
        /// route.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "IsCustomerMapped", BodyStyle = WebMessageBodyStyle.Bare)]
        RMSelected_CheckIsCustomerMappedResponse CheckIsCustomerMapped(RMSelected_CheckIsCustomerMappedRequest Request);

        /// <summary>
        /// Template and method name match here, so ValidatePairOnlineOffline is both the path and
        /// the operation name.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidatePairOnlineOffline", BodyStyle = WebMessageBodyStyle.Bare)]
        ValidatePairOnlineOfflineResponse ValidatePairOnlineOffline(ValidatePairOnlineOfflineRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidateSystemState", BodyStyle = WebMessageBodyStyle.Bare)]
        ValidateSystemStateResponse ValidateSystemState(ValidateSystemStateRequest Request);

        /// <summary>
        /// Route GetPublishMatrixData maps to PublishMatrixData.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetPublishMatrixData", BodyStyle = WebMessageBodyStyle.Bare)]
        PublishMatrixResponse PublishMatrixData(PublishMatrixRequest Request);

        /// <summary>
        /// Route CalculateSwapPoints maps to SwapPointsCalculations.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "CalculateSwapPoints", BodyStyle = WebMessageBodyStyle.Bare)]
        SwapPointsCalculationsResponse SwapPointsCalculations(SwapPointsCalculationsRequest Request);

        /// <summary>
        /// The two strike calculations are separate routes with separate types:
        /// GetCalculatedStrikePoints reaches CalculateStrikePoints and GetCalculatedStrike reaches
        /// CalculateStrike, so the similar names must not be confused when editing templates.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetCalculatedStrikePoints", BodyStyle = WebMessageBodyStyle.Bare)]
        CalculateStrikePointsResponse CalculateStrikePoints(CalculateStrikePointsRequest Request);
        /// <summary>
        /// Template and method name are identical, including the underscore.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "Calculate_ProtectionStrike", BodyStyle = WebMessageBodyStyle.Bare)]
        Calculate_ProtectionStrikeResponse Calculate_ProtectionStrike(Calculate_ProtectionStrikeRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetCalculatedStrike", BodyStyle = WebMessageBodyStyle.Bare)]
        CalculateStrikeResponse CalculateStrike(CalculateStrikeRequest Request);

        /// <summary>
        /// Template and method name match.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "CalculateMarginPctFromMarginDepo", BodyStyle = WebMessageBodyStyle.Bare)]
        CalculateMarginPctFromMarginDepoResponse CalculateMarginPctFromMarginDepo(CalculateMarginPctFromMarginDepoRequest Request);

        /// <summary>
        /// Route ValidateInTheMoneyStrike maps to Validate_In_The_Money_Strike_Rate.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidateInTheMoneyStrike", BodyStyle = WebMessageBodyStyle.Bare)]
        Validate_In_The_Money_Strike_RateResponse Validate_In_The_Money_Strike_Rate(Validate_In_The_Money_Strike_RateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "CalcPremiumPct", BodyStyle = WebMessageBodyStyle.Bare)]
        CalcPremiumPctResponse CalcPremiumPct(CalcPremiumPctRequest Request);

        /// <summary>
        /// The GET prefix in the method name has no effect on the HTTP verb; with no Method set on
        /// WebInvoke this is still a POST at ValidateException.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidateException", BodyStyle = WebMessageBodyStyle.Bare)]
        ValidateExceptionResponse GETValidateException(ValidateExceptionRequest Request);


        /// <summary>
        /// Route CustomerGroupDetails maps to GetCustomerGroupDetails.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "CustomerGroupDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        CustomerGroupResponse GetCustomerGroupDetails(CustomerGroupRequest Request);

        /// <summary>
        /// This and the next nine operations all take TradesByDateRequest and return
        /// TradesByDateResponse, so the path alone selects which date the trades are filtered by.
        /// Each template must stay distinct, because WCF rejects two operations with equivalent
        /// templates for the same verb when the service starts.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTradesByTradeDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByTradeDate(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTradesByActionDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByActionDate(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTradesByExpiryDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByExpiryDate(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTradesByMaturityDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByMaturityDate(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTradesByStartDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByStartDate(TradesByDateRequest Request);

        /// <summary>
        /// The group-based variants reuse the same request and response types as the plain date
        /// queries above; only the GetGroupBased path prefix separates them.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetGroupBasedTradesByTradeDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByTradeDateGroupBased(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetGroupBasedTradesByActionDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByActionDateGroupBased(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetGroupBasedTradesByExpiryDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByExpiryDateGroupBased(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetGroupBasedTradesByMaturityDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByMaturityDateGroupBased(TradesByDateRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetGroupBasedTradesByStartDate", BodyStyle = WebMessageBodyStyle.Bare)]
        TradesByDateResponse GetTradesByStartDateGroupBased(TradesByDateRequest Request);

        /// <summary>
        /// Route GetBusinessDate takes its own BusinessDateRequest rather than a DefaultRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetBusinessDate", BodyStyle = WebMessageBodyStyle.Bare)]
        BusinessDateResponse GetBusinessDate(BusinessDateRequest Request);

        /// <summary>
        /// Route StatusUSDCADHandling maps to GetStatusUSDCADHandling.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "StatusUSDCADHandling", BodyStyle = WebMessageBodyStyle.Bare)]
        USDCADHandlingResponse GetStatusUSDCADHandling(USDCADHandlingRequest Request);

        /// <summary>
        /// The parameter is named oRequest, unlike the others, but with a bare body the parameter
        /// name is not used in the JSON, so this has no effect on callers.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetBarriersTypes", BodyStyle = WebMessageBodyStyle.Bare)]
        BarrierTypesResponse GetBarriersTypes(BarrierTypesRequest oRequest);

        /// <summary>
        /// As with GETValidateException, the name prefix does not make this an HTTP GET; the verb
        /// is POST.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidateSpreadYieldRatioLimit", BodyStyle = WebMessageBodyStyle.Bare)]
        SpreadYieldRatioLimitResponse GETValidateSpreadYieldRatioLimit(SpreadYieldRatioLimitRequest Request);

        /// <summary>
        /// Route ValidateCutOffTime maps to Validate_SameDay_DealTime_WithCutOffTime.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidateCutOffTime", BodyStyle = WebMessageBodyStyle.Bare)]
        SameDayDealCutOffTimeResponse Validate_SameDay_DealTime_WithCutOffTime(SameDayDealCutOffTimeRequest Request);

        /// <summary>
        /// The spot check and the strike check below are separate routes with separate request and
        /// response types.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidateSpotVsBarrier", BodyStyle = WebMessageBodyStyle.Bare)]
        CheckSpotBarrierResponse Check_Spot_vs_Barrier(CheckSpotBarrierRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ValidateStrikeVsBarrier", BodyStyle = WebMessageBodyStyle.Bare)]
        CheckStrikeBarrierResponse Check_Strike_vs_Barrier(CheckStrikeBarrierRequest Request);

        /// <summary>
        /// PersonalSettingRequest is the body for this operation, GetAllDefaultPersonalSettingsInfo
        /// and GetBookLoginOfPersonalSettings; this one and the book login route also share
        /// PersonalSettingResponse.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "DefaultPersonalSettings", BodyStyle = WebMessageBodyStyle.Bare)]
        PersonalSettingResponse GetDefaultPersonalSettings(PersonalSettingRequest Request);


        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "HolidayCheckDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        HolidayCheckResponse GetHolidayCheckDetails(HolidayCheckRequest Request);

        /// <summary>
        /// Distinct from ValidateException above: route ExceptionDetails uses ExceptionRequest and
        /// ExceptionResponse.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "ExceptionDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        ExceptionResponse GetExceptionDetails(ExceptionRequest Request);

        /// <summary>
        /// Route GetDRValueDays maps to GetDRTradableValueDaysList; the request is DR-specific but
        /// the response type is the general TradableValueDaysResponse.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetDRValueDays", BodyStyle = WebMessageBodyStyle.Bare)]
        TradableValueDaysResponse GetDRTradableValueDaysList(DRTradableValueDaysRequest Request);


        /// <summary>
        /// The LRC and NLRC routes share RelManagerRequest but return different response types.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "LRCRMDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        LRCBasedRelManagerResponse GetLRCRMDetails(RelManagerRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "NLRCRMDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        NLRCBasedRelManagerResponse GetNLRCRMDetails(RelManagerRequest Request);

        /// <summary>
        /// Same request as DefaultPersonalSettings but a different response type,
        /// AllDefaultPersonalSettingResponse.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "AllDefaultPersonalSettingsInfo", BodyStyle = WebMessageBodyStyle.Bare)]
        AllDefaultPersonalSettingResponse GetAllDefaultPersonalSettingsInfo(PersonalSettingRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetBookDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        BookResponse GetBookDetails(BookRequest Request);

        /// <summary>
        /// RMResponse is returned by this operation and by DealingRMDetails and
        /// DefaultBookAndRMByCustomerID, each with a different request type, so changing RMResponse
        /// affects all three routes.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "DealingRM", BodyStyle = WebMessageBodyStyle.Bare)]
        RMResponse GetDealingRM(RMRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "DealingRMDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        RMResponse GetDealingRMDetails(RMDetailsRequest Request);

        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "DefaultBookAndRMByCustomerID", BodyStyle = WebMessageBodyStyle.Bare)]
        RMResponse GetDefaultBookAndRMByCustomerID(CustomerIDRequest Request);

        /// <summary>
        /// Shares CustomerIDRequest with DefaultBookAndRMByCustomerID.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "CustomerProductSubscription", BodyStyle = WebMessageBodyStyle.Bare)]
        CustomerProductSubscriptionResponse GetCustomerProductSubscription(CustomerIDRequest Request);


        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "OptionCutDetails", BodyStyle = WebMessageBodyStyle.Bare)]
        OptionCutResponse GetOptionCutDetails(DefaultRequest Request);

        /// <summary>
        /// Route GetPersonalSettingBookInfo maps to GetBookLoginOfPersonalSettings.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetPersonalSettingBookInfo", BodyStyle = WebMessageBodyStyle.Bare)]
        PersonalSettingResponse GetBookLoginOfPersonalSettings(PersonalSettingRequest Request);

        /// <summary>
        /// Uses the same POST and bare JSON binding as the read-only operations; nothing in the
        /// contract marks it differently.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "DCISaveDeal", BodyStyle = WebMessageBodyStyle.Bare)]
        DCIDealSaveResponse DCISaveDeal(DCIDealSaveRequest Request);

        /// <summary>
        /// Route GetTradablePair maps to GetEntityTradablePair and takes a DefaultRequest.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetTradablePair", BodyStyle = WebMessageBodyStyle.Bare)]
        EntityTradablePairResponse GetEntityTradablePair(DefaultRequest Request);

        /// <summary>
        /// Route CalculateForwardRate maps to ForwardRateCalculations.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "CalculateForwardRate", BodyStyle = WebMessageBodyStyle.Bare)]
        ForwardRateCalculationsResponse ForwardRateCalculations(ForwardRatesFromYCRequest Request);


        /// <summary>
        /// Template and method name match.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetCurrencyAlias", BodyStyle = WebMessageBodyStyle.Bare)]
        CurrencyAliasResponse GetCurrencyAlias(CurrencyAliasRequest Request);


        /// <summary>
        /// Takes the same DCIPricingRequest as GetDCIPricing but returns a ModelPricingResponse, so
        /// one JSON request shape serves two routes with different results.
        /// </summary>
        [OperationContract]
        [WebInvoke(ResponseFormat = WebMessageFormat.Json, UriTemplate = "GetModelPricing", BodyStyle = WebMessageBodyStyle.Bare)]
        ModelPricingResponse Get_ModelPricing(DCIPricingRequest Request);
    }
}
