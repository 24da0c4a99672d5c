namespace DorsaZa.BondsWikiService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Bonds_WikiClient : System.ServiceModel.ClientBase<DorsaZa.BondsWikiService.IBonds_Wiki>, DorsaZa.BondsWikiService.IBonds_Wiki {
        public Issuer[] FillIssuerList() {
            return base.Channel.FillIssuerList();
        }
        
        public System.Threading.Tasks.Task<Issuer[]> FillIssuerListAsync() {
            return base.Channel.FillIssuerListAsync();
        }
        
        public Issuer[] fillGridIssuerNameSearched(string country) {
            return base.Channel.fillGridIssuerNameSearched(country);
        }
        
        public System.Threading.Tasks.Task<Issuer[]> fillGridIssuerNameSearchedAsync(string country) {
            return base.Channel.fillGridIssuerNameSearchedAsync(country);
        }
        
        public PopUpTable[] FillGridPopUp(string country, string Product_Name) {
            return base.Channel.FillGridPopUp(country, Product_Name);
        }
        
        public System.Threading.Tasks.Task<PopUpTable[]> FillGridPopUpAsync(string country, string Product_Name) {
            return base.Channel.FillGridPopUpAsync(country, Product_Name);
        }
        
        public Product_NameTable[] GetProductNames(string country) {
            return base.Channel.GetProductNames(country);
        }
        
        public System.Threading.Tasks.Task<Product_NameTable[]> GetProductNamesAsync(string country) {
            return base.Channel.GetProductNamesAsync(country);
        }
    }
}
