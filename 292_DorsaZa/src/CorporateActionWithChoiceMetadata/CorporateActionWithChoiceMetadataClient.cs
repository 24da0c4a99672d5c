namespace DorsaZa.CorporateActionWithChoiceMetadata {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CorporateActionWithChoiceMetadataClient : System.ServiceModel.ClientBase<DorsaZa.CorporateActionWithChoiceMetadata.ICorporateActionWithChoiceMetadata>, DorsaZa.CorporateActionWithChoiceMetadata.ICorporateActionWithChoiceMetadata {
        public DC_CorporateActionWithChoiceMetadata[] Get_Corporate_Action_Metada(string Template_Code) {
            return base.Channel.Get_Corporate_Action_Metada(Template_Code);
        }
        
        public System.Threading.Tasks.Task<DC_CorporateActionWithChoiceMetadata[]> Get_Corporate_Action_MetadaAsync(string Template_Code) {
            return base.Channel.Get_Corporate_Action_MetadaAsync(Template_Code);
        }
        
        public DorsaZa.CorporateActionWithChoiceMetadata.FillTemplateCode[] GetTemplateCode() {
            return base.Channel.GetTemplateCode();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CorporateActionWithChoiceMetadata.FillTemplateCode[]> GetTemplateCodeAsync() {
            return base.Channel.GetTemplateCodeAsync();
        }
        
        public bool Get_InsertCorporateActionMetadata(DC_CorporateActionWithChoiceMetadata[] Dto) {
            return base.Channel.Get_InsertCorporateActionMetadata(Dto);
        }
        
        public System.Threading.Tasks.Task<bool> Get_InsertCorporateActionMetadataAsync(DC_CorporateActionWithChoiceMetadata[] Dto) {
            return base.Channel.Get_InsertCorporateActionMetadataAsync(Dto);
        }
        
        public bool Get_UpdateCorporateActionMetadata(DC_CorporateActionWithChoiceMetadata[] Dto) {
            return base.Channel.Get_UpdateCorporateActionMetadata(Dto);
        }
        
        public System.Threading.Tasks.Task<bool> Get_UpdateCorporateActionMetadataAsync(DC_CorporateActionWithChoiceMetadata[] Dto) {
            return base.Channel.Get_UpdateCorporateActionMetadataAsync(Dto);
        }
        
        public DC_CorporateActionWithChoiceMetadata[] GetDuplicateRecors(string Template_code, string Column_Name) {
            return base.Channel.GetDuplicateRecors(Template_code, Column_Name);
        }
        
        public System.Threading.Tasks.Task<DC_CorporateActionWithChoiceMetadata[]> GetDuplicateRecorsAsync(string Template_code, string Column_Name) {
            return base.Channel.GetDuplicateRecorsAsync(Template_code, Column_Name);
        }
        
        public DorsaZa.CorporateActionWithChoiceMetadata.FillTemplateCode[] Get_CA_DataType() {
            return base.Channel.Get_CA_DataType();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CorporateActionWithChoiceMetadata.FillTemplateCode[]> Get_CA_DataTypeAsync() {
            return base.Channel.Get_CA_DataTypeAsync();
        }
        
        public DorsaZa.CorporateActionWithChoiceMetadata.FillTemplateCode[] Get_CA_ColumnName() {
            return base.Channel.Get_CA_ColumnName();
        }
        
        public System.Threading.Tasks.Task<DorsaZa.CorporateActionWithChoiceMetadata.FillTemplateCode[]> Get_CA_ColumnNameAsync() {
            return base.Channel.Get_CA_ColumnNameAsync();
        }
    }
}
