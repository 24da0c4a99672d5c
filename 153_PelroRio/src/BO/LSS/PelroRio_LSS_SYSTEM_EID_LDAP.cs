/*
 * Authenticates a PelroRio login ID by finding its mapped external ID and binding to LDAP with
 * that ID and the user's own password, trying each generated URL in turn. Consecutive attempts for
 * the same user name are counted in base-class fields. When BankName is AMB, attempts are also
 * registered with LoginAttemptCounter and lockout is enforced once that count exceeds
 * Login_Attempts. Every failure path, including lockout and exceptions, returns a response with
 * Authenticated false instead of throwing. Exceptions are recorded through
 * RecordExternalSystemLoginResponse and the error log.
 */
using PelroRio.DataContracts.LSS;
using PelroRio.BO.LSSLIB;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Text;
namespace PelroRio.BO.LSS
{
	internal sealed class PelroRio_LSS_SYSTEM_EID_LDAP : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public PelroRio_LSS_SYSTEM_EID_LDAP()
		{
		}
		/// <summary>
		/// Strictly greater than: with Login_Attempts 3, a count of 3 still passes and a count of 4
		/// is locked.
		/// </summary>
		protected override bool IsLoginAttemptsOver()
		{
			return LoginAttemptCounter.Instance().LoginAttemptCount > LSS_PARAM.Instance().Login_Attempts;
		}
		protected internal override PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
		{
			PelroRioExternalCredentialsAuthenticationResponse oAuthenticate = null;
			LDAPSAuthentication oADAuthentication = null;

			try
			{
				// Groups stay null unless a bind succeeds, so callers get null groups on every
				// failure.
				oAuthenticate = new PelroRioExternalCredentialsAuthenticationResponse() { Authenticated = false, AuthenticationResponseMessage = "Authentication failed", MappedPelroRioUserGroups = null };
				if (string.CompareOrdinal(LSS_PARAM.Instance().BankName.ToUpper(), "AMB") == 0)
				{
					// Registered before any validation, so calls that fail early still count as
					// attempts.
					LoginAttemptCounter.Instance().RegisterAttempt(Request.UserID);
				}

				// The comparison ignores case: requests for "abc", "ABC", then "xyz" set the count
				// to 1, 2, then 1.
				if (string.Compare(PreviousUserNameForExternalSystem, Request.UserID, true) == 0)
				{
					LoginAttemptCountMadeToExternalSystem = checked(LoginAttemptCountMadeToExternalSystem + 1);
				}
				else
				{
					LoginAttemptCountMadeToExternalSystem = 1;
					PreviousUserNameForExternalSystem = Request.UserID;
				}

				{
					var loginInfo = new PELRORIO_Login_Info(Request.UserID, "E");         // Common to all external mapping validations
					// The loaded login ID must match the request exactly, case included; otherwise
					// the credentials are rejected before LDAP is contacted.
					if (string.Compare(loginInfo.p_L_Id, Request.UserID, false) != 0)
					{
						oAuthenticate.AuthenticationResponseMessage = "Authentication failed! Invalid credentials";
						return oAuthenticate;
					}

					if (string.IsNullOrEmpty(loginInfo.p_ExternalID))
					{
						oAuthenticate.AuthenticationResponseMessage = "Authentication failed! External id is not mapped in PelroRio system!.";
						return oAuthenticate;
					}

					LDAPURLGenerator objLDAPURLGenerator = new LDAPURLGenerator();
					string[] LDAPURL = objLDAPURLGenerator.LDAPURL(Request.UserDomainName, Request.UserID, LDAPURLGenerator.UserType.PelroRioLoginID, Request.LSSApplicationType);

					// LDAP Authenticate
					modLSSCommon.WriteLoginStatistics("LDAPURL is " + string.Join(" ; ", LDAPURL), Request.UserID, true);
					if (LDAPURL is null || LDAPURL.Length <= 0)
					{
						oAuthenticate.AuthenticationResponseMessage = "Authentication failed! LDAP URL(s) not found/configured!";
						return oAuthenticate;
					}
					else
					{
						// Checked before any bind. The throw lands in the catch below, which
						// replaces the message with the generic error text. The lockout text
						// therefore reaches only the login statistics and, as the base exception
						// message, the recorded response.
						if (string.CompareOrdinal(LSS_PARAM.Instance().BankName.Trim().ToUpper(), "AMB") == 0 && IsLoginAttemptsOver())
						{
							modLSSCommon.WriteLoginStatistics("User ID is temporarily locked. Please close the window and try it again later", true);
							oAuthenticate.AuthenticationResponseMessage = "User ID is temporarily locked. Please close the window and try it again later";
							throw new Exception(oAuthenticate.AuthenticationResponseMessage);
						}

						string useDomainNameFor = LSS_PARAM.Instance().UseDomainNameForLDAPAuthenticationFrom;
						int iLdapUrlIndex = 0;
						StringBuilder oLoginCommentsForExternalID = new StringBuilder();
						foreach (var sLDAPURLInArray in LDAPURL)
						{
							iLdapUrlIndex = checked(iLdapUrlIndex + 1);
							_ = oLoginCommentsForExternalID.Append(iLdapUrlIndex).Append(") ").Append(sLDAPURLInArray).AppendLine();
							if (oADAuthentication is object)
							{
								oADAuthentication.Dispose();
							}

							oADAuthentication = CreateLDAPAuthenticator(sLDAPURLInArray, Request.UserDomainName, useDomainNameFor);
							// Binds as the mapped external ID using the password the user typed.
							if (oADAuthentication.IsValidADLogin(loginInfo.p_ExternalID, Request.UserPassword))
							{
								oAuthenticate.Authenticated = true;
								oAuthenticate.AuthenticationResponseMessage = "Authentication succeeded";
								// Groups are keyed by the decorated external ID, not by the
								// PelroRio login ID.
								oAuthenticate.MappedPelroRioUserGroups = MappedPelroRioUserGroups(GetDecoratedExternalID(Request.UserDomainName, loginInfo.p_ExternalID));
								ExternalUserAuthenticated = true;
								if (string.CompareOrdinal(LSS_PARAM.Instance().BankName.ToUpper(), "AMB") == 0)
								{
									LoginAttemptCounter.Instance().RegisterAttempt(string.Empty);
								}

								break;
							}
							else
							{
								// User should not be able to retry failed login four times
								// it should be three
								if (string.CompareOrdinal(LSS_PARAM.Instance().BankName.Trim().ToUpper(), "AMB") == 0)
								{
									// A rejected URL can end the loop with a lockout instead of
									// moving on to the remaining URLs.
									if (IsLoginAttemptsOver())
									{
										modLSSCommon.WriteLoginStatistics("User ID is temporarily locked. Please close the window and try it again later", true);
										oAuthenticate.AuthenticationResponseMessage = "User ID is temporarily locked. Please close the window and try it again later";
										throw new Exception(oAuthenticate.AuthenticationResponseMessage);
									}
								}

								modLSSCommon.WriteLoginStatistics("LDAP authentication failed (" + sLDAPURLInArray + "), for user " + loginInfo.p_ExternalID + " on " + Core_Date.PelroRioCurrentDateTime() + ". Invalid domain/ Invalid login credentials!", true);
								continue;
							}
						}

						// Reached only when every URL rejected the login. It records the failed
						// response and logs the numbered URL list between dash lines.
						if (!oAuthenticate.Authenticated)
						{
							string sLoginComments = string.Empty;
							sLoginComments = "Authentication failed for " + Request.UserID + " from " + Request.LSSApplicationType.ToString() + " using LDAP URL(s) - " + Constants.vbCrLf + oLoginCommentsForExternalID.ToString();

							oAuthenticate.AuthenticationResponseMessage = "External system failed to authenticate the user. Please re-check the credentials!";
							RecordExternalSystemLoginResponse(Request, false, oAuthenticate.AuthenticationResponseMessage);
							modLSSCommon.WriteLoginStatistics(new string('-', 50) + Constants.vbCrLf + sLoginComments + new string('-', 50), true);
						}
					}
				}
			}
			catch (Exception e)
			{
				// The exception is swallowed. The response is forced to failed, the base exception
				// message is appended to the recorded response, and the full exception text goes
				// to the error log with the user and application type.
				ProjectData.SetProjectError(e);
				{
					oAuthenticate.Authenticated = false;
					oAuthenticate.AuthenticationResponseMessage = "Error occurred while authenticating credentials!";
					RecordExternalSystemLoginResponse(Request, false, oAuthenticate.AuthenticationResponseMessage + " " + e.GetBaseException().Message);
					modLSSCommon.WriteErrorLog("Exception occurred while authenticating external credentials - " + e.ToString(), Request.UserID, Request.LSSApplicationType.ToString());
				}

				ProjectData.ClearProjectError();
			}
			finally
			{
				// Disposes the last authenticator on early returns and after exceptions as well.
				if (oADAuthentication is object)
				{
					oADAuthentication.Dispose();
				}
			}

			return oAuthenticate;
		}
		protected override bool HandlePasswordManagement
		{
			get
			{    // Tells if password management to be done by this module
				return false;       // by default password management is not done in this module
			}
		}
	}
}
