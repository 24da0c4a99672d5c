namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// A topic endpoint made by name (ContextFactory.CreateDurableTopicEndpoint).
    /// </summary>
    public interface IDurableTopicEndpoint : ITopicEndpoint
    {
    }
}
