/*
 * Declares the WCF web contract for the alert-mail and password endpoints. The host routes each
 * HTTP call to the matching operation by its method and UriTemplate.
 */
namespace PelroRio.Services.MDI_EmailAlerts {
    using System;
    using System.Linq;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Web;
    using System.Data.OleDb;
    using System.Data.SqlClient;
    using System.Net.Mail;
    using System.ServiceModel;
    using System.Security.Cryptography;
    using PelroRio.Services.MDI_EmailAlerts.V47.ConfigurationService;
    using PelroRio.Services.MDI_EmailAlerts.V47.LSSLibrary;

    [ServiceContract]
    public interface IMDI_EmailAlerts {
        /// <summary>
        /// Because the body style is WrappedRequest, the POST body is one JSON object. Its members
        /// from, to and recipients are bound to the parameters by name.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        UriTemplate = "/SummaryReportMail")] bool SummaryReportMail(string from, string to, string recipients);

        /// <summary>
        /// GET operations with no parameters have no request body, so RequestFormat and BodyStyle
        /// have nothing to bind; only the bool result is returned.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        UriTemplate = "/DeadlockAlert")] bool DeadlockAlert();


        [OperationContract]
        [WebInvoke(Method = "GET",
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        UriTemplate = "/BottleneckAlert")] bool BottleneckAlert();

        [OperationContract]
        [WebInvoke(Method = "GET",
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        UriTemplate = "/MailWithoutCredential")] bool MailWithoutCredential();

        [OperationContract]
        [WebInvoke(Method = "GET",
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        UriTemplate = "/CPUUtilizationGranularity")] bool CPUUtilizationGranularity();

        /// <summary>
        /// The JSON body needs userName and password members. A member that is left out binds its
        /// parameter to its default value.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        UriTemplate = "/PasswordEncryption")] string PasswordEncryption(string userName, string password);

        /// <summary>
        /// The body wraps a single member, encryptedPassword, and the string result is sent back as
        /// the response.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
        RequestFormat = WebMessageFormat.Json,
        BodyStyle = WebMessageBodyStyle.WrappedRequest,
        UriTemplate = "/PasswordDecryption")] string PasswordDecryption(string encryptedPassword);

        
    }
  
}
