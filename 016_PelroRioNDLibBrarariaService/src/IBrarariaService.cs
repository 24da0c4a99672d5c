/*
 * Declares a WCF service contract whose put and get operations each take a BrarariaProperties
 * argument and return a BrarariaSyncResponse, plus enumerations for delivery, acknowledgement,
 * session, destination, subscription, call and connection kinds.
 */
using System.ServiceModel;
using System.Collections.Generic;
using System.Collections;
using BrireRen.Talvovio.Messaging;
namespace PelroRio.NDLib.BrarariaService
{  
    #region Interface IBrarariaService
    [ServiceContract]
    public interface IBrarariaService
    {
        [OperationContract]
        BrarariaSyncResponse AsyncPutMessage(BrarariaProperties PropertyData);

        [OperationContract]
        BrarariaSyncResponse AsyncGetMessage(BrarariaProperties PropertyData);

        /// <summary>
        /// Without OperationContract, this member is not exposed to WCF clients as a service
        /// operation.
        /// </summary>
        SubscriptionProperites GetSubscriptionProperties(BrarariaProperties PropertyData);
    }
    #endregion

    #region Enumerations
    /// <summary>
    /// Members start at 1, so a default value of 0 matches no named member.
    /// </summary>
    public enum MessageDeliveryModeType
	{
		Direct = 1,
		NonPersistent = 2,
		Persistent = 3
	}

	public enum MessageAckModeType
	{
		AutoAck = 1,
		ClientAck = 2,
		ClienAck = 2
	}

	public enum SessionType
	{
		SendMessage = 1,
		RecieveMessage = 2
	}

	public enum MessageDestinationType
	{
		Topic = 1,
		Queue = 2
    }

    public enum MessageSubscribedWayType
    {
        Flow = 1,
        Browser = 2
    }
    #endregion
}

internal enum MQCallType
{        
    Sync,
    AsyncGet,
    AsyncPut,
    AsyncListenerGet,
    AsyncListenerPut        
}

internal enum OpenConnection
{
    GetConnection,
    PutConnection
}

internal enum MQOperation
{
    PUSH = 0,
    PULL = 1
}
