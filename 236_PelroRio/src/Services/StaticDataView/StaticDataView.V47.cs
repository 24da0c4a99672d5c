/*
 * Declares the WCF service contract for static data lookups. Each operation returns an array of
 * table rows for dealers, books, customer groups, customer SSIs, counterparty SSIs or customers,
 * filtered by an entity id and a search string.
 */
namespace PelroRio.Services.StaticDataView
{
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using PelroRio.StaticDataView.DataContract;

    [ServiceContract()]
    public interface IStaticDataView
    {
        [OperationContract()]
        DealerDetails_Table[] Get_StaticDataView_For_DealerDetails(long Entity, string Search);
        [OperationContract()]
        BookDetail_Table[] Get_StaticDataView_For_BookDetails(long EntityID, string Search);
        [OperationContract()]
        CustomerGroup_Table[] Get_StaticDataView_ForCustomerGroup(string sSearchString, long EntityID);

        /// <summary>
        /// Only the customer SSI view takes an extra bool that controls whether a counterparty
        /// filter is applied.
        /// </summary>
        [OperationContract()]
        CustomerSSI_Table[] Get_StaticDataView_ForCustomerSSI(string ssearchString, bool applyCounterpartyFilter, long EnityID);

        [OperationContract()]
        CounterPartySSI_Table[] Get_StaticDataView_ForCounterPartySSI(string ssearchString, long EnityID);
        [OperationContract()]
        Customer_Table[] Get_StaticDataView_ForCustomerDetail(long EntityId, string sSearchString);
    }
}
