namespace PelroRio.Services.InterfaceCaller.PelroRioInterfaceService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Defines the IBMMessageType enum
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="IBMMessageType", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.NDLib.MQService.DataContracts")]
    public enum IBMMessageType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DATAGRAM = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REQUEST = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REPLY = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        REPORT = 3,
    }
    
    
    /// <summary>
    /// Defines the MQCorrelationMethod enum
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MQCorrelationMethod", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.NDLib.MQService.DataContracts")]
    public enum MQCorrelationMethod : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MessageIDToCorrelationID = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CorrelationIDToCorrelationID = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MessageIDToMessageID = 2,
    }
    
    /// <summary>
    /// Defines the IPelroRio_Interface_Driver interface
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PelroRioInterfaceService.IPelroRio_Interface_Driver")]
    public interface IPelroRio_Interface_Driver {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FileGenServiceAPI", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FileGenServiceAPIResponse")]
        InterfaceResponse[] FileGenServiceAPI(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FileGenServiceAPI", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FileGenServiceAPIResponse")]
        System.Threading.Tasks.Task<InterfaceResponse[]> FileGenServiceAPIAsync(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FileGenService", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FileGenServiceResponse")]
        void FileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FileGenService", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FileGenServiceResponse")]
        System.Threading.Tasks.Task FileGenServiceAsync(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_HeartBeat_SRV_Status", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_HeartBeat_SRV_StatusResponse")]
        int Get_HeartBeat_SRV_Status(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_HeartBeat_SRV_Status", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_HeartBeat_SRV_StatusResponse")]
        System.Threading.Tasks.Task<int> Get_HeartBeat_SRV_StatusAsync(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Update_HeartBeat_Caller_Status", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Update_HeartBeat_Caller_StatusResponse")]
        void Update_HeartBeat_Caller_Status(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Update_HeartBeat_Caller_Status", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Update_HeartBeat_Caller_StatusResponse")]
        System.Threading.Tasks.Task Update_HeartBeat_Caller_StatusAsync(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_INTMAP_Settings", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_INTMAP_SettingsResponse")]
        INTMAP_Settings[] Get_INTMAP_Settings(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_INTMAP_Settings", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_INTMAP_SettingsResponse")]
        System.Threading.Tasks.Task<INTMAP_Settings[]> Get_INTMAP_SettingsAsync(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_Config_Data", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_Config_DataResponse")]
        Config_Data Get_Config_Data(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_Config_Data", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_Config_DataResponse")]
        System.Threading.Tasks.Task<Config_Data> Get_Config_DataAsync(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_Deals_For_Message_Generation", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_Deals_For_Message_GenerationResponse")]
        QUEUE_TABLE[] Get_Deals_For_Message_Generation(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_Deals_For_Message_Generation", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_Deals_For_Message_GenerationResponse")]
        System.Threading.Tasks.Task<QUEUE_TABLE[]> Get_Deals_For_Message_GenerationAsync(InterfaceParams I_InterfaceParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_Business_Date", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_Business_DateResponse")]
        string Get_Business_Date(long entity_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Get_Business_Date", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Get_Business_DateResponse")]
        System.Threading.Tasks.Task<string> Get_Business_DateAsync(long entity_Id);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/InsertUpdateBrarariaHighAck", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/InsertUpdateBrarariaHighAckResponse")]
        bool InsertUpdateBrarariaHighAck(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS, string xmlstring, string ApplicationMessageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/InsertUpdateBrarariaHighAck", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/InsertUpdateBrarariaHighAckResponse")]
        System.Threading.Tasks.Task<bool> InsertUpdateBrarariaHighAckAsync(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, INTMAP_Settings[] I_INTMAP_SETTINGS, string xmlstring, string ApplicationMessageID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/SyncTemplateContentOnSTP", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/SyncTemplateContentOnSTPResponse")]
        bool SyncTemplateContentOnSTP(string SourceFilePath, string SourceFileContent, string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/SyncTemplateContentOnSTP", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/SyncTemplateContentOnSTPResponse")]
        System.Threading.Tasks.Task<bool> SyncTemplateContentOnSTPAsync(string SourceFilePath, string SourceFileContent, string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/ReadTemplateContentFromSTP", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/ReadTemplateContentFromSTPResponse")]
        string ReadTemplateContentFromSTP(string SourceFilePath, string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/ReadTemplateContentFromSTP", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/ReadTemplateContentFromSTPResponse")]
        System.Threading.Tasks.Task<string> ReadTemplateContentFromSTPAsync(string SourceFilePath, string LoginID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Perform_Action_SCTRSC_Request_Deals", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Perform_Action_SCTRSC_Request_DealsResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="lstSCTRSC")]
        SCTRSCDeals[] Perform_Action_SCTRSC_Request_Deals(InterfaceParams I_InterfaceParams, Config_Data oConfigData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/Perform_Action_SCTRSC_Request_Deals", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/Perform_Action_SCTRSC_Request_DealsResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="lstSCTRSC")]
        System.Threading.Tasks.Task<SCTRSCDeals[]> Perform_Action_SCTRSC_Request_DealsAsync(InterfaceParams I_InterfaceParams, Config_Data oConfigData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIResponseConsumer", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIResponseConsumerResponse")]
        PelroRioAsyncResponseDTO FinIQAPIResponseConsumer(PelroRioAsyncRequestDTO requestDTO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIResponseConsumer", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIResponseConsumerResponse")]
        System.Threading.Tasks.Task<PelroRioAsyncResponseDTO> FinIQAPIResponseConsumerAsync(PelroRioAsyncRequestDTO requestDTO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIRequestPublisher", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIRequestPublisherResponse")]
        PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(PelroRioAsyncRequestDTO requestDTO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIRequestPublisher", ReplyAction="http://tempuri.org/IPelroRio_Interface_Driver/FinIQAPIRequestPublisherResponse")]
        System.Threading.Tasks.Task<PelroRioAsyncResponseDTO> FinIQAPIRequestPublisherAsync(PelroRioAsyncRequestDTO requestDTO);
    }
}
