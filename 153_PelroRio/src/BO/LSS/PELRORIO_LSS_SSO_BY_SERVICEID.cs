/*
 * Authenticates an external user against LDAP by binding with a configured service account rather
 * than the user's own password. AuthenticateExternalCredentials first calls
 * ReadADServiceIDInformation. That method takes the service user ID from LSS_PARAM and passes it
 * to GetExternalSSOServiceIDPassword, which uses it as the key to rebuild the service password
 * from a file. If either value is blank, the call fails without contacting LDAP. Otherwise each
 * generated LDAP URL is tried in order until one accepts the service credentials for
 * Request.UserID. On success the user's mapped groups are attached. On failure the numbered list
 * of URLs that were tried goes to the login statistics.
 */
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using System;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.BO.LSSLIB;
using PelroRio.DataContracts.LSS;
namespace PelroRio.BO.LSS
{
	internal class PELRORIO_LSS_SSO_BY_SERVICEID : PelroRio_AUTH_EXTERNAL_CREDENTIALS_BASE					// Uses the Service UserID and Password to authenticate PelroRio Login UserID
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public PELRORIO_LSS_SSO_BY_SERVICEID()
		{
		}
		protected override bool HandlePasswordManagement
		{								// Tells if password management to be done by this module
			get
			{
				return false;							// by default password management is not done in this module
			}
		}
		/// <summary>
		/// Request.UserPassword is never read here, so the user's own password plays no part in the
		/// result. Any exception is recorded with SetProjectError and rethrown to the caller.
		/// </summary>
		protected internal override PelroRioExternalCredentialsAuthenticationResponse AuthenticateExternalCredentials(PelroRioExternalCredentialsAuthenticationRequest Request)
		{		// Called to authenticate external credentials
			PelroRioExternalCredentialsAuthenticationResponse oAuthenticate;
			string sADServiceUserID = string.Empty;				// Holds the Service User Code
			string sADServiceUserPassword = string.Empty;	// Holds the Service User Password
			string[] LDAPURL;
			LDAPSAuthentication oADAuthentication = null;

			try
			{
				// Cleared first so that a success left on this instance by an earlier call is not
				// reported for this one.
				ExternalUserAuthenticated = false;
				// The early return below relies on this default, so a failed response still
				// carries a non-null, empty group mapping.
				oAuthenticate = new PelroRioExternalCredentialsAuthenticationResponse() { Authenticated = false, AuthenticationResponseMessage = string.Empty, MappedPelroRioUserGroups = new PelroRioMappedLoginGroupInfo() };
				ReadADServiceIDInformation(ref sADServiceUserID, ref sADServiceUserPassword);
				// The non-short-circuit | evaluates both tests, and null is treated as blank
				// through ??. Each blank value then writes its own error log line.
				if ((sADServiceUserID ?? "").Trim().Length <= 0 | (sADServiceUserPassword ?? "").Trim().Length <= 0)
				{
					oAuthenticate.Authenticated = false;
					oAuthenticate.AuthenticationResponseMessage = "Failed to authenticate external user! Service user credentials is either not configured or is invalid";
					if ((sADServiceUserID ?? "").Trim().Length <= 0)
					{
						modLSSCommon.WriteErrorLog("Failed to authenticate external user! Service user id is not configured or valid");
					}
					if ((sADServiceUserPassword ?? "").Trim().Length <= 0)
					{
						modLSSCommon.WriteErrorLog("Failed to authenticate external user! Failed to retrieve service user password");
					}
					return oAuthenticate;
				}

				#region LDAP Authenticate
				LDAPURLGenerator objLDAPURLGenerator = new LDAPURLGenerator();
				LDAPURL = objLDAPURLGenerator.LDAPURL(Request.UserDomainName, Request.UserID, LDAPURLGenerator.UserType.PelroRioExternalID, Request.LSSApplicationType);
				string useDomainNameFor = LSS_PARAM.Instance().UseDomainNameForLDAPAuthenticationFrom;
				int iLdapUrlIndex = 0;
				var oLoginCommentsForExternalID = new StringBuilder();
				// URLs are tried in order and the loop stops at the first success. The previous
				// authenticator is disposed before the next is created, so only one is open at a
				// time; the last one is disposed in finally.
				foreach (var sLDAPURLInArray in LDAPURL)
				{
					iLdapUrlIndex = checked(iLdapUrlIndex + 1);
					// With two URLs the comment reads "1) urlA" and "2) urlB" on separate lines,
					// and it is only written out if every URL fails.
					_ = oLoginCommentsForExternalID.Append(iLdapUrlIndex).Append(") ").Append(sLDAPURLInArray).AppendLine();
					if (oADAuthentication is object)
					{
						oADAuthentication.Dispose();
					}

					oADAuthentication = CreateLDAPAuthenticator(sLDAPURLInArray, Request.UserDomainName, useDomainNameFor);
					// The bind uses the service credentials and checks Request.UserID as the
					// target account.
					if (oADAuthentication.IsValidADLogin(sADServiceUserID, sADServiceUserPassword, Request.UserID))
					{
						oAuthenticate.Authenticated = true;
						oAuthenticate.AuthenticationResponseMessage = "Authentication succeeded";
						// Groups are looked up by the ID decorated from the request's domain and
						// user ID.
						oAuthenticate.MappedPelroRioUserGroups = MappedPelroRioUserGroups(GetDecoratedExternalID(Request.UserDomainName, Request.UserID));
						ExternalUserAuthenticated = true;
						break;
					}
				}

				if (!oAuthenticate.Authenticated)
				{
					string sLoginComments = string.Empty;
					// Separates the case where no URLs were produced from the case where every URL
					// rejected the login.
					if (LDAPURL is null || LDAPURL.Length <= 0)
					{
						sLoginComments = "LDAP URL(s) not found!";
					}
					else
					{
						sLoginComments = "Authentication failed for " + Request.UserID + " from " + Request.LSSApplicationType + " using LDAP URL(s) - " + Constants.vbCrLf + oLoginCommentsForExternalID.ToString();
					}

					oAuthenticate.AuthenticationResponseMessage = "External system failed to authenticate the user. Please re-check the credentials!";
					// The configured generic message replaces the default only when the flag is on
					// and the message is non-empty; & evaluates both sides.
					if (LSS_PARAM.Instance().LSS_Use_Generic_Password_Message & !string.IsNullOrEmpty(LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE))
					{
						oAuthenticate.AuthenticationResponseMessage = LSS_PARAM.Instance().LSS_GENERIC_PASSWORD_MESSAGE;
					}

					modLSSCommon.WriteLoginStatistics(new string('-', 50) + Constants.vbCrLf + sLoginComments + new string('-', 50), true);
				}

				#endregion
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
				if (oADAuthentication is object)
				{
					oADAuthentication.Dispose();
				}
			}

			return oAuthenticate;
		}
		/// <summary>
		/// Reads the lines of the file named by PelroRio_Value_ADServiceId, joins and decodes them,
		/// and keeps every tenth character. It then decrypts the result with the method named by
		/// PreviousKeyGenerationMethod. CryptoKey is used only by the MSDN branch. A method value
		/// other than blank, DEFAULT or MSDN leaves Key as "", and that is what is returned.
		/// </summary>
		private string GetExternalSSOServiceIDPassword(string CryptoKey)
		{
			string functionReturnValue = default;
			string Key = "";
			string originalPassword = string.Empty;
			string strDBPasswordInfo = "";
			int lPtr = 0;

			try
			{
				string Previous_Key_Generation_Method = LSS_PARAM.Instance().PreviousKeyGenerationMethod;       // To hold the Key generation method. If Previous method is anything other than Blank / Default then Old method will be used


				string[] DBPasswordInfo;

				// Instead of defaulting password from wsvn cryptlib.vb handle it locally
				// in case we want to do any changes w.r.t next version password engine
				DBPasswordInfo = PelroRio.NDLib.Core.SysUtil.PelroRio_FileInfo.GetFileDataArray(LSS_PARAM.Instance().PelroRio_Value_ADServiceId);

				// UBound gives the last index, so every line is included, joined without
				// separators.
				int loopTo = Information.UBound(DBPasswordInfo, 1);
				for (lPtr = 0; lPtr <= loopTo; lPtr++)
				{
					strDBPasswordInfo += DBPasswordInfo[lPtr];
				}

				strDBPasswordInfo = PelroRio.SVCLib.Core.Cryptography.CryptLibMethods.DecodeStringIf(strDBPasswordInfo);

				int loopTo1 = Strings.Len(strDBPasswordInfo);
				// Mid is 1-based, so positions 1, 11, 21, ... are kept; a decoded string of length
				// 25 yields three characters.
				for (lPtr = 1; lPtr <= loopTo1; lPtr = checked(lPtr + 10))
				{
					originalPassword = originalPassword + Strings.Mid(strDBPasswordInfo, lPtr, 1);
				}

				// Blank or DEFAULT (case-insensitive through UCase) uses PELRORIO_ENCRYPT_DECRYPT.
				// MSDN uses the key/value processor built from CryptoKey.
				if (Operators.CompareString(Previous_Key_Generation_Method, "", false) == 0 | Operators.CompareString(Strings.UCase(Previous_Key_Generation_Method), "DEFAULT", false) == 0)
				{
					Key = (Core_String.RemoveEscapeCharacter(new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT().Decrypt(originalPassword)));
				}
				else if (Operators.CompareString(Strings.UCase(Previous_Key_Generation_Method), "MSDN", false) == 0)
				{
					Key = (Core_String.RemoveEscapeCharacter(new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(PelroRio.SVCLib.Core.Cryptography.PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(CryptoKey, originalPassword, SVCLib.Core.Cryptography.PelroRioCyptoContext.Other))
									.Get_Decrypted_Val(SVCLib.Core.Cryptography.PelroRioCyptoContext.Other)));
				}

				functionReturnValue = Key;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				functionReturnValue = Conversions.ToString(Operators.CompareString(Key, "", false) == 0);
				ProjectData.ClearProjectError();
			}

			return functionReturnValue;
		}
		/// <summary>
		/// Both ref arguments are overwritten. Exceptions are rethrown so they reach
		/// AuthenticateExternalCredentials and propagate from there.
		/// </summary>
		private void ReadADServiceIDInformation(ref string ADServiceUserID, ref string ADServiceUserPassword)
		{			// Read's the credentials of the privileged AD Service user which can query other ad users
			try
			{

				ADServiceUserID = LSS_PARAM.Instance().ActiveDirectoryServiceUserID;   // Read the AD Service Account Userid
				// Must follow the ID read, because the ID is the crypto key passed to the password
				// lookup.
				ADServiceUserPassword = GetExternalSSOServiceIDPassword(ADServiceUserID);    // Read the password.

				return;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
		}
	}
}
