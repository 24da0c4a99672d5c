#pragma warning disable 1591

namespace DorsaZa.Compliance {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Compliance_RuleClient : System.ServiceModel.ClientBase<ICompliance_Rule>, ICompliance_Rule {
        
        public Rule_Definition[] Get_Compliance_Rule_Definition() {
            return base.Channel.Get_Compliance_Rule_Definition();
        }
        
        public System.Threading.Tasks.Task<Rule_Definition[]> Get_Compliance_Rule_DefinitionAsync() {
            return base.Channel.Get_Compliance_Rule_DefinitionAsync();
        }
        
        public Rule_Definition_Detail[] Get_Compliance_Rule_Details(int RuleID) {
            return base.Channel.Get_Compliance_Rule_Details(RuleID);
        }
        
        public System.Threading.Tasks.Task<Rule_Definition_Detail[]> Get_Compliance_Rule_DetailsAsync(int RuleID) {
            return base.Channel.Get_Compliance_Rule_DetailsAsync(RuleID);
        }
        
        public Currency_Code[] Get_Ccy_Pair() {
            return base.Channel.Get_Ccy_Pair();
        }
        
        public System.Threading.Tasks.Task<Currency_Code[]> Get_Ccy_PairAsync() {
            return base.Channel.Get_Ccy_PairAsync();
        }
        
        public Purpose_Code[] Get_Purpose_Code() {
            return base.Channel.Get_Purpose_Code();
        }
        
        public System.Threading.Tasks.Task<Purpose_Code[]> Get_Purpose_CodeAsync() {
            return base.Channel.Get_Purpose_CodeAsync();
        }
        
        public Currency_Code[] Get_Currency() {
            return base.Channel.Get_Currency();
        }
        
        public System.Threading.Tasks.Task<Currency_Code[]> Get_CurrencyAsync() {
            return base.Channel.Get_CurrencyAsync();
        }
        
        public UDF_Template_Details[] Get_UDF_Template() {
            return base.Channel.Get_UDF_Template();
        }
        
        public System.Threading.Tasks.Task<UDF_Template_Details[]> Get_UDF_TemplateAsync() {
            return base.Channel.Get_UDF_TemplateAsync();
        }
        
        public UDF_Template_Details[] UDF_Template_fields(int temp_Id) {
            return base.Channel.UDF_Template_fields(temp_Id);
        }
        
        public System.Threading.Tasks.Task<UDF_Template_Details[]> UDF_Template_fieldsAsync(int temp_Id) {
            return base.Channel.UDF_Template_fieldsAsync(temp_Id);
        }
        
        public bool Save_Compliance_Rule_Definition(Rule_Definition[] objRuleDefinition) {
            return base.Channel.Save_Compliance_Rule_Definition(objRuleDefinition);
        }
        
        public System.Threading.Tasks.Task<bool> Save_Compliance_Rule_DefinitionAsync(Rule_Definition[] objRuleDefinition) {
            return base.Channel.Save_Compliance_Rule_DefinitionAsync(objRuleDefinition);
        }
        
        public bool Save_Compliance_Rule_Details(Rule_Definition_Detail[] objRuleDetails) {
            return base.Channel.Save_Compliance_Rule_Details(objRuleDetails);
        }
        
        public System.Threading.Tasks.Task<bool> Save_Compliance_Rule_DetailsAsync(Rule_Definition_Detail[] objRuleDetails) {
            return base.Channel.Save_Compliance_Rule_DetailsAsync(objRuleDetails);
        }
        
        public bool IsDuplicateRecords_Compliance_Rule_Definition(Rule_Definition[] objRuleDefinition) {
            return base.Channel.IsDuplicateRecords_Compliance_Rule_Definition(objRuleDefinition);
        }
        
        public System.Threading.Tasks.Task<bool> IsDuplicateRecords_Compliance_Rule_DefinitionAsync(Rule_Definition[] objRuleDefinition) {
            return base.Channel.IsDuplicateRecords_Compliance_Rule_DefinitionAsync(objRuleDefinition);
        }
        
        public bool IsDuplicateRecords_Compliance_Rule_Details(Rule_Definition_Detail[] objRuleDetails) {
            return base.Channel.IsDuplicateRecords_Compliance_Rule_Details(objRuleDetails);
        }
        
        public System.Threading.Tasks.Task<bool> IsDuplicateRecords_Compliance_Rule_DetailsAsync(Rule_Definition_Detail[] objRuleDetails) {
            return base.Channel.IsDuplicateRecords_Compliance_Rule_DetailsAsync(objRuleDetails);
        }
        
