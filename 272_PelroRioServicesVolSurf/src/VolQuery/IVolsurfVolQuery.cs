/*
 * Defines the ProcessStatus result codes and the WCF contract for volatility queries: per-request
 * vol detail, daily vols, published query details, calculated dates, source inputs, and combined
 * vol and interest-rate details. Each operation is an HTTP GET at a path equal to its name and
 * answers in bare JSON.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;

namespace PelroRio.Services.VolSurf.VolQuery
{
    /// <summary>
    /// DataContract with EnumMember on every value makes each member serializable, and the explicit
    /// integers matter because JSON clients receive enums as numbers, so renumbering a member
    /// changes what callers see.
    /// </summary>
    [DataContract]
    public enum ProcessStatus : int
    {
        /// <summary>
        /// The positive codes are PS_SUCCESSFUL (1) and CALCULATE_WITHOUT_SWAP_POINTS (2), zero is
        /// PS_UNSUCCESSFUL, and each negative value from -1 to -9 names one distinct failure, so a
        /// caller can test the sign first and then the exact code.
        /// </summary>
        [EnumMember]
        CALCULATE_WITHOUT_SWAP_POINTS = 2,

        [EnumMember]
        PS_SUCCESSFUL = 1,

        [EnumMember]
        PS_UNSUCCESSFUL = 0,

        [EnumMember]
        NEGATIVE_VARIANCE = -1,

        [EnumMember]
        VOLS_NOT_PUBLISHED = -2,

        [EnumMember]
        NO_DATA_IN_DATABASE = -3,

        [EnumMember]
        NO_STANDARD_REVERSE = -4,

        [EnumMember]
        EXCEED_QUOTED_TENOR = -5,

        [EnumMember]
        VOL_LIFE_EXPIRED = -6,

        [EnumMember]
        UNABLE_TO_WRITE_LOG = -7,

        [EnumMember]
        LESS_WORKING_DAYS = -8,

        [EnumMember]
        CONVERGENCE_FAILURE = -9
    }

    [ServiceContract]
    internal interface IVolsurfVolQuery
    {
        /// <summary>
        /// VolDetail is the only operation here that takes an array of requests, and it answers
        /// with an array of responses.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "VolDetail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolResponse[] VolDetail(VolRequest[] Request);
        [OperationContract]
        [WebGet(UriTemplate = "DailyVolDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        DailyVolResponse DailyVolDetails(DailyVolRequest Request);
        [OperationContract]
        [WebGet(UriTemplate = "PublishVolQueryDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolQueryResponse PublishVolQueryDetails(VolQueryRequest Request);
        [OperationContract]
        [WebGet(UriTemplate = "GetCalculatedDates", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CalulateDateResponse[] GetCalculatedDates(CalculateDateRequest Request);
        [OperationContract]
        [WebGet(UriTemplate = "GetVolQuerySourceInputs", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolQuerySourceResponse GetVolQuerySourceInputs(VolQuerySourceRequest Request);
        /// <summary>
        /// Shares VolQueryRequest and VolQueryResponse with PublishVolQueryDetails, so a change to
        /// either type affects both operations.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetVolAndIRDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolQueryResponse GetVolAndIRDetails(VolQueryRequest Request);
    }
}
