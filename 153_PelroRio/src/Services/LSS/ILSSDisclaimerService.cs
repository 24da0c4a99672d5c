/*
 * WCF contract to read the stored disclaimer as a data object and to save new disclaimer text
 * together with who saved it.
 */
using System.ServiceModel;
using PelroRio.DataContracts.LSS;


namespace PelroRio.Services.LSS
{
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSDisclaimerService/")]
    public interface ILSSDisclaimerService
    {
        [OperationContract]
        PelroRioDisclaimerDTO GetLSSDisclaimer();
                
        [OperationContract]
        bool SaveLSSDisclaimer(string DisclaimerText, string SavedBy);
    }
}
