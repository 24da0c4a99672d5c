namespace DorsaZa.BSCHLDService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class BSCHLDClient : System.ServiceModel.ClientBase<DorsaZa.BSCHLDService.IBSCHLD>, DorsaZa.BSCHLDService.IBSCHLD {
        
        public string Get_BSCHolding_Details(string Product_Name, string Product_Ref, string rowsPerPage, string pageNo, string I_Mode) {
            return base.Channel.Get_BSCHolding_Details(Product_Name, Product_Ref, rowsPerPage, pageNo, I_Mode);
        }
        
        public System.Threading.Tasks.Task<string> Get_BSCHolding_DetailsAsync(string Product_Name, string Product_Ref, string rowsPerPage, string pageNo, string I_Mode) {
            return base.Channel.Get_BSCHolding_DetailsAsync(Product_Name, Product_Ref, rowsPerPage, pageNo, I_Mode);
        }
        
        public Custodian[] FillCustodian() {
            return base.Channel.FillCustodian();
        }
        
        public System.Threading.Tasks.Task<Custodian[]> FillCustodianAsync() {
            return base.Channel.FillCustodianAsync();
        }
    }
}
