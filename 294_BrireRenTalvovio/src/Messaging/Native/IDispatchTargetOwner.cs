/*
 * Lets a caller obtain the owner's SynchronizedObjectHashMap of strong references.
 */
namespace BrireRen.Talvovio.Messaging.Native
{
    internal interface IDispatchTargetOwner
    {
        SynchronizedObjectHashMap getStrongReferenceCollection();
    }
}
