namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// A queue: an endpoint a flow binds to, and a destination a message is sent to.
    /// </summary>
    public interface IQueue : IEndpoint, IDestination
    {
    }
}
