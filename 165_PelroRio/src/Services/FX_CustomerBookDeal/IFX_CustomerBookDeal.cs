/*
 * Declares a WCF contract that reads customer types and book-deal rows as arrays. Its save and
 * delete operations report a Database_Transaction_Response rather than a bool.
 */
namespace PelroRio.Services.FX_CustomerBookDeal
{
    using PelroRio.DataContract.CustomerBookDeal;
    using PelroRio.SVCLib.Core.DB;
    using System.ServiceModel;
    using System.Data;

    [ServiceContract]
    public interface IFX_CustomerBookDeal
    {
        [OperationContract(Name = "Get_FX_CustomerType")]
        CustomerType_Data[] Get_FX_CustomerType();

        [OperationContract(Name = "Get_FX_CustomerBookDeal_Details")]
        CustomerBookDeal_Data[] Get_FX_CustomerBookDeal_Details();

        /// <summary>
        /// DataTable implements IXmlSerializable, so WCF can carry it, but this contract does not
        /// fix its column layout.
        /// </summary>
        [OperationContract(Name = "Save_CustomerBookDealDetails")]
        Database_Transaction_Response Save_CustomerBookDealDetails(DataTable dtSavedetails);
        
        [OperationContract(Name = "Delete_Details")]
        Database_Transaction_Response Delete_Details(string Deletelist);
    }
}
