/*
 * Manages rows of the common database's ApplicationAccess table, either for a whole group (U_Id
 * set, L_Id null or empty) or for one user within a group (L_Id set), keyed by U_Id and App_Id and
 * controlled by two bit flags, New_Application_Access and Application_Access. Each method either
 * joins the transaction of an accessor passed in by the caller, or creates its own accessor and
 * then owns the commit and rollback. The usual path reads the matching row, runs one parameterised
 * insert, update or delete built in a StringBuilder, and passes a row plus an operation code to
 * DB_IUD_MC_ApplicationAccess_AuditTrail on the same accessor. Running the audit on the same
 * accessor lets a failed audit roll the change back. Exceptions roll back an owned transaction and
 * are rethrown.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using System.Text;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.BO.LSSLIB
{
	partial class PELRORIO_LSS_DB
	{
		/// <summary>
		/// Adds a row with New_Application_Access = 1 and Application_Access = 0, either for the
		/// group (GROUP, L_Id stored as '') or for one user in it (USER, L_Id = I_strUserID). If a
		/// row with the same keys and New_Application_Access = 1 already exists, nothing is written
		/// and Db_Successful is returned. After inserting, the method re-reads the row and audits
		/// it as "I". Whether this call owns the transaction depends on whether oDBAcc was
		/// supplied.
		/// </summary>
		private Database_Transaction_Response DB_Insert_AppAccess_MC_Group_Adm(string LoggedInUserID, int LoggedInUserHomeEntityID, string I_strUserGroup,string I_strUserID, ApplicationAccessBasedOn AccessFor, string I_strApplicationId, string CurrentHostIPAddress, IFINIQDBAccess oDBAcc = null)
		{
			Database_Transaction_Response returnValue;
			var strbQuery = new StringBuilder();
			bool ownDBAcc = false;

			try
			{
				// A null oDBAcc means this call opens its own accessor and transaction and must
				// end them; a supplied accessor leaves commit and rollback to the caller.
				if (oDBAcc == null)
				{
					ownDBAcc = true;
					oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					oDBAcc.BeginTransaction(OnErrorAction.RollBack);
				}

				var inParams = new List<IDbDataParameter>();
				strbQuery.Append(" SELECT COUNT(*) ");
				// The table is named with the common database name and the default schema, so it
				// resolves there whatever database the connection is using.
				strbQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess WITH (NOLOCK) ");
				// WHERE 1 = 1 lets every later condition start with AND, whichever branch appends
				// it.
				strbQuery.Append(" WHERE 1 = 1 ");

				// If AccessFor is neither GROUP nor USER, no L_Id condition is added, so any row
				// for this group and application counts.
				if (AccessFor == ApplicationAccessBasedOn.GROUP)
				{
					strbQuery.Append(" AND U_Id = @GroupID ");
					strbQuery.Append(" \tAND ( ");
					strbQuery.Append(" \t\tL_ID IS NULL ");
					strbQuery.Append(" \t\tOR L_ID = '' ");
					strbQuery.Append(" \t\t) ");
				}
				else if (AccessFor == ApplicationAccessBasedOn.USER)
				{
					strbQuery.Append(" AND U_Id = @GroupID ");
					strbQuery.Append(" AND L_ID = @UserID ");
					// @UserID is added only in the USER branch because only that branch's SQL
					// references it.
					inParams.Add(oDBAcc.GetINParameter("@UserID", I_strUserID, DbType.String));
				}
				strbQuery.Append(" \tAND App_Id = @ApplicationID ");
				strbQuery.Append(" \tAND New_Application_Access = 1 ");

				inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));
				inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

				// Any count above zero skips the insert; for example, an existing group row for
				// the same application with New_Application_Access = 1 already satisfies the
				// request.
				if (oDBAcc.ExecuteIntegerScalar(strbQuery.ToString(), inParams.ToArray()) <= 0)
				{
					// The builder and parameter list are reused, so they are cleared to keep the
					// count query's parameters out of the INSERT.
					inParams.Clear();
					strbQuery.Clear();
					strbQuery.Append(" ");
					strbQuery.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess ");
					strbQuery.Append(" (U_Id,L_Id,App_Id,New_Application_Access,Application_Access,");
					strbQuery.Append(" CreatedBy,CreatedAt)");
					strbQuery.Append(" VALUES ( ");
					strbQuery.Append(" @GroupID ");

					if ((AccessFor == ApplicationAccessBasedOn.GROUP))
					{
						// Group rows store an empty string in L_Id, which the `L_ID IS NULL OR
						// L_ID = ''` filters used throughout this class match.
						strbQuery.Append(" ,''");
					}
					else if (AccessFor == ApplicationAccessBasedOn.USER)
					{
						strbQuery.Append(" ,@UserID");
						inParams.Add(oDBAcc.GetINParameter("@UserID", I_strUserID, DbType.String));
					}

					strbQuery.Append(" ,@ApplicationID");
					// Writes New_Application_Access = 1 and Application_Access = 0; CreatedAt
					// comes from the database server clock through GetDate().
					strbQuery.Append(" ,1,0");
					strbQuery.Append(" ,@CreatedBy");
					strbQuery.Append(" ,GetDate()");

					strbQuery.Append(" )");

					inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));
					inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
					inParams.Add(oDBAcc.GetINParameter("@CreatedBy", LoggedInUserID, DbType.String));

					int intRecordsInsert = 0;
					oDBAcc.ExecuteSQL(strbQuery.ToString(), inParams.ToArray(), ref intRecordsInsert);
					// The audit runs only when the insert reports at least one affected row.
					if (intRecordsInsert > 0)
					{
						inParams.Clear();
						strbQuery.Clear();
						// The row is re-read so the audit receives the stored values, including
						// the server-side CreatedAt.
						strbQuery.Append(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess WITH(NOLOCK) ");
						strbQuery.Append(" WHERE U_Id = @GroupID ");
						strbQuery.Append(" AND App_Id = @ApplicationID ");
						if (AccessFor == ApplicationAccessBasedOn.GROUP)
						{
							strbQuery.Append(" AND (L_Id IS NULL OR L_ID = '') ");
						}
						else if (AccessFor == ApplicationAccessBasedOn.USER)
						{
							strbQuery.Append(" AND L_Id = @UserID ");
							inParams.Add(oDBAcc.GetINParameter("@UserID", I_strUserID, DbType.String));
						}
						inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));
						inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

						DataTable dt = null;
						dt = oDBAcc.GetDataTable(strbQuery.ToString(), inParams.ToArray());

						// dt.Rows[0] is the first matching row, and the audit runs on the same
						// accessor, so its writes join this transaction.
						Core_Const.ProcessStatus oStatus = DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, LoggedInUserHomeEntityID, "I", dt.Rows[0], CurrentHostIPAddress, oDBAcc);
						if (oStatus != Core_Const.ProcessStatus.PS_Successful)
						{
							if (ownDBAcc)
							{
								oDBAcc.RollBackTransaction(true);
							}
							// A failed audit status that equals ProcessStatus's default value maps
							// to DB_Unsuccessful; any other failed status maps to the response
							// type's default value.
							returnValue = oStatus == default(Core_Const.ProcessStatus) ? Database_Transaction_Response.DB_Unsuccessful : default(Database_Transaction_Response);

							return returnValue;
						}
					}
				}
				// Reached both when a matching row already existed and after a successful insert
				// and audit.
				if (ownDBAcc)
				{
					oDBAcc.CommitTransaction(OnErrorAction.RollBack,true);
				}
				returnValue = Database_Transaction_Response.Db_Successful;

				return returnValue;
			}
			catch (Exception ex)
			{
				// ownDBAcc is set before GetAccessor runs, so if that call throws, oDBAcc is still
				// null and must not be used.
				if (ownDBAcc && oDBAcc != null)
				{
					oDBAcc.RollBackTransaction(true);
				}
				// throw; rethrows the original exception with its stack trace intact.
				throw;
			}
			finally
			{
				strbQuery = null;
			}
		}

		/// <summary>
		/// Revokes or permanently deletes the application access of a group or user and records it in the audit trail.
		/// </summary>
		private Database_Transaction_Response DB_Delete_Group_ApplicationAccess_MC(string LoggedInUserID, int LoggedInUserHomeEntityID, string I_strUserGroup, string ApplicationAccessUserId, ApplicationAccessBasedOn ApplicationAccessBy, string I_strApplicationId, string CurrentHostIPAddress, IFINIQDBAccess oDBAcc = null)
		{
			Database_Transaction_Response returnValue = default(Database_Transaction_Response);
			bool ownDBAcc = false;
			var strbQuery = new StringBuilder();
			List<IDbDataParameter> inParams;
			try
			{
				// As above, a null accessor makes this call the owner of a new transaction.
				if (oDBAcc == null)
				{
					ownDBAcc = true;
					oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					oDBAcc.BeginTransaction(OnErrorAction.RollBack);
				}
				DataTable oResTable = null;
				inParams = new List<IDbDataParameter>();
				strbQuery = new StringBuilder();
				strbQuery.Append(" ");
				// The full row is read first because its flags decide the operation, and this copy
				// is the one that gets audited.
				strbQuery.Append(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess WITH(NOLOCK) ");
				strbQuery.Append(" WHERE 1 = 1");
				strbQuery.Append(" AND U_ID = @GroupID ");
				inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));


				if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
				{
					
					strbQuery.Append(" AND (L_ID IS NULL OR L_ID = '') ");
				}
				else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
				{
					strbQuery.Append(" AND L_ID = @UserID");
					inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserId, DbType.String));
				}
				strbQuery.Append(" AND App_Id = @ApplicationID ");
				inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

				oResTable = oDBAcc.GetDataTable(strbQuery.ToString(), inParams.ToArray());

				if (oResTable != null && (oResTable.Rows.Count > 0))
				{
					string strOpType = string.Empty;
					DataRow dRow = oResTable.Rows[0];
					strbQuery.Clear();
					inParams.Clear();
					// DBNull flags become false only in the in-memory DataRow. For example,
					// New_Application_Access = 1 with Application_Access = NULL is treated as
					// (true, false) and takes the delete branch.
					if (dRow["New_Application_Access"] == DBNull.Value)
					{
						dRow["New_Application_Access"] = false;
					}
					if (dRow["Application_Access"] == DBNull.Value)
					{
						dRow["Application_Access"] = false;
					}
					// Equals compares the boxed column value with boxed true, so it matches a bit
					// column read as bool. When both flags are set, the row is kept and only
					// New_Application_Access is cleared; this is audited as "U".
					if (Equals(dRow["New_Application_Access"], true) && Equals(dRow["Application_Access"], true))
					{
						strOpType = "U";
						strbQuery.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ApplicationAccess WITH(ROWLOCK) ");
						strbQuery.Append(" SET New_Application_Access = 0 ");
						strbQuery.Append(" WHERE 1 = 1");
						strbQuery.Append(" AND U_ID = @GroupID ");
						inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));
						if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
						{
							strbQuery.Append(" AND (L_ID IS NULL OR L_ID = '') ");
						}
						else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
						{
							strbQuery.Append(" AND L_ID = @UserID");
							inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserId, DbType.String));
						}
						strbQuery.Append(" AND App_Id = @ApplicationID ");
						inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
					}
					else if (Equals(dRow["New_Application_Access"], true) && Equals(dRow["Application_Access"], false))
					{
						// New_Application_Access set without Application_Access: the row is
						// deleted outright and audited as "D".
						strOpType = "D";
						strbQuery.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess WITH(ROWLOCK) ");
						strbQuery.Append(" WHERE 1 = 1");
						strbQuery.Append(" AND U_ID = @GroupID ");
						inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));
						if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
						{
							strbQuery.Append(" AND (L_ID IS NULL OR L_ID = '') ");
						}
						else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
						{
							strbQuery.Append(" AND L_ID = @UserID");
							inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserId, DbType.String));
						}
						strbQuery.Append(" AND App_Id = @ApplicationID ");
						inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
					}

					// An empty builder means neither flag pattern matched (New_Application_Access
					// false). Nothing changes; an owned transaction is committed and success is
					// reported without an audit entry.
					if (strbQuery.Length <= 0)
					{
						if (ownDBAcc)
						{
							oDBAcc.CommitTransaction(OnErrorAction.RollBack,true);
						}

						returnValue = Database_Transaction_Response.Db_Successful;
						return returnValue;
					}

					if (oDBAcc.ExecuteSQL(strbQuery.ToString(), inParams.ToArray()))
					{
						// oResTable.Rows[0] holds the values read before the change, with nulls
						// already replaced by false, so the audit records the state before the
						// update or delete.
						Core_Const.ProcessStatus oStatus = DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, LoggedInUserHomeEntityID, strOpType, oResTable.Rows[0], CurrentHostIPAddress, oDBAcc);
						if (oStatus == Core_Const.ProcessStatus.PS_Successful)
						{
							if (ownDBAcc)
							{
								oDBAcc.CommitTransaction(OnErrorAction.RollBack,true);
							}

							returnValue = Database_Transaction_Response.Db_Successful;
							return returnValue;
						}
						else
						{
							if (ownDBAcc)
							{
								oDBAcc.RollBackTransaction(true);
							}
							returnValue = Database_Transaction_Response.DB_Unsuccessful;
							return returnValue;
						}
					}
					else
					{
						// returnValue still holds the default value assigned at its declaration.
						return returnValue;
					}
				}

				// No matching row: an owned transaction is committed and Db_No_Data is returned.
				if (ownDBAcc)
				{
					oDBAcc.CommitTransaction(OnErrorAction.RollBack,true);
				}

				returnValue = Database_Transaction_Response.Db_No_Data;
			}
			catch (Exception ex)
			{
				if (ownDBAcc && oDBAcc != null)
				{
					oDBAcc.RollBackTransaction(true);
				}

				returnValue = default(Database_Transaction_Response);
				throw;
			}
			finally
			{
				inParams = null;
				oDBAcc = null;
				strbQuery = null;
			}

            return returnValue;
		}
		/// <summary>
		/// Applies I_IUDType ("U" or "D", trimmed and case-insensitive) to the matching row. For
		/// "U", the roles SysAut, SupAut and EntAut set Application_Access = 1, as does GrpAut when
		/// LSSImplementsGroupLevelAdministration is on; any other LoggedInUserRole clears
		/// New_Application_Access instead. "D" deletes the row. The row read beforehand is audited
		/// under I_IUDType. The result is DB_Unsuccessful when nothing changed, no row was read, or
		/// the audit failed.
		/// </summary>
		private Database_Transaction_Response DB_UD_AppAccess_MC_Group(string LoggedInUserID, int LoggedInUserHomeEntityID, string LoggedInUserRole, string I_strUserGroup, string ApplicationAccessUserID, ApplicationAccessBasedOn ApplicationAccessBy, string I_strApplicationId, string I_IUDType, string CurrentHostIPAddress, IFINIQDBAccess oDBAcc = null)
		{
			Database_Transaction_Response returnValue;
			bool ownDBAcc = false;
			var strbQuery = new StringBuilder();
			string strUserGroup = string.Empty;
			// strUserGroup holds the logged-in user's role, not I_strUserGroup; only the role
			// check in the "U" case uses it.
			strUserGroup = LoggedInUserRole;

			try
			{
				if (oDBAcc == null)
				{
					ownDBAcc = true;
					oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				var inParams = new List<IDbDataParameter>();

				strbQuery = new StringBuilder();
				// The table name has no database prefix, so it resolves in the accessor's current
				// database.
				strbQuery.Append(" SELECT * FROM ApplicationAccess WITH(NOLOCK) ");
				strbQuery.Append(" WHERE 1 = 1");
				strbQuery.Append(" AND U_Id = @GroupID");
				inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));

				if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
				{
					strbQuery.Append(" AND (L_Id IS NULL OR L_Id = '')");
				}
				else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
				{
					strbQuery.Append(" AND L_Id = @UserID");
					inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserID, DbType.String));
				}
				strbQuery.Append(" AND App_Id = @ApplicationID");
				inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

				DataTable dt = null;
				// Read before the change, so the audit receives the row's previous state.
				dt = oDBAcc.GetDataTable(strbQuery.ToString(), inParams.ToArray());

				strbQuery.Clear();
				inParams.Clear();

				// Trim and ToUpper make " u " and "U" equivalent; a null I_IUDType throws here and
				// goes through the catch block.
				switch (I_IUDType.Trim().ToUpper())
				{
					case "U":
						strbQuery.Append(" ");
						strbQuery.Append(" UPDATE ApplicationAccess WITH(ROWLOCK) ");
						// | binds tighter than &&, which binds tighter than ||, so this reads
						// (SysAut | SupAut | EntAut) || (flag && GrpAut). Example: role GrpAut
						// with the flag off takes the else branch and clears
						// New_Application_Access; with the flag on it sets Application_Access = 1.
						if (strUserGroup == "SysAut" | strUserGroup == "SupAut" | strUserGroup == "EntAut" || LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration && (strUserGroup == "GrpAut"))
						{
							strbQuery.Append(" SET Application_Access = 1");
						}
						else
						{
							strbQuery.Append(" SET New_Application_Access = 0");
						}

						strbQuery.Append(" WHERE U_Id = @GroupID ");
						inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));

						if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
						{
							strbQuery.Append(" AND (L_Id  IS NULL OR L_Id = '')");
						}
						else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
						{
							strbQuery.Append(" AND L_Id = @UserID");
							inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserID, DbType.String));
						}
						strbQuery.Append(" AND App_Id = @ApplicationID ");
						inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
						break;
					case "D":
						strbQuery.Append(" ");
						strbQuery.Append(" DELETE FROM ApplicationAccess WITH(ROWLOCK) ");
						strbQuery.Append(" WHERE U_Id = @GroupID ");
						inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));

						if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
						{
							strbQuery.Append(" AND (L_Id IS NULL OR L_Id = '')");
						}
						else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
						{
							strbQuery.Append(" AND L_Id = @UserID");
							inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserID, DbType.String));
						}
						strbQuery.Append(" AND App_Id = @ApplicationID ");
						inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));
						break;
				}

				int recordAffected = 0;
				oDBAcc.ExecuteSQL(strbQuery.ToString(), inParams.ToArray(), ref recordAffected);
				// The audit needs both an affected row and a row read beforehand; otherwise an
				// owned transaction is rolled back and DB_Unsuccessful is returned.
				if (recordAffected > 0 && dt.Rows.Count > 0)
				{
					// I_IUDType is passed to the audit as received, without the trimming used for
					// the switch.
					Core_Const.ProcessStatus oStatus = DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, LoggedInUserHomeEntityID, I_IUDType, dt.Rows[0], CurrentHostIPAddress, oDBAcc);
					if (oStatus == Core_Const.ProcessStatus.PS_Successful)
					{
						if (ownDBAcc)
						{
							oDBAcc.CommitTransaction(OnErrorAction.RollBack,true);
						}
						returnValue = Database_Transaction_Response.Db_Successful;
					}
					else
					{
						if (ownDBAcc)
						{
							oDBAcc.RollBackTransaction(true);
						}
						returnValue = Database_Transaction_Response.DB_Unsuccessful;
					}
				}
				else
				{
					if (ownDBAcc)
					{
						oDBAcc.RollBackTransaction(true);
					}
					returnValue = Database_Transaction_Response.DB_Unsuccessful;
				}
			}
			catch (Exception ex)
			{
				if (ownDBAcc && oDBAcc != null)
				{
					oDBAcc.RollBackTransaction(true);
				}

				returnValue = default(Database_Transaction_Response);
				throw;
			}
			finally
			{
				strbQuery = null;
				oDBAcc = null;
			}
            return returnValue;
		}

		/// <summary>
		/// Sets New_Application_Access back to 1 on the matching row, but only when it currently
		/// has Application_Access = 1 and New_Application_Access = 0. It then audits the row read
		/// beforehand under I_IUDType. LoggedInHomeEntityID arrives as a string and is converted to
		/// int for the audit.
		/// </summary>
		private Database_Transaction_Response DB_Update_AppAccess_RevokePending_MC_Group(string LoggedInUserID, string LoggedInHomeEntityID, string I_strUserGroup, string ApplicationAccessUserID, ApplicationAccessBasedOn ApplicationAccessBy, string I_strApplicationId, string I_IUDType, string CurrentHostIPAddress, IFINIQDBAccess oDBAcc = null)
		{
			Database_Transaction_Response returnValue = default(Database_Transaction_Response);
			bool ownDBAcc = false;
			var strbQuery = new StringBuilder();
			try
			{
				if (oDBAcc == null)
				{
					ownDBAcc = true;
					oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}

				var inParams = new List<IDbDataParameter>();
				// A transaction is opened only for an accessor this call created itself.
				if (ownDBAcc)
				{
					oDBAcc.BeginTransaction(OnErrorAction.RollBack);
				}

				strbQuery = new StringBuilder();
				strbQuery.Append(" SELECT * FROM ApplicationAccess  WITH(NOLOCK) ");
				strbQuery.Append(" WHERE 1 = 1");
				strbQuery.Append(" AND U_Id = @GroupID");
				inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));

				if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
				{
					strbQuery.Append(" AND (L_Id IS NULL OR L_Id = '')");
				}
				else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
				{
					strbQuery.Append(" AND L_Id = @UserID");
					inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserID, DbType.String));
				}
				strbQuery.Append(" AND App_Id = @ApplicationID");
				inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

				DataTable dt = null;
				// Read before the update, so the audit receives the flags as they were.
				dt = oDBAcc.GetDataTable(strbQuery.ToString(), inParams.ToArray());

				strbQuery.Clear();
				inParams.Clear();

				strbQuery.Append(" UPDATE ApplicationAccess  WITH(ROWLOCK) ");
				strbQuery.Append(" SET New_Application_Access = 1");
				strbQuery.Append(" WHERE U_Id = @GroupID ");
				inParams.Add(oDBAcc.GetINParameter("@GroupID", I_strUserGroup, DbType.String));

				if (ApplicationAccessBy == ApplicationAccessBasedOn.GROUP)
				{
					strbQuery.Append(" AND (L_Id  IS NULL OR L_Id = '')");
				}
				else if (ApplicationAccessBy == ApplicationAccessBasedOn.USER)
				{
					strbQuery.Append(" AND L_Id = @UserID");
					inParams.Add(oDBAcc.GetINParameter("@UserID", ApplicationAccessUserID, DbType.String));
				}
				strbQuery.Append(" AND App_Id = @ApplicationID ");
				inParams.Add(oDBAcc.GetINParameter("@ApplicationID", I_strApplicationId, DbType.String));

				// These two conditions limit the update to rows in exactly that flag state; a row
				// in any other state is left as it is.
				strbQuery.Append(" AND Application_Access = 1");
				strbQuery.Append(" AND New_Application_Access = 0");


				// The audit depends only on ExecuteSQL's bool result, not on an affected-row
				// count.
				if (oDBAcc.ExecuteSQL(strbQuery.ToString(), inParams.ToArray()))
				{
					// Convert.ToInt32 turns null into 0 and throws FormatException on non-numeric
					// text, which the catch block handles. dt.Rows[0] requires the earlier read to
					// have found a row.
					Core_Const.ProcessStatus oStatus = DB_IUD_MC_ApplicationAccess_AuditTrail(LoggedInUserID, Convert.ToInt32(LoggedInHomeEntityID), I_IUDType, dt.Rows[0], CurrentHostIPAddress, oDBAcc);
					if (oStatus != Core_Const.ProcessStatus.PS_Successful)
					{
						if (ownDBAcc)
						{
							oDBAcc.RollBackTransaction(true);
						}

						returnValue = Database_Transaction_Response.DB_Unsuccessful;
                        return returnValue;
					}
					else
					{
						if (ownDBAcc)
						{
							oDBAcc.CommitTransaction(OnErrorAction.RollBack,true);
						}

						returnValue = Database_Transaction_Response.Db_Successful;
                        return returnValue;
					}
				}
			}
			catch (Exception ex)
			{
				if (ownDBAcc && oDBAcc != null)
				{
					oDBAcc.RollBackTransaction(true);
				}

				returnValue = default(Database_Transaction_Response);
				throw;
			}
			finally
			{ strbQuery = null; oDBAcc = null; }
            // Reached when ExecuteSQL returns false, so the default value from the declaration is
            // returned.
            return returnValue;
		}

	}
}
