using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace PelroRio.Host
{
    /// <summary>
    /// Makes the instances of a per-call service's endpoint as WCF does: with the class's constructor of no
    /// arguments, public or not. Mono refuses to open a per-call service whose class has no public one
    /// (e.g. 236's ProductMapping), unless an instance provider is set.
    /// </summary>
    public class PerCallInstanceProvider : IInstanceProvider, IEndpointBehavior
    {
        public object GetInstance(InstanceContext instanceContext)
        {
            return Activator.CreateInstance(instanceContext.Host.Description.ServiceType, true);
        }

        public object GetInstance(InstanceContext instanceContext, Message message)
        {
            return GetInstance(instanceContext);
        }

        public void ReleaseInstance(InstanceContext instanceContext, object instance)
        {
            IDisposable disposable = instance as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            endpointDispatcher.DispatchRuntime.InstanceProvider = this;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
