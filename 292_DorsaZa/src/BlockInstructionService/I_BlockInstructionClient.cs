namespace DorsaZa.BlockInstructionService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class I_BlockInstructionClient : System.ServiceModel.ClientBase<DorsaZa.BlockInstructionService.I_BlockInstruction>, DorsaZa.BlockInstructionService.I_BlockInstruction {
        public Read_Common_Data[] Fill_BlockInstruction_CommonData(string template_code) {
            return base.Channel.Fill_BlockInstruction_CommonData(template_code);
        }
        
        public System.Threading.Tasks.Task<Read_Common_Data[]> Fill_BlockInstruction_CommonDataAsync(string template_code) {
            return base.Channel.Fill_BlockInstruction_CommonDataAsync(template_code);
        }
        
        public DC_INTMAPDetails[] GetINTMAPDetails(string sTemplateCode, string sEventCode, string sProductCode, string sEntityId) {
            return base.Channel.GetINTMAPDetails(sTemplateCode, sEventCode, sProductCode, sEntityId);
        }
        
        public System.Threading.Tasks.Task<DC_INTMAPDetails[]> GetINTMAPDetailsAsync(string sTemplateCode, string sEventCode, string sProductCode, string sEntityId) {
            return base.Channel.GetINTMAPDetailsAsync(sTemplateCode, sEventCode, sProductCode, sEntityId);
        }
        
        public string ExecGenericScalarFunction(string FunctionName, DC_GenericDataContract[] ParamList) {
            return base.Channel.ExecGenericScalarFunction(FunctionName, ParamList);
        }
        
        public System.Threading.Tasks.Task<string> ExecGenericScalarFunctionAsync(string FunctionName, DC_GenericDataContract[] ParamList) {
            return base.Channel.ExecGenericScalarFunctionAsync(FunctionName, ParamList);
        }
        
        public DC_CustomerDetails GetCustomerDetails(string FacilityType, string CustomerId, string Currency) {
            return base.Channel.GetCustomerDetails(FacilityType, CustomerId, Currency);
        }
        
        public System.Threading.Tasks.Task<DC_CustomerDetails> GetCustomerDetailsAsync(string FacilityType, string CustomerId, string Currency) {
            return base.Channel.GetCustomerDetailsAsync(FacilityType, CustomerId, Currency);
        }
        
        public DC_LimitData[] GetLimitData(string I_Portfolio, string Customer_ID) {
            return base.Channel.GetLimitData(I_Portfolio, Customer_ID);
        }
        
        public System.Threading.Tasks.Task<DC_LimitData[]> GetLimitDataAsync(string I_Portfolio, string Customer_ID) {
            return base.Channel.GetLimitDataAsync(I_Portfolio, Customer_ID);
        }
        
        public string GetNomineeAccountName(int EntityId) {
            return base.Channel.GetNomineeAccountName(EntityId);
        }
        
        public System.Threading.Tasks.Task<string> GetNomineeAccountNameAsync(int EntityId) {
            return base.Channel.GetNomineeAccountNameAsync(EntityId);
        }

        public string GetAssetLongName(string Code)
        {
            return base.Channel.GetAssetLongName(Code);
        }

        public System.Threading.Tasks.Task<string> GetAssetLongNameAsync(string Code)
        {
            return base.Channel.GetAssetLongNameAsync(Code);
        }

        public ProductDetailsResponse[] GenericMigration(string UserId, string EntityId, string dataXML, string UCPRefTemplate, string Mode, string NoteMasterId)
        {
            return base.Channel.GenericMigration(UserId, EntityId, dataXML, UCPRefTemplate, Mode, NoteMasterId);
        }

        public System.Threading.Tasks.Task<ProductDetailsResponse[]> GenericMigrationAsync(string UserId, string EntityId, string dataXML, string UCPRefTemplate, string Mode, string NoteMasterId)
        {
            return base.Channel.GenericMigrationAsync(UserId, EntityId, dataXML, UCPRefTemplate, Mode, NoteMasterId);
        }
    }
}
