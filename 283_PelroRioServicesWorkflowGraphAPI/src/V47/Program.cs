using System.ServiceProcess;
  

namespace PelroRio.Services.WorkflowGraphAPI.V47
{
    /// <summary>
    /// Runs the host as a Windows service, so it must be installed and started by the service
    /// control manager rather than launched directly.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        { 
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] { new Service1() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
