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
    public partial class Get_ModelPricingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal Get_ModelPricingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public double oVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[1]));
            }
        }
        
        public double oIR1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[2]));
            }
        }
        
        public double oIR2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[3]));
            }
        }
        
        public double oIR1_Compunded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[4]));
            }
        }
        
        public double oIR2_Compunded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[5]));
            }
        }
        
        public double oTdCall {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[6]));
            }
        }
        
        public double oTFdCall {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[7]));
            }
        }
        
        public double oATM {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[8]));
            }
        }
        
        public double oTFdPut {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[9]));
            }
        }
        
        public double oTdPut {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[10]));
            }
        }
        
        public double oMidVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[11]));
            }
        }
        
        public double oBidVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[12]));
            }
        }
        
        public double oAskVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[13]));
            }
        }
        
        public double oDailyVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[14]));
            }
        }
        
        public double oPeriodVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[15]));
            }
        }
        
        public double oMidPrem {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[16]));
            }
        }
        
        public double oBidPrem {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[17]));
            }
        }
        
        public double oAskPrem {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[18]));
            }
        }
        
        public double oRaw_Delta {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[19]));
            }
        }
        
        public double oMarket_Delta {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[20]));
            }
        }
        
        public double oGamma {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[21]));
            }
        }
        
        public double oVega {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[22]));
            }
        }
        
        public double Premium {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[23]));
            }
        }
        
        public double PremiumAnnualised {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[24]));
            }
        }
        
        public double TotalYield {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[25]));
            }
        }
        
        public double CustomerYield {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[26]));
            }
        }
        
        public double Premium_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[27]));
            }
        }
        
        public double PremiumAnnualised_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[28]));
            }
        }
        
        public double TotalYield_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[29]));
            }
        }
        
        public double oSpot {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[30]));
            }
        }
        
        public double oStrike {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[31]));
            }
        }
        
        public double oStrikePoints {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[32]));
            }
        }
        
        public double oRawDelta {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[33]));
            }
        }
        
        public double oBoardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[34]));
            }
        }
        
        public double oMMSpread {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[35]));
            }
        }
        
        public double opremiumSpread_cal {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[36]));
            }
        }
        
        public double Alt_Investment_Amount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[37]));
            }
        }
        
        public string ErrorCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[38]));
            }
        }
        
        public string ErrorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[39]));
            }
        }
        
        public double InterestRateDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[40]));
            }
        }
        
        public double InterestRateDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[41]));
            }
        }
        
        public double InterestRateAlt_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[42]));
            }
        }
        
        public double InterestRateAlt_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[43]));
            }
        }
        
        public double PrincipleIntDepo {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[44]));
            }
        }
        
        public double PrincipleIntDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[45]));
            }
        }
        
        public double PrincipleIntAlt {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[46]));
            }
        }
        
        public double OrdInterestAmount_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[47]));
            }
        }
        
        public double OrdInterestAmount_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[48]));
            }
        }
        
        public double TaxAmount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[49]));
            }
        }
        
        public double InterestRateDepo_Rounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[50]));
            }
        }
        
        public double InterestRateDepo_NonRounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[51]));
            }
        }
        
        public double InterestRateAlt_Rounded_AfterTax {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[52]));
            }
        }
        
        public double PremiumPayable {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[53]));
            }
        }
        
        public double PremiumReceivable {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[54]));
            }
        }
        
        public double MarginDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[55]));
            }
        }
        
        public double MarginDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[56]));
            }
        }
        
        public double MarginBase_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[57]));
            }
        }
        
        public double DeltaAmount_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[58]));
            }
        }
        
        public double DeltaAmount_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[59]));
            }
        }
        
        public double PremiumSpreadDepo_NonRounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[60]));
            }
        }
        
        public double PremiumSpreadDepo_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[61]));
            }
        }
        
        public string BreakEvenRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[62]));
            }
        }
        
        public double PremStrike {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[63]));
            }
        }
        
        public double PremStrike_FS {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[64]));
            }
        }
        
        public double Yield_without_Protection {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[65]));
            }
        }
        
        public double SwapPoints {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[66]));
            }
        }
        
        public double SwapPoints_NR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[67]));
            }
        }
        
        public double ForwardRate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[68]));
            }
        }
        
        public double ForwardRate_NR {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[69]));
            }
        }
        
        public double oRMMargin {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[70]));
            }
        }
        
        public string ExceptionType {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[71]));
            }
        }
        
        public string RFQID {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[72]));
            }
        }
        
        public double PremiumPayable_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[73]));
            }
        }
        
        public double PremiumReceivable_Rounded {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[74]));
            }
        }
        
        public string oTradeDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[75]));
            }
        }
        
        public string oValueDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[76]));
            }
        }
        
        public string oSpotDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[77]));
            }
        }
        
        public string oFixingDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[78]));
            }
        }
        
        public string oMaturityDate {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[79]));
            }
        }
        
        public string oOptionCut {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[80]));
            }
        }
        
        public string oMarginBaseCcy {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[81]));
            }
        }
        
        public string QuoteValidityDateTime {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[82]));
            }
        }
        
        public string RFQSavedAt {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[83]));
            }
        }
    }
}

#pragma warning restore 1591
