using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;
using System.Threading;

namespace PelroRio.Host
{
    /// <summary>
    /// Finds the service classes of the parts and opens a WCF host for each, as IIS did from the
    /// .svc files: at BaseAddress + "part folder/ServiceClass.svc".
    /// </summary>
    public static class ServiceHosting
    {
        /// <summary>
        /// The part assemblies in the program's folder: NNN_Name.dll, named after their part folder.
        /// </summary>
        public static IEnumerable<Assembly> PartAssemblies(string folder)
        {
            return Directory.GetFiles(folder, "*.dll")
                .Where(f => Regex.IsMatch(Path.GetFileName(f), @"^\d{3}_"))
                .OrderBy(f => Path.GetFileName(f), StringComparer.Ordinal)
                .Select(Assembly.LoadFrom);
        }

        /// <summary>
        /// Non-abstract classes that implement a [ServiceContract] interface and are no client proxy.
        /// </summary>
        public static IEnumerable<Type> ServiceTypes(Assembly part)
        {
            Type[] types;
            try
            {
                types = part.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                    && !IsClientProxy(t) && Contracts(t).Any())
                .OrderBy(t => t.FullName, StringComparer.Ordinal);
        }

        /// <summary>
        /// Opens the host of one service class; the address it listens on is returned.
        /// </summary>
        public static ServiceHost Open(Type serviceType, Uri baseAddress, string partFolder)
        {
            Uri address = new Uri(baseAddress, partFolder + "/" + serviceType.Name + ".svc");
            ServiceHost host = new ServiceHost(serviceType, address);
            List<Type> contracts = Contracts(serviceType).ToList();
            bool anyWeb = contracts.Any(IsWebContract);
            foreach (Type contract in contracts)
            {
                // A web contract gets a SOAP endpoint too, at "soap", for a generated SOAP client of it (283's of 282's).
                // It is opened first: Mono gives an endpoint opened later on a path below another's (".svc/soap" below
                // ".svc") that one's listener, whose requests all go to the endpoint opened first.
                host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, anyWeb ? "soap" : "");
                if (IsWebContract(contract))
                {
                    ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, new WebHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "");
                    endpoint.Behaviors.Add(new MonoWebHttpBehavior());
                }
            }
            if (!anyWeb)
            {
                ServiceMetadataBehavior metadata = host.Description.Behaviors.Find<ServiceMetadataBehavior>();
                if (metadata == null)
                {
                    metadata = new ServiceMetadataBehavior();
                    host.Description.Behaviors.Add(metadata);
                }
                metadata.HttpGetEnabled = true;
            }
            ServiceDebugBehavior debug = host.Description.Behaviors.Find<ServiceDebugBehavior>();
            if (debug != null)
            {
                debug.HttpHelpPageEnabled = false;
            }
            // A service that requires ASP.NET compatibility runs here without IIS: it is allowed,
            // not required.
            AspNetCompatibilityRequirementsAttribute aspNet = host.Description.Behaviors.Find<AspNetCompatibilityRequirementsAttribute>();
            if (aspNet != null)
            {
                aspNet.RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed;
            }
            // These bindings have no sessions, so WCF gives each call an instance of its own unless the service
            // says otherwise; Mono keeps one instance for every call: per call is what the services expect.
            // Mono opens a per-call service only with a public constructor of no arguments unless an instance
            // provider makes its instances: PerCallInstanceProvider does, with a non-public one too, as WCF does.
            ServiceBehaviorAttribute instancing = host.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            if (instancing.InstanceContextMode == InstanceContextMode.PerSession)
            {
                instancing.InstanceContextMode = InstanceContextMode.PerCall;
            }
            if (instancing.InstanceContextMode == InstanceContextMode.PerCall)
            {
                foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
                {
                    endpoint.Behaviors.Add(new PerCallInstanceProvider());
                }
            }
            // Mono's HTTP channel takes one request at a time an endpoint; a dispatcher allowed more sessions
            // keeps a pool thread blocked on accepting the next channel, and Mono adds pool threads at only 10
            // a second, so every such thread delays the first requests after the start by a tenth of a second.
            host.Description.Behaviors.Remove<ServiceThrottlingBehavior>();
            host.Description.Behaviors.Add(new ServiceThrottlingBehavior { MaxConcurrentSessions = 1 });
            host.Open();
            return host;
        }

        /// <summary>
        /// Opens a host for every service class of every part in the folder; prints a line for each.
        /// </summary>
        public static List<ServiceHost> OpenAll(string folder, Uri baseAddress, TextWriter output)
        {
            AddFacadesToCompilerPath();
            var services = PartAssemblies(folder).SelectMany(part => ServiceTypes(part).Select(type => new { Part = part.GetName().Name, Type = type })).ToList();
            // Mono's HTTP listeners keep pool threads waiting for requests, a few a host; with fewer threads
            // at hand than that, a request waits until the pool has grown, which takes minutes.
            int need = 8 * services.Count + 64, workers, ports;
            ThreadPool.GetMaxThreads(out workers, out ports);
            ThreadPool.SetMaxThreads(Math.Max(workers, 2 * need), Math.Max(ports, 2 * need));
            ThreadPool.GetMinThreads(out workers, out ports);
            ThreadPool.SetMinThreads(Math.Max(workers, need), Math.Max(ports, need));
            // Mono's pool takes the new minimum on only at its next adjustment, which comes with work done: a pool
            // already in use (as a test runner's is) would otherwise grow by two threads a second, not ten.
            for (DateTime until = DateTime.UtcNow.AddMilliseconds(500); DateTime.UtcNow < until; )
            {
                var done = new ManualResetEventSlim(false);
                ThreadPool.QueueUserWorkItem(_ => done.Set());
                done.Wait();
            }

            List<ServiceHost> hosts = new List<ServiceHost>();
            foreach (var service in services)
            {
                try
                {
                    ServiceHost host = Open(service.Type, baseAddress, service.Part);
                    hosts.Add(host);
                    output.WriteLine("{0} {1}", service.Type.FullName, host.BaseAddresses[0]);
                }
                catch (Exception ex)
                {
                    output.WriteLine("{0} not opened: {1}", service.Type.FullName, ex.GetBaseException().Message);
                }
            }
            return hosts;
        }

        /// <summary>
        /// Parts that compile C# at run time (CodeDom) name the facade assemblies (System.Linq.dll,
        /// System.Collections.dll, ...) by file name, which .NET finds in its framework folder. Mono keeps them
        /// in the framework folder's Facades, where its compiler (mcs) does not look: it looks in the current
        /// folder, the framework folder and the /lib folders, which Mono's CodeDom takes from the domain's
        /// private path. So on Mono the Facades folder is added to that path.
        /// </summary>
        private static void AddFacadesToCompilerPath()
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            string facades = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "Facades");
            string path = AppDomain.CurrentDomain.SetupInformation.PrivateBinPath;
            if (Directory.Exists(facades) && string.IsNullOrEmpty(path))
            {
#pragma warning disable 618 // AppendPrivatePath is obsolete, but the only way to set the running domain's path.
                AppDomain.CurrentDomain.AppendPrivatePath(facades);
#pragma warning restore 618
            }
        }

        private static IEnumerable<Type> Contracts(Type serviceType)
        {
            return serviceType.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false));
        }

        private static bool IsWebContract(Type contract)
        {
            return contract.GetMethods().Any(m => m.IsDefined(typeof(WebGetAttribute), false) || m.IsDefined(typeof(WebInvokeAttribute), false));
        }

        private static bool IsClientProxy(Type type)
        {
            for (Type t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ClientBase<>))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
