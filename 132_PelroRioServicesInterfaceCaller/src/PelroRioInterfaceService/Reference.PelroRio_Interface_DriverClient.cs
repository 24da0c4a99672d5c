namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PelroRioAsyncResponseDTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts")]
    [System.SerializableAttribute()]
    public partial class PelroRioAsyncResponseDTO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LoginIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequestContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequestIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponseContentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ResponseDatetTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusField;
        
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
        public string ErrorCode {
            get {
                return this.ErrorCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorCodeField, value) != true)) {
                    this.ErrorCodeField = value;
                    this.RaisePropertyChanged("ErrorCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoginID {
            get {
                return this.LoginIDField;
            }
            set {
                if ((object.ReferenceEquals(this.LoginIDField, value) != true)) {
                    this.LoginIDField = value;
                    this.RaisePropertyChanged("LoginID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestContent {
            get {
                return this.RequestContentField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestContentField, value) != true)) {
                    this.RequestContentField = value;
                    this.RaisePropertyChanged("RequestContent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestId {
            get {
                return this.RequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestIdField, value) != true)) {
                    this.RequestIdField = value;
                    this.RaisePropertyChanged("RequestId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResponseContent {
            get {
                return this.ResponseContentField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseContentField, value) != true)) {
                    this.ResponseContentField = value;
                    this.RaisePropertyChanged("ResponseContent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ResponseDatetTime {
            get {
                return this.ResponseDatetTimeField;
            }
            set {
                if ((this.ResponseDatetTimeField.Equals(value) != true)) {
                    this.ResponseDatetTimeField = value;
                    this.RaisePropertyChanged("ResponseDatetTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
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


namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class PelroRio_Interface_DriverClient : System.ServiceModel.ClientBase<IPelroRio_Interface_Driver>, IPelroRio_Interface_Driver {
        
        public PelroRio_Interface_DriverClient() {
        }
        
        public PelroRio_Interface_DriverClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PelroRio_Interface_DriverClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroRio_Interface_DriverClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PelroRio_Interface_DriverClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public InterfaceResponse[] FileGenServiceAPI(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS) {
            return base.Channel.FileGenServiceAPI(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
        }
        
        public System.Threading.Tasks.Task<InterfaceResponse[]> FileGenServiceAPIAsync(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS) {
            return base.Channel.FileGenServiceAPIAsync(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
        }
        
        public void FileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS) {
            base.Channel.FileGenService(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
        }
        
        public System.Threading.Tasks.Task FileGenServiceAsync(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS) {
            return base.Channel.FileGenServiceAsync(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS);
        }
        
        public int Get_HeartBeat_SRV_Status(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_HeartBeat_SRV_Status(I_InterfaceParams);
        }
        
        public System.Threading.Tasks.Task<int> Get_HeartBeat_SRV_StatusAsync(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_HeartBeat_SRV_StatusAsync(I_InterfaceParams);
        }
        
        public void Update_HeartBeat_Caller_Status(InterfaceParams I_InterfaceParams) {
            base.Channel.Update_HeartBeat_Caller_Status(I_InterfaceParams);
        }
        
        public System.Threading.Tasks.Task Update_HeartBeat_Caller_StatusAsync(InterfaceParams I_InterfaceParams) {
            return base.Channel.Update_HeartBeat_Caller_StatusAsync(I_InterfaceParams);
        }
        
        public INTMAP_Settings[] Get_INTMAP_Settings(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_INTMAP_Settings(I_InterfaceParams);
        }
        
        public System.Threading.Tasks.Task<INTMAP_Settings[]> Get_INTMAP_SettingsAsync(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_INTMAP_SettingsAsync(I_InterfaceParams);
        }
        
        public Config_Data Get_Config_Data(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_Config_Data(I_InterfaceParams);
        }
        
        public System.Threading.Tasks.Task<Config_Data> Get_Config_DataAsync(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_Config_DataAsync(I_InterfaceParams);
        }
        
        public QUEUE_TABLE[] Get_Deals_For_Message_Generation(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_Deals_For_Message_Generation(I_InterfaceParams);
        }
        
        public System.Threading.Tasks.Task<QUEUE_TABLE[]> Get_Deals_For_Message_GenerationAsync(InterfaceParams I_InterfaceParams) {
            return base.Channel.Get_Deals_For_Message_GenerationAsync(I_InterfaceParams);
        }
        
        public string Get_Business_Date(long entity_Id) {
            return base.Channel.Get_Business_Date(entity_Id);
        }
        
        public System.Threading.Tasks.Task<string> Get_Business_DateAsync(long entity_Id) {
            return base.Channel.Get_Business_DateAsync(entity_Id);
        }
        
        public bool InsertUpdateBrarariaHighAck(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS, string xmlstring, string ApplicationMessageID) {
            return base.Channel.InsertUpdateBrarariaHighAck(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS, xmlstring, ApplicationMessageID);
        }
        
        public System.Threading.Tasks.Task<bool> InsertUpdateBrarariaHighAckAsync(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS, string xmlstring, string ApplicationMessageID) {
            return base.Channel.InsertUpdateBrarariaHighAckAsync(I_InterfaceParams, I_ConfigData, I_INTMAP_SETTINGS, xmlstring, ApplicationMessageID);
        }
        
        public bool SyncTemplateContentOnSTP(string SourceFilePath, string SourceFileContent, string LoginID) {
            return base.Channel.SyncTemplateContentOnSTP(SourceFilePath, SourceFileContent, LoginID);
        }
        
        public System.Threading.Tasks.Task<bool> SyncTemplateContentOnSTPAsync(string SourceFilePath, string SourceFileContent, string LoginID) {
            return base.Channel.SyncTemplateContentOnSTPAsync(SourceFilePath, SourceFileContent, LoginID);
        }
        
        public string ReadTemplateContentFromSTP(string SourceFilePath, string LoginID) {
            return base.Channel.ReadTemplateContentFromSTP(SourceFilePath, LoginID);
        }
        
        public System.Threading.Tasks.Task<string> ReadTemplateContentFromSTPAsync(string SourceFilePath, string LoginID) {
            return base.Channel.ReadTemplateContentFromSTPAsync(SourceFilePath, LoginID);
        }
        
        public SCTRSCDeals[] Perform_Action_SCTRSC_Request_Deals(InterfaceParams I_InterfaceParams, Config_Data oConfigData) {
            return base.Channel.Perform_Action_SCTRSC_Request_Deals(I_InterfaceParams, oConfigData);
        }
        
        public System.Threading.Tasks.Task<SCTRSCDeals[]> Perform_Action_SCTRSC_Request_DealsAsync(InterfaceParams I_InterfaceParams, Config_Data oConfigData) {
            return base.Channel.Perform_Action_SCTRSC_Request_DealsAsync(I_InterfaceParams, oConfigData);
        }
        
        public PelroRioAsyncResponseDTO FinIQAPIResponseConsumer(PelroRioAsyncRequestDTO requestDTO) {
            return base.Channel.FinIQAPIResponseConsumer(requestDTO);
        }
        
        public System.Threading.Tasks.Task<PelroRioAsyncResponseDTO> FinIQAPIResponseConsumerAsync(PelroRioAsyncRequestDTO requestDTO) {
            return base.Channel.FinIQAPIResponseConsumerAsync(requestDTO);
        }
        
        public PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(PelroRioAsyncRequestDTO requestDTO) {
            return base.Channel.FinIQAPIRequestPublisher(requestDTO);
        }
        
        public System.Threading.Tasks.Task<PelroRioAsyncResponseDTO> FinIQAPIRequestPublisherAsync(PelroRioAsyncRequestDTO requestDTO) {
            return base.Channel.FinIQAPIRequestPublisherAsync(requestDTO);
        }
    }
}
