// Xsp4StandIn: a plain stand-in for Debian's xsp4 (mono-xsp4), the web server that runs an ASP.NET application folder
// (Web.config, Global.asax, bin/) on Mono. Debian's xsp4 4.2 was built against an older Mono: on Mono 6.8 it stops at
// its start with a TypeLoadException (Mono.Security.Protocol.Tls, which Mono.Security no longer holds). This one takes
// xsp4's options (--address, --port, --root, --nonstop), opens the folder as an ASP.NET application in a domain of its
// own (System.Web.Hosting.ApplicationHost, as xsp4 does) and hands each HTTP request (HttpListener) to ASP.NET's
// HttpRuntime. Plain HTTP only; no SSL, no directory listing.
using System;
using System.IO;
using System.Threading;
using System.Web.Hosting;

namespace Xsp4StandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            string address = "0.0.0.0", root = ".";
            int port = 8080;
            bool nonstop = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--address": address = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--root": root = args[++i]; break;
                    case "--nonstop": nonstop = true; break;
                    default: Console.Error.WriteLine("Unknown option: " + args[i]); return 1;
                }
            }
            root = Path.GetFullPath(root);
            var host = (AppHost)ApplicationHost.CreateApplicationHost(typeof(AppHost), "/", root);
            host.Start("http://" + (address == "0.0.0.0" ? "*" : address) + ":" + port + "/");
            Console.WriteLine("Listening on address: " + address);
            Console.WriteLine("Root directory: " + root);
            Console.WriteLine("Listening on port: " + port);
            if (nonstop) Thread.Sleep(Timeout.Infinite);
            Console.WriteLine("Hit Return to stop the server.");
            Console.ReadLine();
            return 0;
        }
    }
}
