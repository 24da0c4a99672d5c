using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface IDocgen_EventMaster
    {

        /// <summary>
        /// Gets all event master data.
        /// </summary>
        [OperationContract]
        EventMasterData[] GetEventMasterData();

        /// <summary>
        /// Updates event master data
        /// </summary>
        [OperationContract]
        bool UpdateEventMasterData(EventMasterUpdateContract updateContract);

        /// <summary>
        /// Inserts event master data
        /// </summary>
        [OperationContract]
        bool InsertEventMasterData(EventMasterUpdateContract insertContract, string strUserId);


        /// <summary>
        /// Deletes event master data.
        /// </summary>
        [OperationContract]
        bool DeleteEventMasterData(string strDeleteIds);
    }
}
