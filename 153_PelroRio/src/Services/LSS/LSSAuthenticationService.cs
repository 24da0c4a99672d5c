/*
 * Runs logon, logout and external-credential checks by handing each call to an authenticator
 * object picked from a configured method string for the client application type. Authenticator
 * keeps that object and its client type in fields that persist across calls in one session, and
 * rebuilds the object only when the type changes. Logon runs in a transaction that commits unless
 * the response reports an exception status. Logout uses whatever type the last logon or
 * external-credentials call cached. Any failure that is not already a PelroRioServiceException is
 * wrapped in one that logs to disk.
 */
using System;
using System.ServiceModel;
using PelroRio.BO.LSS;
using PelroRio.DataContracts.LSS;
using PelroRio.BO.LSSLIB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.DataContracts.Enums.Com;
using System.Transactions;
using Microsoft.VisualBasic;
namespace PelroRio.Services.LSS
{

    /// <summary>
    /// PerSession keeps one instance per client session, so the cached authenticator and client
    /// type survive between that client's calls, which logout relies on.
    /// </summary>
    [ServiceBehaviorAttribute(InstanceContextMode = InstanceContextMode.PerSession)]
    public class LSSAuthenticationService : ILSSAuthenticationService
    {
        #region " Private Members "

        private PelroRio_AUTH_BASE oAuthenticator;
        /// <summary>
        /// Holds the enum default until the first Authenticator call, so a logout before any logon
        /// passes that default type.
        /// </summary>
        private PelroRioApplicationType ClientApplicationType;

        #endregion

        #region " Constructor-Destructor "

        public LSSAuthenticationService()
        {
        }

        #endregion

        #region " Private Methods "

        /// <summary>
        /// Returns the cached authenticator, building a new one when none exists or the requested
        /// type differs. For example, calls with type A, then B, then A build three objects,
        /// because only the latest type is remembered.
        /// </summary>
        private IFinIQIDManagement Authenticator(PelroRioApplicationType ClientType)
        {
            if (Information.IsNothing(oAuthenticator) || ClientApplicationType != ClientType)
            {
                ClientApplicationType = ClientType;
                // A null method string is turned into an empty one, which falls through to the
                // default case.
                string AuthMethod = LSS_PARAM.Instance().get_FinIQLSSAuthenticationMethod(ClientType);
                switch (AuthMethod ?? "")
                {
                    case "PELRORIO":
                        {
                            oAuthenticator = new PelroRio_AUTH_DEFAULT();
                            break;
                        }

                    case "SSO_WINPRINCIPAL_WITH_AD":
                        {
                            oAuthenticator = new PelroRio_SSO_WINPRINCIPAL_WITH_AD();
                            break;
                        }

                    case "EXTERNAL_CREDENTIALS_WITH_AD":
                        {
                            oAuthenticator = new PelroRio_EXTERNAL_CREDENTIALS_WITH_AD();
                            break;
                        }

                    case "EXTERNAL_SYSTEM_QUERYSTRING_1":
                        {
                            oAuthenticator = new PelroRio_EXTERNAL_QUERYSTRING_HANDLER();
                            break;
                        }

                    // Both configured names map to the same handler class.
                    case "WEBSSO_WITH_PGHDR_EXTERNAL_ID":
                    case "WEBSSO_VIA_SAMLV2_ASSERTION":
                        {
                            oAuthenticator = new WEBSSO_WITH_PGHDR_EXTERNAL_ID();
                            break;
                        }
                    // Both spellings of the name are accepted, so either configured value selects
                    // this handler.
                    case "EXTERNAL_CREDENTIALS_WTIH_OVD":
                    case "EXTERNAL_CREDENTIALS_WITH_OVD":
                        {
                            oAuthenticator = new PelroRio_EXTERNAL_CREDENTIALS_WTIH_OVD();
                            break;
                        }

                    case "EXTERNAL_CREDENTIALS_WITH_OUD":
                        {
                            oAuthenticator = new PelroRio_EXTERNAL_CREDENTIALS_WTIH_OUD();
                            break;
                        }

                    case "SSO_WINPRINCIPAL_WITH_NO_AD_QUERY":
                        {
                            oAuthenticator = new PELRORIO_SSO_WITH_NO_AD_QUERY();
                            break;
                        }

                    case "SSO_BY_SERVICEID":
                        {
                            oAuthenticator = new PELRORIO_LSS_SSO_BY_SERVICEID();
                            break;
                        }

                    case "SYSTEM_EID_LDAP":
                        {
                            oAuthenticator = new PelroRio_LSS_SYSTEM_EID_LDAP();
                            break;
                        }

                    // Any unknown or empty method gets the same handler as "PELRORIO".
                    default:
                        {
                            oAuthenticator = new PelroRio_AUTH_DEFAULT();
                            break;
                        }
                }
            }

            return oAuthenticator;
        }

        #endregion

        #region " Service Methods "

        public PelroRioLogonResponse LogonPelroRio(PelroRioLogonRequest Request)
        {
            try
            {
                // Required joins an ambient transaction if there is one or starts a new one, and
                // disposing without Complete rolls it back.
                using (var oTransaction = new TransactionScope(TransactionScopeOption.Required))
                {
                    try
                    {
                        var Response = Authenticator(Request.LSSApplicationType).PerformAuthentication(Request);
                        // Only the ExceptionOccurred status skips Complete, so every other status
                        // commits whatever the authenticator wrote.
                        if (Response.Status != PelroRioAuthenticationStatus.ExceptionOccurred)
                            oTransaction.Complete();
                        return Response;
                    }

                    catch (Exception ex)
                    {
                        throw;
                    }
                }
            }
            catch (PelroRioServiceException ex)
            {
                // Rethrown unchanged so an already wrapped service exception is not wrapped again.
                throw;
            }
            catch (Exception ex)
            {
                // Other exceptions, including the one raised when Request is null and its type is
                // read, are wrapped with disk logging.
                if (!Information.IsNothing(Request))
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public PelroRioLogoutResponse LogoutPelroRio(PelroRioLogoutRequest Request)
        {
            try
            {
                // Uses the client type cached by an earlier call, because the logout request's
                // type is not read here.
                return Authenticator(ClientApplicationType).PerformLogout(Request);
            }

            catch (Exception ex)
            {
                if (!Information.IsNothing(Request))
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        public PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
        {
            try
            {
                // The cast throws when the configured authenticator does not implement
                // IPelroRioExternalAuthentication, and the catch below wraps that exception.
                return ((IPelroRioExternalAuthentication)Authenticator(Request.LSSApplicationType)).AuthenticateExternalCredentials(Request);
            }

            catch (Exception ex)
            {
                if (!Information.IsNothing(Request))
                    throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }

        #endregion
    }
}
