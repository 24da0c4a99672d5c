namespace DorsaZa.BondIssueMasterService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class IssueMasterClient : System.ServiceModel.ClientBase<DorsaZa.BondIssueMasterService.IIssueMaster>, DorsaZa.BondIssueMasterService.IIssueMaster {
        public Entity_details[] Get_Entity_Details(string I_strUser) {
            return base.Channel.Get_Entity_Details(I_strUser);
        }
        
        public System.Threading.Tasks.Task<Entity_details[]> Get_Entity_DetailsAsync(string I_strUser) {
            return base.Channel.Get_Entity_DetailsAsync(I_strUser);
        }
        
        public Issue_Master[] DBGet_grid_data(string I_EntityId, string issuersearch, string Mode) {
            return base.Channel.DBGet_grid_data(I_EntityId, issuersearch, Mode);
        }
        
        public System.Threading.Tasks.Task<Issue_Master[]> DBGet_grid_dataAsync(string I_EntityId, string issuersearch, string Mode) {
            return base.Channel.DBGet_grid_dataAsync(I_EntityId, issuersearch, Mode);
        }
        
        public bool DBInsertData(Issue_Master oparam, string mode) {
            return base.Channel.DBInsertData(oparam, mode);
        }
        
        public System.Threading.Tasks.Task<bool> DBInsertDataAsync(Issue_Master oparam, string mode) {
            return base.Channel.DBInsertDataAsync(oparam, mode);
        }
        
        public bool Update_Act_Deact(Issue_Master oparam) {
            return base.Channel.Update_Act_Deact(oparam);
        }
        
        public System.Threading.Tasks.Task<bool> Update_Act_DeactAsync(Issue_Master oparam) {
            return base.Channel.Update_Act_DeactAsync(oparam);
        }
        
        public bool DB_VerifyReject(string IssuerID, string Mode) {
            return base.Channel.DB_VerifyReject(IssuerID, Mode);
        }
        
        public System.Threading.Tasks.Task<bool> DB_VerifyRejectAsync(string IssuerID, string Mode) {
            return base.Channel.DB_VerifyRejectAsync(IssuerID, Mode);
        }
        
        public bool DBCheck_issuermaster(string issuerName, string entity_id) {
            return base.Channel.DBCheck_issuermaster(issuerName, entity_id);
        }
        
        public System.Threading.Tasks.Task<bool> DBCheck_issuermasterAsync(string issuerName, string entity_id) {
            return base.Channel.DBCheck_issuermasterAsync(issuerName, entity_id);
        }
        
        public Country_Details[] Get_Country_data() {
            return base.Channel.Get_Country_data();
        }
        
        public System.Threading.Tasks.Task<Country_Details[]> Get_Country_dataAsync() {
            return base.Channel.Get_Country_dataAsync();
        }
        
        public bool ImportPartialDataFromExcel(string AppUser, UDTSchema_DTO[] ds) {
            return base.Channel.ImportPartialDataFromExcel(AppUser, ds);
        }
        
        public System.Threading.Tasks.Task<bool> ImportPartialDataFromExcelAsync(string AppUser, UDTSchema_DTO[] ds) {
            return base.Channel.ImportPartialDataFromExcelAsync(AppUser, ds);
        }
    }
}
