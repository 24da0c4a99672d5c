namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="INTMAP_Settings", Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings")]
    [System.SerializableAttribute()]
    public class INTMAP_Settings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Archive_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Auto_Export_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Type2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Type3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Type4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Value2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Value3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Value4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YN2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YN3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YN4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Db_Template_ContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Debug_Flag_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Entity_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Entity_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Entity_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Event_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Event_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Event_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Channel_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Trade_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_ExtEncryptionKeyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FTDP_ExtEncryptionToDataYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field6Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FTDP_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FTDP_Use_FreeFormat_Tag_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string File_Generation_MethodField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string File_Sent_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string File_Sent_ToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_Email_Settings PelroRio_Email_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_FTP_Settings PelroRio_FTP_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_HTTPPOST_Settings PelroRio_HTTPPOST_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_HardDrive_Settings PelroRio_HardDrive_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_MQSeries_Settings PelroRio_MQSeries_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_BrarariaAPI_Settings PelroRio_BrarariaAPI_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_SonicMQ_Settings PelroRio_SonicMQ_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_WebMethod_Settings PelroRio_WebMethod_SettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FixedLengthFieldMapping[] FixedLengthFiledMappingRequestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private FixedLengthFieldMapping[] FixedLengthFiledMappingResponseField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUI_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Heart_Beat_App_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Heart_Beat_Source_File_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Interface_MessageTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsValidField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Local_File_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Local_Folder_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Log_File_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Output_Directory_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Output_File_ExtensionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_Event_DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Product_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Source_File_ExtensionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Source_File_PathField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Tags_Info[] Tags_InfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Template_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UCP_Template_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Use_Db_TemplateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sourceFileContentField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Active_YN {
            get {
                return this.Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Active_YNField, value) != true)) {
                    this.Active_YNField = value;
                    this.RaisePropertyChanged("Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Archive_Path {
            get {
                return this.Archive_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Archive_PathField, value) != true)) {
                    this.Archive_PathField = value;
                    this.RaisePropertyChanged("Archive_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Auto_Export_YN {
            get {
                return this.Auto_Export_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Auto_Export_YNField, value) != true)) {
                    this.Auto_Export_YNField = value;
                    this.RaisePropertyChanged("Auto_Export_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Type {
            get {
                return this.Condition_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_TypeField, value) != true)) {
                    this.Condition_TypeField = value;
                    this.RaisePropertyChanged("Condition_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Type2 {
            get {
                return this.Condition_Type2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_Type2Field, value) != true)) {
                    this.Condition_Type2Field = value;
                    this.RaisePropertyChanged("Condition_Type2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Type3 {
            get {
                return this.Condition_Type3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_Type3Field, value) != true)) {
                    this.Condition_Type3Field = value;
                    this.RaisePropertyChanged("Condition_Type3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Type4 {
            get {
                return this.Condition_Type4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_Type4Field, value) != true)) {
                    this.Condition_Type4Field = value;
                    this.RaisePropertyChanged("Condition_Type4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Value {
            get {
                return this.Condition_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_ValueField, value) != true)) {
                    this.Condition_ValueField = value;
                    this.RaisePropertyChanged("Condition_Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Value2 {
            get {
                return this.Condition_Value2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_Value2Field, value) != true)) {
                    this.Condition_Value2Field = value;
                    this.RaisePropertyChanged("Condition_Value2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Value3 {
            get {
                return this.Condition_Value3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_Value3Field, value) != true)) {
                    this.Condition_Value3Field = value;
                    this.RaisePropertyChanged("Condition_Value3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_Value4 {
            get {
                return this.Condition_Value4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_Value4Field, value) != true)) {
                    this.Condition_Value4Field = value;
                    this.RaisePropertyChanged("Condition_Value4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_YN {
            get {
                return this.Condition_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_YNField, value) != true)) {
                    this.Condition_YNField = value;
                    this.RaisePropertyChanged("Condition_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_YN2 {
            get {
                return this.Condition_YN2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_YN2Field, value) != true)) {
                    this.Condition_YN2Field = value;
                    this.RaisePropertyChanged("Condition_YN2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_YN3 {
            get {
                return this.Condition_YN3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_YN3Field, value) != true)) {
                    this.Condition_YN3Field = value;
                    this.RaisePropertyChanged("Condition_YN3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition_YN4 {
            get {
                return this.Condition_YN4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Condition_YN4Field, value) != true)) {
                    this.Condition_YN4Field = value;
                    this.RaisePropertyChanged("Condition_YN4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Db_Template_Content {
            get {
                return this.Db_Template_ContentField;
            }
            set {
                if ((object.ReferenceEquals(this.Db_Template_ContentField, value) != true)) {
                    this.Db_Template_ContentField = value;
                    this.RaisePropertyChanged("Db_Template_Content");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Debug_Flag_YN {
            get {
                return this.Debug_Flag_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Debug_Flag_YNField, value) != true)) {
                    this.Debug_Flag_YNField = value;
                    this.RaisePropertyChanged("Debug_Flag_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Code {
            get {
                return this.Entity_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Entity_CodeField, value) != true)) {
                    this.Entity_CodeField = value;
                    this.RaisePropertyChanged("Entity_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Entity_Id {
            get {
                return this.Entity_IdField;
            }
            set {
                if ((this.Entity_IdField.Equals(value) != true)) {
                    this.Entity_IdField = value;
                    this.RaisePropertyChanged("Entity_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Name {
            get {
                return this.Entity_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Entity_NameField, value) != true)) {
                    this.Entity_NameField = value;
                    this.RaisePropertyChanged("Entity_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Event_Code {
            get {
                return this.Event_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Event_CodeField, value) != true)) {
                    this.Event_CodeField = value;
                    this.RaisePropertyChanged("Event_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Event_Id {
            get {
                return this.Event_IdField;
            }
            set {
                if ((this.Event_IdField.Equals(value) != true)) {
                    this.Event_IdField = value;
                    this.RaisePropertyChanged("Event_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Event_Name {
            get {
                return this.Event_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Event_NameField, value) != true)) {
                    this.Event_NameField = value;
                    this.RaisePropertyChanged("Event_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Export_Channel_Id {
            get {
                return this.Export_Channel_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Channel_IdField, value) != true)) {
                    this.Export_Channel_IdField = value;
                    this.RaisePropertyChanged("Export_Channel_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Export_Trade_Id {
            get {
                return this.Export_Trade_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Export_Trade_IdField, value) != true)) {
                    this.Export_Trade_IdField = value;
                    this.RaisePropertyChanged("Export_Trade_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FTDP_ExtEncryptionKey {
            get {
                return this.FTDP_ExtEncryptionKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_ExtEncryptionKeyField, value) != true)) {
                    this.FTDP_ExtEncryptionKeyField = value;
                    this.RaisePropertyChanged("FTDP_ExtEncryptionKey");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FTDP_ExtEncryptionToDataYN {
            get {
                return this.FTDP_ExtEncryptionToDataYNField;
            }
            set {
                if ((this.FTDP_ExtEncryptionToDataYNField.Equals(value) != true)) {
                    this.FTDP_ExtEncryptionToDataYNField = value;
                    this.RaisePropertyChanged("FTDP_ExtEncryptionToDataYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FTDP_Field2 {
            get {
                return this.FTDP_Field2Field;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_Field2Field, value) != true)) {
                    this.FTDP_Field2Field = value;
                    this.RaisePropertyChanged("FTDP_Field2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FTDP_Field3 {
            get {
                return this.FTDP_Field3Field;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_Field3Field, value) != true)) {
                    this.FTDP_Field3Field = value;
                    this.RaisePropertyChanged("FTDP_Field3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FTDP_Field4 {
            get {
                return this.FTDP_Field4Field;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_Field4Field, value) != true)) {
                    this.FTDP_Field4Field = value;
                    this.RaisePropertyChanged("FTDP_Field4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FTDP_Field5 {
            get {
                return this.FTDP_Field5Field;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_Field5Field, value) != true)) {
                    this.FTDP_Field5Field = value;
                    this.RaisePropertyChanged("FTDP_Field5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FTDP_Field6 {
            get {
                return this.FTDP_Field6Field;
            }
            set {
                if ((object.ReferenceEquals(this.FTDP_Field6Field, value) != true)) {
                    this.FTDP_Field6Field = value;
                    this.RaisePropertyChanged("FTDP_Field6");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int FTDP_Id {
            get {
                return this.FTDP_IdField;
            }
            set {
                if ((this.FTDP_IdField.Equals(value) != true)) {
                    this.FTDP_IdField = value;
                    this.RaisePropertyChanged("FTDP_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool FTDP_Use_FreeFormat_Tag_YN {
            get {
                return this.FTDP_Use_FreeFormat_Tag_YNField;
            }
            set {
                if ((this.FTDP_Use_FreeFormat_Tag_YNField.Equals(value) != true)) {
                    this.FTDP_Use_FreeFormat_Tag_YNField = value;
                    this.RaisePropertyChanged("FTDP_Use_FreeFormat_Tag_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string File_Generation_Method {
            get {
                return this.File_Generation_MethodField;
            }
            set {
                if ((object.ReferenceEquals(this.File_Generation_MethodField, value) != true)) {
                    this.File_Generation_MethodField = value;
                    this.RaisePropertyChanged("File_Generation_Method");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string File_Sent_By {
            get {
                return this.File_Sent_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.File_Sent_ByField, value) != true)) {
                    this.File_Sent_ByField = value;
                    this.RaisePropertyChanged("File_Sent_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string File_Sent_To {
            get {
                return this.File_Sent_ToField;
            }
            set {
                if ((object.ReferenceEquals(this.File_Sent_ToField, value) != true)) {
                    this.File_Sent_ToField = value;
                    this.RaisePropertyChanged("File_Sent_To");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_Email_Settings PelroRio_Email_Settings {
            get {
                return this.PelroRio_Email_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_Email_SettingsField, value) != true)) {
                    this.PelroRio_Email_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_Email_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_FTP_Settings PelroRio_FTP_Settings {
            get {
                return this.PelroRio_FTP_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_FTP_SettingsField, value) != true)) {
                    this.PelroRio_FTP_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_FTP_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_HTTPPOST_Settings PelroRio_HTTPPOST_Settings {
            get {
                return this.PelroRio_HTTPPOST_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_HTTPPOST_SettingsField, value) != true)) {
                    this.PelroRio_HTTPPOST_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_HTTPPOST_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_HardDrive_Settings PelroRio_HardDrive_Settings {
            get {
                return this.PelroRio_HardDrive_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_HardDrive_SettingsField, value) != true)) {
                    this.PelroRio_HardDrive_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_HardDrive_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_MQSeries_Settings PelroRio_MQSeries_Settings {
            get {
                return this.PelroRio_MQSeries_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_MQSeries_SettingsField, value) != true)) {
                    this.PelroRio_MQSeries_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_MQSeries_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_BrarariaAPI_Settings PelroRio_BrarariaAPI_Settings {
            get {
                return this.PelroRio_BrarariaAPI_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_BrarariaAPI_SettingsField, value) != true)) {
                    this.PelroRio_BrarariaAPI_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_BrarariaAPI_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_SonicMQ_Settings PelroRio_SonicMQ_Settings {
            get {
                return this.PelroRio_SonicMQ_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_SonicMQ_SettingsField, value) != true)) {
                    this.PelroRio_SonicMQ_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_SonicMQ_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PelroRio_WebMethod_Settings PelroRio_WebMethod_Settings {
            get {
                return this.PelroRio_WebMethod_SettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.PelroRio_WebMethod_SettingsField, value) != true)) {
                    this.PelroRio_WebMethod_SettingsField = value;
                    this.RaisePropertyChanged("PelroRio_WebMethod_Settings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FixedLengthFieldMapping[] FixedLengthFiledMappingRequest {
            get {
                return this.FixedLengthFiledMappingRequestField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedLengthFiledMappingRequestField, value) != true)) {
                    this.FixedLengthFiledMappingRequestField = value;
                    this.RaisePropertyChanged("FixedLengthFiledMappingRequest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public FixedLengthFieldMapping[] FixedLengthFiledMappingResponse {
            get {
                return this.FixedLengthFiledMappingResponseField;
            }
            set {
                if ((object.ReferenceEquals(this.FixedLengthFiledMappingResponseField, value) != true)) {
                    this.FixedLengthFiledMappingResponseField = value;
                    this.RaisePropertyChanged("FixedLengthFiledMappingResponse");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GUI_YN {
            get {
                return this.GUI_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.GUI_YNField, value) != true)) {
                    this.GUI_YNField = value;
                    this.RaisePropertyChanged("GUI_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Heart_Beat_App_YN {
            get {
                return this.Heart_Beat_App_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Heart_Beat_App_YNField, value) != true)) {
                    this.Heart_Beat_App_YNField = value;
                    this.RaisePropertyChanged("Heart_Beat_App_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Heart_Beat_Source_File_Path {
            get {
                return this.Heart_Beat_Source_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Heart_Beat_Source_File_PathField, value) != true)) {
                    this.Heart_Beat_Source_File_PathField = value;
                    this.RaisePropertyChanged("Heart_Beat_Source_File_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Interface_MessageType {
            get {
                return this.Interface_MessageTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Interface_MessageTypeField, value) != true)) {
                    this.Interface_MessageTypeField = value;
                    this.RaisePropertyChanged("Interface_MessageType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsValid {
            get {
                return this.IsValidField;
            }
            set {
                if ((this.IsValidField.Equals(value) != true)) {
                    this.IsValidField = value;
                    this.RaisePropertyChanged("IsValid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Local_File_Name {
            get {
                return this.Local_File_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Local_File_NameField, value) != true)) {
                    this.Local_File_NameField = value;
                    this.RaisePropertyChanged("Local_File_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Local_Folder_Name {
            get {
                return this.Local_Folder_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Local_Folder_NameField, value) != true)) {
                    this.Local_Folder_NameField = value;
                    this.RaisePropertyChanged("Local_Folder_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Log_File_Path {
            get {
                return this.Log_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Log_File_PathField, value) != true)) {
                    this.Log_File_PathField = value;
                    this.RaisePropertyChanged("Log_File_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Output_Directory_Path {
            get {
                return this.Output_Directory_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Output_Directory_PathField, value) != true)) {
                    this.Output_Directory_PathField = value;
                    this.RaisePropertyChanged("Output_Directory_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Output_File_Extension {
            get {
                return this.Output_File_ExtensionField;
            }
            set {
                if ((object.ReferenceEquals(this.Output_File_ExtensionField, value) != true)) {
                    this.Output_File_ExtensionField = value;
                    this.RaisePropertyChanged("Output_File_Extension");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Code {
            get {
                return this.Product_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_CodeField, value) != true)) {
                    this.Product_CodeField = value;
                    this.RaisePropertyChanged("Product_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Event_Description {
            get {
                return this.Product_Event_DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_Event_DescriptionField, value) != true)) {
                    this.Product_Event_DescriptionField = value;
                    this.RaisePropertyChanged("Product_Event_Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Product_Id {
            get {
                return this.Product_IdField;
            }
            set {
                if ((this.Product_IdField.Equals(value) != true)) {
                    this.Product_IdField = value;
                    this.RaisePropertyChanged("Product_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Source_File_Extension {
            get {
                return this.Source_File_ExtensionField;
            }
            set {
                if ((object.ReferenceEquals(this.Source_File_ExtensionField, value) != true)) {
                    this.Source_File_ExtensionField = value;
                    this.RaisePropertyChanged("Source_File_Extension");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Source_File_Path {
            get {
                return this.Source_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Source_File_PathField, value) != true)) {
                    this.Source_File_PathField = value;
                    this.RaisePropertyChanged("Source_File_Path");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Tags_Info[] Tags_Info {
            get {
                return this.Tags_InfoField;
            }
            set {
                if ((object.ReferenceEquals(this.Tags_InfoField, value) != true)) {
                    this.Tags_InfoField = value;
                    this.RaisePropertyChanged("Tags_Info");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Template_Id {
            get {
                return this.Template_IdField;
            }
            set {
                if ((this.Template_IdField.Equals(value) != true)) {
                    this.Template_IdField = value;
                    this.RaisePropertyChanged("Template_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Name {
            get {
                return this.Template_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_NameField, value) != true)) {
                    this.Template_NameField = value;
                    this.RaisePropertyChanged("Template_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UCP_Template_Id {
            get {
                return this.UCP_Template_IdField;
            }
            set {
                if ((this.UCP_Template_IdField.Equals(value) != true)) {
                    this.UCP_Template_IdField = value;
                    this.RaisePropertyChanged("UCP_Template_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Use_Db_Template {
            get {
                return this.Use_Db_TemplateField;
            }
            set {
                if ((object.ReferenceEquals(this.Use_Db_TemplateField, value) != true)) {
                    this.Use_Db_TemplateField = value;
                    this.RaisePropertyChanged("Use_Db_Template");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sourceFileContent {
            get {
                return this.sourceFileContentField;
            }
            set {
                if ((object.ReferenceEquals(this.sourceFileContentField, value) != true)) {
                    this.sourceFileContentField = value;
                    this.RaisePropertyChanged("sourceFileContent");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
