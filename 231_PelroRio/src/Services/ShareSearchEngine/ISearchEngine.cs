/*
 * Declares the WCF contract for a JSON web search service covering products, customers, customer
 * profiles, counterparties, RM officers, users, purpose codes, issuers, guarantors, MI numbers and
 * dealers. Every operation carries WebInvoke with a JSON response. Most are GET calls whose
 * string, number and enum arguments bind from query-string keys named after the parameters. A few
 * POST calls take richer objects in the request body. Several lookups have a matching Refresh
 * operation that returns nothing, and product and customer searches have variants that add
 * arguments to a shared leading set.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContracts.ShareSearchEngine;

namespace PelroRio.Services.ShareSearchEngine
{
    /// <summary>
    /// An implementation must supply every operation below. Renaming a parameter of a GET operation
    /// changes the query-string key that callers have to send.
    /// </summary>
    [ServiceContract]
    public interface ISearchEngine
    {
        /// <summary>
        /// Paging arrives as strings in strPagingValue and strCurrentPage, so the contract enforces
        /// no numeric range. The next three product searches reuse these six leading parameters.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ProductDetails[] Get_Product_Details(string strEntityID, string strLogin,string strProductName, string strPagingValue, string strCurrentPage, string QueryString);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ProductDetails[] Get_Product_DetailsForIPOBlotter(string strEntityID, string strLogin, string strProductName, string strPagingValue, string strCurrentPage, string QueryString);

        /// <summary>
        /// Takes the same six leading arguments as Get_Product_Details, plus customer and dealer
        /// IDs sent as further query-string keys.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ProductDetails[] Get_Product_Details_OrderEntry(string strEntityID, string strLogin, string strProductName, string strPagingValue, string strCurrentPage, string QueryString, string strCustomerID, string strDealerID);

        /// <summary>
        /// The three trailing flags are typed as strings, so the contract accepts any text and
        /// leaves their interpretation to the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ProductDetails[] Get_Product_Details_ForRestructure_Reinvestment(string strEntityID, string strLogin, string strProductName, string strPagingValue, string strCurrentPage, string QueryString, string strApplyIssueDateFilter, string strShowProductsMarkedForRestructure, string strCert_ProductYN);
        
        /// <summary>
        /// Yield, coupon and price bounds come as from/to string pairs among eighteen query-string
        /// parameters. A key the caller leaves out binds to null rather than failing the call.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ProductDetails[] Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin,string ProductID, string strYieldFrom, string strYieldTo, string strCouponFrom, string strCouponTo, string strPriceFrom, string strPriceTo, string strCustomerID, string I_strTenorDays, string I_strShowMyLikes, string I_strProductFolder, string I_strFilterCriteria, string I_strPagingValue, string I_strCurrentPage,string QueryString);

        
        /// <summary>
        /// Returns ProductAcronyms rather than ProductDetails. Dir, TransType and check pass
        /// through as plain text.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        ProductAcronyms[] GetProductSearch(string LoginID, string LoginGroup, string QueryString, string Dir, string TransType, string check);

        /// <summary>
        /// Takes no input and returns nothing, so a GET to it yields an empty response body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        void RefreshProducts();

        /// <summary>
        /// Mode is an enum read from the query string. A value that does not convert to a
        /// CustomerSearchMode member fails binding before the implementation runs.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] CustomerSearch(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode);

        /// <summary>
        /// Extends CustomerSearch with csvEntityFlag and EnableCAConfig. The first six parameters
        /// keep the same names and order.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] CustomerSearchcrossEntiy(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode,string csvEntityFlag, string EnableCAConfig);

        /// <summary>
        /// With the Wrapped body style, the request body is a JSON object with one property per
        /// parameter name. The response is likewise wrapped in an object keyed GetCustomerResult
        /// rather than sent as a bare array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        CustomerData[] GetCustomer(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, PickerProperties Properties);

        /// <summary>
        /// Unlike the parameterless Refresh operations, this one takes entity, login and LRC mode
        /// as query-string arguments while still returning nothing.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        void RefreshCustomers(string EntityID, string LoginId, string LRCMode);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        RMOfficerDetails[] GetRMOfficerSearch(string QueryString, string EntityId);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        void RefreshRMOfficerDetails();

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        UserInfo[] GetUserFromGroup(string QueryString, string UserGroupName, string EntityID);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        void RefreshUserGroupDetails();

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        PurposeCode[] GetPurposeCodeSearch(string QueryString, string Deal_Dir);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        void RefreshPurposeCode();

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerProfileData[] CustomerProfileSearch(string QueryString, CustomerProfileSearchMode Mode, string EntityID);

        /// <summary>
        /// Has the same wrapped request and response shape as GetCustomer, with the picker settings
        /// carried in oPickerProperties.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        CustomerProfileData[] GetCustomerProfile(string QueryString, CustomerProfileSearchMode Mode, string EntityID, PickerProperties oPickerProperties);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] DB_getcustomerdetails(string QueryString, string RmID, string entity_id);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CounterParty[] Get_Counterparty_details(string QueryString, string entity_id);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        IssuerDetails[] Get_Issuer_Details(string strSearch);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        GuarantorDetails[] Get_Guarantor_Details(string strSearch);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] CustomerDeactivedSearch(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode, CustomerDeactived deacivate);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        GetPrivateNotPrivateCustDetails[] GetPrivateNotPrivateCustDetails(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string PrivateOrNOt);

        /// <summary>
        /// CustomerID is Int64, so a query-string value that is not a valid 64-bit integer is
        /// rejected during binding. The result is still an array.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] GetCustomerDetails(Int64 CustomerID);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] GetCDECustomerDetails(Int64 CustomerID);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] PerformCustomerSearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode); 

        /// <summary>
        /// Uses the default Bare body style, so the single SmartSearchRequestDTO is the whole JSON
        /// body; a second parameter would need Wrapped. The string result is JSON-encoded as a
        /// string, so any structure inside it is built by the implementation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        string PerformSmartCustomerSearch(SmartSearchRequestDTO RequestParams); 
        /// <summary>
        /// Has the same bare POST shape as PerformSmartCustomerSearch. It shares its request type
        /// with the next operation.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        string PerformSmartCustomerSearch_SpreadEngine(SmartSearchRequestDTO_SpreadEngine RequestParams);
        [OperationContract]
        [WebInvoke(Method = "POST", ResponseFormat = WebMessageFormat.Json)]
        string SmartSearchCustomer_SpreadEngine_ICX(SmartSearchRequestDTO_SpreadEngine RequestParams);
        /// <summary>
        /// Takes PerformCustomerSearch's arguments plus BookName, with the same CustomerSearchMode
        /// binding.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] PerformCDECustomerSearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string BookName); 

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] PerformTAPSearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string RMID);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CounterPartyData[] GetCounterpartySearch();

        /// <summary>
        /// Uses CounterpartySearchMode, an enum separate from the one the customer searches use.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CounterPartyData[] PerformCounterpartySearch(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CounterpartySearchMode Mode);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CSANumber[] GetCSAAccountDetails(string Portfolio);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        RMData[] PerformRMSearch(string QueryString, string LoginID, string EntityID, RMSearchMode Mode); 

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        RMDataDemo[] Get_RM_Details(string I_strLoginID, string searchString);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        RMData[] GetRMDetails(string QueryString, string LoginID, string EntityID);
        /// <summary>
        /// Fromdate and Todate are strings, so the contract fixes no date format.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        Custdata[] GetCustomerDetailsForRM(string RMID, string LoginID, string EntityID, string Fromdate, string Todate);

        /// <summary>
        /// Puts QueryString ahead of the same two arguments as Get_RM_Details and returns the same
        /// RMDataDemo type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        RMDataDemo[] Get_RM_DetailsWithMode(string QueryString, string I_strLoginID, string searchString);

        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
         Bonds_productDetailsDC[] Get_Bonds_Product_Search_details(string strProductName);

      

        /// <summary>
        /// Has no QueryString parameter, only entity, login and LRC mode.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustCIFData[] GetCustomerWithCIF(string EntityId, string LoginID, string LRCMode);

        /// <summary>
        /// Takes CustomerSearch's six parameters plus CustomerType.
        /// </summary>
        [OperationContract]
         [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CustomerData[] CustomerSearchNew(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string LRCMode, string I_Calling_Mode,string CustomerType);
        
        
        /// <summary>
        /// The search term is named txtMINoSearchTerm, so clients send that key instead of
        /// QueryString.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        CDMINoDetails[] GetMINosForCustomer(string txtMINoSearchTerm, string EntityId, string Portfolio, string CustID);

        /// <summary>
        /// Puts the entity before the search text, the reverse of the order
        /// Get_Counterparty_details uses.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        Dealer_Ref[] Get_Dealers(string I_strEntityID, string strsearch);
    }
}
