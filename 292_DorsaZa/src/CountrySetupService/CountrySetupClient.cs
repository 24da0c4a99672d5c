namespace DorsaZa.CountrySetupService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CountrySetupClient : System.ServiceModel.ClientBase<DorsaZa.CountrySetupService.ICountrySetup>, DorsaZa.CountrySetupService.ICountrySetup {
        public DorsaZa.CountrySetupService.PelroRio_Country_Details[] DB_Get_Country_Master() {
            return base.Channel.DB_Get_Country_Master();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CountrySetupService.PelroRio_Country_Details[]> DB_Get_Country_MasterAsync() {
            return base.Channel.DB_Get_Country_MasterAsync();
        }
        
        public bool DB_Insert_Update_Country_Details(InsertUpdateOptions I_udtOption, DorsaZa.CountrySetupService.PelroRio_Country_Details I_UdtCountryMaster, string strActive, string CaptureCountryIdInCountrySetup) {
            return base.Channel.DB_Insert_Update_Country_Details(I_udtOption, I_UdtCountryMaster, strActive, CaptureCountryIdInCountrySetup);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Insert_Update_Country_DetailsAsync(InsertUpdateOptions I_udtOption, DorsaZa.CountrySetupService.PelroRio_Country_Details I_UdtCountryMaster, string strActive, string CaptureCountryIdInCountrySetup) {
            return base.Channel.DB_Insert_Update_Country_DetailsAsync(I_udtOption, I_UdtCountryMaster, strActive, CaptureCountryIdInCountrySetup);
        }
    }
}
