using System;
using System.Diagnostics;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace PelroRio.NDLib.Core.LogHelper
{
    /// <summary>
    /// Error handler of a service (ServiceErrorBehavior): writes an error that a call left unhandled to the
    /// trace log; the fault that the client gets stays as WCF made it.
    /// </summary>
    public class SvcErrorHandler : IErrorHandler
    {
        public bool HandleError(Exception error)
        {
            Trace.TraceError("Unhandled service error: " + error);
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
        }
    }
}
