namespace PelroRio.NDLib.CPDLIB.SVCCustomerSearch {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/", ConfigurationName="SVCCustomerSearch.ICustomerSearchService")]
    public interface ICustomerSearchService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/GetSearchResult", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/GetSearchResultResponse")]
        PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchQueryReponse GetSearchResult(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/GetSearchResult", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/GetSearchResultResponse")]
        System.Threading.Tasks.Task<PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchQueryReponse> GetSearchResultAsync(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CaptureAdditionalCustomerDetails", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CaptureAdditionalCustomerDetailsResponse")]
        bool CaptureAdditionalCustomerDetails(int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CaptureAdditionalCustomerDetails", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CaptureAdditionalCustomerDetailsResponse")]
        System.Threading.Tasks.Task<bool> CaptureAdditionalCustomerDetailsAsync(int EntityID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/SearchFieldList", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/SearchFieldListResponse")]
        PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldResponse SearchFieldList(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/SearchFieldList", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/SearchFieldListResponse")]
        System.Threading.Tasks.Task<PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldResponse> SearchFieldListAsync(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.CustomerSearchFieldRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CustomColumnNameList", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CustomColumnNameListResponse")]
        PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesResponse CustomColumnNameList(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesRequest Request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CustomColumnNameList", ReplyAction="http://PelroRio/Services/Customer/09/SEP/2015/ICustomerSearchService/ICustomerSearchServ" +
            "ice/CustomColumnNameListResponse")]
        System.Threading.Tasks.Task<PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesResponse> CustomColumnNameListAsync(PelroRio.NDLib.CPDLIB.SVCCustomerSearch.SearchResultFieldNamesRequest Request);
    }
}
