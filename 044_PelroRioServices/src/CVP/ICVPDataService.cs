/*
 * Declares a WCF service contract with one operation that turns a CVPRequest into a CVPResponse.
 */
using System.ServiceModel;
using PelroRio.DataContracts.CVP;

namespace PelroRio.Services.CVP
{
    [ServiceContract(Namespace = "http://PelroRio/Services/CVP/09/SEP/2015/ICVPDataService/")]
    public interface ICVPDataService
    {
        [OperationContract()]
        CVPResponse GetData(CVPRequest Request);
    }
}
