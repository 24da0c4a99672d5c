using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace PelroRio.NDLib.Core.LogHelper
{
    /// <summary>
    /// The authorization behaviour that 104's service is marked with. What it checked is not in the code
    /// (no rule, setting or store of rights is named anywhere), so it adds no check of its own: the service
    /// authorizes as WCF does by default.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PelroRio_ServiceAuthorizeAttribute : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
