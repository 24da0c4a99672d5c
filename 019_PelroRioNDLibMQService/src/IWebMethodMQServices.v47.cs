/*
 * Declares the service contract: a single operation that publishes one message and reports whether
 * it was sent.
 */
using System.ServiceModel;
using System.Xml.Serialization;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService.DataContracts;

namespace PelroRio.NDLib.MQService
{
    [ServiceContract()]
    public interface IWebMethodMQServices
    {
        [OperationContract()]
        ProducerResponseProperties PushMessage(ProducerRequestProperties PropertyData);
    }
}
