/*
 * WCF contract for jobs. One operation runs a job from a request and returns a common response.
 * The other reads log settings for a given entity, product, template and event.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.LSSJob;
namespace PelroRio.Services.LSSJob
{
    [ServiceContract(Namespace = "http://PelroRio/Services/LSSJob/23/AUG/2016/ILSSJob/")]
    public interface ILSSJob
    {
        [OperationContract]
        PelroRioCommonResponse Run(LSSJobRequest Request);

        [OperationContract]
        LSSJobLogConfiguration GetLogConfigurations(int EntityID, string ProductCode, string TemplateCode, string EventCode);
    }
}
