/*
 * Declares the service operations. Two are JSON POST endpoints that return barrier-watch rows, and
 * one evaluates a template script over XML rows and returns text.
 */
using PelroRio.DataContract.WrapperPelriVo;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace PelroRio.Services.WrapperPelriVo
{
       [ServiceContract]
    internal interface IWrapperPelriVo
    {
           /// <summary>
           /// Wrapped body style means the JSON request is one object whose properties are named
           /// after the parameters, for example {"FromDate":…,"scheme":…}. The reply array is
           /// likewise wrapped in a named result property.
           /// </summary>
           [OperationContract]
           [WebInvoke(Method = "POST",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped,
                UriTemplate = "/Get_KI_KO_WatchData")]
           DC_BarrierWatch[] Get_KI_KO_WatchData(string FromDate, string ToDate, string DateFilterType, string view,string scheme);

           [OperationContract]
           [WebInvoke(Method = "POST",
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json,
                BodyStyle = WebMessageBodyStyle.Wrapped,
                UriTemplate = "/Get_Infographics_Data")]
           DC_BarrierWatch[] Get_Infographics_Data(string View, string Scheme);
       
        /// <summary>
        /// This operation has no WebInvoke attribute, so none of the JSON or URI template settings
        /// above apply to it.
        /// </summary>
        [OperationContract]
        string Get_PelriVoWrapper_Data(string strEmailXML, string strTemplate);
    }
}
