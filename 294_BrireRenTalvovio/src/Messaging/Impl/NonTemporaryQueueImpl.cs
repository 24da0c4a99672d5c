/*
 * A queue created with durable true and temporary false.
 */
namespace BrireRen.Talvovio.Messaging.Impl
{
    internal sealed class NonTemporaryQueueImpl : QueueImpl
    {
        public NonTemporaryQueueImpl(string name, bool allocate)
            : base(name, allocate, true, false)
        {
        }
    }
}
