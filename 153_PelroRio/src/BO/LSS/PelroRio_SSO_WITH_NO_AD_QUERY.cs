/*
 * Treats a user as authenticated when the Login table holds an active row whose External_Id and AD
 * domain match the request's user ID and domain name. No directory is queried, and only those two
 * request values decide the outcome. MappedInPelroRio runs the lookup, and
 * AuthenticateExternalCredentials turns its result into a response, fetching mapped PelroRio
 * groups through the base class on success. Database errors are rethrown to the caller rather than
 * turned into a failed response.
 */
using System;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.DirectoryServices.Protocols;
using System.Net.Cache;
using System.Security.Cryptography.X509Certificates;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Enums.Com;
using PelroRio.DataContracts.Enums.LSS;

namespace PelroRio.BO.LSS
{
    internal class PELRORIO_SSO_WITH_NO_AD_QUERY : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE
    {
        /// <summary>
        /// Returns true when at least one row matches, so several matching rows give the same
        /// result. Rows whose L_STATUS is outside the listed values, or whose Active is not 1, are
        /// excluded.
        /// </summary>
        bool MappedInPelroRio(string WindowsAuthenticatedUser, string DomainName)
        {
            string SQLQuery;
            IFINIQDBAccess oFACC;
            IDbDataParameter[] InParams = new IDbDataParameter[3];
            try
            {
                PelroRio.BO.LSS.XSD.dsLoginMap LoginDS = new PelroRio.BO.LSS.XSD.dsLoginMap();

                // 25-Jul-13: Data issue faced while using SP for getting R_Id and custom attributes here. Hence reverting to SQL only.

                SQLQuery = "SELECT L_Id as LoginID, U_Id as GroupID FROM [Login] WITH(NOLOCK) WHERE External_Id = @ExternalID AND L_Login_ADDomain = @ADDomain AND L_STATUS IN ('E','N') AND Active = 1";
                oFACC = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                InParams[0] = oFACC.GetINParameter("ExternalID", WindowsAuthenticatedUser, DbType.String); // CAP-267
                InParams[1] = oFACC.GetINParameter("@ADDomain", DomainName, DbType.String); // CAP-267

                // Fills the PelroRioLoginExternalIDMap table of the typed dataset; only its row
                // count is used, not the returned LoginID or GroupID columns.
                oFACC.FillDataSet(LoginDS, SQLQuery, InParams, "PelroRioLoginExternalIDMap");
                if (!Microsoft.VisualBasic.Information.IsNothing(LoginDS) && !Microsoft.VisualBasic.Information.IsNothing(LoginDS.PelroRioLoginExternalIDMap) && LoginDS.PelroRioLoginExternalIDMap.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                InParams = null;
            }
        }

        protected internal override PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
        {
            PelroRioExternalCredentialsAuthenticationResponse Response = null;

            try
            {
                // Clears the shared flag first, so a success from an earlier call on this instance
                // does not carry into a failure.
                ExternalUserAuthenticated = false;
                // The group info starts as an empty object rather than null, so a failed response
                // still carries a non-null MappedPelroRioUserGroups.
                Response = new PelroRioExternalCredentialsAuthenticationResponse
                {
                    Authenticated = false,
                    AuthenticationResponseMessage = string.Empty,
                    MappedPelroRioUserGroups = new PelroRioMappedLoginGroupInfo(),
                };

                if (MappedInPelroRio(Request.UserID, Request.UserDomainName))
                {
                    Response.MappedPelroRioUserGroups = MappedPelroRioUserGroups(Request.UserID);
                    Response.Authenticated = true;
                    ExternalUserAuthenticated = true;
                }
                else
                {
                    Response.Authenticated = false;
                    Response.AuthenticationResponseMessage = "Authentication failed for user " + Request.UserDomainName + "\\" + Request.UserID;

                    // When the generic-message setting is on and its text is non-empty, that text
                    // replaces the message naming the domain and user; & evaluates both sides.
                    if (LSS_PARAM.Instance().LSS_Use_Generic_Password_Message & !string.IsNullOrEmpty(LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE))
                    {
                        Response.AuthenticationResponseMessage = LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return Response;
        }

        protected override bool HandlePasswordManagement
        {
            get
            {
                return false;
            }
        }
    }
}
