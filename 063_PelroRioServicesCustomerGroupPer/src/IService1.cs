/*
 * Declares a WCF contract with two operations: an int-to-string call and one that takes and
 * returns a CompositeType.
 */
using PelroRio.Services.CustomerGroupPermission.DataContract;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.CustomerGroupPermission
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
