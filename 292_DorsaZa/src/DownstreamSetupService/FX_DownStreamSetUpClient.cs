namespace DorsaZa.DownstreamSetupService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class FX_DownStreamSetUpClient : System.ServiceModel.ClientBase<IFX_DownStreamSetUp>, IFX_DownStreamSetUp {
        
        public string Save_CounterParty_CurrencyPair_Record(CounterParty_Parameter oCounterParty_Parameter) {
            return base.Channel.Save_CounterParty_CurrencyPair_Record(oCounterParty_Parameter);
        }
        
        public System.Threading.Tasks.Task<string> Save_CounterParty_CurrencyPair_RecordAsync(CounterParty_Parameter oCounterParty_Parameter) {
            return base.Channel.Save_CounterParty_CurrencyPair_RecordAsync(oCounterParty_Parameter);
        }
        
        public string Update_CounterParty_CurrencyPair_Record(CounterParty_Parameter oCounterParty_Parameter) {
            return base.Channel.Update_CounterParty_CurrencyPair_Record(oCounterParty_Parameter);
        }
        
        public System.Threading.Tasks.Task<string> Update_CounterParty_CurrencyPair_RecordAsync(CounterParty_Parameter oCounterParty_Parameter) {
            return base.Channel.Update_CounterParty_CurrencyPair_RecordAsync(oCounterParty_Parameter);
        }
        
        public CurrencyTable[] Fill_CurrencyPair(string RiskMember, string BankBaseCurrency) {
            return base.Channel.Fill_CurrencyPair(RiskMember, BankBaseCurrency);
        }
        
        public System.Threading.Tasks.Task<CurrencyTable[]> Fill_CurrencyPairAsync(string RiskMember, string BankBaseCurrency) {
            return base.Channel.Fill_CurrencyPairAsync(RiskMember, BankBaseCurrency);
        }
        
        public FXCounterparty_Table[] Fill_CurrencyPair_GridData(long EntityID) {
            return base.Channel.Fill_CurrencyPair_GridData(EntityID);
        }
        
        public System.Threading.Tasks.Task<FXCounterparty_Table[]> Fill_CurrencyPair_GridDataAsync(long EntityID) {
            return base.Channel.Fill_CurrencyPair_GridDataAsync(EntityID);
        }
        
        public bool Save_TimeInterval(string Time_Interval, long EntityID) {
            return base.Channel.Save_TimeInterval(Time_Interval, EntityID);
        }
        
        public System.Threading.Tasks.Task<bool> Save_TimeIntervalAsync(string Time_Interval, long EntityID) {
            return base.Channel.Save_TimeIntervalAsync(Time_Interval, EntityID);
        }
        
        public TimeInterval_Table[] fill_TimeInterval(long EntityID) {
            return base.Channel.fill_TimeInterval(EntityID);
        }
        
        public System.Threading.Tasks.Task<TimeInterval_Table[]> fill_TimeIntervalAsync(long EntityID) {
            return base.Channel.fill_TimeIntervalAsync(EntityID);
        }
        
        public bool Delete_In_TimeInterval(string Time_Interval) {
            return base.Channel.Delete_In_TimeInterval(Time_Interval);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_In_TimeIntervalAsync(string Time_Interval) {
            return base.Channel.Delete_In_TimeIntervalAsync(Time_Interval);
        }
        
        public bool Save_Specified_Time(string SpecifiedTime) {
            return base.Channel.Save_Specified_Time(SpecifiedTime);
        }
        
        public System.Threading.Tasks.Task<bool> Save_Specified_TimeAsync(string SpecifiedTime) {
            return base.Channel.Save_Specified_TimeAsync(SpecifiedTime);
        }
        
        public string Insert_Update_CurrencyPair_Record(CounterParty_Parameter[] oCounterParty_Parameter) {
            return base.Channel.Insert_Update_CurrencyPair_Record(oCounterParty_Parameter);
        }
        
        public System.Threading.Tasks.Task<string> Insert_Update_CurrencyPair_RecordAsync(CounterParty_Parameter[] oCounterParty_Parameter) {
            return base.Channel.Insert_Update_CurrencyPair_RecordAsync(oCounterParty_Parameter);
        }
    }
}
