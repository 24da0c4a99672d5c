using PelroRio.DataContracts.WSCallback.SpreadEngine;
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace PelroRio.Services.WSCallback.SpreadEngine
{
    /// <summary>
    /// IWS interface is used to send Order Reject and Order Trade Response events to Supplier Services. 
    /// This interface should be used to handle responses get processed for Messages
    /// </summary>
    [ServiceContract]
    public interface IWS
    {
        /// <summary>
        /// Contract method used to check Opened state and Async WCF proxy.
        /// </summary>
        /// <param name="msg">Message object with WS event data.</param>
        [OperationContract(Action = "*", IsTerminating = false, IsOneWay = true)]
        Task ExchangeWSMessage(Message msg);
    }

    /// <summary>
    /// Callback contarct interface to process the calls for Callback to WS client app. 
    /// This interface will have the schema of the wshttpbind callback interface and the client consumer can use this
    /// interface to handle the respone events on the client.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IWS))]
    public interface IWSCallback
    {

        /// <summary>
        /// This call back method is used keep channel open between client and server. On response message can be
        /// checked for open status of channel. 
        /// </summary>
        /// <param name="msg"></param>
        [OperationContract(Action = "*", IsOneWay = true)]
        Task ExchangeWSMessage(Message msg);

        /// <summary> 
        /// This WCF contract method should be used by this app to push trade  response (hitpreemptive) to client application. This method will send the 
        /// <see cref="IWS.ExchangeWSMessage">ExchangeWSMessage</see> callback routine will pass the tradeid and Execution Report message for tradeInterest changes.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void InvokeWSCallback(WSResponseDTO oCallbackData);

        [OperationContract(IsOneWay = true)]
        void ResponseAfterPlacingRFQ(WSResponseDTO oCallbackData);
        
        
    }
}
