/*
 * Passes each factory call shown here straight to a single shared factory and adds no logic of its
 * own. The backing factory lives in a static field, so every adapter instance talks to the same
 * object. Calls such as Init, Cleanup and the Contexts list all act on that one shared state,
 * whichever adapter instance they come through. Results, including failures from the backing
 * factory, reach the caller unchanged.
 */
using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging;
using BrireRen.Talvovio.Messaging.Native;

namespace BrireRen.Talvovio.Messaging.Adapter
{
    internal sealed class ContextFactoryAdapter : IContextFactory
    {
        /// <summary>
        /// Read once when the type is initialised and never reassigned. Creating several adapters
        /// therefore never creates several backing factories.
        /// </summary>
        private static readonly IContextFactory m_impl = ContextFactoryImpl.Instance;

        /// <summary>
        /// Both the properties and the event handler are handed over unchanged. Any checks on them
        /// happen in the backing factory.
        /// </summary>
        public IContext CreateContext(ContextProperties contextProperties, EventHandler<ContextEventArgs> contextEventHandler)
        {
            return m_impl.CreateContext(contextProperties, contextEventHandler);
        }

        public ISubscriberEndpoint CreateSubscriberEndpoint(ISession associatedSession)
        {
            return m_impl.CreateSubscriberEndpoint(associatedSession);
        }

        public IClientName CreateClientName(string clientName)
        {
            return m_impl.CreateClientName(clientName);
        }

        public IDurableTopicEndpoint CreateDurableTopicEndpoint(string name)
        {
            return m_impl.CreateDurableTopicEndpoint(name);
        }

        public ITopicEndpoint CreateDurableTopicEndpointEx(string name)
        {
            return m_impl.CreateDurableTopicEndpointEx(name);
        }

        public IMessage CreateMessage()
        {
            return m_impl.CreateMessage();
        }

        public IQueue CreateQueue(string name)
        {
            return m_impl.CreateQueue(name);
        }

        public IQueue CreateQueue(string name, string virtualRouterName)
        {
            return m_impl.CreateQueue(name, virtualRouterName);
        }

        /// <summary>
        /// Reports whatever error state the backing factory keeps, so it reflects calls made
        /// through any adapter instance.
        /// </summary>
        public SDKErrorInfo GetLastSDKErrorInfo()
        {
            return m_impl.GetLastSDKErrorInfo();
        }

        public ITopic CreateTopic(string name)
        {
            return m_impl.CreateTopic(name);
        }

        public ITopic CreateTopic(string name, bool receiveAllDeliverToOne)
        {
            return m_impl.CreateTopic(name, receiveAllDeliverToOne);
        }

        public ITopic CreateTopic(TopicProperties properties)
        {
            return m_impl.CreateTopic(properties);
        }

        public IXpe CreateXpe(XpeProperties xpeProperties)
        {
            return m_impl.CreateXpe(xpeProperties);
        }

        public long GetMessageLevelStat(MessageLevelStatistic stat)
        {
            return m_impl.GetMessageLevelStat(stat);
        }

        /// <summary>
        /// Both the statistic and the quanta index are passed through unchecked. The range of valid
        /// indexes is decided by the backing factory.
        /// </summary>
        public long GetQuantaLevelStat(QuantaLevelStatistic stat, int quantaIndex)
        {
            return m_impl.GetQuantaLevelStat(stat, quantaIndex);
        }

        /// <summary>
        /// Init and Cleanup act on the shared factory, so calling them through one adapter affects
        /// callers using another.
        /// </summary>
        public void Init(ContextFactoryProperties props)
        {
            m_impl.Init(props);
        }

        public void Cleanup()
        {
            m_impl.Cleanup();
        }

        public IVersion GetVersion()
        {
            return m_impl.GetVersion();
        }

        /// <summary>
        /// Returns the backing factory's list object as it is, without wrapping or copying it here.
        /// </summary>
        public IList<IContext> Contexts
        {
            get
            {
                return m_impl.Contexts;
            }
        }

        /// <summary>
        /// Forwards the context and returns the backing factory's answer unchanged.
        /// </summary>
        public bool ReleaseDisposedContext(IContext contextImpl)
        {
            return m_impl.ReleaseDisposedContext(contextImpl);
        }
    }
}
