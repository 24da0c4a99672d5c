using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
	internal partial class PELRORIO_LSS_DB
	{


//'****************************************************************************************
//'*  Function/ Sub Routines  : DB_Application_Access_Audit_Trail
//'*  Description		: This function inserts one record for each of the applications for which the group/users
//'*						has got access to audit trail table. This Audit Trail method will be called when the admin
//'*						saves the access rights.
//'*  Parameters		: strUser (from table Profiles)
//'*					  intEntId  (from table Profiles)
//'*					  strLogin (from table Authorise_Login)
//'*					  SelectedAccessAppIDs (the applications for which the group/users has been granted the access)
//'*					  RefusedAccessAppIDs (the applications for which the group/users has not been granted any access)
//'*					  AuditActionBy  = U_ID
//'*					  AuditIP = what's current IP Address
//'*					  oDBAccess = DB accessor either to Main or backup database
//'*  Return Value		: ProcessStatus.True if success, otherwise ProcessStatus.False.
//'****************************************************************************************

		private Core_Const.ProcessStatus DB_Application_Access_Audit_Trail(int intEntId, string strUser, string strLogin, string[] SelectedAccessAppIDs, string[] RefusedAccessAppIDs, string AuditActionBy, string AuditIP, IFINIQDBAccess oDBAccess = null)
		{
			// This returns True only when every insert reported success. The first failure, error
			// or exception makes the result False, but the remaining IDs are still attempted.
			bool bIsNewInstance = false;
			bool STS = true;
			bool bRet;
			try
			{
				bRet = true;
				bIsNewInstance = false;
				if (oDBAccess == null)
				{
					bIsNewInstance = true;
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				// If there is no log table, nothing is written and the call counts as success,
				// before any transaction starts.
				if (oDBAccess.IsTableExists("ApplicationAccess_Log") == false)
				{
					return Core_Const.ProcessStatus.PS_Successful;
				}
				// Commit and rollback happen only for an accessor created here. With a caller's
				// accessor, the caller owns the transaction.
				if (bIsNewInstance == true)
				{
					oDBAccess.BeginTransaction();
				}
				// Throws, and so returns False, if SelectedAccessAppIDs is null. An empty array
				// writes no rows. Each granted app is logged as type "I", flag "N", passed with
				// the value 1.
				foreach (string SelectedAccessAppID in SelectedAccessAppIDs)
				{
					switch (DB_Insert_Audit_Trail(AuditActionBy, intEntId, strUser, strLogin, SelectedAccessAppID, "I", "N", 1, AuditIP, oDBAccess))
					{
						case Database_Transaction_Response.Db_Successful:
							{
								// STS is always true, so a success leaves bRet unchanged.
								bRet &= STS;
								break;
							}

						case Database_Transaction_Response.DB_Unsuccessful:
						case Database_Transaction_Response.Db_Error:
							{
								bRet = false;
								break;
							}
					}
				}
				// Each refused app is logged as type "D", flag "O", passed with the value 2. A
				// null array lands in the catch block, and the grants written so far are rolled
				// back if this method owns the transaction.
				foreach (string RefusedAccessAppID in RefusedAccessAppIDs)
				{
					switch (DB_Insert_Audit_Trail(AuditActionBy, intEntId, strUser, strLogin, RefusedAccessAppID, "D", "O", 2, AuditIP, oDBAccess))
					{
						case Database_Transaction_Response.Db_Successful:
							{
								bRet &= STS;
								break;
							}

						case Database_Transaction_Response.DB_Unsuccessful:
						case Database_Transaction_Response.Db_Error:
							{
								bRet = false;
								break;
							}
					}
				}
				// A commit happens even if some inserts reported failure. Only an exception
				// triggers a rollback.
				if (bIsNewInstance == true)
				{
					oDBAccess.CommitTransaction();
				}
			}
			catch (Exception exp)
			{
				if (bIsNewInstance == true && Information.IsNothing(oDBAccess) == false)
				{
					oDBAccess.RollBackTransaction();
				}
				bRet = false;
			}
			if (bRet == true)
			{
				return Core_Const.ProcessStatus.PS_Successful;
			}
			return Core_Const.ProcessStatus.PS_Unsuccessful;
		}

//'****************************************************************************************
//'*  Function/ Sub Routines  : DB_Get_Application_MC_Group
//'*  Description		: Based on the filter criteria, it returns all of the applications for which any activity need
//'*						to be taken into account in order to grant the access or refuse the access to the groups.
//'*						For example, when the activity type is new access, then all the applications for which there
//'*						is no entry in the table, ApplicationAccess, in the filter U_Id is taken into account.
//'*  Parameters		: LoggedInUserID   ( the user id of who's accessing)
//'*					  LoggedInUserRole  ( the role of the logged in user)
//'*					  LoggedInUserHomeEntityID (the context that need to be taken into account in order to determine the applications)
//'*					  eAppAccess  (based on this a switch will determine the validation to be made to return
//'*									record from database as the data contains of the true/ false based on a bit fields)
//'*					  strGroupText (the group id being validated for the access rights)
//'*					  strEntId (the entity being validated when the logged in user is a super admin/ authoriser)
//'*					  UserID (the user id being validated when the access is user based)
//'*					  AppAccessBasedOn (whether the access is group based or user based)
//'*  Return Value		: a datatable containing all the records that need to be analyzed to grant or refuse the access to the selected group
//'****************************************************************************************

		internal DataTable DB_Get_Application_MC_Group(string LoggedInUserID, string LoggedInUserRole, int LoggedInUserHomeEntityID, ApplicationAccessFilter eAppAccess, string strGroupText, string strEntId, string UserID, ApplicationAccessBasedOn AppAccessBasedOn)
		{
			StringBuilder SQL;
			DataTable RS = null;
			IFINIQDBAccess oDBAccess = null;
			string strRecord = string.Empty;
			// Entity filtering needs both multi-entity mode and the home entity's
			// UseEntity_Application_Access setting starting with "Y". Otherwise every registered
			// application is a candidate.
			bool blnMultiEntity = PelroRio_LoginHandler.IsMultiEntityEnabled();
			try
			{
				oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				// Optional Registeration columns are selected only if they exist. Missing ones
				// come back as '' so the result always has the same shape.
				ArrayList arrColumns = oDBAccess.GetColumnNames("Registeration");
				var arrParams = new List<IDbDataParameter>();
				var sUserRole = LoggedInUserRole;
				if (blnMultiEntity)
				{
					strRecord = Conversions.ToString(LSS_PARAM.Instance().get_UseEntity_Application_Access(LoggedInUserHomeEntityID));
				}
				else
				{
					strRecord = "";
				}
				SQL = new StringBuilder();
				if (blnMultiEntity & strRecord.ToUpper().StartsWith("Y"))
				{
					SQL.Clear();
					SQL.Append(" Select App_Id AS [ApplicationID],");
					SQL.Append(" App_Name AS [ApplicationName], App_Path as [ApplicationPath],");
					SQL.Append(" Registeration_Date AS [RegistrationDate], '' AS [Access] ");
					if (arrColumns.Contains("App_Misc1"))
					{
						SQL.Append(" ,App_Misc1 AS AppMisc1 ");
					}
					else
					{
						SQL.Append(" ,'' AS AppMisc1 ");
					}
					if (arrColumns.Contains("App_DnetVersion"))
					{
						SQL.Append(" ,App_DnetVersion AS AppDnetVersion ");
					}
					else
					{
						SQL.Append(" ,'' AS AppDnetVersion ");
					}
					if (arrColumns.Contains("App_MenuHeader_Caption"))
					{
						SQL.Append(" ,App_MenuHeader_Caption AS ApplicationMenuHeaderCaption ");
					}
					else
					{
						SQL.Append(" ,'' AS ApplicationMenuHeaderCaption ");
					}
					
					SQL.Append(" FROM Registeration ").Append(DB_Com_Methods.WNLC());
					SQL.Append(" WHERE App_Id IN (SELECT EAA_App_Id ");
					SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Application_Access ").Append(DB_Com_Methods.WNLC());
					// SupAdm and SupAut users see the applications of every entity they are mapped
					// to as SELA members, narrowed to strEntId. Other roles see only their home
					// entity.
					if (Operators.CompareString(sUserRole, "SupAdm", false) == 0 | Operators.CompareString(sUserRole, "SupAut", false) == 0)
					{
						SQL.Append(" WHERE EAA_Entity_Id IN (SELECT Entity_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map ").Append(DB_Com_Methods.WNLC()).Append(" WHERE Member_Type = 'SELA' AND Member_Id = ").Append(QS(LoggedInUserID)).Append(")");
					}
					else
					{
						SQL.Append(" WHERE EAA_Entity_Id = ").Append(QS(Conversions.ToString(LoggedInUserHomeEntityID))).Append("");
					}
					if (Operators.CompareString(sUserRole, "SupAdm", false) == 0 | Operators.CompareString(sUserRole, "SupAut", false) == 0)
					{
						SQL.Append(" AND UPPER(EAA_Active_YN) = 'Y'");
						// Conversion.Val turns a non-numeric strEntId into 0, and leading digits
						// are kept, so "12abc" becomes 12.
						SQL.Append(" AND EAA_Entity_Id = ").Append(Conversion.Val(strEntId)).Append(")");
					}
					else
					{
						// The closing parenthesis of the IN subquery is added on both branches.
						// The non-entity path instead opens with "Where 1 = 1" so that the AND
						// clauses below can attach.
						SQL.Append(" AND UPPER(EAA_Active_YN) = 'Y')");
					}
				}
				else
				{
					SQL.Clear();
					SQL.Append(" Select App_Id AS [ApplicationID],");
					SQL.Append(" App_Name AS [ApplicationName], App_Path as [ApplicationPath],");
					SQL.Append(" Registeration_Date AS [RegistrationDate], '' AS [Access] ");
					if (arrColumns.Contains("App_Misc1"))
					{
						SQL.Append(" ,App_Misc1 AS AppMisc1 ");
					}
					else
					{
						SQL.Append(" ,'' AS AppMisc1 ");
					}
					
					if (arrColumns.Contains("App_DnetVersion"))
					{
						SQL.Append(" ,App_DnetVersion AS AppDnetVersion ");
					}
					else
					{
						SQL.Append(" ,'' AS AppDnetVersion ");
					}
					
					if (arrColumns.Contains("App_MenuHeader_Caption"))
					{
						SQL.Append(" ,App_MenuHeader_Caption AS ApplicationMenuHeaderCaption ");
					}
					else
					{
						SQL.Append(" ,'' AS ApplicationMenuHeaderCaption ");
					}

					SQL.Append(" FROM Registeration ");
					SQL.Append(" Where 1 = 1 ");
				}
				// The flags read as New_Application_Access/Application_Access. 1/1 means granted,
				// 1/0 means waiting to be granted, and 0/1 means waiting to be revoked. A filter
				// value not handled here adds no condition.
				switch (eAppAccess)
				{
					case ApplicationAccessFilter.NewApplicationAccess:
						{
							// New access means any app with no ApplicationAccess row for the group
							// that is granted, pending grant or pending revoke. The three flag
							// pairs listed cover every combination except 0/0.
							SQL.Append(" AND App_Id NOT IN ( SELECT DISTINCT App_Id ");
							SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
							SQL.Append(" WHERE ((New_Application_Access = 1  AND Application_Access = 1) ");
							SQL.Append(" OR (New_Application_Access = 1  AND Application_Access = 0) OR ");
							SQL.Append(" (New_Application_Access = 0  AND Application_Access = 1)) ");
							SQL.Append(" AND U_Id = @GroupID");
							arrParams.Add(oDBAccess.GetINParameter("@GroupID", strGroupText, DbType.String));

							if (AppAccessBasedOn == ApplicationAccessBasedOn.GROUP)
							{
								// Group-level rows are those with an empty or null L_ID.
								// User-level rows must match UserID.
								SQL.Append(" AND (L_ID IS NULL OR L_ID = '') ");
							}
							else if (AppAccessBasedOn == ApplicationAccessBasedOn.USER)
							{
								SQL.Append(" AND L_ID = @UserID ");
								arrParams.Add(oDBAccess.GetINParameter("@UserID", UserID, DbType.String));
							}
							SQL.Append(")");

							break;
						}
					case ApplicationAccessFilter.AccessGranted:
						{
							SQL.Append(" AND App_Id IN ( SELECT DISTINCT App_Id ");
							SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
							SQL.Append(" WHERE New_Application_Access = 1 AND Application_Access = 1 AND ");
							SQL.Append(" U_Id = @GroupID");
							arrParams.Add(oDBAccess.GetINParameter("@GroupID", strGroupText, DbType.String));

							if (AppAccessBasedOn == ApplicationAccessBasedOn.GROUP)
							{
								SQL.Append(" AND (L_ID IS NULL OR L_ID = '') ");
							}
							else if (AppAccessBasedOn == ApplicationAccessBasedOn.USER)
							{
								SQL.Append(" AND L_ID = @UserID ");
								arrParams.Add(oDBAccess.GetINParameter("@UserID", UserID, DbType.String));
							}
							SQL.Append(")");
							break;
						}
					case ApplicationAccessFilter.AccessGrantPending:
						{
							SQL.Append(" AND App_Id IN ( SELECT DISTINCT App_Id ");
							SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
							SQL.Append(" WHERE New_Application_Access = 1 AND Application_Access = 0 AND ");
							SQL.Append(" U_Id = @GroupID");
							arrParams.Add(oDBAccess.GetINParameter("@GroupID", strGroupText, DbType.String));

							if (AppAccessBasedOn == ApplicationAccessBasedOn.GROUP)
							{
								SQL.Append(" AND (L_ID IS NULL OR L_ID = '') ");
							}
							else if (AppAccessBasedOn == ApplicationAccessBasedOn.USER)
							{
								SQL.Append(" AND L_ID = @UserID ");
								arrParams.Add(oDBAccess.GetINParameter("@UserID", UserID, DbType.String));
							}
							SQL.Append(")");
							break;
						}
					case ApplicationAccessFilter.RevokePending:
						{
							SQL.Append(" AND App_Id IN ( SELECT DISTINCT App_Id ");
							SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ").Append(DB_Com_Methods.WNLC());
							SQL.Append(" WHERE New_Application_Access = 0 AND Application_Access = 1 ");
							SQL.Append(" AND U_Id = @GroupID");
							arrParams.Add(oDBAccess.GetINParameter("@GroupID", strGroupText, DbType.String));

							if (AppAccessBasedOn == ApplicationAccessBasedOn.GROUP)
							{
								SQL.Append(" AND (L_ID IS NULL OR L_ID = '') ");
							}
							else if (AppAccessBasedOn == ApplicationAccessBasedOn.USER)
							{
								SQL.Append(" AND L_ID = @UserID ");
								arrParams.Add(oDBAccess.GetINParameter("@UserID", UserID, DbType.String));
							}
							SQL.Append(")");
							break;
						}
				}


				// The column check here uses the common database name, while the query reads the
				// local Registeration table.
				if (oDBAccess.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Registeration", "Allow_App_Access"))
				{
					SQL.Append(" And Allow_App_Access = 1 ");
				}

				SQL.Append(" ORDER BY App_Id");
				RS = oDBAccess.GetDataTable(SQL.ToString(), arrParams.ToArray());
			}
			catch (Exception ex)
			{
				throw;
			}
			return RS;
		}


		/// <summary>
		/// This returns "" for a null row or an empty field name, and the literal text "NULL" for
		/// DBNull. Otherwise it returns the value as a string. A missing column throws.
		/// </summary>
		private string NULLStringIfDBNull(DataRow dr, string sFieldName)
		{
			string NULLStringIfDBNullRet = default;
			if (dr == null)
			{
				NULLStringIfDBNullRet = "";
			}
			else if (string.IsNullOrEmpty(sFieldName))
			{
				NULLStringIfDBNullRet = "";
			}
			else if (dr[sFieldName] is DBNull)
			{
				NULLStringIfDBNullRet = "NULL";
			}
			else
			{
				NULLStringIfDBNullRet = Conversions.ToString(dr[sFieldName]);
			}

			return NULLStringIfDBNullRet;
		}

//'****************************************************************************************
//'*  Function/ Sub Routines  : DB_IUD_MC_ApplicationAccess_AuditTrail
//'*  Description		: This function maintains an audit log for granting or makiong an application as restricted
//'*						for particular user id or group id.
//'*  Parameters		: LoggedInUserID (the user id of who's accessing this insert/ update/ delete)
//'*					  LoggedInHomeEntityID (the context of the action which is being accessed for audit)
//'*					  strIUDType  (the action type e.g. Insert (I), Update (U), Delete (D))
//'*					  drAppAcc (the datarow that contains the information that is being committed against
//'*										any of the insert/ update/ delete table log
//'*					  CurrentHostIPAddress ( the current IP address from where the action is being accessed)
//'*					  oDBAcc  = DB accessor either to Main or backup database
//'*  Return Value		: ProcessStatus.True if success, otherwise ProcessStatus.False.
//'****************************************************************************************

		private Core_Const.ProcessStatus DB_IUD_MC_ApplicationAccess_AuditTrail(string LoggedInUserID, int LoggedInHomeEntityID, string strIUDType, DataRow drAppAcc, string CurrentHostIPAddress, IFINIQDBAccess oDBAcc = null)
		{



			try
			{
				// Passing DivisionID 0 means AuditMisc1 is stored as '0' and AuditMisc2 is left
				// empty.
				return DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, LoggedInHomeEntityID, strIUDType, drAppAcc, CurrentHostIPAddress, 0, oDBAcc);
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		
//'****************************************************************************************
//'*  Function/ Sub Routines  : DB_IUD_MC_ApplicationAccess_AuditTrail
//'*  Description		: This function maintains an audit log for granting or makiong an application as restricted
//'*						for particular user id or group id.
//'*  Parameters		: LoggedInUserID (the user id of who's accessing this insert/ update/ delete)
//'*					  LoggedInHomeEntityID (the context of the action which is being accessed for audit)
//'*					  strIUDType  (the action type e.g. Insert (I), Update (U), Delete (D))
//'*					  drAppAcc (the datarow that contains the information that is being committed against
//'*										any of the insert/ update/ delete table log
//'*					  CurrentHostIPAddress ( the current IP address from where the action is being accessed)
//'*					  oDBAcc  = DB accessor either to Main or backup database
//'*					  DivisionID  = GroupWise action indication
//'*  Return Value		: ProcessStatus.True if success, otherwise ProcessStatus.False.
//'****************************************************************************************

		private Core_Const.ProcessStatus DB_IUD_MC_ApplicationAccess_AuditTrail(string LoggedInUserID, int LoggedInHomeEntityID, string strIUDType, DataRow drAppAcc, string CurrentHostIPAddress, int DivisionID, IFINIQDBAccess oDBAcc = null)
		{
			bool bIsNewInstance = false;
			StringBuilder SB_Main = new StringBuilder();
			StringBuilder SB_Insert = new StringBuilder();
			StringBuilder SB_Total = new StringBuilder();
			string CurrentRecord = string.Empty;
			try
			{
				// This throws if strIUDType is null. That NullReferenceException is rethrown by
				// the catch below.
				strIUDType = strIUDType.Trim().ToUpper();
				// Null CreatedBy and AuthorisedBy are replaced with empty strings on the caller's
				// DataRow itself. Because of that, the IsNull checks further down for these two
				// columns never take their '' branch.
				if (drAppAcc.IsNull("CreatedBy"))
				{
					drAppAcc["CreatedBy"] = "";
				}
				if (drAppAcc.IsNull("AuthorisedBy"))
				{
					drAppAcc["AuthorisedBy"] = "";
				}
				if (oDBAcc == null)
				{
					oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					bIsNewInstance = true;
				}
				// If there is no log table, auditing is skipped and the call reports success. This
				// check runs before any transaction is opened, so nothing has to be rolled back.
				if (oDBAcc.IsTableExists("ApplicationAccess_Log") == false)
				{
					return Core_Const.ProcessStatus.PS_Successful;
				}
				// A transaction is opened only when this method created the accessor. An accessor
				// supplied by the caller stays under the caller's transaction control.
				if (bIsNewInstance)
				{
					oDBAcc.BeginTransaction();
				}
				string SequenceID = string.Empty;
				// strIUDType has already been trimmed and upper-cased, so "i " matches "I". Any
				// type other than I, U or D leaves SequenceID empty and builds no SQL.
				switch (strIUDType)
				{

					case var @case when @case == "I":
						{

							// An insert always starts that key's sequence at 1, with no lookup of
							// earlier log rows.
							SequenceID = "1";
							break;
						}

					case var case1 when case1 == "U":
					case var case2 when case2 == "D":
						{
							var strSQL = string.Empty;
							// The sequence is counted per U_Id, L_Id and App_Id combination. With
							// three earlier log rows for that key, SequenceID becomes 4. Both the
							// old and the new record of one update share this number. The second
							// argument "1" is passed to ExecuteScalar together with the query.
							strSQL += " SELECT (ISNULL(MAX(SequenceID),0) + 1) AS Cnt FROM ";
							strSQL += " ApplicationAccess_Log WITH(NOLOCK)";
							strSQL += " WHERE U_Id = " + QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "U_ID")) + " ";
							strSQL += " AND L_Id =  " + QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "L_ID")) + " ";
							strSQL += " AND App_Id = " + QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "App_Id")) + " ";
							SequenceID = Conversions.ToString(oDBAcc.ExecuteScalar(strSQL, "1"));
							
                            break;
						}
				}

				// 
				//  ***************************** OLD RECORD ***********************************
				// 
				switch (strIUDType)
				{
					case var case3 when case3 == "I":
						{
							CurrentRecord = "N";
							break;
						}

					case var case4 when case4 == "U":
					case var case5 when case5 == "D":
						{
							CurrentRecord = "O";

							// If its UPDATE then take an audit of the previous version of the record before it gets overwritten 
							SB_Insert.Append(" INSERT INTO ApplicationAccess_Log (Entity_Id");
							SB_Insert.Append(" ,AuditId");
							SB_Insert.Append(" ,U_Id");
							SB_Insert.Append(" ,L_Id");
							SB_Insert.Append(" ,App_Id");
							SB_Insert.Append(" ,Application_Access");
							SB_Insert.Append(" ,CreatedBy");
							SB_Insert.Append(" ,CreatedAt");
							SB_Insert.Append(" ,AuthorisedBy");
							SB_Insert.Append(" ,AuthorisedAt");
							// New_Application_Access is added to the column list only when the row
							// has a value for it. The matching value block below must test the
							// same condition, or the column and value counts will differ.
							if (!drAppAcc.IsNull("New_Application_Access"))
							{
								SB_Insert.Append(" ,New_Application_Access");
							}
							
							SB_Insert.Append(" ,IUDType");
							SB_Insert.Append(" ,AuditActionBy");
							SB_Insert.Append(" ,AuditActionAt");
							SB_Insert.Append(" ,AuditMisc1");
							SB_Insert.Append(" ,AuditMisc2");
							SB_Insert.Append(" ,AuditMisc3");
							SB_Insert.Append(" ,AuditMisc4");
							SB_Insert.Append(" ,AuditMisc5");
							SB_Insert.Append(" ,AuditIp");
							SB_Insert.Append(" ,Old_New_Flag");
							SB_Insert.Append(" ,SequenceId)");
							SB_Insert.Append("  SELECT ").Append(Conversions.ToString(LoggedInHomeEntityID));
							// The old snapshot row receives an AuditId before the new row is
							// inserted in the same batch. In an update, the new row's MAX then
							// sees the old row, so the values come out as n and n+1.
							SB_Insert.Append(" ,(SELECT (ISNULL(MAX(AuditId),0) + 1) AS CNT FROM ApplicationAccess_Log WITH(NOLOCK))");
							SB_Insert.Append(" ,").Append(QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "U_Id")));
							SB_Insert.Append(" ,").Append(QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "L_Id")));
							SB_Insert.Append(" ,").Append(QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "App_Id")));
							// Conversions.ToBoolean throws if Application_Access is DBNull.
							if (Conversions.ToBoolean(drAppAcc["Application_Access"]))
							{
								SB_Insert.Append(" ,1");
							}
							else
							{
								SB_Insert.Append(" ,0");
							}

							if (drAppAcc.IsNull("CreatedBy"))
							{
								SB_Insert.Append(" ,'' ");
							}
							else
							{
								SB_Insert.Append(" ,").Append(QS(Conversions.ToString(drAppAcc["CreatedBy"])));
							}

							if (drAppAcc.IsNull("CreatedAt"))
							{
								SB_Insert.Append(" , NULL");
							}
							else
							{
								// CreatedAt is formatted by Core_Date.PelroRioDateTime, called
								// through late binding, and then quoted. A null value is written
								// as SQL NULL, not as an empty string.
								SB_Insert.Append(" ,").Append(QS(Conversions.ToString(NewLateBinding.LateGet(null, typeof(Core_Date), "PelroRioDateTime", new object[] { drAppAcc["CreatedAt"] }, null, null, null))));
							}

							if (drAppAcc.IsNull("AuthorisedBy"))
							{
								SB_Insert.Append(" , '' ");
							}
							else
							{
								SB_Insert.Append(" ,").Append(QS(Conversions.ToString(drAppAcc["AuthorisedBy"])));
							}

							if (drAppAcc.IsNull("AuthorisedAt"))
							{
								SB_Insert.Append(" , NULL");
							}
							else
							{
								SB_Insert.Append(" ,").Append(QS(Conversions.ToString(NewLateBinding.LateGet(null, typeof(Core_Date), "PelroRioDateTime", new object[] { drAppAcc["AuthorisedAt"] }, null, null, null))));
							}

							if (!drAppAcc.IsNull("New_Application_Access"))
							{
								if (Conversions.ToBoolean(drAppAcc["New_Application_Access"]))
								{
									SB_Insert.Append(" ,1");
								}
								else
								{
									SB_Insert.Append(" ,0");
								}
							}
							
							SB_Insert.Append(" ,").Append(QS(Strings.Trim(strIUDType)));
							SB_Insert.Append(" ,").Append(QS(LoggedInUserID));
							// The old record's audit time comes from the server clock via
							// GetServerDateTime. The new record uses getdate() in the SQL instead.
							SB_Insert.Append(" ,").Append(QS(Core_Date.PelroRioDateTime(oDBAcc.GetServerDateTime())));
							// AuditMisc1 stores the DivisionID as text, so 0 is stored as '0'.
							// AuditMisc2 is marked GRP_DIV_WISE_ACTION only when DivisionID > 0.
							SB_Insert.Append(" ,").Append(Core_String.QuotedString(Conversions.ToString(DivisionID)));
							SB_Insert.Append(" ,").Append(RuntimeHelpers.GetObjectValue(Interaction.IIf(DivisionID > 0, Core_String.QuotedString("GRP_DIV_WISE_ACTION"), "''")));
							SB_Insert.Append(" ,''");
							SB_Insert.Append(" ,''");
							SB_Insert.Append(" ,''");
							// The IP is cut to its first 16 characters for the old record. The new
							// record stores the full CurrentHostIPAddress.
							SB_Insert.Append(" ,").Append(QS(Strings.Left(CurrentHostIPAddress, 16)));
							// Old_New_Flag is "O" for the snapshot taken before an update or
							// delete. The new-version row is hard-coded as 'N'.
							SB_Insert.Append(" ,").Append(QS(CurrentRecord));
							SB_Insert.Append(" ,").Append(QS(SequenceID));
							break;
						}
				}


				// ***************************** NEW VERSION **********************************
				if (Operators.CompareString(strIUDType, "U", false) == 0 | Operators.CompareString(strIUDType, "I", false) == 0)
				{
					SB_Main.Append(" ");
					SB_Main.Append(" INSERT INTO ApplicationAccess_Log(");
					SB_Main.Append(" Entity_Id");
					SB_Main.Append(" ,AuditId");
					SB_Main.Append(" ,U_Id");
					SB_Main.Append(" ,L_Id");
					SB_Main.Append(" ,App_Id");
					SB_Main.Append(" ,Application_Access");
					SB_Main.Append(" ,CreatedBy");
					SB_Main.Append(" ,CreatedAt");
					SB_Main.Append(" ,AuthorisedBy");
					SB_Main.Append(" ,AuthorisedAt");

					if (!drAppAcc.IsNull("New_Application_Access"))
					{
						SB_Main.Append(" ,New_Application_Access");
					}
					SB_Main.Append(" ,IUDType");
					SB_Main.Append(" ,AuditActionBy");
					SB_Main.Append(" ,AuditActionAt");
					SB_Main.Append(" ,AuditMisc1");
					SB_Main.Append(" ,AuditMisc2");
					SB_Main.Append(" ,AuditMisc3");
					SB_Main.Append(" ,AuditMisc4");
					SB_Main.Append(" ,AuditMisc5");
					SB_Main.Append(" ,AuditIp");
					SB_Main.Append(" ,Old_New_Flag");
					SB_Main.Append(" ,SequenceId)");
					SB_Main.Append(" SELECT " + LoggedInHomeEntityID.ToString());
					// The next AuditId is the current maximum plus one, read WITH(NOLOCK). If the
					// table is empty it starts at 1, for example MAX NULL gives 0 + 1 = 1. Two
					// concurrent writers can compute the same value.
					SB_Main.Append(" ,(SELECT (ISNULL(MAX(AuditId),0) + 1) AS CNT FROM ApplicationAccess_Log WITH(NOLOCK))");
					SB_Main.Append(" ,U_Id,L_Id ,App_Id,Application_Access");
					SB_Main.Append(" ,CreatedBy,CreatedAt,AuthorisedBy,AuthorisedAt");

					if (!drAppAcc.IsNull("New_Application_Access"))
					{
						SB_Main.Append(" ,New_Application_Access");
					}
					SB_Main.Append(" ,").Append(QS(strIUDType));
					SB_Main.Append(" ,").Append(QS(LoggedInUserID));
					SB_Main.Append(" ,getdate()");
					SB_Main.Append(" ,").Append(Core_String.QuotedString(Conversions.ToString(DivisionID)));
					SB_Main.Append(" ,").Append(RuntimeHelpers.GetObjectValue(Interaction.IIf(DivisionID > 0, Core_String.QuotedString("GRP_DIV_WISE_ACTION"), "''")));
					SB_Main.Append(" ,''");
					SB_Main.Append(" ,''");
					SB_Main.Append(" ,''");
					SB_Main.Append("  ,").Append(QS(CurrentHostIPAddress));
					SB_Main.Append("  ,'N' ");
					SB_Main.Append("  ,").Append(QS(SequenceID));
					// The new version is read back from ApplicationAccess at execution time, not
					// taken from drAppAcc. The caller must therefore have written the row already,
					// or nothing is inserted. If several rows match U_Id, L_Id and App_Id, each
					// one gets a log row with the same computed AuditId.
					SB_Main.Append("  FROM ApplicationAccess WITH(NOLOCK) ");
					SB_Main.Append("  WHERE U_Id = ").Append(QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "U_Id")));
					SB_Main.Append("  AND L_Id = ").Append(QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "L_Id")));
					SB_Main.Append("  AND App_Id = ").Append(QS(DB_Com_Methods.Get_Record_Value(drAppAcc, "App_Id")));
				}

				// When the type is "I" the old-row insert is empty, so only the new-row insert
				// runs. For "D" the new-row insert is empty, so only the old-row snapshot runs.
				// For "U" both statements go in one batch, old row first, then new row.
				SB_Total = SB_Insert.Append(" ").Append(SB_Main.ToString());
				// This batch is built from string concatenation, and values pass through QS rather
				// than through parameters. The result of ExecuteSQL is kept so the status can be
				// returned after any commit.
				bool bExecuted = oDBAcc.ExecuteSQL(SB_Total.ToString());
				// The commit happens even when ExecuteSQL returned false. Only an exception rolls
				// the transaction back, and that applies only to a transaction this method opened
				// itself.
				if (bIsNewInstance)
				{
					oDBAcc.CommitTransaction();
				}
				if (bExecuted)
				{
					return Core_Const.ProcessStatus.PS_Successful;
				}
				return Core_Const.ProcessStatus.PS_Unsuccessful;
			}
			catch (Exception exe)
			{
				if (bIsNewInstance && Information.IsNothing(oDBAcc) == false)
				{
					oDBAcc.RollBackTransaction();
				}
				throw;
			}
			finally
			{
				// Setting these builders to null has no effect on the returned value, because the
				// result has already been produced by this point.
				SB_Main = null;
				SB_Insert = null;
				SB_Total = null;
			}
		}


	}
}
