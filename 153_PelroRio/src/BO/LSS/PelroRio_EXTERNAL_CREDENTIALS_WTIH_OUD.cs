/*
 * Authenticates a user against an LDAP directory by binding with the user's own ID and password,
 * then works out which PelroRio user groups the login maps to. AuthenticateExternalCredentials
 * tracks repeated attempts per user name in base-class fields and opens a connection through
 * GetLDAPConnection. It binds, and treats a bind that ends after the configured deadline as a
 * failure. ServerCallBack is registered on the connection as its server-certificate check.
 * Failures from the directory, a timeout, a missing password or an empty group mapping are caught,
 * recorded and returned as an unauthenticated response rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelroRio.SVCLib.Core.LSS;
using System.Net;
using System.DirectoryServices.Protocols;
using System.Net.Cache;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSS
{
    internal class PelroRio_EXTERNAL_CREDENTIALS_WTIH_OUD : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE
    {
        /*----------------
         * Parameters from PelroRio to set query parameters
         * --------------*/
        private LDAPQueryParams _LDAPParams;
        /// <summary>
        /// Holds the server, port, SSL flag, timeouts, auth type and the bind-name builder that
        /// GetLDAPConnection and the authentication logging read; one instance is created per
        /// handler in the constructor.
        /// </summary>
        private LDAPQueryParams LDAPParams
        {
            get { return _LDAPParams; }
            set { _LDAPParams = value; }
        }

        internal PelroRio_EXTERNAL_CREDENTIALS_WTIH_OUD()
        {
            LDAPParams = new LDAPQueryParams();
        }

        /// <summary>
        /// Only builds the connection and does not bind; the caller owns the returned
        /// LdapConnection and must dispose it, as AuthenticateExternalCredentials does with using.
        /// SecurityText is the password placed in the credential.
        /// </summary>
        LdapConnection GetLDAPConnection(string UserID, string SecurityText, string LSSApplicationType)
        {
            LdapConnection functionReturnValue = default(LdapConnection);

            LdapConnection Connection = null;
            LdapDirectoryIdentifier Identifier = null;

            try
            {
                /*------------------
                 * LDAP connection
                 * ------------------*/

                //' Set up the instance of the LdapDirectoryIdentifier to the specific server and portno
                Identifier = new LdapDirectoryIdentifier(LDAPParams.ServerName, LDAPParams.PortNo);
                modLSSCommon.WriteDebugLog("LdapDirectoryIdentifier object created.", UserID, LSSApplicationType);

                //    'Set up the ldapconnection
                Connection = new LdapConnection(Identifier);
                modLSSCommon.WriteDebugLog("LdapConnection object created.", UserID, LSSApplicationType);

                Connection.SessionOptions.SecureSocketLayer = LDAPParams.EnableSSL;

                // The library calls this when the server presents a certificate; a false result
                // rejects the connection.
                Connection.SessionOptions.VerifyServerCertificate = new VerifyServerCertificateCallback(ServerCallBack);
                // Whole seconds from config, so 30 gives a 30-second TimeSpan; this is separate
                // from AuthTimeoutInSeconds, which checks total elapsed time after the bind.
                Connection.Timeout = new TimeSpan(0, 0, LDAPParams.LDAPConnectionTimeoutInSeconds);
                // The bind name is the string LDAPParams builds from the user ID, not the raw ID;
                // the password is passed unchanged.
                Connection.Credential = new NetworkCredential(LDAPParams.GetTemplateDecoratedWithUserID(UserID), SecurityText);
                Connection.AuthType = LDAPParams.AuthType;
                functionReturnValue = Connection;
            }
            catch (Exception)
            {
                throw;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Starts from a failed response and sets Authenticated to true only after a bind that
        /// finishes in time and, when group authorisation is on, a non-empty group mapping.
        /// </summary>
        protected internal override PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
        {
            PelroRioExternalCredentialsAuthenticationResponse Response = null;

            try
            {
                // Compares case-insensitively with the last name this instance saw, so "Bob" then
                // "bob" counts 1 then 2. A different name resets the count to 1, and a success at
                // the end resets it to 0.
                if (string.Compare(PreviousUserNameForExternalSystem, Request.UserID, true) == 0)
                {
                    LoginAttemptCountMadeToExternalSystem += 1;
                }
                else
                {
                    LoginAttemptCountMadeToExternalSystem = 1;
                    PreviousUserNameForExternalSystem = Request.UserID;
                }

                Response = new PelroRioExternalCredentialsAuthenticationResponse
                {
                    Authenticated = false,
                    AuthenticationResponseMessage = "Authentication failed",
                    MappedPelroRioUserGroups = null,
                };

                modLSSCommon.WriteDebugLog("***Begin authentication of user = " + Request.UserDomainName + "\\" + Request.UserID, Request.UserID, Request.LSSApplicationType.ToString());
                modLSSCommon.WriteDebugLog("     Permitted duration in sec. = " + Conversions.ToString(LDAPParams.AuthTimeoutInSeconds), Request.UserID, Request.LSSApplicationType.ToString());
                modLSSCommon.WriteDebugLog("               Server, Port No. = " + LDAPParams.ServerName + "," + Conversions.ToString(LDAPParams.PortNo), Request.UserID, Request.LSSApplicationType.ToString());
                modLSSCommon.WriteDebugLog("              SecureSocketLayer = " + Conversions.ToString(LDAPParams.EnableSSL), Request.UserID, Request.LSSApplicationType.ToString());
                modLSSCommon.WriteDebugLog("                       AuthType = " + LDAPParams.AuthType.ToString(), Request.UserID, Request.LSSApplicationType.ToString());

                DateTime AtPoint1, AtPoint2;

                // The deadline is taken before the password check and connection setup, so their
                // time counts too: a 10-second timeout starting at 12:00:00 gives a deadline of
                // 12:00:10.
                AtPoint1 = DateTime.Now.AddSeconds(LDAPParams.AuthTimeoutInSeconds);

                // A null or empty password stops here. The generic catch below turns it into a
                // recorded failure without contacting the server.
                if (string.IsNullOrEmpty(Request.UserPassword))
                {
                    throw new Exception("Login failed! Password not provided for the user [" + Request.UserID + "].");
                }

                using (LdapConnection LConnection = GetLDAPConnection(Request.UserID, Request.UserPassword, Request.LSSApplicationType.ToString()))
                {
                    modLSSCommon.WriteDebugLog("Before LdapConnection->Bind() call.", Request.UserID, Request.LSSApplicationType.ToString());
                    // The bind is the actual credential check; a rejected password or an
                    // unreachable server raises LdapException, which the first catch handles.
                    LConnection.Bind(); // thorws LDapException in case of any error.
                    modLSSCommon.WriteDebugLog("After LdapConnection->Bind() call.", Request.UserID, Request.LSSApplicationType.ToString());
                }

                AtPoint2 = DateTime.Now;

                // Even a successful bind fails if it ends at or after the deadline. With a
                // 12:00:10 deadline, a bind ending at 12:00:12 is rejected and logged as taking 12
                // seconds, because the log subtracts the timeout from AtPoint1 to recover the
                // start time.
                if (DateTime.Compare(AtPoint2, AtPoint1) >= 0)
                {
                    modLSSCommon.WriteDebugLog("Permitted duration in seconds for serving the authentication request = [" + Conversions.ToString(LDAPParams.AuthTimeoutInSeconds) + "]. For user [" + Request.UserID + "], the time taken for LDAP authentication in seconds = " + Conversions.ToString(DateAndTime.DateDiff(DateInterval.Second, AtPoint1.AddSeconds(-1 * LDAPParams.AuthTimeoutInSeconds), AtPoint2, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)), Request.UserID, Request.LSSApplicationType.ToString());
                    modLSSCommon.WriteErrorLog("TIMEOUT - Authentication process violated permitted duration!. Authentication failed!", Request.UserID, Request.LSSApplicationType.ToString());
                    // Authentication took more time than expected
                    Response.AuthenticationResponseMessage = "Authentication process timed out!. Authentication failed!";
                    RecordExternalSystemLoginResponse(Request, false, Response.AuthenticationResponseMessage);
                }
                else
                {
                    modLSSCommon.WriteDebugLog("User [" + Request.UserID + "] authenticated by external system!", Request.UserID, Request.LSSApplicationType.ToString());
                    // When this setting is on, directory groups are fetched with the user's own
                    // credentials and passed to MappedPelroRioUserGroups; otherwise groups are
                    // mapped from the user ID alone.
                    if (LSS_PARAM.Instance().AuthoriseExternalUserGroupsInLSS)
                    {                        

                        // Get user groups/roles
                        ExternalGroupQueryUsingServiceCredentials QueryUsingServiceCredentials = new ExternalGroupQueryUsingServiceCredentials("OUDLDAPQuery");

                        List<string> Groups = QueryUsingServiceCredentials.GetGroups(Request.UserID, Request.UserPassword, Request.LSSApplicationType.ToString(), LDAPParams);

                        Response.MappedPelroRioUserGroups = MappedPelroRioUserGroups(Request.UserID, Groups.ToArray());

                        // A null result, a null list and zero entries all count as no mapping and
                        // fail the login through the generic catch.
                        if (Response.MappedPelroRioUserGroups == null || Response.MappedPelroRioUserGroups.PelroRioUserGroups == null || Response.MappedPelroRioUserGroups.PelroRioUserGroups.Count() <= 0)
                        {
                            throw new Exception("Login failed! No common groups found mapped for the user [" + Request.UserID + "] in the external and PelroRio systems.");
                        }
                    }
                    else
                    {
                        Response.MappedPelroRioUserGroups = MappedPelroRioUserGroups(Request.UserID);
                    }
                    // Success sets the shared ExternalUserAuthenticated flag and clears the
                    // attempt counter, so the next try by the same name counts as 1.
                    Response.Authenticated = true;
                    Response.AuthenticationResponseMessage = "Login succeeded!";
                    ExternalUserAuthenticated = true;
                    RecordExternalSystemLoginResponse(Request, true, string.Empty);
                    LoginAttemptCountMadeToExternalSystem = 0;
                }
            }
            catch (LdapException ldapException)
            {
                // Directory errors put the server's error code, server message and exception
                // message into the response text and the recorded login response.
                Response.Authenticated = false;
                Response.AuthenticationResponseMessage = "Error Code: " + Conversions.ToString(ldapException.ErrorCode) + ",\r\nServer Error Message = " + ldapException.ServerErrorMessage + ",\r\nException Message = " + ldapException.Message;
                RecordExternalSystemLoginResponse(Request, false, Response.AuthenticationResponseMessage);
                modLSSCommon.WriteErrorLog("LdapException occurred while authenticating external credentials - " + Response.AuthenticationResponseMessage + "\r\nStack trace = " + ldapException.StackTrace, Request.UserID, Request.LSSApplicationType.ToString());
            }
            catch (Exception exception)
            {
                // Other exceptions get a generic response message. The base exception's message
                // goes only to the recorded login response, and the full exception goes to the
                // error log.
                Response.Authenticated = false;
                Response.AuthenticationResponseMessage = "Error occurred while authenticating credentials!";
                RecordExternalSystemLoginResponse(Request, false, Response.AuthenticationResponseMessage + " " + exception.GetBaseException().Message);
                modLSSCommon.WriteErrorLog("Exception occurred while authenticating external credentials - " + exception.ToString(), Request.UserID, Request.LSSApplicationType.ToString());
            }
            return Response;
        }

        /// <summary>
        /// Returns false, unlike PelroRio_AUTH_DEFAULT, which returns true.
        /// </summary>
        protected override bool HandlePasswordManagement
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Rejects a missing certificate. Otherwise the certificate must build an X509 chain under
        /// the default chain policy and also pass CertificateMatchesServer for this connection.
        /// </summary>
        private bool ServerCallBack(LdapConnection connection, X509Certificate certificate)
        {
            if (certificate == null)
            {
                return false;
            }

            using (X509Chain chain = new X509Chain())
            {
                // X509Chain.Build takes an X509Certificate2, so the callback's base
                // X509Certificate is wrapped first.
                X509Certificate2 serverCertificate = new X509Certificate2(certificate);
                // && short-circuits, so the server-match check runs only when the chain builds.
                return chain.Build(serverCertificate) && ExternalGroupQueryUsingServiceCredentials.CertificateMatchesServer(connection, serverCertificate);
            }
        }
    }
}
