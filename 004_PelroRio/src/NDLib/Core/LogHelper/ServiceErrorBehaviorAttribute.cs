/*
 * A WCF service behavior applied as a class attribute. When the host applies its behaviors,
 * ApplyDispatchBehavior creates one handler from the stored type and adds that same instance to
 * each channel dispatcher, so every endpoint and call shares it. Entries of ChannelDispatchers
 * that are not ChannelDispatcher objects are skipped.
 */
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace PelroRio.NDLib.Core.LogHelper
{
    /// <summary>
    /// Service behaviour that gives every channel dispatcher of the service an instance of the error
    /// handler type it names (an IErrorHandler with a constructor of no arguments).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceErrorBehaviorAttribute : Attribute, IServiceBehavior
    {
        private readonly Type _errorHandlerType;

        public ServiceErrorBehaviorAttribute(Type errorHandlerType)
        {
            _errorHandlerType = errorHandlerType;
        }

        public void AddBindingParameters(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase, Collection<ServiceEndpoint> endpoints, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
            // One instance serves every dispatcher, so the handler type must cope with concurrent
            // calls. A type that is not an IErrorHandler, or that has no parameterless
            // constructor, throws here while the host opens.
            IErrorHandler handler = (IErrorHandler)Activator.CreateInstance(_errorHandlerType);
            foreach (ChannelDispatcherBase dispatcherBase in serviceHostBase.ChannelDispatchers)
            {
                ChannelDispatcher dispatcher = dispatcherBase as ChannelDispatcher;
                if (dispatcher != null)
                    dispatcher.ErrorHandlers.Add(handler);
            }
        }

        public void Validate(ServiceDescription serviceDescription, ServiceHostBase serviceHostBase)
        {
        }
    }
}
