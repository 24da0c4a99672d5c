/*
 * Adds an error handler to each channel dispatcher of the service host, so exceptions escaping
 * operations are turned into faults for the client. The host calls ApplyDispatchBehavior once its
 * dispatchers exist, and the handler then rewrites the outgoing fault for any exception that is
 * not already a FaultException.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace PelroRio.Services.LSS
{
    /// <summary>
    /// Service behaviour that gives every endpoint of the service an error handler: an exception
    /// that is not already a fault reaches the client as a fault carrying its message.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class WcfErrorBehaviorAttribute : Attribute, IServiceBehavior
    {
        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                // Dispatchers of other ChannelDispatcherBase types expose no ErrorHandlers
                // collection and are skipped.
                if (dispatcherBase is ChannelDispatcher dispatcher)
                    dispatcher.ErrorHandlers.Add(new WcfErrorHandler());
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }

        private class WcfErrorHandler : IErrorHandler
        {
            public bool HandleError(Exception error)
            {
                // Returning true marks the error as handled, so the session and instance context
                // are not aborted.
                return true;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                // Existing faults pass through untouched, keeping their own code, reason and
                // detail.
                if (error is FaultException)
                    return;
                FaultException faultException = new FaultException(error.Message);
                // Replaces the outgoing message with one built for the request's message version,
                // carrying only the exception's message text.
                fault = Message.CreateMessage(version, faultException.CreateMessageFault(), faultException.Action);
            }
        }
    }
}
