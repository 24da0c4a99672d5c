namespace PelroRio.Services.DCI.WR_MARKET {
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
        /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PELRORIO_WEBSRV_MarketDataSoap", Namespace="http://tempuri.org/")]
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetOtherInterestRatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_FX_BidAsk_RateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_CLSFUN_GetAllDatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsItGoodOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetPriceProvidersOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetPricerMetaDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Premium_OptionPricing_For_American_European_WindowOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Premium_For_Digital_EDT_NewOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Premium_For_Digital_EDNT_NewOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_CashOrNothing_DeltaOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GetEntity_Tradable_Pair_DepoCcyOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Entity_Settlement_Days_DetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Entity_Settlement_Days_Details_DCXOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStrikeAndVolOperationCompleted;
        
        private System.Threading.SendOrPostCallback get_Strike_For_Given_Yield_And_VolOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompoundedIROperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCompoundedIR_V2OperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2OperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Holiday_Check_DetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalculateDeltaFromVolOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMidRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMidRate_NonRoundedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVolUpdatedTimeStampOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSpecialSpreadDCD_StaffBasedOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSpecialSpreadDCD_StaffBased_V2OperationCompleted;
        
        private System.Threading.SendOrPostCallback Check_HolidayOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DCD_With_Principal_ProtectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Latest_Server_DateOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFDRateUpdatedTimeStampOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_FXRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalculateDeltaFromVol_V2OperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_AdvanceOptionCutOperationCompleted;

        private System.Threading.SendOrPostCallback DB_Get_Metal_CurrencyPair_DetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_Metal_CurrencyOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetAllAssetDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GetCrSettlementDaysMappedToBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExceptionsForProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetExceptionsDCDOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetMarketRates_FromVolQueryOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_TomOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CheckHolidayOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_SpotOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tom_To_SpotOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Check_Maturity_DateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Mat_To_FixingOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_YesterdayOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_FixingOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_Fixing_Using_CSVHolidayCcysOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Fixing_To_MaturityOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Spot_To_FwdOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Fixing_DaysOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Fixing_Mat_DaysOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Mat_DaysOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_SetFromDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Check_Fixing_Date_HolidayOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_Tom1OperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Calc_Tod_To_Yesterday1OperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Find_Next_Working_DayOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Find_Previous_Working_DayOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Check_Date_For_HolidayOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetInterestRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Ccy_Year_BasisOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Ccy_Amt_Decimal_PlacesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_initializeCurrency_Pair_DataOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DB_GetAllActiveFXCurrenciesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DB_GetAllActiveFXCurrencyPairsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Ccy_IntRate_Decimal_PlacesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Pair_Rate_Decimal_PlacesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Pair_Asset_OrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Pair_Point_ShiftOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Pair_Good_Order_LabelOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetReverseCurrencyOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetAlternateCcyOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetDepositCcyOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DB_GetAllActivePairsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DB_Get_Currency_InfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DB_GetBaseAndLocalCurrencyDefinitionDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CalcMktPremOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CalcEnhancedYieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CalcPremiumPctOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CalcAnnPremiumPctOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CalcPremiumPctfrYieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DepoToYieldOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_YieldToDepoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_SwapPointsToDepoOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_CalcForwardRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_PctAmountToPctDollarOperationCompleted;

        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_FillAmountControlOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Converted_AmountOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_ValidatePairOnlineOfflineOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_ValidateSystemStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetOtherInterestRates_byEntityOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_Get_Tier_Based_Board_RateOperationCompleted;

        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetEntityDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetAssetDetails_V2OperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetAssetDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetBusinessDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetCalculatedDatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetPairBidAskRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetPairMidRateOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetMaturityOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_DepoToSwapPointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetVolatilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetEnhancedYieldOperationCompleted;

        private System.Threading.SendOrPostCallback PELRORIO_CLSFUN_CalculateAmountsOperationCompleted;

        private System.Threading.SendOrPostCallback PELRORIO_CLSFUN_CalculateAmounts_AltCcyOperationCompleted;

        private System.Threading.SendOrPostCallback GetSpecialSpreadDCDOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;
        
                /// <remarks/>
        public PELRORIO_WEBSRV_MarketData() {
            this.Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_MARKET_PELRORIO_WEBSRV_MarketData;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetOtherInterestRatesCompletedEventHandler PELRORIO_WEBMTD_GetOtherInterestRatesCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_FX_BidAsk_RateCompletedEventHandler PELRORIO_WEBMTD_Get_FX_BidAsk_RateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorCompletedEventHandler PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorCompleted;
        
        /// <remarks/>
        public event PELRORIO_CLSFUN_GetAllDatesCompletedEventHandler PELRORIO_CLSFUN_GetAllDatesCompleted;
        
        /// <remarks/>
        public event IsItGoodOrderCompletedEventHandler IsItGoodOrderCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetPriceProvidersCompletedEventHandler PELRORIO_WEBMTD_GetPriceProvidersCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetPricerMetaDataCompletedEventHandler PELRORIO_WEBMTD_GetPricerMetaDataCompleted;
        
        /// <remarks/>
        public event Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordCompletedEventHandler Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordCompleted;
        
        /// <remarks/>
        public event Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseCompletedEventHandler Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseCompleted;
        
        /// <remarks/>
        public event Get_Premium_OptionPricing_For_American_European_WindowCompletedEventHandler Get_Premium_OptionPricing_For_American_European_WindowCompleted;
        
        /// <remarks/>
        public event Get_Premium_For_Digital_EDT_NewCompletedEventHandler Get_Premium_For_Digital_EDT_NewCompleted;
        
        /// <remarks/>
        public event Get_Premium_For_Digital_EDNT_NewCompletedEventHandler Get_Premium_For_Digital_EDNT_NewCompleted;
        
        /// <remarks/>
        public event Get_CashOrNothing_DeltaCompletedEventHandler Get_CashOrNothing_DeltaCompleted;
        
        /// <remarks/>
        public event DB_GetEntity_Tradable_Pair_DepoCcyCompletedEventHandler DB_GetEntity_Tradable_Pair_DepoCcyCompleted;
        
        /// <remarks/>
        public event Get_Entity_Settlement_Days_DetailsCompletedEventHandler Get_Entity_Settlement_Days_DetailsCompleted;
        
        /// <remarks/>
        public event Get_Entity_Settlement_Days_Details_DCXCompletedEventHandler Get_Entity_Settlement_Days_Details_DCXCompleted;
        
        /// <remarks/>
        public event GetStrikeAndVolCompletedEventHandler GetStrikeAndVolCompleted;
        
        /// <remarks/>
        public event get_Strike_For_Given_Yield_And_VolCompletedEventHandler get_Strike_For_Given_Yield_And_VolCompleted;
        
        /// <remarks/>
        public event GetCompoundedIRCompletedEventHandler GetCompoundedIRCompleted;
        
        /// <remarks/>
        public event GetCompoundedIR_V2CompletedEventHandler GetCompoundedIR_V2Completed;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedCompletedEventHandler PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2CompletedEventHandler PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2Completed;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Holiday_Check_DetailsCompletedEventHandler PELRORIO_WEBMTD_Get_Holiday_Check_DetailsCompleted;
        
        /// <remarks/>
        public event PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedCompletedEventHandler PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedCompleted;
        
        /// <remarks/>
        public event CalculateDeltaFromVolCompletedEventHandler CalculateDeltaFromVolCompleted;
        
        /// <remarks/>
        public event GetMidRateCompletedEventHandler GetMidRateCompleted;
        
        /// <remarks/>
        public event GetMidRate_NonRoundedCompletedEventHandler GetMidRate_NonRoundedCompleted;
        
        /// <remarks/>
        public event GetVolUpdatedTimeStampCompletedEventHandler GetVolUpdatedTimeStampCompleted;
        
        /// <remarks/>
        public event GetSpecialSpreadDCD_StaffBasedCompletedEventHandler GetSpecialSpreadDCD_StaffBasedCompleted;
        
        /// <remarks/>
        public event GetSpecialSpreadDCD_StaffBased_V2CompletedEventHandler GetSpecialSpreadDCD_StaffBased_V2Completed;
        
        /// <remarks/>
        public event Check_HolidayCompletedEventHandler Check_HolidayCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_DCD_With_Principal_ProtectionCompletedEventHandler PELRORIO_WEBMTD_DCD_With_Principal_ProtectionCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPCompletedEventHandler PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPCompleted;
        
        /// <remarks/>
        public event Get_Latest_Server_DateCompletedEventHandler Get_Latest_Server_DateCompleted;
        
        /// <remarks/>
        public event GetFDRateUpdatedTimeStampCompletedEventHandler GetFDRateUpdatedTimeStampCompleted;
        
        /// <remarks/>
        public event DB_Get_FXRateCompletedEventHandler DB_Get_FXRateCompleted;
        
        /// <remarks/>
        public event CalculateDeltaFromVol_V2CompletedEventHandler CalculateDeltaFromVol_V2Completed;
        
        /// <remarks/>
        public event Get_AdvanceOptionCutCompletedEventHandler Get_AdvanceOptionCutCompleted;

        /// <remarks/>
        public event DB_Get_Metal_CurrencyPair_DetailsCompletedEventHandler DB_Get_Metal_CurrencyPair_DetailsCompleted;
        
        /// <remarks/>
        public event DB_Get_Metal_CurrencyCompletedEventHandler DB_Get_Metal_CurrencyCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetAllAssetDetailsCompletedEventHandler PELRORIO_WEBMTD_GetAllAssetDetailsCompleted;
        
        /// <remarks/>
        public event DB_GetCrSettlementDaysMappedToBookCompletedEventHandler DB_GetCrSettlementDaysMappedToBookCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveCompletedEventHandler PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveCompleted;
        
        /// <remarks/>
        public event GetExceptionsForProductCompletedEventHandler GetExceptionsForProductCompleted;
        
        /// <remarks/>
        public event GetExceptionsDCDCompletedEventHandler GetExceptionsDCDCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetMarketRates_FromVolQueryCompletedEventHandler PELRORIO_WEBMTD_GetMarketRates_FromVolQueryCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateCompletedEventHandler PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_TomCompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_TomCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CheckHolidayCompletedEventHandler PELRORIO_WEBMTD_CheckHolidayCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_SpotCompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_SpotCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tom_To_SpotCompletedEventHandler PELRORIO_WEBMTD_Calc_Tom_To_SpotCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Check_Maturity_DateCompletedEventHandler PELRORIO_WEBMTD_Check_Maturity_DateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADCompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Mat_To_FixingCompletedEventHandler PELRORIO_WEBMTD_Calc_Mat_To_FixingCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateCompletedEventHandler PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_YesterdayCompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_YesterdayCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_FixingCompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_FixingCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_Fixing_Using_CSVHolidayCcysCompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_Fixing_Using_CSVHolidayCcysCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Fixing_To_MaturityCompletedEventHandler PELRORIO_WEBMTD_Calc_Fixing_To_MaturityCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Spot_To_FwdCompletedEventHandler PELRORIO_WEBMTD_Calc_Spot_To_FwdCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Fixing_DaysCompletedEventHandler PELRORIO_WEBMTD_Get_Fixing_DaysCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Fixing_Mat_DaysCompletedEventHandler PELRORIO_WEBMTD_Get_Fixing_Mat_DaysCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Mat_DaysCompletedEventHandler PELRORIO_WEBMTD_Get_Mat_DaysCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_SetFromDateCompletedEventHandler PELRORIO_WEBMTD_SetFromDateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Check_Fixing_Date_HolidayCompletedEventHandler PELRORIO_WEBMTD_Check_Fixing_Date_HolidayCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_Tom1CompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_Tom1Completed;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Calc_Tod_To_Yesterday1CompletedEventHandler PELRORIO_WEBMTD_Calc_Tod_To_Yesterday1Completed;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Find_Next_Working_DayCompletedEventHandler PELRORIO_WEBMTD_Find_Next_Working_DayCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Find_Previous_Working_DayCompletedEventHandler PELRORIO_WEBMTD_Find_Previous_Working_DayCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Check_Date_For_HolidayCompletedEventHandler PELRORIO_WEBMTD_Check_Date_For_HolidayCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetInterestRateCompletedEventHandler PELRORIO_WEBMTD_GetInterestRateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Ccy_Year_BasisCompletedEventHandler PELRORIO_WEBMTD_Get_Ccy_Year_BasisCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Ccy_Amt_Decimal_PlacesCompletedEventHandler PELRORIO_WEBMTD_Get_Ccy_Amt_Decimal_PlacesCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_initializeCurrency_Pair_DataCompletedEventHandler PELRORIO_WEBMTD_initializeCurrency_Pair_DataCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_DB_GetAllActiveFXCurrenciesCompletedEventHandler PELRORIO_WEBMTD_DB_GetAllActiveFXCurrenciesCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_DB_GetAllActiveFXCurrencyPairsCompletedEventHandler PELRORIO_WEBMTD_DB_GetAllActiveFXCurrencyPairsCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Ccy_IntRate_Decimal_PlacesCompletedEventHandler PELRORIO_WEBMTD_Get_Ccy_IntRate_Decimal_PlacesCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Pair_Rate_Decimal_PlacesCompletedEventHandler PELRORIO_WEBMTD_Get_Pair_Rate_Decimal_PlacesCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Pair_Asset_OrderCompletedEventHandler PELRORIO_WEBMTD_Get_Pair_Asset_OrderCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Pair_Point_ShiftCompletedEventHandler PELRORIO_WEBMTD_Get_Pair_Point_ShiftCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Pair_Good_Order_LabelCompletedEventHandler PELRORIO_WEBMTD_Get_Pair_Good_Order_LabelCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetReverseCurrencyCompletedEventHandler PELRORIO_WEBMTD_GetReverseCurrencyCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetAlternateCcyCompletedEventHandler PELRORIO_WEBMTD_GetAlternateCcyCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetDepositCcyCompletedEventHandler PELRORIO_WEBMTD_GetDepositCcyCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_DB_GetAllActivePairsCompletedEventHandler PELRORIO_WEBMTD_DB_GetAllActivePairsCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_DB_Get_Currency_InfoCompletedEventHandler PELRORIO_WEBMTD_DB_Get_Currency_InfoCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_DB_GetBaseAndLocalCurrencyDefinitionDetailsCompletedEventHandler PELRORIO_WEBMTD_DB_GetBaseAndLocalCurrencyDefinitionDetailsCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CalcMktPremCompletedEventHandler PELRORIO_WEBMTD_CalcMktPremCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CalcEnhancedYieldCompletedEventHandler PELRORIO_WEBMTD_CalcEnhancedYieldCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CalcPremiumPctCompletedEventHandler PELRORIO_WEBMTD_CalcPremiumPctCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CalcAnnPremiumPctCompletedEventHandler PELRORIO_WEBMTD_CalcAnnPremiumPctCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldCompletedEventHandler PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CalcPremiumPctfrYieldCompletedEventHandler PELRORIO_WEBMTD_CalcPremiumPctfrYieldCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_DepoToYieldCompletedEventHandler PELRORIO_WEBMTD_DepoToYieldCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_YieldToDepoCompletedEventHandler PELRORIO_WEBMTD_YieldToDepoCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_SwapPointsToDepoCompletedEventHandler PELRORIO_WEBMTD_SwapPointsToDepoCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_CalcForwardRateCompletedEventHandler PELRORIO_WEBMTD_CalcForwardRateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_PctAmountToPctDollarCompletedEventHandler PELRORIO_WEBMTD_PctAmountToPctDollarCompleted;

        /// <remarks/>
        public event PELRORIO_WEBMTD_FillAmountControlCompletedEventHandler PELRORIO_WEBMTD_FillAmountControlCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Converted_AmountCompletedEventHandler PELRORIO_WEBMTD_Get_Converted_AmountCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_ValidatePairOnlineOfflineCompletedEventHandler PELRORIO_WEBMTD_ValidatePairOnlineOfflineCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_ValidateSystemStateCompletedEventHandler PELRORIO_WEBMTD_ValidateSystemStateCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_GetOtherInterestRates_byEntityCompletedEventHandler PELRORIO_WEBMTD_GetOtherInterestRates_byEntityCompleted;
        
        /// <remarks/>
        public event PELRORIO_WEBMTD_Get_Tier_Based_Board_RateCompletedEventHandler PELRORIO_WEBMTD_Get_Tier_Based_Board_RateCompleted;
    }
}
