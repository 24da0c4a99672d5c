/*
 * Declares the WCF contract of the service, implemented by ClientAlertEngagement: five operations,
 * each a JSON POST whose URI path equals the method name.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.ClientAlertEngagement.V47
{
    [ServiceContract]
    public interface IClientAlertEngagement
    {
        /// <summary>
        /// A bare body style means the request JSON is the request object itself, not wrapped in a
        /// property named after the parameter. The response is the array itself.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   UriTemplate = "Get_ClientAlertEngagementDetails",
                   RequestFormat = WebMessageFormat.Json,
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        DC_ClientAlertEngagement[] Get_ClientAlertEngagementDetails(DC_Get_ClientAlertEngagementReq Get_ClientAlertEngagementReq);

        /// <summary>
        /// Returns a bare JSON true or false; false also stands for any error the service logged.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   UriTemplate = "Insert_ClientAlertEngagementDetails",
                   RequestFormat = WebMessageFormat.Json,
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        bool Insert_ClientAlertEngagementDetails(DC_ClientAlertEngagement arrClientAlertEngagement);



        /// <summary>
        /// After a logged failure the service returns null instead of an array, so clients must
        /// handle a null response as well as an empty one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
                   UriTemplate = "Get_RM_ReminderNotesDetails",
                   RequestFormat = WebMessageFormat.Json,
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        DC_RM_ReminderNotes[] Get_RM_ReminderNotesDetails(DC_Get_RM_ReminderNotesReq arrGet_RM_ReminderNotesReq);

        [OperationContract]
        [WebInvoke(Method = "POST",
                   UriTemplate = "Insert_RM_ReminderNotesDetails",
                   RequestFormat = WebMessageFormat.Json,
                   BodyStyle = WebMessageBodyStyle.Bare,
                   ResponseFormat = WebMessageFormat.Json)]
        bool Insert_RM_ReminderNotesDetails(DC_RM_ReminderNotes arrRM_ReminderNotes);

        /// <summary>
        /// With a bare body the request is a single JSON string such as "42", which the
        /// implementation parses as a long before deleting.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
           UriTemplate = "Delete_RM_ReminderNotesDetails",
           RequestFormat = WebMessageFormat.Json,
           BodyStyle = WebMessageBodyStyle.Bare,
           ResponseFormat = WebMessageFormat.Json)]
        bool Delete_RM_ReminderNotesDetails(string RMR_ID);
    }

}
