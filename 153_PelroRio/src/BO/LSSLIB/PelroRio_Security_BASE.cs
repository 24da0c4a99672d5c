/*
 * Loads and enforces a login license. The constructor either skips the check or loads the license:
 * it skips on a matching bank name, on the skip flag, or for an admin home entity when admin users
 * are exempt. Otherwise it reads a license row through the abstract DB_FillSecurityInfo, decrypts
 * its token and slices it into m_UdtSecInfo. IsSessionAvailable and Named_Users_Check_Warning then
 * compare a login count with the parsed maximum. The second status character decides whether that
 * count comes from DB_GetActiveLoginCount or DB_GetSessionCount. Every later check reads
 * m_UdtSecInfo, so the constructor must finish before those checks mean anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.Util;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
	internal abstract partial class PelroRio_Security_BASE : IPelroRioLicenseProcessor
	{
		/// <summary>
		/// Parsed license. Construction replaces it with ParseLicenseToken's result, or leaves it
		/// as the fresh empty instance when the check is skipped.
		/// </summary>
		protected PELRORIO_Security_Info m_UdtSecInfo;
		internal abstract Database_Transaction_Response DB_GetActiveLoginCount(ref int O_intSessionCount);
		internal abstract FillSecurityInfoResponse DB_FillSecurityInfo(long HomeEntityIDOfLogin);
		internal abstract Database_Transaction_Response DB_GetSessionCount(ref int O_intSessionCount);

		/// <summary>
		/// The derived overrides run from here, before any derived constructor body, so
		/// DB_FillSecurityInfo must not rely on derived-class fields. Any failure is rethrown
		/// wrapped as error 999 with the original as the inner exception, including the numbered
		/// errors 001 to 005 from InitializeSecurityData.
		/// </summary>
		internal PelroRio_Security_BASE(int HomeEntityIDOfLogin)
		{
			this.m_UdtSecInfo = new PELRORIO_Security_Info();
			checked
			{
				try
				{
					// The empty branches skip InitializeSecurityData and leave m_UdtSecInfo as the
					// empty instance created above. The admin lookup only queries the database
					// when the exemption flag is set, because && short-circuits.
					if (Operators.CompareString(LSS_PARAM.Instance().BankName, "MIDENO", false) == 0 || LSS_PARAM.Instance().SkipLicenseCheckInLSS)
					{
					}
					else if (LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers && this.LoggedInUserIsAnAdminUser(HomeEntityIDOfLogin))
					{
					}
					else
					{
						this.InitializeSecurityData(HomeEntityIDOfLogin);
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					throw new Exception("Error occurred while filling security info!. Error code = 999", ex);
				}
			}
		}

		/// <summary>
		/// True when at least one Entity_Master row in the common database has this Entity_ID and
		/// one of the five listed admin Entity_Codes. Query failures propagate to the constructor,
		/// which wraps them as error 999.
		/// </summary>
		private bool LoggedInUserIsAnAdminUser(int HomeEntityIDOfLoginUser)
		{
			bool result;
			StringBuilder stringBuilder = null;
			try
			{
				stringBuilder = new StringBuilder();
				stringBuilder.Append(" SELECT COUNT(Entity_ID) FROM ");
				stringBuilder.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master WITH(NOLOCK) ");
				stringBuilder.Append(" WHERE Entity_ID = @HomeEntityIDOfLoggedInUser AND Entity_Code IN ('SYSADM', 'SYSAUT', 'SYSREG', 'SUPADM', 'SUPAUT')");
				var dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				var parameters = new List<IDbDataParameter>();
				parameters.Add(dbAccess.GetIntParameter("@HomeEntityIDOfLoggedInUser", HomeEntityIDOfLoginUser));
				result = dbAccess.ExecuteIntegerScalar(stringBuilder.ToString(), parameters.ToArray()) > 0;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
				stringBuilder = null;
			}

			return result;
		}

		/// <summary>
		/// Turns the first license row into m_UdtSecInfo and throws a distinct code at each stage:
		/// 001 no response, 002 unsuccessful query, 003 no rows, 004 empty decrypted token, 005
		/// parse problem. The response is disposed in finally whether or not an error is thrown.
		/// </summary>
		private void InitializeSecurityData(int HomeEntityIDOfLogin)
		{
			FillSecurityInfoResponse fillSecurityInfoResponse = null;
			checked
			{
				try
				{
					fillSecurityInfoResponse = DB_FillSecurityInfo(HomeEntityIDOfLogin);
					if (fillSecurityInfoResponse == null)
					{
						throw new Exception("Error occurred while filling security info!. Error code = 001 ", (Exception)null);
					}

					var transactionResponse = fillSecurityInfoResponse.DTR_FillSecurityInfo;
					if (transactionResponse != Database_Transaction_Response.Db_Successful)
					{
						throw new Exception("Error occurred while filling security info!. Error code = 002", (Exception)null);
					}

					if (!Information.IsNothing((object)fillSecurityInfoResponse.SecurityInfoDataTable) && fillSecurityInfoResponse.SecurityInfoDataTable.Rows.Count > 0)
					{
						// Only row 0 is read. Misc1 becomes FS_Misc1, which later scopes the login
						// counts, and Misc2 carries the license token.
						string securityKey = Conversions.ToString(fillSecurityInfoResponse.SecurityInfoDataTable.Rows[0]["Misc1"]);
						string licenseToken = Conversions.ToString(fillSecurityInfoResponse.SecurityInfoDataTable.Rows[0]["Misc2"]);
						licenseToken = CryptLibMethods.DecodeStringIf(licenseToken);
						string decipheredToken = DecipherLicenseToken(securityKey, licenseToken);
						// CompareString treats null as empty, so this is true only for an empty or
						// null result.
						if (Operators.CompareString(decipheredToken, string.Empty, false) <= 0)
						{
							throw new Exception("Error occurred while filling security info!. Error code = 004");
						}

						string ActionResponse = string.Empty;
						m_UdtSecInfo = ParseLicenseToken(securityKey, decipheredToken, ref ActionResponse);
						// A decrypted token shorter than 7 characters also fails here, because Mid
						// returns a shorter FS_Status. The session checks read its second
						// character.
						if ((Operators.CompareString(ActionResponse, "", false) != 0 || m_UdtSecInfo == null) || m_UdtSecInfo.FS_Status.Length < 7)
						{
							throw new Exception("Error occurred while filling security info!. Error code = 005");
						}
					}
					else
					{
						throw new Exception("Error occurred while filling security info!. Error code = 003");
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					throw;
				}
				finally
				{
					if (fillSecurityInfoResponse != null)
					{
						fillSecurityInfoResponse.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Virtual, so a derived class can replace decryption. This version builds the processor
		/// from the configured bank name, the token and the license-string context.
		/// </summary>
		protected virtual string DecipherLicenseToken(string ENC_SecurityKey, string ENC_LicenseToken)
		{
			string result;
			checked
			{
				try
				{
					result = string.Empty;
					result = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(LSS_PARAM.Instance().BankName, ENC_LicenseToken, PelroRioCyptoContext.PelroRioLicenseString)).Get_Decrypted_Val(PelroRioCyptoContext.PelroRioLicenseString);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					throw;
				}
				finally
				{
				}

			}
			return result;
		}

		/// <summary>
		/// Slices the decrypted token at fixed 1-based positions with Mid. Ranges past the end of a
		/// short token give shorter or empty strings rather than errors. An empty token returns an
		/// empty info object and sets ActionResponse, which InitializeSecurityData reports as error
		/// 005.
		/// </summary>
		protected PELRORIO_Security_Info ParseLicenseToken(string Misc1_Value, string DEC_LicenseToken, ref string ActionResponse)
		{
			checked
			{
				PELRORIO_Security_Info result;
				try
				{
					ActionResponse = string.Empty;
					PELRORIO_Security_Info securityInfo = new PELRORIO_Security_Info();
					if (Operators.CompareString(DEC_LicenseToken, "", false) > 0)
					{
						securityInfo.FS_Status = Strings.Mid(DEC_LicenseToken, 1, 7);
						// Val reads the leading number in the four characters, so '0025' becomes
						// 25 and is stored as '25'. Non-numeric text gives 0, which the session
						// checks treat as no limit.
						securityInfo.FS_Active_Logins = Conversions.ToString(Conversion.Val(Strings.Mid(DEC_LicenseToken, 9, 4)));
						securityInfo.FS_Max_Logins = Conversions.ToString(Conversion.Val(Strings.Mid(DEC_LicenseToken, 9, 4)));
						securityInfo.FS_No_Machines = Strings.Mid(DEC_LicenseToken, 14, 4);
						securityInfo.FS_Password = Strings.Mid(DEC_LicenseToken, 19, 4);
						securityInfo.FS_ExpiryDate = Strings.Mid(DEC_LicenseToken, 29, 11);
						securityInfo.FS_LicenseKey_Expiry = Strings.Mid(DEC_LicenseToken, 40, 11);
						securityInfo.FS_UserKey = Strings.Mid(DEC_LicenseToken, 53, 16);
						securityInfo.FS_ServerIP = Strings.Mid(DEC_LicenseToken, 70, 16);
						securityInfo.FS_Misc1 = Misc1_Value;
					}
					else
					{
						ActionResponse = "License key is not set!";
					}
					result = securityInfo;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					throw;
				}

				return result;
			}
		}

		/// <summary>
		/// Decides whether one more login may proceed. The count methods' return codes are ignored,
		/// so when they find no rows or fail, O_intSessionCount stays 0. Any exception yields
		/// false.
		/// </summary>
		internal bool IsSessionAvailable()
		{
			checked
			{
				int O_intSessionCount = default;
				bool result;
				try
				{
					if (Operators.CompareString(LSS_PARAM.Instance().BankName, "MIDENO", false) == 0 || LSS_PARAM.Instance().SkipLicenseCheckInLSS)
					{
						result = true;
					}
					else if (Operators.CompareString(Strings.Mid(m_UdtSecInfo.FS_Status, 2, 1), "", false) == 0)
					{
						result = false;
					}
					else if (Conversion.Val(m_UdtSecInfo.FS_Max_Logins) == 0.0)
					{
						result = true;
					}
					else if (Operators.CompareString(Strings.Mid(m_UdtSecInfo.FS_Status, 2, 1), "Y", false) == 0)
					{
						DB_GetActiveLoginCount(ref O_intSessionCount);
						result = (O_intSessionCount <= Conversion.Val(m_UdtSecInfo.FS_Max_Logins));
					}
					else
					{
						this.DB_GetSessionCount(ref O_intSessionCount);
						result = (O_intSessionCount < Conversion.Val(m_UdtSecInfo.FS_Max_Logins));
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					result = false;
					ProjectData.ClearProjectError();
				}

				return result;
			}
		}

		/// <summary>
		/// Explicit interface members forward to the internal methods, so callers through
		/// IPelroRioLicenseProcessor get the same results.
		/// </summary>
		bool IPelroRioLicenseProcessor.IsSessionAvailable()
		{
			return this.IsSessionAvailable();
		}

		/// <summary>
		/// Acts only on named licenses, whose second status character is 'Y'. Concurrent, unlimited
		/// or skipped licenses return NUS_Nothing without touching the out parameters. The warning
		/// margin comes from the INI setting, and 0 or unparsable text falls back to 15.
		/// </summary>
		internal PelroRio_NUS Named_Users_Check_Warning(PelroRio_NUS I_udtNUS, ref bool O_blnMsg, [Optional] [DefaultParameterValue("")] ref string O_strMsg)
		{
			checked
			{
				int O_intSessionCount = default;
				PelroRio_NUS result;
				try
				{
					if (Operators.CompareString(LSS_PARAM.Instance().BankName, "MIDENO", false) == 0)
					{
						result = PelroRio_NUS.NUS_Nothing;
					}
					else if (LSS_PARAM.Instance().SkipLicenseCheckInLSS)
					{
						result = PelroRio_NUS.NUS_Nothing;
					}
					else if (Conversion.Val(m_UdtSecInfo.FS_Max_Logins) == 0.0)
					{
						result = PelroRio_NUS.NUS_Nothing;
					}
					else if (Operators.CompareString(Strings.Mid(m_UdtSecInfo.FS_Status, 2, 1), "Y", false) == 0)
					{
						DB_GetActiveLoginCount(ref O_intSessionCount);
						string warningThreshold = PELRORIO_INI_READER.Instance().Read("BackEnd", "Named_User_Warning_Threshold", "");
						if (Conversion.Val(Strings.Trim(warningThreshold)) == 0.0)
						{
							warningThreshold = Conversions.ToString(15);
						}

						PelroRio_NUS requestedStatus = I_udtNUS;
						switch (requestedStatus)
						{
							case PelroRio_NUS.NUS_Warning:
								{
									// Warning mode uses the current count. With a maximum of 50
									// and a threshold of 15, 40 active logins exceed 35 and report
									// 10 licenses left.
									if (((double)O_intSessionCount > Conversion.Val(m_UdtSecInfo.FS_Max_Logins) - Conversion.Val(warningThreshold)))
									{
										O_strMsg = "Approaching maximum active users license count! " + Conversions.ToString(Conversion.Val(m_UdtSecInfo.FS_Max_Logins) - (double)O_intSessionCount) + " licenses left.";
										O_blnMsg = true;
										result = PelroRio_NUS.NUS_Warning;
										return result;
									}

									O_blnMsg = false;
									result = PelroRio_NUS.NUS_Nothing;
									return result;
								}
							// Stop mode tests the count after this login, count + 1. With a
							// maximum of 50 and a threshold of 15, 50 active stops, 49 warns with
							// 0 left, 40 warns with 9 left, and 33 returns NUS_Nothing.
							case PelroRio_NUS.NUS_Stop:
								{
									if (O_intSessionCount + 1 > Conversion.Val(m_UdtSecInfo.FS_Max_Logins))
									{
										O_strMsg = "Authorization failed due to licensing limit (" + Conversions.ToString(Conversion.Val(m_UdtSecInfo.FS_Max_Logins)) + ")\r\nPl contact system administrator.";
										O_blnMsg = true;
										result = PelroRio_NUS.NUS_Stop;
										return result;
									}

									if (((double)(O_intSessionCount + 1) == Conversion.Val(m_UdtSecInfo.FS_Max_Logins)))
									{
										O_strMsg = "Approached maximum active users license count! 0 licenses left.";
										O_blnMsg = true;
										result = PelroRio_NUS.NUS_Warning;
										return result;
									}

									if (((double)(O_intSessionCount + 1) > Conversion.Val(m_UdtSecInfo.FS_Max_Logins) - Conversion.Val(warningThreshold)))
									{
										O_strMsg = "Approaching maximum active users license count! " + Conversions.ToString(Conversion.Val(Conversions.ToDouble(m_UdtSecInfo.FS_Max_Logins) - (double)O_intSessionCount - 1.0)) + " licenses left.";
										O_blnMsg = true;
										result = PelroRio_NUS.NUS_Warning;
										return result;
									}

									// When count + 1 equals the maximum minus the threshold (34
									// active with the numbers above), no test matches. Control
									// then breaks to the final NUS_Nothing with O_blnMsg left as
									// passed in.
									if ((double)(O_intSessionCount + 1) < Conversion.Val(m_UdtSecInfo.FS_Max_Logins) - Conversion.Val(warningThreshold))
									{
										O_blnMsg = false;
										result = PelroRio_NUS.NUS_Nothing;
										return result;
									}

									break;
								}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					throw;
				}

				result = PelroRio_NUS.NUS_Nothing;
				return result;
			}
		}

		PelroRio_NUS IPelroRioLicenseProcessor.Named_Users_Check_Warning(PelroRio_NUS I_udtNUS, ref bool O_blnMsg, ref string O_strMsg)
		{
			return this.Named_Users_Check_Warning(I_udtNUS, ref O_blnMsg, ref O_strMsg);
		}

		/// <summary>
		/// Statuses too short to have a second character fall through to 'Concurrent'.
		/// </summary>
		internal string LicenseType
		{
			get
			{
				string result;
				if (m_UdtSecInfo == null || m_UdtSecInfo.FS_Status == null)
				{
					result = "Not Defined";
				}
				else if (Operators.CompareString(Strings.Mid(m_UdtSecInfo.FS_Status, 2, 1), "Y", false) == 0)
				{
					result = "Named";
				}
				else
				{
					result = "Concurrent";
				}

				return result;
			}
		}

		/// <summary>
		/// Convert.ToInt32 expects whole-number text in FS_Max_Logins and throws FormatException
		/// for anything else.
		/// </summary>
		internal int PurchasedLicenses
		{
			get
			{
				return Convert.ToInt32(m_UdtSecInfo.FS_Max_Logins);
			}
		}
	}
}
