namespace DorsaZa.CollateralDataExportService
{
    using ServiceModel = System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CollateralDataExportClient : ServiceModel.ClientBase<ICollateralDataExport>, ICollateralDataExport
    {
        public string GetInsertSQLCollateralMaster(DC_CollateralMaster dc_CollateralMaster)
        {
            return base.Channel.GetInsertSQLCollateralMaster(dc_CollateralMaster);
        }
        
        public System.Threading.Tasks.Task<string> GetInsertSQLCollateralMasterAsync(DC_CollateralMaster dc_CollateralMaster)
        {
            return base.Channel.GetInsertSQLCollateralMasterAsync(dc_CollateralMaster);
        }
        
        public string GetInsertSQLSecurityMaster(DC_SecurityMaster_Records dc_SecurityMaster)
        {
            return base.Channel.GetInsertSQLSecurityMaster(dc_SecurityMaster);
        }
        
        public System.Threading.Tasks.Task<string> GetInsertSQLSecurityMasterAsync(DC_SecurityMaster_Records dc_SecurityMaster)
        {
            return base.Channel.GetInsertSQLSecurityMasterAsync(dc_SecurityMaster);
        }
    }
}
