/*
 * A topic created as non-temporary, passing the receive-all deliver-to-one flag through unchanged.
 */
namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class NonTemporaryTopicImpl : TopicImpl
    {
        public NonTemporaryTopicImpl(string name, bool allocate, bool receiveAllDeliverToOne)
            : base(name, allocate, receiveAllDeliverToOne, false)
        {
        }
    }
}
