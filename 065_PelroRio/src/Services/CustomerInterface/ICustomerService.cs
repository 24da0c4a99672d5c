/*
 * Exposes one operation that takes a CustomerRequest message and returns a TransactionStatus
 * describing the import.
 */
using PelroRio.DataContracts.CustomerInterface;
using System.ServiceModel;

namespace PelroRio.Services.CustomerInterface
{
    [ServiceContract(Namespace = "http://PelroRio.com/Services/CustomerService")]
    public interface ICustomerService
    {
        [OperationContract]
        TransactionStatus ImportCustomer(CustomerRequest oCustomer);
    }
}
