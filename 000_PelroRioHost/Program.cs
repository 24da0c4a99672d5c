/*
 * Opens every service host found in the program's folder under the configured base address and
 * prints the count. It then waits for Ctrl+C and aborts each host.
 */
using System;
using System.Configuration;
using System.Threading;

namespace PelroRio.Host
{
    /// <summary>
    /// Starts the back end's services under one base address (App.config's BaseAddress) and runs
    /// until stopped.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string baseAddress = ConfigurationManager.AppSettings["BaseAddress"] ?? "http://127.0.0.1:8080/";
            // Without a trailing slash, resolving each relative service path against the base
            // would replace its last segment.
            if (!baseAddress.EndsWith("/"))
            {
                baseAddress += "/";
            }
            var hosts = ServiceHosting.OpenAll(AppDomain.CurrentDomain.BaseDirectory, new Uri(baseAddress), Console.Out);
            Console.WriteLine("{0} services open under {1}", hosts.Count, baseAddress);
            Console.Out.Flush();

            var stop = new ManualResetEvent(false);
            // Setting Cancel keeps the process running, so the hosts are aborted below.
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            foreach (var host in hosts)
            {
                host.Abort();
            }
            return 0;
        }
    }
}
