namespace DorsaZa.DCIService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FinIQDCIApiServicesClient : System.ServiceModel.ClientBase<DorsaZa.DCIService.IFinIQDCIApiServices>, DorsaZa.DCIService.IFinIQDCIApiServices {
        public DorsaZa.DCIService.TenorResponse GetTenorList(DorsaZa.DCIService.TenorRequest Request) {
            return base.Channel.GetTenorList(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TenorResponse> GetTenorListAsync(DorsaZa.DCIService.TenorRequest Request) {
            return base.Channel.GetTenorListAsync(Request);
        }
        public DorsaZa.DCIService.EntityResponse GetEntityDetails(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetEntityDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.EntityResponse> GetEntityDetailsAsync(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetEntityDetailsAsync(Request);
        }
        public DorsaZa.DCIService.RatesetResponse GetRatesetDetails(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetRatesetDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.RatesetResponse> GetRatesetDetailsAsync(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetRatesetDetailsAsync(Request);
        }
        public DorsaZa.DCIService.DateCalculationResponse GetCalculatedDates_MetaData_Based_V2(DorsaZa.DCIService.DateCalculationRequest Request) {
            return base.Channel.GetCalculatedDates_MetaData_Based_V2(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.DateCalculationResponse> GetCalculatedDates_MetaData_Based_V2Async(DorsaZa.DCIService.DateCalculationRequest Request) {
            return base.Channel.GetCalculatedDates_MetaData_Based_V2Async(Request);
        }
        public DorsaZa.DCIService.CurrencyResponse GetDepoCurrencyDetails(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetDepoCurrencyDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CurrencyResponse> GetDepoCurrencyDetailsAsync(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetDepoCurrencyDetailsAsync(Request);
        }
        public DorsaZa.DCIService.CurrencyPairResponse GetAlternateCurrencyDetails(DorsaZa.DCIService.CurrencyRequest Request) {
            return base.Channel.GetAlternateCurrencyDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CurrencyPairResponse> GetAlternateCurrencyDetailsAsync(DorsaZa.DCIService.CurrencyRequest Request) {
            return base.Channel.GetAlternateCurrencyDetailsAsync(Request);
        }
        public DorsaZa.DCIService.DCIPricingResponse DCIPricing(DorsaZa.DCIService.DCIPricingRequest Request) {
            return base.Channel.DCIPricing(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.DCIPricingResponse> DCIPricingAsync(DorsaZa.DCIService.DCIPricingRequest Request) {
            return base.Channel.DCIPricingAsync(Request);
        }
        public DorsaZa.DCIService.DCXPricingResponse DCXPricing(DorsaZa.DCIService.DCXPricingRequest Request) {
            return base.Channel.DCXPricing(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.DCXPricingResponse> DCXPricingAsync(DorsaZa.DCIService.DCXPricingRequest Request) {
            return base.Channel.DCXPricingAsync(Request);
        }
        public DorsaZa.DCIService.BarrierResponse_FinicsAPI_obj GetDCXPricing_FenicsAPI(DorsaZa.DCIService.BarrierRequest_FenicsAPI Request) {
            return base.Channel.GetDCXPricing_FenicsAPI(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.BarrierResponse_FinicsAPI_obj> GetDCXPricing_FenicsAPIAsync(DorsaZa.DCIService.BarrierRequest_FenicsAPI Request) {
            return base.Channel.GetDCXPricing_FenicsAPIAsync(Request);
        }
        public DorsaZa.DCIService.DCXPricingResponse DCXPricing_ExternalProvider(DorsaZa.DCIService.DCXPricingRequest Request) {
            return base.Channel.DCXPricing_ExternalProvider(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.DCXPricingResponse> DCXPricing_ExternalProviderAsync(DorsaZa.DCIService.DCXPricingRequest Request) {
            return base.Channel.DCXPricing_ExternalProviderAsync(Request);
        }
        public DorsaZa.DCIService.ProductTypeResponse GetProductTypeDetails(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetProductTypeDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.ProductTypeResponse> GetProductTypeDetailsAsync(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetProductTypeDetailsAsync(Request);
        }
        public DorsaZa.DCIService.QuoteValidityPeriodResponse GetQuoteValidityPeriod(DorsaZa.DCIService.QuoteValidityPeriodRequest Request) {
            return base.Channel.GetQuoteValidityPeriod(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.QuoteValidityPeriodResponse> GetQuoteValidityPeriodAsync(DorsaZa.DCIService.QuoteValidityPeriodRequest Request) {
            return base.Channel.GetQuoteValidityPeriodAsync(Request);
        }
        public DorsaZa.DCIService.PairBidAskRateResponse GetPairBidAskRate(DorsaZa.DCIService.PairBidAskRateRequest Request) {
            return base.Channel.GetPairBidAskRate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.PairBidAskRateResponse> GetPairBidAskRateAsync(DorsaZa.DCIService.PairBidAskRateRequest Request) {
            return base.Channel.GetPairBidAskRateAsync(Request);
        }
        public DorsaZa.DCIService.RMSelectedBookInfoResponse RMSelectedBookInfo(DorsaZa.DCIService.RMSelectedBookInfoRequest Request) {
            return base.Channel.RMSelectedBookInfo(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.RMSelectedBookInfoResponse> RMSelectedBookInfoAsync(DorsaZa.DCIService.RMSelectedBookInfoRequest Request) {
            return base.Channel.RMSelectedBookInfoAsync(Request);
        }
        public DorsaZa.DCIService.RMSelected_CheckIsCustomerMappedResponse CheckIsCustomerMapped(DorsaZa.DCIService.RMSelected_CheckIsCustomerMappedRequest Request) {
            return base.Channel.CheckIsCustomerMapped(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.RMSelected_CheckIsCustomerMappedResponse> CheckIsCustomerMappedAsync(DorsaZa.DCIService.RMSelected_CheckIsCustomerMappedRequest Request) {
            return base.Channel.CheckIsCustomerMappedAsync(Request);
        }
        public DorsaZa.DCIService.ValidatePairOnlineOfflineResponse ValidatePairOnlineOffline(DorsaZa.DCIService.ValidatePairOnlineOfflineRequest Request) {
            return base.Channel.ValidatePairOnlineOffline(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.ValidatePairOnlineOfflineResponse> ValidatePairOnlineOfflineAsync(DorsaZa.DCIService.ValidatePairOnlineOfflineRequest Request) {
            return base.Channel.ValidatePairOnlineOfflineAsync(Request);
        }
        public DorsaZa.DCIService.ValidateSystemStateResponse ValidateSystemState(DorsaZa.DCIService.ValidateSystemStateRequest Request) {
            return base.Channel.ValidateSystemState(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.ValidateSystemStateResponse> ValidateSystemStateAsync(DorsaZa.DCIService.ValidateSystemStateRequest Request) {
            return base.Channel.ValidateSystemStateAsync(Request);
        }
        public DorsaZa.DCIService.PublishMatrixResponse PublishMatrixData(DorsaZa.DCIService.PublishMatrixRequest Request) {
            return base.Channel.PublishMatrixData(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.PublishMatrixResponse> PublishMatrixDataAsync(DorsaZa.DCIService.PublishMatrixRequest Request) {
            return base.Channel.PublishMatrixDataAsync(Request);
        }
        public DorsaZa.DCIService.SwapPointsCalculationsResponse SwapPointsCalculations(DorsaZa.DCIService.SwapPointsCalculationsRequest Request) {
            return base.Channel.SwapPointsCalculations(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.SwapPointsCalculationsResponse> SwapPointsCalculationsAsync(DorsaZa.DCIService.SwapPointsCalculationsRequest Request) {
            return base.Channel.SwapPointsCalculationsAsync(Request);
        }
        public DorsaZa.DCIService.CalculateStrikePointsResponse CalculateStrikePoints(DorsaZa.DCIService.CalculateStrikePointsRequest Request) {
            return base.Channel.CalculateStrikePoints(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CalculateStrikePointsResponse> CalculateStrikePointsAsync(DorsaZa.DCIService.CalculateStrikePointsRequest Request) {
            return base.Channel.CalculateStrikePointsAsync(Request);
        }
        public DorsaZa.DCIService.Calculate_ProtectionStrikeResponse Calculate_ProtectionStrike(DorsaZa.DCIService.Calculate_ProtectionStrikeRequest Request) {
            return base.Channel.Calculate_ProtectionStrike(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.Calculate_ProtectionStrikeResponse> Calculate_ProtectionStrikeAsync(DorsaZa.DCIService.Calculate_ProtectionStrikeRequest Request) {
            return base.Channel.Calculate_ProtectionStrikeAsync(Request);
        }
        public DorsaZa.DCIService.CalculateStrikeResponse CalculateStrike(DorsaZa.DCIService.CalculateStrikeRequest Request) {
            return base.Channel.CalculateStrike(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CalculateStrikeResponse> CalculateStrikeAsync(DorsaZa.DCIService.CalculateStrikeRequest Request) {
            return base.Channel.CalculateStrikeAsync(Request);
        }
        public DorsaZa.DCIService.CalculateMarginPctFromMarginDepoResponse CalculateMarginPctFromMarginDepo(DorsaZa.DCIService.CalculateMarginPctFromMarginDepoRequest Request) {
            return base.Channel.CalculateMarginPctFromMarginDepo(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CalculateMarginPctFromMarginDepoResponse> CalculateMarginPctFromMarginDepoAsync(DorsaZa.DCIService.CalculateMarginPctFromMarginDepoRequest Request) {
            return base.Channel.CalculateMarginPctFromMarginDepoAsync(Request);
        }
        public DorsaZa.DCIService.Validate_In_The_Money_Strike_RateResponse Validate_In_The_Money_Strike_Rate(DorsaZa.DCIService.Validate_In_The_Money_Strike_RateRequest Request) {
            return base.Channel.Validate_In_The_Money_Strike_Rate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.Validate_In_The_Money_Strike_RateResponse> Validate_In_The_Money_Strike_RateAsync(DorsaZa.DCIService.Validate_In_The_Money_Strike_RateRequest Request) {
            return base.Channel.Validate_In_The_Money_Strike_RateAsync(Request);
        }
        public DorsaZa.DCIService.CalcPremiumPctResponse CalcPremiumPct(DorsaZa.DCIService.CalcPremiumPctRequest Request) {
            return base.Channel.CalcPremiumPct(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CalcPremiumPctResponse> CalcPremiumPctAsync(DorsaZa.DCIService.CalcPremiumPctRequest Request) {
            return base.Channel.CalcPremiumPctAsync(Request);
        }
        public DorsaZa.DCIService.ValidateExceptionResponse GETValidateException(DorsaZa.DCIService.ValidateExceptionRequest Request) {
            return base.Channel.GETValidateException(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.ValidateExceptionResponse> GETValidateExceptionAsync(DorsaZa.DCIService.ValidateExceptionRequest Request) {
            return base.Channel.GETValidateExceptionAsync(Request);
        }
        public DorsaZa.DCIService.CustomerGroupResponse GetCustomerGroupDetails(DorsaZa.DCIService.CustomerGroupRequest Request) {
            return base.Channel.GetCustomerGroupDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CustomerGroupResponse> GetCustomerGroupDetailsAsync(DorsaZa.DCIService.CustomerGroupRequest Request) {
            return base.Channel.GetCustomerGroupDetailsAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByTradeDate(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByTradeDate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByTradeDateAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByTradeDateAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByActionDate(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByActionDate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByActionDateAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByActionDateAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByExpiryDate(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByExpiryDate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByExpiryDateAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByExpiryDateAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByMaturityDate(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByMaturityDate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByMaturityDateAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByMaturityDateAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByStartDate(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByStartDate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByStartDateAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByStartDateAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByTradeDateGroupBased(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByTradeDateGroupBased(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByTradeDateGroupBasedAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByTradeDateGroupBasedAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByActionDateGroupBased(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByActionDateGroupBased(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByActionDateGroupBasedAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByActionDateGroupBasedAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByExpiryDateGroupBased(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByExpiryDateGroupBased(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByExpiryDateGroupBasedAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByExpiryDateGroupBasedAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByMaturityDateGroupBased(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByMaturityDateGroupBased(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByMaturityDateGroupBasedAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByMaturityDateGroupBasedAsync(Request);
        }
        public DorsaZa.DCIService.TradesByDateResponse GetTradesByStartDateGroupBased(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByStartDateGroupBased(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradesByDateResponse> GetTradesByStartDateGroupBasedAsync(DorsaZa.DCIService.TradesByDateRequest Request) {
            return base.Channel.GetTradesByStartDateGroupBasedAsync(Request);
        }
        public DorsaZa.DCIService.BusinessDateResponse GetBusinessDate(DorsaZa.DCIService.BusinessDateRequest Request) {
            return base.Channel.GetBusinessDate(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.BusinessDateResponse> GetBusinessDateAsync(DorsaZa.DCIService.BusinessDateRequest Request) {
            return base.Channel.GetBusinessDateAsync(Request);
        }
        public DorsaZa.DCIService.USDCADHandlingResponse GetStatusUSDCADHandling(DorsaZa.DCIService.USDCADHandlingRequest Request) {
            return base.Channel.GetStatusUSDCADHandling(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.USDCADHandlingResponse> GetStatusUSDCADHandlingAsync(DorsaZa.DCIService.USDCADHandlingRequest Request) {
            return base.Channel.GetStatusUSDCADHandlingAsync(Request);
        }
        public DorsaZa.DCIService.BarrierTypesResponse GetBarriersTypes(DorsaZa.DCIService.BarrierTypesRequest oRequest) {
            return base.Channel.GetBarriersTypes(oRequest);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.BarrierTypesResponse> GetBarriersTypesAsync(DorsaZa.DCIService.BarrierTypesRequest oRequest) {
            return base.Channel.GetBarriersTypesAsync(oRequest);
        }
        public DorsaZa.DCIService.SpreadYieldRatioLimitResponse GETValidateSpreadYieldRatioLimit(DorsaZa.DCIService.SpreadYieldRatioLimitRequest Request) {
            return base.Channel.GETValidateSpreadYieldRatioLimit(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.SpreadYieldRatioLimitResponse> GETValidateSpreadYieldRatioLimitAsync(DorsaZa.DCIService.SpreadYieldRatioLimitRequest Request) {
            return base.Channel.GETValidateSpreadYieldRatioLimitAsync(Request);
        }
        public DorsaZa.DCIService.SameDayDealCutOffTimeResponse Validate_SameDay_DealTime_WithCutOffTime(DorsaZa.DCIService.SameDayDealCutOffTimeRequest Request) {
            return base.Channel.Validate_SameDay_DealTime_WithCutOffTime(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.SameDayDealCutOffTimeResponse> Validate_SameDay_DealTime_WithCutOffTimeAsync(DorsaZa.DCIService.SameDayDealCutOffTimeRequest Request) {
            return base.Channel.Validate_SameDay_DealTime_WithCutOffTimeAsync(Request);
        }
        public DorsaZa.DCIService.CheckSpotBarrierResponse Check_Spot_vs_Barrier(DorsaZa.DCIService.CheckSpotBarrierRequest Request) {
            return base.Channel.Check_Spot_vs_Barrier(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CheckSpotBarrierResponse> Check_Spot_vs_BarrierAsync(DorsaZa.DCIService.CheckSpotBarrierRequest Request) {
            return base.Channel.Check_Spot_vs_BarrierAsync(Request);
        }
        public DorsaZa.DCIService.CheckStrikeBarrierResponse Check_Strike_vs_Barrier(DorsaZa.DCIService.CheckStrikeBarrierRequest Request) {
            return base.Channel.Check_Strike_vs_Barrier(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CheckStrikeBarrierResponse> Check_Strike_vs_BarrierAsync(DorsaZa.DCIService.CheckStrikeBarrierRequest Request) {
            return base.Channel.Check_Strike_vs_BarrierAsync(Request);
        }
        public DorsaZa.DCIService.PersonalSettingResponse GetDefaultPersonalSettings(DorsaZa.DCIService.PersonalSettingRequest Request) {
            return base.Channel.GetDefaultPersonalSettings(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.PersonalSettingResponse> GetDefaultPersonalSettingsAsync(DorsaZa.DCIService.PersonalSettingRequest Request) {
            return base.Channel.GetDefaultPersonalSettingsAsync(Request);
        }
        public DorsaZa.DCIService.HolidayCheckResponse GetHolidayCheckDetails(DorsaZa.DCIService.HolidayCheckRequest Request) {
            return base.Channel.GetHolidayCheckDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.HolidayCheckResponse> GetHolidayCheckDetailsAsync(DorsaZa.DCIService.HolidayCheckRequest Request) {
            return base.Channel.GetHolidayCheckDetailsAsync(Request);
        }
        public DorsaZa.DCIService.ExceptionResponse GetExceptionDetails(DorsaZa.DCIService.ExceptionRequest Request) {
            return base.Channel.GetExceptionDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.ExceptionResponse> GetExceptionDetailsAsync(DorsaZa.DCIService.ExceptionRequest Request) {
            return base.Channel.GetExceptionDetailsAsync(Request);
        }
        public DorsaZa.DCIService.TradableValueDaysResponse GetDRTradableValueDaysList(DorsaZa.DCIService.DRTradableValueDaysRequest Request) {
            return base.Channel.GetDRTradableValueDaysList(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.TradableValueDaysResponse> GetDRTradableValueDaysListAsync(DorsaZa.DCIService.DRTradableValueDaysRequest Request) {
            return base.Channel.GetDRTradableValueDaysListAsync(Request);
        }
        public DorsaZa.DCIService.LRCBasedRelManagerResponse GetLRCRMDetails(DorsaZa.DCIService.RelManagerRequest Request) {
            return base.Channel.GetLRCRMDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.LRCBasedRelManagerResponse> GetLRCRMDetailsAsync(DorsaZa.DCIService.RelManagerRequest Request) {
            return base.Channel.GetLRCRMDetailsAsync(Request);
        }
        public DorsaZa.DCIService.NLRCBasedRelManagerResponse GetNLRCRMDetails(DorsaZa.DCIService.RelManagerRequest Request) {
            return base.Channel.GetNLRCRMDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.NLRCBasedRelManagerResponse> GetNLRCRMDetailsAsync(DorsaZa.DCIService.RelManagerRequest Request) {
            return base.Channel.GetNLRCRMDetailsAsync(Request);
        }
        public DorsaZa.DCIService.AllDefaultPersonalSettingResponse GetAllDefaultPersonalSettingsInfo(DorsaZa.DCIService.PersonalSettingRequest Request) {
            return base.Channel.GetAllDefaultPersonalSettingsInfo(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.AllDefaultPersonalSettingResponse> GetAllDefaultPersonalSettingsInfoAsync(DorsaZa.DCIService.PersonalSettingRequest Request) {
            return base.Channel.GetAllDefaultPersonalSettingsInfoAsync(Request);
        }
        public DorsaZa.DCIService.BookResponse GetBookDetails(DorsaZa.DCIService.BookRequest Request) {
            return base.Channel.GetBookDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.BookResponse> GetBookDetailsAsync(DorsaZa.DCIService.BookRequest Request) {
            return base.Channel.GetBookDetailsAsync(Request);
        }
        public DorsaZa.DCIService.RMResponse GetDealingRM(DorsaZa.DCIService.RMRequest Request) {
            return base.Channel.GetDealingRM(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.RMResponse> GetDealingRMAsync(DorsaZa.DCIService.RMRequest Request) {
            return base.Channel.GetDealingRMAsync(Request);
        }
        public DorsaZa.DCIService.RMResponse GetDealingRMDetails(DorsaZa.DCIService.RMDetailsRequest Request) {
            return base.Channel.GetDealingRMDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.RMResponse> GetDealingRMDetailsAsync(DorsaZa.DCIService.RMDetailsRequest Request) {
            return base.Channel.GetDealingRMDetailsAsync(Request);
        }
        public DorsaZa.DCIService.RMResponse GetDefaultBookAndRMByCustomerID(DorsaZa.DCIService.CustomerIDRequest Request) {
            return base.Channel.GetDefaultBookAndRMByCustomerID(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.RMResponse> GetDefaultBookAndRMByCustomerIDAsync(DorsaZa.DCIService.CustomerIDRequest Request) {
            return base.Channel.GetDefaultBookAndRMByCustomerIDAsync(Request);
        }
        public DorsaZa.DCIService.CustomerProductSubscriptionResponse GetCustomerProductSubscription(DorsaZa.DCIService.CustomerIDRequest Request) {
            return base.Channel.GetCustomerProductSubscription(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CustomerProductSubscriptionResponse> GetCustomerProductSubscriptionAsync(DorsaZa.DCIService.CustomerIDRequest Request) {
            return base.Channel.GetCustomerProductSubscriptionAsync(Request);
        }
        public DorsaZa.DCIService.OptionCutResponse GetOptionCutDetails(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetOptionCutDetails(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.OptionCutResponse> GetOptionCutDetailsAsync(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetOptionCutDetailsAsync(Request);
        }
        public DorsaZa.DCIService.PersonalSettingResponse GetBookLoginOfPersonalSettings(DorsaZa.DCIService.PersonalSettingRequest Request) {
            return base.Channel.GetBookLoginOfPersonalSettings(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.PersonalSettingResponse> GetBookLoginOfPersonalSettingsAsync(DorsaZa.DCIService.PersonalSettingRequest Request) {
            return base.Channel.GetBookLoginOfPersonalSettingsAsync(Request);
        }
        public DorsaZa.DCIService.DCIDealSaveResponse DCISaveDeal(DorsaZa.DCIService.DCIDealSaveRequest Request) {
            return base.Channel.DCISaveDeal(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.DCIDealSaveResponse> DCISaveDealAsync(DorsaZa.DCIService.DCIDealSaveRequest Request) {
            return base.Channel.DCISaveDealAsync(Request);
        }
        public DorsaZa.DCIService.EntityTradablePairResponse GetEntityTradablePair(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetEntityTradablePair(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.EntityTradablePairResponse> GetEntityTradablePairAsync(DorsaZa.DCIService.DefaultRequest Request) {
            return base.Channel.GetEntityTradablePairAsync(Request);
        }
        public DorsaZa.DCIService.ForwardRateCalculationsResponse ForwardRateCalculations(DorsaZa.DCIService.ForwardRatesFromYCRequest Request) {
            return base.Channel.ForwardRateCalculations(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.ForwardRateCalculationsResponse> ForwardRateCalculationsAsync(DorsaZa.DCIService.ForwardRatesFromYCRequest Request) {
            return base.Channel.ForwardRateCalculationsAsync(Request);
        }
        public DorsaZa.DCIService.CurrencyAliasResponse GetCurrencyAlias(DorsaZa.DCIService.CurrencyAliasRequest Request) {
            return base.Channel.GetCurrencyAlias(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.CurrencyAliasResponse> GetCurrencyAliasAsync(DorsaZa.DCIService.CurrencyAliasRequest Request) {
            return base.Channel.GetCurrencyAliasAsync(Request);
        }
        public DorsaZa.DCIService.ModelPricingResponse Get_ModelPricing(DorsaZa.DCIService.DCIPricingRequest Request) {
            return base.Channel.Get_ModelPricing(Request);
        }
        public System.Threading.Tasks.Task<DorsaZa.DCIService.ModelPricingResponse> Get_ModelPricingAsync(DorsaZa.DCIService.DCIPricingRequest Request) {
            return base.Channel.Get_ModelPricingAsync(Request);
        }
    }
}
namespace DorsaZa.DCI_PelroRioMathService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IR_Compounding_YearBasisRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class IR_Compounding_YearBasisRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public double T_day;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public double IR_Annualized;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double YearBasis;
        
        public IR_Compounding_YearBasisRequest() {
        }
        
        public IR_Compounding_YearBasisRequest(double T_day, double IR_Annualized, double YearBasis) {
            this.T_day = T_day;
            this.IR_Annualized = IR_Annualized;
            this.YearBasis = YearBasis;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="IR_Compounding_365BasisRequest", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class IR_Compounding_365BasisRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public double T_day;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public double IR_Annualized;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double YearBasis;
        
        public IR_Compounding_365BasisRequest() {
        }
        
        public IR_Compounding_365BasisRequest(double T_day, double IR_Annualized, double YearBasis) {
            this.T_day = T_day;
            this.IR_Annualized = IR_Annualized;
            this.YearBasis = YearBasis;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Backsolve_Strike_Using_Iterations_Response", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class Backsolve_Strike_Using_Iterations_Response {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public double Strike;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public double Volatility;
        
        public Backsolve_Strike_Using_Iterations_Response() {
        }
        
        public Backsolve_Strike_Using_Iterations_Response(bool RequestStatus, double Strike, double Volatility) {
            this.RequestStatus = RequestStatus;
            this.Strike = Strike;
            this.Volatility = Volatility;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HestonPricingResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class HestonPricingResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string HestonPrice;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag;
        
        public HestonPricingResponse() {
        }
        
        public HestonPricingResponse(string HestonPrice, bool RequestStatus, DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag) {
            this.HestonPrice = HestonPrice;
            this.RequestStatus = RequestStatus;
            this.ResponseFlag = ResponseFlag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="BackSolveHestonPricingResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class BackSolveHestonPricingResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string BackSolveValue;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag;
        
        public BackSolveHestonPricingResponse() {
        }
        
        public BackSolveHestonPricingResponse(string BackSolveValue, bool RequestStatus, DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag) {
            this.BackSolveValue = BackSolveValue;
            this.RequestStatus = RequestStatus;
            this.ResponseFlag = ResponseFlag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HestonDECalibritionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class HestonDECalibritionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string DECalibratedParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag;
        
        public HestonDECalibritionResponse() {
        }
        
        public HestonDECalibritionResponse(string DECalibratedParams, bool RequestStatus, DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag) {
            this.DECalibratedParams = DECalibratedParams;
            this.RequestStatus = RequestStatus;
            this.ResponseFlag = ResponseFlag;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HestonCuiCalibritionResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class HestonCuiCalibritionResponse {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public string CuiCalibratedParams;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool RequestStatus;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag;
        
        public HestonCuiCalibritionResponse() {
        }
        
        public HestonCuiCalibritionResponse(string CuiCalibratedParams, bool RequestStatus, DorsaZa.DCI_PelroRioMathService.ProcessStatus ResponseFlag) {
            this.CuiCalibratedParams = CuiCalibratedParams;
            this.RequestStatus = RequestStatus;
            this.ResponseFlag = ResponseFlag;
        }
    }
}
