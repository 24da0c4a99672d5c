// Part of Xsp4StandIn (see Program.cs): the listener, in the application's domain, handing each request to ASP.NET.
using System;
using System.Net;
using System.Threading;
using System.Web;

namespace Xsp4StandIn
{
    /// <summary>
    /// A background thread accepts each HttpListener request and queues it for
    /// HttpRuntime.ProcessRequest in the application's domain.
    /// </summary>
    public class AppHost : MarshalByRefObject
    {
        private HttpListener _listener;

        public void Start(string prefix)
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context = _listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => HttpRuntime.ProcessRequest(new ListenerWorkerRequest(context)));
                }
            }) { IsBackground = true }.Start();
        }

        public override object InitializeLifetimeService() => null;
    }
}
