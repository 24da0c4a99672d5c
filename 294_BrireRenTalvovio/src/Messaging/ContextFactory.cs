using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging.Adapter;

namespace BrireRen.Talvovio.Messaging {

    /// <summary>
    /// A singleton object which provides the factory for creating instances
    /// of all other classes used to access and utilize the API. This factory
    /// implements the singleton pattern in the form of a single instance
    /// accessible via <code>Instance</code>. 
    /// 
    /// </summary>
    public sealed class ContextFactory {
        /// <summary>
        /// Both statics are built when the class is first used, and every instance method forwards
        /// to this one adapter.
        /// </summary>
        private static readonly ContextFactory INSTANCE = new ContextFactory();
        private static readonly ContextFactoryAdapter ADAPTER = new ContextFactoryAdapter();
        /// <summary>
        /// This is public and read-only; it is not read anywhere in this class.
        /// </summary>
        public static readonly int NUM_MSG_QUANTA = 5;

        private ContextFactory() {
        }

        /// <summary>
        /// Retrieves the singleton instance of this context factory. Until
        /// <see cref="Init(ContextFactoryProperties)"/> is called, only
        /// the <see cref="GetVersion"/> method is usable. This prevents an
        /// application from accidentally misusing the API prior to its
        /// initialization.
        /// </summary>
        /// <value>The instance of the messaging context factory. </value>
        public static ContextFactory Instance {
            get { return INSTANCE; }
        }

        /// <summary>
        /// Initialize the API instance, with context factory properties argument.
        ///  
        /// Initialization of the API needs to be done only once before any use for
        /// all contexts created. JVM data collection shared memory file is enabled
        /// with default file name if no JVM data collection file name is specified.
        ///  
        /// Only messaging mode v4 is supported. The chosen messagingMode is selected as
        /// a context factory property to meet the basic requirements that each session
        /// context created will have a message mode equal or lower than the messaging mode
        /// chosen with the context factory.
        ///
        /// Default message mode is v4.
        /// </summary>
        /// <param name="props">context factory parameter properties</param>
        public void Init(ContextFactoryProperties props) {
            ADAPTER.Init(props);
        }

        /// <summary>
        /// Retrieve the object that provides the API version information
        /// </summary>
        public IVersion GetVersion() {
            return ADAPTER.GetVersion();
        }

        /// <summary>
        /// Cleans up the top-level inteface. Closes all contexts. 
        /// </summary>
        public void Cleanup() {
            ADAPTER.Cleanup();
        }

        /// <summary>
        /// Contexts created
        /// </summary>
        public IList<IContext> Contexts {
            get {
                return ADAPTER.Contexts;
            }
        }

        /// <summary>
        /// Instantiate a new context with a context properties object.
        /// </summary>
        /// <param name="contextProperties">configurations properties</param>
        public IContext CreateContext(ContextProperties contextProperties, EventHandler<ContextEventArgs> contextEventHandler) {
            return ADAPTER.CreateContext(contextProperties, contextEventHandler);
        }

        /// <summary>
        /// Instantiate a new topic.
        /// </summary>
        /// <param name="name">name of the topic.</param>
        public ITopic CreateTopic(string name) {
            return ADAPTER.CreateTopic(name);
        }

        /// <summary>
        /// Instantiate a new topic.
        /// </summary>
        /// <param name="name">name of the topic.</param>
        /// <param name="receiveAllDeliverToOne">This topic is receive all</param>
        public ITopic CreateTopic(String name, bool receiveAllDeliverToOne) {
            return ADAPTER.CreateTopic(name, receiveAllDeliverToOne);
        }

        /// <summary>
        /// Instantiate a new topic.
        /// </summary>
        /// <param name="properties">properties from which to create a topic from</param>
        public ITopic CreateTopic(TopicProperties properties) {
            return ADAPTER.CreateTopic(properties);
        }

        /// <summary>
        /// Instantiate a new XPE endpoint.
        /// </summary>
        /// <param name="xpeProperties">properties from which to create a taxi endpoint</param>
        public IXpe CreateXpe(XpeProperties xpeProperties) {
            return ADAPTER.CreateXpe(xpeProperties);
        }

        /// <summary>
        /// Instantiate a new queue, without specifying a virtual router name.
        /// </summary>
        /// <param name="name">name of the queue.</param>
        public IQueue CreateQueue(string name) {
            return ADAPTER.CreateQueue(name);
        }

