/*
 * A topic endpoint whose constructor always sets durable to true.
 */
namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class DurableTopicEndPointImpl : TopicEndPointImpl, IDurableTopicEndpoint
    {
        public DurableTopicEndPointImpl(string name, bool allocate)
            : base(name, allocate, true)
        {
        }
    }
}
