// SignalRHubStandIn: a plain stand-in for the SignalR hub that 293's SignalR_WCF publishes to (its SignalRBondsURL
// entity setting), another program that is not in the code. It hosts a SignalR 2 hub named MessageHub (the served
// Microsoft.AspNet.SignalR.Core, over OWIN's HttpListener) on http://127.0.0.1:<port>/ until its standard input closes.
// Each hub method that SignalR_WCF invokes hands the message on to the hub's other clients and prints a line
// "<method> <User>/<Group>: <message>", User and Group being those of the sender's query string.
using System;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.Owin.Hosting;
using Owin;

namespace SignalRHubStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            string url = "http://127.0.0.1:" + args[0] + "/";
            using (WebApp.Start(url, app => app.MapSignalR()))
            {
                Console.WriteLine("listening on " + url);
                Console.In.ReadToEnd();
            }
        }
    }

    public class MessageHub : Hub
    {
        private void Publish(string method, string message)
        {
            Console.WriteLine(method + " " + Context.QueryString["User"] + "/" + Context.QueryString["Group"] + ": " + message);
            ((IClientProxy)Clients.Others).Invoke(method, message);
        }

        public void PublishEQPricestoSubsciber(string message) { Publish("PublishEQPricestoSubsciber", message); }
        public void PublishBondsPriceToSubscriber(string message) { Publish("PublishBondsPriceToSubscriber", message); }
        public void PublishNews(string message) { Publish("PublishNews", message); }
        public void PublishDORPricesToSubscriber(string message) { Publish("PublishDORPricesToSubscriber", message); }
        public void SubscriptionStatusChange(string message) { Publish("SubscriptionStatusChange", message); }
        public void TrancheStatusChange(string message) { Publish("TrancheStatusChange", message); }
    }
}
