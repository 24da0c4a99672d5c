using PelroRio.NDLib.MQService.DataContracts;
namespace PelroRio.Services.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_HardDrive_Settings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_HardDrive_Settings", IsNullable=true)]
    public partial class PelroRio_HardDrive_Settings {
        
        private AuthParamDefDTO authParamsField;
        
        private string export_File_Archive_PathField;
        
        private string export_File_PathField;
        
        private string functionNameField;
        
        private string functionSourceField;
        
        private string functionTypeField;
        
        private string hTTPMethodField;
        
        private string import_File_Archive_PathField;
        
        private string import_File_PathField;
        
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
        public string Export_File_Archive_Path {
            get {
                return this.export_File_Archive_PathField;
            }
            set {
                this.export_File_Archive_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_File_Path {
            get {
                return this.export_File_PathField;
            }
            set {
                this.export_File_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FunctionName {
            get {
                return this.functionNameField;
            }
            set {
                this.functionNameField = value;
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
        public string HTTPMethod {
            get {
                return this.hTTPMethodField;
            }
            set {
                this.hTTPMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Import_File_Archive_Path {
            get {
                return this.import_File_Archive_PathField;
            }
            set {
                this.import_File_Archive_PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Import_File_Path {
            get {
                return this.import_File_PathField;
            }
            set {
                this.import_File_PathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_MQSeries_Settings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_MQSeries_Settings", IsNullable=true)]
    public partial class PelroRio_MQSeries_Settings {
        
        private string export_Port_NumberField;
        
        private string export_Queue_Channel_NameField;
        
        private string export_Queue_ManagerField;
        
        private string export_Queue_NameField;
        
        private MQCorrelationMethod iBMMQCorrelationMethodField;
        
        private bool iBMMQCorrelationMethodFieldSpecified;
        
        private IBMMessageType iBMMessageTypeField;
        
        private bool iBMMessageTypeFieldSpecified;
        
        private string import_Port_NumberField;
        
        private string import_Queue_Channel_NameField;
        
        private string import_Queue_ManagerField;
        
        private string import_Queue_NameField;
        
        private string mQCommunicationWayField;
        
        private string notification_PortNoField;
        
        private string notification_Queue_Channel_NameField;
        
        private string notification_Queue_ManagerField;
        
        private string notification_Queue_NameField;
        
        private string notification_ServerIPField;
        
        private bool sSL_EnabledField;
        
        private bool sSL_EnabledFieldSpecified;
        
        private string serverNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Port_Number {
            get {
                return this.export_Port_NumberField;
            }
            set {
                this.export_Port_NumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Queue_Channel_Name {
            get {
                return this.export_Queue_Channel_NameField;
            }
            set {
                this.export_Queue_Channel_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Queue_Manager {
            get {
                return this.export_Queue_ManagerField;
            }
            set {
                this.export_Queue_ManagerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Queue_Name {
            get {
                return this.export_Queue_NameField;
            }
            set {
                this.export_Queue_NameField = value;
            }
        }
        
        public MQCorrelationMethod IBMMQCorrelationMethod {
            get {
                return this.iBMMQCorrelationMethodField;
            }
            set {
                this.iBMMQCorrelationMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IBMMQCorrelationMethodSpecified {
            get {
                return this.iBMMQCorrelationMethodFieldSpecified;
            }
            set {
                this.iBMMQCorrelationMethodFieldSpecified = value;
            }
        }
        
        public IBMMessageType IBMMessageType {
            get {
                return this.iBMMessageTypeField;
            }
            set {
                this.iBMMessageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IBMMessageTypeSpecified {
            get {
                return this.iBMMessageTypeFieldSpecified;
            }
            set {
                this.iBMMessageTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Import_Port_Number {
            get {
                return this.import_Port_NumberField;
            }
            set {
                this.import_Port_NumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Import_Queue_Channel_Name {
            get {
                return this.import_Queue_Channel_NameField;
            }
            set {
                this.import_Queue_Channel_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Import_Queue_Manager {
            get {
                return this.import_Queue_ManagerField;
            }
            set {
                this.import_Queue_ManagerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Import_Queue_Name {
            get {
                return this.import_Queue_NameField;
            }
            set {
                this.import_Queue_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MQCommunicationWay {
            get {
                return this.mQCommunicationWayField;
            }
            set {
                this.mQCommunicationWayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notification_PortNo {
            get {
                return this.notification_PortNoField;
            }
            set {
                this.notification_PortNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notification_Queue_Channel_Name {
            get {
                return this.notification_Queue_Channel_NameField;
            }
            set {
                this.notification_Queue_Channel_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notification_Queue_Manager {
            get {
                return this.notification_Queue_ManagerField;
            }
            set {
                this.notification_Queue_ManagerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notification_Queue_Name {
            get {
                return this.notification_Queue_NameField;
            }
            set {
                this.notification_Queue_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notification_ServerIP {
            get {
                return this.notification_ServerIPField;
            }
            set {
                this.notification_ServerIPField = value;
            }
        }
        
        public bool SSL_Enabled {
            get {
                return this.sSL_EnabledField;
            }
            set {
                this.sSL_EnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SSL_EnabledSpecified {
            get {
                return this.sSL_EnabledFieldSpecified;
            }
            set {
                this.sSL_EnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ServerName {
            get {
                return this.serverNameField;
            }
            set {
                this.serverNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_SonicMQ_Settings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_SonicMQ_Settings", IsNullable=true)]
    public partial class PelroRio_SonicMQ_Settings {
        
        private string communication_ModeField;
        
        private string correlating_MethodField;
        
        private string passwordField;
        
        private string receiver_QueueField;
        
        private string sender_QueueField;
        
        private string timeOutField;
        
        private string uRLField;
        
        private string user_NameField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Communication_Mode {
            get {
                return this.communication_ModeField;
            }
            set {
                this.communication_ModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Correlating_Method {
            get {
                return this.correlating_MethodField;
            }
            set {
                this.correlating_MethodField = value;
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
        public string Receiver_Queue {
            get {
                return this.receiver_QueueField;
            }
            set {
                this.receiver_QueueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Sender_Queue {
            get {
                return this.sender_QueueField;
            }
            set {
                this.sender_QueueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TimeOut {
            get {
                return this.timeOutField;
            }
            set {
                this.timeOutField = value;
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
        public string User_Name {
            get {
                return this.user_NameField;
            }
            set {
                this.user_NameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/Tags_Info")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio.com/DataContracts/Tags_Info", IsNullable=true)]
    public partial class Tags_Info {
        
        private string tAGSField;
        
        private string tAGS_WITHOUT_BRACKETSField;
        
        private string tAGS_DATATYPEField;
        
        private string tAG_VALUEField;
        
        private string tAG_FORMATTING_VALUEField;
        
        private string tAG_VALUE_WITHOUT_FORMATTINGField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TAGS {
            get {
                return this.tAGSField;
            }
            set {
                this.tAGSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TAGS_WITHOUT_BRACKETS {
            get {
                return this.tAGS_WITHOUT_BRACKETSField;
            }
            set {
                this.tAGS_WITHOUT_BRACKETSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TAGS_DATATYPE {
            get {
                return this.tAGS_DATATYPEField;
            }
            set {
                this.tAGS_DATATYPEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TAG_VALUE {
            get {
                return this.tAG_VALUEField;
            }
            set {
                this.tAG_VALUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TAG_FORMATTING_VALUE {
            get {
                return this.tAG_FORMATTING_VALUEField;
            }
            set {
                this.tAG_FORMATTING_VALUEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TAG_VALUE_WITHOUT_FORMATTING {
            get {
                return this.tAG_VALUE_WITHOUT_FORMATTINGField;
            }
            set {
                this.tAG_VALUE_WITHOUT_FORMATTINGField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts", IsNullable=true)]
    public partial class InterfaceResponse {
        
        private string deal_NoField;
        
        private string exceptionCodeField;
        
        private string exceptionMessageField;
        
        private string responseContentField;
        
        private FixedLengthFieldMapping[] responseContentListField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deal_No {
            get {
                return this.deal_NoField;
            }
            set {
                this.deal_NoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExceptionCode {
            get {
                return this.exceptionCodeField;
            }
            set {
                this.exceptionCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExceptionMessage {
            get {
                return this.exceptionMessageField;
            }
            set {
                this.exceptionMessageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ResponseContent {
            get {
                return this.responseContentField;
            }
            set {
                this.responseContentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PelroRio.com/DataContracts/FixedLengthFieldMapping")]
        public FixedLengthFieldMapping[] ResponseContentList {
            get {
                return this.responseContentListField;
            }
            set {
                this.responseContentListField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class FileGenService {
        
        private InterfaceParams i_InterfaceParamsField;
        
        private Config_Data i_ConfigDataField;
        
        private INTMAP_Settings[] i_INTMAP_SETTINGSField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterfaceParams I_InterfaceParams {
            get {
                return this.i_InterfaceParamsField;
            }
            set {
                this.i_InterfaceParamsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Config_Data I_ConfigData {
            get {
                return this.i_ConfigDataField;
            }
            set {
                this.i_ConfigDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://PelroRio.com/DataContracts/INTMAP_Settings")]
        public INTMAP_Settings[] I_INTMAP_SETTINGS {
            get {
                return this.i_INTMAP_SETTINGSField;
            }
            set {
                this.i_INTMAP_SETTINGSField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_HeartBeat_SRV_Status {
        
        private InterfaceParams i_InterfaceParamsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterfaceParams I_InterfaceParams {
            get {
                return this.i_InterfaceParamsField;
            }
            set {
                this.i_InterfaceParamsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_HeartBeat_SRV_StatusResponse {
        
        private int get_HeartBeat_SRV_StatusResultField;
        
        private bool get_HeartBeat_SRV_StatusResultFieldSpecified;
        
        public int Get_HeartBeat_SRV_StatusResult {
            get {
                return this.get_HeartBeat_SRV_StatusResultField;
            }
            set {
                this.get_HeartBeat_SRV_StatusResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Get_HeartBeat_SRV_StatusResultSpecified {
            get {
                return this.get_HeartBeat_SRV_StatusResultFieldSpecified;
            }
            set {
                this.get_HeartBeat_SRV_StatusResultFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_HeartBeat_Caller_Status {
        
        private InterfaceParams i_InterfaceParamsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterfaceParams I_InterfaceParams {
            get {
                return this.i_InterfaceParamsField;
            }
            set {
                this.i_InterfaceParamsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_INTMAP_Settings {
        
        private InterfaceParams i_InterfaceParamsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterfaceParams I_InterfaceParams {
            get {
                return this.i_InterfaceParamsField;
            }
            set {
                this.i_InterfaceParamsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Config_Data {
        
        private InterfaceParams i_InterfaceParamsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterfaceParams I_InterfaceParams {
            get {
                return this.i_InterfaceParamsField;
            }
            set {
                this.i_InterfaceParamsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Config_DataResponse {
        
        private Config_Data get_Config_DataResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public Config_Data Get_Config_DataResult {
            get {
                return this.get_Config_DataResultField;
            }
            set {
                this.get_Config_DataResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Deals_For_Message_Generation {
        
        private InterfaceParams i_InterfaceParamsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public InterfaceParams I_InterfaceParams {
            get {
                return this.i_InterfaceParamsField;
            }
            set {
                this.i_InterfaceParamsField = value;
            }
        }
    }
}
