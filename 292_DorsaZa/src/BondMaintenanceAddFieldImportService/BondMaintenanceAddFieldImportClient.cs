namespace DorsaZa.BondMaintenanceAddFieldImportService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BondMaintenanceAddFieldImportClient : System.ServiceModel.ClientBase<DorsaZa.BondMaintenanceAddFieldImportService.IBondMaintenanceAddFieldImport>, DorsaZa.BondMaintenanceAddFieldImportService.IBondMaintenanceAddFieldImport {
        public DC_SchemeDetails[] Get_SchemeCode() {
            return base.Channel.Get_SchemeCode();
        }
        
        public System.Threading.Tasks.Task<DC_SchemeDetails[]> Get_SchemeCodeAsync() {
            return base.Channel.Get_SchemeCodeAsync();
        }
        
        public DC_TemplateDetails[] Get_TemplateNames(string SchemeCode) {
            return base.Channel.Get_TemplateNames(SchemeCode);
        }
        
        public System.Threading.Tasks.Task<DC_TemplateDetails[]> Get_TemplateNamesAsync(string SchemeCode) {
            return base.Channel.Get_TemplateNamesAsync(SchemeCode);
        }
        
        public DC_ReturnStatus[] Update_Insert_RuleData(DC_AdditionalFieldDetails[] objAdditionalFieldDetails) {
            return base.Channel.Update_Insert_RuleData(objAdditionalFieldDetails);
        }
        
        public System.Threading.Tasks.Task<DC_ReturnStatus[]> Update_Insert_RuleDataAsync(DC_AdditionalFieldDetails[] objAdditionalFieldDetails) {
            return base.Channel.Update_Insert_RuleDataAsync(objAdditionalFieldDetails);
        }
    }
}
