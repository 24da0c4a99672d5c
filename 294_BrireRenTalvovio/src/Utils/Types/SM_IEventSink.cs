/*
 * Single-method contract: an implementer receives each SM_IEvent passed to CastEvent.
 */
namespace BrireRen.Talvovio.Utils.Types
{
    internal interface SM_IEventSink {
        void CastEvent(SM_IEvent evt);
    }
}
