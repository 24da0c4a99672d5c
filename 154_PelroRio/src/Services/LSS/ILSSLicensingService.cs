/*
 * WCF contract exposing one operation that rewrites the stored license value and reports the
 * outcome as a common response.
 */
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.SVCLib.Core.Com;
using System.ServiceModel;

using System.Xml.Serialization;
namespace PelroRio.Services.LSS
{
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/21/SEP/2015/ILSSLicensingService/")]
    public interface ILSSLicensingService
    {

        [OperationContract]
        PelroRioCommonResponse UpdateLicensePath();
    }
}
