using PelroRio.Services.ContractTypes;
namespace PelroRio.Services.PelroRioInterfaceService {
    using System;
    
    
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="INTMAP_Settings", Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings")]
    internal class INTMAP_Settings : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Active_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Archive_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Auto_Export_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_TypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Type2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Type3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Type4Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_ValueField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Value2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Value3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_Value4Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YN2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YN3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Condition_YN4Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Db_Template_ContentField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Debug_Flag_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Entity_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Entity_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Entity_NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Event_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Event_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Event_NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Channel_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Export_Trade_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field4Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field5Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FTDP_Field6Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int FTDP_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FTDP_Use_FreeFormat_Tag_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string File_Generation_MethodField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string File_Sent_ByField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string File_Sent_ToField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_Email_Settings PelroRio_Email_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_FTP_Settings PelroRio_FTP_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_HTTPPOST_Settings PelroRio_HTTPPOST_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_HardDrive_Settings PelroRio_HardDrive_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_MQSeries_Settings PelroRio_MQSeries_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_BrarariaAPI_Settings PelroRio_BrarariaAPI_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_SonicMQ_Settings PelroRio_SonicMQ_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PelroRio_WebMethod_Settings PelroRio_WebMethod_SettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FixedLengthFieldMapping[] FixedLengthFiledMappingRequestField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private FixedLengthFieldMapping[] FixedLengthFiledMappingResponseField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GUI_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Heart_Beat_App_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Heart_Beat_Source_File_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Interface_MessageTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsValidField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Local_File_NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Local_Folder_NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Log_File_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Output_Directory_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Output_File_ExtensionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_Event_DescriptionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Product_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Product_NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Source_File_ExtensionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Source_File_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Tags_Info[] Tags_InfoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Template_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UCP_Template_IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Use_Db_TemplateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Active_YN {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Archive_Path {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Auto_Export_YN {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Type {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Type2 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Type3 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Type4 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Value {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Value2 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Value3 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_Value4 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_YN {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_YN2 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_YN3 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Condition_YN4 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Db_Template_Content {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Debug_Flag_YN {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Entity_Code {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Entity_Id {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Entity_Name {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Event_Code {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Event_Id {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Event_Name {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Export_Channel_Id {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Export_Trade_Id {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string FTDP_Field2 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string FTDP_Field3 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string FTDP_Field4 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string FTDP_Field5 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string FTDP_Field6 {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int FTDP_Id {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool FTDP_Use_FreeFormat_Tag_YN {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string File_Generation_Method {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string File_Sent_By {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string File_Sent_To {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_Email_Settings PelroRio_Email_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_FTP_Settings PelroRio_FTP_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_HTTPPOST_Settings PelroRio_HTTPPOST_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_HardDrive_Settings PelroRio_HardDrive_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_MQSeries_Settings PelroRio_MQSeries_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_BrarariaAPI_Settings PelroRio_BrarariaAPI_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_SonicMQ_Settings PelroRio_SonicMQ_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal PelroRio_WebMethod_Settings PelroRio_WebMethod_Settings {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal FixedLengthFieldMapping[] FixedLengthFiledMappingRequest {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal FixedLengthFieldMapping[] FixedLengthFiledMappingResponse {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string GUI_YN {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Heart_Beat_App_YN {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Heart_Beat_Source_File_Path {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Interface_MessageType {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsValid {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Local_File_Name {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Local_Folder_Name {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Log_File_Path {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Output_Directory_Path {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Output_File_Extension {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Product_Code {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Product_Event_Description {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Product_Id {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Product_Name {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Source_File_Extension {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Source_File_Path {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal Tags_Info[] Tags_Info {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Template_Code {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Template_Id {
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
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Template_Name {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int UCP_Template_Id {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Use_Db_Template {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string sourceFileContent {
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
