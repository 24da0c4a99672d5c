/*
 * Declares the WCF REST surface of the login wrapper: eight POST operations, each taking one JSON
 * body and returning JSON. Bare body style maps the request JSON straight onto the parameter type
 * and writes the result without a wrapper element. The DataContract shapes are therefore exactly
 * what clients send and receive, and clients call the UriTemplate paths, not the method names.
 */
using System;
using PelroRio.Services.LoginWrapperAPI.DataContract;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContracts.LSS;

namespace PelroRio.Services.LoginWrapperAPI.ServiceContract
{
    #region Login Interface
    [ServiceContract]
    public interface ILoginWrapper
    {

        //create login id
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/CreateLoginID",
        BodyStyle = WebMessageBodyStyle.Bare,
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        pelroRioCommonResponse
      
        CreateLoginID(Request request);

        //Authorise Login Id Service
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/AuthoriseLoginID",
        BodyStyle = WebMessageBodyStyle.Bare,
        RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        WAuthorisePelroRioUserResponse AuthoriseLoginID(AuthRequest request);

        /// <summary>
        /// With Bare style the parameter name never appears in the JSON, because the body is the
        /// LogonRequest object itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
                UriTemplate = "/UserLogin",
                BodyStyle = WebMessageBodyStyle.Bare,
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json)]
        WPelroRioLogonResponse UserLogin(LogonRequest pelroRioLogonRequest);

        [OperationContract]
        [WebInvoke(Method = "POST",
                UriTemplate = "/UserLogOut",
                BodyStyle = WebMessageBodyStyle.Bare,
                RequestFormat = WebMessageFormat.Json,
                ResponseFormat = WebMessageFormat.Json)]
        WPelroRioLogoutResponse UserLogOut(LogoutRequest pelroRioLogoutRequest);

       

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/VerifyUser",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        VerifyUserResponse VerifyUser(PelroRioVerifyUserRequest finiqverifyUserRequest);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/OverridePassword",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        PasswordOverrideResponse OverridePassword(PelroRioPasswordOverrideRequest pelroRioPasswordOverrideRequest);

        /// <summary>
        /// Reached at /GenerateOTP although the method is named SentOTP_For_TwoStep. The return
        /// type comes from PelroRio.DataContracts.LSS.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/GenerateOTP",
           BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        PelroRioTwoStepAuth SentOTP_For_TwoStep(WAuthorise_TwoStp OWAuthorise_TwoStp);

        /// <summary>
        /// Returns a bare String, which the JSON formatter writes as a quoted JSON string, not as
        /// an object.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/IsValidOTP",
           BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json)]
        String IsValidOTP(WAuthorise_TwoStp_Check oWAuthorise_TwoStp_Check);

    }
    #endregion
}
