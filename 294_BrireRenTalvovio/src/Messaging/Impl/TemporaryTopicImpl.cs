/*
 * A topic created as temporary, passing the receive-all deliver-to-one flag through unchanged.
 */
namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class TemporaryTopicImpl : TopicImpl
    {
        public TemporaryTopicImpl(string name, bool allocate, bool receiveAllDeliverToOne)
            : base(name, allocate, receiveAllDeliverToOne, true)
        {
        }
    }
}
