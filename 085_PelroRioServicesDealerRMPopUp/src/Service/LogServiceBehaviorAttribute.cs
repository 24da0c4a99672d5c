using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace PelroRio.Services.Common.V47
{
    /// <summary>
    /// The service behaviour that a service marks with [LogServiceBehavior]: it logs (Trace) each call's
    /// action as it comes in, and the reply's action, or that it is a fault, as it goes out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class LogServiceBehaviorAttribute : Attribute, IServiceBehavior, IDispatchMessageInspector
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcher channel in serviceHostBase.ChannelDispatchers)
            {
                foreach (EndpointDispatcher endpoint in channel.Endpoints) endpoint.DispatchRuntime.MessageInspectors.Add(this);
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        public object AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
        {
            string action = request.Headers.Action ?? Convert.ToString(request.Headers.To);
            Trace.WriteLine("Call " + action);
            return action;
        }

        public void BeforeSendReply(ref Message reply, object correlationState)
        {
            Trace.WriteLine("Reply to " + correlationState + (reply != null && reply.IsFault ? ": fault" : ""));
        }
    }
}
