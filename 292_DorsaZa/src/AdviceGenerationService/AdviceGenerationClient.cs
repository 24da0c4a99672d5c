namespace DorsaZa.AdviceGenerationService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AdviceGenerationClient : System.ServiceModel.ClientBase<DorsaZa.AdviceGenerationService.IAdviceGeneration>, DorsaZa.AdviceGenerationService.IAdviceGeneration {
        
        public DorsaZa.AdviceGenerationService.DC_AdviceGeneration[] DB_Fill_GenerateDealConfirmation_Pending_Grid(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealConfirmation_Pending_Grid(AdviceGeneration_Parameters);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdviceGenerationService.DC_AdviceGeneration[]> DB_Fill_GenerateDealConfirmation_Pending_GridAsync(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealConfirmation_Pending_GridAsync(AdviceGeneration_Parameters);
        }
        
        public DorsaZa.AdviceGenerationService.DC_AdviceGeneration[] DB_Fill_GenerateDealConfirmation_Processed_Grid(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealConfirmation_Processed_Grid(AdviceGeneration_Parameters);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdviceGenerationService.DC_AdviceGeneration[]> DB_Fill_GenerateDealConfirmation_Processed_GridAsync(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealConfirmation_Processed_GridAsync(AdviceGeneration_Parameters);
        }
        
        public DorsaZa.AdviceGenerationService.DC_GetProduct[] DB_Get_Products(string strEnableMultiEntity, string strSelectedEntityId) {
            return base.Channel.DB_Get_Products(strEnableMultiEntity, strSelectedEntityId);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdviceGenerationService.DC_GetProduct[]> DB_Get_ProductsAsync(string strEnableMultiEntity, string strSelectedEntityId) {
            return base.Channel.DB_Get_ProductsAsync(strEnableMultiEntity, strSelectedEntityId);
        }
        
        public DorsaZa.AdviceGenerationService.DC_TableColumn[] DB_Get_DataBase_Fields(string strDatabaseName, string I_strTableName) {
            return base.Channel.DB_Get_DataBase_Fields(strDatabaseName, I_strTableName);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdviceGenerationService.DC_TableColumn[]> DB_Get_DataBase_FieldsAsync(string strDatabaseName, string I_strTableName) {
            return base.Channel.DB_Get_DataBase_FieldsAsync(strDatabaseName, I_strTableName);
        }
        
        public DorsaZa.AdviceGenerationService.DC_ColumnData[] DB_Get_Filter_DataBase_Data(string I_strDatabaseName, string I_strTableName, string I_strFieldName) {
            return base.Channel.DB_Get_Filter_DataBase_Data(I_strDatabaseName, I_strTableName, I_strFieldName);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdviceGenerationService.DC_ColumnData[]> DB_Get_Filter_DataBase_DataAsync(string I_strDatabaseName, string I_strTableName, string I_strFieldName) {
            return base.Channel.DB_Get_Filter_DataBase_DataAsync(I_strDatabaseName, I_strTableName, I_strFieldName);
        }
        
        public DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FxingMaturity[] DB_Fill_GenerateDealAdvice_Pending_Grid(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FixingMaturity_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealAdvice_Pending_Grid(AdviceGeneration_Parameters);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FxingMaturity[]> DB_Fill_GenerateDealAdvice_Pending_GridAsync(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FixingMaturity_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealAdvice_Pending_GridAsync(AdviceGeneration_Parameters);
        }
        
        public DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FxingMaturity[] DB_Fill_GenerateDealAdvice_Processed_Grid(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FixingMaturity_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealAdvice_Processed_Grid(AdviceGeneration_Parameters);
        }
        
        public System.Threading.Tasks.Task<DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FxingMaturity[]> DB_Fill_GenerateDealAdvice_Processed_GridAsync(DorsaZa.AdviceGenerationService.DC_AdviceGeneration_FixingMaturity_Parameters AdviceGeneration_Parameters) {
            return base.Channel.DB_Fill_GenerateDealAdvice_Processed_GridAsync(AdviceGeneration_Parameters);
        }
    }
}
