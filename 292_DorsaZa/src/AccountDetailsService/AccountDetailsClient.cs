namespace DorsaZa.AccountDetailsService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AccountDetailsClient : System.ServiceModel.ClientBase<DorsaZa.AccountDetailsService.IAccountDetails>, DorsaZa.AccountDetailsService.IAccountDetails {
        
        public DorsaZa.AccountDetailsService.DC_AccountDetails[] GetAccountDetails(string cif_id) {
            return base.Channel.GetAccountDetails(cif_id);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AccountDetailsService.DC_AccountDetails[]> GetAccountDetailsAsync(string cif_id) {
            return base.Channel.GetAccountDetailsAsync(cif_id);
        }
        
        public DorsaZa.AccountDetailsService.DC_FixedDepositDetails[] GetFixedDepositDetails(string cif_id) {
            return base.Channel.GetFixedDepositDetails(cif_id);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AccountDetailsService.DC_FixedDepositDetails[]> GetFixedDepositDetailsAsync(string cif_id) {
            return base.Channel.GetFixedDepositDetailsAsync(cif_id);
        }
        
        public DorsaZa.AccountDetailsService.DC_LoanDetails[] GetLoanDetails(string cif_id) {
            return base.Channel.GetLoanDetails(cif_id);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AccountDetailsService.DC_LoanDetails[]> GetLoanDetailsAsync(string cif_id) {
            return base.Channel.GetLoanDetailsAsync(cif_id);
        }
        
        public DorsaZa.AccountDetailsService.DC_TradeDetails[] GetTradeDetails(string cif_id) {
            return base.Channel.GetTradeDetails(cif_id);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AccountDetailsService.DC_TradeDetails[]> GetTradeDetailsAsync(string cif_id) {
            return base.Channel.GetTradeDetailsAsync(cif_id);
        }
    }
}
