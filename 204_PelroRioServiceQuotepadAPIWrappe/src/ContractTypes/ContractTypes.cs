namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class StaticData {
        
        private int template_IDField;
        
        private int product_IdField;
        
        private int scheme_codeField;
        
        private string template_NameField;
        
        private string template_CodeField;
        
        private string scheme_AliasField;
        
        private string product_NameField;
        
        private string scheme_NameField;
        
        private int subTemplateIdField;
        
        private string hedging_TypeField;
        
        private int template_Sr_NoField;
        
        private string tM_AppUserNameField;
        
        public int Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
            }
        }
        
        public int Product_Id {
            get {
                return this.product_IdField;
            }
            set {
                this.product_IdField = value;
            }
        }
        
        public int Scheme_code {
            get {
                return this.scheme_codeField;
            }
            set {
                this.scheme_codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Name {
            get {
                return this.template_NameField;
            }
            set {
                this.template_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code {
            get {
                return this.template_CodeField;
            }
            set {
                this.template_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Alias {
            get {
                return this.scheme_AliasField;
            }
            set {
                this.scheme_AliasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Name {
            get {
                return this.product_NameField;
            }
            set {
                this.product_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Name {
            get {
                return this.scheme_NameField;
            }
            set {
                this.scheme_NameField = value;
            }
        }
        
        public int SubTemplateId {
            get {
                return this.subTemplateIdField;
            }
            set {
                this.subTemplateIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Hedging_Type {
            get {
                return this.hedging_TypeField;
            }
            set {
                this.hedging_TypeField = value;
            }
        }
        
        public int Template_Sr_No {
            get {
                return this.template_Sr_NoField;
            }
            set {
                this.template_Sr_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TM_AppUserName {
            get {
                return this.tM_AppUserNameField;
            }
            set {
                this.tM_AppUserNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class RevisedRuleMasterDetails {
        
        private string override_EndDateField;
        
        private string override_StartDateField;
        
        private string rM_Action_ClassField;
        
        private string rM_DayBasisField;
        
        private string rM_DescriptionField;
        
        private string rM_FixingCurrencyField;
        
        private string rM_FrequencyField;
        
        private string rM_Frequency_SourceField;
        
        private string rM_IdField;
        
        private string rM_IntermediateCurrencyField;
        
        private string rM_Message_FormatField;
        
        private string rM_Misc2Field;
        
        private string rM_Pre_DaysField;
        
        private string rM_ResetLagField;
        
        private string rM_ScheduleConfigField;
        
        private string rM_Seq_NoField;
        
        private string rM_SettlementCurrencyField;
        
        private string user_Facing_eventField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Override_EndDate {
            get {
                return this.override_EndDateField;
            }
            set {
                this.override_EndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Override_StartDate {
            get {
                return this.override_StartDateField;
            }
            set {
                this.override_StartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Action_Class {
            get {
                return this.rM_Action_ClassField;
            }
            set {
                this.rM_Action_ClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_DayBasis {
            get {
                return this.rM_DayBasisField;
            }
            set {
                this.rM_DayBasisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Description {
            get {
                return this.rM_DescriptionField;
            }
            set {
                this.rM_DescriptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_FixingCurrency {
            get {
                return this.rM_FixingCurrencyField;
            }
            set {
                this.rM_FixingCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Frequency {
            get {
                return this.rM_FrequencyField;
            }
            set {
                this.rM_FrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Frequency_Source {
            get {
                return this.rM_Frequency_SourceField;
            }
            set {
                this.rM_Frequency_SourceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Id {
            get {
                return this.rM_IdField;
            }
            set {
                this.rM_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_IntermediateCurrency {
            get {
                return this.rM_IntermediateCurrencyField;
            }
            set {
                this.rM_IntermediateCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Message_Format {
            get {
                return this.rM_Message_FormatField;
            }
            set {
                this.rM_Message_FormatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Misc2 {
            get {
                return this.rM_Misc2Field;
            }
            set {
                this.rM_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Pre_Days {
            get {
                return this.rM_Pre_DaysField;
            }
            set {
                this.rM_Pre_DaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_ResetLag {
            get {
                return this.rM_ResetLagField;
            }
            set {
                this.rM_ResetLagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_ScheduleConfig {
            get {
                return this.rM_ScheduleConfigField;
            }
            set {
                this.rM_ScheduleConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Seq_No {
            get {
                return this.rM_Seq_NoField;
            }
            set {
                this.rM_Seq_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_SettlementCurrency {
            get {
                return this.rM_SettlementCurrencyField;
            }
            set {
                this.rM_SettlementCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_Facing_event {
            get {
                return this.user_Facing_eventField;
            }
            set {
                this.user_Facing_eventField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class InterSectionMapping {
        
        private string valueField;
        
        private string triggerYNField;
        
        private int inter_IDField;
        
        private string intersection_FieldField;
        
        private string uCP_Clone_FieldField;
        
        private int template_IDField;
        
        private string uCP_Clone_SumField;
        
        private int uCP_Clone_CountField;
        
        private string uCP_Field_DirField;
        
        private string uCP_Sum_DirField;
        
        private string uCP_Count_DirField;
        
        private string dealDirectionField;
        
        private string field_Visible_YNField;
        
        private string misc1Field;
        
        private string misc2Field;
        
        private string misc3Field;
        
        private string misc4Field;
        
        private string misc5Field;
        
        private string active_YNField;
        
        private string applicationField;
        
        private string cascade_YNField;
        
        private string uCPModeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TriggerYN {
            get {
                return this.triggerYNField;
            }
            set {
                this.triggerYNField = value;
            }
        }
        
        public int Inter_ID {
            get {
                return this.inter_IDField;
            }
            set {
                this.inter_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Intersection_Field {
            get {
                return this.intersection_FieldField;
            }
            set {
                this.intersection_FieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_Clone_Field {
            get {
                return this.uCP_Clone_FieldField;
            }
            set {
                this.uCP_Clone_FieldField = value;
            }
        }

        public int Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_Clone_Sum {
            get {
                return this.uCP_Clone_SumField;
            }
            set {
                this.uCP_Clone_SumField = value;
            }
        }
        
        public int UCP_Clone_Count {
            get {
                return this.uCP_Clone_CountField;
            }
            set {
                this.uCP_Clone_CountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_Field_Dir {
            get {
                return this.uCP_Field_DirField;
            }
            set {
                this.uCP_Field_DirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_Sum_Dir {
            get {
                return this.uCP_Sum_DirField;
            }
            set {
                this.uCP_Sum_DirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_Count_Dir {
            get {
                return this.uCP_Count_DirField;
            }
            set {
                this.uCP_Count_DirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DealDirection {
            get {
                return this.dealDirectionField;
            }
            set {
                this.dealDirectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Visible_YN {
            get {
                return this.field_Visible_YNField;
            }
            set {
                this.field_Visible_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc2 {
            get {
                return this.misc2Field;
            }
            set {
                this.misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc3 {
            get {
                return this.misc3Field;
            }
            set {
                this.misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc4 {
            get {
                return this.misc4Field;
            }
            set {
                this.misc4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc5 {
            get {
                return this.misc5Field;
            }
            set {
                this.misc5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Active_YN {
            get {
                return this.active_YNField;
            }
            set {
                this.active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Application {
            get {
                return this.applicationField;
            }
            set {
                this.applicationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cascade_YN {
            get {
                return this.cascade_YNField;
            }
            set {
                this.cascade_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPMode {
            get {
                return this.uCPModeField;
            }
            set {
                this.uCPModeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class EditRights {
        
        private int eR_IDField;
        
        private string eR_Group_NameField;
        
        private string eR_UDF_FieldField;
        
        private string eR_Template_IdField;
        
        private string eR_Active_YNField;
        
        private int eR_Created_ByField;
        
        private string eR_Created_AtField;
        
        private string eR_Misc1Field;
        
        private string eR_Misc2Field;
        
        private string eR_Misc3Field;
        
        private string eR_Misc4Field;
        
        private string eR_GroupUDFField;
        
        private string eR_Group_IDField;
        
        private string eR_Group_TypeField;
        
        private string eR_Visible_YNField;
        
        private string eR_QueueField;
        
        public int ER_ID {
            get {
                return this.eR_IDField;
            }
            set {
                this.eR_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Group_Name {
            get {
                return this.eR_Group_NameField;
            }
            set {
                this.eR_Group_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UDF_Field {
            get {
                return this.eR_UDF_FieldField;
            }
            set {
                this.eR_UDF_FieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Template_Id {
            get {
                return this.eR_Template_IdField;
            }
            set {
                this.eR_Template_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Active_YN {
            get {
                return this.eR_Active_YNField;
            }
            set {
                this.eR_Active_YNField = value;
            }
        }
        
        public int ER_Created_By {
            get {
                return this.eR_Created_ByField;
            }
            set {
                this.eR_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_At {
            get {
                return this.eR_Created_AtField;
            }
            set {
                this.eR_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc1 {
            get {
                return this.eR_Misc1Field;
            }
            set {
                this.eR_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc2 {
            get {
                return this.eR_Misc2Field;
            }
            set {
                this.eR_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc3 {
            get {
                return this.eR_Misc3Field;
            }
            set {
                this.eR_Misc3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc4 {
            get {
                return this.eR_Misc4Field;
            }
            set {
                this.eR_Misc4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GroupUDF {
            get {
                return this.eR_GroupUDFField;
            }
            set {
                this.eR_GroupUDFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Group_ID {
            get {
                return this.eR_Group_IDField;
            }
            set {
                this.eR_Group_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Group_Type {
            get {
                return this.eR_Group_TypeField;
            }
            set {
                this.eR_Group_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Visible_YN {
            get {
                return this.eR_Visible_YNField;
            }
            set {
                this.eR_Visible_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Queue {
            get {
                return this.eR_QueueField;
            }
            set {
                this.eR_QueueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class MappedTabsDetails {
        
        private string uCIF_Field_NameField;
        
        private string uCIF_Display_NameField;
        
        private string uCIF_Misc3Field;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCIF_Field_Name {
            get {
                return this.uCIF_Field_NameField;
            }
            set {
                this.uCIF_Field_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCIF_Display_Name {
            get {
                return this.uCIF_Display_NameField;
            }
            set {
                this.uCIF_Display_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCIF_Misc3 {
            get {
                return this.uCIF_Misc3Field;
            }
            set {
                this.uCIF_Misc3Field = value;
            }
        }
    }
}
