namespace DorsaZa.BootsrappingGetDataService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class GetDataClient : System.ServiceModel.ClientBase<DorsaZa.BootsrappingGetDataService.IGetData>, DorsaZa.BootsrappingGetDataService.IGetData {
        
        public bool BootstrapYieldCurveGeneration() {
            return base.Channel.BootstrapYieldCurveGeneration();
        }
        
        public System.Threading.Tasks.Task<bool> BootstrapYieldCurveGenerationAsync() {
            return base.Channel.BootstrapYieldCurveGenerationAsync();
        }
        
        public bool UpdateRatesYieldCurveFromZCall() {
            return base.Channel.UpdateRatesYieldCurveFromZCall();
        }
        
        public System.Threading.Tasks.Task<bool> UpdateRatesYieldCurveFromZCallAsync() {
            return base.Channel.UpdateRatesYieldCurveFromZCallAsync();
        }
        
        public bool UpdateRYCRatesContinuousFromRatesSimple() {
            return base.Channel.UpdateRYCRatesContinuousFromRatesSimple();
        }
        
        public System.Threading.Tasks.Task<bool> UpdateRYCRatesContinuousFromRatesSimpleAsync() {
            return base.Channel.UpdateRYCRatesContinuousFromRatesSimpleAsync();
        }
    }
}
