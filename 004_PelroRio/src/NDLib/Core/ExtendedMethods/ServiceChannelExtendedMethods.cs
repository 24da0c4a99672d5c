using System;
using System.ServiceModel;

namespace PelroRio.NDLib.Core.ExtendedMethods
{
    /// <summary>
    /// Extension methods on WCF client channels.
    /// </summary>
    public static class ServiceChannelExtendedMethods
    {
        /// <summary>
        /// Closes the channel; a faulted channel, or one that fails to close, is aborted instead.
        /// </summary>
        public static void CloseOrAbortServiceChannel(this ICommunicationObject channel)
        {
            if (channel == null) return;
            try
            {
                if (channel.State == CommunicationState.Faulted) channel.Abort();
                else if (channel.State != CommunicationState.Closed) channel.Close();
            }
            catch (Exception)
            {
                channel.Abort();
            }
        }
    }
}
