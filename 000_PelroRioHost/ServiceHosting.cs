using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;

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
                if (IsWebContract(contract))
                {
                    ServiceEndpoint endpoint = host.AddServiceEndpoint(contract, new WebHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "");
                    endpoint.Behaviors.Add(new MonoWebHttpBehavior());
                }
                else
                {
                    host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, anyWeb ? "soap" : "");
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
            host.Open();
            return host;
        }

        /// <summary>
        /// Opens a host for every service class of every part in the folder; prints a line for each.
        /// </summary>
        public static List<ServiceHost> OpenAll(string folder, Uri baseAddress, TextWriter output)
        {
            List<ServiceHost> hosts = new List<ServiceHost>();
            foreach (Assembly part in PartAssemblies(folder))
            {
                string partFolder = part.GetName().Name;
                foreach (Type serviceType in ServiceTypes(part))
                {
                    try
                    {
                        ServiceHost host = Open(serviceType, baseAddress, partFolder);
                        hosts.Add(host);
                        output.WriteLine("{0} {1}", serviceType.FullName, host.BaseAddresses[0]);
                    }
                    catch (Exception ex)
                    {
                        output.WriteLine("{0} not opened: {1}", serviceType.FullName, ex.GetBaseException().Message);
                    }
                }
            }
            return hosts;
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
