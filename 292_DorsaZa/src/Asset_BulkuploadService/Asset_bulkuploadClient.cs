namespace DorsaZa.Asset_BulkuploadService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Asset_bulkuploadClient : System.ServiceModel.ClientBase<DorsaZa.Asset_BulkuploadService.IAsset_bulkupload>, DorsaZa.Asset_BulkuploadService.IAsset_bulkupload {
        
        public DorsaZa.Asset_BulkuploadService.DC_Asset_bulkupload[] Get_AssetBulkupload() {
            return base.Channel.Get_AssetBulkupload();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.Asset_BulkuploadService.DC_Asset_bulkupload[]> Get_AssetBulkuploadAsync() {
            return base.Channel.Get_AssetBulkuploadAsync();
        }
        
        public bool DB_Save_AssetBulkUpload_Excel_Records(DorsaZa.Asset_BulkuploadService.DC_Asset_bulkupload[] dc_Asset_) {
            return base.Channel.DB_Save_AssetBulkUpload_Excel_Records(dc_Asset_);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Save_AssetBulkUpload_Excel_RecordsAsync(DorsaZa.Asset_BulkuploadService.DC_Asset_bulkupload[] dc_Asset_) {
            return base.Channel.DB_Save_AssetBulkUpload_Excel_RecordsAsync(dc_Asset_);
        }
        
        public DorsaZa.Asset_BulkuploadService.DC_Asset[] Get_ISINCode() {
            return base.Channel.Get_ISINCode();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.Asset_BulkuploadService.DC_Asset[]> Get_ISINCodeAsync() {
            return base.Channel.Get_ISINCodeAsync();
        }
    }
}
