namespace DorsaZa.ELIDateScheduleService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ELIDateScheduleClient : System.ServiceModel.ClientBase<IELIDateSchedule>, IELIDateSchedule {
        
        public DC_DateSchedule[] GetDateSchedule_Records(string strFromDate, string Active_Flag) {
            return base.Channel.GetDateSchedule_Records(strFromDate, Active_Flag);
        }
        
        public System.Threading.Tasks.Task<DC_DateSchedule[]> GetDateSchedule_RecordsAsync(string strFromDate, string Active_Flag) {
            return base.Channel.GetDateSchedule_RecordsAsync(strFromDate, Active_Flag);
        }
        
        public bool ImportPartialDataFromExcel(DateScheduleDef objDateSchedule, string AppUser, DC_DateSchedule[] dschedule) {
            return base.Channel.ImportPartialDataFromExcel(objDateSchedule, AppUser, dschedule);
        }
        
        public System.Threading.Tasks.Task<bool> ImportPartialDataFromExcelAsync(DateScheduleDef objDateSchedule, string AppUser, DC_DateSchedule[] dschedule) {
            return base.Channel.ImportPartialDataFromExcelAsync(objDateSchedule, AppUser, dschedule);
        }
    }
}
