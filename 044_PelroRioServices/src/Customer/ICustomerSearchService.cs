/*
 * WCF contract for customer search: running a search request, listing the fields that can be
 * searched on, listing column names for results, and a yes-or-no check on capturing extra customer
 * details for an entity.
 */
using System.ServiceModel;
using PelroRio.DataContracts.CustomerPicker;

namespace PelroRio.Services.Customer
{
    [ServiceContract(Namespace = "http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/")]

    public interface ICustomerSearchService
    {
        [OperationContract()]
        CustomerSearchQueryReponse GetSearchResult(CustomerSearchRequest SearchRequest);

        [OperationContract()]
        bool CaptureAdditionalCustomerDetails(int EntityID);

        [OperationContract()]
        CustomerSearchFieldResponse SearchFieldList(CustomerSearchFieldRequest Request);
        [OperationContract()]
        SearchResultFieldNamesResponse CustomColumnNameList(SearchResultFieldNamesRequest Request);
    }
}
