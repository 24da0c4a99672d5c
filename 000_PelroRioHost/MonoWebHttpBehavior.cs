using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Web;
using System.Xml;

namespace PelroRio.Host
{
    /// <summary>
    /// The web behaviour of the REST endpoints. Mono's own formatter fails on a wrapped JSON request with
    /// more than one parameter, so such requests are read here: each member
    /// of the JSON object is the parameter of its name. A WebGet operation whose UriTemplate is given but
    /// names no parameter gets them from the query string by name, as a template of .NET's default form
    /// would ("Operation?p1={p1}&amp;..."); Mono would leave them null (.NET would not open such an operation:
    /// a GET has no body to carry them). Without a UriTemplate Mono's default one binds them so itself, but for
    /// a request object or array (it fails), and for a WebInvoke GET: those are read here too.
    /// A request object or array in the query string is JSON, as the JSON query string converter of an AJAX
    /// (enableWebScript) endpoint reads it: ?Request={"Pair":"EURUSD"}; the plain converter can't read one.
    /// An operation with no web attribute and more than one parameter is a POST whose wrapped JSON body
    /// carries them, as a webHttp endpoint whose default body style is Wrapped takes it (with Bare, .NET
    /// would not open the service).
    /// </summary>
    public class MonoWebHttpBehavior : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            IDispatchMessageFormatter inner = base.GetRequestDispatchFormatter(operationDescription, endpoint);
            WebGetAttribute get = operationDescription.Behaviors.Find<WebGetAttribute>();
            WebInvokeAttribute invoke = operationDescription.Behaviors.Find<WebInvokeAttribute>();
            QueryStringConverter converter = GetQueryStringConverter(operationDescription);
            bool isGet = get != null || (invoke != null && invoke.Method == "GET");
            string template = get != null ? get.UriTemplate : invoke?.UriTemplate;
            if (isGet && (template != null ? !template.Contains("{")
                : invoke != null || operationDescription.Messages[0].Body.Parts.Any(p => !converter.CanConvert(p.Type))))
            {
                return new QueryStringRequestFormatter(operationDescription, converter, inner);
            }
            if (get == null && invoke == null && operationDescription.Messages[0].Body.Parts.Count > 1)
            {
                return new WrappedJsonRequestFormatter(operationDescription, inner);
            }
            if (invoke == null || (invoke.UriTemplate ?? "").Contains("{"))
            {
                return inner;
            }
            WebMessageBodyStyle style = invoke.IsBodyStyleSetExplicitly ? invoke.BodyStyle : DefaultBodyStyle;
            if (style != WebMessageBodyStyle.Wrapped && style != WebMessageBodyStyle.WrappedRequest)
            {
                return inner;
            }
            return new WrappedJsonRequestFormatter(operationDescription, inner);
        }

        /// <summary>
        /// An error outside the operation (the request formatter's: a JSON object posted where Mono reads a string) gets
        /// from Mono a fault whose code has no namespace, which its web encoder can't write: that exception ends the
        /// process on a pool thread. Such an error is answered with the internal fault that an operation's error gets.
        /// </summary>
        protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            base.AddServerErrorHandlers(endpoint, endpointDispatcher);
            endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new InternalFaultErrorHandler(endpointDispatcher.ChannelDispatcher));
        }
    }

    internal class InternalFaultErrorHandler : IErrorHandler
    {
        private readonly ChannelDispatcher _dispatcher;

        public InternalFaultErrorHandler(ChannelDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public bool HandleError(Exception error)
        {
            return false;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            // An operation's error gets this fault from Mono too: the exception's message where the service includes
            // exception details in its faults, else the standard text.
            if (fault == null)
            {
                fault = Message.CreateMessage(version, new FaultCode("InternalServiceFault", "http://schemas.microsoft.com/ws/2005/05/addressing/none"),
                    _dispatcher.IncludeExceptionDetailInFaults ? error.Message
                    : "The server was unable to process the request due to an internal error.  The server may be able to return exception details (it depends on the server settings).", (string)null);
            }
        }
    }

    internal class WrappedJsonRequestFormatter : IDispatchMessageFormatter
    {
        private readonly OperationDescription _operation;
        private readonly IDispatchMessageFormatter _inner;

        internal WrappedJsonRequestFormatter(OperationDescription operation, IDispatchMessageFormatter inner)
        {
            _operation = operation;
            _inner = inner;
        }

        public void DeserializeRequest(Message message, object[] parameters)
        {
            object format;
            if (message.IsEmpty || !message.Properties.TryGetValue(WebBodyFormatMessageProperty.Name, out format)
                || ((WebBodyFormatMessageProperty)format).Format != WebContentFormat.Json)
            {
                _inner.DeserializeRequest(message, parameters);
                return;
            }
            List<MessagePartDescription> parts = _operation.Messages[0].Body.Parts.OrderBy(p => p.Index).ToList();
            using (XmlDictionaryReader reader = message.GetReaderAtBodyContents())
            {
                reader.ReadStartElement();
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    string name = reader.LocalName;
                    string xml = reader.ReadOuterXml();
                    MessagePartDescription part = parts.FirstOrDefault(p => p.Name == name);
                    if (part == null)
                    {
                        continue;
                    }
                    var serializer = new DataContractJsonSerializer(part.Type, name);
                    using (XmlDictionaryReader partReader = XmlDictionaryReader.CreateDictionaryReader(XmlReader.Create(new StringReader(xml))))
                    {
                        parameters[part.Index] = serializer.ReadObject(partReader);
                    }
                }
            }
        }

        public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            return _inner.SerializeReply(messageVersion, parameters, result);
        }
    }

    internal class QueryStringRequestFormatter : IDispatchMessageFormatter
    {
        private readonly OperationDescription _operation;
        private readonly QueryStringConverter _converter;
        private readonly IDispatchMessageFormatter _inner;

        internal QueryStringRequestFormatter(OperationDescription operation, QueryStringConverter converter, IDispatchMessageFormatter inner)
        {
            _operation = operation;
            _converter = converter;
            _inner = inner;
        }

        public void DeserializeRequest(Message message, object[] parameters)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(message.Headers.To.Query);
            foreach (MessagePartDescription part in _operation.Messages[0].Body.Parts)
            {
                string value = query[part.Name];
                if (value != null && _converter.CanConvert(part.Type))
                {
                    parameters[part.Index] = _converter.ConvertStringToValue(value, part.Type);
                }
                else if (value != null)
                {
                    parameters[part.Index] = new JsonQueryStringConverter().ConvertStringToValue(value, part.Type);
                }
            }
        }

        public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            return _inner.SerializeReply(messageVersion, parameters, result);
        }
    }
}
