using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Service.DealEntry
{
    // NOTE: You can use the "Rename" command on the "Refactor" menu to change the interface name "IPelroRio_DealEntry" in both code and config file together.
    [ServiceContract]
    public interface IPelroRio_DealEntry
    {

        /// <summary>
        /// The table's columns are not fixed by the contract, so callers and the service must agree
        /// on column names outside it.
        /// </summary>
        [OperationContract]
        DataTable GetProductname();

        [OperationContract]
        string GetProductCode(string Product_Description);

        [OperationContract]
        string GetCurrency(string Product_Description);


    }

}
