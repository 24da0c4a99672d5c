/*
 * Defines the WCF contract for a driver service, in which every operation but one takes
 * InterfaceParams. It offers heartbeat status, mapping settings, configuration, queued deals, a
 * business date lookup, and file generation in blocking and task-based forms.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;

using PelroRio.Services.Interface.DataContracts;


namespace PelroRio.Services.Interface_EQC
{
    [ServiceContract]
    internal interface IPelroRio_Interface_Driver_EQC
    {
        [OperationContract]
        Task<bool> AsyncFileGenService(InterfaceParams I_InterfaceParams, Config_Data I_ConfigData, List<INTMAP_Settings> I_INTMAP_SETTINGS);

        /// <summary>
        /// Not marked one-way, so callers wait for the reply and see any service fault.
        /// </summary>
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

        /// <summary>
        /// Keyed by entity id instead of InterfaceParams, and the date comes back as a string.
        /// </summary>
        [OperationContract]
        string Get_Business_Date(long entity_Id);

    }
}
