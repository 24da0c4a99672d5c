#pragma warning disable 1591

namespace DorsaZa.CASHADJ_Service {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class TCashAdjustClient : System.ServiceModel.ClientBase<ITCashAdjust>, ITCashAdjust {
        public Dc_FillCashAdjustCommonData[] Get_Cash_Adjustment_CommonDataDeatils() {
            return base.Channel.Get_Cash_Adjustment_CommonDataDeatils();
        }
        
        public System.Threading.Tasks.Task<Dc_FillCashAdjustCommonData[]> Get_Cash_Adjustment_CommonDataDeatilsAsync() {
            return base.Channel.Get_Cash_Adjustment_CommonDataDeatilsAsync();
        }
        
        public Dc_FillCashAdjustCommonData[] Get_FDType_CommonDataDeatils() {
            return base.Channel.Get_FDType_CommonDataDeatils();
        }
        
        public System.Threading.Tasks.Task<Dc_FillCashAdjustCommonData[]> Get_FDType_CommonDataDeatilsAsync() {
            return base.Channel.Get_FDType_CommonDataDeatilsAsync();
        }
        
        public DC_CcyDetails[] Get_Ccy_Deatils() {
            return base.Channel.Get_Ccy_Deatils();
        }
        
        public System.Threading.Tasks.Task<DC_CcyDetails[]> Get_Ccy_DeatilsAsync() {
            return base.Channel.Get_Ccy_DeatilsAsync();
        }
        
        public Dc_FillCashAdjustCommonData[] Get_EQC_Term_Deposit_CommonDataDeatils() {
            return base.Channel.Get_EQC_Term_Deposit_CommonDataDeatils();
        }
        
        public System.Threading.Tasks.Task<Dc_FillCashAdjustCommonData[]> Get_EQC_Term_Deposit_CommonDataDeatilsAsync() {
            return base.Channel.Get_EQC_Term_Deposit_CommonDataDeatilsAsync();
        }
        
        public DC_AdditionalInfo[] Get_Days_From_Soft_Tenor(string Trade_Date, string I_Soft_tenor) {
            return base.Channel.Get_Days_From_Soft_Tenor(Trade_Date, I_Soft_tenor);
        }
        
        public System.Threading.Tasks.Task<DC_AdditionalInfo[]> Get_Days_From_Soft_TenorAsync(string Trade_Date, string I_Soft_tenor) {
            return base.Channel.Get_Days_From_Soft_TenorAsync(Trade_Date, I_Soft_tenor);
        }
        
        public DC_AdditionalInfo[] Get_a_no_from_frequency(string I_Frequency) {
            return base.Channel.Get_a_no_from_frequency(I_Frequency);
        }
        
        public System.Threading.Tasks.Task<DC_AdditionalInfo[]> Get_a_no_from_frequencyAsync(string I_Frequency) {
            return base.Channel.Get_a_no_from_frequencyAsync(I_Frequency);
        }
        
        public DC_AdditionalInfo[] Get_MMMaturityAmount(string I_NominalAmt, string I_IR, string I_Tenor, string I_InvType, string I_Frequency, string I_DayBasis) {
            return base.Channel.Get_MMMaturityAmount(I_NominalAmt, I_IR, I_Tenor, I_InvType, I_Frequency, I_DayBasis);
        }
        
        public System.Threading.Tasks.Task<DC_AdditionalInfo[]> Get_MMMaturityAmountAsync(string I_NominalAmt, string I_IR, string I_Tenor, string I_InvType, string I_Frequency, string I_DayBasis) {
            return base.Channel.Get_MMMaturityAmountAsync(I_NominalAmt, I_IR, I_Tenor, I_InvType, I_Frequency, I_DayBasis);
        }
        
        public object InvokeWCFService(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters) {
            return base.Channel.InvokeWCFService(wcfServiceUrl, contractName, operationName, operationParameters);
        }
        
        public System.Threading.Tasks.Task<object> InvokeWCFServiceAsync(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters) {
            return base.Channel.InvokeWCFServiceAsync(wcfServiceUrl, contractName, operationName, operationParameters);
        }
        
        public DC_AdditionalInfo[] Get_MaturityDate_For_Soft_Tenor_TD(string Trade_Date, string I_Soft_tenor) {
            return base.Channel.Get_MaturityDate_For_Soft_Tenor_TD(Trade_Date, I_Soft_tenor);
        }
        
        public System.Threading.Tasks.Task<DC_AdditionalInfo[]> Get_MaturityDate_For_Soft_Tenor_TDAsync(string Trade_Date, string I_Soft_tenor) {
            return base.Channel.Get_MaturityDate_For_Soft_Tenor_TDAsync(Trade_Date, I_Soft_tenor);
        }
        
        public GetFundBalanceAndHolding[] GetFundBalanceAndHolding(string strCurrency, string I_strAccountNo, string I_strFacilityCode, string strFundCode) {
            return base.Channel.GetFundBalanceAndHolding(strCurrency, I_strAccountNo, I_strFacilityCode, strFundCode);
        }
        
        public System.Threading.Tasks.Task<GetFundBalanceAndHolding[]> GetFundBalanceAndHoldingAsync(string strCurrency, string I_strAccountNo, string I_strFacilityCode, string strFundCode) {
            return base.Channel.GetFundBalanceAndHoldingAsync(strCurrency, I_strAccountNo, I_strFacilityCode, strFundCode);
        }
        
        public string Get_CustomerID(string I_CustomerName) {
            return base.Channel.Get_CustomerID(I_CustomerName);
        }
        
        public System.Threading.Tasks.Task<string> Get_CustomerIDAsync(string I_CustomerName) {
            return base.Channel.Get_CustomerIDAsync(I_CustomerName);
        }
    }
}

#pragma warning restore 1591
