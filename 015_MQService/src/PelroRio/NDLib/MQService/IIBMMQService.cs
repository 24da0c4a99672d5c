/*
 * WCF service contract for the queue operations: synchronous send, request and reply, pushes and
 * pulls, conversion of a message id string to string or byte form, and closing the connection
 * pool. Every operation except the two id helpers and the pool close takes an IIBMQProperties
 * describing the queues.
 */
using System.ServiceModel;
using PelroRio.NDLib.MQService.DataContracts;

namespace PelroRio.NDLib.MQService
{
    [ServiceContract]
    public interface IIBMMQService
    {
        [OperationContract]
        string SynchronousMessage(IIBMQProperties PropertyData, string SendMessage);
        [OperationContract]
        string ASynchronousMessagePull(IIBMQProperties PropertyData);
        [OperationContract]
        bool ASynchronousMessagePush(IIBMQProperties PropertyData, string SendMessage);

        /// <summary>
        /// Unlike SynchronousMessage, which returns a bare string, this returns an MQSyncResponse
        /// with success flags and exception details.
        /// </summary>
        [OperationContract]
        MQSyncResponse SynchronousRequestMessage(IIBMQProperties PropertyData, string SendMessage);
       
        [OperationContract]
        ASyncListenerResponse SynchronousMessagePull(IIBMQProperties PropertyData);
        
        [OperationContract]
        bool SynchronousMessagePush(IIBMQProperties PropertyData, string SendMessage);
        [OperationContract]
        string GetStringMessageID(string msgID);
        [OperationContract]
        byte[] GetBytesMessageID(string msgID);
        [OperationContract]
        bool CloseMQConnectionPool();
    }
}
