/*
 * Factory contract for messaging objects: Init takes ContextFactoryProperties and Cleanup takes
 * none, while the Create methods build contexts, endpoints, client names, messages, queues, topics
 * and XPEs. Contexts lists the created contexts, and statistics, version and last error info are
 * read back through getters.
 */
namespace BrireRen.Talvovio.Messaging.Adapter
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal interface IContextFactory
    {
        IContext CreateContext(ContextProperties contextProperties, EventHandler<ContextEventArgs> contextEventHandler);
        ISubscriberEndpoint CreateSubscriberEndpoint(ISession associatedSession);
        IClientName CreateClientName(string clientName);
        IDurableTopicEndpoint CreateDurableTopicEndpoint(string name);
        /// <summary>
        /// Unlike CreateDurableTopicEndpoint, this returns the broader ITopicEndpoint type.
        /// </summary>
        ITopicEndpoint CreateDurableTopicEndpointEx(string name);
        IMessage CreateMessage();
        IQueue CreateQueue(String name);
        IQueue CreateQueue(String name, String virtualRouterName);
        SDKErrorInfo GetLastSDKErrorInfo();
        ITopic CreateTopic(String name);
        ITopic CreateTopic(String name, bool receiveAllDeliverToOne);
        ITopic CreateTopic(TopicProperties properties);
        IXpe CreateXpe(XpeProperties xpeProperties);
        long GetMessageLevelStat(MessageLevelStatistic stat);
        long GetQuantaLevelStat(QuantaLevelStatistic stat, Int32 quantaIndex);
        void Init(ContextFactoryProperties props);
        void Cleanup();
        IVersion GetVersion();
        IList<IContext> Contexts { get; }
        bool ReleaseDisposedContext(IContext ctx);
    }
}
