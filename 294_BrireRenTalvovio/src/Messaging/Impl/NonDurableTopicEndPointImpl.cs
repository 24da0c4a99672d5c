/*
 * A topic endpoint built with durable false, although it still implements IDurableTopicEndpoint.
 */
namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class NonDurableTopicEndPointImpl : TopicEndPointImpl, IDurableTopicEndpoint
    {
        public NonDurableTopicEndPointImpl(string name, bool allocate)
            : base(name, allocate, false)
        {
        }
    }
}
