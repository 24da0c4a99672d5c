/*
 * Registers the watch list service with ASP.NET routing at startup and adds cross-origin headers
 * to requests. It answers browser preflight OPTIONS requests itself, so they never reach the
 * service.
 */
using System;
using System.Web;
using System.ServiceModel.Activation;
using System.Web.Routing;
using EQConnectWatchListServer.Services;
using System.Security.Cryptography;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;

namespace EQConnectWatchListServer
{
    public class Global : System.Web.HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // Requests under the apiv1 path go to PelroRioWatchListService through
            // WebServiceHostFactory, which hosts it with the web HTTP binding.
            RouteTable.Routes.Add(new ServiceRoute("apiv1",
               new WebServiceHostFactory(), typeof(PelroRioWatchListService)));
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // This header is added before the method check, so normal responses and preflight
            // answers both allow any origin.
            HttpContext.Current.Response.AddHeader("Access-Control-Allow-Origin", "*");

            if (HttpContext.Current.Request.HttpMethod != "OPTIONS")
                return;
            {
                //These headers are handling the "pre-flight" OPTIONS call sent by the browser
                HttpContext.Current.Response.AddHeader("Cache-Control", "no-cache");
                HttpContext.Current.Response.AddHeader("Access-Control-Allow-Methods", "GET, POST");
                HttpContext.Current.Response.AddHeader("Access-Control-Allow-Headers", "Content-Type, Accept");
                // The value is in seconds: 1728000 / 86400 = 20 days that a browser may cache this
                // preflight result.
                HttpContext.Current.Response.AddHeader("Access-Control-Max-Age", "1728000");
                // Ending the response here sends the headers and stops the pipeline for the
                // OPTIONS request.
                HttpContext.Current.Response.End();
            }
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {


        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
