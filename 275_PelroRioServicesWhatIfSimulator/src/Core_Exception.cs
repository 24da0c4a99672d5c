using System;
using System.Diagnostics;

namespace PelroRio.NDLib.ErrHandler
{
    /// <summary>
    /// Reports an exception that its caller has caught and goes on from: the error is written to the trace
    /// (with the context given, where one is), and not thrown again.
    /// </summary>
    public static class Core_Exception
    {
        public static void ShowException(Exception ex, object context = null)
        {
            Trace.TraceError((context == null ? "" : context + ": ") + ex);
        }
    }
}
