/*
 * Declares the service contract for file-driven customer import runs, each driven by a
 * FileReadingParameter, plus two boolean liveness checks.
 */
using PelroRio.DataContracts.CustomerInterface;
using System.ServiceModel;

namespace PelroRio.Services.CustomerImport
{
    [ServiceContract]
    public interface ICustomerInterface
    {
        /// <summary>
        /// This is request-reply even though it returns void.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        void Insert_Update_CustInterface(FileReadingParameter oFileReadingParameter);

        [OperationContract]
        void Import_Update_CSVFiles(FileReadingParameter oFileReadingParameter);

        [OperationContract]
        bool IsAlive();

        [OperationContract]
        bool IsInsertUpdateCustInterfaceAlive();

    }
}
