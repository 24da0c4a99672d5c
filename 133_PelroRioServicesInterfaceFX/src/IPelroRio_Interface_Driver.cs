/*
 * Declares the WCF service contract for the interface driver: synchronous and Task-based file
 * generation, a heartbeat status read and update, and lookups of INTMAP settings, configuration
 * data and deals queued for message generation. All operations take InterfaceParams, and file
 * generation also takes configuration data and INTMAP settings.
 */
using PelroRio.Services.InterfaceFX.DataContracts;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;

namespace PelroRio.Services.InterfaceFX
{
    /// <summary>
    /// Interface for defining all services
    /// </summary>
    [ServiceContract]
    interface IPelroRio_Interface_Driver
    {
        /// <summary>
        /// Returns a Task&lt;bool&gt; so callers can await the outcome, unlike FileGenService,
        /// which returns nothing.
        /// </summary>
        [OperationContract]
        Task<bool> AsyncFileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS);

        [OperationContract]
        void FileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS);
        [OperationContract]
        int Get_HeartBeat_SRV_Status(InterfaceParams I_InterfaceParams);
        [OperationContract]
        void Update_HeartBeat_Caller_Status(InterfaceParams I_InterfaceParams);

        [OperationContract]
        List<INTMAP_Settings> Get_INTMAP_Settings(InterfaceParams I_InterfaceParams);

        [OperationContract]
        Config_Data Get_Config_Data(InterfaceParams I_InterfaceParams);

        [OperationContract]
        List<QUEUE_TABLE> Get_Deals_For_Message_Generation(InterfaceParams I_InterfaceParams);

    }
}
