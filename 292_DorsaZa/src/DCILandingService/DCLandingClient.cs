namespace DorsaZa.DCILandingService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DCLandingClient : System.ServiceModel.ClientBase<IDCLanding>, IDCLanding {
        
        public string getDCICcyPair(string strEntityId, string strProductId) {
            return base.Channel.getDCICcyPair(strEntityId, strProductId);
        }
        
        public System.Threading.Tasks.Task<string> getDCICcyPairAsync(string strEntityId, string strProductId) {
            return base.Channel.getDCICcyPairAsync(strEntityId, strProductId);
        }
        
        public string getDCITopData(string DataFor, string StartDate, string EndDate) {
            return base.Channel.getDCITopData(DataFor, StartDate, EndDate);
        }
        
        public System.Threading.Tasks.Task<string> getDCITopDataAsync(string DataFor, string StartDate, string EndDate) {
            return base.Channel.getDCITopDataAsync(DataFor, StartDate, EndDate);
        }
        
        public string getDCIHolidayDates(string Ccy, string Month, string Year) {
            return base.Channel.getDCIHolidayDates(Ccy, Month, Year);
        }
        
        public System.Threading.Tasks.Task<string> getDCIHolidayDatesAsync(string Ccy, string Month, string Year) {
            return base.Channel.getDCIHolidayDatesAsync(Ccy, Month, Year);
        }
        
        public DCILandingPageContract[] getDCIHolidayCcy() {
            return base.Channel.getDCIHolidayCcy();
        }
        
        public System.Threading.Tasks.Task<DCILandingPageContract[]> getDCIHolidayCcyAsync() {
            return base.Channel.getDCIHolidayCcyAsync();
        }
    }
}
