namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings", IsNullable=true)]
    public class INTMAP_Settings {
        
        private string active_YNField;
        
        private string archive_PathField;
        
        private string auto_Export_YNField;
        
        private string condition_TypeField;
        
        private string condition_Type2Field;
        
        private string condition_Type3Field;
        
        private string condition_Type4Field;
        
        private string condition_ValueField;
        
        private string condition_Value2Field;
        
        private string condition_Value3Field;
        
        private string condition_Value4Field;
        
        private string condition_YNField;
        
        private string condition_YN2Field;
        
        private string condition_YN3Field;
        
        private string condition_YN4Field;
        
        private string db_Template_ContentField;
        
        private string debug_Flag_YNField;
        
        private string entity_CodeField;
        
        private int entity_IdField;
        
        private bool entity_IdFieldSpecified;
        
        private string entity_NameField;
        
        private string event_CodeField;
        
        private int event_IdField;
        
        private bool event_IdFieldSpecified;
        
        private string event_NameField;
        
        private string export_Channel_IdField;
        
        private string export_Trade_IdField;
        
        private string fTDP_Field2Field;
        
        private string fTDP_Field3Field;
        
        private string fTDP_Field4Field;
        
        private string fTDP_Field5Field;
        
        private string fTDP_Field6Field;
        
        private int fTDP_IdField;
        
        private bool fTDP_IdFieldSpecified;
        
        private bool fTDP_Use_FreeFormat_Tag_YNField;
        
        private bool fTDP_Use_FreeFormat_Tag_YNFieldSpecified;
        
        private string file_Generation_MethodField;
        
        private string file_Sent_ByField;
        
        private string file_Sent_ToField;
        
        private PelroRio_Email_Settings pelroRio_Email_SettingsField;
        
        private PelroRio_FTP_Settings pelroRio_FTP_SettingsField;
        
        private PelroRio_HTTPPOST_Settings pelroRio_HTTPPOST_SettingsField;
        
        private PelroRio_HardDrive_Settings pelroRio_HardDrive_SettingsField;
        
        private PelroRio_MQSeries_Settings pelroRio_MQSeries_SettingsField;
        
        private PelroRio_BrarariaAPI_Settings pelroRio_BrarariaAPI_SettingsField;
        
        private PelroRio_SonicMQ_Settings pelroRio_SonicMQ_SettingsField;
        
        private PelroRio_WebMethod_Settings pelroRio_WebMethod_SettingsField;
        
        private FixedLengthFieldMapping[] fixedLengthFiledMappingRequestField;
        
        private FixedLengthFieldMapping[] fixedLengthFiledMappingResponseField;
        
        private string gUI_YNField;
        
        private string heart_Beat_App_YNField;
        
        private string heart_Beat_Source_File_PathField;
        
        private string interface_MessageTypeField;
        
        private bool isValidField;
        
        private bool isValidFieldSpecified;
        
        private string local_File_NameField;
        
        private string local_Folder_NameField;
        
        private string log_File_PathField;
        
        private string output_Directory_PathField;
        
        private string output_File_ExtensionField;
        
        private string product_CodeField;
        
        private string product_Event_DescriptionField;
        
        private int product_IdField;
        
        private bool product_IdFieldSpecified;
        
        private string product_NameField;
        
        private string source_File_ExtensionField;
        
        private string source_File_PathField;
        
        private Tags_Info[] tags_InfoField;
        
        private string template_CodeField;
        
        private int template_IdField;
        
        private bool template_IdFieldSpecified;
        
        private string template_NameField;
        
        private int uCP_Template_IdField;
        
        private bool uCP_Template_IdFieldSpecified;
        
        private string use_Db_TemplateField;
        
        private string sourceFileContentField;
        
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
        public string Archive_Path {
            get {
                return this.archive_PathField;
            }
            set {
                this.archive_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Auto_Export_YN {
            get {
                return this.auto_Export_YNField;
            }
            set {
                this.auto_Export_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Type {
            get {
                return this.condition_TypeField;
            }
            set {
                this.condition_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Type2 {
            get {
                return this.condition_Type2Field;
            }
            set {
                this.condition_Type2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Type3 {
            get {
                return this.condition_Type3Field;
            }
            set {
                this.condition_Type3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Type4 {
            get {
                return this.condition_Type4Field;
            }
            set {
                this.condition_Type4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Value {
            get {
                return this.condition_ValueField;
            }
            set {
                this.condition_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Value2 {
            get {
                return this.condition_Value2Field;
            }
            set {
                this.condition_Value2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Value3 {
            get {
                return this.condition_Value3Field;
            }
            set {
                this.condition_Value3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_Value4 {
            get {
                return this.condition_Value4Field;
            }
            set {
                this.condition_Value4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_YN {
            get {
                return this.condition_YNField;
            }
            set {
                this.condition_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_YN2 {
            get {
                return this.condition_YN2Field;
            }
            set {
                this.condition_YN2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_YN3 {
            get {
                return this.condition_YN3Field;
            }
            set {
                this.condition_YN3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Condition_YN4 {
            get {
                return this.condition_YN4Field;
            }
            set {
                this.condition_YN4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Db_Template_Content {
            get {
                return this.db_Template_ContentField;
            }
            set {
                this.db_Template_ContentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Debug_Flag_YN {
            get {
                return this.debug_Flag_YNField;
            }
            set {
                this.debug_Flag_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Entity_Code {
            get {
                return this.entity_CodeField;
            }
            set {
                this.entity_CodeField = value;
            }
        }
        
        public int Entity_Id {
            get {
                return this.entity_IdField;
            }
            set {
                this.entity_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Entity_IdSpecified {
            get {
                return this.entity_IdFieldSpecified;
            }
            set {
                this.entity_IdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Entity_Name {
            get {
                return this.entity_NameField;
            }
            set {
                this.entity_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Event_Code {
            get {
                return this.event_CodeField;
            }
            set {
                this.event_CodeField = value;
            }
        }
        
        public int Event_Id {
            get {
                return this.event_IdField;
            }
            set {
                this.event_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Event_IdSpecified {
            get {
                return this.event_IdFieldSpecified;
            }
            set {
                this.event_IdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Event_Name {
            get {
                return this.event_NameField;
            }
            set {
                this.event_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Channel_Id {
            get {
                return this.export_Channel_IdField;
            }
            set {
                this.export_Channel_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Trade_Id {
            get {
                return this.export_Trade_IdField;
            }
            set {
                this.export_Trade_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FTDP_Field2 {
            get {
                return this.fTDP_Field2Field;
            }
            set {
                this.fTDP_Field2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FTDP_Field3 {
            get {
                return this.fTDP_Field3Field;
            }
            set {
                this.fTDP_Field3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FTDP_Field4 {
            get {
                return this.fTDP_Field4Field;
            }
            set {
                this.fTDP_Field4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FTDP_Field5 {
            get {
                return this.fTDP_Field5Field;
            }
            set {
                this.fTDP_Field5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FTDP_Field6 {
            get {
                return this.fTDP_Field6Field;
            }
            set {
                this.fTDP_Field6Field = value;
            }
        }
        
        public int FTDP_Id {
            get {
                return this.fTDP_IdField;
            }
            set {
                this.fTDP_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FTDP_IdSpecified {
            get {
                return this.fTDP_IdFieldSpecified;
            }
            set {
                this.fTDP_IdFieldSpecified = value;
            }
        }
        
        public bool FTDP_Use_FreeFormat_Tag_YN {
            get {
                return this.fTDP_Use_FreeFormat_Tag_YNField;
            }
            set {
                this.fTDP_Use_FreeFormat_Tag_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FTDP_Use_FreeFormat_Tag_YNSpecified {
            get {
                return this.fTDP_Use_FreeFormat_Tag_YNFieldSpecified;
            }
            set {
                this.fTDP_Use_FreeFormat_Tag_YNFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string File_Generation_Method {
            get {
                return this.file_Generation_MethodField;
            }
            set {
                this.file_Generation_MethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string File_Sent_By {
            get {
                return this.file_Sent_ByField;
            }
            set {
                this.file_Sent_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string File_Sent_To {
            get {
                return this.file_Sent_ToField;
            }
            set {
                this.file_Sent_ToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_Email_Settings PelroRio_Email_Settings {
            get {
                return this.pelroRio_Email_SettingsField;
            }
            set {
                this.pelroRio_Email_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_FTP_Settings PelroRio_FTP_Settings {
            get {
                return this.pelroRio_FTP_SettingsField;
            }
            set {
                this.pelroRio_FTP_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_HTTPPOST_Settings PelroRio_HTTPPOST_Settings {
            get {
                return this.pelroRio_HTTPPOST_SettingsField;
            }
            set {
                this.pelroRio_HTTPPOST_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_HardDrive_Settings PelroRio_HardDrive_Settings {
            get {
                return this.pelroRio_HardDrive_SettingsField;
            }
            set {
                this.pelroRio_HardDrive_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_MQSeries_Settings PelroRio_MQSeries_Settings {
            get {
                return this.pelroRio_MQSeries_SettingsField;
            }
            set {
                this.pelroRio_MQSeries_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_BrarariaAPI_Settings PelroRio_BrarariaAPI_Settings {
            get {
                return this.pelroRio_BrarariaAPI_SettingsField;
            }
            set {
                this.pelroRio_BrarariaAPI_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_SonicMQ_Settings PelroRio_SonicMQ_Settings {
            get {
                return this.pelroRio_SonicMQ_SettingsField;
            }
            set {
                this.pelroRio_SonicMQ_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRio_WebMethod_Settings PelroRio_WebMethod_Settings {
            get {
                return this.pelroRio_WebMethod_SettingsField;
            }
            set {
                this.pelroRio_WebMethod_SettingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping")]
        public FixedLengthFieldMapping[] FixedLengthFiledMappingRequest {
            get {
                return this.fixedLengthFiledMappingRequestField;
            }
            set {
                this.fixedLengthFiledMappingRequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping")]
        public FixedLengthFieldMapping[] FixedLengthFiledMappingResponse {
            get {
                return this.fixedLengthFiledMappingResponseField;
            }
            set {
                this.fixedLengthFiledMappingResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GUI_YN {
            get {
                return this.gUI_YNField;
            }
            set {
                this.gUI_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Heart_Beat_App_YN {
            get {
                return this.heart_Beat_App_YNField;
            }
            set {
                this.heart_Beat_App_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Heart_Beat_Source_File_Path {
            get {
                return this.heart_Beat_Source_File_PathField;
            }
            set {
                this.heart_Beat_Source_File_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Interface_MessageType {
            get {
                return this.interface_MessageTypeField;
            }
            set {
                this.interface_MessageTypeField = value;
            }
        }
        
        public bool IsValid {
            get {
                return this.isValidField;
            }
            set {
                this.isValidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsValidSpecified {
            get {
                return this.isValidFieldSpecified;
            }
            set {
                this.isValidFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Local_File_Name {
            get {
                return this.local_File_NameField;
            }
            set {
                this.local_File_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Local_Folder_Name {
            get {
                return this.local_Folder_NameField;
            }
            set {
                this.local_Folder_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Log_File_Path {
            get {
                return this.log_File_PathField;
            }
            set {
                this.log_File_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Output_Directory_Path {
            get {
                return this.output_Directory_PathField;
            }
            set {
                this.output_Directory_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Output_File_Extension {
            get {
                return this.output_File_ExtensionField;
            }
            set {
                this.output_File_ExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Code {
            get {
                return this.product_CodeField;
            }
            set {
                this.product_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Event_Description {
            get {
                return this.product_Event_DescriptionField;
            }
            set {
                this.product_Event_DescriptionField = value;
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Product_IdSpecified {
            get {
                return this.product_IdFieldSpecified;
            }
            set {
                this.product_IdFieldSpecified = value;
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
        public string Source_File_Extension {
            get {
                return this.source_File_ExtensionField;
            }
            set {
                this.source_File_ExtensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Source_File_Path {
            get {
                return this.source_File_PathField;
            }
            set {
                this.source_File_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PelroRio.com/DataContracts/Tags_Info")]
        public Tags_Info[] Tags_Info {
            get {
                return this.tags_InfoField;
            }
            set {
                this.tags_InfoField = value;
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
        
        public int Template_Id {
            get {
                return this.template_IdField;
            }
            set {
                this.template_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Template_IdSpecified {
            get {
                return this.template_IdFieldSpecified;
            }
            set {
                this.template_IdFieldSpecified = value;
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
        
        public int UCP_Template_Id {
            get {
                return this.uCP_Template_IdField;
            }
            set {
                this.uCP_Template_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UCP_Template_IdSpecified {
            get {
                return this.uCP_Template_IdFieldSpecified;
            }
            set {
                this.uCP_Template_IdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Use_Db_Template {
            get {
                return this.use_Db_TemplateField;
            }
            set {
                this.use_Db_TemplateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sourceFileContent {
            get {
                return this.sourceFileContentField;
            }
            set {
                this.sourceFileContentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_HTTPPOST_Settings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_HTTPPOST_Settings", IsNullable=true)]
    public class PelroRio_HTTPPOST_Settings {
        
        private AuthParamDefDTO authParamsField;
        
        private string fTDP_Object_Contract_NameField;
        
        private string functionMethodNameField;
        
        private string functionSourceField;
        
        private string functionTypeField;
        
        private string hTTP_MethodField;
        
        private string hTTP_RequestField;
        
        private string message_VariableField;
        
        private string passwordField;
        
        private string password_VariableField;
        
        private string sSLClientCertificatePathField;
        
        private string uRLField;
        
        private string userNameField;
        
        private string userName_VariableField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AuthParamDefDTO AuthParams {
            get {
                return this.authParamsField;
            }
            set {
                this.authParamsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FTDP_Object_Contract_Name {
            get {
                return this.fTDP_Object_Contract_NameField;
            }
            set {
                this.fTDP_Object_Contract_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FunctionMethodName {
            get {
                return this.functionMethodNameField;
            }
            set {
                this.functionMethodNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FunctionSource {
            get {
                return this.functionSourceField;
            }
            set {
                this.functionSourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FunctionType {
            get {
                return this.functionTypeField;
            }
            set {
                this.functionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string HTTP_Method {
            get {
                return this.hTTP_MethodField;
            }
            set {
                this.hTTP_MethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string HTTP_Request {
            get {
                return this.hTTP_RequestField;
            }
            set {
                this.hTTP_RequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Message_Variable {
            get {
                return this.message_VariableField;
            }
            set {
                this.message_VariableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password_Variable {
            get {
                return this.password_VariableField;
            }
            set {
                this.password_VariableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSLClientCertificatePath {
            get {
                return this.sSLClientCertificatePathField;
            }
            set {
                this.sSLClientCertificatePathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName_Variable {
            get {
                return this.userName_VariableField;
            }
            set {
                this.userName_VariableField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/Services.Interface.DataContracts/INTMap/03/May/2021/AuthParamDefDTO/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services.Interface.DataContracts/INTMap/03/May/2021/AuthParamDefDTO/", IsNullable=true)]
    public class AuthParamDefDTO {
        
        private string access_TokenField;
        
        private string auth_RealmField;
        
        private string auth_TypeField;
        
        private string authentication_RequestField;
        
        private string authentication_ResponseField;
        
        private string authorization_RequestField;
        
        private string authorization_ResponseField;
        
        private string clientIDField;
        
        private string client_SecretField;
        
        private int entity_IDField;
        
        private bool entity_IDFieldSpecified;
        
        private string grant_TypeField;
        
        private string nameField;
        
        private string refresh_TokenField;
        
        private string token_EndPointField;
        
        private int token_Expiry_SecondsField;
        
        private bool token_Expiry_SecondsFieldSpecified;
        
        private string token_TypeField;
        
        private System.Nullable<System.DateTime> token_Updated_AtField;
        
        private bool token_Updated_AtFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Access_Token {
            get {
                return this.access_TokenField;
            }
            set {
                this.access_TokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Auth_Realm {
            get {
                return this.auth_RealmField;
            }
            set {
                this.auth_RealmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Auth_Type {
            get {
                return this.auth_TypeField;
            }
            set {
                this.auth_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Authentication_Request {
            get {
                return this.authentication_RequestField;
            }
            set {
                this.authentication_RequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Authentication_Response {
            get {
                return this.authentication_ResponseField;
            }
            set {
                this.authentication_ResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Authorization_Request {
            get {
                return this.authorization_RequestField;
            }
            set {
                this.authorization_RequestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Authorization_Response {
            get {
                return this.authorization_ResponseField;
            }
            set {
                this.authorization_ResponseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Client_Secret {
            get {
                return this.client_SecretField;
            }
            set {
                this.client_SecretField = value;
            }
        }
        
        public int Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Entity_IDSpecified {
            get {
                return this.entity_IDFieldSpecified;
            }
            set {
                this.entity_IDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Grant_Type {
            get {
                return this.grant_TypeField;
            }
            set {
                this.grant_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Refresh_Token {
            get {
                return this.refresh_TokenField;
            }
            set {
                this.refresh_TokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Token_EndPoint {
            get {
                return this.token_EndPointField;
            }
            set {
                this.token_EndPointField = value;
            }
        }
        
        public int Token_Expiry_Seconds {
            get {
                return this.token_Expiry_SecondsField;
            }
            set {
                this.token_Expiry_SecondsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Token_Expiry_SecondsSpecified {
            get {
                return this.token_Expiry_SecondsFieldSpecified;
            }
            set {
                this.token_Expiry_SecondsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Token_Type {
            get {
                return this.token_TypeField;
            }
            set {
                this.token_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> Token_Updated_At {
            get {
                return this.token_Updated_AtField;
            }
            set {
                this.token_Updated_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Token_Updated_AtSpecified {
            get {
                return this.token_Updated_AtFieldSpecified;
            }
            set {
                this.token_Updated_AtFieldSpecified = value;
            }
        }
    }
}
