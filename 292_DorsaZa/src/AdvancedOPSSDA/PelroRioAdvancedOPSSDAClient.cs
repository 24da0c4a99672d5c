namespace DorsaZa.AdvancedOPSSDA {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRioAdvancedOPSSDAClient : System.ServiceModel.ClientBase<DorsaZa.AdvancedOPSSDA.IPelroRioAdvancedOPSSDA>, DorsaZa.AdvancedOPSSDA.IPelroRioAdvancedOPSSDA {
        
        public DorsaZa.AdvancedOPSSDA.PelroRioHolidayDataResponseDTO GetHolidayData(DorsaZa.AdvancedOPSSDA.PelroRioHolidayDataRequestDTO request) {
            return base.Channel.GetHolidayData(request);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdvancedOPSSDA.PelroRioHolidayDataResponseDTO> GetHolidayDataAsync(DorsaZa.AdvancedOPSSDA.PelroRioHolidayDataRequestDTO request) {
            return base.Channel.GetHolidayDataAsync(request);
        }
        
        public DorsaZa.AdvancedOPSSDA.PelroRioDealScheduleDataResponseDTO GetDealDataByLinkNo(DorsaZa.AdvancedOPSSDA.PelroRioDealScheduleDataRequestDTO request) {
            return base.Channel.GetDealDataByLinkNo(request);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdvancedOPSSDA.PelroRioDealScheduleDataResponseDTO> GetDealDataByLinkNoAsync(DorsaZa.AdvancedOPSSDA.PelroRioDealScheduleDataRequestDTO request) {
            return base.Channel.GetDealDataByLinkNoAsync(request);
        }
        
        public DorsaZa.AdvancedOPSSDA.PelroRioScheduleDataUpdateResponseDTO UpdateDealScheduleData(DorsaZa.AdvancedOPSSDA.PelroRioScheduleDataUpdateRequestDTO request) {
            return base.Channel.UpdateDealScheduleData(request);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdvancedOPSSDA.PelroRioScheduleDataUpdateResponseDTO> UpdateDealScheduleDataAsync(DorsaZa.AdvancedOPSSDA.PelroRioScheduleDataUpdateRequestDTO request) {
            return base.Channel.UpdateDealScheduleDataAsync(request);
        }
    }
}
