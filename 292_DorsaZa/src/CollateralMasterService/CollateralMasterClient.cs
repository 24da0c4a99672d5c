namespace DorsaZa.CollateralMasterService
{
    using ServiceModel = System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CollateralMasterClient : ServiceModel.ClientBase<ICollateralMaster>, ICollateralMaster
    {
        public DC_FacilityType[] GetFacilityCode()
        {
            return base.Channel.GetFacilityCode();
        }
        
        public System.Threading.Tasks.Task<DC_FacilityType[]> GetFacilityCodeAsync()
        {
            return base.Channel.GetFacilityCodeAsync();
        }
        
        public DC_CollateralMaster[] GetCollateralMaster()
        {
            return base.Channel.GetCollateralMaster();
        }
        
        public System.Threading.Tasks.Task<DC_CollateralMaster[]> GetCollateralMasterAsync()
        {
            return base.Channel.GetCollateralMasterAsync();
        }
        
        public bool InsertUpdate_CollateralMaster(DC_CollateralMaster[] SaveButtonMasterData, string MakerCheckerYN)
        {
            return base.Channel.InsertUpdate_CollateralMaster(SaveButtonMasterData, MakerCheckerYN);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdate_CollateralMasterAsync(DC_CollateralMaster[] SaveButtonMasterData, string MakerCheckerYN)
        {
            return base.Channel.InsertUpdate_CollateralMasterAsync(SaveButtonMasterData, MakerCheckerYN);
        }
        
        public bool ActivateDeactivate(DC_CollateralMaster[] DC_SCLMaster_Records)
        {
            return base.Channel.ActivateDeactivate(DC_SCLMaster_Records);
        }
        
        public System.Threading.Tasks.Task<bool> ActivateDeactivateAsync(DC_CollateralMaster[] DC_SCLMaster_Records)
        {
            return base.Channel.ActivateDeactivateAsync(DC_SCLMaster_Records);
        }
        
        public DC_TemplateMasterData[] Get_TemplateMaster_Data()
        {
            return base.Channel.Get_TemplateMaster_Data();
        }
        
        public System.Threading.Tasks.Task<DC_TemplateMasterData[]> Get_TemplateMaster_DataAsync()
        {
            return base.Channel.Get_TemplateMaster_DataAsync();
        }
        
        public bool DeleteCollateralData(string ids)
        {
            return base.Channel.DeleteCollateralData(ids);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteCollateralDataAsync(string ids)
        {
            return base.Channel.DeleteCollateralDataAsync(ids);
        }
        
        public bool VerifyReject(DC_CollateralMaster[] DC_CollateralMaster, string Operation)
        {
            return base.Channel.VerifyReject(DC_CollateralMaster, Operation);
        }
        
        public System.Threading.Tasks.Task<bool> VerifyRejectAsync(DC_CollateralMaster[] DC_CollateralMaster, string Operation)
        {
            return base.Channel.VerifyRejectAsync(DC_CollateralMaster, Operation);
        }
    }
}
