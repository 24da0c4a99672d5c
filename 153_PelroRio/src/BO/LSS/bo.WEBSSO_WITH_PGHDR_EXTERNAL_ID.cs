/*
 * Authenticates a user whose external ID arrives from an external web single sign-on without a
 * password. Success depends only on whether the user maps to at least one PelroRio group. When
 * AuthoriseExternalUserGroupsInLSS is set, the external groups are first read through an LDAP
 * group query and then mapped. Otherwise the mapping is looked up by user ID alone. The outcome
 * goes into the response and into the inherited ExternalUserAuthenticated flag, and failures are
 * written to the login statistics log.
 */
using System;
using System.DirectoryServices;
using System.Collections.Generic;

using PelroRio.DataContracts.LSS;

using PelroRio.BO.LSSLIB;
using System.Linq;

namespace PelroRio.BO.LSS
{
    internal class WEBSSO_WITH_PGHDR_EXTERNAL_ID : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE
    {

        public WEBSSO_WITH_PGHDR_EXTERNAL_ID()
        {
        }

        protected internal override PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
        {
            PelroRioExternalCredentialsAuthenticationResponse response; PelroRioMappedLoginGroupInfo mappedUserGroups; string debugString;
            try
            {
                //------------------------------------------------------------------------------------
                //In WEBSSO_WITH_PGHDR_EXTERNAL_ID mode, the external system will pass a valid external 
                //user id and no password will be provided by the external system. So the password check
                //will be skipped
                //------------------------------------------------------------------------------------
                response = new PelroRioExternalCredentialsAuthenticationResponse();
                // The response starts as a failure and is changed to success only when a non-empty
                // group mapping is found, so any branch that does not set it reports failure.
                response.Authenticated = false;
                response.AuthenticationResponseMessage = "Authentication failed";
                response.MappedPelroRioUserGroups = null;
                //------------------------------------------------------------------------------------
                //Get external system mapped PelroRio Groups
                if (LSS_PARAM.Instance().AuthoriseExternalUserGroupsInLSS == true)
                {
                    ILDAPGroupQuery externalGroupsQuerier; List<string> externalGroups;
                    // The group query is built with the string "OUDLDAPQuery" and default
                    // LDAPQueryParams; Request.UserPassword is passed as given even though this
                    // mode supplies no password.
                    externalGroupsQuerier = new ExternalGroupQueryUsingServiceCredentials("OUDLDAPQuery");
                    externalGroups = externalGroupsQuerier.GetGroups(Request.UserID, Request.UserPassword, Request.LSSApplicationType.ToString(), new LDAPQueryParams());

                    mappedUserGroups = MappedPelroRioUserGroups(Request.UserID, externalGroups.ToArray());
                    // With group authorisation on, an empty mapping throws rather than returning a
                    // failed response. The catch block rethrows, so the caller receives the
                    // exception and the statistics log entry is not written.
                    if (mappedUserGroups == null || mappedUserGroups.PelroRioUserGroups == null || mappedUserGroups.PelroRioUserGroups.Count() <= 0)
                    {
                        throw new Exception("Login failed! No common groups found mapped for the user [" + Request.UserID + "] in the external and PelroRio systems.");
                    }
                }
                else
                {

                    //If external user affiliations info can be found in XML, then see if there is any any PelroRio group mapping available.
                    mappedUserGroups = MappedPelroRioUserGroups(Request.UserID);
                }

                //======================================================================================================================
                //Identify whether user authentication succeeded
                if (mappedUserGroups != null)
                {
                    // A non-null mapping with no groups leaves the default failure message in
                    // place and leaves ExternalUserAuthenticated unchanged.
                    if (mappedUserGroups.PelroRioUserGroups != null && mappedUserGroups.PelroRioUserGroups.Count() > 0)
                    {
                        response.Authenticated = true;
                        response.AuthenticationResponseMessage = "Authentication succeeded";
                        response.MappedPelroRioUserGroups = mappedUserGroups;
                        ExternalUserAuthenticated = true;
                    }
                }
                else
                {
                    // Only a null mapping gets this message and explicitly clears
                    // ExternalUserAuthenticated.
                    response.AuthenticationResponseMessage = "Authentication failed as it seems like external system user not found mapped in PelroRio system. Please re-check the credentials!";
                    ExternalUserAuthenticated = false;
                }
                //======================================================================================================================
                if (response.Authenticated == false)
                {
                    debugString = string.Empty;
                    debugString = "Authentication failed for user, [" + Request.UserID + "] provided by external system, in " + Request.LSSApplicationType.ToString();
                    // The message is framed by 50-dash lines, and the true argument is passed
                    // through to WriteLoginStatistics unchanged.
                    modLSSCommon.WriteLoginStatistics(new string('-', 50) + "\r\n" + debugString + new string('-', 50), true);
                }
                return response;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Returns false, so this mode reports that it does not take part in password management;
        /// no password is supplied here.
        /// </summary>
        protected override bool HandlePasswordManagement
        {
            get
            {
                return false;
            }
        }

    }
}
