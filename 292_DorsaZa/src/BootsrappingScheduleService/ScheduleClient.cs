namespace DorsaZa.BootsrappingScheduleService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ScheduleClient : System.ServiceModel.ClientBase<DorsaZa.BootsrappingScheduleService.ISchedule>, DorsaZa.BootsrappingScheduleService.ISchedule {
        
        public bool BootstrapScheduleGeneration(System.DateTime SystemDate, int EDFFlag) {
            return base.Channel.BootstrapScheduleGeneration(SystemDate, EDFFlag);
        }
        
        public System.Threading.Tasks.Task<bool> BootstrapScheduleGenerationAsync(System.DateTime SystemDate, int EDFFlag) {
            return base.Channel.BootstrapScheduleGenerationAsync(SystemDate, EDFFlag);
        }
    }
}