        public bool Delete_Compliance_Rule_Definition(string RuleID) {
            return base.Channel.Delete_Compliance_Rule_Definition(RuleID);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_Compliance_Rule_DefinitionAsync(string RuleID) {
            return base.Channel.Delete_Compliance_Rule_DefinitionAsync(RuleID);
        }
        
        public bool Delete_Compliance_Rule_Details(string RuleID) {
            return base.Channel.Delete_Compliance_Rule_Details(RuleID);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_Compliance_Rule_DetailsAsync(string RuleID) {
            return base.Channel.Delete_Compliance_Rule_DetailsAsync(RuleID);
        }
        
        public Rule_Customer_Map[] Get_ComplianceRuleMapDetails() {
            return base.Channel.Get_ComplianceRuleMapDetails();
        }
        
        public System.Threading.Tasks.Task<Rule_Customer_Map[]> Get_ComplianceRuleMapDetailsAsync() {
            return base.Channel.Get_ComplianceRuleMapDetailsAsync();
        }
        
        public bool Delete_ComplianceRuleCustMapDtls(string Rule_CustID) {
            return base.Channel.Delete_ComplianceRuleCustMapDtls(Rule_CustID);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_ComplianceRuleCustMapDtlsAsync(string Rule_CustID) {
            return base.Channel.Delete_ComplianceRuleCustMapDtlsAsync(Rule_CustID);
        }
        
        public Currency_Code[] Get_ComplianceRuleID() {
            return base.Channel.Get_ComplianceRuleID();
        }
        
        public System.Threading.Tasks.Task<Currency_Code[]> Get_ComplianceRuleIDAsync() {
            return base.Channel.Get_ComplianceRuleIDAsync();
        }
        
        public bool Save_Compliance_Rule_Customer_Map(Rule_Customer_Map[] objRule_Customer_Map) {
            return base.Channel.Save_Compliance_Rule_Customer_Map(objRule_Customer_Map);
        }
        
        public System.Threading.Tasks.Task<bool> Save_Compliance_Rule_Customer_MapAsync(Rule_Customer_Map[] objRule_Customer_Map) {
            return base.Channel.Save_Compliance_Rule_Customer_MapAsync(objRule_Customer_Map);
        }
        
        public bool IsDuplicateRecords_ComplianceRuleCustMap(Rule_Customer_Map[] objRule_Customer_Map) {
            return base.Channel.IsDuplicateRecords_ComplianceRuleCustMap(objRule_Customer_Map);
        }
        
        public System.Threading.Tasks.Task<bool> IsDuplicateRecords_ComplianceRuleCustMapAsync(Rule_Customer_Map[] objRule_Customer_Map) {
            return base.Channel.IsDuplicateRecords_ComplianceRuleCustMapAsync(objRule_Customer_Map);
        }
        
        public Cust_Account_Profile_data[] Get_Compliance_AccountData() {
            return base.Channel.Get_Compliance_AccountData();
        }
        
        public System.Threading.Tasks.Task<Cust_Account_Profile_data[]> Get_Compliance_AccountDataAsync() {
            return base.Channel.Get_Compliance_AccountDataAsync();
        }
        
        public Cust_Account_Profile_data[] Get_Compliance_AccountDataAtt2(string strAtt1) {
            return base.Channel.Get_Compliance_AccountDataAtt2(strAtt1);
        }
        
        public System.Threading.Tasks.Task<Cust_Account_Profile_data[]> Get_Compliance_AccountDataAtt2Async(string strAtt1) {
            return base.Channel.Get_Compliance_AccountDataAtt2Async(strAtt1);
        }
        
        public Cust_Account_Profile_data[] Get_Compliance_ProfileData() {
            return base.Channel.Get_Compliance_ProfileData();
        }
        
        public System.Threading.Tasks.Task<Cust_Account_Profile_data[]> Get_Compliance_ProfileDataAsync() {
            return base.Channel.Get_Compliance_ProfileDataAsync();
        }
        
        public Cust_Account_Profile_data[] Get_Compliance_CustGroupData(string EntityID) {
            return base.Channel.Get_Compliance_CustGroupData(EntityID);
        }
        
        public System.Threading.Tasks.Task<Cust_Account_Profile_data[]> Get_Compliance_CustGroupDataAsync(string EntityID) {
            return base.Channel.Get_Compliance_CustGroupDataAsync(EntityID);
        }
        
        public bool ISExist_FX_Regulatory_Limit_History(string RuleID) {
            return base.Channel.ISExist_FX_Regulatory_Limit_History(RuleID);
        }
        
        public System.Threading.Tasks.Task<bool> ISExist_FX_Regulatory_Limit_HistoryAsync(string RuleID) {
            return base.Channel.ISExist_FX_Regulatory_Limit_HistoryAsync(RuleID);
        }
        
        public Rule_Customer_Map_Log[] Get_ComplianceRuleMapDetails_Log(string strFrom, string strTo) {
            return base.Channel.Get_ComplianceRuleMapDetails_Log(strFrom, strTo);
        }
        
        public System.Threading.Tasks.Task<Rule_Customer_Map_Log[]> Get_ComplianceRuleMapDetails_LogAsync(string strFrom, string strTo) {
            return base.Channel.Get_ComplianceRuleMapDetails_LogAsync(strFrom, strTo);
        }
        
        public Rule_Definition_Log[] Get_Compliance_Rule_Definition_Log(string strFrom, string strTo) {
            return base.Channel.Get_Compliance_Rule_Definition_Log(strFrom, strTo);
        }
        
        public System.Threading.Tasks.Task<Rule_Definition_Log[]> Get_Compliance_Rule_Definition_LogAsync(string strFrom, string strTo) {
            return base.Channel.Get_Compliance_Rule_Definition_LogAsync(strFrom, strTo);
        }
        
        public Rule_Definition_Detail_Log[] Get_Compliance_Rule_Details_Log(int RuleID, string strFrom, string strTo) {
            return base.Channel.Get_Compliance_Rule_Details_Log(RuleID, strFrom, strTo);
        }
        
        public System.Threading.Tasks.Task<Rule_Definition_Detail_Log[]> Get_Compliance_Rule_Details_LogAsync(int RuleID, string strFrom, string strTo) {
            return base.Channel.Get_Compliance_Rule_Details_LogAsync(RuleID, strFrom, strTo);
        }
    }
}

#pragma warning restore 1591
