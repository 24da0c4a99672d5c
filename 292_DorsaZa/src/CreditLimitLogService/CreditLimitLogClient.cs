namespace DorsaZa.CreditLimitLogService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreditLimitLogClient : System.ServiceModel.ClientBase<DorsaZa.CreditLimitLogService.ICreditLimitLog>, DorsaZa.CreditLimitLogService.ICreditLimitLog {
        public DorsaZa.CreditLimitLogService.CreditLimitLog[] DisplayCreditOfficer(string EntityID) {
            return base.Channel.DisplayCreditOfficer(EntityID);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CreditLimitLogService.CreditLimitLog[]> DisplayCreditOfficerAsync(string EntityID) {
            return base.Channel.DisplayCreditOfficerAsync(EntityID);
        }
        
        public DorsaZa.CreditLimitLogService.Settlement_Limits[] Get_CreditLimitData(DorsaZa.CreditLimitLogService.Inp_CreditLimitData objInp_CreditLimitData) {
            return base.Channel.Get_CreditLimitData(objInp_CreditLimitData);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CreditLimitLogService.Settlement_Limits[]> Get_CreditLimitDataAsync(DorsaZa.CreditLimitLogService.Inp_CreditLimitData objInp_CreditLimitData) {
            return base.Channel.Get_CreditLimitDataAsync(objInp_CreditLimitData);
        }
    }
}
