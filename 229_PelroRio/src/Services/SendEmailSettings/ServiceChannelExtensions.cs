using System.ServiceModel;

namespace PelroRio.Services.SendEmailSettings
{
    /// <summary>
    /// Closing of a WCF client's channel: closed when it can be, aborted when it is faulted or the
    /// close fails.
    /// </summary>
    internal static class ServiceChannelExtensions
    {
        internal static void CloseOrAbortServiceChannel(this ICommunicationObject channel)
        {
            try
            {
                if (channel.State == CommunicationState.Faulted)
                    channel.Abort();
                else if (channel.State != CommunicationState.Closed)
                    channel.Close();
            }
            catch (System.Exception)
            {
                channel.Abort();
            }
        }
    }
}
