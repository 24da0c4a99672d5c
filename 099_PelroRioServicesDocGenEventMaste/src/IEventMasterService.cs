/*
 * WCF contract for the event master. It exposes listing all events, inserting one event, and batch
 * delete and update over DC_UpdateDelete arrays.
 */
using System.ServiceModel;

namespace PelroRio.Services.DocGen.EventMaster
{
    [ServiceContract]
    internal interface IEventMasterService
    {
        #region EVENTMASTER
        [OperationContract]
        DC_EvetnMasterDetails[] GetEventMasterDetails();

        /// <summary>
        /// The implementation returns "EXISTS", "SUCCESS" or "FAILED".
        /// </summary>
        [OperationContract]
        string InsertNewEvent(string EventName, string EventCode,string UserID );

        [OperationContract]
        bool DeleteEvents(DC_UpdateDelete[] DCUpdateDelete);

        [OperationContract]
        bool UpdateEvents(DC_UpdateDelete[] DCUpdateDelete);
        #endregion
    }
}
