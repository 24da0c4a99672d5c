using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceProcess;
using PelroRio.Host;

namespace PelroRio.Services.WorkflowGraphAPI.V47
{
    /// <summary>
    /// The Windows service that Program runs (it was not in the code): on start it opens the REST API,
    /// RestAPIWorkflowGraph, as the host opens a part's service, at App.config's BaseAddress +
    /// "283_PelroRioServicesWorkflowGraphAPI/RestAPIWorkflowGraph.svc"; on stop it closes it.
    /// </summary>
    class Service1 : ServiceBase
    {
        private ServiceHost host;

        protected override void OnStart(string[] args)
        {
            host = ServiceHosting.Open(typeof(RestAPIWorkflowGraph), new Uri(ConfigurationManager.AppSettings["BaseAddress"]), "283_PelroRioServicesWorkflowGraphAPI");
        }

        protected override void OnStop()
        {
            host.Close();
        }
    }
}
