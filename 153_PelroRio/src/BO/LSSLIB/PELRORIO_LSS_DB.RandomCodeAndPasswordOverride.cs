/*
 * Handles the database side of user access and password maintenance. It sets
 * New_Application_Access on granted ApplicationAccess rows for each group, and asks a stored
 * procedure to clean up a deleted group. It also screens a login and email pair and then overrides
 * a Login password with a generated code. DB_ValidateLoginIDExist checks NewLogin and Login, then
 * hands off to Change_PasswordOverride. That method uses GenerateRandomCode and NextRandomIndex
 * when it must generate the password, encrypts the password according to LSS_PARAM, updates Login
 * and Users in one transaction and writes audit records. Methods with an optional accessor create
 * one from the factory when none is passed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.BO.LSSLIB
{


internal partial class PELRORIO_LSS_DB
{
	/// <summary>
	/// For each row in drGroup, reads the ApplicationAccess row for that group and application,
	/// sets its New_Application_Access flag, and writes an audit record from the values read. When
	/// oDBAcc is null it creates its own accessor and runs one transaction per group, so groups
	/// already committed stay committed if a later group fails. With a supplied accessor it never
	/// begins, commits or rolls back; transaction control stays with the caller.
	/// </summary>
	private  Database_Transaction_Response DB_Update_AppAccess_RevokePending_MC_DIVISION(string LoggedInUserID, string LoggedInHomeEntityID, int DivisionID, string ApplicationAccessUserID, string I_strApplicationId, string I_IUDType, string CurrentHostIPAddress, DataRow[] drGroup, IFINIQDBAccess oDBAcc = null)
			{
				var functionReturnValue = default(Database_Transaction_Response);
				var blnDBAccStatus = false;
				var oSQLSB = new StringBuilder();
				List<IDbDataParameter> oInDCol;
				int intDBTransStatus = -1;

				try
				{
					if (object.ReferenceEquals(oDBAcc, null))
					{
						// Records that this method created the accessor, so this method alone
						// begins, commits and rolls back transactions on it.
						blnDBAccStatus = true;
						// intialize the database accessor
						oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

					}

					foreach (DataRow oCurrentRow in drGroup)
					{
                        // The group ID from each row is matched against U_Id in ApplicationAccess,
                        // so every row must carry a GroupID column.
                        string LoggedInGroupID = (string)DB_Com_Methods.Get_Record_Value(oCurrentRow, "GroupID");
						oInDCol = new List<IDbDataParameter>();
						// start DB transactions
						if (blnDBAccStatus)
						{
							oDBAcc.BeginTransaction(OnErrorAction.DoNothing);
						}

						oSQLSB = new StringBuilder();
						oSQLSB.Append(" SELECT * FROM ApplicationAccess  WITH(NOLOCK) ");
						oSQLSB.Append(" WHERE 1 = 1");
						oSQLSB.Append(" AND U_Id = @GroupID");
						oSQLSB.Append(" AND App_Id = @ApplicationID");
						oInDCol.Add(oDBAcc.GetINParameter("@GroupID", LoggedInGroupID, DbType.String));
						oInDCol.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
						// Read before the update so the audit trail gets the values as they were.
						// The audit call takes Rows[0], so a group with no matching row raises an
						// exception that the catch block rolls back and rethrows.
						var dtCurRecord = oDBAcc.GetDataTable(oSQLSB.ToString(), oInDCol.ToArray());

						oSQLSB.Clear();
						oInDCol.Clear();
						oSQLSB.Append(" UPDATE ApplicationAccess  WITH(ROWLOCK) ");
						oSQLSB.Append(" SET New_Application_Access = 1");
						oSQLSB.Append(" WHERE U_Id = @GroupID ");
						oSQLSB.Append(" AND App_Id = @ApplicationID");
						oSQLSB.Append(" AND Application_Access = 1");
						// Only rows with granted access whose flag is still 0 are changed, so
						// running the update again for the same group matches no further rows.
						oSQLSB.Append(" AND New_Application_Access = 0");
						oInDCol.Add(oDBAcc.GetINParameter("@GroupID", LoggedInGroupID, DbType.String));
						oInDCol.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

				// The audit record is written through the same accessor, so inside an owned
				// transaction it commits or rolls back together with the update.
				if (oDBAcc.ExecuteSQL(oSQLSB.ToString(), oInDCol.ToArray()))
				{
					// User level audittrail
					Core_Const.ProcessStatus RetVal = DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, Conversions.ToInteger(LoggedInHomeEntityID), I_IUDType, dtCurRecord.Rows[0], CurrentHostIPAddress, DivisionID, oDBAcc);
					if (RetVal == Core_Const.ProcessStatus.PS_Successful)
					{
						if (blnDBAccStatus)
						{
							oDBAcc.CommitTransaction(OnErrorAction.DoNothing, true);
						}

						// 0 marks this group as committed; 1 marks a failed update or a failed
						// audit.
						intDBTransStatus = 0;
					}
					else
					{
						if (blnDBAccStatus)
						{
							oDBAcc.RollBackTransaction(true);
						}

						intDBTransStatus = 1;
					}
				}
				else
				{
					if (blnDBAccStatus)
					{
						oDBAcc.RollBackTransaction(true);
					}

					intDBTransStatus = 1;
				}

				}

				// Each group overwrites the status, so the result reflects only the last group;
				// with no groups it defaults to COMMIT_SUCCESS.
				switch (intDBTransStatus)
				{
					case 0:
						functionReturnValue = Database_Transaction_Response.Db_Successful;
						break;
					case 1:
						functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
						break;
					default:
						functionReturnValue = Database_Transaction_Response.Db_Successful;
						break;
				}

			}
				catch (Exception ex)
			{
				// Rolls back only when this method opened the transaction; a caller's transaction
				// is left for the caller.
				if (blnDBAccStatus && !object.ReferenceEquals(oDBAcc, null))
				{
					// exception, roll back the transaction
					oDBAcc.RollBackTransaction(true);
				}

				functionReturnValue = Database_Transaction_Response.Db_Error;
				throw;
			}
			finally
			{
				oSQLSB = null;
				oDBAcc = null;
			}


			return functionReturnValue;
		}


		/// <summary>
		/// Asks the PELRORIO_SP_CLEAN_GROUP_INFO stored procedure to clean up a group, passing the
		/// group and audit details as one XML document and returning the procedure's boolean
		/// result. Any exception is swallowed and reported as false.
		/// </summary>
		internal  bool DB_Clean_Group_Info(string GroupID, string CurrentHostName, string AuditIP, string CurrentHostOSName, string AuditActionBy, IFINIQDBAccess oDBAccessor = null)
		{
			var functionReturnValue = false;
			// string.Compare gives 0 for an empty GroupID and a negative value for null, so both
			// return false before any database work.
			if (string.Compare(GroupID, "", false) <= 0)
			{
				functionReturnValue = false;
				return functionReturnValue;
			}
			string oInDXML = string.Empty;
			try
			{
		// initialize the database accessor
				List<IDbDataParameter> oINDColl;
				if (Information.IsNothing(oDBAccessor))
				{
					oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				// prepare input XML
				DataSet oD = new DataSet("FilterParams");
				// The DataSet and table names become the XML element names, giving
				// <FilterParams><GroupInfo><DeletedGroupID>…</DeletedGroupID>…</GroupInfo></FilterParams>,
				// so renaming either changes the document the procedure receives.
				var oTables = oD.Tables.Add("GroupInfo");
				oTables.Columns.Add("DeletedGroupID", typeof(string));
				oTables.Columns.Add("CurrentHostName", typeof(string));
				oTables.Columns.Add("AuditIP", typeof(string));
				oTables.Columns.Add("CurrentHostOSName", typeof(string));
				oTables.Columns.Add("AuditActionBy", typeof(string));

				// Values are matched to columns by position, so this argument order must follow
				// the Columns.Add calls above.
				oTables.Rows.Add(GroupID, CurrentHostName, AuditIP, CurrentHostOSName, AuditActionBy);
				oD.AcceptChanges();
				oInDXML = oD.GetXml();

				oINDColl = new List<IDbDataParameter>();
				oINDColl.Add(oDBAccessor.GetINParameter("@FilterParamXML", oInDXML, System.Data.DbType.Xml));
				// @ResultMsg is an output parameter of up to 256 characters; its value is not read
				// back here.
				oINDColl.Add(oDBAccessor.GetOUTParameter("@ResultMsg", 256, System.Data.DbType.String));

				functionReturnValue = oDBAccessor.ExecuteStoredProc("PELRORIO_SP_CLEAN_GROUP_INFO", oINDColl.ToArray());

			}
			catch (Exception ex)
			{
		// we need not catvh the exception and return the boolean.
		return false;
			}

		// return function status
			return functionReturnValue;
		}


		/// <summary>
		/// Checks that a login ID and email pair belongs to an enabled, active, unlocked user and,
		/// if so, resets the password through Change_PasswordOverride. Reasons for refusal come
		/// back in errmsg. NewPass, U_ID and Login_Entity_Id are filled only on the path that
		/// reaches the password change.
		/// </summary>
		public  Database_Transaction_Response DB_ValidateLoginIDExist(string LoginID, string EmailID, string IPAddress, string PasswordHistoryCount, string oLSS_Password_NotificationMethod, string UsePasswordHistory, string G_EnableMultiEntity, string I_GlobalServerDateTime, [Optional, DefaultParameterValue("")] ref string errmsg, [Optional, DefaultParameterValue("")] ref string NewPass, [Optional, DefaultParameterValue("")] ref string U_ID, [Optional, DefaultParameterValue("")] ref string Login_Entity_Id)
		{
			var functionReturnValue = default(Database_Transaction_Response);


			IFINIQDBAccess oDBAcc;
			List<IDbDataParameter> InPara;
			var sbSQL = new StringBuilder();
			try
			{
				// Check Login is Not Exists in APPROVAL TABLE
				oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				sbSQL = new StringBuilder();
				// A match in NewLogin means the account is still awaiting approval, so the request
				// is refused before Login is read.
				sbSQL.AppendLine(" SELECT  L_Id,U_Id,Primary_Email_Address FROM NewLogin " + DB_Com_Methods.WNLC() + " WHERE ");
				sbSQL.AppendLine(" L_ID = @LoginID and Primary_Email_Address=@Primary_Email_Address ");

				InPara = new List<IDbDataParameter>();
				InPara.Add(oDBAcc.GetINParameter("@LoginID", LoginID, DbType.String));
				InPara.Add(oDBAcc.GetINParameter("@Primary_Email_Address", EmailID, DbType.String));

				var dt = oDBAcc.GetDataTable(sbSQL.ToString(), InPara.ToArray());

				if (dt.Rows.Count > 0)
				{
					errmsg = "User " + LoginID + " is not authorised,please contact authoriser !!";
					functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
					return functionReturnValue;
				}

				sbSQL.Clear();
				sbSQL.AppendLine(" SELECT  Login_Entity_Id,U_Id,Primary_Email_Address,L_Status,Active,COALESCE(Lockrequest_YN, 'N') as Lockrequest_YN FROM Login " + DB_Com_Methods.WNLC() + " WHERE ");
				// Only statuses N, E and D are read; a pair with any other status falls to the
				// invalid user branch. COALESCE turns a missing lock request into N.
				sbSQL.AppendLine(" L_Status in ('N','E','D') and  L_ID = @LoginID and Primary_Email_Address=@Primary_Email_Address ");

				InPara = new List<IDbDataParameter>();
				InPara.Add(oDBAcc.GetINParameter("@LoginID", LoginID, DbType.String));
				InPara.Add(oDBAcc.GetINParameter("@Primary_Email_Address", EmailID, DbType.String));

		DataTable oDS_INSTANCE = new DataTable("dtres");
				oDS_INSTANCE = oDBAcc.GetDataTable(sbSQL.ToString(), InPara.ToArray());

				if (! Information.IsNothing(oDS_INSTANCE))
				{
					// The checks run in order and stop at the first hit. First comes status D.
					// Next comes Active equal to 0 or to false in any case, which covers a bit
					// column's False. Then comes Lockrequest_YN equal to exactly Y or to YES in
					// any case. Last comes a missing notification setting.
					if (oDS_INSTANCE.Rows.Count > 0)
					{
						// Check for Disabled Or Lock
						if (string.Compare(oDS_INSTANCE.Rows[0]["L_Status"].ToString(), "D", false) == 0)
						{
							errmsg = "User " + LoginID + " is disabled, please contact your administrator !!";
							functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
							return functionReturnValue;
						}
						else if (string.Compare(oDS_INSTANCE.Rows[0]["Active"].ToString(), "0", false) == 0 | string.Compare(oDS_INSTANCE.Rows[0]["Active"].ToString().ToUpper(), "FALSE", false) == 0)
						{
							errmsg = "User " + LoginID + " is Deactivated, please contact your authoriser !!";
							functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
							return functionReturnValue;
						}
						else if (string.Compare(oDS_INSTANCE.Rows[0]["Lockrequest_YN"].ToString(), "Y", false) == 0 | string.Compare(oDS_INSTANCE.Rows[0]["Lockrequest_YN"].ToString().ToUpper(), "YES", false) == 0)
						{
							errmsg = "User " + LoginID + " is disabled, please contact your administrator !!";
							functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
							return functionReturnValue;
						}
						else if (string.Compare(oLSS_Password_NotificationMethod, "", false) == 0 | string.Compare(oLSS_Password_NotificationMethod, "NONE", false) == 0)
						{
							// Reached only after the user passes the status checks; a missing
							// setting is reported as Db_Error rather than DB_Unsuccessful.
							errmsg = " LSS_Password_NotificationMethod setting missing";
							functionReturnValue = Database_Transaction_Response.Db_Error;
							return functionReturnValue;
						}
						else
						{
                            // U_ID is set to the login ID itself. The Login row's U_Id column is
                            // what is passed to Change_PasswordOverride as the group ID.
                            U_ID = LoginID;
							// The password change that follows always auto-generates (flag true,
							// length 8) and uses YES, so the account is unlocked and the new code
							// comes back through NewPass.
							Login_Entity_Id = oDS_INSTANCE.Rows[0]["Login_Entity_Id"].ToString();
						}

						// sucess Check Password 
                        if (Change_PasswordOverride(LoginID, ref NewPass, "", Conversions.ToInteger(PasswordHistoryCount), UsePasswordHistory, G_EnableMultiEntity, oDS_INSTANCE.Rows[0]["U_Id"].ToString(), I_GlobalServerDateTime, IPAddress, LoginID, true, 8, "YES"))
                            functionReturnValue = Database_Transaction_Response.Db_Successful;
                        else
                            functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;

                        NewPass = NewPass;
					}
					else
					{
						// Reached when no Login row with status N, E or D matches the pair.
						errmsg = "Invalid user name or email id";
						functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
					}
				}
				else
				{
					// there is no data found
					functionReturnValue = Database_Transaction_Response.DB_Unsuccessful;
				}

			}
			catch (Exception ex)
			{
				functionReturnValue = Database_Transaction_Response.Db_Error;
				throw;
			}


			return functionReturnValue;
		}


		/// <summary>
		/// Builds a code of CodeLength + 1 characters with no repeated character: the first five
		/// come from the letter-and-symbol set and the rest from the digit set. For example,
		/// CodeLength 8 gives five letters or symbols followed by four digits, and CodeLength 3
		/// gives four characters, all from the first set.
		/// </summary>
		public static string GenerateRandomCode(int CodeLength = 8)
		{
			var functionReturnValue = default(string);

			try
			{
				var RandomCode = new StringBuilder();
				// NextRandomIndex is called with a minimum of 1, so index 0 of each set is never
				// picked, and characters listed twice are drawn about twice as often.
				var allowableChars = "$$%%abcdefghjjkmmnppqrttuvwxyzABCDEFGHJJKLMNPPQRTTUVWXYZ".ToCharArray();
				// The set holds eight distinct digits and each may appear once, so CodeLength + 1
				// - 5 has to stay at or below eight.
				var numbersAllowed = "2223456789".ToCharArray();

				using (var rand = new RNGCryptoServiceProvider())
				{
				for (int i = 0, loopTo = CodeLength; i <= loopTo; i++)
				{
					// The length of the code built so far, not the loop counter, picks the set:
					// letters and symbols are drawn until five characters are accepted.
					if (RandomCode.Length < 5)
					{
						var index = NextRandomIndex(rand, 1, allowableChars.Length);
						if (! RandomCode.ToString().Contains(allowableChars.GetValue(index).ToString()))
						{
							RandomCode.Append(RuntimeHelpers.GetObjectValue(allowableChars.GetValue(index)));
						}
						else
						{
							// A duplicate is dropped and the counter stepped back, so the same
							// position is drawn again; the loop advances only on an accepted
							// character.
							i -= 1;
						}
					}
					else
					{
						var index = NextRandomIndex(rand, 1, numbersAllowed.Length);
						if (! RandomCode.ToString().Contains(numbersAllowed.GetValue(index).ToString()))
						{
							RandomCode.Append(RuntimeHelpers.GetObjectValue(numbersAllowed.GetValue(index)));
						}
						else
						{
							i -= 1;
						}
					}
				}
				}

				functionReturnValue = RandomCode.ToString().Trim();

				return functionReturnValue;
			}
            catch (Exception ex)
			{
				throw;
			}
		}

		// returns a uniformly distributed value in [minValue, maxValue) from a cryptographic source
		private static int NextRandomIndex(RandomNumberGenerator rand, int minValue, int maxValue)
		{
			// An empty or inverted range returns minValue without drawing.
			if (maxValue <= minValue)
			{
				return minValue;
			}

			uint range = (uint)(maxValue - minValue);
			// limit is the largest multiple of range that fits in a uint, and draws at or above it
			// are repeated so every result is equally likely. For example, range 10 gives
			// uint.MaxValue % 10 = 5 and limit 4294967290, so only the six values from 4294967290
			// to 4294967295 are redrawn.
			uint limit = uint.MaxValue - (uint.MaxValue % range);
			var buffer = new byte[4];
			uint value;
			do
			{
				rand.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			}
			while (value >= limit);

			// For example, minValue 1, maxValue 10 and value 23 give range 9 and return 1 + 23 % 9
			// = 6.
			return (int)(minValue + (value % range));
		}

		// Public function used by Admin to change password on call,expry,new account
		// With no defalut password
		public bool Change_PasswordOverride(string I_UserId, ref string I_NewPwd, string strUseExternalLoginKey, int intPasswordHistoryCount, string strUsePasswordHistory, string g_EnableMultiEntity, string I_GroupID, string GlobalServerDateTime, string I_StrIPAddress, string LoggedIn_LID, bool I_AutoGenPasswd = false, int I_PasswdLength = 8, string generatePassOnUnlockUser_YN = "YES")
		{
			// Sets a Login password, generated when I_AutoGenPasswd is true, and unlocks the
			// account in one transaction, then writes a Login audit record and an activity audit
			// entry. It returns false when the update or either audit fails or the transaction
			// code throws. Errors raised before the transaction starts are rethrown.
			var functionReturnValue = false;
			try
			{
				var sb = new StringBuilder();
		// Common encryptor class
				PELRORIO_ENCRYPT_DECRYPT oED = new PELRORIO_ENCRYPT_DECRYPT();
				int iRetVal;

				// Added variable  for audit changes
				var oSQLSB = new StringBuilder();
		// Parameter Builder Class
		var oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
		IDbDataParameter[] oParam = null;
		oParam = new IDbDataParameter[11];
				var strEncrptedPass = "";
				oSQLSB.Append("");
				// Auto Generate Password
				if (I_AutoGenPasswd)
				{
					I_NewPwd = string.Empty;
					// The generated code has I_PasswdLength + 1 characters and is written back
					// through the ref parameter, so the caller receives it.
					I_NewPwd = GenerateRandomCode(I_PasswdLength);
				}

				// check is FISTIPD / MSC 
		string strNetworkType = LSS_PARAM.Instance().KeyGenerationMethod;
				// An empty or DEFAULT method uses the common encryptor, and MSDN uses the
				// crypto-context processor keyed by user ID. Any other value leaves sb empty.
				if (string.Compare(strNetworkType, "", false) == 0 | string.Compare(strNetworkType, "DEFAULT", false) == 0)
				{
					strEncrptedPass = oED.Encrypt(Strings.Trim(I_NewPwd));
					// change password field for PELRORIO FISTIPD , MPN
					sb.Append(strEncrptedPass);
				}
				else if (string.Compare(strNetworkType, "MSDN", false) == 0)
				{
					// we have added an object PELRORIO_ED_PROCESSOR to cater the needs of the crypto context
					strEncrptedPass = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Strings.Trim(I_UserId), Strings.Trim(I_NewPwd), PelroRioCyptoContext.ApplicationUserPassword, PelroRioHashParamStoreAction.SaveToStore)).Get_Encrypted_Val(PelroRioCyptoContext.ApplicationUserPassword);
					// Message Security Computing Hash Value
					sb.Append(Core_String.RemoveEscapeCharacter(strEncrptedPass).ToString());
				}
				Core_String.RemoveEscapeCharacter(sb.ToString());
	// Split always returns at least one piece, so this block always runs. It rejoins the pieces
	// with two quotes, doubling each single quote: ab'c becomes ab''c.
	if (sb.ToString().Split(System.Convert.ToChar("'")).Length > 0)
	{
					var AdivedPass = new StringBuilder();
		for (int i = 0, loopTo = sb.ToString().Split(System.Convert.ToChar("'")).Length - 1; i <= loopTo; i++)
		{
			if (i == 0)
			{
								AdivedPass.Append(sb.ToString().Split(System.Convert.ToChar("'")).GetValue(i));
			}
			else
			{
								AdivedPass.Append("''").Append(sb.ToString().Split(System.Convert.ToChar("'")).GetValue(i));

			}
		}

		sb = AdivedPass;
	}
				var strExpiryPassword = "";
				var strNextPassword = "";
				IDbDataParameter[] oInDCol = new IDbDataParameter[2];
				// The Login row is read before the update, both as the before-image for the audit
				// trail and as the source of Login_Entity_Id.
				oSQLSB.Append("Select * from Login " + DB_Com_Methods.WNLC() + " WHERE L_Id = @I_UserId");
				oInDCol[0] = oDBAccessor.GetINParameter("@I_UserId", I_UserId, DbType.String);
				var dsPasswordExpiry = oDBAccessor.GetDataTable(oSQLSB.ToString(), oInDCol);

				// Compute the password history fields
                bool UsePasswordHistory;
		// Only the exact strings Y and YES turn history on; lowercase or any other value turns it
		// off.
		switch (strUsePasswordHistory)
		{
			case var @case when @case == "Y":
			case var case1 when case1 == "YES":
			{
							UsePasswordHistory = true;
							break;
						}
			default:
			{
							UsePasswordHistory = false;
							break;
						}
		}
				// strExpiryPassword comes back as a column name that is concatenated into the
				// UPDATE text, so it must name a Login column; strNextPassword is the value stored
				// in Misc4.
				LSSCommonDB.ComputePasswordHistoryFields(intPasswordHistoryCount, UsePasswordHistory, I_UserId, ref strExpiryPassword, ref strNextPassword);
				// 'DateTime.Now' used 
		int varPasswordResetPeriod = System.Convert.ToInt32(System.Math.Round(LSS_PARAM.Instance().ExpiryDays));
				// default expiry period
				if (varPasswordResetPeriod <= 0)
				{
					// ExpiryDays is rounded first, so values that round to 0 or below, such as 0.4
					// or -3, fall back to 30 days.
					varPasswordResetPeriod = 30;
				}
				// Both dates use the local clock in dd-MMM-yyyy form and are stored encrypted; the
				// expiry is today plus the reset period in days.
				var dat_strChangePassword = oED.Encrypt(Strings.Format(System.DateTime.Now, "dd-MMM-yyyy"));
				var strExpiryDate = Strings.Format(DateAndTime.DateAdd("d", varPasswordResetPeriod, System.DateTime.Now), "dd-MMM-yyyy");
				var dat_strExpiryPassword = oED.Encrypt(strExpiryDate);
				oSQLSB.Length = 0;
				// Update the DB 
				switch (generatePassOnUnlockUser_YN)
                {
                    // Y or YES writes the new value to both password columns and the history
                    // column, records the change and expiry dates, sets L_Status to N and sets
                    // U_Status to E where it was B. N or NO only sets L_Status to E and does the
                    // same Users update. Any other value leaves the statement text empty. The
                    // Users row is matched on the login ID.
                    case var case2 when case2 == "Y":
                    case var case3 when case3 == "YES":
                        {
								// reset password and send notification to user
								oSQLSB.Append("Update Login set Password_1=@EncryptedData").Append(",Password_2=@EncryptedData")
                        .Append(",L_Password_Changed=@strChangePasswordDate" + ",L_Password_Expiry=@strExpiryPasswordDate " + "," + strExpiryPassword + " = @EncryptedData")
                        .Append(",Misc4=@strNextMisc" + "  where U_Id= @I_GroupID and L_Id= @I_UserId");

								// clear bad login count
								oSQLSB.Append(";").Append("Update Login set L_Status='N' where U_Id= @I_GroupID and L_Id= @I_UserId;Update Users Set U_Status = 'E' Where U_Id = @I_UserId AND U_Status = 'B';");
								break;
                        }

                    case var case4 when case4 == "N":
                    case var case5 when case5 == "NO":
						{
							// unlock user without changing the password
							oSQLSB.Append("Update Login set L_Status='E' where U_Id= @I_GroupID and L_Id= @I_UserId;Update Users Set U_Status = 'E' Where U_Id = @I_UserId AND U_Status = 'B';");
							break;
						}
				}

				// DB Param initialization with password
				oParam[0] = oDBAccessor.GetINParameter("@I_UserId", I_UserId, DbType.String);
				// One parameter array serves every variant; the N and NO text refers only to
				// @I_GroupID and @I_UserId.
				oParam[1] = oDBAccessor.GetINParameter("@I_GroupID", I_GroupID, DbType.String);
				oParam[2] = oDBAccessor.GetINParameter("@EncryptedData", sb.ToString(), DbType.String);
				oParam[3] = oDBAccessor.GetINParameter("@strChangePasswordDate", dat_strChangePassword, DbType.String);
				oParam[4] = oDBAccessor.GetINParameter("@strExpiryPasswordDate", dat_strExpiryPassword, DbType.String);
				oParam[5] = oDBAccessor.GetINParameter("@strNextMisc", strNextPassword, DbType.String);


				try
				{
					// The transaction wraps the update and both audit writes, so an audit failure
					// also undoes the password change.
					oDBAccessor.BeginTransaction(OnErrorAction.DoNothing);
					// A failed update rolls the transaction back and reports false.
					if (!oDBAccessor.ExecuteSQL(oSQLSB.ToString(), oParam))
					{
						oDBAccessor.RollBackTransaction(true);
						return false;
					}

					// Needs User Level Audit Trail , Where Both can match
					// Using LoggedIn Id , because user can match
					// earlier there were no audit trail for LoggedIn User
					if (dsPasswordExpiry.Rows.Count > 0)
					{
						// The audit receives the before-image table and its Login_Entity_Id; the
						// activity audit runs only when this returns Db_Successful.
						iRetVal = (int)DB_InsertUpdate_PasswordOverride_AuditTrail("Login", "U", I_UserId, Conversions.ToLong(dsPasswordExpiry.Rows[0]["Login_Entity_Id"].ToString()), LoggedIn_LID, I_StrIPAddress, dsPasswordExpiry, oDBAccessor);
						if (iRetVal == (int)Database_Transaction_Response.Db_Successful)
						{
                            // update activity audittrail with IP@ and username
                            iRetVal = (int)PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, "Auto Override Password", "User : " + LoggedIn_LID, I_StrIPAddress, I_StrIPAddress, "", LoggedIn_LID, Conversions.ToInteger(dsPasswordExpiry.Rows[0]["Login_Entity_Id"].ToString()), Conversions.ToDate(GlobalServerDateTime), "", "", "", "", oDBAccessor);
						}

                        // iRetVal now holds the activity audit result, or the Login audit result
                        // if that one failed.
                        if (iRetVal == (int)Database_Transaction_Response.Db_Successful)
                        {
                            oDBAccessor.CommitTransaction(OnErrorAction.DoNothing, true);
                        }
                        else
                        {
                            oDBAccessor.RollBackTransaction(true);
                            return false;
                        }
					}
					// True means the statements ran and the transaction was not rolled back.
					functionReturnValue = true;
				}
				catch (Exception ex)
				{
					// Any exception inside the transaction, including a failed date conversion of
					// GlobalServerDateTime, is rolled back and reported as false rather than
					// rethrown.
					oDBAccessor.RollBackTransaction(true);
					functionReturnValue = false;
				}
				finally
				{
					oDBAccessor = null;
				}
			}
			catch (Exception ex)
			{
				throw;
			}

			return functionReturnValue;
		}


		/// <summary>
		/// Returns the field as a string when sTableName is Login in any case, and an empty string
		/// for NewLogin or any other table name.
		/// </summary>
		private string NULL_If_NewLogin(DataRow dR, string sFieldName, string sTableName)
		{
			var functionReturnValue = "";
			if (string.Compare(sTableName.ToUpper(), "LOGIN", false) == 0)
			{
				functionReturnValue = (string)DB_Com_Methods.Get_Record_Value(dR, sFieldName);
				return functionReturnValue;
			}

			if (string.Compare(sTableName.ToUpper(), "NEWLOGIN", false) == 0)
			{
				functionReturnValue = "";
				return functionReturnValue;
			}

			return functionReturnValue;
		}

		/// <summary>
		/// Returns the field converted with Conversions.ToBoolean when sTableName is Login in any
		/// case, and false for NewLogin or any other table name.
		/// </summary>
		private bool FALSE_If_NewLogin(DataRow dR, string sFieldName, string sTableName)
		{
			if (string.Compare(sTableName.ToUpper(), "LOGIN", false) == 0)
			{
				return (bool)Conversions.ToBoolean(DB_Com_Methods.Get_Record_Value(dR, sFieldName));
			}
			else
			{
				if (string.Compare(sTableName.ToUpper(), "NEWLOGIN", false) == 0)
				return false;
			}

			return false;
		}
}
}
