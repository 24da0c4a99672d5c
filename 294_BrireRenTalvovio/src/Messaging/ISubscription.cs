namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// Anything a session or flow can subscribe to: an ITopic or an IXpe.
    /// </summary>
    public interface ISubscription
    {
    }
}
