namespace DorsaZa.CollateralCalculationService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CollateralCalculationServiceClient : System.ServiceModel.ClientBase<ICollateralCalculationService>, ICollateralCalculationService {
        
        public bool Collateral_Calculation(string I_CustomerGroup, string I_CustomerGroupId, string RevalulationOutput, int EntityID, string Note_Master_Id, string UserName, string CallingParm) {
            return base.Channel.Collateral_Calculation(I_CustomerGroup, I_CustomerGroupId, RevalulationOutput, EntityID, Note_Master_Id, UserName, CallingParm);
        }
        
        public System.Threading.Tasks.Task<bool> Collateral_CalculationAsync(string I_CustomerGroup, string I_CustomerGroupId, string RevalulationOutput, int EntityID, string Note_Master_Id, string UserName, string CallingParm) {
            return base.Channel.Collateral_CalculationAsync(I_CustomerGroup, I_CustomerGroupId, RevalulationOutput, EntityID, Note_Master_Id, UserName, CallingParm);
        }
    }
}
