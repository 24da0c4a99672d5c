namespace DorsaZa.CollateralExposureMasterService
{
    using ServiceModel = System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ExposureMasterServiceClient : ServiceModel.ClientBase<IExposureMasterService>, IExposureMasterService
    {
        public DC_GetExposureMasterData[] Get_ExposureMaster_Data()
        {
            return base.Channel.Get_ExposureMaster_Data();
        }
        
        public System.Threading.Tasks.Task<DC_GetExposureMasterData[]> Get_ExposureMaster_DataAsync()
        {
            return base.Channel.Get_ExposureMaster_DataAsync();
        }
        
        public Database_Transaction_Response Save_ExposureData(DC_SaveExposureMasterData[] UDT_SaveExposureData, string strUpdateInsertMode, string UserName)
        {
            return base.Channel.Save_ExposureData(UDT_SaveExposureData, strUpdateInsertMode, UserName);
        }
        
        public System.Threading.Tasks.Task<Database_Transaction_Response> Save_ExposureDataAsync(DC_SaveExposureMasterData[] UDT_SaveExposureData, string strUpdateInsertMode, string UserName)
        {
            return base.Channel.Save_ExposureDataAsync(UDT_SaveExposureData, strUpdateInsertMode, UserName);
        }
        
        public bool Deactivate_ExposureMaster(string strEMId, string Status, string UserName, string BusinessDate)
        {
            return base.Channel.Deactivate_ExposureMaster(strEMId, Status, UserName, BusinessDate);
        }
        
        public System.Threading.Tasks.Task<bool> Deactivate_ExposureMasterAsync(string strEMId, string Status, string UserName, string BusinessDate)
        {
            return base.Channel.Deactivate_ExposureMasterAsync(strEMId, Status, UserName, BusinessDate);
        }
        
        public DC_TemplateMasterData[] Get_TemplateMaster_Data()
        {
            return base.Channel.Get_TemplateMaster_Data();
        }
        
        public System.Threading.Tasks.Task<DC_TemplateMasterData[]> Get_TemplateMaster_DataAsync()
        {
            return base.Channel.Get_TemplateMaster_DataAsync();
        }
        
        public DC_GetExposureMasterData[] GetExposureMasterDataStatusBased(string Status)
        {
            return base.Channel.GetExposureMasterDataStatusBased(Status);
        }
        
        public System.Threading.Tasks.Task<DC_GetExposureMasterData[]> GetExposureMasterDataStatusBasedAsync(string Status)
        {
            return base.Channel.GetExposureMasterDataStatusBasedAsync(Status);
        }
        
        public bool Delete_ExposureMaster(string strEMId, string UserName)
        {
            return base.Channel.Delete_ExposureMaster(strEMId, UserName);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_ExposureMasterAsync(string strEMId, string UserName)
        {
            return base.Channel.Delete_ExposureMasterAsync(strEMId, UserName);
        }
        
        public string Get_PISRecord(string strEMId)
        {
            return base.Channel.Get_PISRecord(strEMId);
        }
        
        public System.Threading.Tasks.Task<string> Get_PISRecordAsync(string strEMId)
        {
            return base.Channel.Get_PISRecordAsync(strEMId);
        }
        
        public string Get_LimitExposureRecords(string strEMId)
        {
            return base.Channel.Get_LimitExposureRecords(strEMId);
        }
        
        public System.Threading.Tasks.Task<string> Get_LimitExposureRecordsAsync(string strEMId)
        {
            return base.Channel.Get_LimitExposureRecordsAsync(strEMId);
        }
    }
}
