namespace PelroRio.Services.DCI.WR_DCDCALC {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    /// <summary>
    ///USDCADHandlingStatus完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void USDCADHandlingStatusCompletedEventHandler(object sender, USDCADHandlingStatusCompletedEventArgs e);
    
    /// <summary>
    ///USDCADHandlingStatus完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class USDCADHandlingStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal USDCADHandlingStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public string ShowError {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string USDCADHandling {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <summary>
    ///Save_Deal完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Save_DealCompletedEventHandler(object sender, Save_DealCompletedEventArgs e);
    
    /// <summary>
    ///Save_Deal完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Save_DealCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal Save_DealCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string DealNumber {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public double NotionalAmount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[2]));
            }
        }
        
        public string DealingPair {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
        
        public string ValueDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
        
        public string FixingDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
        
        public string MaturityDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[6]));
            }
        }
        
        public string CustomerName {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[7]));
            }
        }
        
        public string RFQNumber {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[8]));
            }
        }
        
        public string BarrierType {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[9]));
            }
        }
        
        public string LowerBarrier {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[10]));
            }
        }
        
        public string ObservationStartDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[11]));
            }
        }
        
        public double BoardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[12]));
            }
        }
        
        public double BoardRateYieldAmountInvCCY {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[13]));
            }
        }
        
        public string BreakEvenRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[14]));
            }
        }
        
        public double CustomerYieldPercent {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[15]));
            }
        }
        
        public double DeltaAmount_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[16]));
            }
        }
        
        public double RawDelta {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[17]));
            }
        }
        
        public double ForwardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[18]));
            }
        }
        
        public double ForwardRate_NR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[19]));
            }
        }
        
        public double IR2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[20]));
            }
        }
        
        public double IR1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[21]));
            }
        }
        
        public double TotalYieldPerecent {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[22]));
            }
        }
        
        public double MarginInBaseCcy_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[23]));
            }
        }
        
        public string LocalMarginCurrency {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[24]));
            }
        }
        
        public double MarginInInvCcy_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[25]));
            }
        }
        
        public double RMMarginPerecent {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[26]));
            }
        }
        
        public string OptionCut {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[27]));
            }
        }
        
        public double Premium {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[28]));
            }
        }
        
        public double PremiumPayable {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[29]));
            }
        }
        
        public double PremiumAnnualised {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[30]));
            }
        }
        
        public double PremiumPercent {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[31]));
            }
        }
        
        public double RepaymentAmountAltCcy {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[32]));
            }
        }
        
        public double RepaymentAmountInvCCY {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[33]));
            }
        }
        
        public double RepaymentAmountInvCCYNR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[34]));
            }
        }
        
        public string SpotDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[35]));
            }
        }
        
        public double Spot {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[36]));
            }
        }
        
        public double Strike {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[37]));
            }
        }
        
        public string TradeDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[38]));
            }
        }
        
        public string UpperBarrier {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[39]));
            }
        }
        
        public double Vol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[40]));
            }
        }
        
        public double AltCcyInterestAmt_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[41]));
            }
        }
        
        public double InvCcyInterestAmt_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[42]));
            }
        }
        
        public string DealSavedAt {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[43]));
            }
        }
        
        public string ErrorCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[44]));
            }
        }
        
        public string ErrorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[45]));
            }
        }
    }
    
    /// <summary>
    ///PELRORIO_EntityTradablePairDetails完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_EntityTradablePairDetailsCompletedEventHandler(object sender, PELRORIO_EntityTradablePairDetailsCompletedEventArgs e);
    
    /// <summary>
    ///PELRORIO_EntityTradablePairDetails完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PELRORIO_EntityTradablePairDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PELRORIO_EntityTradablePairDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public System.Data.DataTable dtTradeCcy {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    ///Get_Book_Details_Of_RM_Wrapper完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_Book_Details_Of_RM_WrapperCompletedEventHandler(object sender, Get_Book_Details_Of_RM_WrapperCompletedEventArgs e);
    
    /// <summary>
    ///Get_Book_Details_Of_RM_Wrapper完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Get_Book_Details_Of_RM_WrapperCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal Get_Book_Details_Of_RM_WrapperCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public System.Data.DataTable dtBookDetails {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[1]));
            }
        }
        
        public string ErrorCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public string ErrorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[3]));
            }
        }
    }
    
    /// <summary>
    ///PELRORIO_WEBMTD_GetBusinessDate_Wrapper完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_GetBusinessDate_WrapperCompletedEventHandler(object sender, PELRORIO_WEBMTD_GetBusinessDate_WrapperCompletedEventArgs e);
    
    /// <summary>
    ///PELRORIO_WEBMTD_GetBusinessDate_Wrapper完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PELRORIO_WEBMTD_GetBusinessDate_WrapperCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal PELRORIO_WEBMTD_GetBusinessDate_WrapperCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public string BusinessDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string LocalDateTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <summary>
    ///BarrierYieldCalculations完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void BarrierYieldCalculationsCompletedEventHandler(object sender, BarrierYieldCalculationsCompletedEventArgs e);
    
    /// <summary>
    ///BarrierYieldCalculations完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrierYieldCalculationsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal BarrierYieldCalculationsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public double oSpot {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[1]));
            }
        }
        
        public double oStrike {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[2]));
            }
        }
        
        public double oStrikePoints {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[3]));
            }
        }
        
        public double oVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[4]));
            }
        }
        
        public double oIR1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[5]));
            }
        }
        
        public double oIR2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[6]));
            }
        }
        
        public double oIR1_Compunded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[7]));
            }
        }
        
        public double oIR2_Compunded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[8]));
            }
        }
        
        public double oRawDelta {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[9]));
            }
        }
        
        public double Premium {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[10]));
            }
        }
        
        public double PremiumAnnualised {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[11]));
            }
        }
        
        public double TotalYield {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[12]));
            }
        }
        
        public double CustomerYield {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[13]));
            }
        }
        
        public double Premium_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[14]));
            }
        }
        
        public double PremiumAnnualised_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[15]));
            }
        }
        
        public double TotalYield_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[16]));
            }
        }
        
        public double oBoardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[17]));
            }
        }
        
        public double oMMSpread {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[18]));
            }
        }
        
        public double opremiumSpread_cal {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[19]));
            }
        }
        
        public double Alt_Investment_Amount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[20]));
            }
        }
        
        public string ErrorCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[21]));
            }
        }
        
        public string ErrorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[22]));
            }
        }
        
        public double InterestRateDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[23]));
            }
        }
        
        public double InterestRateDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[24]));
            }
        }
        
        public double InterestRateAlt_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[25]));
            }
        }
        
        public double InterestRateAlt_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[26]));
            }
        }
        
        public double PrincipleIntDepo {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[27]));
            }
        }
        
        public double PrincipleIntDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[28]));
            }
        }
        
        public double PrincipleIntAlt {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[29]));
            }
        }
        
        public double OrdInterestAmount_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[30]));
            }
        }
        
        public double OrdInterestAmount_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[31]));
            }
        }
        
        public double TaxAmount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[32]));
            }
        }
        
        public double InterestRateDepo_Rounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[33]));
            }
        }
        
        public double InterestRateDepo_NonRounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[34]));
            }
        }
        
        public double InterestRateAlt_Rounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[35]));
            }
        }
        
        public double PremiumPayable {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[36]));
            }
        }
        
        public double PremiumReceivable {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[37]));
            }
        }
        
        public double MarginDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[38]));
            }
        }
        
        public double MarginDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[39]));
            }
        }
        
        public double MarginBase_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[40]));
            }
        }
        
        public double DeltaAmount_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[41]));
            }
        }
        
        public double DeltaAmount_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[42]));
            }
        }
        
        public double PremiumSpreadDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[43]));
            }
        }
        
        public double PremiumSpreadDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[44]));
            }
        }
        
        public string BreakEvenRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[45]));
            }
        }
        
        public double SwapPoints {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[46]));
            }
        }
        
        public double SwapPoints_NR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[47]));
            }
        }
        
        public double ForwardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[48]));
            }
        }
        
        public double ForwardRate_NR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[49]));
            }
        }
        
        public double oRMMargin {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[50]));
            }
        }
        
        public string ExceptionType {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[51]));
            }
        }
        
        public string RFQID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[52]));
            }
        }
        
        public double PremiumPayable_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[53]));
            }
        }
        
        public double PremiumReceivable_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[54]));
            }
        }
        
        public string oTradeDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[55]));
            }
        }
        
        public string oValueDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[56]));
            }
        }
        
        public string oSpotDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[57]));
            }
        }
        
        public string oFixingDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[58]));
            }
        }
        
        public string oMaturityDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[59]));
            }
        }
        
        public string oOptionCut {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[60]));
            }
        }
        
        public string oMarginBaseCcy {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[61]));
            }
        }
        
        public string QuoteValidityDateTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[62]));
            }
        }
        
        public string RFQSavedAt {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[63]));
            }
        }
    }
    
    /// <summary>
    ///BarrierYieldCalculations_ExternalProvider完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void BarrierYieldCalculations_ExternalProviderCompletedEventHandler(object sender, BarrierYieldCalculations_ExternalProviderCompletedEventArgs e);
    
    /// <summary>
    ///BarrierYieldCalculations_ExternalProvider完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrierYieldCalculations_ExternalProviderCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal BarrierYieldCalculations_ExternalProviderCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public double oSpot {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[1]));
            }
        }
        
        public double oStrike {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[2]));
            }
        }
        
        public double oStrikePoints {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[3]));
            }
        }
        
        public double oVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[4]));
            }
        }
        
        public double oIR1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[5]));
            }
        }
        
        public double oIR2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[6]));
            }
        }
        
        public double oIR1_Compunded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[7]));
            }
        }
        
        public double oIR2_Compunded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[8]));
            }
        }
        
        public double oRawDelta {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[9]));
            }
        }
        
        public double Premium {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[10]));
            }
        }
        
        public double PremiumAnnualised {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[11]));
            }
        }
        
        public double TotalYield {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[12]));
            }
        }
        
        public double CustomerYield {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[13]));
            }
        }
        
        public double Premium_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[14]));
            }
        }
        
        public double PremiumAnnualised_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[15]));
            }
        }
        
        public double TotalYield_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[16]));
            }
        }
        
        public double oBoardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[17]));
            }
        }
        
        public double oMMSpread {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[18]));
            }
        }
        
        public double opremiumSpread_cal {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[19]));
            }
        }
        
        public double Alt_Investment_Amount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[20]));
            }
        }
        
        public string ErrorCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[21]));
            }
        }
        
        public string ErrorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[22]));
            }
        }
        
        public double InterestRateDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[23]));
            }
        }
        
        public double InterestRateDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[24]));
            }
        }
        
        public double InterestRateAlt_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[25]));
            }
        }
        
        public double InterestRateAlt_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[26]));
            }
        }
        
        public double PrincipleIntDepo {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[27]));
            }
        }
        
        public double PrincipleIntDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[28]));
            }
        }
        
        public double PrincipleIntAlt {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[29]));
            }
        }
        
        public double OrdInterestAmount_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[30]));
            }
        }
        
        public double OrdInterestAmount_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[31]));
            }
        }
        
        public double TaxAmount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[32]));
            }
        }
        
        public double InterestRateDepo_Rounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[33]));
            }
        }
        
        public double InterestRateDepo_NonRounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[34]));
            }
        }
        
        public double InterestRateAlt_Rounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[35]));
            }
        }
        
        public double PremiumPayable {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[36]));
            }
        }
        
        public double PremiumReceivable {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[37]));
            }
        }
        
        public double MarginDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[38]));
            }
        }
        
        public double MarginDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[39]));
            }
        }
        
        public double MarginBase_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[40]));
            }
        }
        
        public double DeltaAmount_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[41]));
            }
        }
        
        public double DeltaAmount_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[42]));
            }
        }
        
        public double PremiumSpreadDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[43]));
            }
        }
        
        public double PremiumSpreadDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[44]));
            }
        }
        
        public string BreakEvenRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[45]));
            }
        }
        
        public double SwapPoints {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[46]));
            }
        }
        
        public double SwapPoints_NR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[47]));
            }
        }
        
        public double ForwardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[48]));
            }
        }
        
        public double ForwardRate_NR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[49]));
            }
        }
        
        public double oRMMargin {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[50]));
            }
        }
        
        public string ExceptionType {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[51]));
            }
        }
        
        public string RFQID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[52]));
            }
        }
        
        public double PremiumPayable_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[53]));
            }
        }
        
        public double PremiumReceivable_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[54]));
            }
        }
        
        public string oTradeDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[55]));
            }
        }
        
        public string oValueDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[56]));
            }
        }
        
        public string oSpotDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[57]));
            }
        }
        
        public string oFixingDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[58]));
            }
        }
        
        public string oMaturityDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[59]));
            }
        }
        
        public string oOptionCut {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[60]));
            }
        }
        
        public string oMarginBaseCcy {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[61]));
            }
        }
        
        public string QuoteValidityDateTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[62]));
            }
        }
        
        public string RFQSavedAt {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[63]));
            }
        }
    }
    
    /// <summary>
    ///GetRatesetDetails完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetRatesetDetailsCompletedEventHandler(object sender, GetRatesetDetailsCompletedEventArgs e);
    
    /// <summary>
    ///GetRatesetDetails完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetRatesetDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetRatesetDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public System.Data.DataTable dtRateset {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    ///GetDRTradableValueDaysList_Wrapper完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetDRTradableValueDaysList_WrapperCompletedEventHandler(object sender, GetDRTradableValueDaysList_WrapperCompletedEventArgs e);
    
    /// <summary>
    ///GetDRTradableValueDaysList_Wrapper完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDRTradableValueDaysList_WrapperCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDRTradableValueDaysList_WrapperCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public System.Data.DataTable dtDRDays {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[1]));
            }
        }
        
        public string DRDefaultDay {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <summary>
    ///GetCRTradableValueDaysList_Wrapper完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetCRTradableValueDaysList_WrapperCompletedEventHandler(object sender, GetCRTradableValueDaysList_WrapperCompletedEventArgs e);
    
    /// <summary>
    ///GetCRTradableValueDaysList_Wrapper完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetCRTradableValueDaysList_WrapperCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCRTradableValueDaysList_WrapperCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public System.Data.DataTable dtDRDays {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataTable)(this.results[1]));
            }
        }
        
        public int CRDefaultDay {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[2]));
            }
        }
    }
    
    /// <summary>
    ///GetYCInterpolationValues完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetYCInterpolationValuesCompletedEventHandler(object sender, GetYCInterpolationValuesCompletedEventArgs e);
    
    /// <summary>
    ///GetYCInterpolationValues完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetYCInterpolationValuesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetYCInterpolationValuesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public string MidRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    /// <summary>
    ///GetCurrencyAlias完了時に発生します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetCurrencyAliasCompletedEventHandler(object sender, GetCurrencyAliasCompletedEventArgs e);
    
    /// <summary>
    ///GetCurrencyAlias完了時のデータを提供します。
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetCurrencyAliasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetCurrencyAliasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public Database_Transaction_Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Database_Transaction_Response)(this.results[0]));
            }
        }
        
        public string CurrencyAlias {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
}
