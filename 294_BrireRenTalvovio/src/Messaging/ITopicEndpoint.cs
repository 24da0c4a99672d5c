namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// A topic endpoint, durable or not, that a flow binds to.
    /// </summary>
    public interface ITopicEndpoint : IEndpoint
    {
    }
}
