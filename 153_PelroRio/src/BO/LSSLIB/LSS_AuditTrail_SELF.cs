/*
 * Records audit entries for a login account by copying one login's fields into stored-procedure
 * parameters and running either PELRORIO_LOGIN_AUDITTRAIL or PELRORIO_NEWLOGIN_AUDITTRAIL through
 * the supplied IFINIQDBAccess. Each procedure has two overrides. One reads the first row of a
 * DataTable and the other reads a PELRORIO_Login_Info object, and both build the same parameter
 * layout, so the procedure sees one shape whichever source is used. The caller's audit ID,
 * sequence ID, user, old/new flag, IUD type, host address and remarks are sent alongside the
 * record fields. After execution each method checks the @ResultMsg output, turns any non-empty
 * text into an exception, and returns nothing.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;

namespace PelroRio.BO.LSSLIB
{
	/// <summary>
	/// Supplies the four audit stored-procedure calls that LSS_AuditTrail_Base declares as
	/// overridable. It declares no fields, so all per-call data arrives through parameters and
	/// lives in a local parameter array.
	/// </summary>
	internal class LSS_AuditTrail_SELF : LSS_AuditTrail_Base
	{

		/// <summary>
		/// Adds no setup of its own; any initialization comes from the base constructor.
		/// </summary>
		public LSS_AuditTrail_SELF() : base()
		{
		}
		/// <summary>
		/// Builds all 37 parameters from the first row of the given login table and runs
		/// PELRORIO_LOGIN_AUDITTRAIL. It throws when the procedure reports a result message, and
		/// every exception is rethrown to the caller.
		/// </summary>
		protected override void CALL_PELRORIO_LOGIN_AUDITTRAIL(DataTable I_recLogin_Old, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor)
		{
			// The slot count must match the parameter list below exactly. An unfilled slot stays
			// null, and index 35 is read back after execution, so adding or reordering entries
			// means updating the size and the @ResultMsg index together.
			IDataParameter[] parameterValues = new IDataParameter[37];
			try
			{
				// IIf evaluates both branches and returns a boxed 1 or 0, which
				// Conversions.ToString turns into "1" or "0". The flag is sent as text like every
				// other parameter here.
				parameterValues[0] = oDBAccessor.GetINParameter("@MultiEntityEnabled", Conversions.ToString(Interaction.IIf(PelroRio_LoginHandler.IsMultiEntityEnabled(),  1,  0)), System.Data.DbType.String);
				// Numeric IDs are converted to strings because every parameter in this method is
				// declared DbType.String; for example, audit ID 42 is sent as "42".
				parameterValues[1] = oDBAccessor.GetINParameter("@AuditID", Conversions.ToString(nAuditID), System.Data.DbType.String);
				// Rows[0] throws when the table has no rows, before any database call, and that
				// exception reaches the caller through the rethrow below. Only the first row is
				// read, even when the table holds more.
				parameterValues[2] = oDBAccessor.GetINParameter("@UserID", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "L_Id"), System.Data.DbType.String);
				parameterValues[3] = oDBAccessor.GetINParameter("@LoginStatus", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "L_Status"), System.Data.DbType.String);
				parameterValues[4] = oDBAccessor.GetINParameter("@Active", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Active"), System.Data.DbType.String);
				parameterValues[5] = oDBAccessor.GetINParameter("@GroupID", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "U_Id"), System.Data.DbType.String);
				parameterValues[6] = oDBAccessor.GetINParameter("@Password1", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Password_1"), System.Data.DbType.String);
				parameterValues[7] = oDBAccessor.GetINParameter("@Password2", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Password_2"), System.Data.DbType.String);
				parameterValues[8] = oDBAccessor.GetINParameter("@SelectAccess", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Select_Access"), System.Data.DbType.String);
				parameterValues[9] = oDBAccessor.GetINParameter("@InsertAccess", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Insert_Access"), System.Data.DbType.String);
				parameterValues[10] = oDBAccessor.GetINParameter("@UpdateAccess", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Update_Access"), System.Data.DbType.String);
				parameterValues[11] = oDBAccessor.GetINParameter("@DeleteAccess", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Delete_Access"), System.Data.DbType.String);
				parameterValues[12] = oDBAccessor.GetINParameter("@IPAddress", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "IP_Address"), System.Data.DbType.String);
				parameterValues[13] = oDBAccessor.GetINParameter("@Host", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Host"), System.Data.DbType.String);
				parameterValues[14] = oDBAccessor.GetINParameter("@Printer", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Printer"), System.Data.DbType.String);
				parameterValues[15] = oDBAccessor.GetINParameter("@PasswordChangeDate", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "L_Password_Changed"), System.Data.DbType.String);
				parameterValues[16] = oDBAccessor.GetINParameter("@PasswordExpiryDate", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "L_Password_Expiry"), System.Data.DbType.String);
				parameterValues[17] = oDBAccessor.GetINParameter("@Misc1", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Misc1"), System.Data.DbType.String);
				parameterValues[18] = oDBAccessor.GetINParameter("@Misc2", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Misc2"), System.Data.DbType.String);
				parameterValues[19] = oDBAccessor.GetINParameter("@Misc3", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Misc3"), System.Data.DbType.String);
				parameterValues[20] = oDBAccessor.GetINParameter("@Misc4", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Misc4"), System.Data.DbType.String);
				parameterValues[21] = oDBAccessor.GetINParameter("@EntityID", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Login_Entity_Id"), System.Data.DbType.String);
				parameterValues[22] = oDBAccessor.GetINParameter("@IUDType", strIUDType, System.Data.DbType.String);
				parameterValues[23] = oDBAccessor.GetINParameter("@LoginUserID", LoginUserID, System.Data.DbType.String);
				// Strings.Left keeps at most the first 16 characters: a 39-character address is
				// cut to its first 16, while a 13-character one passes unchanged. A null input
				// yields an empty string rather than an exception.
				parameterValues[24] = oDBAccessor.GetINParameter("@HostIPAddress", Strings.Left(CurrentHostIPAddress, 16), System.Data.DbType.String);
				parameterValues[25] = oDBAccessor.GetINParameter("@OldNewFlag", strOldNewFlag, System.Data.DbType.String);
				parameterValues[26] = oDBAccessor.GetINParameter("@SequenceID", Conversions.ToString(nSequenceId), System.Data.DbType.String);
				// From this slot on, the text columns pass through Core_String.ChkApostrophe
				// before they are bound.
				parameterValues[27] = oDBAccessor.GetINParameter("@ExternalID", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "External_ID")), System.Data.DbType.String);
				parameterValues[28] = oDBAccessor.GetINParameter("@PrimaryEmail", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Primary_Email_Address")), System.Data.DbType.String);
				parameterValues[29] = oDBAccessor.GetINParameter("@SecondaryEmail", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Secondary_Email_Address")), System.Data.DbType.String);
				parameterValues[30] = oDBAccessor.GetINParameter("@PrimaryPhone", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Primary_Phone_Number")), System.Data.DbType.String);
				parameterValues[31] = oDBAccessor.GetINParameter("@SecondaryPhone", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Secondary_Phone_Number")), System.Data.DbType.String);
				parameterValues[32] = oDBAccessor.GetINParameter("@LogonHoursBitmap", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "L_LogonHoursBitmap")), System.Data.DbType.String);
				parameterValues[33] = oDBAccessor.GetINParameter("@LoginStatusReason", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "L_Status_Reason")), System.Data.DbType.String);
				// LoginDataXML receives the whole table rather than one row, so LSSCommonDB
				// decides which rows and columns end up in the XML.
				parameterValues[34] = oDBAccessor.GetINParameter("@xmlLoginData", LSSCommonDB.LoginDataXML(I_recLogin_Old), System.Data.DbType.String);
				// @ResultMsg is the only output slot. Its size of 512 bounds the text the
				// procedure can return, and the check after execution reads it by index 35.
				parameterValues[35] = oDBAccessor.GetOUTParameter("@ResultMsg", 512, System.Data.DbType.String);
				// The remarks are wrapped into misc XML first and then passed through
				// GetCheckValue and ChkApostrophe, the same chain the object-based overload uses.
				parameterValues[36] = oDBAccessor.GetINParameter("@xmlMiscData", Core_String.ChkApostrophe(GetCheckValue(LSSCommonDB.MiscDataXML(ActionRemarks))), System.Data.DbType.String);
				// The call runs only after all 37 slots are filled. An exception from the accessor
				// skips the result check and goes straight to the catch.
				oDBAccessor.ExecuteStoredProc("PELRORIO_LOGIN_AUDITTRAIL", parameterValues);
				// A binary comparison against an empty string is true for any non-empty text.
				// DBNull or "" means success, and any other message, even a single space, means
				// failure. For example, "Duplicate" compares greater than "" and triggers the
				// throw.
				if (!(parameterValues[35].Value is DBNull) && Operators.ConditionalCompareObjectGreater(parameterValues[35].Value, "", false))
				{
					// The thrown exception carries fixed text and no inner exception; the
					// procedure's message itself is not copied into it.
					throw new Exception("PELRORIO_LOGIN_AUDITTRAIL Failed!", null);
				}
			}
			catch (Exception exception1)
			{
				// SetProjectError records the exception in the Visual Basic Err state before
				// rethrowing, for any code that reads Err.
				ProjectData.SetProjectError(exception1);
				Exception exception = exception1;
				// A bare throw keeps the original stack trace, both for accessor failures and for
				// the result-message failure raised above.
				throw;
			}
		}

		/// <summary>
		/// Makes the same 37-parameter call as the DataTable overload, but every field comes from a
		/// PELRORIO_Login_Info member and is routed through GetCheckValue, with ChkApostrophe added
		/// for most text fields. The result check and the rethrow behave exactly as in the table
		/// version.
		/// </summary>
		protected override void CALL_PELRORIO_LOGIN_AUDITTRAIL(PELRORIO_Login_Info I_udtLoginInfo, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor)
		{
			// The size and the @ResultMsg index (35) must stay aligned with the table overload so
			// both send the same layout to PELRORIO_LOGIN_AUDITTRAIL.
			IDataParameter[] parameterValues = new IDataParameter[37];
			try
			{
				parameterValues[0] = oDBAccessor.GetINParameter("@MultiEntityEnabled", Conversions.ToString(Interaction.IIf(PelroRio_LoginHandler.IsMultiEntityEnabled(),  1,  0)), System.Data.DbType.String);
				parameterValues[1] = oDBAccessor.GetINParameter("@AuditID", Conversions.ToString(nAuditID), System.Data.DbType.String);
				// User, status and group IDs go through GetCheckValue first and ChkApostrophe
				// second, so the apostrophe handling sees the already-checked value.
				parameterValues[2] = oDBAccessor.GetINParameter("@UserID", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_L_Id)), System.Data.DbType.String);
				parameterValues[3] = oDBAccessor.GetINParameter("@LoginStatus", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_L_Status)), System.Data.DbType.String);
				// The (object) casts route these members through the object-typed GetCheckValue.
				// Active, the four access flags, printer and entity ID take this path without
				// ChkApostrophe.
				parameterValues[4] = oDBAccessor.GetINParameter("@Active", GetCheckValue((object)I_udtLoginInfo.p_Active), System.Data.DbType.String);
				parameterValues[5] = oDBAccessor.GetINParameter("@GroupID", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_U_Id)), System.Data.DbType.String);
				// Both password parameters read p_Password, so in this overload @Password1 and
				// @Password2 always carry the same value.
				parameterValues[6] = oDBAccessor.GetINParameter("@Password1", GetCheckValue(I_udtLoginInfo.p_Password), System.Data.DbType.String);
				parameterValues[7] = oDBAccessor.GetINParameter("@Password2", GetCheckValue(I_udtLoginInfo.p_Password), System.Data.DbType.String);
				parameterValues[8] = oDBAccessor.GetINParameter("@SelectAccess", GetCheckValue((object)I_udtLoginInfo.p_Select_Access), System.Data.DbType.String);
				parameterValues[9] = oDBAccessor.GetINParameter("@InsertAccess", GetCheckValue((object)I_udtLoginInfo.p_Insert_Access), System.Data.DbType.String);
				parameterValues[10] = oDBAccessor.GetINParameter("@UpdateAccess", GetCheckValue((object)I_udtLoginInfo.p_Update_Access), System.Data.DbType.String);
				parameterValues[11] = oDBAccessor.GetINParameter("@DeleteAccess", GetCheckValue((object)I_udtLoginInfo.p_Delete_Access), System.Data.DbType.String);
				parameterValues[12] = oDBAccessor.GetINParameter("@IPAddress", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_IP_Address)), System.Data.DbType.String);
				parameterValues[13] = oDBAccessor.GetINParameter("@Host", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_Host)), System.Data.DbType.String);
				parameterValues[14] = oDBAccessor.GetINParameter("@Printer", GetCheckValue((object)I_udtLoginInfo.p_Printer), System.Data.DbType.String);
				// The password change and expiry dates get GetCheckValue only; whatever text it
				// produces for them is what the procedure receives.
				parameterValues[15] = oDBAccessor.GetINParameter("@PasswordChangeDate", GetCheckValue(I_udtLoginInfo.p_L_Password_ChangeDate), System.Data.DbType.String);
				parameterValues[16] = oDBAccessor.GetINParameter("@PasswordExpiryDate", GetCheckValue(I_udtLoginInfo.p_L_Password_ExpiryDate), System.Data.DbType.String);
				parameterValues[17] = oDBAccessor.GetINParameter("@Misc1", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_Misc1)), System.Data.DbType.String);
				parameterValues[18] = oDBAccessor.GetINParameter("@Misc2", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_Misc2)), System.Data.DbType.String);
				parameterValues[19] = oDBAccessor.GetINParameter("@Misc3", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_Misc3)), System.Data.DbType.String);
				parameterValues[20] = oDBAccessor.GetINParameter("@Misc4", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_Misc4)), System.Data.DbType.String);
				parameterValues[21] = oDBAccessor.GetINParameter("@EntityID", GetCheckValue((object)I_udtLoginInfo.p_EnityID), System.Data.DbType.String);
				parameterValues[22] = oDBAccessor.GetINParameter("@IUDType", strIUDType, System.Data.DbType.String);
				parameterValues[23] = oDBAccessor.GetINParameter("@LoginUserID", LoginUserID, System.Data.DbType.String);
				// The current host address is cut to 16 characters, exactly as in the DataTable
				// overload.
				parameterValues[24] = oDBAccessor.GetINParameter("@HostIPAddress", Strings.Left(CurrentHostIPAddress, 16), System.Data.DbType.String);
				parameterValues[25] = oDBAccessor.GetINParameter("@OldNewFlag", strOldNewFlag, System.Data.DbType.String);
				parameterValues[26] = oDBAccessor.GetINParameter("@SequenceID", Conversions.ToString(nSequenceId), System.Data.DbType.String);
				parameterValues[27] = oDBAccessor.GetINParameter("@ExternalID", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_ExternalID)), System.Data.DbType.String);
				parameterValues[28] = oDBAccessor.GetINParameter("@PrimaryEmail", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_PrimaryEmailAddress)), System.Data.DbType.String);
				parameterValues[29] = oDBAccessor.GetINParameter("@SecondaryEmail", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_SecondaryEmailAddress)), System.Data.DbType.String);
				parameterValues[30] = oDBAccessor.GetINParameter("@PrimaryPhone", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_PrimaryPhone)), System.Data.DbType.String);
				parameterValues[31] = oDBAccessor.GetINParameter("@SecondaryPhone", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_SecondaryPhone)), System.Data.DbType.String);
				parameterValues[32] = oDBAccessor.GetINParameter("@LogonHoursBitmap", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_LogonHoursBitmap)), System.Data.DbType.String);
				parameterValues[33] = oDBAccessor.GetINParameter("@LoginStatusReason", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_L_Status_Reason)), System.Data.DbType.String);
				// Here the XML built from the info object gets GetCheckValue and ChkApostrophe
				// before binding.
				parameterValues[34] = oDBAccessor.GetINParameter("@xmlLoginData", Core_String.ChkApostrophe(GetCheckValue(LSSCommonDB.LoginDataXML(I_udtLoginInfo))), System.Data.DbType.String);
				// The result-message slot sits at index 35 in this overload too, matching the
				// check below.
				parameterValues[35] = oDBAccessor.GetOUTParameter("@ResultMsg", 512, System.Data.DbType.String);
				parameterValues[36] = oDBAccessor.GetINParameter("@xmlMiscData", Core_String.ChkApostrophe(GetCheckValue(LSSCommonDB.MiscDataXML(ActionRemarks))), System.Data.DbType.String);
				// The procedure name and the parameter order must agree with the table overload,
				// since both feed the same audit procedure.
				oDBAccessor.ExecuteStoredProc("PELRORIO_LOGIN_AUDITTRAIL", parameterValues);
				// Any non-empty @ResultMsg raises the failure below; DBNull or an empty string
				// lets the method return normally.
				if (!(parameterValues[35].Value is DBNull) && Operators.ConditionalCompareObjectGreater(parameterValues[35].Value, "", false))
				{
					throw new Exception("PELRORIO_LOGIN_AUDITTRAIL Failed!", null);
				}
			}
			catch (Exception exception1)
			{
				// The exception is recorded and rethrown unchanged, so the caller sees either the
				// accessor's exception or the fixed failure message.
				ProjectData.SetProjectError(exception1);
				Exception exception = exception1;
				throw;
			}
		}

		/// <summary>
		/// Builds the 22 parameters for PELRORIO_NEWLOGIN_AUDITTRAIL from the login info object.
		/// This set is smaller than the login audit: it has no status, access, printer,
		/// password-date, misc, logon-hours or status-reason fields.
		/// </summary>
		protected override void CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(PELRORIO_Login_Info I_udtLoginInfo, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor)
		{
			// There are only 22 slots. This procedure takes the shared leading and trailing
			// parameters, and @ResultMsg lands at index 20, which the check below reads.
			IDataParameter[] parameterValues = new IDataParameter[22];
			try
			{
				// The first two parameters are built exactly as in the login audit overloads: "1"
				// or "0" for the flag and the audit ID as text.
				parameterValues[0] = oDBAccessor.GetINParameter("@MultiEntityEnabled", Conversions.ToString(Interaction.IIf(PelroRio_LoginHandler.IsMultiEntityEnabled(),  1,  0)), System.Data.DbType.String);
				parameterValues[1] = oDBAccessor.GetINParameter("@AuditID", Conversions.ToString(nAuditID), System.Data.DbType.String);
				parameterValues[2] = oDBAccessor.GetINParameter("@UserID", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_L_Id)), System.Data.DbType.String);
				// @GroupID follows @UserID directly at index 3 because this layout has no status
				// or active parameters between them.
				parameterValues[3] = oDBAccessor.GetINParameter("@GroupID", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_U_Id)), System.Data.DbType.String);
				// As in the login overload, both password slots read p_Password.
				parameterValues[4] = oDBAccessor.GetINParameter("@Password1", GetCheckValue(I_udtLoginInfo.p_Password), System.Data.DbType.String);
				parameterValues[5] = oDBAccessor.GetINParameter("@Password2", GetCheckValue(I_udtLoginInfo.p_Password), System.Data.DbType.String);
				parameterValues[6] = oDBAccessor.GetINParameter("@IPAddress", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_IP_Address)), System.Data.DbType.String);
				parameterValues[7] = oDBAccessor.GetINParameter("@Host", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_Host)), System.Data.DbType.String);
				// Entity ID comes from p_EnityID, the same member the login overload uses, through
				// the object-typed GetCheckValue.
				parameterValues[8] = oDBAccessor.GetINParameter("@EntityID", GetCheckValue((object)I_udtLoginInfo.p_EnityID), System.Data.DbType.String);
				parameterValues[9] = oDBAccessor.GetINParameter("@IUDType", strIUDType, System.Data.DbType.String);
				parameterValues[10] = oDBAccessor.GetINParameter("@LoginUserID", LoginUserID, System.Data.DbType.String);
				// The host address is truncated to at most 16 characters, the same rule used in
				// every overload here.
				parameterValues[11] = oDBAccessor.GetINParameter("@HostIPAddress", Strings.Left(CurrentHostIPAddress, 16), System.Data.DbType.String);
				parameterValues[12] = oDBAccessor.GetINParameter("@OldNewFlag", strOldNewFlag, System.Data.DbType.String);
				parameterValues[13] = oDBAccessor.GetINParameter("@SequenceID", Conversions.ToString(nSequenceId), System.Data.DbType.String);
				parameterValues[14] = oDBAccessor.GetINParameter("@ExternalID", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_ExternalID)), System.Data.DbType.String);
				parameterValues[15] = oDBAccessor.GetINParameter("@PrimaryEmail", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_PrimaryEmailAddress)), System.Data.DbType.String);
				parameterValues[16] = oDBAccessor.GetINParameter("@SecondaryEmail", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_SecondaryEmailAddress)), System.Data.DbType.String);
				parameterValues[17] = oDBAccessor.GetINParameter("@PrimaryPhone", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_PrimaryPhone)), System.Data.DbType.String);
				parameterValues[18] = oDBAccessor.GetINParameter("@SecondaryPhone", Core_String.ChkApostrophe(GetCheckValue(I_udtLoginInfo.p_SecondaryPhone)), System.Data.DbType.String);
				parameterValues[19] = oDBAccessor.GetINParameter("@xmlLoginData", Core_String.ChkApostrophe(GetCheckValue(LSSCommonDB.LoginDataXML(I_udtLoginInfo))), System.Data.DbType.String);
				// This is the output slot at index 20; moving it means changing the index in the
				// check after execution.
				parameterValues[20] = oDBAccessor.GetOUTParameter("@ResultMsg", 512, System.Data.DbType.String);
				parameterValues[21] = oDBAccessor.GetINParameter("@xmlMiscData", Core_String.ChkApostrophe(GetCheckValue(LSSCommonDB.MiscDataXML(ActionRemarks))), System.Data.DbType.String);
				// The same accessor instance both created the parameters and executes them against
				// the new-login procedure.
				oDBAccessor.ExecuteStoredProc("PELRORIO_NEWLOGIN_AUDITTRAIL", parameterValues);
				// The same rule as the login overloads applies: DBNull or "" means success, and
				// any other text raises the failure below.
				if (!(parameterValues[20].Value is DBNull) && Operators.ConditionalCompareObjectGreater(parameterValues[20].Value, "", false))
				{
					// The fixed message names the procedure that failed, which is the only way to
					// tell the two procedures' failures apart.
					throw new Exception("PELRORIO_NEWLOGIN_AUDITTRAIL Failed!", null);
				}
			}
			catch (Exception exception1)
			{
				// The exception is recorded in the Err state and rethrown with its original stack
				// trace.
				ProjectData.SetProjectError(exception1);
				Exception exception = exception1;
				throw;
			}
		}

		protected override void CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(DataTable I_recLogin_Old, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor)
		{
			// The size must stay at 22 and aligned with the info-object overload so both send the
			// same shape to PELRORIO_NEWLOGIN_AUDITTRAIL.
			IDataParameter[] parameterValues = new IDataParameter[22];
			try
			{
				parameterValues[0] = oDBAccessor.GetINParameter("@MultiEntityEnabled", Conversions.ToString(Interaction.IIf(PelroRio_LoginHandler.IsMultiEntityEnabled(),  1,  0)), System.Data.DbType.String);
				parameterValues[1] = oDBAccessor.GetINParameter("@AuditID", Conversions.ToString(nAuditID), System.Data.DbType.String);
				// An empty table makes Rows[0] throw here before any database call; the catch
				// below rethrows that exception to the caller.
				parameterValues[2] = oDBAccessor.GetINParameter("@UserID", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "L_Id")), System.Data.DbType.String);
				parameterValues[3] = oDBAccessor.GetINParameter("@GroupID", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "U_Id")), System.Data.DbType.String);
				// The password columns are bound as Get_Record_Value returns them, without
				// ChkApostrophe, while the ID and address columns around them get it.
				parameterValues[4] = oDBAccessor.GetINParameter("@Password1", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Password_1"), System.Data.DbType.String);
				parameterValues[5] = oDBAccessor.GetINParameter("@Password2", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Password_2"), System.Data.DbType.String);
				parameterValues[6] = oDBAccessor.GetINParameter("@IPAddress", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "IP_Address")), System.Data.DbType.String);
				parameterValues[7] = oDBAccessor.GetINParameter("@Host", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Host")), System.Data.DbType.String);
				// The entity ID is read from NL_Entity_Id and bound as returned, with no
				// apostrophe handling.
				parameterValues[8] = oDBAccessor.GetINParameter("@EntityID", DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "NL_Entity_Id"), System.Data.DbType.String);
				parameterValues[9] = oDBAccessor.GetINParameter("@IUDType", strIUDType, System.Data.DbType.String);
				parameterValues[10] = oDBAccessor.GetINParameter("@LoginUserID", LoginUserID, System.Data.DbType.String);
				// The host address is truncated to 16 characters; for example, a 20-character
				// address keeps only its first 16.
				parameterValues[11] = oDBAccessor.GetINParameter("@HostIPAddress", Strings.Left(CurrentHostIPAddress, 16), System.Data.DbType.String);
				parameterValues[12] = oDBAccessor.GetINParameter("@OldNewFlag", strOldNewFlag, System.Data.DbType.String);
				parameterValues[13] = oDBAccessor.GetINParameter("@SequenceID", Conversions.ToString(nSequenceId), System.Data.DbType.String);
				parameterValues[14] = oDBAccessor.GetINParameter("@ExternalID", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "External_ID")), System.Data.DbType.String);
				parameterValues[15] = oDBAccessor.GetINParameter("@PrimaryEmail", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Primary_Email_Address")), System.Data.DbType.String);
				parameterValues[16] = oDBAccessor.GetINParameter("@SecondaryEmail", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Secondary_Email_Address")), System.Data.DbType.String);
				parameterValues[17] = oDBAccessor.GetINParameter("@PrimaryPhone", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Primary_Phone_Number")), System.Data.DbType.String);
				parameterValues[18] = oDBAccessor.GetINParameter("@SecondaryPhone", Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(I_recLogin_Old.Rows[0], "Secondary_Phone_Number")), System.Data.DbType.String);
				// The whole table, not just Rows[0], goes to LoginDataXML, and the resulting XML
				// gets ChkApostrophe but not GetCheckValue.
				parameterValues[19] = oDBAccessor.GetINParameter("@xmlLoginData", Core_String.ChkApostrophe(LSSCommonDB.LoginDataXML(I_recLogin_Old)), System.Data.DbType.String);
				// Index 20 holds the output message here too, as in the info-object overload.
				parameterValues[20] = oDBAccessor.GetOUTParameter("@ResultMsg", 512, System.Data.DbType.String);
				parameterValues[21] = oDBAccessor.GetINParameter("@xmlMiscData", Core_String.ChkApostrophe(GetCheckValue(LSSCommonDB.MiscDataXML(ActionRemarks))), System.Data.DbType.String);
				oDBAccessor.ExecuteStoredProc("PELRORIO_NEWLOGIN_AUDITTRAIL", parameterValues);
				// Any non-empty text left in @ResultMsg by the procedure turns into the exception
				// below.
				if (!(parameterValues[20].Value is DBNull) && Operators.ConditionalCompareObjectGreater(parameterValues[20].Value, "", false))
				{
					// Only fixed text is thrown; any detail in @ResultMsg stays in the parameter
					// and is not surfaced.
					throw new Exception("PELRORIO_NEWLOGIN_AUDITTRAIL Failed!", null);
				}
			}
			catch (Exception exception1)
			{
				// The exception is recorded in the Visual Basic Err state first, then rethrown
				// unchanged.
				ProjectData.SetProjectError(exception1);
				Exception exception = exception1;
				// A bare throw preserves the stack trace, so an empty-table failure still points
				// at the Rows[0] access.
				throw;
			}
		}
	}
}
