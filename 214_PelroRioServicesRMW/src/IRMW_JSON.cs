/*
 * Declares the WCF contract for a web service that exchanges JSON over HTTP, covering action and
 * metadata lookups, product detail queries, likes, folders, uploaded bond data and dropdown lists.
 * Nearly every operation is a POST whose body and result are JSON. One operation is a GET whose
 * identifiers come from the URL path and whose result is a raw stream. Operations marked Wrapped
 * expect a JSON object keyed by parameter name and return their result inside a wrapper object.
 * The others take the request object itself as the body.
 */
using System.ServiceModel.Activation;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.RMW.DataContract;
using System.IO;


namespace PelroRio.Services.RMW
{
    /// <summary>
    /// The operations declare no UriTemplate except where shown, so each is reached at a relative
    /// path equal to its method name under the service address.
    /// </summary>
    [ServiceContract]
    public interface IRMW_JSON
    {
        /// <summary>
        /// Body style is left at Bare, so the POST body is the serialized DC_RMWActionsRequest
        /// itself and the response is the bare JSON array.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_RMWActionsResponse[] GetRMWActionsData(DC_RMWActionsRequest RMWActionsRequest);
        /// <summary>
        /// With Wrapped style, a caller posts one object such as
        /// {"TemplateId":"...","ExcludeLikeButtonAndInfoFields":"...",...}. The array comes back
        /// under a GetRMWActionLinksMetadataFieldsResult property rather than at the top level.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        RMWActionLinksMetadataFields[] GetRMWActionLinksMetadataFields(string TemplateId, string ExcludeLikeButtonAndInfoFields, string LayoutCode, string QueueAccess, string UserAccess);
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        RMWMetadataFields[] GetRMWMetadataFields(string TemplateId);
        /// <summary>
        /// Uses the same request and response types as the _v2 operation below, so clients can move
        /// between the two without changing their payload.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic(PelroRioGenericRMWRequestDTO RMWGenRequest);
        /// <summary>
        /// Bare style with a single string parameter means the body is a JSON string literal, not
        /// an object holding TemplateId.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_GetRMWFiltersMetadataFields[] GetRMWFiltersMetadataFields(string TemplateId);
        /// <summary>
        /// Like_Product and UnLike_Product share one request type, and each reports its outcome as
        /// a JSON boolean.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool Like_Product(GetProductLikes ProductLikes);
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        bool UnLike_Product(GetProductLikes ProductLikes);
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        string GetDates(string TemplateId, string NoteMasterId);
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        GetFolders[] Get_FoldersAPI(Get_FoldersAPIRequest Get_FoldersAPIRequest);
        
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Save_ProductToFoldersAPIResponse Save_ProductToFoldersAPI(Save_ProductToFoldersAPIRequest Save_ProductToFoldersAPIRequest);
        //API to fetch uploaded bond data
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRio_Bonds_Uploaded_Bond_Data[] Get_Uploaded_Bond_Data_API(Get_Uploaded_Bond_Data_API_Request Get_Uploaded_Bond_Data_API_Request);

        /// <summary>
        /// UriTemplate binds the two path segments to the parameters by name. Returning Stream
        /// bypasses JSON serialization, so the implementation controls the raw response body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "Get_Uploaded_Documents_API/{Note_Ref_Id}/{Dgt_id}")]
        Stream Get_Uploaded_Documents_API(String Note_Ref_Id, String Dgt_id);

        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic_Filter(PelroRioGenericRMW_FilterRequestDTO RMWGenRequest);

        /// <summary>
        /// The explicit UriTemplate fixes the path as /Create_Folder. All four strings must appear
        /// as named members of the wrapped JSON body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json,
          BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/Create_Folder")]
        string Create_Folder(string user_id, string folder_name, string nm_id, string mode);

        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json,
          BodyStyle = WebMessageBodyStyle.Wrapped, UriTemplate = "/FetchFolderList")]
        FetchFolderDetails[] FetchFolderList(string user_id);

        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic_v2(PelroRioGenericRMWRequestDTO RMWGenRequest);

        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        FinIQRMWGenericResponseDTO GetRMWProductDetails_Generic_Filter_v2(PelroRioGenericRMW_FilterRequestDTO RMWGenRequest);

        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        Currency[] FillCcy();

        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        DC_GenericFieldsForDropdown[] GenericSQLToFillDropdown(string FunctionName);

        /// <summary>
        /// Because the body is wrapped, callers match parameters by name. The reversed order of the
        /// login parameters here and in FillIssuerDetails does not affect the JSON they send.
        /// </summary>
        [OperationContract,
          WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        Exchange[] FillExchange(string strLoginID, string strLoginFavourite);

        [OperationContract,
          WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        Issuers[] FillIssuerDetails(string strLoginFav, string strLoginID);
        /// <summary>
        /// Like GetRMWFiltersMetadataFields, this takes the template id as a bare JSON string body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        DC_GetRMWSortingMetadataFields[] GetRMWSortingMetadataFields(string TemplateId);

    }
}
