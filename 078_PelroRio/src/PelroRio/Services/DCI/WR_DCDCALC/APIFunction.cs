#pragma warning disable 1591

namespace PelroRio.Services.DCI.WR_DCDCALC {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="APIFunctionSoap", Namespace="http://tempuri.org/")]
    public class APIFunction : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetVolOperationCompleted;
        
        private System.Threading.SendOrPostCallback DCIPricingOperationCompleted;
        
        private System.Threading.SendOrPostCallback SwapPointsCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ForwardRateCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalculateStrikePointsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Calculate_ProtectionStrikeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalculateStrikeOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalculateMarginPctFromMarginDepoOperationCompleted;
        
        private System.Threading.SendOrPostCallback Validate_In_The_Money_Strike_RateOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalcPremiumPctOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalcPremiumPct1OperationCompleted;
        
        private System.Threading.SendOrPostCallback Save_PriceLog_From_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback Save_QuoteRequest_From_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback Save_QuoteRequest_From_Wrapper1OperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetAssetDetails_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_ProductType_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQuoteValidityPeriodDCD_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetPairBidAskRate_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateExceptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_RMLog_Data_For_APIOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_Get_Entity_DetailsWrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback Validate_SameDay_DealTime_WithCutOffTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Check_Spot_vs_BarrierOperationCompleted;
        
        private System.Threading.SendOrPostCallback Check_Strike_vs_BarrierOperationCompleted;
        
        private System.Threading.SendOrPostCallback DB_GET_Validate_SpreadYield_RatioLimitOperationCompleted;
        
        private System.Threading.SendOrPostCallback USDCADHandlingStatusOperationCompleted;

        private System.Threading.SendOrPostCallback Save_DealOperationCompleted;

        private System.Threading.SendOrPostCallback PELRORIO_EntityTradablePairDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_Book_Details_Of_RM_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback PELRORIO_WEBMTD_GetBusinessDate_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback BarrierYieldCalculationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback BarrierYieldCalculations_ExternalProviderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRatesetDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDRTradableValueDaysList_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCRTradableValueDaysList_WrapperOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetYCInterpolationValuesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCurrencyAliasOperationCompleted;
        
        private System.Threading.SendOrPostCallback Get_ModelPricingOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public APIFunction() {
            this.Url = global::PelroRio.Services.DCI.Properties.Settings.Default.PelroRio_Services_DCI_WR_DCDCALC_APIFunction;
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
        
        public event GetVolCompletedEventHandler GetVolCompleted;
        
        public event DCIPricingCompletedEventHandler DCIPricingCompleted;
        
        public event SwapPointsCalculationsCompletedEventHandler SwapPointsCalculationsCompleted;
        
        public event ForwardRateCalculationsCompletedEventHandler ForwardRateCalculationsCompleted;
        
        public event CalculateStrikePointsCompletedEventHandler CalculateStrikePointsCompleted;
        
        public event Calculate_ProtectionStrikeCompletedEventHandler Calculate_ProtectionStrikeCompleted;
        
        public event CalculateStrikeCompletedEventHandler CalculateStrikeCompleted;
        
        public event CalculateMarginPctFromMarginDepoCompletedEventHandler CalculateMarginPctFromMarginDepoCompleted;
        
        public event Validate_In_The_Money_Strike_RateCompletedEventHandler Validate_In_The_Money_Strike_RateCompleted;
        
        public event CalcPremiumPctCompletedEventHandler CalcPremiumPctCompleted;
        
        public event CalcPremiumPct1CompletedEventHandler CalcPremiumPct1Completed;
        
        public event Save_PriceLog_From_WrapperCompletedEventHandler Save_PriceLog_From_WrapperCompleted;
        
        public event Save_QuoteRequest_From_WrapperCompletedEventHandler Save_QuoteRequest_From_WrapperCompleted;
        
        public event Save_QuoteRequest_From_Wrapper1CompletedEventHandler Save_QuoteRequest_From_Wrapper1Completed;
        
        public event PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperCompletedEventHandler PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperCompleted;
        
        public event PELRORIO_WEBMTD_GetAssetDetails_WrapperCompletedEventHandler PELRORIO_WEBMTD_GetAssetDetails_WrapperCompleted;
        
        public event Get_ProductType_WrapperCompletedEventHandler Get_ProductType_WrapperCompleted;
        
        public event GetQuoteValidityPeriodDCD_WrapperCompletedEventHandler GetQuoteValidityPeriodDCD_WrapperCompleted;
        
        public event PELRORIO_WEBMTD_GetPairBidAskRate_WrapperCompletedEventHandler PELRORIO_WEBMTD_GetPairBidAskRate_WrapperCompleted;
        
        public event ValidateExceptionsCompletedEventHandler ValidateExceptionsCompleted;
        
        public event DB_Get_RMLog_Data_For_APICompletedEventHandler DB_Get_RMLog_Data_For_APICompleted;
        
        public event DB_Get_Entity_DetailsWrapperCompletedEventHandler DB_Get_Entity_DetailsWrapperCompleted;
        
        public event Validate_SameDay_DealTime_WithCutOffTimeCompletedEventHandler Validate_SameDay_DealTime_WithCutOffTimeCompleted;
        
        public event Check_Spot_vs_BarrierCompletedEventHandler Check_Spot_vs_BarrierCompleted;
        
        public event Check_Strike_vs_BarrierCompletedEventHandler Check_Strike_vs_BarrierCompleted;
        
        public event DB_GET_Validate_SpreadYield_RatioLimitCompletedEventHandler DB_GET_Validate_SpreadYield_RatioLimitCompleted;
        
        public event USDCADHandlingStatusCompletedEventHandler USDCADHandlingStatusCompleted;

        public event Save_DealCompletedEventHandler Save_DealCompleted;

        public event PELRORIO_EntityTradablePairDetailsCompletedEventHandler PELRORIO_EntityTradablePairDetailsCompleted;
        
        public event Get_Book_Details_Of_RM_WrapperCompletedEventHandler Get_Book_Details_Of_RM_WrapperCompleted;
        
        public event PELRORIO_WEBMTD_GetBusinessDate_WrapperCompletedEventHandler PELRORIO_WEBMTD_GetBusinessDate_WrapperCompleted;
        
        public event BarrierYieldCalculationsCompletedEventHandler BarrierYieldCalculationsCompleted;
        
        public event BarrierYieldCalculations_ExternalProviderCompletedEventHandler BarrierYieldCalculations_ExternalProviderCompleted;
        
        public event GetRatesetDetailsCompletedEventHandler GetRatesetDetailsCompleted;
        
        public event GetDRTradableValueDaysList_WrapperCompletedEventHandler GetDRTradableValueDaysList_WrapperCompleted;
        
        public event GetCRTradableValueDaysList_WrapperCompletedEventHandler GetCRTradableValueDaysList_WrapperCompleted;
        
        public event GetYCInterpolationValuesCompletedEventHandler GetYCInterpolationValuesCompleted;
        
        public event GetCurrencyAliasCompletedEventHandler GetCurrencyAliasCompleted;
        
        public event Get_ModelPricingCompletedEventHandler Get_ModelPricingCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetVol(string Depoccy, string Altccy, string CPFlag, string BSFlag, double ExpiryDays, double S0, double CcyBasis1, double CcyBasis2, string ActivateFlag, string PremCcy, string DeltaCcy, double StrikeCount, string APUser, string LegType, double Fixing_Days, double Forward_Days, double SD_Values, string EntityID, ref double oVol, ref double oIR1, ref double oIR2, ref double Rawdelta, ref string ErrorCode, ref string ErrorMsg, ref double Bidvol, ref double Askvol) {
            object[] results = this.Invoke("GetVol", new object[] {
                        Depoccy,
                        Altccy,
                        CPFlag,
                        BSFlag,
                        ExpiryDays,
                        S0,
                        CcyBasis1,
                        CcyBasis2,
                        ActivateFlag,
                        PremCcy,
                        DeltaCcy,
                        StrikeCount,
                        APUser,
                        LegType,
                        Fixing_Days,
                        Forward_Days,
                        SD_Values,
                        EntityID,
                        oVol,
                        oIR1,
                        oIR2,
                        Rawdelta,
                        ErrorCode,
                        ErrorMsg,
                        Bidvol,
                        Askvol});
            oVol = ((double)(results[1]));
            oIR1 = ((double)(results[2]));
            oIR2 = ((double)(results[3]));
            Rawdelta = ((double)(results[4]));
            ErrorCode = ((string)(results[5]));
            ErrorMsg = ((string)(results[6]));
            Bidvol = ((double)(results[7]));
            Askvol = ((double)(results[8]));
            return ((bool)(results[0]));
        }
        
        public void GetVolAsync(string Depoccy, string Altccy, string CPFlag, string BSFlag, double ExpiryDays, double S0, double CcyBasis1, double CcyBasis2, string ActivateFlag, string PremCcy, string DeltaCcy, double StrikeCount, string APUser, string LegType, double Fixing_Days, double Forward_Days, double SD_Values, string EntityID, double oVol, double oIR1, double oIR2, double Rawdelta, string ErrorCode, string ErrorMsg, double Bidvol, double Askvol) {
            this.GetVolAsync(Depoccy, Altccy, CPFlag, BSFlag, ExpiryDays, S0, CcyBasis1, CcyBasis2, ActivateFlag, PremCcy, DeltaCcy, StrikeCount, APUser, LegType, Fixing_Days, Forward_Days, SD_Values, EntityID, oVol, oIR1, oIR2, Rawdelta, ErrorCode, ErrorMsg, Bidvol, Askvol, null);
        }
        
        public void GetVolAsync(string Depoccy, string Altccy, string CPFlag, string BSFlag, double ExpiryDays, double S0, double CcyBasis1, double CcyBasis2, string ActivateFlag, string PremCcy, string DeltaCcy, double StrikeCount, string APUser, string LegType, double Fixing_Days, double Forward_Days, double SD_Values, string EntityID, double oVol, double oIR1, double oIR2, double Rawdelta, string ErrorCode, string ErrorMsg, double Bidvol, double Askvol, object userState) {
            if ((this.GetVolOperationCompleted == null)) {
                this.GetVolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVolOperationCompleted);
            }
            this.InvokeAsync("GetVol", new object[] {
                        Depoccy,
                        Altccy,
                        CPFlag,
                        BSFlag,
                        ExpiryDays,
                        S0,
                        CcyBasis1,
                        CcyBasis2,
                        ActivateFlag,
                        PremCcy,
                        DeltaCcy,
                        StrikeCount,
                        APUser,
                        LegType,
                        Fixing_Days,
                        Forward_Days,
                        SD_Values,
                        EntityID,
                        oVol,
                        oIR1,
                        oIR2,
                        Rawdelta,
                        ErrorCode,
                        ErrorMsg,
                        Bidvol,
                        Askvol}, this.GetVolOperationCompleted, userState);
        }
        
        private void OnGetVolOperationCompleted(object arg) {
            if ((this.GetVolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVolCompleted(this, new GetVolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DCIPricing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DCIPricing(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string TaxOn, double TaxRates, double PPFarStrike, double PPPercentage, double PPMinPremPercentage, bool ISPPProtected, string SolveFor, double InputYield, string Book, string MainRM, string CustomerKey, string InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, ref double oVol, ref double oIR1, ref double oIR2, ref double oIR1_Compunded, ref double oIR2_Compunded, ref double Premium, ref double PremiumAnnualised, ref double TotalYield, ref double CustomerYield, ref double Premium_NonRounded, ref double PremiumAnnualised_NonRounded, ref double TotalYield_NonRounded, ref double oSpot, ref double oStrike, ref double oStrikePoints, ref double oRawDelta, ref double oBoardRate, ref double oMMSpread, ref double opremiumSpread_cal, ref double Alt_Investment_Amount, ref string ErrorCode, ref string ErrorMsg, ref double InterestRateDepo_NonRounded, ref double InterestRateDepo_Rounded, ref double InterestRateAlt_NonRounded, ref double InterestRateAlt_Rounded, ref double PrincipleIntDepo, ref double PrincipleIntDepo_NonRounded, ref double PrincipleIntAlt, ref double OrdInterestAmount_NonRounded, ref double OrdInterestAmount_Rounded, ref double TaxAmount, ref double InterestRateDepo_Rounded_AfterTax, ref double InterestRateDepo_NonRounded_AfterTax, ref double InterestRateAlt_Rounded_AfterTax, ref double PremiumPayable, ref double PremiumReceivable, ref double MarginDepo_NonRounded, ref double MarginDepo_Rounded, ref double MarginBase_Rounded, ref double DeltaAmount_NonRounded, ref double DeltaAmount_Rounded, ref double PremiumSpreadDepo_NonRounded, ref double PremiumSpreadDepo_Rounded, ref string BreakEvenRate, ref double PremStrike, ref double PremStrike_FS, ref double Yield_without_Protection, ref double SwapPoints, ref double SwapPoints_NR, ref double ForwardRate, ref double ForwardRate_NR, ref double oRMMargin, ref string ExceptionType, ref string RFQID, ref double PremiumPayable_Rounded, ref double PremiumReceivable_Rounded, ref string oTradeDate, ref string oValueDate, ref string oSpotDate, ref string oFixingDate, ref string oMaturityDate, ref string oOptionCut, ref string oMarginBaseCcy, ref string QuoteValidityDateTime, ref string RFQSavedAt) {
            object[] results = this.Invoke("DCIPricing", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_BoardRate,
                        SEN_MMSpread,
                        SEN_DateOverrideFlag,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        TaxOn,
                        TaxRates,
                        PPFarStrike,
                        PPPercentage,
                        PPMinPremPercentage,
                        ISPPProtected,
                        SolveFor,
                        InputYield,
                        Book,
                        MainRM,
                        CustomerKey,
                        InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oRawDelta,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        PremStrike,
                        PremStrike_FS,
                        Yield_without_Protection,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt});
            oVol = ((double)(results[1]));
            oIR1 = ((double)(results[2]));
            oIR2 = ((double)(results[3]));
            oIR1_Compunded = ((double)(results[4]));
            oIR2_Compunded = ((double)(results[5]));
            Premium = ((double)(results[6]));
            PremiumAnnualised = ((double)(results[7]));
            TotalYield = ((double)(results[8]));
            CustomerYield = ((double)(results[9]));
            Premium_NonRounded = ((double)(results[10]));
            PremiumAnnualised_NonRounded = ((double)(results[11]));
            TotalYield_NonRounded = ((double)(results[12]));
            oSpot = ((double)(results[13]));
            oStrike = ((double)(results[14]));
            oStrikePoints = ((double)(results[15]));
            oRawDelta = ((double)(results[16]));
            oBoardRate = ((double)(results[17]));
            oMMSpread = ((double)(results[18]));
            opremiumSpread_cal = ((double)(results[19]));
            Alt_Investment_Amount = ((double)(results[20]));
            ErrorCode = ((string)(results[21]));
            ErrorMsg = ((string)(results[22]));
            InterestRateDepo_NonRounded = ((double)(results[23]));
            InterestRateDepo_Rounded = ((double)(results[24]));
            InterestRateAlt_NonRounded = ((double)(results[25]));
            InterestRateAlt_Rounded = ((double)(results[26]));
            PrincipleIntDepo = ((double)(results[27]));
            PrincipleIntDepo_NonRounded = ((double)(results[28]));
            PrincipleIntAlt = ((double)(results[29]));
            OrdInterestAmount_NonRounded = ((double)(results[30]));
            OrdInterestAmount_Rounded = ((double)(results[31]));
            TaxAmount = ((double)(results[32]));
            InterestRateDepo_Rounded_AfterTax = ((double)(results[33]));
            InterestRateDepo_NonRounded_AfterTax = ((double)(results[34]));
            InterestRateAlt_Rounded_AfterTax = ((double)(results[35]));
            PremiumPayable = ((double)(results[36]));
            PremiumReceivable = ((double)(results[37]));
            MarginDepo_NonRounded = ((double)(results[38]));
            MarginDepo_Rounded = ((double)(results[39]));
            MarginBase_Rounded = ((double)(results[40]));
            DeltaAmount_NonRounded = ((double)(results[41]));
            DeltaAmount_Rounded = ((double)(results[42]));
            PremiumSpreadDepo_NonRounded = ((double)(results[43]));
            PremiumSpreadDepo_Rounded = ((double)(results[44]));
            BreakEvenRate = ((string)(results[45]));
            PremStrike = ((double)(results[46]));
            PremStrike_FS = ((double)(results[47]));
            Yield_without_Protection = ((double)(results[48]));
            SwapPoints = ((double)(results[49]));
            SwapPoints_NR = ((double)(results[50]));
            ForwardRate = ((double)(results[51]));
            ForwardRate_NR = ((double)(results[52]));
            oRMMargin = ((double)(results[53]));
            ExceptionType = ((string)(results[54]));
            RFQID = ((string)(results[55]));
            PremiumPayable_Rounded = ((double)(results[56]));
            PremiumReceivable_Rounded = ((double)(results[57]));
            oTradeDate = ((string)(results[58]));
            oValueDate = ((string)(results[59]));
            oSpotDate = ((string)(results[60]));
            oFixingDate = ((string)(results[61]));
            oMaturityDate = ((string)(results[62]));
            oOptionCut = ((string)(results[63]));
            oMarginBaseCcy = ((string)(results[64]));
            QuoteValidityDateTime = ((string)(results[65]));
            RFQSavedAt = ((string)(results[66]));
            return ((bool)(results[0]));
        }
        
        public void DCIPricingAsync(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string TaxOn, double TaxRates, double PPFarStrike, double PPPercentage, double PPMinPremPercentage, bool ISPPProtected, string SolveFor, double InputYield, string Book, string MainRM, string CustomerKey, string InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oSpot, double oStrike, double oStrikePoints, double oRawDelta, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double PremStrike, double PremStrike_FS, double Yield_without_Protection, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt) {
            this.DCIPricingAsync(SEN_SpotRate, SEN_Vol, SEN_BoardRate, SEN_MMSpread, SEN_DateOverrideFlag, DepoCcy, AltCcy, CallPut, PremiumBasedOn, EntityID, Strike, StrikePoints, LegType, LoginID, StrikeCount, NotionalDepo, CustPAN, RMMargin, TaxOn, TaxRates, PPFarStrike, PPPercentage, PPMinPremPercentage, ISPPProtected, SolveFor, InputYield, Book, MainRM, CustomerKey, InputTenor, TradeDate, ValueDate, SpotDate, FixingDate, MaturityDate, ValueDays, InnerMode, ProductCode, RequestID, oVol, oIR1, oIR2, oIR1_Compunded, oIR2_Compunded, Premium, PremiumAnnualised, TotalYield, CustomerYield, Premium_NonRounded, PremiumAnnualised_NonRounded, TotalYield_NonRounded, oSpot, oStrike, oStrikePoints, oRawDelta, oBoardRate, oMMSpread, opremiumSpread_cal, Alt_Investment_Amount, ErrorCode, ErrorMsg, InterestRateDepo_NonRounded, InterestRateDepo_Rounded, InterestRateAlt_NonRounded, InterestRateAlt_Rounded, PrincipleIntDepo, PrincipleIntDepo_NonRounded, PrincipleIntAlt, OrdInterestAmount_NonRounded, OrdInterestAmount_Rounded, TaxAmount, InterestRateDepo_Rounded_AfterTax, InterestRateDepo_NonRounded_AfterTax, InterestRateAlt_Rounded_AfterTax, PremiumPayable, PremiumReceivable, MarginDepo_NonRounded, MarginDepo_Rounded, MarginBase_Rounded, DeltaAmount_NonRounded, DeltaAmount_Rounded, PremiumSpreadDepo_NonRounded, PremiumSpreadDepo_Rounded, BreakEvenRate, PremStrike, PremStrike_FS, Yield_without_Protection, SwapPoints, SwapPoints_NR, ForwardRate, ForwardRate_NR, oRMMargin, ExceptionType, RFQID, PremiumPayable_Rounded, PremiumReceivable_Rounded, oTradeDate, oValueDate, oSpotDate, oFixingDate, oMaturityDate, oOptionCut, oMarginBaseCcy, QuoteValidityDateTime, RFQSavedAt, null);
        }
        
        public void DCIPricingAsync(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string TaxOn, double TaxRates, double PPFarStrike, double PPPercentage, double PPMinPremPercentage, bool ISPPProtected, string SolveFor, double InputYield, string Book, string MainRM, string CustomerKey, string InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oSpot, double oStrike, double oStrikePoints, double oRawDelta, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double PremStrike, double PremStrike_FS, double Yield_without_Protection, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt, object userState) {
            if ((this.DCIPricingOperationCompleted == null)) {
                this.DCIPricingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDCIPricingOperationCompleted);
            }
            this.InvokeAsync("DCIPricing", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_BoardRate,
                        SEN_MMSpread,
                        SEN_DateOverrideFlag,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        TaxOn,
                        TaxRates,
                        PPFarStrike,
                        PPPercentage,
                        PPMinPremPercentage,
                        ISPPProtected,
                        SolveFor,
                        InputYield,
                        Book,
                        MainRM,
                        CustomerKey,
                        InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oRawDelta,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        PremStrike,
                        PremStrike_FS,
                        Yield_without_Protection,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt}, this.DCIPricingOperationCompleted, userState);
        }
        
        private void OnDCIPricingOperationCompleted(object arg) {
            if ((this.DCIPricingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DCIPricingCompleted(this, new DCIPricingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SwapPointsCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SwapPointsCalculations(double FwdDays, double DepoYearBasis, double AltYearBasis, string CallPut, double IRDepo_NR, double IRAlt_NR, int PointShift, double Spot, ref double SwapPoints, ref double SwapPoints_NR) {
            object[] results = this.Invoke("SwapPointsCalculations", new object[] {
                        FwdDays,
                        DepoYearBasis,
                        AltYearBasis,
                        CallPut,
                        IRDepo_NR,
                        IRAlt_NR,
                        PointShift,
                        Spot,
                        SwapPoints,
                        SwapPoints_NR});
            SwapPoints = ((double)(results[1]));
            SwapPoints_NR = ((double)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void SwapPointsCalculationsAsync(double FwdDays, double DepoYearBasis, double AltYearBasis, string CallPut, double IRDepo_NR, double IRAlt_NR, int PointShift, double Spot, double SwapPoints, double SwapPoints_NR) {
            this.SwapPointsCalculationsAsync(FwdDays, DepoYearBasis, AltYearBasis, CallPut, IRDepo_NR, IRAlt_NR, PointShift, Spot, SwapPoints, SwapPoints_NR, null);
        }
        
        public void SwapPointsCalculationsAsync(double FwdDays, double DepoYearBasis, double AltYearBasis, string CallPut, double IRDepo_NR, double IRAlt_NR, int PointShift, double Spot, double SwapPoints, double SwapPoints_NR, object userState) {
            if ((this.SwapPointsCalculationsOperationCompleted == null)) {
                this.SwapPointsCalculationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSwapPointsCalculationsOperationCompleted);
            }
            this.InvokeAsync("SwapPointsCalculations", new object[] {
                        FwdDays,
                        DepoYearBasis,
                        AltYearBasis,
                        CallPut,
                        IRDepo_NR,
                        IRAlt_NR,
                        PointShift,
                        Spot,
                        SwapPoints,
                        SwapPoints_NR}, this.SwapPointsCalculationsOperationCompleted, userState);
        }
        
        private void OnSwapPointsCalculationsOperationCompleted(object arg) {
            if ((this.SwapPointsCalculationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SwapPointsCalculationsCompleted(this, new SwapPointsCalculationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ForwardRateCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ForwardRateCalculations(double Spot, double SwapPoints, int PointShift, ref double ForwardRate, ref double ForwardRate_NR) {
            object[] results = this.Invoke("ForwardRateCalculations", new object[] {
                        Spot,
                        SwapPoints,
                        PointShift,
                        ForwardRate,
                        ForwardRate_NR});
            ForwardRate = ((double)(results[1]));
            ForwardRate_NR = ((double)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void ForwardRateCalculationsAsync(double Spot, double SwapPoints, int PointShift, double ForwardRate, double ForwardRate_NR) {
            this.ForwardRateCalculationsAsync(Spot, SwapPoints, PointShift, ForwardRate, ForwardRate_NR, null);
        }
        
        public void ForwardRateCalculationsAsync(double Spot, double SwapPoints, int PointShift, double ForwardRate, double ForwardRate_NR, object userState) {
            if ((this.ForwardRateCalculationsOperationCompleted == null)) {
                this.ForwardRateCalculationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnForwardRateCalculationsOperationCompleted);
            }
            this.InvokeAsync("ForwardRateCalculations", new object[] {
                        Spot,
                        SwapPoints,
                        PointShift,
                        ForwardRate,
                        ForwardRate_NR}, this.ForwardRateCalculationsOperationCompleted, userState);
        }
        
        private void OnForwardRateCalculationsOperationCompleted(object arg) {
            if ((this.ForwardRateCalculationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ForwardRateCalculationsCompleted(this, new ForwardRateCalculationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalculateStrikePoints", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CalculateStrikePoints(double Spot, double Strike, string CallPut, int PairDecimalRates, int PointShift, ref string StrikePoints) {
            object[] results = this.Invoke("CalculateStrikePoints", new object[] {
                        Spot,
                        Strike,
                        CallPut,
                        PairDecimalRates,
                        PointShift,
                        StrikePoints});
            StrikePoints = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CalculateStrikePointsAsync(double Spot, double Strike, string CallPut, int PairDecimalRates, int PointShift, string StrikePoints) {
            this.CalculateStrikePointsAsync(Spot, Strike, CallPut, PairDecimalRates, PointShift, StrikePoints, null);
        }
        
        public void CalculateStrikePointsAsync(double Spot, double Strike, string CallPut, int PairDecimalRates, int PointShift, string StrikePoints, object userState) {
            if ((this.CalculateStrikePointsOperationCompleted == null)) {
                this.CalculateStrikePointsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculateStrikePointsOperationCompleted);
            }
            this.InvokeAsync("CalculateStrikePoints", new object[] {
                        Spot,
                        Strike,
                        CallPut,
                        PairDecimalRates,
                        PointShift,
                        StrikePoints}, this.CalculateStrikePointsOperationCompleted, userState);
        }
        
        private void OnCalculateStrikePointsOperationCompleted(object arg) {
            if ((this.CalculateStrikePointsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalculateStrikePointsCompleted(this, new CalculateStrikePointsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Calculate_ProtectionStrike", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Calculate_ProtectionStrike(double PPPercentage, double Strike, string CallPut, int PairDecimalRates, int PointShift, ref double PPFarStrike, ref double PPFarStrike_NR) {
            object[] results = this.Invoke("Calculate_ProtectionStrike", new object[] {
                        PPPercentage,
                        Strike,
                        CallPut,
                        PairDecimalRates,
                        PointShift,
                        PPFarStrike,
                        PPFarStrike_NR});
            PPFarStrike = ((double)(results[1]));
            PPFarStrike_NR = ((double)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void Calculate_ProtectionStrikeAsync(double PPPercentage, double Strike, string CallPut, int PairDecimalRates, int PointShift, double PPFarStrike, double PPFarStrike_NR) {
            this.Calculate_ProtectionStrikeAsync(PPPercentage, Strike, CallPut, PairDecimalRates, PointShift, PPFarStrike, PPFarStrike_NR, null);
        }
        
        public void Calculate_ProtectionStrikeAsync(double PPPercentage, double Strike, string CallPut, int PairDecimalRates, int PointShift, double PPFarStrike, double PPFarStrike_NR, object userState) {
            if ((this.Calculate_ProtectionStrikeOperationCompleted == null)) {
                this.Calculate_ProtectionStrikeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculate_ProtectionStrikeOperationCompleted);
            }
            this.InvokeAsync("Calculate_ProtectionStrike", new object[] {
                        PPPercentage,
                        Strike,
                        CallPut,
                        PairDecimalRates,
                        PointShift,
                        PPFarStrike,
                        PPFarStrike_NR}, this.Calculate_ProtectionStrikeOperationCompleted, userState);
        }
        
        private void OnCalculate_ProtectionStrikeOperationCompleted(object arg) {
            if ((this.Calculate_ProtectionStrikeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Calculate_ProtectionStrikeCompleted(this, new Calculate_ProtectionStrikeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalculateStrike", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CalculateStrike(double Spot, double StrikePoints, string CallPut, int PairDecimalRates, int PointShift, ref string Strike) {
            object[] results = this.Invoke("CalculateStrike", new object[] {
                        Spot,
                        StrikePoints,
                        CallPut,
                        PairDecimalRates,
                        PointShift,
                        Strike});
            Strike = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CalculateStrikeAsync(double Spot, double StrikePoints, string CallPut, int PairDecimalRates, int PointShift, string Strike) {
            this.CalculateStrikeAsync(Spot, StrikePoints, CallPut, PairDecimalRates, PointShift, Strike, null);
        }
        
        public void CalculateStrikeAsync(double Spot, double StrikePoints, string CallPut, int PairDecimalRates, int PointShift, string Strike, object userState) {
            if ((this.CalculateStrikeOperationCompleted == null)) {
                this.CalculateStrikeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculateStrikeOperationCompleted);
            }
            this.InvokeAsync("CalculateStrike", new object[] {
                        Spot,
                        StrikePoints,
                        CallPut,
                        PairDecimalRates,
                        PointShift,
                        Strike}, this.CalculateStrikeOperationCompleted, userState);
        }
        
        private void OnCalculateStrikeOperationCompleted(object arg) {
            if ((this.CalculateStrikeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalculateStrikeCompleted(this, new CalculateStrikeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalculateMarginPctFromMarginDepo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CalculateMarginPctFromMarginDepo(double Notional, double DepositDays, double DepoYearBasis, double DepoMarginAmount, ref double MarginPct) {
            object[] results = this.Invoke("CalculateMarginPctFromMarginDepo", new object[] {
                        Notional,
                        DepositDays,
                        DepoYearBasis,
                        DepoMarginAmount,
                        MarginPct});
            MarginPct = ((double)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CalculateMarginPctFromMarginDepoAsync(double Notional, double DepositDays, double DepoYearBasis, double DepoMarginAmount, double MarginPct) {
            this.CalculateMarginPctFromMarginDepoAsync(Notional, DepositDays, DepoYearBasis, DepoMarginAmount, MarginPct, null);
        }
        
        public void CalculateMarginPctFromMarginDepoAsync(double Notional, double DepositDays, double DepoYearBasis, double DepoMarginAmount, double MarginPct, object userState) {
            if ((this.CalculateMarginPctFromMarginDepoOperationCompleted == null)) {
                this.CalculateMarginPctFromMarginDepoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculateMarginPctFromMarginDepoOperationCompleted);
            }
            this.InvokeAsync("CalculateMarginPctFromMarginDepo", new object[] {
                        Notional,
                        DepositDays,
                        DepoYearBasis,
                        DepoMarginAmount,
                        MarginPct}, this.CalculateMarginPctFromMarginDepoOperationCompleted, userState);
        }
        
        private void OnCalculateMarginPctFromMarginDepoOperationCompleted(object arg) {
            if ((this.CalculateMarginPctFromMarginDepoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalculateMarginPctFromMarginDepoCompleted(this, new CalculateMarginPctFromMarginDepoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Validate_In_The_Money_Strike_Rate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Validate_In_The_Money_Strike_Rate(bool bGoodOrderYN, double dStrikePoints, string EntityID, string AllowInTheMoneyStrikeRate, ref string sErrorMessage) {
            object[] results = this.Invoke("Validate_In_The_Money_Strike_Rate", new object[] {
                        bGoodOrderYN,
                        dStrikePoints,
                        EntityID,
                        AllowInTheMoneyStrikeRate,
                        sErrorMessage});
            sErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void Validate_In_The_Money_Strike_RateAsync(bool bGoodOrderYN, double dStrikePoints, string EntityID, string AllowInTheMoneyStrikeRate, string sErrorMessage) {
            this.Validate_In_The_Money_Strike_RateAsync(bGoodOrderYN, dStrikePoints, EntityID, AllowInTheMoneyStrikeRate, sErrorMessage, null);
        }
        
        public void Validate_In_The_Money_Strike_RateAsync(bool bGoodOrderYN, double dStrikePoints, string EntityID, string AllowInTheMoneyStrikeRate, string sErrorMessage, object userState) {
            if ((this.Validate_In_The_Money_Strike_RateOperationCompleted == null)) {
                this.Validate_In_The_Money_Strike_RateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidate_In_The_Money_Strike_RateOperationCompleted);
            }
            this.InvokeAsync("Validate_In_The_Money_Strike_Rate", new object[] {
                        bGoodOrderYN,
                        dStrikePoints,
                        EntityID,
                        AllowInTheMoneyStrikeRate,
                        sErrorMessage}, this.Validate_In_The_Money_Strike_RateOperationCompleted, userState);
        }
        
        private void OnValidate_In_The_Money_Strike_RateOperationCompleted(object arg) {
            if ((this.Validate_In_The_Money_Strike_RateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Validate_In_The_Money_Strike_RateCompleted(this, new Validate_In_The_Money_Strike_RateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalcPremiumPct", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CalcPremiumPct(double MktPrem, double S, ref double PremiumPct) {
            object[] results = this.Invoke("CalcPremiumPct", new object[] {
                        MktPrem,
                        S,
                        PremiumPct});
            PremiumPct = ((double)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CalcPremiumPctAsync(double MktPrem, double S, double PremiumPct) {
            this.CalcPremiumPctAsync(MktPrem, S, PremiumPct, null);
        }
        
        public void CalcPremiumPctAsync(double MktPrem, double S, double PremiumPct, object userState) {
            if ((this.CalcPremiumPctOperationCompleted == null)) {
                this.CalcPremiumPctOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalcPremiumPctOperationCompleted);
            }
            this.InvokeAsync("CalcPremiumPct", new object[] {
                        MktPrem,
                        S,
                        PremiumPct}, this.CalcPremiumPctOperationCompleted, userState);
        }
        
        private void OnCalcPremiumPctOperationCompleted(object arg) {
            if ((this.CalcPremiumPctCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalcPremiumPctCompleted(this, new CalcPremiumPctCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="CalcPremiumPct1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalcPremiumPct1", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CalcPremiumPct(double MktPrem, double S, ref double PremiumPct, double OptionSprd) {
            object[] results = this.Invoke("CalcPremiumPct1", new object[] {
                        MktPrem,
                        S,
                        PremiumPct,
                        OptionSprd});
            PremiumPct = ((double)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void CalcPremiumPct1Async(double MktPrem, double S, double PremiumPct, double OptionSprd) {
            this.CalcPremiumPct1Async(MktPrem, S, PremiumPct, OptionSprd, null);
        }
        
        public void CalcPremiumPct1Async(double MktPrem, double S, double PremiumPct, double OptionSprd, object userState) {
            if ((this.CalcPremiumPct1OperationCompleted == null)) {
                this.CalcPremiumPct1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalcPremiumPct1OperationCompleted);
            }
            this.InvokeAsync("CalcPremiumPct1", new object[] {
                        MktPrem,
                        S,
                        PremiumPct,
                        OptionSprd}, this.CalcPremiumPct1OperationCompleted, userState);
        }
        
        private void OnCalcPremiumPct1OperationCompleted(object arg) {
            if ((this.CalcPremiumPct1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalcPremiumPct1Completed(this, new CalcPremiumPct1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Save_PriceLog_From_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Save_PriceLog_From_Wrapper(SavePriceLog oPriceLog, ref long RFQID) {
            object[] results = this.Invoke("Save_PriceLog_From_Wrapper", new object[] {
                        oPriceLog,
                        RFQID});
            RFQID = ((long)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Save_PriceLog_From_WrapperAsync(SavePriceLog oPriceLog, long RFQID) {
            this.Save_PriceLog_From_WrapperAsync(oPriceLog, RFQID, null);
        }
        
        public void Save_PriceLog_From_WrapperAsync(SavePriceLog oPriceLog, long RFQID, object userState) {
            if ((this.Save_PriceLog_From_WrapperOperationCompleted == null)) {
                this.Save_PriceLog_From_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSave_PriceLog_From_WrapperOperationCompleted);
            }
            this.InvokeAsync("Save_PriceLog_From_Wrapper", new object[] {
                        oPriceLog,
                        RFQID}, this.Save_PriceLog_From_WrapperOperationCompleted, userState);
        }
        
        private void OnSave_PriceLog_From_WrapperOperationCompleted(object arg) {
            if ((this.Save_PriceLog_From_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Save_PriceLog_From_WrapperCompleted(this, new Save_PriceLog_From_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Save_QuoteRequest_From_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Save_QuoteRequest_From_Wrapper(QuoteRequestDetails oRFQDetails, ref long RFQID) {
            object[] results = this.Invoke("Save_QuoteRequest_From_Wrapper", new object[] {
                        oRFQDetails,
                        RFQID});
            RFQID = ((long)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Save_QuoteRequest_From_WrapperAsync(QuoteRequestDetails oRFQDetails, long RFQID) {
            this.Save_QuoteRequest_From_WrapperAsync(oRFQDetails, RFQID, null);
        }
        
        public void Save_QuoteRequest_From_WrapperAsync(QuoteRequestDetails oRFQDetails, long RFQID, object userState) {
            if ((this.Save_QuoteRequest_From_WrapperOperationCompleted == null)) {
                this.Save_QuoteRequest_From_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSave_QuoteRequest_From_WrapperOperationCompleted);
            }
            this.InvokeAsync("Save_QuoteRequest_From_Wrapper", new object[] {
                        oRFQDetails,
                        RFQID}, this.Save_QuoteRequest_From_WrapperOperationCompleted, userState);
        }
        
        private void OnSave_QuoteRequest_From_WrapperOperationCompleted(object arg) {
            if ((this.Save_QuoteRequest_From_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Save_QuoteRequest_From_WrapperCompleted(this, new Save_QuoteRequest_From_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.WebMethodAttribute(MessageName="Save_QuoteRequest_From_Wrapper1")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Save_QuoteRequest_From_WrapperForQuoteValidity", RequestElementName="Save_QuoteRequest_From_WrapperForQuoteValidity", RequestNamespace="http://tempuri.org/", ResponseElementName="Save_QuoteRequest_From_WrapperForQuoteValidityResponse", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("Save_QuoteRequest_From_WrapperForQuoteValidityResult")]
        public Database_Transaction_Response Save_QuoteRequest_From_Wrapper(QuoteRequestDetails oRFQDetails, ref long RFQID, ref string QuoteValidityDateTime, ref string RFQSavedAt) {
            object[] results = this.Invoke("Save_QuoteRequest_From_Wrapper1", new object[] {
                        oRFQDetails,
                        RFQID,
                        QuoteValidityDateTime,
                        RFQSavedAt});
            RFQID = ((long)(results[1]));
            QuoteValidityDateTime = ((string)(results[2]));
            RFQSavedAt = ((string)(results[3]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Save_QuoteRequest_From_Wrapper1Async(QuoteRequestDetails oRFQDetails, long RFQID, string QuoteValidityDateTime, string RFQSavedAt) {
            this.Save_QuoteRequest_From_Wrapper1Async(oRFQDetails, RFQID, QuoteValidityDateTime, RFQSavedAt, null);
        }
        
        public void Save_QuoteRequest_From_Wrapper1Async(QuoteRequestDetails oRFQDetails, long RFQID, string QuoteValidityDateTime, string RFQSavedAt, object userState) {
            if ((this.Save_QuoteRequest_From_Wrapper1OperationCompleted == null)) {
                this.Save_QuoteRequest_From_Wrapper1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSave_QuoteRequest_From_Wrapper1OperationCompleted);
            }
            this.InvokeAsync("Save_QuoteRequest_From_Wrapper1", new object[] {
                        oRFQDetails,
                        RFQID,
                        QuoteValidityDateTime,
                        RFQSavedAt}, this.Save_QuoteRequest_From_Wrapper1OperationCompleted, userState);
        }
        
        private void OnSave_QuoteRequest_From_Wrapper1OperationCompleted(object arg) {
            if ((this.Save_QuoteRequest_From_Wrapper1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Save_QuoteRequest_From_Wrapper1Completed(this, new Save_QuoteRequest_From_Wrapper1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper(string DepoCcy, string AltCcy, string TradeDate, long DR_Settlement_Date, string BookName, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string EntityID, string Tenor_Code, string Prem_Settlement_Days, ref string DateLookUpUsedYN, ref string SpotDate, ref string ValueDate, ref string FixingDate, ref string MaturityDate, ref string ExpiryDays, ref string FwdDays, ref long HardMaturity, ref string DepositDays, ref string ErrorCode, ref string ErrorReason) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper", new object[] {
                        DepoCcy,
                        AltCcy,
                        TradeDate,
                        DR_Settlement_Date,
                        BookName,
                        IsRollOverMode,
                        RollOver_ValueDate,
                        PageMode,
                        EntityID,
                        Tenor_Code,
                        Prem_Settlement_Days,
                        DateLookUpUsedYN,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        HardMaturity,
                        DepositDays,
                        ErrorCode,
                        ErrorReason});
            DateLookUpUsedYN = ((string)(results[1]));
            SpotDate = ((string)(results[2]));
            ValueDate = ((string)(results[3]));
            FixingDate = ((string)(results[4]));
            MaturityDate = ((string)(results[5]));
            ExpiryDays = ((string)(results[6]));
            FwdDays = ((string)(results[7]));
            HardMaturity = ((long)(results[8]));
            DepositDays = ((string)(results[9]));
            ErrorCode = ((string)(results[10]));
            ErrorReason = ((string)(results[11]));
            return ((Database_Transaction_Response)(results[0]));
        }

        public void PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperAsync(string DepoCcy, string AltCcy, string TradeDate, long DR_Settlement_Date, string BookName, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string EntityID, string Tenor_Code, string Prem_Settlement_Days, string DateLookUpUsedYN, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, long HardMaturity, string DepositDays, string ErrorCode, string ErrorReason) {
            this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperAsync(DepoCcy, AltCcy, TradeDate, DR_Settlement_Date, BookName, IsRollOverMode, RollOver_ValueDate, PageMode, EntityID, Tenor_Code, Prem_Settlement_Days, DateLookUpUsedYN, SpotDate, ValueDate, FixingDate, MaturityDate, ExpiryDays, FwdDays, HardMaturity, DepositDays, ErrorCode, ErrorReason, null);
        }
        
        public void PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperAsync(string DepoCcy, string AltCcy, string TradeDate, long DR_Settlement_Date, string BookName, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string EntityID, string Tenor_Code, string Prem_Settlement_Days, string DateLookUpUsedYN, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, long HardMaturity, string DepositDays, string ErrorCode, string ErrorReason, object userState) {
            if ((this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_Wrapper", new object[] {
                        DepoCcy,
                        AltCcy,
                        TradeDate,
                        DR_Settlement_Date,
                        BookName,
                        IsRollOverMode,
                        RollOver_ValueDate,
                        PageMode,
                        EntityID,
                        Tenor_Code,
                        Prem_Settlement_Days,
                        DateLookUpUsedYN,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        HardMaturity,
                        DepositDays,
                        ErrorCode,
                        ErrorReason}, this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperCompleted(this, new PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetAssetDetails_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetAssetDetails_Wrapper(string ProductCode, string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, ref System.Data.DataTable dtAssests, ref string ErrorCode, ref string ErrorReason) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetAssetDetails_Wrapper", new object[] {
                        ProductCode,
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        dtAssests,
                        ErrorCode,
                        ErrorReason});
            dtAssests = ((System.Data.DataTable)(results[1]));
            ErrorCode = ((string)(results[2]));
            ErrorReason = ((string)(results[3]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void PELRORIO_WEBMTD_GetAssetDetails_WrapperAsync(string ProductCode, string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, System.Data.DataTable dtAssests, string ErrorCode, string ErrorReason) {
            this.PELRORIO_WEBMTD_GetAssetDetails_WrapperAsync(ProductCode, EntityId, AssetIdentifier, DepoCcy, dtAssests, ErrorCode, ErrorReason, null);
        }
        
        public void PELRORIO_WEBMTD_GetAssetDetails_WrapperAsync(string ProductCode, string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, System.Data.DataTable dtAssests, string ErrorCode, string ErrorReason, object userState) {
            if ((this.PELRORIO_WEBMTD_GetAssetDetails_WrapperOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetAssetDetails_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetAssetDetails_WrapperOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetAssetDetails_Wrapper", new object[] {
                        ProductCode,
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        dtAssests,
                        ErrorCode,
                        ErrorReason}, this.PELRORIO_WEBMTD_GetAssetDetails_WrapperOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_GetAssetDetails_WrapperOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetAssetDetails_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetAssetDetails_WrapperCompleted(this, new PELRORIO_WEBMTD_GetAssetDetails_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_ProductType_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_ProductType_Wrapper(string EntityId, ref System.Data.DataTable dtProductType) {
            object[] results = this.Invoke("Get_ProductType_Wrapper", new object[] {
                        EntityId,
                        dtProductType});
            dtProductType = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Get_ProductType_WrapperAsync(string EntityId, System.Data.DataTable dtProductType) {
            this.Get_ProductType_WrapperAsync(EntityId, dtProductType, null);
        }
        
        public void Get_ProductType_WrapperAsync(string EntityId, System.Data.DataTable dtProductType, object userState) {
            if ((this.Get_ProductType_WrapperOperationCompleted == null)) {
                this.Get_ProductType_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_ProductType_WrapperOperationCompleted);
            }
            this.InvokeAsync("Get_ProductType_Wrapper", new object[] {
                        EntityId,
                        dtProductType}, this.Get_ProductType_WrapperOperationCompleted, userState);
        }
        
        private void OnGet_ProductType_WrapperOperationCompleted(object arg) {
            if ((this.Get_ProductType_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_ProductType_WrapperCompleted(this, new Get_ProductType_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetQuoteValidityPeriodDCD_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetQuoteValidityPeriodDCD_Wrapper(string EntityId, string UserId, string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string CounterpartyCode, string CustomerID, string CustomerKey, string ProductCode, ref double ValidityPeriod, ref string ret_msg, ref string ErrorCode, ref string ErrorReason) {
            object[] results = this.Invoke("GetQuoteValidityPeriodDCD_Wrapper", new object[] {
                        EntityId,
                        UserId,
                        DepoCcy,
                        AltCcy,
                        Notional,
                        Tenor,
                        CalculatedYield,
                        EnteredDelta,
                        CounterpartyCode,
                        CustomerID,
                        CustomerKey,
                        ProductCode,
                        ValidityPeriod,
                        ret_msg,
                        ErrorCode,
                        ErrorReason});
            ValidityPeriod = ((double)(results[1]));
            ret_msg = ((string)(results[2]));
            ErrorCode = ((string)(results[3]));
            ErrorReason = ((string)(results[4]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetQuoteValidityPeriodDCD_WrapperAsync(string EntityId, string UserId, string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string CounterpartyCode, string CustomerID, string CustomerKey, string ProductCode, double ValidityPeriod, string ret_msg, string ErrorCode, string ErrorReason) {
            this.GetQuoteValidityPeriodDCD_WrapperAsync(EntityId, UserId, DepoCcy, AltCcy, Notional, Tenor, CalculatedYield, EnteredDelta, CounterpartyCode, CustomerID, CustomerKey, ProductCode, ValidityPeriod, ret_msg, ErrorCode, ErrorReason, null);
        }
        
        public void GetQuoteValidityPeriodDCD_WrapperAsync(string EntityId, string UserId, string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string CounterpartyCode, string CustomerID, string CustomerKey, string ProductCode, double ValidityPeriod, string ret_msg, string ErrorCode, string ErrorReason, object userState) {
            if ((this.GetQuoteValidityPeriodDCD_WrapperOperationCompleted == null)) {
                this.GetQuoteValidityPeriodDCD_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuoteValidityPeriodDCD_WrapperOperationCompleted);
            }
            this.InvokeAsync("GetQuoteValidityPeriodDCD_Wrapper", new object[] {
                        EntityId,
                        UserId,
                        DepoCcy,
                        AltCcy,
                        Notional,
                        Tenor,
                        CalculatedYield,
                        EnteredDelta,
                        CounterpartyCode,
                        CustomerID,
                        CustomerKey,
                        ProductCode,
                        ValidityPeriod,
                        ret_msg,
                        ErrorCode,
                        ErrorReason}, this.GetQuoteValidityPeriodDCD_WrapperOperationCompleted, userState);
        }
        
        private void OnGetQuoteValidityPeriodDCD_WrapperOperationCompleted(object arg) {
            if ((this.GetQuoteValidityPeriodDCD_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQuoteValidityPeriodDCD_WrapperCompleted(this, new GetQuoteValidityPeriodDCD_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetPairBidAskRate_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetPairBidAskRate_Wrapper(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, ref double O_dblInverseDealRate, ref double O_dblSpotRate, ref double O_formatDecimatRate, ref int PointShift, ref string Pair_Unit, ref string ErrorCode, ref string ErrorReason) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetPairBidAskRate_Wrapper", new object[] {
                        I_Deposit_Ccy,
                        I_Alternate_Ccy,
                        I_vntEntity_Id,
                        I_strMode,
                        O_dblInverseDealRate,
                        O_dblSpotRate,
                        O_formatDecimatRate,
                        PointShift,
                        Pair_Unit,
                        ErrorCode,
                        ErrorReason});
            O_dblInverseDealRate = ((double)(results[1]));
            O_dblSpotRate = ((double)(results[2]));
            O_formatDecimatRate = ((double)(results[3]));
            PointShift = ((int)(results[4]));
            Pair_Unit = ((string)(results[5]));
            ErrorCode = ((string)(results[6]));
            ErrorReason = ((string)(results[7]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void PELRORIO_WEBMTD_GetPairBidAskRate_WrapperAsync(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, double O_dblInverseDealRate, double O_dblSpotRate, double O_formatDecimatRate, int PointShift, string Pair_Unit, string ErrorCode, string ErrorReason) {
            this.PELRORIO_WEBMTD_GetPairBidAskRate_WrapperAsync(I_Deposit_Ccy, I_Alternate_Ccy, I_vntEntity_Id, I_strMode, O_dblInverseDealRate, O_dblSpotRate, O_formatDecimatRate, PointShift, Pair_Unit, ErrorCode, ErrorReason, null);
        }
        
        public void PELRORIO_WEBMTD_GetPairBidAskRate_WrapperAsync(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, double O_dblInverseDealRate, double O_dblSpotRate, double O_formatDecimatRate, int PointShift, string Pair_Unit, string ErrorCode, string ErrorReason, object userState) {
            if ((this.PELRORIO_WEBMTD_GetPairBidAskRate_WrapperOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetPairBidAskRate_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetPairBidAskRate_WrapperOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetPairBidAskRate_Wrapper", new object[] {
                        I_Deposit_Ccy,
                        I_Alternate_Ccy,
                        I_vntEntity_Id,
                        I_strMode,
                        O_dblInverseDealRate,
                        O_dblSpotRate,
                        O_formatDecimatRate,
                        PointShift,
                        Pair_Unit,
                        ErrorCode,
                        ErrorReason}, this.PELRORIO_WEBMTD_GetPairBidAskRate_WrapperOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_GetPairBidAskRate_WrapperOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetPairBidAskRate_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetPairBidAskRate_WrapperCompleted(this, new PELRORIO_WEBMTD_GetPairBidAskRate_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidateExceptions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ValidateExceptions(string str_DepoCcy, string str_AltCcy, double dbl_DepoAmount, double dbl_Tenor, double dbl_CustomerYield, double dbl_DELTA, string CustomerID, string CustomerKey, string EntityID, string ProductCode, ref string strMessageReason, ref string strErrorType) {
            object[] results = this.Invoke("ValidateExceptions", new object[] {
                        str_DepoCcy,
                        str_AltCcy,
                        dbl_DepoAmount,
                        dbl_Tenor,
                        dbl_CustomerYield,
                        dbl_DELTA,
                        CustomerID,
                        CustomerKey,
                        EntityID,
                        ProductCode,
                        strMessageReason,
                        strErrorType});
            strMessageReason = ((string)(results[1]));
            strErrorType = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        public void ValidateExceptionsAsync(string str_DepoCcy, string str_AltCcy, double dbl_DepoAmount, double dbl_Tenor, double dbl_CustomerYield, double dbl_DELTA, string CustomerID, string CustomerKey, string EntityID, string ProductCode, string strMessageReason, string strErrorType) {
            this.ValidateExceptionsAsync(str_DepoCcy, str_AltCcy, dbl_DepoAmount, dbl_Tenor, dbl_CustomerYield, dbl_DELTA, CustomerID, CustomerKey, EntityID, ProductCode, strMessageReason, strErrorType, null);
        }
        
        public void ValidateExceptionsAsync(string str_DepoCcy, string str_AltCcy, double dbl_DepoAmount, double dbl_Tenor, double dbl_CustomerYield, double dbl_DELTA, string CustomerID, string CustomerKey, string EntityID, string ProductCode, string strMessageReason, string strErrorType, object userState) {
            if ((this.ValidateExceptionsOperationCompleted == null)) {
                this.ValidateExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateExceptionsOperationCompleted);
            }
            this.InvokeAsync("ValidateExceptions", new object[] {
                        str_DepoCcy,
                        str_AltCcy,
                        dbl_DepoAmount,
                        dbl_Tenor,
                        dbl_CustomerYield,
                        dbl_DELTA,
                        CustomerID,
                        CustomerKey,
                        EntityID,
                        ProductCode,
                        strMessageReason,
                        strErrorType}, this.ValidateExceptionsOperationCompleted, userState);
        }
        
        private void OnValidateExceptionsOperationCompleted(object arg) {
            if ((this.ValidateExceptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateExceptionsCompleted(this, new ValidateExceptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_RMLog_Data_For_API", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_Get_RMLog_Data_For_API(string PageMode, string I_strDealType, string I_Date_Filter, string I_Flag_Filter, string FlagFilter_Temp, string strCustomerGrp, string I_EntityId, string LoginID, string strEntityName, string strFromDate, string strToDate, string strGlobalServerDate, string strEnableGroupBasedMapping, string strProductType, ref System.Data.DataTable dtLog) {
            object[] results = this.Invoke("DB_Get_RMLog_Data_For_API", new object[] {
                        PageMode,
                        I_strDealType,
                        I_Date_Filter,
                        I_Flag_Filter,
                        FlagFilter_Temp,
                        strCustomerGrp,
                        I_EntityId,
                        LoginID,
                        strEntityName,
                        strFromDate,
                        strToDate,
                        strGlobalServerDate,
                        strEnableGroupBasedMapping,
                        strProductType,
                        dtLog});
            dtLog = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void DB_Get_RMLog_Data_For_APIAsync(string PageMode, string I_strDealType, string I_Date_Filter, string I_Flag_Filter, string FlagFilter_Temp, string strCustomerGrp, string I_EntityId, string LoginID, string strEntityName, string strFromDate, string strToDate, string strGlobalServerDate, string strEnableGroupBasedMapping, string strProductType, System.Data.DataTable dtLog) {
            this.DB_Get_RMLog_Data_For_APIAsync(PageMode, I_strDealType, I_Date_Filter, I_Flag_Filter, FlagFilter_Temp, strCustomerGrp, I_EntityId, LoginID, strEntityName, strFromDate, strToDate, strGlobalServerDate, strEnableGroupBasedMapping, strProductType, dtLog, null);
        }
        
        public void DB_Get_RMLog_Data_For_APIAsync(string PageMode, string I_strDealType, string I_Date_Filter, string I_Flag_Filter, string FlagFilter_Temp, string strCustomerGrp, string I_EntityId, string LoginID, string strEntityName, string strFromDate, string strToDate, string strGlobalServerDate, string strEnableGroupBasedMapping, string strProductType, System.Data.DataTable dtLog, object userState) {
            if ((this.DB_Get_RMLog_Data_For_APIOperationCompleted == null)) {
                this.DB_Get_RMLog_Data_For_APIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_Get_RMLog_Data_For_APIOperationCompleted);
            }
            this.InvokeAsync("DB_Get_RMLog_Data_For_API", new object[] {
                        PageMode,
                        I_strDealType,
                        I_Date_Filter,
                        I_Flag_Filter,
                        FlagFilter_Temp,
                        strCustomerGrp,
                        I_EntityId,
                        LoginID,
                        strEntityName,
                        strFromDate,
                        strToDate,
                        strGlobalServerDate,
                        strEnableGroupBasedMapping,
                        strProductType,
                        dtLog}, this.DB_Get_RMLog_Data_For_APIOperationCompleted, userState);
        }
        
        private void OnDB_Get_RMLog_Data_For_APIOperationCompleted(object arg) {
            if ((this.DB_Get_RMLog_Data_For_APICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_Get_RMLog_Data_For_APICompleted(this, new DB_Get_RMLog_Data_For_APICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_Entity_DetailsWrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_Get_Entity_DetailsWrapper(string I_strUser, ref System.Data.DataTable dtEntity) {
            object[] results = this.Invoke("DB_Get_Entity_DetailsWrapper", new object[] {
                        I_strUser,
                        dtEntity});
            dtEntity = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void DB_Get_Entity_DetailsWrapperAsync(string I_strUser, System.Data.DataTable dtEntity) {
            this.DB_Get_Entity_DetailsWrapperAsync(I_strUser, dtEntity, null);
        }
        
        public void DB_Get_Entity_DetailsWrapperAsync(string I_strUser, System.Data.DataTable dtEntity, object userState) {
            if ((this.DB_Get_Entity_DetailsWrapperOperationCompleted == null)) {
                this.DB_Get_Entity_DetailsWrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_Get_Entity_DetailsWrapperOperationCompleted);
            }
            this.InvokeAsync("DB_Get_Entity_DetailsWrapper", new object[] {
                        I_strUser,
                        dtEntity}, this.DB_Get_Entity_DetailsWrapperOperationCompleted, userState);
        }
        
        private void OnDB_Get_Entity_DetailsWrapperOperationCompleted(object arg) {
            if ((this.DB_Get_Entity_DetailsWrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_Get_Entity_DetailsWrapperCompleted(this, new DB_Get_Entity_DetailsWrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Validate_SameDay_DealTime_WithCutOffTime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Validate_SameDay_DealTime_WithCutOffTime(System.DateTime sTradeDate, System.DateTime sValueDate, string sCutOffDateTime, ref string sErrorMessage) {
            object[] results = this.Invoke("Validate_SameDay_DealTime_WithCutOffTime", new object[] {
                        sTradeDate,
                        sValueDate,
                        sCutOffDateTime,
                        sErrorMessage});
            sErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void Validate_SameDay_DealTime_WithCutOffTimeAsync(System.DateTime sTradeDate, System.DateTime sValueDate, string sCutOffDateTime, string sErrorMessage) {
            this.Validate_SameDay_DealTime_WithCutOffTimeAsync(sTradeDate, sValueDate, sCutOffDateTime, sErrorMessage, null);
        }
        
        public void Validate_SameDay_DealTime_WithCutOffTimeAsync(System.DateTime sTradeDate, System.DateTime sValueDate, string sCutOffDateTime, string sErrorMessage, object userState) {
            if ((this.Validate_SameDay_DealTime_WithCutOffTimeOperationCompleted == null)) {
                this.Validate_SameDay_DealTime_WithCutOffTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidate_SameDay_DealTime_WithCutOffTimeOperationCompleted);
            }
            this.InvokeAsync("Validate_SameDay_DealTime_WithCutOffTime", new object[] {
                        sTradeDate,
                        sValueDate,
                        sCutOffDateTime,
                        sErrorMessage}, this.Validate_SameDay_DealTime_WithCutOffTimeOperationCompleted, userState);
        }
        
        private void OnValidate_SameDay_DealTime_WithCutOffTimeOperationCompleted(object arg) {
            if ((this.Validate_SameDay_DealTime_WithCutOffTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Validate_SameDay_DealTime_WithCutOffTimeCompleted(this, new Validate_SameDay_DealTime_WithCutOffTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Check_Spot_vs_Barrier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Check_Spot_vs_Barrier(double dbl_spotRate, double dbl_LowerBarrier, double dbl_UpperBarrier, string Exotic_Type, ref string O_Error_Message) {
            object[] results = this.Invoke("Check_Spot_vs_Barrier", new object[] {
                        dbl_spotRate,
                        dbl_LowerBarrier,
                        dbl_UpperBarrier,
                        Exotic_Type,
                        O_Error_Message});
            O_Error_Message = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void Check_Spot_vs_BarrierAsync(double dbl_spotRate, double dbl_LowerBarrier, double dbl_UpperBarrier, string Exotic_Type, string O_Error_Message) {
            this.Check_Spot_vs_BarrierAsync(dbl_spotRate, dbl_LowerBarrier, dbl_UpperBarrier, Exotic_Type, O_Error_Message, null);
        }
        
        public void Check_Spot_vs_BarrierAsync(double dbl_spotRate, double dbl_LowerBarrier, double dbl_UpperBarrier, string Exotic_Type, string O_Error_Message, object userState) {
            if ((this.Check_Spot_vs_BarrierOperationCompleted == null)) {
                this.Check_Spot_vs_BarrierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheck_Spot_vs_BarrierOperationCompleted);
            }
            this.InvokeAsync("Check_Spot_vs_Barrier", new object[] {
                        dbl_spotRate,
                        dbl_LowerBarrier,
                        dbl_UpperBarrier,
                        Exotic_Type,
                        O_Error_Message}, this.Check_Spot_vs_BarrierOperationCompleted, userState);
        }
        
        private void OnCheck_Spot_vs_BarrierOperationCompleted(object arg) {
            if ((this.Check_Spot_vs_BarrierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Check_Spot_vs_BarrierCompleted(this, new Check_Spot_vs_BarrierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Check_Strike_vs_Barrier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Check_Strike_vs_Barrier(double dbl_StrikeRate, double dbl_LowerBarrier, double dbl_UpperBarrier, string Exotic_Type, string EntityID, ref string O_Error_Message) {
            object[] results = this.Invoke("Check_Strike_vs_Barrier", new object[] {
                        dbl_StrikeRate,
                        dbl_LowerBarrier,
                        dbl_UpperBarrier,
                        Exotic_Type,
                        EntityID,
                        O_Error_Message});
            O_Error_Message = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void Check_Strike_vs_BarrierAsync(double dbl_StrikeRate, double dbl_LowerBarrier, double dbl_UpperBarrier, string Exotic_Type, string EntityID, string O_Error_Message) {
            this.Check_Strike_vs_BarrierAsync(dbl_StrikeRate, dbl_LowerBarrier, dbl_UpperBarrier, Exotic_Type, EntityID, O_Error_Message, null);
        }
        
        public void Check_Strike_vs_BarrierAsync(double dbl_StrikeRate, double dbl_LowerBarrier, double dbl_UpperBarrier, string Exotic_Type, string EntityID, string O_Error_Message, object userState) {
            if ((this.Check_Strike_vs_BarrierOperationCompleted == null)) {
                this.Check_Strike_vs_BarrierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheck_Strike_vs_BarrierOperationCompleted);
            }
            this.InvokeAsync("Check_Strike_vs_Barrier", new object[] {
                        dbl_StrikeRate,
                        dbl_LowerBarrier,
                        dbl_UpperBarrier,
                        Exotic_Type,
                        EntityID,
                        O_Error_Message}, this.Check_Strike_vs_BarrierOperationCompleted, userState);
        }
        
        private void OnCheck_Strike_vs_BarrierOperationCompleted(object arg) {
            if ((this.Check_Strike_vs_BarrierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Check_Strike_vs_BarrierCompleted(this, new Check_Strike_vs_BarrierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GET_Validate_SpreadYield_RatioLimit", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DB_GET_Validate_SpreadYield_RatioLimit(double dCustomerYield_Percentage, double dCurrency_FDRate, double dCustomerYield_InternalCost, double dSpread_FD_Min_Percentage, double dSpread_Max_Percentage, double dMMSpread_Percentage, bool bIsPPDeal, string dPrincipal_Protection_Cost, string EntityID, ref string O_strOutputMessage) {
            object[] results = this.Invoke("DB_GET_Validate_SpreadYield_RatioLimit", new object[] {
                        dCustomerYield_Percentage,
                        dCurrency_FDRate,
                        dCustomerYield_InternalCost,
                        dSpread_FD_Min_Percentage,
                        dSpread_Max_Percentage,
                        dMMSpread_Percentage,
                        bIsPPDeal,
                        dPrincipal_Protection_Cost,
                        EntityID,
                        O_strOutputMessage});
            O_strOutputMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void DB_GET_Validate_SpreadYield_RatioLimitAsync(double dCustomerYield_Percentage, double dCurrency_FDRate, double dCustomerYield_InternalCost, double dSpread_FD_Min_Percentage, double dSpread_Max_Percentage, double dMMSpread_Percentage, bool bIsPPDeal, string dPrincipal_Protection_Cost, string EntityID, string O_strOutputMessage) {
            this.DB_GET_Validate_SpreadYield_RatioLimitAsync(dCustomerYield_Percentage, dCurrency_FDRate, dCustomerYield_InternalCost, dSpread_FD_Min_Percentage, dSpread_Max_Percentage, dMMSpread_Percentage, bIsPPDeal, dPrincipal_Protection_Cost, EntityID, O_strOutputMessage, null);
        }
        
        public void DB_GET_Validate_SpreadYield_RatioLimitAsync(double dCustomerYield_Percentage, double dCurrency_FDRate, double dCustomerYield_InternalCost, double dSpread_FD_Min_Percentage, double dSpread_Max_Percentage, double dMMSpread_Percentage, bool bIsPPDeal, string dPrincipal_Protection_Cost, string EntityID, string O_strOutputMessage, object userState) {
            if ((this.DB_GET_Validate_SpreadYield_RatioLimitOperationCompleted == null)) {
                this.DB_GET_Validate_SpreadYield_RatioLimitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GET_Validate_SpreadYield_RatioLimitOperationCompleted);
            }
            this.InvokeAsync("DB_GET_Validate_SpreadYield_RatioLimit", new object[] {
                        dCustomerYield_Percentage,
                        dCurrency_FDRate,
                        dCustomerYield_InternalCost,
                        dSpread_FD_Min_Percentage,
                        dSpread_Max_Percentage,
                        dMMSpread_Percentage,
                        bIsPPDeal,
                        dPrincipal_Protection_Cost,
                        EntityID,
                        O_strOutputMessage}, this.DB_GET_Validate_SpreadYield_RatioLimitOperationCompleted, userState);
        }
        
        private void OnDB_GET_Validate_SpreadYield_RatioLimitOperationCompleted(object arg) {
            if ((this.DB_GET_Validate_SpreadYield_RatioLimitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_GET_Validate_SpreadYield_RatioLimitCompleted(this, new DB_GET_Validate_SpreadYield_RatioLimitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/USDCADHandlingStatus", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response USDCADHandlingStatus(string EntityID, string DepoCcy, string AltCcy, string ParentCcy, ref string ShowError, ref string USDCADHandling) {
            object[] results = this.Invoke("USDCADHandlingStatus", new object[] {
                        EntityID,
                        DepoCcy,
                        AltCcy,
                        ParentCcy,
                        ShowError,
                        USDCADHandling});
            ShowError = ((string)(results[1]));
            USDCADHandling = ((string)(results[2]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void USDCADHandlingStatusAsync(string EntityID, string DepoCcy, string AltCcy, string ParentCcy, string ShowError, string USDCADHandling) {
            this.USDCADHandlingStatusAsync(EntityID, DepoCcy, AltCcy, ParentCcy, ShowError, USDCADHandling, null);
        }
        
        public void USDCADHandlingStatusAsync(string EntityID, string DepoCcy, string AltCcy, string ParentCcy, string ShowError, string USDCADHandling, object userState) {
            if ((this.USDCADHandlingStatusOperationCompleted == null)) {
                this.USDCADHandlingStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUSDCADHandlingStatusOperationCompleted);
            }
            this.InvokeAsync("USDCADHandlingStatus", new object[] {
                        EntityID,
                        DepoCcy,
                        AltCcy,
                        ParentCcy,
                        ShowError,
                        USDCADHandling}, this.USDCADHandlingStatusOperationCompleted, userState);
        }
        
        private void OnUSDCADHandlingStatusOperationCompleted(object arg) {
            if ((this.USDCADHandlingStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.USDCADHandlingStatusCompleted(this, new USDCADHandlingStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Save_Deal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Save_Deal(string RFQId, string Remarks, string SourceScreen, string ParentDealNumber, string LoginID, string ProductCode, int ProductId, int EntityID, string AvaloqID, string SystemID, ref string DealNumber, ref double NotionalAmount, ref string DealingPair, ref string ValueDate, ref string FixingDate, ref string MaturityDate, ref string CustomerName, ref string RFQNumber, ref string BarrierType, ref string LowerBarrier, ref string ObservationStartDate, ref double BoardRate, ref double BoardRateYieldAmountInvCCY, ref string BreakEvenRate, ref double CustomerYieldPercent, ref double DeltaAmount_Rounded, ref double RawDelta, ref double ForwardRate, ref double ForwardRate_NR, ref double IR2, ref double IR1, ref double TotalYieldPerecent, ref double MarginInBaseCcy_Rounded, ref string LocalMarginCurrency, ref double MarginInInvCcy_Rounded, ref double RMMarginPerecent, ref string OptionCut, ref double Premium, ref double PremiumPayable, ref double PremiumAnnualised, ref double PremiumPercent, ref double RepaymentAmountAltCcy, ref double RepaymentAmountInvCCY, ref double RepaymentAmountInvCCYNR, ref string SpotDate, ref double Spot, ref double Strike, ref string TradeDate, ref string UpperBarrier, ref double Vol, ref double AltCcyInterestAmt_Rounded, ref double InvCcyInterestAmt_Rounded, ref string DealSavedAt, ref string ErrorCode, ref string ErrorMsg) {
            object[] results = this.Invoke("Save_Deal", new object[] {
                        RFQId,
                        Remarks,
                        SourceScreen,
                        ParentDealNumber,
                        LoginID,
                        ProductCode,
                        ProductId,
                        EntityID,
                        AvaloqID,
                        SystemID,
                        DealNumber,
                        NotionalAmount,
                        DealingPair,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        CustomerName,
                        RFQNumber,
                        BarrierType,
                        LowerBarrier,
                        ObservationStartDate,
                        BoardRate,
                        BoardRateYieldAmountInvCCY,
                        BreakEvenRate,
                        CustomerYieldPercent,
                        DeltaAmount_Rounded,
                        RawDelta,
                        ForwardRate,
                        ForwardRate_NR,
                        IR2,
                        IR1,
                        TotalYieldPerecent,
                        MarginInBaseCcy_Rounded,
                        LocalMarginCurrency,
                        MarginInInvCcy_Rounded,
                        RMMarginPerecent,
                        OptionCut,
                        Premium,
                        PremiumPayable,
                        PremiumAnnualised,
                        PremiumPercent,
                        RepaymentAmountAltCcy,
                        RepaymentAmountInvCCY,
                        RepaymentAmountInvCCYNR,
                        SpotDate,
                        Spot,
                        Strike,
                        TradeDate,
                        UpperBarrier,
                        Vol,
                        AltCcyInterestAmt_Rounded,
                        InvCcyInterestAmt_Rounded,
                        DealSavedAt,
                        ErrorCode,
                        ErrorMsg});
            DealNumber = ((string)(results[1]));
            NotionalAmount = ((double)(results[2]));
            DealingPair = ((string)(results[3]));
            ValueDate = ((string)(results[4]));
            FixingDate = ((string)(results[5]));
            MaturityDate = ((string)(results[6]));
            CustomerName = ((string)(results[7]));
            RFQNumber = ((string)(results[8]));
            BarrierType = ((string)(results[9]));
            LowerBarrier = ((string)(results[10]));
            ObservationStartDate = ((string)(results[11]));
            BoardRate = ((double)(results[12]));
            BoardRateYieldAmountInvCCY = ((double)(results[13]));
            BreakEvenRate = ((string)(results[14]));
            CustomerYieldPercent = ((double)(results[15]));
            DeltaAmount_Rounded = ((double)(results[16]));
            RawDelta = ((double)(results[17]));
            ForwardRate = ((double)(results[18]));
            ForwardRate_NR = ((double)(results[19]));
            IR2 = ((double)(results[20]));
            IR1 = ((double)(results[21]));
            TotalYieldPerecent = ((double)(results[22]));
            MarginInBaseCcy_Rounded = ((double)(results[23]));
            LocalMarginCurrency = ((string)(results[24]));
            MarginInInvCcy_Rounded = ((double)(results[25]));
            RMMarginPerecent = ((double)(results[26]));
            OptionCut = ((string)(results[27]));
            Premium = ((double)(results[28]));
            PremiumPayable = ((double)(results[29]));
            PremiumAnnualised = ((double)(results[30]));
            PremiumPercent = ((double)(results[31]));
            RepaymentAmountAltCcy = ((double)(results[32]));
            RepaymentAmountInvCCY = ((double)(results[33]));
            RepaymentAmountInvCCYNR = ((double)(results[34]));
            SpotDate = ((string)(results[35]));
            Spot = ((double)(results[36]));
            Strike = ((double)(results[37]));
            TradeDate = ((string)(results[38]));
            UpperBarrier = ((string)(results[39]));
            Vol = ((double)(results[40]));
            AltCcyInterestAmt_Rounded = ((double)(results[41]));
            InvCcyInterestAmt_Rounded = ((double)(results[42]));
            DealSavedAt = ((string)(results[43]));
            ErrorCode = ((string)(results[44]));
            ErrorMsg = ((string)(results[45]));
            return ((bool)(results[0]));
        }

        public void Save_DealAsync(string RFQId, string Remarks, string SourceScreen, string ParentDealNumber, string LoginID, string ProductCode, int ProductId, int EntityID, string AvaloqID, string SystemID, string DealNumber, double NotionalAmount, string DealingPair, string ValueDate, string FixingDate, string MaturityDate, string CustomerName, string RFQNumber, string BarrierType, string LowerBarrier, string ObservationStartDate, double BoardRate, double BoardRateYieldAmountInvCCY, string BreakEvenRate, double CustomerYieldPercent, double DeltaAmount_Rounded, double RawDelta, double ForwardRate, double ForwardRate_NR, double IR2, double IR1, double TotalYieldPerecent, double MarginInBaseCcy_Rounded, string LocalMarginCurrency, double MarginInInvCcy_Rounded, double RMMarginPerecent, string OptionCut, double Premium, double PremiumPayable, double PremiumAnnualised, double PremiumPercent, double RepaymentAmountAltCcy, double RepaymentAmountInvCCY, double RepaymentAmountInvCCYNR, string SpotDate, double Spot, double Strike, string TradeDate, string UpperBarrier, double Vol, double AltCcyInterestAmt_Rounded, double InvCcyInterestAmt_Rounded, string DealSavedAt, string ErrorCode, string ErrorMsg) {
            this.Save_DealAsync(RFQId, Remarks, SourceScreen, ParentDealNumber, LoginID, ProductCode, ProductId, EntityID, AvaloqID, SystemID, DealNumber, NotionalAmount, DealingPair, ValueDate, FixingDate, MaturityDate, CustomerName, RFQNumber, BarrierType, LowerBarrier, ObservationStartDate, BoardRate, BoardRateYieldAmountInvCCY, BreakEvenRate, CustomerYieldPercent, DeltaAmount_Rounded, RawDelta, ForwardRate, ForwardRate_NR, IR2, IR1, TotalYieldPerecent, MarginInBaseCcy_Rounded, LocalMarginCurrency, MarginInInvCcy_Rounded, RMMarginPerecent, OptionCut, Premium, PremiumPayable, PremiumAnnualised, PremiumPercent, RepaymentAmountAltCcy, RepaymentAmountInvCCY, RepaymentAmountInvCCYNR, SpotDate, Spot, Strike, TradeDate, UpperBarrier, Vol, AltCcyInterestAmt_Rounded, InvCcyInterestAmt_Rounded, DealSavedAt, ErrorCode, ErrorMsg, null);
        }

        public void Save_DealAsync(string RFQId, string Remarks, string SourceScreen, string ParentDealNumber, string LoginID, string ProductCode, int ProductId, int EntityID, string AvaloqID, string SystemID, string DealNumber, double NotionalAmount, string DealingPair, string ValueDate, string FixingDate, string MaturityDate, string CustomerName, string RFQNumber, string BarrierType, string LowerBarrier, string ObservationStartDate, double BoardRate, double BoardRateYieldAmountInvCCY, string BreakEvenRate, double CustomerYieldPercent, double DeltaAmount_Rounded, double RawDelta, double ForwardRate, double ForwardRate_NR, double IR2, double IR1, double TotalYieldPerecent, double MarginInBaseCcy_Rounded, string LocalMarginCurrency, double MarginInInvCcy_Rounded, double RMMarginPerecent, string OptionCut, double Premium, double PremiumPayable, double PremiumAnnualised, double PremiumPercent, double RepaymentAmountAltCcy, double RepaymentAmountInvCCY, double RepaymentAmountInvCCYNR, string SpotDate, double Spot, double Strike, string TradeDate, string UpperBarrier, double Vol, double AltCcyInterestAmt_Rounded, double InvCcyInterestAmt_Rounded, string DealSavedAt, string ErrorCode, string ErrorMsg, object userState) {
            if ((this.Save_DealOperationCompleted == null)) {
                this.Save_DealOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSave_DealOperationCompleted);
            }
            this.InvokeAsync("Save_Deal", new object[] {
                        RFQId,
                        Remarks,
                        SourceScreen,
                        ParentDealNumber,
                        LoginID,
                        ProductCode,
                        ProductId,
                        EntityID,
                        AvaloqID,
                        SystemID,
                        DealNumber,
                        NotionalAmount,
                        DealingPair,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        CustomerName,
                        RFQNumber,
                        BarrierType,
                        LowerBarrier,
                        ObservationStartDate,
                        BoardRate,
                        BoardRateYieldAmountInvCCY,
                        BreakEvenRate,
                        CustomerYieldPercent,
                        DeltaAmount_Rounded,
                        RawDelta,
                        ForwardRate,
                        ForwardRate_NR,
                        IR2,
                        IR1,
                        TotalYieldPerecent,
                        MarginInBaseCcy_Rounded,
                        LocalMarginCurrency,
                        MarginInInvCcy_Rounded,
                        RMMarginPerecent,
                        OptionCut,
                        Premium,
                        PremiumPayable,
                        PremiumAnnualised,
                        PremiumPercent,
                        RepaymentAmountAltCcy,
                        RepaymentAmountInvCCY,
                        RepaymentAmountInvCCYNR,
                        SpotDate,
                        Spot,
                        Strike,
                        TradeDate,
                        UpperBarrier,
                        Vol,
                        AltCcyInterestAmt_Rounded,
                        InvCcyInterestAmt_Rounded,
                        DealSavedAt,
                        ErrorCode,
                        ErrorMsg}, this.Save_DealOperationCompleted, userState);
        }

        private void OnSave_DealOperationCompleted(object arg) {
            if ((this.Save_DealCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Save_DealCompleted(this, new Save_DealCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_EntityTradablePairDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_EntityTradablePairDetails(string EntityId, string ProductCode, ref System.Data.DataTable dtTradeCcy) {
            object[] results = this.Invoke("PELRORIO_EntityTradablePairDetails", new object[] {
                        EntityId,
                        ProductCode,
                        dtTradeCcy});
            dtTradeCcy = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void PELRORIO_EntityTradablePairDetailsAsync(string EntityId, string ProductCode, System.Data.DataTable dtTradeCcy) {
            this.PELRORIO_EntityTradablePairDetailsAsync(EntityId, ProductCode, dtTradeCcy, null);
        }
        
        public void PELRORIO_EntityTradablePairDetailsAsync(string EntityId, string ProductCode, System.Data.DataTable dtTradeCcy, object userState) {
            if ((this.PELRORIO_EntityTradablePairDetailsOperationCompleted == null)) {
                this.PELRORIO_EntityTradablePairDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_EntityTradablePairDetailsOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_EntityTradablePairDetails", new object[] {
                        EntityId,
                        ProductCode,
                        dtTradeCcy}, this.PELRORIO_EntityTradablePairDetailsOperationCompleted, userState);
        }
        
        private void OnPELRORIO_EntityTradablePairDetailsOperationCompleted(object arg) {
            if ((this.PELRORIO_EntityTradablePairDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_EntityTradablePairDetailsCompleted(this, new PELRORIO_EntityTradablePairDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Book_Details_Of_RM_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_Book_Details_Of_RM_Wrapper(string CustomerKey, ref System.Data.DataTable dtBookDetails, ref string ErrorCode, ref string ErrorMessage) {
            object[] results = this.Invoke("Get_Book_Details_Of_RM_Wrapper", new object[] {
                        CustomerKey,
                        dtBookDetails,
                        ErrorCode,
                        ErrorMessage});
            dtBookDetails = ((System.Data.DataTable)(results[1]));
            ErrorCode = ((string)(results[2]));
            ErrorMessage = ((string)(results[3]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void Get_Book_Details_Of_RM_WrapperAsync(string CustomerKey, System.Data.DataTable dtBookDetails, string ErrorCode, string ErrorMessage) {
            this.Get_Book_Details_Of_RM_WrapperAsync(CustomerKey, dtBookDetails, ErrorCode, ErrorMessage, null);
        }
        
        public void Get_Book_Details_Of_RM_WrapperAsync(string CustomerKey, System.Data.DataTable dtBookDetails, string ErrorCode, string ErrorMessage, object userState) {
            if ((this.Get_Book_Details_Of_RM_WrapperOperationCompleted == null)) {
                this.Get_Book_Details_Of_RM_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Book_Details_Of_RM_WrapperOperationCompleted);
            }
            this.InvokeAsync("Get_Book_Details_Of_RM_Wrapper", new object[] {
                        CustomerKey,
                        dtBookDetails,
                        ErrorCode,
                        ErrorMessage}, this.Get_Book_Details_Of_RM_WrapperOperationCompleted, userState);
        }
        
        private void OnGet_Book_Details_Of_RM_WrapperOperationCompleted(object arg) {
            if ((this.Get_Book_Details_Of_RM_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_Book_Details_Of_RM_WrapperCompleted(this, new Get_Book_Details_Of_RM_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetBusinessDate_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetBusinessDate_Wrapper(long EntityId, ref string BusinessDate, ref string LocalDateTime) {
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetBusinessDate_Wrapper", new object[] {
                        EntityId,
                        BusinessDate,
                        LocalDateTime});
            BusinessDate = ((string)(results[1]));
            LocalDateTime = ((string)(results[2]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void PELRORIO_WEBMTD_GetBusinessDate_WrapperAsync(long EntityId, string BusinessDate, string LocalDateTime) {
            this.PELRORIO_WEBMTD_GetBusinessDate_WrapperAsync(EntityId, BusinessDate, LocalDateTime, null);
        }
        
        public void PELRORIO_WEBMTD_GetBusinessDate_WrapperAsync(long EntityId, string BusinessDate, string LocalDateTime, object userState) {
            if ((this.PELRORIO_WEBMTD_GetBusinessDate_WrapperOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetBusinessDate_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetBusinessDate_WrapperOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetBusinessDate_Wrapper", new object[] {
                        EntityId,
                        BusinessDate,
                        LocalDateTime}, this.PELRORIO_WEBMTD_GetBusinessDate_WrapperOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_GetBusinessDate_WrapperOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetBusinessDate_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetBusinessDate_WrapperCompleted(this, new PELRORIO_WEBMTD_GetBusinessDate_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BarrierYieldCalculations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BarrierYieldCalculations(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string BarrierType, double LowerBarrier, double UpperBarrier, string TaxOn, double TaxRates, string SolveFor, double InputYield, string RMName, string BookName, string CustomerKey, string _InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, ref double oSpot, ref double oStrike, ref double oStrikePoints, ref double oVol, ref double oIR1, ref double oIR2, ref double oIR1_Compunded, ref double oIR2_Compunded, ref double oRawDelta, ref double Premium, ref double PremiumAnnualised, ref double TotalYield, ref double CustomerYield, ref double Premium_NonRounded, ref double PremiumAnnualised_NonRounded, ref double TotalYield_NonRounded, ref double oBoardRate, ref double oMMSpread, ref double opremiumSpread_cal, ref double Alt_Investment_Amount, ref string ErrorCode, ref string ErrorMsg, ref double InterestRateDepo_NonRounded, ref double InterestRateDepo_Rounded, ref double InterestRateAlt_NonRounded, ref double InterestRateAlt_Rounded, ref double PrincipleIntDepo, ref double PrincipleIntDepo_NonRounded, ref double PrincipleIntAlt, ref double OrdInterestAmount_NonRounded, ref double OrdInterestAmount_Rounded, ref double TaxAmount, ref double InterestRateDepo_Rounded_AfterTax, ref double InterestRateDepo_NonRounded_AfterTax, ref double InterestRateAlt_Rounded_AfterTax, ref double PremiumPayable, ref double PremiumReceivable, ref double MarginDepo_NonRounded, ref double MarginDepo_Rounded, ref double MarginBase_Rounded, ref double DeltaAmount_NonRounded, ref double DeltaAmount_Rounded, ref double PremiumSpreadDepo_NonRounded, ref double PremiumSpreadDepo_Rounded, ref string BreakEvenRate, ref double SwapPoints, ref double SwapPoints_NR, ref double ForwardRate, ref double ForwardRate_NR, ref double oRMMargin, ref string ExceptionType, ref string RFQID, ref double PremiumPayable_Rounded, ref double PremiumReceivable_Rounded, ref string oTradeDate, ref string oValueDate, ref string oSpotDate, ref string oFixingDate, ref string oMaturityDate, ref string oOptionCut, ref string oMarginBaseCcy, ref string QuoteValidityDateTime, ref string RFQSavedAt) {
            object[] results = this.Invoke("BarrierYieldCalculations", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_BoardRate,
                        SEN_MMSpread,
                        SEN_DateOverrideFlag,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        BarrierType,
                        LowerBarrier,
                        UpperBarrier,
                        TaxOn,
                        TaxRates,
                        SolveFor,
                        InputYield,
                        RMName,
                        BookName,
                        CustomerKey,
                        _InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        oRawDelta,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt});
            oSpot = ((double)(results[1]));
            oStrike = ((double)(results[2]));
            oStrikePoints = ((double)(results[3]));
            oVol = ((double)(results[4]));
            oIR1 = ((double)(results[5]));
            oIR2 = ((double)(results[6]));
            oIR1_Compunded = ((double)(results[7]));
            oIR2_Compunded = ((double)(results[8]));
            oRawDelta = ((double)(results[9]));
            Premium = ((double)(results[10]));
            PremiumAnnualised = ((double)(results[11]));
            TotalYield = ((double)(results[12]));
            CustomerYield = ((double)(results[13]));
            Premium_NonRounded = ((double)(results[14]));
            PremiumAnnualised_NonRounded = ((double)(results[15]));
            TotalYield_NonRounded = ((double)(results[16]));
            oBoardRate = ((double)(results[17]));
            oMMSpread = ((double)(results[18]));
            opremiumSpread_cal = ((double)(results[19]));
            Alt_Investment_Amount = ((double)(results[20]));
            ErrorCode = ((string)(results[21]));
            ErrorMsg = ((string)(results[22]));
            InterestRateDepo_NonRounded = ((double)(results[23]));
            InterestRateDepo_Rounded = ((double)(results[24]));
            InterestRateAlt_NonRounded = ((double)(results[25]));
            InterestRateAlt_Rounded = ((double)(results[26]));
            PrincipleIntDepo = ((double)(results[27]));
            PrincipleIntDepo_NonRounded = ((double)(results[28]));
            PrincipleIntAlt = ((double)(results[29]));
            OrdInterestAmount_NonRounded = ((double)(results[30]));
            OrdInterestAmount_Rounded = ((double)(results[31]));
            TaxAmount = ((double)(results[32]));
            InterestRateDepo_Rounded_AfterTax = ((double)(results[33]));
            InterestRateDepo_NonRounded_AfterTax = ((double)(results[34]));
            InterestRateAlt_Rounded_AfterTax = ((double)(results[35]));
            PremiumPayable = ((double)(results[36]));
            PremiumReceivable = ((double)(results[37]));
            MarginDepo_NonRounded = ((double)(results[38]));
            MarginDepo_Rounded = ((double)(results[39]));
            MarginBase_Rounded = ((double)(results[40]));
            DeltaAmount_NonRounded = ((double)(results[41]));
            DeltaAmount_Rounded = ((double)(results[42]));
            PremiumSpreadDepo_NonRounded = ((double)(results[43]));
            PremiumSpreadDepo_Rounded = ((double)(results[44]));
            BreakEvenRate = ((string)(results[45]));
            SwapPoints = ((double)(results[46]));
            SwapPoints_NR = ((double)(results[47]));
            ForwardRate = ((double)(results[48]));
            ForwardRate_NR = ((double)(results[49]));
            oRMMargin = ((double)(results[50]));
            ExceptionType = ((string)(results[51]));
            RFQID = ((string)(results[52]));
            PremiumPayable_Rounded = ((double)(results[53]));
            PremiumReceivable_Rounded = ((double)(results[54]));
            oTradeDate = ((string)(results[55]));
            oValueDate = ((string)(results[56]));
            oSpotDate = ((string)(results[57]));
            oFixingDate = ((string)(results[58]));
            oMaturityDate = ((string)(results[59]));
            oOptionCut = ((string)(results[60]));
            oMarginBaseCcy = ((string)(results[61]));
            QuoteValidityDateTime = ((string)(results[62]));
            RFQSavedAt = ((string)(results[63]));
            return ((bool)(results[0]));
        }
        
        public void BarrierYieldCalculationsAsync(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string BarrierType, double LowerBarrier, double UpperBarrier, string TaxOn, double TaxRates, string SolveFor, double InputYield, string RMName, string BookName, string CustomerKey, string _InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oSpot, double oStrike, double oStrikePoints, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double oRawDelta, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt) {
            this.BarrierYieldCalculationsAsync(SEN_SpotRate, SEN_Vol, SEN_BoardRate, SEN_MMSpread, SEN_DateOverrideFlag, DepoCcy, AltCcy, CallPut, PremiumBasedOn, EntityID, Strike, StrikePoints, LegType, LoginID, StrikeCount, NotionalDepo, CustPAN, RMMargin, BarrierType, LowerBarrier, UpperBarrier, TaxOn, TaxRates, SolveFor, InputYield, RMName, BookName, CustomerKey, _InputTenor, TradeDate, ValueDate, SpotDate, FixingDate, MaturityDate, ValueDays, InnerMode, ProductCode, RequestID, oSpot, oStrike, oStrikePoints, oVol, oIR1, oIR2, oIR1_Compunded, oIR2_Compunded, oRawDelta, Premium, PremiumAnnualised, TotalYield, CustomerYield, Premium_NonRounded, PremiumAnnualised_NonRounded, TotalYield_NonRounded, oBoardRate, oMMSpread, opremiumSpread_cal, Alt_Investment_Amount, ErrorCode, ErrorMsg, InterestRateDepo_NonRounded, InterestRateDepo_Rounded, InterestRateAlt_NonRounded, InterestRateAlt_Rounded, PrincipleIntDepo, PrincipleIntDepo_NonRounded, PrincipleIntAlt, OrdInterestAmount_NonRounded, OrdInterestAmount_Rounded, TaxAmount, InterestRateDepo_Rounded_AfterTax, InterestRateDepo_NonRounded_AfterTax, InterestRateAlt_Rounded_AfterTax, PremiumPayable, PremiumReceivable, MarginDepo_NonRounded, MarginDepo_Rounded, MarginBase_Rounded, DeltaAmount_NonRounded, DeltaAmount_Rounded, PremiumSpreadDepo_NonRounded, PremiumSpreadDepo_Rounded, BreakEvenRate, SwapPoints, SwapPoints_NR, ForwardRate, ForwardRate_NR, oRMMargin, ExceptionType, RFQID, PremiumPayable_Rounded, PremiumReceivable_Rounded, oTradeDate, oValueDate, oSpotDate, oFixingDate, oMaturityDate, oOptionCut, oMarginBaseCcy, QuoteValidityDateTime, RFQSavedAt, null);
        }
        
        public void BarrierYieldCalculationsAsync(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string BarrierType, double LowerBarrier, double UpperBarrier, string TaxOn, double TaxRates, string SolveFor, double InputYield, string RMName, string BookName, string CustomerKey, string _InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oSpot, double oStrike, double oStrikePoints, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double oRawDelta, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt, object userState) {
            if ((this.BarrierYieldCalculationsOperationCompleted == null)) {
                this.BarrierYieldCalculationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBarrierYieldCalculationsOperationCompleted);
            }
            this.InvokeAsync("BarrierYieldCalculations", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_BoardRate,
                        SEN_MMSpread,
                        SEN_DateOverrideFlag,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        BarrierType,
                        LowerBarrier,
                        UpperBarrier,
                        TaxOn,
                        TaxRates,
                        SolveFor,
                        InputYield,
                        RMName,
                        BookName,
                        CustomerKey,
                        _InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        oRawDelta,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt}, this.BarrierYieldCalculationsOperationCompleted, userState);
        }
        
        private void OnBarrierYieldCalculationsOperationCompleted(object arg) {
            if ((this.BarrierYieldCalculationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BarrierYieldCalculationsCompleted(this, new BarrierYieldCalculationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BarrierYieldCalculations_ExternalProvider", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BarrierYieldCalculations_ExternalProvider(string SEN_SpotRate, string SEN_Vol, string SEN_DateOverrideFlag, string userEntityCode, string DepoCcy, string AltCcy, string CallPut, string BuySellFlag, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string optionStyle, string BarrierType, double LowerBarrier, double UpperBarrier, string TaxOn, double TaxRates, string SolveFor, double InputYield, string RMName, string BookName, string CustomerKey, string _InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, ref double oSpot, ref double oStrike, ref double oStrikePoints, ref double oVol, ref double oIR1, ref double oIR2, ref double oIR1_Compunded, ref double oIR2_Compunded, ref double oRawDelta, ref double Premium, ref double PremiumAnnualised, ref double TotalYield, ref double CustomerYield, ref double Premium_NonRounded, ref double PremiumAnnualised_NonRounded, ref double TotalYield_NonRounded, ref double oBoardRate, ref double oMMSpread, ref double opremiumSpread_cal, ref double Alt_Investment_Amount, ref string ErrorCode, ref string ErrorMsg, ref double InterestRateDepo_NonRounded, ref double InterestRateDepo_Rounded, ref double InterestRateAlt_NonRounded, ref double InterestRateAlt_Rounded, ref double PrincipleIntDepo, ref double PrincipleIntDepo_NonRounded, ref double PrincipleIntAlt, ref double OrdInterestAmount_NonRounded, ref double OrdInterestAmount_Rounded, ref double TaxAmount, ref double InterestRateDepo_Rounded_AfterTax, ref double InterestRateDepo_NonRounded_AfterTax, ref double InterestRateAlt_Rounded_AfterTax, ref double PremiumPayable, ref double PremiumReceivable, ref double MarginDepo_NonRounded, ref double MarginDepo_Rounded, ref double MarginBase_Rounded, ref double DeltaAmount_NonRounded, ref double DeltaAmount_Rounded, ref double PremiumSpreadDepo_NonRounded, ref double PremiumSpreadDepo_Rounded, ref string BreakEvenRate, ref double SwapPoints, ref double SwapPoints_NR, ref double ForwardRate, ref double ForwardRate_NR, ref double oRMMargin, ref string ExceptionType, ref string RFQID, ref double PremiumPayable_Rounded, ref double PremiumReceivable_Rounded, ref string oTradeDate, ref string oValueDate, ref string oSpotDate, ref string oFixingDate, ref string oMaturityDate, ref string oOptionCut, ref string oMarginBaseCcy, ref string QuoteValidityDateTime, ref string RFQSavedAt) {
            object[] results = this.Invoke("BarrierYieldCalculations_ExternalProvider", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_DateOverrideFlag,
                        userEntityCode,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        BuySellFlag,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        optionStyle,
                        BarrierType,
                        LowerBarrier,
                        UpperBarrier,
                        TaxOn,
                        TaxRates,
                        SolveFor,
                        InputYield,
                        RMName,
                        BookName,
                        CustomerKey,
                        _InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        oRawDelta,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt});
            oSpot = ((double)(results[1]));
            oStrike = ((double)(results[2]));
            oStrikePoints = ((double)(results[3]));
            oVol = ((double)(results[4]));
            oIR1 = ((double)(results[5]));
            oIR2 = ((double)(results[6]));
            oIR1_Compunded = ((double)(results[7]));
            oIR2_Compunded = ((double)(results[8]));
            oRawDelta = ((double)(results[9]));
            Premium = ((double)(results[10]));
            PremiumAnnualised = ((double)(results[11]));
            TotalYield = ((double)(results[12]));
            CustomerYield = ((double)(results[13]));
            Premium_NonRounded = ((double)(results[14]));
            PremiumAnnualised_NonRounded = ((double)(results[15]));
            TotalYield_NonRounded = ((double)(results[16]));
            oBoardRate = ((double)(results[17]));
            oMMSpread = ((double)(results[18]));
            opremiumSpread_cal = ((double)(results[19]));
            Alt_Investment_Amount = ((double)(results[20]));
            ErrorCode = ((string)(results[21]));
            ErrorMsg = ((string)(results[22]));
            InterestRateDepo_NonRounded = ((double)(results[23]));
            InterestRateDepo_Rounded = ((double)(results[24]));
            InterestRateAlt_NonRounded = ((double)(results[25]));
            InterestRateAlt_Rounded = ((double)(results[26]));
            PrincipleIntDepo = ((double)(results[27]));
            PrincipleIntDepo_NonRounded = ((double)(results[28]));
            PrincipleIntAlt = ((double)(results[29]));
            OrdInterestAmount_NonRounded = ((double)(results[30]));
            OrdInterestAmount_Rounded = ((double)(results[31]));
            TaxAmount = ((double)(results[32]));
            InterestRateDepo_Rounded_AfterTax = ((double)(results[33]));
            InterestRateDepo_NonRounded_AfterTax = ((double)(results[34]));
            InterestRateAlt_Rounded_AfterTax = ((double)(results[35]));
            PremiumPayable = ((double)(results[36]));
            PremiumReceivable = ((double)(results[37]));
            MarginDepo_NonRounded = ((double)(results[38]));
            MarginDepo_Rounded = ((double)(results[39]));
            MarginBase_Rounded = ((double)(results[40]));
            DeltaAmount_NonRounded = ((double)(results[41]));
            DeltaAmount_Rounded = ((double)(results[42]));
            PremiumSpreadDepo_NonRounded = ((double)(results[43]));
            PremiumSpreadDepo_Rounded = ((double)(results[44]));
            BreakEvenRate = ((string)(results[45]));
            SwapPoints = ((double)(results[46]));
            SwapPoints_NR = ((double)(results[47]));
            ForwardRate = ((double)(results[48]));
            ForwardRate_NR = ((double)(results[49]));
            oRMMargin = ((double)(results[50]));
            ExceptionType = ((string)(results[51]));
            RFQID = ((string)(results[52]));
            PremiumPayable_Rounded = ((double)(results[53]));
            PremiumReceivable_Rounded = ((double)(results[54]));
            oTradeDate = ((string)(results[55]));
            oValueDate = ((string)(results[56]));
            oSpotDate = ((string)(results[57]));
            oFixingDate = ((string)(results[58]));
            oMaturityDate = ((string)(results[59]));
            oOptionCut = ((string)(results[60]));
            oMarginBaseCcy = ((string)(results[61]));
            QuoteValidityDateTime = ((string)(results[62]));
            RFQSavedAt = ((string)(results[63]));
            return ((bool)(results[0]));
        }
        
        public void BarrierYieldCalculations_ExternalProviderAsync(string SEN_SpotRate, string SEN_Vol, string SEN_DateOverrideFlag, string userEntityCode, string DepoCcy, string AltCcy, string CallPut, string BuySellFlag, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string optionStyle, string BarrierType, double LowerBarrier, double UpperBarrier, string TaxOn, double TaxRates, string SolveFor, double InputYield, string RMName, string BookName, string CustomerKey, string _InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oSpot, double oStrike, double oStrikePoints, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double oRawDelta, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt) {
            this.BarrierYieldCalculations_ExternalProviderAsync(SEN_SpotRate, SEN_Vol, SEN_DateOverrideFlag, userEntityCode, DepoCcy, AltCcy, CallPut, BuySellFlag, PremiumBasedOn, EntityID, Strike, StrikePoints, LegType, LoginID, StrikeCount, NotionalDepo, CustPAN, RMMargin, optionStyle, BarrierType, LowerBarrier, UpperBarrier, TaxOn, TaxRates, SolveFor, InputYield, RMName, BookName, CustomerKey, _InputTenor, TradeDate, ValueDate, SpotDate, FixingDate, MaturityDate, ValueDays, InnerMode, ProductCode, RequestID, oSpot, oStrike, oStrikePoints, oVol, oIR1, oIR2, oIR1_Compunded, oIR2_Compunded, oRawDelta, Premium, PremiumAnnualised, TotalYield, CustomerYield, Premium_NonRounded, PremiumAnnualised_NonRounded, TotalYield_NonRounded, oBoardRate, oMMSpread, opremiumSpread_cal, Alt_Investment_Amount, ErrorCode, ErrorMsg, InterestRateDepo_NonRounded, InterestRateDepo_Rounded, InterestRateAlt_NonRounded, InterestRateAlt_Rounded, PrincipleIntDepo, PrincipleIntDepo_NonRounded, PrincipleIntAlt, OrdInterestAmount_NonRounded, OrdInterestAmount_Rounded, TaxAmount, InterestRateDepo_Rounded_AfterTax, InterestRateDepo_NonRounded_AfterTax, InterestRateAlt_Rounded_AfterTax, PremiumPayable, PremiumReceivable, MarginDepo_NonRounded, MarginDepo_Rounded, MarginBase_Rounded, DeltaAmount_NonRounded, DeltaAmount_Rounded, PremiumSpreadDepo_NonRounded, PremiumSpreadDepo_Rounded, BreakEvenRate, SwapPoints, SwapPoints_NR, ForwardRate, ForwardRate_NR, oRMMargin, ExceptionType, RFQID, PremiumPayable_Rounded, PremiumReceivable_Rounded, oTradeDate, oValueDate, oSpotDate, oFixingDate, oMaturityDate, oOptionCut, oMarginBaseCcy, QuoteValidityDateTime, RFQSavedAt, null);
        }
        
        public void BarrierYieldCalculations_ExternalProviderAsync(string SEN_SpotRate, string SEN_Vol, string SEN_DateOverrideFlag, string userEntityCode, string DepoCcy, string AltCcy, string CallPut, string BuySellFlag, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string optionStyle, string BarrierType, double LowerBarrier, double UpperBarrier, string TaxOn, double TaxRates, string SolveFor, double InputYield, string RMName, string BookName, string CustomerKey, string _InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oSpot, double oStrike, double oStrikePoints, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double oRawDelta, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt, object userState) {
            if ((this.BarrierYieldCalculations_ExternalProviderOperationCompleted == null)) {
                this.BarrierYieldCalculations_ExternalProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBarrierYieldCalculations_ExternalProviderOperationCompleted);
            }
            this.InvokeAsync("BarrierYieldCalculations_ExternalProvider", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_DateOverrideFlag,
                        userEntityCode,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        BuySellFlag,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        optionStyle,
                        BarrierType,
                        LowerBarrier,
                        UpperBarrier,
                        TaxOn,
                        TaxRates,
                        SolveFor,
                        InputYield,
                        RMName,
                        BookName,
                        CustomerKey,
                        _InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        oRawDelta,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt}, this.BarrierYieldCalculations_ExternalProviderOperationCompleted, userState);
        }
        
        private void OnBarrierYieldCalculations_ExternalProviderOperationCompleted(object arg) {
            if ((this.BarrierYieldCalculations_ExternalProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BarrierYieldCalculations_ExternalProviderCompleted(this, new BarrierYieldCalculations_ExternalProviderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetRatesetDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetRatesetDetails(ref System.Data.DataTable dtRateset) {
            object[] results = this.Invoke("GetRatesetDetails", new object[] {
                        dtRateset});
            dtRateset = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetRatesetDetailsAsync(System.Data.DataTable dtRateset) {
            this.GetRatesetDetailsAsync(dtRateset, null);
        }
        
        public void GetRatesetDetailsAsync(System.Data.DataTable dtRateset, object userState) {
            if ((this.GetRatesetDetailsOperationCompleted == null)) {
                this.GetRatesetDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRatesetDetailsOperationCompleted);
            }
            this.InvokeAsync("GetRatesetDetails", new object[] {
                        dtRateset}, this.GetRatesetDetailsOperationCompleted, userState);
        }
        
        private void OnGetRatesetDetailsOperationCompleted(object arg) {
            if ((this.GetRatesetDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRatesetDetailsCompleted(this, new GetRatesetDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDRTradableValueDaysList_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetDRTradableValueDaysList_Wrapper(string CurrencyPair, string EntityID, int ProductID, ref System.Data.DataTable dtDRDays, ref string DRDefaultDay) {
            object[] results = this.Invoke("GetDRTradableValueDaysList_Wrapper", new object[] {
                        CurrencyPair,
                        EntityID,
                        ProductID,
                        dtDRDays,
                        DRDefaultDay});
            dtDRDays = ((System.Data.DataTable)(results[1]));
            DRDefaultDay = ((string)(results[2]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetDRTradableValueDaysList_WrapperAsync(string CurrencyPair, string EntityID, int ProductID, System.Data.DataTable dtDRDays, string DRDefaultDay) {
            this.GetDRTradableValueDaysList_WrapperAsync(CurrencyPair, EntityID, ProductID, dtDRDays, DRDefaultDay, null);
        }
        
        public void GetDRTradableValueDaysList_WrapperAsync(string CurrencyPair, string EntityID, int ProductID, System.Data.DataTable dtDRDays, string DRDefaultDay, object userState) {
            if ((this.GetDRTradableValueDaysList_WrapperOperationCompleted == null)) {
                this.GetDRTradableValueDaysList_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDRTradableValueDaysList_WrapperOperationCompleted);
            }
            this.InvokeAsync("GetDRTradableValueDaysList_Wrapper", new object[] {
                        CurrencyPair,
                        EntityID,
                        ProductID,
                        dtDRDays,
                        DRDefaultDay}, this.GetDRTradableValueDaysList_WrapperOperationCompleted, userState);
        }
        
        private void OnGetDRTradableValueDaysList_WrapperOperationCompleted(object arg) {
            if ((this.GetDRTradableValueDaysList_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDRTradableValueDaysList_WrapperCompleted(this, new GetDRTradableValueDaysList_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCRTradableValueDaysList_Wrapper", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetCRTradableValueDaysList_Wrapper(string CurrencyPair, string BookName, string EntityID, ref System.Data.DataTable dtDRDays, ref int CRDefaultDay) {
            object[] results = this.Invoke("GetCRTradableValueDaysList_Wrapper", new object[] {
                        CurrencyPair,
                        BookName,
                        EntityID,
                        dtDRDays,
                        CRDefaultDay});
            dtDRDays = ((System.Data.DataTable)(results[1]));
            CRDefaultDay = ((int)(results[2]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetCRTradableValueDaysList_WrapperAsync(string CurrencyPair, string BookName, string EntityID, System.Data.DataTable dtDRDays, int CRDefaultDay) {
            this.GetCRTradableValueDaysList_WrapperAsync(CurrencyPair, BookName, EntityID, dtDRDays, CRDefaultDay, null);
        }
        
        public void GetCRTradableValueDaysList_WrapperAsync(string CurrencyPair, string BookName, string EntityID, System.Data.DataTable dtDRDays, int CRDefaultDay, object userState) {
            if ((this.GetCRTradableValueDaysList_WrapperOperationCompleted == null)) {
                this.GetCRTradableValueDaysList_WrapperOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCRTradableValueDaysList_WrapperOperationCompleted);
            }
            this.InvokeAsync("GetCRTradableValueDaysList_Wrapper", new object[] {
                        CurrencyPair,
                        BookName,
                        EntityID,
                        dtDRDays,
                        CRDefaultDay}, this.GetCRTradableValueDaysList_WrapperOperationCompleted, userState);
        }
        
        private void OnGetCRTradableValueDaysList_WrapperOperationCompleted(object arg) {
            if ((this.GetCRTradableValueDaysList_WrapperCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCRTradableValueDaysList_WrapperCompleted(this, new GetCRTradableValueDaysList_WrapperCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetYCInterpolationValues", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetYCInterpolationValues(string CurrencyCode, int TenorDays, ref string MidRate) {
            object[] results = this.Invoke("GetYCInterpolationValues", new object[] {
                        CurrencyCode,
                        TenorDays,
                        MidRate});
            MidRate = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetYCInterpolationValuesAsync(string CurrencyCode, int TenorDays, string MidRate) {
            this.GetYCInterpolationValuesAsync(CurrencyCode, TenorDays, MidRate, null);
        }
        
        public void GetYCInterpolationValuesAsync(string CurrencyCode, int TenorDays, string MidRate, object userState) {
            if ((this.GetYCInterpolationValuesOperationCompleted == null)) {
                this.GetYCInterpolationValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetYCInterpolationValuesOperationCompleted);
            }
            this.InvokeAsync("GetYCInterpolationValues", new object[] {
                        CurrencyCode,
                        TenorDays,
                        MidRate}, this.GetYCInterpolationValuesOperationCompleted, userState);
        }
        
        private void OnGetYCInterpolationValuesOperationCompleted(object arg) {
            if ((this.GetYCInterpolationValuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetYCInterpolationValuesCompleted(this, new GetYCInterpolationValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCurrencyAlias", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetCurrencyAlias(string CurrencyCode, int EntityID, int ProductID, ref string CurrencyAlias) {
            object[] results = this.Invoke("GetCurrencyAlias", new object[] {
                        CurrencyCode,
                        EntityID,
                        ProductID,
                        CurrencyAlias});
            CurrencyAlias = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetCurrencyAliasAsync(string CurrencyCode, int EntityID, int ProductID, string CurrencyAlias) {
            this.GetCurrencyAliasAsync(CurrencyCode, EntityID, ProductID, CurrencyAlias, null);
        }
        
        public void GetCurrencyAliasAsync(string CurrencyCode, int EntityID, int ProductID, string CurrencyAlias, object userState) {
            if ((this.GetCurrencyAliasOperationCompleted == null)) {
                this.GetCurrencyAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCurrencyAliasOperationCompleted);
            }
            this.InvokeAsync("GetCurrencyAlias", new object[] {
                        CurrencyCode,
                        EntityID,
                        ProductID,
                        CurrencyAlias}, this.GetCurrencyAliasOperationCompleted, userState);
        }
        
        private void OnGetCurrencyAliasOperationCompleted(object arg) {
            if ((this.GetCurrencyAliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCurrencyAliasCompleted(this, new GetCurrencyAliasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_ModelPricing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Get_ModelPricing(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string StandardCCYPair, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string TaxOn, double TaxRates, double PPFarStrike, double PPPercentage, double PPMinPremPercentage, bool ISPPProtected, string SolveFor, double InputYield, string Book, string MainRM, string CustomerKey, string InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, ref double oVol, ref double oIR1, ref double oIR2, ref double oIR1_Compunded, ref double oIR2_Compunded, ref double oTdCall, ref double oTFdCall, ref double oATM, ref double oTFdPut, ref double oTdPut, ref double oMidVol, ref double oBidVol, ref double oAskVol, ref double oDailyVol, ref double oPeriodVol, ref double oMidPrem, ref double oBidPrem, ref double oAskPrem, ref double oRaw_Delta, ref double oMarket_Delta, ref double oGamma, ref double oVega, ref double Premium, ref double PremiumAnnualised, ref double TotalYield, ref double CustomerYield, ref double Premium_NonRounded, ref double PremiumAnnualised_NonRounded, ref double TotalYield_NonRounded, ref double oSpot, ref double oStrike, ref double oStrikePoints, ref double oRawDelta, ref double oBoardRate, ref double oMMSpread, ref double opremiumSpread_cal, ref double Alt_Investment_Amount, ref string ErrorCode, ref string ErrorMsg, ref double InterestRateDepo_NonRounded, ref double InterestRateDepo_Rounded, ref double InterestRateAlt_NonRounded, ref double InterestRateAlt_Rounded, ref double PrincipleIntDepo, ref double PrincipleIntDepo_NonRounded, ref double PrincipleIntAlt, ref double OrdInterestAmount_NonRounded, ref double OrdInterestAmount_Rounded, ref double TaxAmount, ref double InterestRateDepo_Rounded_AfterTax, ref double InterestRateDepo_NonRounded_AfterTax, ref double InterestRateAlt_Rounded_AfterTax, ref double PremiumPayable, ref double PremiumReceivable, ref double MarginDepo_NonRounded, ref double MarginDepo_Rounded, ref double MarginBase_Rounded, ref double DeltaAmount_NonRounded, ref double DeltaAmount_Rounded, ref double PremiumSpreadDepo_NonRounded, ref double PremiumSpreadDepo_Rounded, ref string BreakEvenRate, ref double PremStrike, ref double PremStrike_FS, ref double Yield_without_Protection, ref double SwapPoints, ref double SwapPoints_NR, ref double ForwardRate, ref double ForwardRate_NR, ref double oRMMargin, ref string ExceptionType, ref string RFQID, ref double PremiumPayable_Rounded, ref double PremiumReceivable_Rounded, ref string oTradeDate, ref string oValueDate, ref string oSpotDate, ref string oFixingDate, ref string oMaturityDate, ref string oOptionCut, ref string oMarginBaseCcy, ref string QuoteValidityDateTime, ref string RFQSavedAt) {
            object[] results = this.Invoke("Get_ModelPricing", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_BoardRate,
                        SEN_MMSpread,
                        SEN_DateOverrideFlag,
                        StandardCCYPair,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        TaxOn,
                        TaxRates,
                        PPFarStrike,
                        PPPercentage,
                        PPMinPremPercentage,
                        ISPPProtected,
                        SolveFor,
                        InputYield,
                        Book,
                        MainRM,
                        CustomerKey,
                        InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        oTdCall,
                        oTFdCall,
                        oATM,
                        oTFdPut,
                        oTdPut,
                        oMidVol,
                        oBidVol,
                        oAskVol,
                        oDailyVol,
                        oPeriodVol,
                        oMidPrem,
                        oBidPrem,
                        oAskPrem,
                        oRaw_Delta,
                        oMarket_Delta,
                        oGamma,
                        oVega,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oRawDelta,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        PremStrike,
                        PremStrike_FS,
                        Yield_without_Protection,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt});
            oVol = ((double)(results[1]));
            oIR1 = ((double)(results[2]));
            oIR2 = ((double)(results[3]));
            oIR1_Compunded = ((double)(results[4]));
            oIR2_Compunded = ((double)(results[5]));
            oTdCall = ((double)(results[6]));
            oTFdCall = ((double)(results[7]));
            oATM = ((double)(results[8]));
            oTFdPut = ((double)(results[9]));
            oTdPut = ((double)(results[10]));
            oMidVol = ((double)(results[11]));
            oBidVol = ((double)(results[12]));
            oAskVol = ((double)(results[13]));
            oDailyVol = ((double)(results[14]));
            oPeriodVol = ((double)(results[15]));
            oMidPrem = ((double)(results[16]));
            oBidPrem = ((double)(results[17]));
            oAskPrem = ((double)(results[18]));
            oRaw_Delta = ((double)(results[19]));
            oMarket_Delta = ((double)(results[20]));
            oGamma = ((double)(results[21]));
            oVega = ((double)(results[22]));
            Premium = ((double)(results[23]));
            PremiumAnnualised = ((double)(results[24]));
            TotalYield = ((double)(results[25]));
            CustomerYield = ((double)(results[26]));
            Premium_NonRounded = ((double)(results[27]));
            PremiumAnnualised_NonRounded = ((double)(results[28]));
            TotalYield_NonRounded = ((double)(results[29]));
            oSpot = ((double)(results[30]));
            oStrike = ((double)(results[31]));
            oStrikePoints = ((double)(results[32]));
            oRawDelta = ((double)(results[33]));
            oBoardRate = ((double)(results[34]));
            oMMSpread = ((double)(results[35]));
            opremiumSpread_cal = ((double)(results[36]));
            Alt_Investment_Amount = ((double)(results[37]));
            ErrorCode = ((string)(results[38]));
            ErrorMsg = ((string)(results[39]));
            InterestRateDepo_NonRounded = ((double)(results[40]));
            InterestRateDepo_Rounded = ((double)(results[41]));
            InterestRateAlt_NonRounded = ((double)(results[42]));
            InterestRateAlt_Rounded = ((double)(results[43]));
            PrincipleIntDepo = ((double)(results[44]));
            PrincipleIntDepo_NonRounded = ((double)(results[45]));
            PrincipleIntAlt = ((double)(results[46]));
            OrdInterestAmount_NonRounded = ((double)(results[47]));
            OrdInterestAmount_Rounded = ((double)(results[48]));
            TaxAmount = ((double)(results[49]));
            InterestRateDepo_Rounded_AfterTax = ((double)(results[50]));
            InterestRateDepo_NonRounded_AfterTax = ((double)(results[51]));
            InterestRateAlt_Rounded_AfterTax = ((double)(results[52]));
            PremiumPayable = ((double)(results[53]));
            PremiumReceivable = ((double)(results[54]));
            MarginDepo_NonRounded = ((double)(results[55]));
            MarginDepo_Rounded = ((double)(results[56]));
            MarginBase_Rounded = ((double)(results[57]));
            DeltaAmount_NonRounded = ((double)(results[58]));
            DeltaAmount_Rounded = ((double)(results[59]));
            PremiumSpreadDepo_NonRounded = ((double)(results[60]));
            PremiumSpreadDepo_Rounded = ((double)(results[61]));
            BreakEvenRate = ((string)(results[62]));
            PremStrike = ((double)(results[63]));
            PremStrike_FS = ((double)(results[64]));
            Yield_without_Protection = ((double)(results[65]));
            SwapPoints = ((double)(results[66]));
            SwapPoints_NR = ((double)(results[67]));
            ForwardRate = ((double)(results[68]));
            ForwardRate_NR = ((double)(results[69]));
            oRMMargin = ((double)(results[70]));
            ExceptionType = ((string)(results[71]));
            RFQID = ((string)(results[72]));
            PremiumPayable_Rounded = ((double)(results[73]));
            PremiumReceivable_Rounded = ((double)(results[74]));
            oTradeDate = ((string)(results[75]));
            oValueDate = ((string)(results[76]));
            oSpotDate = ((string)(results[77]));
            oFixingDate = ((string)(results[78]));
            oMaturityDate = ((string)(results[79]));
            oOptionCut = ((string)(results[80]));
            oMarginBaseCcy = ((string)(results[81]));
            QuoteValidityDateTime = ((string)(results[82]));
            RFQSavedAt = ((string)(results[83]));
            return ((bool)(results[0]));
        }
        
        public void Get_ModelPricingAsync(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string StandardCCYPair, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string TaxOn, double TaxRates, double PPFarStrike, double PPPercentage, double PPMinPremPercentage, bool ISPPProtected, string SolveFor, double InputYield, string Book, string MainRM, string CustomerKey, string InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double oTdCall, double oTFdCall, double oATM, double oTFdPut, double oTdPut, double oMidVol, double oBidVol, double oAskVol, double oDailyVol, double oPeriodVol, double oMidPrem, double oBidPrem, double oAskPrem, double oRaw_Delta, double oMarket_Delta, double oGamma, double oVega, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oSpot, double oStrike, double oStrikePoints, double oRawDelta, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double PremStrike, double PremStrike_FS, double Yield_without_Protection, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt) {
            this.Get_ModelPricingAsync(SEN_SpotRate, SEN_Vol, SEN_BoardRate, SEN_MMSpread, SEN_DateOverrideFlag, StandardCCYPair, DepoCcy, AltCcy, CallPut, PremiumBasedOn, EntityID, Strike, StrikePoints, LegType, LoginID, StrikeCount, NotionalDepo, CustPAN, RMMargin, TaxOn, TaxRates, PPFarStrike, PPPercentage, PPMinPremPercentage, ISPPProtected, SolveFor, InputYield, Book, MainRM, CustomerKey, InputTenor, TradeDate, ValueDate, SpotDate, FixingDate, MaturityDate, ValueDays, InnerMode, ProductCode, RequestID, oVol, oIR1, oIR2, oIR1_Compunded, oIR2_Compunded, oTdCall, oTFdCall, oATM, oTFdPut, oTdPut, oMidVol, oBidVol, oAskVol, oDailyVol, oPeriodVol, oMidPrem, oBidPrem, oAskPrem, oRaw_Delta, oMarket_Delta, oGamma, oVega, Premium, PremiumAnnualised, TotalYield, CustomerYield, Premium_NonRounded, PremiumAnnualised_NonRounded, TotalYield_NonRounded, oSpot, oStrike, oStrikePoints, oRawDelta, oBoardRate, oMMSpread, opremiumSpread_cal, Alt_Investment_Amount, ErrorCode, ErrorMsg, InterestRateDepo_NonRounded, InterestRateDepo_Rounded, InterestRateAlt_NonRounded, InterestRateAlt_Rounded, PrincipleIntDepo, PrincipleIntDepo_NonRounded, PrincipleIntAlt, OrdInterestAmount_NonRounded, OrdInterestAmount_Rounded, TaxAmount, InterestRateDepo_Rounded_AfterTax, InterestRateDepo_NonRounded_AfterTax, InterestRateAlt_Rounded_AfterTax, PremiumPayable, PremiumReceivable, MarginDepo_NonRounded, MarginDepo_Rounded, MarginBase_Rounded, DeltaAmount_NonRounded, DeltaAmount_Rounded, PremiumSpreadDepo_NonRounded, PremiumSpreadDepo_Rounded, BreakEvenRate, PremStrike, PremStrike_FS, Yield_without_Protection, SwapPoints, SwapPoints_NR, ForwardRate, ForwardRate_NR, oRMMargin, ExceptionType, RFQID, PremiumPayable_Rounded, PremiumReceivable_Rounded, oTradeDate, oValueDate, oSpotDate, oFixingDate, oMaturityDate, oOptionCut, oMarginBaseCcy, QuoteValidityDateTime, RFQSavedAt, null);
        }
        
        public void Get_ModelPricingAsync(string SEN_SpotRate, string SEN_Vol, string SEN_BoardRate, string SEN_MMSpread, string SEN_DateOverrideFlag, string StandardCCYPair, string DepoCcy, string AltCcy, string CallPut, string PremiumBasedOn, int EntityID, string Strike, string StrikePoints, string LegType, string LoginID, double StrikeCount, double NotionalDepo, string CustPAN, double RMMargin, string TaxOn, double TaxRates, double PPFarStrike, double PPPercentage, double PPMinPremPercentage, bool ISPPProtected, string SolveFor, double InputYield, string Book, string MainRM, string CustomerKey, string InputTenor, System.DateTime TradeDate, System.DateTime ValueDate, System.DateTime SpotDate, System.DateTime FixingDate, System.DateTime MaturityDate, string ValueDays, string InnerMode, string ProductCode, string RequestID, double oVol, double oIR1, double oIR2, double oIR1_Compunded, double oIR2_Compunded, double oTdCall, double oTFdCall, double oATM, double oTFdPut, double oTdPut, double oMidVol, double oBidVol, double oAskVol, double oDailyVol, double oPeriodVol, double oMidPrem, double oBidPrem, double oAskPrem, double oRaw_Delta, double oMarket_Delta, double oGamma, double oVega, double Premium, double PremiumAnnualised, double TotalYield, double CustomerYield, double Premium_NonRounded, double PremiumAnnualised_NonRounded, double TotalYield_NonRounded, double oSpot, double oStrike, double oStrikePoints, double oRawDelta, double oBoardRate, double oMMSpread, double opremiumSpread_cal, double Alt_Investment_Amount, string ErrorCode, string ErrorMsg, double InterestRateDepo_NonRounded, double InterestRateDepo_Rounded, double InterestRateAlt_NonRounded, double InterestRateAlt_Rounded, double PrincipleIntDepo, double PrincipleIntDepo_NonRounded, double PrincipleIntAlt, double OrdInterestAmount_NonRounded, double OrdInterestAmount_Rounded, double TaxAmount, double InterestRateDepo_Rounded_AfterTax, double InterestRateDepo_NonRounded_AfterTax, double InterestRateAlt_Rounded_AfterTax, double PremiumPayable, double PremiumReceivable, double MarginDepo_NonRounded, double MarginDepo_Rounded, double MarginBase_Rounded, double DeltaAmount_NonRounded, double DeltaAmount_Rounded, double PremiumSpreadDepo_NonRounded, double PremiumSpreadDepo_Rounded, string BreakEvenRate, double PremStrike, double PremStrike_FS, double Yield_without_Protection, double SwapPoints, double SwapPoints_NR, double ForwardRate, double ForwardRate_NR, double oRMMargin, string ExceptionType, string RFQID, double PremiumPayable_Rounded, double PremiumReceivable_Rounded, string oTradeDate, string oValueDate, string oSpotDate, string oFixingDate, string oMaturityDate, string oOptionCut, string oMarginBaseCcy, string QuoteValidityDateTime, string RFQSavedAt, object userState) {
            if ((this.Get_ModelPricingOperationCompleted == null)) {
                this.Get_ModelPricingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_ModelPricingOperationCompleted);
            }
            this.InvokeAsync("Get_ModelPricing", new object[] {
                        SEN_SpotRate,
                        SEN_Vol,
                        SEN_BoardRate,
                        SEN_MMSpread,
                        SEN_DateOverrideFlag,
                        StandardCCYPair,
                        DepoCcy,
                        AltCcy,
                        CallPut,
                        PremiumBasedOn,
                        EntityID,
                        Strike,
                        StrikePoints,
                        LegType,
                        LoginID,
                        StrikeCount,
                        NotionalDepo,
                        CustPAN,
                        RMMargin,
                        TaxOn,
                        TaxRates,
                        PPFarStrike,
                        PPPercentage,
                        PPMinPremPercentage,
                        ISPPProtected,
                        SolveFor,
                        InputYield,
                        Book,
                        MainRM,
                        CustomerKey,
                        InputTenor,
                        TradeDate,
                        ValueDate,
                        SpotDate,
                        FixingDate,
                        MaturityDate,
                        ValueDays,
                        InnerMode,
                        ProductCode,
                        RequestID,
                        oVol,
                        oIR1,
                        oIR2,
                        oIR1_Compunded,
                        oIR2_Compunded,
                        oTdCall,
                        oTFdCall,
                        oATM,
                        oTFdPut,
                        oTdPut,
                        oMidVol,
                        oBidVol,
                        oAskVol,
                        oDailyVol,
                        oPeriodVol,
                        oMidPrem,
                        oBidPrem,
                        oAskPrem,
                        oRaw_Delta,
                        oMarket_Delta,
                        oGamma,
                        oVega,
                        Premium,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield,
                        Premium_NonRounded,
                        PremiumAnnualised_NonRounded,
                        TotalYield_NonRounded,
                        oSpot,
                        oStrike,
                        oStrikePoints,
                        oRawDelta,
                        oBoardRate,
                        oMMSpread,
                        opremiumSpread_cal,
                        Alt_Investment_Amount,
                        ErrorCode,
                        ErrorMsg,
                        InterestRateDepo_NonRounded,
                        InterestRateDepo_Rounded,
                        InterestRateAlt_NonRounded,
                        InterestRateAlt_Rounded,
                        PrincipleIntDepo,
                        PrincipleIntDepo_NonRounded,
                        PrincipleIntAlt,
                        OrdInterestAmount_NonRounded,
                        OrdInterestAmount_Rounded,
                        TaxAmount,
                        InterestRateDepo_Rounded_AfterTax,
                        InterestRateDepo_NonRounded_AfterTax,
                        InterestRateAlt_Rounded_AfterTax,
                        PremiumPayable,
                        PremiumReceivable,
                        MarginDepo_NonRounded,
                        MarginDepo_Rounded,
                        MarginBase_Rounded,
                        DeltaAmount_NonRounded,
                        DeltaAmount_Rounded,
                        PremiumSpreadDepo_NonRounded,
                        PremiumSpreadDepo_Rounded,
                        BreakEvenRate,
                        PremStrike,
                        PremStrike_FS,
                        Yield_without_Protection,
                        SwapPoints,
                        SwapPoints_NR,
                        ForwardRate,
                        ForwardRate_NR,
                        oRMMargin,
                        ExceptionType,
                        RFQID,
                        PremiumPayable_Rounded,
                        PremiumReceivable_Rounded,
                        oTradeDate,
                        oValueDate,
                        oSpotDate,
                        oFixingDate,
                        oMaturityDate,
                        oOptionCut,
                        oMarginBaseCcy,
                        QuoteValidityDateTime,
                        RFQSavedAt}, this.Get_ModelPricingOperationCompleted, userState);
        }
        
        private void OnGet_ModelPricingOperationCompleted(object arg) {
            if ((this.Get_ModelPricingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_ModelPricingCompleted(this, new Get_ModelPricingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
