/*
 * Declares a WCF service contract for importing counterparty data, which returns a success flag,
 * and for fetching INI parameters.
 */
using System.ServiceModel;
namespace PelroRio.Services.RDRInterface
{
    [ServiceContract]
    public interface IRDR_Counterparty
    {
        [OperationContract]
        bool ImportCounterpartyData(PelroRio.DataContracts.RDRInterface.RDR_CPTYRequest Request);

        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.DataContracts.RDRInterface.INIParameters GetINIParams();
    }
}
