namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class UCP_MGR_Failed_SummaryDTO {
        
        private long uMFC_IDField;
        
        private bool uMFC_IDFieldSpecified;
        
        private long uMFC_Header_IDField;
        
        private bool uMFC_Header_IDFieldSpecified;
        
        private string uMFC_Key1Field;
        
        private string uMFC_Key2Field;
        
        private string uMFC_Key3Field;
        
        private string uMFC_Key4Field;
        
        private string uMFC_Key5Field;
        
        private int uMFC_Active_YNField;
        
        private bool uMFC_Active_YNFieldSpecified;
        
        private System.DateTime uMFC_Created_AtField;
        
        private bool uMFC_Created_AtFieldSpecified;
        
        private string uMFC_Created_byField;
        
        private string uMFC_Misc1Field;
        
        private string uMFC_Misc2Field;
        
        private string uMFC_Misc3Field;
        
        private string uMFC_Misc4Field;
        
        private string uMFC_Misc5Field;
        
        /// <remarks/>
        public long UMFC_ID {
            get {
                return this.uMFC_IDField;
            }
            set {
                this.uMFC_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMFC_IDSpecified {
            get {
                return this.uMFC_IDFieldSpecified;
            }
            set {
                this.uMFC_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long UMFC_Header_ID {
            get {
                return this.uMFC_Header_IDField;
            }
            set {
                this.uMFC_Header_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMFC_Header_IDSpecified {
            get {
                return this.uMFC_Header_IDFieldSpecified;
            }
            set {
                this.uMFC_Header_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Key1 {
            get {
                return this.uMFC_Key1Field;
            }
            set {
                this.uMFC_Key1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Key2 {
            get {
                return this.uMFC_Key2Field;
            }
            set {
                this.uMFC_Key2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Key3 {
            get {
                return this.uMFC_Key3Field;
            }
            set {
                this.uMFC_Key3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Key4 {
            get {
                return this.uMFC_Key4Field;
            }
            set {
                this.uMFC_Key4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Key5 {
            get {
                return this.uMFC_Key5Field;
            }
            set {
                this.uMFC_Key5Field = value;
            }
        }
        
        /// <remarks/>
        public int UMFC_Active_YN {
            get {
                return this.uMFC_Active_YNField;
            }
            set {
                this.uMFC_Active_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMFC_Active_YNSpecified {
            get {
                return this.uMFC_Active_YNFieldSpecified;
            }
            set {
                this.uMFC_Active_YNFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime UMFC_Created_At {
            get {
                return this.uMFC_Created_AtField;
            }
            set {
                this.uMFC_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMFC_Created_AtSpecified {
            get {
                return this.uMFC_Created_AtFieldSpecified;
            }
            set {
                this.uMFC_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Created_by {
            get {
                return this.uMFC_Created_byField;
            }
            set {
                this.uMFC_Created_byField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Misc1 {
            get {
                return this.uMFC_Misc1Field;
            }
            set {
                this.uMFC_Misc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Misc2 {
            get {
                return this.uMFC_Misc2Field;
            }
            set {
                this.uMFC_Misc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Misc3 {
            get {
                return this.uMFC_Misc3Field;
            }
            set {
                this.uMFC_Misc3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Misc4 {
            get {
                return this.uMFC_Misc4Field;
            }
            set {
                this.uMFC_Misc4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMFC_Misc5 {
            get {
                return this.uMFC_Misc5Field;
            }
            set {
                this.uMFC_Misc5Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class UCP_MGR_control_SummaryDTO {
        
        private long uMCS_IDField;
        
        private bool uMCS_IDFieldSpecified;
        
        private string uMCS_Report_TypeField;
        
        private System.DateTime uMCS_Reporting_DateField;
        
        private bool uMCS_Reporting_DateFieldSpecified;
        
        private string uMCS_Reporting_FrequencyField;
        
        private long uMCS_Total_RecordsField;
        
        private bool uMCS_Total_RecordsFieldSpecified;
        
        private long uMCS_Processed_RecordsField;
        
        private bool uMCS_Processed_RecordsFieldSpecified;
        
        private long uMCS_Failed_RecordsField;
        
        private bool uMCS_Failed_RecordsFieldSpecified;
        
        private long uMCS_Successful_RecordsField;
        
        private bool uMCS_Successful_RecordsFieldSpecified;
        
        private long uMCS_Ineligible_RecordsField;
        
        private bool uMCS_Ineligible_RecordsFieldSpecified;
        
        private int uMCS_Active_YNField;
        
        private bool uMCS_Active_YNFieldSpecified;
        
        private System.DateTime uMCS_Created_AtField;
        
        private bool uMCS_Created_AtFieldSpecified;
        
        private string uMCS_Created_byField;
        
        private string uMCS_Misc1Field;
        
        private string uMCS_Misc2Field;
        
        private string uMCS_Misc3Field;
        
        private string uMCS_Misc4Field;
        
        private string uMCS_Misc5Field;
        
        /// <remarks/>
        public long UMCS_ID {
            get {
                return this.uMCS_IDField;
            }
            set {
                this.uMCS_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_IDSpecified {
            get {
                return this.uMCS_IDFieldSpecified;
            }
            set {
                this.uMCS_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Report_Type {
            get {
                return this.uMCS_Report_TypeField;
            }
            set {
                this.uMCS_Report_TypeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime UMCS_Reporting_Date {
            get {
                return this.uMCS_Reporting_DateField;
            }
            set {
                this.uMCS_Reporting_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Reporting_DateSpecified {
            get {
                return this.uMCS_Reporting_DateFieldSpecified;
            }
            set {
                this.uMCS_Reporting_DateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Reporting_Frequency {
            get {
                return this.uMCS_Reporting_FrequencyField;
            }
            set {
                this.uMCS_Reporting_FrequencyField = value;
            }
        }
        
        /// <remarks/>
        public long UMCS_Total_Records {
            get {
                return this.uMCS_Total_RecordsField;
            }
            set {
                this.uMCS_Total_RecordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Total_RecordsSpecified {
            get {
                return this.uMCS_Total_RecordsFieldSpecified;
            }
            set {
                this.uMCS_Total_RecordsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long UMCS_Processed_Records {
            get {
                return this.uMCS_Processed_RecordsField;
            }
            set {
                this.uMCS_Processed_RecordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Processed_RecordsSpecified {
            get {
                return this.uMCS_Processed_RecordsFieldSpecified;
            }
            set {
                this.uMCS_Processed_RecordsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long UMCS_Failed_Records {
            get {
                return this.uMCS_Failed_RecordsField;
            }
            set {
                this.uMCS_Failed_RecordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Failed_RecordsSpecified {
            get {
                return this.uMCS_Failed_RecordsFieldSpecified;
            }
            set {
                this.uMCS_Failed_RecordsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long UMCS_Successful_Records {
            get {
                return this.uMCS_Successful_RecordsField;
            }
            set {
                this.uMCS_Successful_RecordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Successful_RecordsSpecified {
            get {
                return this.uMCS_Successful_RecordsFieldSpecified;
            }
            set {
                this.uMCS_Successful_RecordsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long UMCS_Ineligible_Records {
            get {
                return this.uMCS_Ineligible_RecordsField;
            }
            set {
                this.uMCS_Ineligible_RecordsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Ineligible_RecordsSpecified {
            get {
                return this.uMCS_Ineligible_RecordsFieldSpecified;
            }
            set {
                this.uMCS_Ineligible_RecordsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int UMCS_Active_YN {
            get {
                return this.uMCS_Active_YNField;
            }
            set {
                this.uMCS_Active_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Active_YNSpecified {
            get {
                return this.uMCS_Active_YNFieldSpecified;
            }
            set {
                this.uMCS_Active_YNFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime UMCS_Created_At {
            get {
                return this.uMCS_Created_AtField;
            }
            set {
                this.uMCS_Created_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UMCS_Created_AtSpecified {
            get {
                return this.uMCS_Created_AtFieldSpecified;
            }
            set {
                this.uMCS_Created_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Created_by {
            get {
                return this.uMCS_Created_byField;
            }
            set {
                this.uMCS_Created_byField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Misc1 {
            get {
                return this.uMCS_Misc1Field;
            }
            set {
                this.uMCS_Misc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Misc2 {
            get {
                return this.uMCS_Misc2Field;
            }
            set {
                this.uMCS_Misc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Misc3 {
            get {
                return this.uMCS_Misc3Field;
            }
            set {
                this.uMCS_Misc3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Misc4 {
            get {
                return this.uMCS_Misc4Field;
            }
            set {
                this.uMCS_Misc4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UMCS_Misc5 {
            get {
                return this.uMCS_Misc5Field;
            }
            set {
                this.uMCS_Misc5Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class InterfaceLinkData {
        
        private string field_NameField;
        
        private string interFace_LinkField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_Name {
            get {
                return this.field_NameField;
            }
            set {
                this.field_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InterFace_Link {
            get {
                return this.interFace_LinkField;
            }
            set {
                this.interFace_LinkField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class FunctionNameProtoType {
        
        private string nameField;
        
        private int is_outputField;
        
        private string datatypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public int is_output {
            get {
                return this.is_outputField;
            }
            set {
                this.is_outputField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string datatype {
            get {
                return this.datatypeField;
            }
            set {
                this.datatypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class PayOfDataContract {
        
        private string templateNameField;
        
        private byte[] fileDataField;
        
        private byte[] fileExtensionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TemplateName {
            get {
                return this.templateNameField;
            }
            set {
                this.templateNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FileData {
            get {
                return this.fileDataField;
            }
            set {
                this.fileDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] FileExtension {
            get {
                return this.fileExtensionField;
            }
            set {
                this.fileExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class PayoffData {
        
        private string template_IDField;
        
        private byte[] file_ImageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] File_Image {
            get {
                return this.file_ImageField;
            }
            set {
                this.file_ImageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ProductRecipeInstance {
        
        private string uBB_Child_Template_CountField;
        
        private string uBB_Scheme_IdField;
        
        private string uBB_BB_Template_IdField;
        
        private string uBB_Action_ClassField;
        
        private string uBB_Rule_LevelField;
        
        private string uBB_Recipe_TypeField;
        
        private string uBB_IDField;
        
        private string template_codeField;
        
        private string uBB_ROH_ModeField;
        
        private string uBB_UCPModeField;
        
        private string uBB_ManualMode_YNField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_Child_Template_Count {
            get {
                return this.uBB_Child_Template_CountField;
            }
            set {
                this.uBB_Child_Template_CountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_Scheme_Id {
            get {
                return this.uBB_Scheme_IdField;
            }
            set {
                this.uBB_Scheme_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_BB_Template_Id {
            get {
                return this.uBB_BB_Template_IdField;
            }
            set {
                this.uBB_BB_Template_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_Action_Class {
            get {
                return this.uBB_Action_ClassField;
            }
            set {
                this.uBB_Action_ClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_Rule_Level {
            get {
                return this.uBB_Rule_LevelField;
            }
            set {
                this.uBB_Rule_LevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_Recipe_Type {
            get {
                return this.uBB_Recipe_TypeField;
            }
            set {
                this.uBB_Recipe_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_ID {
            get {
                return this.uBB_IDField;
            }
            set {
                this.uBB_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_code {
            get {
                return this.template_codeField;
            }
            set {
                this.template_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_ROH_Mode {
            get {
                return this.uBB_ROH_ModeField;
            }
            set {
                this.uBB_ROH_ModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_UCPMode {
            get {
                return this.uBB_UCPModeField;
            }
            set {
                this.uBB_UCPModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UBB_ManualMode_YN {
            get {
                return this.uBB_ManualMode_YNField;
            }
            set {
                this.uBB_ManualMode_YNField = value;
            }
        }
    }
}
