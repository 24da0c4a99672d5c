#pragma warning disable 1591

namespace DorsaZa.BasketEntrySetupService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BasketEntrySetupClient : System.ServiceModel.ClientBase<IBasketEntrySetup>, IBasketEntrySetup {
        
        public DC_BasketArrayEntry[] DB_GetRecords(string templateID) {
            return base.Channel.DB_GetRecords(templateID);
        }
        
        public System.Threading.Tasks.Task<DC_BasketArrayEntry[]> DB_GetRecordsAsync(string templateID) {
            return base.Channel.DB_GetRecordsAsync(templateID);
        }
        
        public bool DB_Insert_Detail(DC_BasketArrayEntry[] struct_detail) {
            return base.Channel.DB_Insert_Detail(struct_detail);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Insert_DetailAsync(DC_BasketArrayEntry[] struct_detail) {
            return base.Channel.DB_Insert_DetailAsync(struct_detail);
        }
        
        public bool check_Layout_Sequence(string templateID, string layoutNo) {
            return base.Channel.check_Layout_Sequence(templateID, layoutNo);
        }
        
        public System.Threading.Tasks.Task<bool> check_Layout_SequenceAsync(string templateID, string layoutNo) {
            return base.Channel.check_Layout_SequenceAsync(templateID, layoutNo);
        }
        
        public bool DB_Delete_Detail(string BACM_ID, string layoutSeqNo) {
            return base.Channel.DB_Delete_Detail(BACM_ID, layoutSeqNo);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Delete_DetailAsync(string BACM_ID, string layoutSeqNo) {
            return base.Channel.DB_Delete_DetailAsync(BACM_ID, layoutSeqNo);
        }
        
        public DC_Scheme[] DB_GetScheme(string ModuleID) {
            return base.Channel.DB_GetScheme(ModuleID);
        }
        
        public System.Threading.Tasks.Task<DC_Scheme[]> DB_GetSchemeAsync(string ModuleID) {
            return base.Channel.DB_GetSchemeAsync(ModuleID);
        }
        
        public DC_Template[] DB_GetTemplate(string strScheme_Code) {
            return base.Channel.DB_GetTemplate(strScheme_Code);
        }
        
        public System.Threading.Tasks.Task<DC_Template[]> DB_GetTemplateAsync(string strScheme_Code) {
            return base.Channel.DB_GetTemplateAsync(strScheme_Code);
        }
        
        public DC_SourcingLink[] GetFillSourcingLinkCombo(string Type, string TemplateID) {
            return base.Channel.GetFillSourcingLinkCombo(Type, TemplateID);
        }
        
        public System.Threading.Tasks.Task<DC_SourcingLink[]> GetFillSourcingLinkComboAsync(string Type, string TemplateID) {
            return base.Channel.GetFillSourcingLinkComboAsync(Type, TemplateID);
        }
        
        public DC_FieldForWFL[] GetFillWFLButton(string TemplateID) {
            return base.Channel.GetFillWFLButton(TemplateID);
        }
        
        public System.Threading.Tasks.Task<DC_FieldForWFL[]> GetFillWFLButtonAsync(string TemplateID) {
            return base.Channel.GetFillWFLButtonAsync(TemplateID);
        }
        
        public FieldForAnotherUCP[] GetTemplatenameforAnotherUCP(string TemplateName) {
            return base.Channel.GetTemplatenameforAnotherUCP(TemplateName);
        }
        
        public System.Threading.Tasks.Task<FieldForAnotherUCP[]> GetTemplatenameforAnotherUCPAsync(string TemplateName) {
            return base.Channel.GetTemplatenameforAnotherUCPAsync(TemplateName);
        }
        
        public FieldForDefaultCombo[] FillDefaultCombo(string Type, string Commondatavalue) {
            return base.Channel.FillDefaultCombo(Type, Commondatavalue);
        }
        
        public System.Threading.Tasks.Task<FieldForDefaultCombo[]> FillDefaultComboAsync(string Type, string Commondatavalue) {
            return base.Channel.FillDefaultComboAsync(Type, Commondatavalue);
        }
        
        public FieldForFrequency[] GetFrequencyData(string EntityID) {
            return base.Channel.GetFrequencyData(EntityID);
        }
        
        public System.Threading.Tasks.Task<FieldForFrequency[]> GetFrequencyDataAsync(string EntityID) {
            return base.Channel.GetFrequencyDataAsync(EntityID);
        }
        
        public FieldForRMdata[] GetRMData(string EntityID) {
            return base.Channel.GetRMData(EntityID);
        }
        
        public System.Threading.Tasks.Task<FieldForRMdata[]> GetRMDataAsync(string EntityID) {
            return base.Channel.GetRMDataAsync(EntityID);
        }
        
        public FieldForLogin[] GetLoginData(string EntityID) {
            return base.Channel.GetLoginData(EntityID);
        }
        
        public System.Threading.Tasks.Task<FieldForLogin[]> GetLoginDataAsync(string EntityID) {
            return base.Channel.GetLoginDataAsync(EntityID);
        }
        
        public FieldForAccountData[] GetAccountData(string CustType) {
            return base.Channel.GetAccountData(CustType);
        }
        
        public System.Threading.Tasks.Task<FieldForAccountData[]> GetAccountDataAsync(string CustType) {
            return base.Channel.GetAccountDataAsync(CustType);
        }
        
        public FieldforProduct[] GetProductClass() {
            return base.Channel.GetProductClass();
        }
        
        public System.Threading.Tasks.Task<FieldforProduct[]> GetProductClassAsync() {
            return base.Channel.GetProductClassAsync();
        }
        
        public DC_BasketArrayFuncDefEntry[] Get_BA_Function_Definition(string templateID, bool sActiveYN) {
            return base.Channel.Get_BA_Function_Definition(templateID, sActiveYN);
        }
        
        public System.Threading.Tasks.Task<DC_BasketArrayFuncDefEntry[]> Get_BA_Function_DefinitionAsync(string templateID, bool sActiveYN) {
            return base.Channel.Get_BA_Function_DefinitionAsync(templateID, sActiveYN);
        }
        
        public DC_BasketArrayFuncDefEntryActive[] Get_BA_Function_Definition_Active(string templateID, bool sActiveYN) {
            return base.Channel.Get_BA_Function_Definition_Active(templateID, sActiveYN);
        }
        
        public System.Threading.Tasks.Task<DC_BasketArrayFuncDefEntryActive[]> Get_BA_Function_Definition_ActiveAsync(string templateID, bool sActiveYN) {
            return base.Channel.Get_BA_Function_Definition_ActiveAsync(templateID, sActiveYN);
        }
        
        public ucp_IntersectionFields_data[] DB_Get_IntersectionFields(string strTemplateId) {
            return base.Channel.DB_Get_IntersectionFields(strTemplateId);
        }
        
        public System.Threading.Tasks.Task<ucp_IntersectionFields_data[]> DB_Get_IntersectionFieldsAsync(string strTemplateId) {
            return base.Channel.DB_Get_IntersectionFieldsAsync(strTemplateId);
        }
        
        public bool Functions_Insert_Detail(DC_FunctionDefinition[] struct_detail) {
            return base.Channel.Functions_Insert_Detail(struct_detail);
        }
        
        public System.Threading.Tasks.Task<bool> Functions_Insert_DetailAsync(DC_FunctionDefinition[] struct_detail) {
            return base.Channel.Functions_Insert_DetailAsync(struct_detail);
        }
        
        public metadatafields[] DB_Get_UDFDATA(string strtemplateid) {
            return base.Channel.DB_Get_UDFDATA(strtemplateid);
        }
        
        public System.Threading.Tasks.Task<metadatafields[]> DB_Get_UDFDATAAsync(string strtemplateid) {
            return base.Channel.DB_Get_UDFDATAAsync(strtemplateid);
        }
        
        public Function_Name[] Get_Function_Name(string Function_Type, string DB_name) {
            return base.Channel.Get_Function_Name(Function_Type, DB_name);
        }
        
        public System.Threading.Tasks.Task<Function_Name[]> Get_Function_NameAsync(string Function_Type, string DB_name) {
            return base.Channel.Get_Function_NameAsync(Function_Type, DB_name);
        }
        
        public DC_ModeRow[] GetRowTargetField(string strTemplateId) {
            return base.Channel.GetRowTargetField(strTemplateId);
        }
        
        public System.Threading.Tasks.Task<DC_ModeRow[]> GetRowTargetFieldAsync(string strTemplateId) {
            return base.Channel.GetRowTargetFieldAsync(strTemplateId);
        }
        
        public DC_ModeRuleEngine[] GetRuleEngineTargetField(string strTemplateId) {
            return base.Channel.GetRuleEngineTargetField(strTemplateId);
        }
        
        public System.Threading.Tasks.Task<DC_ModeRuleEngine[]> GetRuleEngineTargetFieldAsync(string strTemplateId) {
            return base.Channel.GetRuleEngineTargetFieldAsync(strTemplateId);
        }
        
        public FunctionName_ProtoType[] Get_FunctionName_ProtoType(string Fnc_Name, string DBname) {
            return base.Channel.Get_FunctionName_ProtoType(Fnc_Name, DBname);
        }
        
        public System.Threading.Tasks.Task<FunctionName_ProtoType[]> Get_FunctionName_ProtoTypeAsync(string Fnc_Name, string DBname) {
            return base.Channel.Get_FunctionName_ProtoTypeAsync(Fnc_Name, DBname);
        }
        
        public string getBasketFields(string templateID) {
            return base.Channel.getBasketFields(templateID);
        }
        
        public System.Threading.Tasks.Task<string> getBasketFieldsAsync(string templateID) {
            return base.Channel.getBasketFieldsAsync(templateID);
        }
        
        public string test_Execute_SP(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue) {
            return base.Channel.test_Execute_SP(SpName, strDBName, param, SQLmode, retRes, istablevalue);
        }
        
        public System.Threading.Tasks.Task<string> test_Execute_SPAsync(string SpName, string strDBName, ucp_layoudesign_testDTO[] param, string SQLmode, string retRes, bool istablevalue) {
            return base.Channel.test_Execute_SPAsync(SpName, strDBName, param, SQLmode, retRes, istablevalue);
        }
    }
}
#pragma warning restore 1591