        /// <summary>
        /// Instantiate a new queue.
        /// </summary>
        /// <param name="name">name of the queue.</param>
        /// <param name="virtualRouterName">virtual router name on the client side corresponding
        /// to which virtual router you want on the appliance side.
        /// This has been deprecated and virtualRouterName is ignored - this is because all applications
        /// connect to the default Virtual Router.
        /// If null, this will be the same as the client username.
        /// </param>
        [Obsolete("Use CreateQueue(string) instead", false)]
        public IQueue CreateQueue(string name, string virtualRouterName) {
            return ADAPTER.CreateQueue(name, virtualRouterName);
        }

        /// <summary>
        /// Instantiate a new Message object.
        /// </summary>
        public IMessage CreateMessage() {
            return ADAPTER.CreateMessage();
        }

        /// <summary>
        /// This forwards to the adapter; any check on the name happens there.
        /// </summary>
        public IClientName CreateClientName(string clientName) {
            return ADAPTER.CreateClientName(clientName);
        }

        /// <summary>
        /// Instantiate a DurableTopicEndpoint
        ///
        /// <para>Durable topic endpoints are used to define and provision reliable queues
        /// on the VMR, and to bind subscription topics to them.  Clients may bind one
        /// or more of their subscriptions to an endpoint, and can attach to and remove
        /// messages from that endpoint for delivery to the subcribing consumers.
        /// Consumers can also send messages to a durable topic endpoint without a
        /// queue binding.</para>
        ///
        /// </summary>
        [Obsolete("Use CreateDurableTopicEndpointEx(...) instead")]
        public IDurableTopicEndpoint CreateDurableTopicEndpoint(string name) {
            return ADAPTER.CreateDurableTopicEndpoint(name);
        }

        /// <summary>
        /// This forwards directly to the adapter and returns the general ITopicEndpoint interface.
        /// </summary>
        public ITopicEndpoint CreateDurableTopicEndpointEx(string name)
        {
            return ADAPTER.CreateDurableTopicEndpointEx(name);
        }

        /// <summary>
        /// Instantiate new Subscriber Endpoint which is used to specify a subscription without a datacenter
        /// queue.  The client must be connected to a router older than SMRP 9.1
        /// Consume messages from a Subscriber Endpoint from a <code>Session</code>.
        /// </summary>
        public ISubscriberEndpoint CreateSubscriberEndpoint(ISession associatedSession) {
            return ADAPTER.CreateSubscriberEndpoint(associatedSession);
        }


        /// <summary>
        /// Accesses the "last error" recorded by the API for the current thread. Normally
        /// used when a <code>NativeErrorException</code> is thrown and the
        /// parent Java <code>Context</code> is no longer valid or accessible.
        /// 
        /// <note type="warning">Calling this method on a per-operation basis incurs performance
        /// penalties as the invocation does a check on the Java data structure every
        /// time. If there is no "last error" recorded, returns null.</note>
        /// 
        /// </summary>
        /// <returns>the "last error" recorded by the API for the current thread. </returns>
        public SDKErrorInfo GetLastSDKErrorInfo() {
            return ADAPTER.GetLastSDKErrorInfo();
        }

        /// <summary>
        /// Get the accumulated messages per second for current timeslice for the
        /// given statistic. The Context keeps the stats overall as well as a
        /// window of stats with a timeslice size of 250 ms.  If all stats are needed
        /// for the current window, <code>Context.Stats.GetMessageLevelStats</code>
        /// should be called.
        ///
        /// </summary>
        /// <param name="stat">Type of stat to get</param>
        /// <returns> the current message per second value</returns>
        ///
        public long GetMessageLevelStat(MessageLevelStatistic stat) {
            return ADAPTER.GetMessageLevelStat(stat);
        }

        /// <summary>
        /// Get the accumulated messages per second for the current time slice for
        /// a quanta stat. This provides a distribution or a way to compare
        /// current messages per second values for different quanta time slots.
        /// The current time slice has index 0 and the most previous one has index 
        /// numberOfQuanta -1. 
        /// </summary>
        /// <param name="stat">to get</param>
        /// <param name="quantaIndex">index for which time slot to return for this stat type</param>
        /// <returns>the current message per second value for this stat</returns>
        ///
        public long GetQuantaLevelStat(QuantaLevelStatistic stat, int quantaIndex) {
            return ADAPTER.GetQuantaLevelStat(stat, quantaIndex);
        }


        /// <summary>
        /// This is internal and lets contexts ask the adapter to drop them after disposal. The bool
        /// result comes from the adapter.
        /// </summary>
        internal bool ReleaseDisposedContext(IContext contextImpl) {
            return ADAPTER.ReleaseDisposedContext(contextImpl);
        }
    }
}
