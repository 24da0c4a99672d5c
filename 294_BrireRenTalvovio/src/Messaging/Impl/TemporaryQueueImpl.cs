/*
 * A queue created with durable false and temporary true.
 */
namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class TemporaryQueueImpl : QueueImpl
    {
        public TemporaryQueueImpl(string name, bool allocate)
            : base(name, allocate, false, true)
        {
        }
    }
}
