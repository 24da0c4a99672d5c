namespace DorsaZa.DatabaseGrowthCheck {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DatabaseGrowthCheckClient : System.ServiceModel.ClientBase<IDatabaseGrowthCheck>, IDatabaseGrowthCheck {
        
        public DC_DatabaseGrowthDetails[] Get_DatabaseGrowthDetails() {
            return base.Channel.Get_DatabaseGrowthDetails();
        }
        
        public System.Threading.Tasks.Task<DC_DatabaseGrowthDetails[]> Get_DatabaseGrowthDetailsAsync() {
            return base.Channel.Get_DatabaseGrowthDetailsAsync();
        }
    }
}
