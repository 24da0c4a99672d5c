namespace DorsaZa.DealCancellation {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PelroRio_DealCancellationClient : System.ServiceModel.ClientBase<IPelroRio_DealCancellation>, IPelroRio_DealCancellation {
        
        public DC_DealDetails[] Get_DealDetails(string DealNo, string Deal_Type, string Entity_ID, string FromDate, string ToDate) {
            return base.Channel.Get_DealDetails(DealNo, Deal_Type, Entity_ID, FromDate, ToDate);
        }
        
        public System.Threading.Tasks.Task<DC_DealDetails[]> Get_DealDetailsAsync(string DealNo, string Deal_Type, string Entity_ID, string FromDate, string ToDate) {
            return base.Channel.Get_DealDetailsAsync(DealNo, Deal_Type, Entity_ID, FromDate, ToDate);
        }
        
        public string Get_Days_ForDepoCcy(string I_strDepCcy) {
            return base.Channel.Get_Days_ForDepoCcy(I_strDepCcy);
        }
        
        public System.Threading.Tasks.Task<string> Get_Days_ForDepoCcyAsync(string I_strDepCcy) {
            return base.Channel.Get_Days_ForDepoCcyAsync(I_strDepCcy);
        }
        
        public DC_DeletionReason[] Get_FXO_Deletion_Reason(DC_DeletionReasonParam oDC_DeletionReasonParam) {
            return base.Channel.Get_FXO_Deletion_Reason(oDC_DeletionReasonParam);
        }
        
        public System.Threading.Tasks.Task<DC_DeletionReason[]> Get_FXO_Deletion_ReasonAsync(DC_DeletionReasonParam oDC_DeletionReasonParam) {
            return base.Channel.Get_FXO_Deletion_ReasonAsync(oDC_DeletionReasonParam);
        }
        
        public DC_EventOffsetDaySetting[] Read_Meta_Config_EventOffset_DaySetting(string Transaction_Type, string TRANSACTION_Mode, string strEntityId, string UseEntityBasedMetaData) {
            return base.Channel.Read_Meta_Config_EventOffset_DaySetting(Transaction_Type, TRANSACTION_Mode, strEntityId, UseEntityBasedMetaData);
        }
        
        public System.Threading.Tasks.Task<DC_EventOffsetDaySetting[]> Read_Meta_Config_EventOffset_DaySettingAsync(string Transaction_Type, string TRANSACTION_Mode, string strEntityId, string UseEntityBasedMetaData) {
            return base.Channel.Read_Meta_Config_EventOffset_DaySettingAsync(Transaction_Type, TRANSACTION_Mode, strEntityId, UseEntityBasedMetaData);
        }
        
        public DC_HolidayCcyPairs[] GetHolidayCcyPairs(string strCondition, string strFromDate, int intTenorDays) {
            return base.Channel.GetHolidayCcyPairs(strCondition, strFromDate, intTenorDays);
        }
        
        public System.Threading.Tasks.Task<DC_HolidayCcyPairs[]> GetHolidayCcyPairsAsync(string strCondition, string strFromDate, int intTenorDays) {
            return base.Channel.GetHolidayCcyPairsAsync(strCondition, strFromDate, intTenorDays);
        }
        
        public ReadAttachedACDetailsDLADataContract[] DB_Read_Attached_AC_Details_DLA(ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract) {
            return base.Channel.DB_Read_Attached_AC_Details_DLA(ReadAttachedACDetailsDLADataContract);
        }
        
        public System.Threading.Tasks.Task<ReadAttachedACDetailsDLADataContract[]> DB_Read_Attached_AC_Details_DLAAsync(ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract) {
            return base.Channel.DB_Read_Attached_AC_Details_DLAAsync(ReadAttachedACDetailsDLADataContract);
        }
        
        public bool ProcessDCDDL(ParameterForDeleteDataContract oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract, ConfigsDataContract oConfigsDataContract) {
            return base.Channel.ProcessDCDDL(oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract, oConfigsDataContract);
        }
        
        public System.Threading.Tasks.Task<bool> ProcessDCDDLAsync(ParameterForDeleteDataContract oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract[] ReadAttachedACDetailsDLADataContract, ConfigsDataContract oConfigsDataContract) {
            return base.Channel.ProcessDCDDLAsync(oParameterForDeleteDataContract, ReadAttachedACDetailsDLADataContract, oConfigsDataContract);
        }
        
        public DC_PenaltyApplicable[] Get_Penalty_Applicable() {
            return base.Channel.Get_Penalty_Applicable();
        }
        
        public System.Threading.Tasks.Task<DC_PenaltyApplicable[]> Get_Penalty_ApplicableAsync() {
            return base.Channel.Get_Penalty_ApplicableAsync();
        }
    }
}
