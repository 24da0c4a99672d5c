/*
 * Validates and applies user password changes and administrator password overrides against a Login
 * table, keeping each write and its audit records in one database transaction. ChangePassword and
 * OverridePassword run input checks, the password-rule validator, a password-history check and,
 * for changes, an old-password match. They stop at the first failure and report it through a
 * ChangeResponse that each step fills by reference. The new password is encrypted by the scheme
 * named in a KeyGenerationMethod setting and written by stored procedures, and the commit happens
 * only when every audit step returns Db_Successful. Database writers roll back and rethrow on
 * exceptions; OverridePassword turns them into an ExceptionOccurred response, while ChangePassword
 * rethrows them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Transactions;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB.PWDMGMT
{
	/// <summary>
	/// Holds only one password validator between calls; every method below gets its own database
	/// accessors per call.
	/// </summary>
	internal class ChangeRequestProcessor
	{
		/// <summary>
		/// The validator comes from PasswordValidatorFactory once per instance and is reused by
		/// ChangePassword, IsValidPassword and OverridePassword.
		/// </summary>
		internal ChangeRequestProcessor()
		{
			this.oPwdValidator = PasswordValidatorFactory.Create();
		}

		/// <summary>
		/// Runs checks in a fixed order (input, old versus new, password rules, history, old
		/// password) and returns at the first failure, so the response carries that step's status
		/// and message. The in-memory checks run before any database read.
		/// </summary>
		internal ChangeResponse ChangePassword(ChangeRequest oReqPwdChange, string ChangeReasonMessage)
		{
			checked
			{
				ChangeResponse result;
				ChangeResponse oResp = null;
				try
				{
					// Starts as Unknown so that a failure in the input check, which writes only a
					// message, still returns a defined status.
					oResp = new ChangeResponse(PelroRioPasswordChangeStatus.Unknown, "");
					if (!this.IsValidChangeRequestInput(oReqPwdChange, ref oResp))
					{
						result = oResp;
					}
					else
					{
						// Compares the raw strings case-sensitively, so old "abc" and new "abc "
						// differ here even though later encryption trims both values before use.
						if (string.Compare(oReqPwdChange.OldPassword, oReqPwdChange.NewPassword) == 0)
						{
							oResp.Message = "Old/New Passwords are same!";
							oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
							result = oResp;
						}
						else
						{
							// On rejection the validator writes its own status and message into
							// oResp.
							if (!this.oPwdValidator.IsValidPassword(oReqPwdChange, ref oResp))
							{
								result = oResp;
							}
							else
							{
								// History runs before the old-password match, so a reused password
								// is reported even when the typed old password is wrong.
								if (!this.PasswordHistoryCheckSucceeded(oReqPwdChange, ref oResp))
								{
									result = oResp;
								}
								else
								{
									// ValidOldPassword sets its own status, but these two lines
									// overwrite it, so an exception inside it is reported as
									// InvalidOldPassword rather than ExceptionOccurred.
									if (!this.ValidOldPassword(oReqPwdChange, ref oResp))
									{
										oResp.Status = PelroRioPasswordChangeStatus.InvalidOldPassword;
										oResp.Message = "Invalid Old Password!";
										result = oResp;
									}
									else
									{
										// Short-circuit evaluation runs DB_Change_Password only
										// when modLSSCommon.IsSingleUser() returns true. The
										// history count and usage flag are looked up for the
										// user's home entity and go to
										// ComputePasswordHistoryFields inside the write.
										bool passwordChanged = modLSSCommon.IsSingleUser() && this.DB_Change_Password(oReqPwdChange.LoginID, oReqPwdChange.NewPassword, LSS_PARAM.Instance().PasswordHistoryCount(oReqPwdChange.UserHomeEntityID), LSS_PARAM.Instance().UsePasswordHistory(oReqPwdChange.UserHomeEntityID), ChangeReasonMessage, oReqPwdChange.AuditIP, oReqPwdChange.AuditHostName, oReqPwdChange.AuditHostOSName, oReqPwdChange.AuditUserHomeEntityID, oReqPwdChange.ApplicationMode, oReqPwdChange.ApplicationStartupPath, oReqPwdChange.AuditUserSessionStartedAt);
										// When the write is skipped or returns false, status and
										// message keep whatever the earlier checks left, because
										// no failure branch is set here.
										if (passwordChanged)
										{
											oResp.Status = PelroRioPasswordChangeStatus.PasswordModified;
											oResp.Message = "Password changed successfully!";
										}
										result = oResp;
									}
								}
							}
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					// The error is recorded and then rethrown unchanged, so callers handle the
					// exception rather than receiving an ExceptionOccurred response.
					oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
					oResp.Message = ex2.Message;
					throw;
				}
				return result;
			}
		}

		/// <summary>
		/// Checks a candidate password without writing anything. The validator's result is taken
		/// first, and only a ValidPassword result goes on to the history check, which may replace
		/// it with InvalidNewPassword or ExceptionOccurred. Exceptions are swallowed, and if one
		/// occurs before the validator returns, the method returns null.
		/// </summary>
		internal ChangeResponse IsValidPassword(ChangeRequest oReqPwdChange)
		{
			ChangeResponse result = null;
			try
			{
				result = this.oPwdValidator.IsValidPassword(oReqPwdChange);
				if (result.Status == PelroRioPasswordChangeStatus.ValidPassword)
				{
					// The Boolean return is ignored because the history check records any
					// rejection directly in result.
					this.PasswordHistoryCheckSucceeded(oReqPwdChange, ref result);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				if (!Information.IsNothing(result))
				{
					result.Message = ex2.Message;
					result.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
				}
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Returns false with InvalidNewPassword when the configured history count is out of range
		/// or the new password matches a stored history value. Otherwise it returns true. Only
		/// Db_Successful from the lookup blocks the change, so DONOTAPPLICABLE and DB_Unsuccessful
		/// both let it through.
		/// </summary>
		private bool PasswordHistoryCheckSucceeded(ChangeRequest oReq, ref ChangeResponse oResp)
		{
			checked
			{
				bool result;
				try
				{
					// The 3-to-10 range applies only when multi-entity mode and password history
					// are both on for the user's home entity. For example, a count of 2 or 11
					// fails here, while 3 and 10 pass.
					if (PelroRio_LoginHandler.IsMultiEntityEnabled() && LSS_PARAM.Instance().UsePasswordHistory(oReq.UserHomeEntityID) && (LSS_PARAM.Instance().PasswordHistoryCount(oReq.UserHomeEntityID) < 3 || (long)LSS_PARAM.Instance().PasswordHistoryCount(oReq.UserHomeEntityID) > 10L))
					{
						oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
						oResp.Message = "Password history count must be between 3 to 10.";
						result = false;
					}
					else
					{
						// The count passed on decides how many history columns the lookup
						// compares.
						Database_Transaction_Response historyCheckResult = this.DB_Check_Password_In_History(oReq.LoginID, oReq.NewPassword, LSS_PARAM.Instance().PasswordHistoryCount(oReq.UserHomeEntityID));
						if (historyCheckResult == Database_Transaction_Response.Db_Successful)
						{
							oResp.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
							oResp.Message = "Please try different password ..!";
							result = false;
						}
						else
						{
							result = true;
						}
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
					// GetBaseException reports the innermost error's message rather than that of
					// any wrapping exception.
					oResp.Message = ex2.GetBaseException().Message;
					result = false;
					ProjectData.ClearProjectError();
				}
				return result;
			}
		}

		/// <summary>
		/// Encrypts the candidate password the way stored passwords are written, reads the user's
		/// Login row and compares the result with stored history columns. Returns Db_Successful
		/// when any compared column matches, DONOTAPPLICABLE when none match or the row is missing,
		/// and DB_Unsuccessful when anything throws.
		/// </summary>
		internal Database_Transaction_Response DB_Check_Password_In_History(string I_LoginId, string I_NewPwd, int I_intPasswordHistoryCount)
		{
			checked
			{
				Database_Transaction_Response result;
				try
				{
					string LQ_VAL1 = string.Empty;
					IFINIQDBAccess iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					List<IDbDataParameter> dbParam = new List<IDbDataParameter>();
					dbParam.Add(iFINIQDBAccess.GetINParameter("@LoginID", I_LoginId, DbType.String));
					// The NOLOCK hint lets this read run outside any transaction without taking
					// shared locks on the row.
					DataTable dataTable = iFINIQDBAccess.GetDataTable("SELECT * FROM Login WITH(NOLOCK) WHERE L_Id = @LoginID", dbParam.ToArray());
					// The scheme is read from the INI file and matched case-sensitively. An empty
					// value or "DEFAULT" uses PELRORIO_ENCRYPT_DECRYPT, "MSDN" uses the processor
					// built from login id and password, and any other value leaves LQ_VAL1 empty.
					if (Operators.CompareString(PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", ""), "", false) == 0 || Operators.CompareString(PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", ""), "DEFAULT", false) == 0)
					{
						PELRORIO_ENCRYPT_DECRYPT pelrorio_ENCRYPT_DECRYPT = new PELRORIO_ENCRYPT_DECRYPT();
						// The password is trimmed before encryption, as DB_Change_Password does
						// when it stores it, so surrounding spaces do not affect a history match.
						LQ_VAL1 = pelrorio_ENCRYPT_DECRYPT.Encrypt(Strings.Trim(I_NewPwd));
					}
					else
					{
						if (Operators.CompareString(PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", ""), "MSDN", false) == 0)
						{
							PELRORIO_ED_PROCESSOR pelrorio_ED_PROCESSOR = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(I_LoginId, Strings.Trim(I_NewPwd), PelroRioCyptoContext.ApplicationUserPassword));
							LQ_VAL1 = pelrorio_ED_PROCESSOR.Get_Encrypted_Val();
						}
					}
					if (dataTable != null && dataTable.Rows.Count > 0)
					{
						// The wider scan applies only when the USEPASSWORDHISTORY setting starts
						// with "Y" in any case, multi-entity mode is on and the count is above 3.
						// A count of exactly 3 falls through to the fixed three-column check
						// below.
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("USEPASSWORDHISTORY", 0L, "").ToUpper().StartsWith("Y") && PelroRio_LoginHandler.IsMultiEntityEnabled() && I_intPasswordHistoryCount > 3)
						{
							// Num is the suffix of the Misc column compared on each pass; it
							// starts at 1 and normally advances with the loop counter.
							long Num = 1L;
							int historyCount = I_intPasswordHistoryCount;
							result = Database_Transaction_Response.DONOTAPPLICABLE;
							for (int I_EntryStatus = 1; I_EntryStatus <= historyCount; I_EntryStatus++)
							{
								// The extra bump at the fourth pass skips Misc4. For a count of 5
								// the loop compares Misc1, Misc2, Misc3, Misc5 and Misc6, and a
								// count of 10 reaches Misc11.
								if (I_EntryStatus == 4)
								{
									Num += 1L;
								}
								// A DBNull column becomes an empty string before escape characters
								// are removed. The comparison is binary, so case counts, and the
								// first match returns at once.
								if (Strings.StrComp(LQ_VAL1, Core_String.RemoveEscapeCharacter(Conversions.ToString(RuntimeHelpers.GetObjectValue(Interaction.IIf(Information.IsDBNull(dataTable.Rows[0]["Misc" + Conversions.ToString(Num)]), "", RuntimeHelpers.GetObjectValue(dataTable.Rows[0]["Misc" + Conversions.ToString(Num)]))))), CompareMethod.Binary) == 0)
								{
									result = Database_Transaction_Response.Db_Successful;
									return result;
								}
								result = Database_Transaction_Response.DONOTAPPLICABLE;
								Num += 1L;
							}
							return result;
						}
						// The non-short-circuit | evaluates all three comparisons, so Misc1, Misc2
						// and Misc3 are each read even after a match; any one equal gives
						// Db_Successful.
						if (Strings.StrComp(LQ_VAL1, Core_String.RemoveEscapeCharacter(Conversions.ToString(RuntimeHelpers.GetObjectValue(Interaction.IIf(Information.IsDBNull(dataTable.Rows[0]["Misc1"]), "", RuntimeHelpers.GetObjectValue(dataTable.Rows[0]["Misc1"])))))) == 0 | Strings.StrComp(LQ_VAL1, Core_String.RemoveEscapeCharacter(Conversions.ToString(RuntimeHelpers.GetObjectValue(Interaction.IIf(Information.IsDBNull(dataTable.Rows[0]["Misc2"]), "", RuntimeHelpers.GetObjectValue(dataTable.Rows[0]["Misc2"])))))) == 0 | Strings.StrComp(LQ_VAL1, Core_String.RemoveEscapeCharacter(Conversions.ToString(RuntimeHelpers.GetObjectValue(Interaction.IIf(Information.IsDBNull(dataTable.Rows[0]["Misc3"]), "", RuntimeHelpers.GetObjectValue(dataTable.Rows[0]["Misc3"])))))) == 0)
						{
							result = Database_Transaction_Response.Db_Successful;
						}
						else
						{
							result = Database_Transaction_Response.DONOTAPPLICABLE;
						}
					}
					else
					{
						// A user without a Login row has no history to compare, so the password
						// counts as unused.
						result = Database_Transaction_Response.DONOTAPPLICABLE;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					// Any error maps to DB_Unsuccessful, which PasswordHistoryCheckSucceeded
					// treats the same as no match.
					result = Database_Transaction_Response.DB_Unsuccessful;
					ProjectData.ClearProjectError();
				}
				return result;
			}
		}

		private string CALL_PELRORIO_ChangeLoginPassword(string I_LoginID, string strPwd, string strChangePasswordDate, string strExpiryPasswordDate, string strMisc, string strNextMisc, string LoginStatus, string LoginStatusReason, IFINIQDBAccess oDBAccessor)
		{
			if (Information.IsNothing(oDBAccessor))
			{
				throw new Exception("Change login password cannot proceed without a DBAccessor!", null);
			}
			// @MiscFieldName and @Misc4Val carry the two values that ComputePasswordHistoryFields
			// produced for the caller.
			IDataParameter[] param = new IDataParameter[9];
			string strReturn;
			try
			{
				param[0] = oDBAccessor.GetINParameter("@LoginID", Strings.Trim(I_LoginID), DbType.String);
				param[1] = oDBAccessor.GetINParameter("@NewPassword", strPwd, DbType.String);
				param[2] = oDBAccessor.GetINParameter("@EncPWDChangedDate", strChangePasswordDate, DbType.String);
				param[3] = oDBAccessor.GetINParameter("@EncPWDExpiryDate", strExpiryPasswordDate, DbType.String);
				param[4] = oDBAccessor.GetINParameter("@MiscFieldName", strMisc, DbType.String);
				param[5] = oDBAccessor.GetINParameter("@Misc4Val", strNextMisc, DbType.String);
				param[6] = oDBAccessor.GetINParameter("@LoginStatus", LoginStatus, DbType.String);
				param[7] = oDBAccessor.GetINParameter("@LoginStatusReason", LoginStatusReason, DbType.String);
				// The output parameter holds up to 1024 characters of the procedure's message.
				param[8] = oDBAccessor.GetOUTParameter("@ResultMsg", 1024, DbType.String);
				oDBAccessor.ExecuteStoredProc("PELRORIO_ChangeLoginPassword", param);
				// Only a message that is still non-empty after trimming counts as failure; DBNull
				// or whitespace means success.
				if (!(param[8].Value is DBNull) && Operators.CompareString(Strings.Trim(Conversions.ToString(param[8].Value)), "", false) > 0)
				{
					throw new Exception("Failed to change password. PELRORIO_ChangeLoginPassword encountered problems!", null);
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				strReturn = "";
				// Rethrowing leaves the rollback of the open transaction to the caller.
				throw;
			}
			try
			{
				// Audit text is built only after the procedure succeeded. A failure here is
				// swallowed and yields an empty string, so it does not undo the password change.
				strReturn = DB_Com_Methods.AuditSQLFromSP("PELRORIO_ChangeLoginPassword", param);
			}
			catch (Exception ex3)
			{
				ProjectData.SetProjectError(ex3);
				Exception e = ex3;
				strReturn = "";
				ProjectData.ClearProjectError();
			}
			return strReturn;
		}

		/// <summary>
		/// Writes the new encrypted password with encrypted change and expiry dates, then two audit
		/// records, all in one transaction on one accessor. Returns true only when both audit steps
		/// return Db_Successful and the commit is issued. Returns false after a rollback otherwise,
		/// and rethrows after rolling back on any exception.
		/// </summary>
		private bool DB_Change_Password(string I_LoginId, string I_NewPwd, int I_intPasswordHistoryCount, bool I_bUsePasswordHistory, string I_ChangeReason, string CurrentHostIPAddress, string CurrentHostName, string CurrentHostOSName, int SessionUserHomeEntityID, string ApplicationMode, string ApplicationStartupPath, DateTime UserSessionStartedAt)
		{
			checked
			{
				bool result;
				PELRORIO_ENCRYPT_DECRYPT pelrorio_ENCRYPT_DECRYPT = new PELRORIO_ENCRYPT_DECRYPT();
				IFINIQDBAccess iFINIQDBAccess = null;
				try
				{
					// The status is read on a separate accessor before the transaction opens.
					string strLoginStatus = this.DB_Get_Login_Status(I_LoginId);
					string pass_field_name = string.Empty;
					string misc_2_field = string.Empty;
					// Fills pass_field_name and misc_2_field by reference from the history count
					// and flag. Both go to the procedure, and misc_2_field also becomes the
					// audited Misc4 value.
					LSSCommonDB.ComputePasswordHistoryFields(I_intPasswordHistoryCount, I_bUsePasswordHistory, I_LoginId, ref pass_field_name, ref misc_2_field);
					string LQ_VAL1 = string.Empty;
					// Here the scheme comes from LSS_PARAM, matched case-sensitively, while the
					// history and old-password checks read the INI file. The two settings need to
					// select the same scheme for those comparisons against stored ciphertext to
					// match.
					string keyGenerationMethod = LSS_PARAM.Instance().KeyGenerationMethod;
					if (Operators.CompareString(keyGenerationMethod, "", false) == 0 || Operators.CompareString(keyGenerationMethod, "DEFAULT", false) == 0)
					{
						LQ_VAL1 = pelrorio_ENCRYPT_DECRYPT.Encrypt(Strings.Trim(I_NewPwd));
					}
					else
					{
						if (Operators.CompareString(keyGenerationMethod, "MSDN", false) == 0)
						{
							PELRORIO_ED_PROCESSOR pelrorio_ED_PROCESSOR = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Strings.Trim(I_LoginId), Strings.Trim(I_NewPwd), PelroRioCyptoContext.ApplicationUserPassword));
							LQ_VAL1 = pelrorio_ED_PROCESSOR.Get_Encrypted_Val();
						}
					}
					// The date is formatted as day, three-letter month and four-digit year, and
					// that text is what gets encrypted.
					string EncPWDChangedDate = pelrorio_ENCRYPT_DECRYPT.Encrypt(Strings.Format(DateTime.Today, "dd-MMM-yyyy"));
					// Expiry is today plus ExpiryDays; with ExpiryDays of 90 the stored expiry is
					// the day 90 days after today, in the same format.
					string strExpiryDate = Strings.Format(DateAndTime.DateAdd(DateInterval.Day, (double)LSS_PARAM.Instance().ExpiryDays, DateTime.Today), "dd-MMM-yyyy");
					string EncPWDExpiryDate = pelrorio_ENCRYPT_DECRYPT.Encrypt(strExpiryDate);
					iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					// Opened before the old-row read so that the read, the procedure and both
					// audit inserts run in this accessor's transaction and one rollback undoes
					// them all.
					iFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
					StringBuilder strQuery = new StringBuilder();
					strQuery.Append(" SELECT * ");
					strQuery.Append(" FROM [Login] ");
					strQuery.Append("  WHERE L_Id=@LoginID");
					List<IDbDataParameter> dbParam = new List<IDbDataParameter>();
					dbParam.Add(iFINIQDBAccess.GetINParameter("@LoginID", Strings.Trim(I_LoginId), DbType.String));
					// This pre-update snapshot of the row is handed to the audit trail as the old
					// values.
					DataTable dtLogin_Old = iFINIQDBAccess.GetDataTable(strQuery.ToString(), dbParam.ToArray());
					dbParam = null;
					string str_LoginStatus = strLoginStatus;
					bool loginRowExists = dtLogin_Old != null && dtLogin_Old.Rows.Count > 0;
					// A stored status of "N" (trimmed, any case) is sent as "E" when the row
					// exists; any other status is sent unchanged.
					if (Operators.CompareString(Strings.UCase(Strings.Trim(strLoginStatus)), "N", false) == 0)
					{
						if (loginRowExists)
						{
							str_LoginStatus = "E";
						}
					}
					string hist_LOG_SEQ_ID = "";
					// Without a Login row the procedure is skipped and hist_LOG_SEQ_ID stays
					// empty, but both audit steps still run.
					if (loginRowExists)
					{
						hist_LOG_SEQ_ID = this.CALL_PELRORIO_ChangeLoginPassword(I_LoginId, LQ_VAL1, EncPWDChangedDate, EncPWDExpiryDate, pass_field_name, misc_2_field, str_LoginStatus, I_ChangeReason, iFINIQDBAccess);
					}
					// Describes the row after the change. Its fields are set only when the row
					// exists; otherwise it carries just the login id and "E".
					PELRORIO_Login_Info OldLogin = new PELRORIO_Login_Info(I_LoginId, "E");
					if (loginRowExists)
					{
						OldLogin.p_Password = LQ_VAL1;
						OldLogin.p_L_Status = "E";
						OldLogin.p_L_Password_ChangeDate = EncPWDChangedDate;
						OldLogin.p_L_Password_ExpiryDate = EncPWDExpiryDate;
						OldLogin.p_Misc4 = misc_2_field;
						// Repeats the "E" already set above, so this object's status is "E"
						// whatever the stored status was.
						if (Operators.CompareString(Strings.UCase(Strings.Trim(strLoginStatus)), "N", false) == 0)
						{
							OldLogin.p_L_Status = "E";
						}
						OldLogin.p_L_Status_Reason = I_ChangeReason;
					}
					// The audit trail receives OldLogin by reference together with the pre-update
					// table. The second audit call runs only if this one succeeds.
					Database_Transaction_Response enmtRes = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_Login_AuditTrail("Login", "U", ref OldLogin, I_LoginId, CurrentHostIPAddress, iFINIQDBAccess, dtLogin_Old);
					if (enmtRes == Database_Transaction_Response.Db_Successful)
					{
						// The audit SQL text returned by the procedure call is recorded under the
						// "Change Password" action.
						enmtRes = PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "Change Password", "User : " + I_LoginId, CurrentHostName, CurrentHostIPAddress, CurrentHostOSName, I_LoginId, SessionUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, hist_LOG_SEQ_ID, "", iFINIQDBAccess);
					}
					bool auditSucceeded = enmtRes == Database_Transaction_Response.Db_Successful;
					// Any response other than Db_Successful rolls back the procedure's update
					// along with the audit rows.
					if (auditSucceeded)
					{
						iFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
					}
					else
					{
						iFINIQDBAccess.RollBackTransaction(true);
					}
					result = auditSucceeded;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					result = false;
					if (!Information.IsNothing(iFINIQDBAccess))
					{
						iFINIQDBAccess.RollBackTransaction(true);
					}
					throw;
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the stored L_Status for the login, or an empty string when no row exists; errors
		/// propagate to the caller. DB_Override_Password uses an empty result to choose the
		/// NewLogin table.
		/// </summary>
		private string DB_Get_Login_Status(string strLoginId)
		{
			string result;
			checked
			{
				string strReturn;
				try
				{
					StringBuilder sbQuery = new StringBuilder();
					sbQuery.Append("SELECT ");
					sbQuery.Append(" L_Status ");
					sbQuery.Append(" FROM ");
					sbQuery.Append(" Login where L_Id=@LoginID");
					IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					List<IDbDataParameter> dbParam = new List<IDbDataParameter>();
					dbParam.Add(oDBAccess.GetINParameter("@LoginID", strLoginId, DbType.String));
					DataTable dtStatus = oDBAccess.GetDataTable(sbQuery.ToString(), dbParam.ToArray());
					strReturn = (dtStatus != null && dtStatus.Rows.Count > 0) ? DB_Com_Methods.Get_Record_Value(dtStatus.Rows[0], "L_Status") : "";
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception e = ex;
					throw;
				}
				result = strReturn;
			}
			return result;
		}

		/// <summary>
		/// Sets only Message and leaves Status as received, so ChangePassword reports Unknown for
		/// these failures. Operators.CompareString treats null as empty, so "&lt;= 0" against ""
		/// catches both null and empty values.
		/// </summary>
		private bool IsValidChangeRequestInput(ChangeRequest oReq, ref ChangeResponse oRes)
		{
			bool result;
			if (Operators.CompareString(oReq.OldPassword, "", false) <= 0)
			{
				oRes.Message = "Enter Old Password..!";
				result = false;
			}
			else
			{
				if (Operators.CompareString(oReq.NewPassword, "", false) <= 0)
				{
					oRes.Message = "Enter New Password..!";
					result = false;
				}
				else
				{
					// The confirmation match is case-sensitive and untrimmed, so a trailing space
					// makes the two differ.
					if (string.Compare(oReq.NewPassword, oReq.ConfirmedPassword) != 0)
					{
						oRes.Message = "New & Confirm passwords are not matching ..!";
						result = false;
					}
					else
					{
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Encrypts the supplied old password with the configured scheme and compares it exactly
		/// with the stored value from DB_Get_Password; the result is true only on a match. A
		/// mismatch sets InvalidOldPassword, an exception sets ExceptionOccurred, and both return
		/// false.
		/// </summary>
		private bool ValidOldPassword(ChangeRequest oReq, ref ChangeResponse oResp)
		{
			string LQ_VAL1 = string.Empty;
			string passwordText = oReq.OldPassword;
			checked
			{
				bool result;
				try
				{
					string DB_VAL1 = LSSCommonDB.DB_Get_Password("Login", oReq.LoginID);
					// Unlike the history check, this comparison upper-cases the setting, so
					// "default" or "msdn" in any case selects a scheme.
					string keyGenerationMethod = PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");
					if (Operators.CompareString(keyGenerationMethod, "", false) == 0 || Operators.CompareString(Strings.UCase(keyGenerationMethod), "DEFAULT", false) == 0)
					{
						PELRORIO_ENCRYPT_DECRYPT pelrorio_ENCRYPT_DECRYPT = new PELRORIO_ENCRYPT_DECRYPT();
						LQ_VAL1 = pelrorio_ENCRYPT_DECRYPT.Encrypt(Strings.Trim(passwordText));
					}
					else
					{
						if (Operators.CompareString(Strings.UCase(keyGenerationMethod), "MSDN", false) == 0)
						{
							PELRORIO_ED_PROCESSOR pelrorio_ED_PROCESSOR = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(oReq.LoginID, Strings.Trim(passwordText), PelroRioCyptoContext.ApplicationUserPassword));
							LQ_VAL1 = pelrorio_ED_PROCESSOR.Get_Encrypted_Val();
						}
					}
					// CompareMethod.Binary makes this an exact character-by-character comparison
					// of the two ciphertexts.
					if (Strings.StrComp(DB_VAL1, LQ_VAL1, CompareMethod.Binary) == 0)
					{
						result = true;
						return result;
					}
					oResp.Status = PelroRioPasswordChangeStatus.InvalidOldPassword;
					oResp.Message = "Invalid Old Password!";
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
					oResp.Message = ex2.Message;
					ProjectData.ClearProjectError();
				}
				result = false;
				return result;
			}
		}

		/// <summary>
		/// Same as the three-argument overload, with password-rule validation kept on.
		/// </summary>
		internal ChangeResponse OverridePassword(ChangeRequest oReqPwdOverride, string ReasonMessage)
		{
			return this.OverridePassword(oReqPwdOverride, ReasonMessage, false);
		}

		/// <summary>
		/// Resets another user's password without the old-password check. It can skip the rule
		/// validator but always runs the history check. Returns PasswordModified when the database
		/// step returns 1 and PasswordChangeFailed for any other return. Because exceptions are
		/// caught here rather than rethrown, any error returns ExceptionOccurred with the innermost
		/// message.
		/// </summary>
		internal ChangeResponse OverridePassword(ChangeRequest oReqPwdOverride, string ReasonMessage, bool SkipPasswordValidationMethod)
		{
			ChangeResponse result;
			ChangeResponse oResp = null;
			try
			{
				oResp = new ChangeResponse(PelroRioPasswordChangeStatus.Unknown, "");
				if (!this.IsValidOverrideRequestInput(oReqPwdOverride, ref oResp))
				{
					result = oResp;
				}
				else
				{
					// With SkipPasswordValidationMethod true, || short-circuits and the validator
					// is never called.
					if (SkipPasswordValidationMethod || this.oPwdValidator.IsValidPassword(oReqPwdOverride, ref oResp))
					{
						if (!this.PasswordHistoryCheckSucceeded(oReqPwdOverride, ref oResp))
						{
							result = oResp;
						}
						else
						{
							int iChangeStatus = this.DB_Override_Password(oReqPwdOverride.GroupID, oReqPwdOverride.LoginID, oReqPwdOverride.NewPassword, Conversions.ToString(oReqPwdOverride.UserHomeEntityID), ReasonMessage, oReqPwdOverride.AuditActionBy, oReqPwdOverride.AuditIP, oReqPwdOverride.AuditHostName, oReqPwdOverride.AuditHostOSName, Conversions.ToString(oReqPwdOverride.AuditUserHomeEntityID), Conversions.ToString(oReqPwdOverride.AuditUserSessionStartedAt), oReqPwdOverride.ApplicationMode, oReqPwdOverride.ApplicationStartupPath);
							// DB_Override_Password returns 1 after a commit and 3 after an audit
							// failure and rollback. Its error path rethrows, so its 0 never
							// reaches this line.
							if (iChangeStatus == 1)
							{
								oResp.Message = "Password overridden successfully for user '" + oReqPwdOverride.LoginID + "'";
								oResp.Status = PelroRioPasswordChangeStatus.PasswordModified;
							}
							else
							{
								oResp.Message = "Password override failed!\r\nPlease try different password.";
								oResp.Status = PelroRioPasswordChangeStatus.PasswordChangeFailed;
							}
							result = oResp;
						}
					}
					else
					{
						result = oResp;
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				oResp.Message = ex2.GetBaseException().Message;
				oResp.Status = PelroRioPasswordChangeStatus.ExceptionOccurred;
				result = oResp;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Checks group, user and new password in that order, each by trimmed length, so
		/// whitespace-only values fail. The confirmation is compared untrimmed and
		/// case-sensitively, and each failure sets both Message and a specific Status.
		/// </summary>
		private bool IsValidOverrideRequestInput(ChangeRequest oReq, ref ChangeResponse oRes)
		{
			bool result;
			if (Strings.Len(Strings.Trim(oReq.GroupID)) < 1)
			{
				oRes.Message = "Invalid Group Name.";
				oRes.Status = PelroRioPasswordChangeStatus.InvalidGroupName;
				result = false;
			}
			else
			{
				if (Strings.Len(Strings.Trim(oReq.LoginID)) < 1)
				{
					oRes.Message = "Please enter User Name.";
					oRes.Status = PelroRioPasswordChangeStatus.InvalidUserName;
					result = false;
				}
				else
				{
					if (Strings.Len(Strings.Trim(oReq.NewPassword)) < 1)
					{
						oRes.Message = "Please enter New password.";
						oRes.Status = PelroRioPasswordChangeStatus.InvalidNewPassword;
						result = false;
					}
					else
					{
						if (Strings.StrComp(oReq.NewPassword, oReq.ConfirmedPassword, CompareMethod.Binary) != 0)
						{
							oRes.Message = "New & Confirm passwords are not matching.\r\nPlease enter same value for New & Confirm Password.";
							oRes.Status = PelroRioPasswordChangeStatus.PasswordMismatch;
							result = false;
						}
						else
						{
							result = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Resets a password in either Login or NewLogin, chosen by whether the user has a login
		/// status. Then it writes the override audit trail and the general audit record in the same
		/// transaction. Returns 1 after a commit and 3 after an audit-failure rollback, and
		/// rethrows after rolling back on exceptions.
		/// </summary>
		private int DB_Override_Password(string I_GroupID, string I_LoginId, string I_NewPwd, string I_EntityID, string I_ReasonMessage, string AuditActionBy, string AuditIP, string CurrentHostName, string CurrentHostOSName, string SessionUserHomeEntityID, string UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath)
		{
			string LQ_VAL2 = string.Empty;
			string DB_OP_TABLE = string.Empty;
			string pass_field_name = string.Empty;
			string misc_2_field = string.Empty;
			string audit_SQL = "";
			IFINIQDBAccess iFINIQDBAccess = null;
			checked
			{
				int result;
				try
				{
					string strLoginStatus = this.DB_Get_Login_Status(I_LoginId);
					PELRORIO_ENCRYPT_DECRYPT pelrorio_ENCRYPT_DECRYPT = new PELRORIO_ENCRYPT_DECRYPT();
					iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					// The entity id arrives as a string and is converted to long for the history
					// settings.
					int intPasswordHistoryCount = LSS_PARAM.Instance().PasswordHistoryCount(Conversions.ToLong(I_EntityID));
					bool bUsePasswordHistory = LSS_PARAM.Instance().UsePasswordHistory(Conversions.ToLong(I_EntityID));
					LSSCommonDB.ComputePasswordHistoryFields(intPasswordHistoryCount, bUsePasswordHistory, I_LoginId, ref pass_field_name, ref misc_2_field);
					if (Operators.CompareString(LSS_PARAM.Instance().KeyGenerationMethod, "", false) == 0 || Operators.CompareString(Strings.UCase(LSS_PARAM.Instance().KeyGenerationMethod), "DEFAULT", false) == 0)
					{
						LQ_VAL2 = pelrorio_ENCRYPT_DECRYPT.Encrypt(Strings.Trim(I_NewPwd));
					}
					else
					{
						if (Operators.CompareString(Strings.UCase(LSS_PARAM.Instance().KeyGenerationMethod), "MSDN", false) == 0)
						{
							// This MSDN path passes PelroRioHashParamStoreAction.SaveToStore as an
							// extra argument, which the change path and the checks do not.
							PELRORIO_ED_PROCESSOR pelrorio_ED_PROCESSOR = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Strings.Trim(I_LoginId), Strings.Trim(I_NewPwd), PelroRioCyptoContext.ApplicationUserPassword, PelroRioHashParamStoreAction.SaveToStore));
							LQ_VAL2 = pelrorio_ED_PROCESSOR.Get_Encrypted_Val();
						}
					}
					IDbDataParameter[] param2 = new IDbDataParameter[8];
					List<IDbDataParameter> SqlParams = new List<IDbDataParameter>();
					SqlParams.Add(iFINIQDBAccess.GetINParameter("@L_Id", Strings.Trim(I_LoginId), DbType.String));
					// The transaction starts after encryption and before the old-row read, so the
					// read, the procedure and both audits share it.
					iFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
					// A non-empty status means the user is in Login. An empty one, which includes
					// a missing Login row, sends the override to NewLogin.
					bool hasLoginStatus = Operators.CompareString(Strings.Trim(strLoginStatus), "", false) != 0;
					DataTable dtLogin_Old;
					if (hasLoginStatus)
					{
						string strSQL = "";
						strSQL = "SELECT * FROM Login WITH(NOLOCK) WHERE L_Id = @L_Id";
						dtLogin_Old = iFINIQDBAccess.GetDataTable(strSQL, SqlParams.ToArray());
						SqlParams = null;
						param2[0] = iFINIQDBAccess.GetINParameter("@LoginID", Strings.Trim(I_LoginId), DbType.String);
						param2[1] = iFINIQDBAccess.GetINParameter("@NewPassword", LQ_VAL2, DbType.String);
						// Dates come from Core_Date rather than DateTime.Today, with expiry set to
						// the current date plus ExpiryDays, each encrypted before sending.
						param2[2] = iFINIQDBAccess.GetINParameter("@EncPWDChangedDate", pelrorio_ENCRYPT_DECRYPT.Encrypt(Core_Date.PelroRioCurrentDate()), DbType.String);
						param2[3] = iFINIQDBAccess.GetINParameter("@EncPWDExpiryDate", pelrorio_ENCRYPT_DECRYPT.Encrypt(Core_Date.PelroRioDate(DateAndTime.DateAdd("d", (double)LSS_PARAM.Instance().ExpiryDays, Conversions.ToDate(Core_Date.PelroRioCurrentDate())))), DbType.String);
						param2[4] = iFINIQDBAccess.GetINParameter("@MiscFieldName", pass_field_name, DbType.String);
						param2[5] = iFINIQDBAccess.GetINParameter("@Misc4Val", misc_2_field, DbType.String);
						param2[6] = iFINIQDBAccess.GetINParameter("@LoginStatusReason", I_ReasonMessage, DbType.String);
						param2[7] = iFINIQDBAccess.GetOUTParameter("@ResultMsg", 1024, DbType.String);
						// Unlike the change procedure, this call gets no login-status parameter;
						// only the status reason is passed.
						iFINIQDBAccess.ExecuteStoredProc("PELRORIO_OverrideLoginPassword", param2);
						// A non-DBNull message that compares greater than an empty string is
						// treated as failure and thrown, and the catch below rolls it back.
						if (!(param2[7].Value is DBNull) && Operators.ConditionalCompareObjectGreater(param2[7].Value, "", false))
						{
							throw new Exception("Failed to override password. PELRORIO_OverrideLoginPassword encountered problems!", null);
						}
						DB_OP_TABLE = "Login";
						audit_SQL = DB_Com_Methods.AuditSQLFromSP("PELRORIO_OverrideLoginPassword", param2);
					}
					else
					{
						string strSQL = "";
						strSQL = "";
						strSQL = "SELECT * FROM NewLogin WITH(NOLOCK) WHERE L_Id = @L_Id";
						dtLogin_Old = iFINIQDBAccess.GetDataTable(strSQL, SqlParams.ToArray());
						bool userExists = !Information.IsNothing(dtLogin_Old) && dtLogin_Old.Rows.Count > 0;
						if (!userExists)
						{
							// NewLogin must hold the row. Otherwise this exception rolls back the
							// open transaction and reaches OverridePassword as ExceptionOccurred.
							throw new Exception("Password override failed! No user found with user id = " + Strings.Trim(I_LoginId));
						}
						IDataParameter[] newLoginParams = new IDataParameter[4];
						newLoginParams[0] = iFINIQDBAccess.GetINParameter("@LoginID", Strings.Trim(I_LoginId), DbType.String);
						newLoginParams[1] = iFINIQDBAccess.GetINParameter("@NewPassword", LQ_VAL2, DbType.String);
						newLoginParams[2] = iFINIQDBAccess.GetOUTParameter("@ResultMsg", 1024, DbType.String);
						IDataParameter[] param3 = newLoginParams;
						iFINIQDBAccess.ExecuteStoredProc("PELRORIO_OverrideNewLoginPassword", param3);
						if (!(param3[2].Value is DBNull) && Operators.ConditionalCompareObjectGreater(param3[2].Value, "", false))
						{
							throw new Exception("Failed to override password. PELRORIO_OverrideNewLoginPassword encountered problems!", null);
						}
						DB_OP_TABLE = "NewLogin";
						audit_SQL = DB_Com_Methods.AuditSQLFromSP("PELRORIO_OverrideNewLoginPassword", param3);
					}
					// The audit trail receives this accessor, so it joins the open transaction
					// instead of committing on its own. It also gets the pre-update row as its old
					// values.
					Database_Transaction_Response returnValue = this.DB_InsertUpdate_PasswordOverride_AuditTrail(DB_OP_TABLE, "U", I_LoginId, Conversions.ToLong(I_EntityID), AuditActionBy, AuditIP, dtLogin_Old, iFINIQDBAccess);
					if (returnValue == Database_Transaction_Response.Db_Successful)
					{
						// The session entity id and start time arrive as strings and are converted
						// back here. The action is recorded as "Override Password" under
						// AuditActionBy.
						returnValue = PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "Override Password", "User : " + I_LoginId, CurrentHostName, AuditIP, CurrentHostOSName, AuditActionBy, Conversions.ToInteger(SessionUserHomeEntityID), Conversions.ToDate(UserSessionStartedAt), ApplicationMode, ApplicationStartupPath, audit_SQL, "", iFINIQDBAccess);
					}
					if (returnValue == Database_Transaction_Response.Db_Successful)
					{
						iFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
						result = 1;
					}
					else
					{
						iFINIQDBAccess.RollBackTransaction(true);
						result = 3;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					if (!Information.IsNothing(iFINIQDBAccess))
					{
						iFINIQDBAccess.RollBackTransaction(true);
					}
					result = 0;
					throw;
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the field converted to Boolean for the Login table (name matched
		/// case-insensitively) and false for any other table, so NewLogin audit rows record false
		/// for these flags.
		/// </summary>
		private bool FALSE_If_NewLogin(DataRow dR, string sFieldName, string sTableName)
		{
			bool result;
			if (Operators.CompareString(sTableName.ToUpper(), "LOGIN", false) == 0)
			{
				result = Conversions.ToBoolean(DB_Com_Methods.Get_Record_Value(dR, sFieldName));
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns the field's value for the Login table and an empty string for NewLogin or any
		/// other name.
		/// </summary>
		private string NULL_If_NewLogin(DataRow dR, string sFieldName, string sTableName)
		{
			string strReturn = "";
			bool isLoginTable = Operators.CompareString(sTableName.ToUpper(), "LOGIN", false) == 0;
			string result;
			if (isLoginTable)
			{
				strReturn = DB_Com_Methods.Get_Record_Value(dR, sFieldName);
			}
			else
			{
				if (Operators.CompareString(sTableName.ToUpper(), "NEWLOGIN", false) == 0)
				{
					strReturn = "";
				}
			}
			result = strReturn;
			return result;
		}

		/// <summary>
		/// Writes one override audit row through PELRORIO_PASSWORD_OVERRIDE_AUDITTRAIL, taking old
		/// values from dtLogin_Old. With no accessor passed, it creates one and owns the
		/// transaction through bBeganTran. With one passed, it never begins, commits or rolls back,
		/// and leaves that to the caller.
		/// </summary>
		private Database_Transaction_Response DB_InsertUpdate_PasswordOverride_AuditTrail(string I_strTableName, string strIUDType, string I_strLoginId, long HomeEntityID, string AuditActionBy, string CurrentHostIPAddress, DataTable dtLogin_Old = null, IFINIQDBAccess oDBAccessor = null)
		{
			checked
			{
				Database_Transaction_Response result;
				int LOG_SEQ_ID = 0;
				int AUDIT_ID = 0;
				IDataParameter[] parameters = new IDataParameter[37];
				string HostIP = "";
				bool bBeganTran = false;
				try
				{
					if (Information.IsNothing(oDBAccessor))
					{
						oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
						bBeganTran = true;
					}
					HostIP = CurrentHostIPAddress;
					// The host IP is cut to its first 20 characters before it is sent.
					HostIP = Strings.Left(HostIP, 20);
					// When the table does not exist, the insert is skipped and the method still
					// reports Db_Successful.
					if (oDBAccessor.IsTableExists(I_strTableName))
					{
						// With no old row there is nothing to audit, so the call fails before any
						// transaction or id lookup.
						if (Information.IsNothing(dtLogin_Old) || dtLogin_Old.Rows.Count <= 0)
						{
							result = Database_Transaction_Response.DB_Unsuccessful;
							return result;
						}
						if (bBeganTran)
						{
							oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
						}
						if (Operators.CompareString(Strings.Trim(I_strTableName), "Login", false) == 0)
						{
							// Sequence and audit ids are the next values from the log table
							// matching the audited table; any other table name leaves both at 0.
							LOG_SEQ_ID = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "SequenceID");
							AUDIT_ID = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "AuditId");
						}
						else
						{
							if (Operators.CompareString(Strings.Trim(I_strTableName), "NewLogin", false) == 0)
							{
								LOG_SEQ_ID = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "SequenceID");
								AUDIT_ID = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "AuditId");
							}
						}
						parameters[0] = oDBAccessor.GetINParameter("@TableName", I_strTableName, DbType.String);
						parameters[1] = oDBAccessor.GetIntParameter("@AuditID", AUDIT_ID);
						parameters[2] = oDBAccessor.GetIntParameter("@SequenceID", LOG_SEQ_ID);
						parameters[3] = oDBAccessor.GetINParameter("@UserID", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "L_Id"), DbType.String);
						parameters[4] = oDBAccessor.GetINParameter("@IUDType", strIUDType, DbType.String);
						// The entity-id column depends on the table: Login_Entity_Id for Login and
						// NL_Entity_Id otherwise. It is read through a late-bound call to
						// Get_Record_Value.
						parameters[5] = oDBAccessor.GetINParameter("@UserHomeEntityId", Conversions.ToString(NewLateBinding.LateGet(null, typeof(DB_Com_Methods), "Get_Record_Value", new object[]
						{
							dtLogin_Old.Rows[0],
							RuntimeHelpers.GetObjectValue(Interaction.IIf(Operators.CompareString(I_strTableName.ToUpper(), "LOGIN", false) == 0, "Login_Entity_Id", "NL_Entity_Id"))
						}, null, null, null)), DbType.String);
						parameters[6] = oDBAccessor.GetINParameter("@HostIPAddress", HostIP, DbType.String);
						parameters[7] = oDBAccessor.GetINParameter("@AuditLoginID", AuditActionBy, DbType.String);
						parameters[8] = oDBAccessor.GetINParameter("@OLD_IPAddress", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "IP_Address"), DbType.String);
						parameters[9] = oDBAccessor.GetINParameter("@OLD_LoginStatus", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Status", I_strTableName), DbType.String);
						// Booleans are sent as -1 for true and 0 for false. A true Active flag on
						// a Login row becomes -1, while a NewLogin row always sends 0.
						parameters[10] = oDBAccessor.GetIntParameter("@OLD_Active", -(this.FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Active", I_strTableName) ? 1 : 0));
						parameters[11] = oDBAccessor.GetINParameter("@OLD_GroupID", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "U_Id"), DbType.String);
						parameters[12] = oDBAccessor.GetINParameter("@OLD_Password1", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "Password_1"), DbType.String);
						parameters[13] = oDBAccessor.GetINParameter("@OLD_Password2", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "Password_2"), DbType.String);
						parameters[14] = oDBAccessor.GetIntParameter("@OLD_Select_Access", -(this.FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Select_Access", I_strTableName) ? 1 : 0));
						parameters[15] = oDBAccessor.GetIntParameter("@OLD_Insert_Access", -(this.FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Insert_Access", I_strTableName) ? 1 : 0));
						parameters[16] = oDBAccessor.GetIntParameter("@OLD_Update_Access", -(this.FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Update_Access", I_strTableName) ? 1 : 0));
						parameters[17] = oDBAccessor.GetIntParameter("@OLD_Delete_Access", -(this.FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Delete_Access", I_strTableName) ? 1 : 0));
						parameters[18] = oDBAccessor.GetINParameter("@OLD_Host", DB_Com_Methods.Get_Record_Value(dtLogin_Old.Rows[0], "Host"), DbType.String);
						parameters[19] = oDBAccessor.GetIntParameter("@OLD_Printer", -(this.FALSE_If_NewLogin(dtLogin_Old.Rows[0], "Printer", I_strTableName) ? 1 : 0));
						// These columns go through NULL_If_NewLogin, so a NewLogin audit sends
						// empty strings for the encrypted dates, Misc1 to Misc11, the status and
						// the status reason.
						parameters[20] = oDBAccessor.GetINParameter("@OLD_EncPasswordChangedDate", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Password_Changed", I_strTableName), DbType.String);
						parameters[21] = oDBAccessor.GetINParameter("@OLD_EncPasswordExpiryDate", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Password_Expiry", I_strTableName), DbType.String);
						parameters[22] = oDBAccessor.GetINParameter("@OLD_Misc1", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc1", I_strTableName), DbType.String);
						parameters[23] = oDBAccessor.GetINParameter("@OLD_Misc2", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc2", I_strTableName), DbType.String);
						parameters[24] = oDBAccessor.GetINParameter("@OLD_Misc3", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc3", I_strTableName), DbType.String);
						parameters[25] = oDBAccessor.GetINParameter("@OLD_Misc4", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc4", I_strTableName), DbType.String);
						parameters[26] = oDBAccessor.GetINParameter("@OLD_Misc5", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc5", I_strTableName), DbType.String);
						parameters[27] = oDBAccessor.GetINParameter("@OLD_Misc6", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc6", I_strTableName), DbType.String);
						parameters[28] = oDBAccessor.GetINParameter("@OLD_Misc7", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc7", I_strTableName), DbType.String);
						parameters[29] = oDBAccessor.GetINParameter("@OLD_Misc8", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc8", I_strTableName), DbType.String);
						parameters[30] = oDBAccessor.GetINParameter("@OLD_Misc9", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc9", I_strTableName), DbType.String);
						parameters[31] = oDBAccessor.GetINParameter("@OLD_Misc10", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc10", I_strTableName), DbType.String);
						parameters[32] = oDBAccessor.GetINParameter("@OLD_Misc11", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "Misc11", I_strTableName), DbType.String);
						parameters[33] = oDBAccessor.GetINParameter("@OLD_LoginStatusReason", this.NULL_If_NewLogin(dtLogin_Old.Rows[0], "L_Status_Reason", I_strTableName), DbType.String);
						// The output message holds up to 512 characters and is never inspected;
						// only the procedure's Boolean return decides success.
						parameters[34] = oDBAccessor.GetOUTParameter("@ResultMsg", 512, DbType.String);
						// A false return rolls back only a transaction this method began, then
						// reports DB_Unsuccessful.
						if (!oDBAccessor.ExecuteStoredProc("PELRORIO_PASSWORD_OVERRIDE_AUDITTRAIL", parameters))
						{
							if (bBeganTran)
							{
								oDBAccessor.RollBackTransaction(true);
							}
							result = Database_Transaction_Response.DB_Unsuccessful;
							return result;
						}
					}
					if (bBeganTran)
					{
						oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
					}
					result = Database_Transaction_Response.Db_Successful;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					result = Database_Transaction_Response.DB_Unsuccessful;
					if (bBeganTran && !Information.IsNothing(oDBAccessor))
					{
						oDBAccessor.RollBackTransaction(true);
					}
					throw;
				}
				return result;
			}
		}

		/// <summary>
		/// Password-rule validator shared by every change, check and override call; assigned once
		/// in the constructor.
		/// </summary>
		private IPelroRioPasswordValidator oPwdValidator;
	}
}
