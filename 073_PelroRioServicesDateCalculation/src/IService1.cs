/*
 * Declares a two-operation WCF contract: one maps an int to a string, the other takes and returns
 * a CompositeType.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.Date_Calculation
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);
    }

}
