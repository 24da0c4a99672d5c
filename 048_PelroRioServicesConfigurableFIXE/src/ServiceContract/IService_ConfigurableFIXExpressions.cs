/*
 * Declares the WCF service contract with its single operation, GenerateDLL, which takes the
 * expression XML and view names and returns an ExcutionClass.
 */
using System.ServiceModel;
using PelroRio.Services.ConfigurableFIXExpressions.Service;

namespace PelroRio.Services.ConfigurableFIXExpressions.ServiceContract
{
    [ServiceContract]
    public interface IService_ConfigurableFIXExpressions
    {
        [OperationContract]
        ExcutionClass GenerateDLL(string XML ,string[] Views);


    }
}
