/*
 * WCF contract for password handling. Override and change both answer with the same
 * change-response type. A separate call validates a candidate password, and two calls check
 * override authority for a session role and validate the override action's credentials.
 */
using System.ServiceModel;
using PelroRio.DataContracts.LSS;


namespace PelroRio.Services.LSS
{
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/09/SEP/2015/ILSSPasswordManagementService")]
    public interface ILSSPasswordManagementService
    {
        [OperationContract]
        PelroRioUserSecurityTextChangeResponse OverridePassword(PelroRioUserSecurityTextOverrideRequest PasswordOverrideRequest);

        [OperationContract]
        PelroRioUserSecurityTextChangeResponse ChangePassword(PelroRioUserSecurityTextChangeRequest PasswordChangeRequest);

        [OperationContract]
        PelroRioUserSecurityTextValidationResponse IsValidPassword(PelroRioUserSecurityTextValidationRequest Request);

        /// <summary>
        /// Takes only the role string, so the answer cannot depend on which user holds that role.
        /// </summary>
        [OperationContract]
        bool HasPasswordOverrideAuthority(string SessionUserRole);

        [OperationContract]
        PelroRioValidateOverrideCredentialsResponse ValidateOverrideActionCredentials(PelroRioValidateOverrideCredentialsRequest Request);
    }   
}
