/*
 * Declares the common service's operations as JSON GET endpoints with bare message bodies; Common
 * implements them. The URI segment often differs from the method name: GetEntityDetails is served
 * at PublishEntityDetails, GetVolTenorCode at QuotedDays, GetCommonDataValues at VolEditorDetails
 * and GetLogins at VolAuditTrail. Clients must use the template segment, not the method name.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core;
using System;

namespace PelroRio.Services.VolSurf.Common
{
    [ServiceContract]
    internal interface ICommon
    {
        [OperationContract]
        [WebGet(UriTemplate = "PublishEntityDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        EntityDetailsResponse[] GetEntityDetails(EntityDetailsRequest[] Request);

        [OperationContract]
        [WebGet(UriTemplate = "QuotedDays", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        VolTenorCodeResponse[] GetVolTenorCode();

        [OperationContract]
        [WebGet(UriTemplate = "VolEditorDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        CommonDataValuesResponse[] GetCommonDataValues(string strDataType);

        [OperationContract]
        [WebGet(UriTemplate = "VolAuditTrail", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        LoginNamesResponse[] GetLogins();

        /// <summary>
        /// Bare style sends the double as a plain JSON number, not wrapped in an object named after
        /// the operation.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Interpolation", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double Interpolation(InterpolationRequest objInterpolation);

        [OperationContract]
        [WebGet(UriTemplate = "InterpolationNew", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        double Interpolation_New(Interpolation_NewReq objInterpoNew);

        [OperationContract]
        [WebGet(UriTemplate = "TenorDetails", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        TenorDetalsResponse[] GetTenorDetails(TenorDetailRequest ObjTenorReq);

        /// <summary>
        /// The bool comes back as a bare JSON true or false.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "FwdMM_Details", ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        bool Update_FwdMM_Details(FWDMMDetails_SaveRequest[] I_UdtFwdorMMRates_Details);
    }
}
