namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// A client name used as an endpoint.
    /// </summary>
    public interface IClientName : IEndpoint
    {
    }
}
