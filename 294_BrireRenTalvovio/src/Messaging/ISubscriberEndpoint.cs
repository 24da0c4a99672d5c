namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// The endpoint of a session's own subscriptions ("#sol/" + name).
    /// </summary>
    public interface ISubscriberEndpoint : IEndpoint
    {
    }
}
