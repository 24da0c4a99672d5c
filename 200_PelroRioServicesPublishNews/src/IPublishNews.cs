/*
 * Declares the WCF service contract for a news service. Plain operations list and page news,
 * insert, update and delete items, manage subscriptions and notification counts, and attach
 * documents. JSON POST endpoints serve watch lists, likes, products, users and counts. Two GET
 * endpoints return raw streams. Only methods with [OperationContract] are exposed. Methods without
 * WebGet or WebInvoke get WCF's default POST mapping when hosted on a web endpoint.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using PelroRio.Services.PublishNews.DataContract;

namespace PelroRio.Services.PublishNews
{
        /// <summary>
        /// The contract takes its name from the interface because no Name is set, so renaming the
        /// interface changes the contract that clients bind to.
        /// </summary>
        [ServiceContract]
    public interface IPublishNews
    {
        [OperationContract]

        ContractgetNewsDetails[] getNewsDetails();

        [OperationContract]

        ContractgetNewsDetails[] getNewsDetails_Page();

        [OperationContract]
        void insertNewsDetails(List<ContractgetNewsDetails> contractgetNews);

        [OperationContract]
        bool deleteNewsDetails(string News_id);

        [OperationContract]
        void UpdateNewsDetails(List<ContractgetNewsDetails> contractgetNews);

        [OperationContract]
        bool subscribeToNews(string LoginId);

       [OperationContract]
        bool unsubscribeToNews(string LoginId);

       [OperationContract]
       void getNewsNotificationCount(string LoginId);

        [OperationContract]
        DC_AddDocument[] GetDocuments(string newsID);
        
        /// <summary>
        /// Wrapped lets the four strings travel as named members of one request body. With the
        /// default bare style, WCF rejects more than one body parameter when the service starts.
        /// </summary>
        [OperationContract]
        [WebInvoke(BodyStyle = WebMessageBodyStyle.Wrapped)]
        bool AddDocument(string docName, string docPath, string newsid, string loginId);

        [OperationContract]
        string getNewsNotificationCount_ForUser(string LoginId);

        [OperationContract]
        void clearNewsNotificationCount(string LoginId);


        #region  API Interface

	    /// <summary>
	    /// There is no UriTemplate, so the address is the method name under the endpoint, e.g.
	    /// .../FetchNewsDetails. The default bare style means the JSON body is the request object
	    /// itself, not an object with a FetchNewsRequest property.
	    /// </summary>
	    [OperationContract]
	    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNewsResponseDTO FetchNewsDetails(PelroRioGetNewsRequestDTO FetchNewsRequest);

        /// <summary>
        /// WCF binds the {newsId} path segment to the parameter by name, so renaming either one
        /// alone stops the service from starting. The returned stream's bytes are sent as they are,
        /// not serialized.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetNewsImage/{newsId}")]
        System.IO.Stream GetNewsImage(string newsId);

        /// <summary>
        /// The template matches one path segment only, so a fileName containing '/' never reaches
        /// this method.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "File/{fileName}")]
        System.IO.Stream GetNewsDocuments(string fileName);


        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetWatchListDataAPIResponseDTO GetWatchListData(PelroRioGetWatchListDataAPIRequestDTO GetWatchListDataAPIRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioAddtoWatchListAPIResponseDTO AddSharetoWatchList(PelroRioAddtoWatchListAPIRequestDTO AddWatchListAPIRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        ProductResponseDTO FindProduct(ProductInfoDTO ProductInfo);


        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioDeletefromWatchListAPIResponseDTO DeleteShareFromWatchList(PelroRioDeleteFromWatchListAPIRequestDTO DeleteWatchListAPIRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNotificationCountResponse getNewsNotificationCountAPI(PelroRioGetNotificationCountRequest GetNotificationCountRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNotificationCountResponse getNewsNotificationCount_ForUserAPI(PelroRioGetNotificationCountRequest GetNotificationCountRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNotificationCountResponse clearNewsNotificationCountAPI(PelroRioGetNotificationCountRequest GetNotificationCountRequest);

        /// <summary>
        /// Its UriTemplate sets the path to .../getNewsInfo, so clients cannot call it by its
        /// method name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "getNewsInfo", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNewsLikeResponse getNewsLikeAPI(PelroRioGetNewsLikeRequest GetNewsLikeRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioSetNewsLikeResponse setNewsLikeAPI(PelroRioSetNewsLikeRequest SetNewsLikeRequest);

         /// <summary>
         /// It uses the same request and response types as getNewsLikeAPI, but its path is its own
         /// method name.
         /// </summary>
         [OperationContract]
	    [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNewsLikeResponse getNoOfNewsLikesAPI(PelroRioGetNewsLikeRequest GetNewsLikeRequest);
      
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        SaveProductListNameResponse SaveProductListName(SaveProductListNameRequest SaveProductListNameRequest);

        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetUsersResponse GetUsers(GetUsersRequest getUsersRequest);
       
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetCountResponse GetCount(GetCountRequest getUsersRequest);


        /// <summary>
        /// Under bare JSON a single string parameter is sent as a JSON string literal, e.g. "abc"
        /// with quotes, not as an object. The result comes back the same way.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        string GetEntityCode(string loginId);
        


        #endregion
        
        #region Triple Play

        /// <summary>
        /// It mirrors FetchNewsDetails but uses separate DTO types, reached at
        /// .../FetchNewsDetailsTP.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNewsResponseTPDTO FetchNewsDetailsTP(PelroRioGetNewsRequestTPDTO FetchNewsRequest);

        /// <summary>
        /// It reuses the like request and response types, but with no UriTemplate its path is
        /// .../getNewsLikeAPITP, not getNewsInfo.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioGetNewsLikeResponse getNewsLikeAPITP(PelroRioGetNewsLikeRequest GetNewsLikeRequest);
        
        #endregion

    }
}
