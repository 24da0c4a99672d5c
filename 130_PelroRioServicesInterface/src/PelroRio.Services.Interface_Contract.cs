using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace PelroRio.Services.Interface
{
    /// <summary>
    /// A SOAP-style WCF contract for the message generation driver covering file generation,
    /// heartbeat, settings and config lookup, the deal queue, templates and async API calls.
    /// </summary>
    [ServiceContract]
    interface IPelroRio_Interface_Driver
    {
        /// <summary>
        /// The API variant returns per-interface responses, while FileGenService returns nothing,
        /// so its callers see no results.
        /// </summary>
#if MISSING_IN_CODE // no body in the code (the driver builds no InterfaceResponse)
        [OperationContract]
        List<DataContracts.InterfaceResponse> FileGenServiceAPI(DataContracts.InterfaceParams I_InterfaceParams, DataContracts.Config_Data I_ConfigData, List<DataContracts.INTMAP_Settings> I_INTMAP_SETTINGS);
#endif

        [OperationContract]
        void FileGenService(DataContracts.InterfaceParams I_InterfaceParams, DataContracts.Config_Data I_ConfigData, List<DataContracts.INTMAP_Settings> I_INTMAP_SETTINGS);

        /// <summary>
        /// Returns an int status, with its meaning set by the implementation.
        /// </summary>
        [OperationContract]
        int Get_HeartBeat_SRV_Status(DataContracts.InterfaceParams I_InterfaceParams);

        [OperationContract]
        void Update_HeartBeat_Caller_Status(DataContracts.InterfaceParams I_InterfaceParams);

        [OperationContract]
        List<DataContracts.INTMAP_Settings> Get_INTMAP_Settings(DataContracts.InterfaceParams I_InterfaceParams);

        [OperationContract]
        DataContracts.Config_Data Get_Config_Data(DataContracts.InterfaceParams I_InterfaceParams);

        [OperationContract]
        List<DataContracts.QUEUE_TABLE> Get_Deals_For_Message_Generation(DataContracts.InterfaceParams I_InterfaceParams);

        [OperationContract]
        string Get_Business_Date(long entity_Id);

        /// <summary>
        /// The XML acknowledgement and its message ID are passed with the full settings context for
        /// storage.
        /// </summary>
        [OperationContract]
        bool InsertUpdateBrarariaHighAck(DataContracts.InterfaceParams I_InterfaceParams, DataContracts.Config_Data I_ConfigData, List<DataContracts.INTMAP_Settings> I_INTMAP_SETTINGS, String xmlstring, String ApplicationMessageID);

        [OperationContract]
        bool SyncTemplateContentOnSTP( string SourceFilePath, string SourceFileContent,string LoginID);

        [OperationContract]
        string ReadTemplateContentFromSTP(string SourceFilePath, string LoginID);

        /// <summary>
        /// Results come back through the out list rather than a return value.
        /// </summary>
        [OperationContract]
        void Perform_Action_SCTRSC_Request_Deals(DataContracts.InterfaceParams I_InterfaceParams, DataContracts.Config_Data oConfigData, out List<DataContracts.SCTRSCDeals> lstSCTRSC);

        [OperationContract]
        DataContracts.PelroRioAsyncResponseDTO FinIQAPIResponseConsumer(DataContracts.PelroRioAsyncRequestDTO requestDTO);

        [OperationContract]
        DataContracts.PelroRioAsyncResponseDTO FinIQAPIRequestPublisher(DataContracts.PelroRioAsyncRequestDTO requestDTO);

    }
}
