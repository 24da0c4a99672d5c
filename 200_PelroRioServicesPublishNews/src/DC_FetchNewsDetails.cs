/*
 * Defines the WCF data contracts that the news publishing service exchanges with its clients. They
 * cover fetching news, reading and setting likes, deleting from a watch list, saving product list
 * names, looking up users and counting. Each class only holds properties; DataContractSerializer
 * reads and writes just the members marked DataMember, under the Name given in the attribute where
 * one is set. Many types pair a shared header or ResponseDetails object with a payload object or
 * array. The TP classes repeat the fetch request and item shapes with fewer members.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections.Generic;
using System.Data.Common;


namespace PelroRio.Services.PublishNews
{
    /// <summary>
    /// Clients must use the wire keys, not the property names: News_Description travels as
    /// "Headline" and News_LongDescription as "News Description", with a space.
    /// </summary>
    [DataContract]
    public class ContractgetNewsDetails
    {
        [DataMember] public string LoginID { get; set; }
        /// <summary>
        /// This is an int, unlike the string News_ID of the response and request classes; if the
        /// key is absent it deserializes as 0.
        /// </summary>
        [DataMember] public int News_ID { get; set; }
        [DataMember] public string News_Code { get; set; }
        [DataMember(Name = "Headline")] public string News_Description { get; set; }
        /// <summary>
        /// This key differs from the response classes, which send the long text under
        /// "News_Description" without a space.
        /// </summary>
        [DataMember(Name = "News Description")] public string News_LongDescription { get; set; }
        [DataMember] public string News_ActiveYN { get; set; }
        [DataMember] public string News_Publish_At { get; set; }
        [DataMember] public string News_Publish_By { get; set; }
        [DataMember] public string ValidFrom { get; set; }
        [DataMember] public string ValidTill { get; set; }
        [DataMember] public string Picture { get; set; }
        [DataMember] public string News_Link { get; set; }
        [DataMember] public string News_Size { get; set; }
        [DataMember] public string List_Name { get; set; }
        [DataMember] public string News_Thumbnail { get; set; }
        /// <summary>
        /// Document name and path are separate members here, while the response classes carry a
        /// single Documents string.
        /// </summary>
        [DataMember] public string Document_Name { get; set; }
        [DataMember] public string Document_Path { get; set; }
        [DataMember] public string Recommend { get; set; }
        [DataMember] public string Tags { get; set; }
        [DataMember] public string News_Users { get; set; }

    }

    /// <summary>
    /// One news item in a fetch result. Every value, including ID, dates and Total_Count, is a
    /// string, so any parsing happens outside these contracts.
    /// </summary>
    [DataContract]
    public class DC_FetchNewsDetailsResponse
    {
        [DataMember]
        public string News_ID { get; set; }
        [DataMember]
        public string News_Code { get; set; }
        [DataMember(Name = "Headline")]
        public string News_Description { get; set; }
        [DataMember]
        public string News_ActiveYN { get; set; }
        [DataMember]
        public string News_Publish_At { get; set; }
        [DataMember]
        public string News_Publish_By { get; set; }
        [DataMember]
        public string ValidFrom { get; set; }
        [DataMember]
        public string ValidTill { get; set; }
        /// <summary>
        /// The long text goes out under "News_Description" and the short text under "Headline". The
        /// wire key "News_Description" therefore does not hold the News_Description property.
        /// </summary>
        [DataMember(Name = "News_Description")]
        public string News_LongDescription { get; set; }
        [DataMember]
        public string News_Link { get; set; }
        [DataMember]
        public string News_Size { get; set; }
        [DataMember]
        public string List_Name { get; set; }
        [DataMember]
        public string Documents { get; set; }
        [DataMember]
        public string Recommend { get; set; }
        [DataMember]
        public string Tags { get; set; }
        [DataMember]
        public string News_Users { get; set; }
        /// <summary>
        /// Total_Count is set on each item rather than on the list envelope.
        /// </summary>
        [DataMember]
        public string Total_Count { get; set; }
        /// <summary>
        /// Nests a full like response, including its own ResponseDetails, inside every item.
        /// </summary>
        [DataMember]
        public GetNewsLikeResponseDetails GetNewsLikeResponseDetails { get; set; }
        [DataMember]
        public DataContract.GetContentProductResponse[] GetContentProductResponseDetails { get; set; }
        [DataMember]
        public string ImageName { get; set; }
    }

    /// <summary>
    /// Envelope for a fetch result: status details plus the array of items.
    /// </summary>
    [DataContract]
    public class ListFetchNewsDetailsResponse
    {
        [DataMember]
        public DataContract.ResponseDetailsDTO ResponseDetails { get; set; }
        /// <summary>
        /// The lowercase name is also the wire key, since no Name is given.
        /// </summary>
        [DataMember]
        public DC_FetchNewsDetailsResponse[] items { get; set; }

    }

    /// <summary>
    /// Filter and paging values for a fetch, all sent as strings.
    /// </summary>
    [DataContract]
    public class DC_FetchNewsDetailsRequest
    {
        [DataMember]
        public string ValidFrom { get; set; }
        [DataMember]
        public string ValidTill { get; set; }
        [DataMember]
        public string News_Publish_At { get; set; }
        [DataMember]
        public string NoOfRecords { get; set; }
        [DataMember]
        public string News_ID { get; set; }
        [DataMember]
        public string Tags { get; set; }
        [DataMember]
        public string LoginID { get; set; }
        /// <summary>
        /// With EmitDefaultValue false, a null PageNumber is left out when serialized. With
        /// IsRequired false, a request without it still deserializes, leaving null, so readers must
        /// allow for that.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string PageNumber { get; set; }
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string RowsPerPage { get; set; }
        [DataMember]
        public string SearchNews { get; set; }
        [DataMember]
        public string LikeValue { get; set; }
        /// <summary>
        /// Request filter named Recommended, while the item member is Recommend.
        /// </summary>
        [DataMember]

        public string Recommended { get; set; }
        [DataMember]
        public string Popular { get; set; }


    }

    [DataContract]
    public class DC_NewsUpdate
    {
        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public string MessageContent { get; set; }
        [DataMember]
        public string News_Publish_At { get; set; }
        [DataMember]
        public string News_ActiveYN { get; set; }
        /// <summary>
        /// LoginID is a public field, not a property; DataMember serializes fields the same way.
        /// </summary>
        [DataMember]
        public string LoginID;

    }

    /// <summary>
    /// Order 1 and 2 make the header come before the payload on the wire, whatever the alphabetical
    /// order of the names.
    /// </summary>
    [DataContract]
    public class PelroRioDeletefromWatchListAPIResponseDTO
    {
        [DataMember(Order = 1)]
        public DataContract.PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public DeletefromWatchListAPIResponseDTO DeletefromWatchListAPIResponse { get; set; } 

    }

    [DataContract]
    public class DeletefromWatchListAPIResponseDTO
    {
        /// <summary>
        /// The outcome is a string, not a bool.
        /// </summary>
        [DataMember]
        public string Deleted { get; set; }
       
    }



    /// <summary>
    /// The request counterpart of the watch-list delete response, with the same header-then-body
    /// layout.
    /// </summary>
    [DataContract]
    public class PelroRioDeleteFromWatchListAPIRequestDTO
    {
        [DataMember(Order = 1)]
        public DataContract.PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public DeleteFromWatchListAPIRequestDTO DeleteFromWatchListAPIRequest { get; set; }

    }
    [DataContract]
    public class DeleteFromWatchListAPIRequestDTO
    {
        /// <summary>
        /// Both values are strings; the contract itself does not require either of them.
        /// </summary>
        [DataMember]
        public string WatchListName { get; set; }
        [DataMember]
        public string NoteMasterID { get; set; }
    }


    /// <summary>
    /// Pairs a document ID with its name, both as strings.
    /// </summary>
    [DataContract]
    public class DC_AddDocument
    {
        [DataMember]
        public string Document_Id { get; set; }
        [DataMember]
        public string Document_Name { get; set; }

    }

    /// <summary>
    /// The count comes back as a string in Status, next to the shared ResponseDetails.
    /// </summary>
    [DataContract]
    public class GetNotificationCountResponseDetails
    {
        [DataMember]
        public DataContract.ResponseDetailsDTO ResponseDetails { get; set; }
        [DataMember]
        public string Status { get; set; }
    }

    /// <summary>
    /// Identifies the news item by int ID, plus a list name.
    /// </summary>
    [DataContract]
    public class GetNewsLikeRequestDetails
    {
        [DataMember]
        public int News_ID { get; set; }
        [DataMember]
        public string ListName { get; set; }
    }

    [DataContract]
    public class SetNewsLikeRequestDetails
    {
        /// <summary>
        /// int, so a missing ID deserializes as 0.
        /// </summary>
        [DataMember]
        public int News_ID { get; set; }
        /// <summary>
        /// The like value is passed as a string, and its allowed values are not fixed here.
        /// </summary>
        [DataMember]
        public string Like_Value { get; set; }
    }

    /// <summary>
    /// Returned on its own and also nested in each fetched news item.
    /// </summary>
    [DataContract]
    public  class GetNewsLikeResponseDetails
    {
        [DataMember]
        public DataContract.ResponseDetailsDTO ResponseDetails { get; set; }
        [DataMember]
        public string Like_Value { get; set; }
        /// <summary>
        /// The wire key contains spaces, so clients must match "Number Of Likes" exactly rather
        /// than the property name.
        /// </summary>
        [DataMember(Name = "Number Of Likes")]
        public string no_of_likes { get; set; }
    }

    [DataContract]
    public class SetNewsLikeResponseDetails
    {
        [DataMember]
        public DataContract.ResponseDetailsDTO ResponseDetails { get; set; }
        [DataMember]
        public string Status { get; set; }
    }

    #region "PelroRioService Save Product List Name"

    /// <summary>
    /// Header first, then the list name and news ID to save.
    /// </summary>
    [DataContract]
    public class SaveProductListNameRequest
    {
        [DataMember(Order = 1)]
        public DataContract.PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public SaveProductListNameRequestDTO SaveProductListName { get; set; }
    }

    [DataContract]
    public class SaveProductListNameRequestDTO
    {
        [DataMember]
        public string List_Name { get; set; }
        /// <summary>
        /// The wire key is News_Id, with a different case from the News_ID used by the other
        /// contracts; keys match case-sensitively.
        /// </summary>
        [DataMember]
        public string News_Id { get; set; }

    }
    [DataContract]
    public class SaveProductListNameResponse
    {
        [DataMember(Order = 1)]
        public DataContract.PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        [DataMember(Order = 2)]
        public SaveProductListNameResponseDTO SaveProductListName { get; set; }

    }
    [DataContract]
    public class SaveProductListNameResponseDTO
    {
        /// <summary>
        /// The result is reported as a string.
        /// </summary>
        [DataMember]
        public string Added { get; set; }

    }

    #endregion

    #region "PelroRioService Get Users"

    [DataContract]
    public class GetUsersRequest
    {
        /// <summary>
        /// Same header-then-body layout as the other Order-tagged requests.
        /// </summary>
        [DataMember(Order = 1)]
        public DataContract.PelroRioRequestHeaderDTO PelroRioRequestHeader { get; set; }
        [DataMember(Order = 2)]
        public GetUsersRequestDTO GetUsersRequestDTO { get; set; }
    }

    [DataContract]
    public class GetUsersRequestDTO
    {
        [DataMember(Order = 1)]
        public string LoginId { get; set; }
       

    }
    [DataContract]
    public class GetUsersResponse
    {
        [DataMember(Order = 1)]
        public DataContract.PelroRioResponseHeaderDTO PelroRioResponseHeader { get; set; }
        /// <summary>
        /// The body is an array, one entry per user.
        /// </summary>
        [DataMember(Order = 2)]
        public GetUsersResponseDTO[] GetUsersResponseDTO { get; set; }

    }
    [DataContract]
    public class GetUsersResponseDTO
    {
        /// <summary>
        /// Each user is returned as a code and an ID, in that fixed order.
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }
        [DataMember(Order = 2)]
        public string ID { get; set; }

    }
    #endregion


    #region "PelroRioService SUB_PAGE_CONTENTS"
    /// <summary>
    /// Only a login ID is sent to ask for a count.
    /// </summary>
    [DataContract]
    public class GetCountRequest
    {
        [DataMember(Order = 1)]
        public string LoginId { get; set; }
    }

    [DataContract]
    public class GetCountResponse
    {
        /// <summary>
        /// The count is returned as a string.
        /// </summary>
        [DataMember(Order = 1)]
        public string Count { get; set; }
    }
    #endregion


    /// <summary>
    /// Same envelope as ListFetchNewsDetailsResponse, but holding the reduced TP items.
    /// </summary>
    [DataContract]
    public class ListFetchNewsDetailsResponseTP
    {
        [DataMember]
        public DataContract.ResponseDetailsDTO ResponseDetails { get; set; }
        [DataMember]
        public DC_FetchNewsDetailsResponseTP[] items { get; set; }

    }

    /// <summary>
    /// Reduced copy of DC_FetchNewsDetailsResponse without users, count, likes, products or image
    /// name. It keeps the same wire names, including "Headline" for the short text and
    /// "News_Description" for the long text.
    /// </summary>
    [DataContract]
    public class DC_FetchNewsDetailsResponseTP
    {
        [DataMember]
        public string News_ID { get; set; }
        [DataMember]
        public string News_Code { get; set; }
        [DataMember(Name = "Headline")]
        public string News_Description { get; set; }
        [DataMember]
        public string News_ActiveYN { get; set; }
        [DataMember]
        public string News_Publish_At { get; set; }
        [DataMember]
        public string News_Publish_By { get; set; }
        [DataMember]
        public string ValidFrom { get; set; }
        [DataMember]
        public string ValidTill { get; set; }
        [DataMember(Name = "News_Description")]
        public string News_LongDescription { get; set; }
        [DataMember]
        public string News_Link { get; set; }
        [DataMember]
        public string News_Size { get; set; }
        [DataMember]
        public string List_Name { get; set; }
        [DataMember]
        public string Documents { get; set; }
        [DataMember]
        public string Recommend { get; set; }
        [DataMember]
        public string Tags { get; set; }
        
    }


    /// <summary>
    /// Reduced fetch request with no login, paging, search or like filters.
    /// </summary>
    [DataContract]
    public class DC_FetchNewsDetailsRequestTP
    {
        [DataMember]
        public string ValidFrom { get; set; }
        [DataMember]
        public string ValidTill { get; set; }
        [DataMember]
        public string News_Publish_At { get; set; }
        [DataMember]
        public string NoOfRecords { get; set; }
        [DataMember]
        public string News_ID { get; set; }
        [DataMember]
        public string Tags { get; set; }
     

    }



}
