namespace DorsaZa.DateScheduleService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DateScheduleClient : System.ServiceModel.ClientBase<IDateSchedule>, IDateSchedule {
        
        public DC_DateSchedule[] GetDateSchedule_Records(string strFromDate) {
            return base.Channel.GetDateSchedule_Records(strFromDate);
        }
        
        public System.Threading.Tasks.Task<DC_DateSchedule[]> GetDateSchedule_RecordsAsync(string strFromDate) {
            return base.Channel.GetDateSchedule_RecordsAsync(strFromDate);
        }
        
        public bool ImportPartialDataFromExcel(DateScheduleDef objDateSchedule, string AppUser, DC_DateSchedule[] dschedule) {
            return base.Channel.ImportPartialDataFromExcel(objDateSchedule, AppUser, dschedule);
        }
        
        public System.Threading.Tasks.Task<bool> ImportPartialDataFromExcelAsync(DateScheduleDef objDateSchedule, string AppUser, DC_DateSchedule[] dschedule) {
            return base.Channel.ImportPartialDataFromExcelAsync(objDateSchedule, AppUser, dschedule);
        }
    }
}
