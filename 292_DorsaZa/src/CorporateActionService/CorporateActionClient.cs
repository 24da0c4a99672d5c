namespace DorsaZa.CorporateActionService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CorporateActionClient : System.ServiceModel.ClientBase<DorsaZa.CorporateActionService.ICorporateAction>, DorsaZa.CorporateActionService.ICorporateAction {
        public GetCorporateActionsDTO[] GetCorporateActions(DorsaZa.CorporateActionService.ICorporateActions oICorporateActions) {
            return base.Channel.GetCorporateActions(oICorporateActions);
        }
        
        public System.Threading.Tasks.Task<GetCorporateActionsDTO[]> GetCorporateActionsAsync(DorsaZa.CorporateActionService.ICorporateActions oICorporateActions) {
            return base.Channel.GetCorporateActionsAsync(oICorporateActions);
        }
        
        public Get_CorporateActionsDetailsDTO[] Get_CorporateActionsDetails(DorsaZa.CorporateActionService.ICorporateActionsDetails oICorporateActionsDetails) {
            return base.Channel.Get_CorporateActionsDetails(oICorporateActionsDetails);
        }
        
        public System.Threading.Tasks.Task<Get_CorporateActionsDetailsDTO[]> Get_CorporateActionsDetailsAsync(DorsaZa.CorporateActionService.ICorporateActionsDetails oICorporateActionsDetails) {
            return base.Channel.Get_CorporateActionsDetailsAsync(oICorporateActionsDetails);
        }
    }
}
