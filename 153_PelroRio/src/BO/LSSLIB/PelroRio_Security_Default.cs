/*
 * Supplies the database side of the license checks against the common database: one query fetches
 * license rows and two queries count current logins. Both counts are scoped by
 * m_UdtSecInfo.FS_Misc1, so they only give meaningful numbers after the base constructor has
 * parsed a license. When the row came from an entity, its value limits the count to that login
 * entity, while the shared 'PelroRio' value counts across all entities. When admin users are
 * exempt, the counts keep only users whose Role is 'Application'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
	internal class PelroRio_Security_Default : PelroRio_Security_BASE
	{
		/// <summary>
		/// Adds nothing of its own. All license loading happens in the base constructor, which
		/// calls the overrides below.
		/// </summary>
		internal PelroRio_Security_Default(int HomeEntityIDOfLogin)
		: base(HomeEntityIDOfLogin)
		{
		}

		/// <summary>
		/// The UNION ALL returns the row for the entity and the shared 'PelroRio' row, so rows[0]
		/// depends on the order the database returns them.
		/// </summary>
		internal override FillSecurityInfoResponse DB_FillSecurityInfo(long HomeEntityIDOfLogin)
		{
			FillSecurityInfoResponse result;
			IFINIQDBAccess dbAccess = null;
			string sql = "";
			try
			{
				var fillSecurityInfoResponse = new FillSecurityInfoResponse();
				dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				List<IDbDataParameter> parameters = new List<IDbDataParameter>();
				// The entity ID is bound as a string because Misc1 is compared with text,
				// including the literal 'PelroRio'.
				parameters.Add(dbAccess.GetINParameter("@Misc1", Conversions.ToString(HomeEntityIDOfLogin), DbType.String));
				sql = "SELECT Misc2, Misc1 FROM LicenseKey WITH(NOLOCK) WHERE Misc1 = @Misc1";
				sql += " UNION ALL ";
				sql += " SELECT Misc2,Misc1 FROM LicenseKey WITH(NOLOCK) WHERE Misc1='PelroRio' ";
				var dataTable = dbAccess.GetDataTable(sql, parameters.ToArray());
				parameters = null;
				// Either a null table or a table without rows gives Db_No_Data, which
				// InitializeSecurityData reports as error 002. Db_Successful is only paired with
				// at least one row.
				if (dataTable != null && dataTable.Rows.Count > 0)
				{
					fillSecurityInfoResponse.DTR_FillSecurityInfo = Database_Transaction_Response.Db_Successful;
					fillSecurityInfoResponse.SecurityInfoDataTable = dataTable;
				}
				else
				{
					fillSecurityInfoResponse.DTR_FillSecurityInfo = Database_Transaction_Response.Db_No_Data;
				}

				result = fillSecurityInfoResponse;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				throw;
			}
			finally
			{
				dbAccess = null;
			}

			return result;
		}

		/// <summary>
		/// Counts open sessions for concurrent licenses: LoginDetails rows whose Logout_Time is
		/// null or empty. A count of 0 returns Db_No_Data without writing O_intSessionCount, so the
		/// caller's value stands. Exceptions are swallowed into Db_Error.
		/// </summary>
		internal override PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_GetSessionCount(ref int O_intSessionCount)
		{
			checked
			{
				PelroRio.SVCLib.Core.DB.Database_Transaction_Response result;
				StringBuilder stringBuilder = null;
				try
				{
					var dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					var parameters = new List<IDbDataParameter>();
					stringBuilder = new StringBuilder();
					// Any FS_Misc1 other than the shared value is treated as the login entity, and
					// its trimmed text binds @LoginEntityId. The shared branches add no parameter,
					// so an empty array is passed.
					if (Operators.CompareString(this.m_UdtSecInfo.FS_Misc1, "PelroRio", false) != 0)
					{
						if (LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers)
						{
							stringBuilder.Append(" SELECT COUNT(*) AS Active_Logins ");
							stringBuilder.Append(" FROM LoginDetails AS LD WITH(NOLOCK) INNER JOIN");
							stringBuilder.Append(" Login AS L WITH(NOLOCK) ON LD.Login_Id = L.L_Id INNER JOIN");
							// This query also requires LD.User_Name = U.U_Id, so a session counts
							// only when both join paths lead to the same Application user.
							stringBuilder.Append(" Users AS U WITH(NOLOCK) ON L.U_Id = U.U_Id AND LD.User_Name = U.U_Id");
							stringBuilder.Append(" WHERE (U.Role = N'Application') AND (LD.Logout_Time IS NULL OR LD.Logout_Time = '')");
							stringBuilder.Append(" AND L.Login_Entity_Id = @LoginEntityId");
						}
						else
						{
							stringBuilder.Append("SELECT COUNT(*) AS Active_Logins FROM LoginDetails LD WITH(NOLOCK),Login L WITH(NOLOCK) ");
							stringBuilder.Append(" WHERE L.L_Id = LD.Login_Id");
							stringBuilder.Append(" AND(LD.Logout_Time IS NULL OR LD.Logout_Time = '')");
							stringBuilder.Append(" AND L.Login_Entity_Id = @LoginEntityId");
						}
						parameters.Add(dbAccess.GetINParameter("@LoginEntityId", Strings.Trim(this.m_UdtSecInfo.FS_Misc1), DbType.String));
					}
					else if (LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers)
					{
						stringBuilder.Append(" SELECT COUNT(*) AS Active_Logins");
						stringBuilder.Append(" FROM LoginDetails WITH(NOLOCK) INNER JOIN ");
						stringBuilder.Append(" Users WITH(NOLOCK) ON LoginDetails.User_Name = Users.U_Id ");
						stringBuilder.Append(" WHERE (LoginDetails.Logout_Time IS NULL OR LoginDetails.Logout_Time = '')");
						stringBuilder.Append(" AND (Users.Role = N'Application')");
					}
					else
					{
						// OR needs no parentheses here because this query has no other condition.
						stringBuilder.Append("SELECT COUNT(*) AS Active_Logins FROM LoginDetails WITH(NOLOCK) WHERE Logout_Time IS NULL OR Logout_Time=''");
					}

					int count = dbAccess.ExecuteIntegerScalar(stringBuilder.ToString(), parameters.ToArray());
					if (count > 0)
					{
						O_intSessionCount = count;
						result = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
					}
					else
					{
						result = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
					}
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					result = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Error;
					ProjectData.ClearProjectError();
				}
				finally
				{
					stringBuilder = null;
				}

				return result;
			}
		}

		/// <summary>
		/// Counts Login rows with Active = '1' for named licenses, instead of session rows. Results
		/// are handled as in DB_GetSessionCount: zero leaves the out value untouched, and errors
		/// return Db_Error.
		/// </summary>
		internal override PelroRio.SVCLib.Core.DB.Database_Transaction_Response DB_GetActiveLoginCount(ref int O_intSessionCount)
		{
			PelroRio.SVCLib.Core.DB.Database_Transaction_Response result;
			StringBuilder stringBuilder = null;
			try
			{
				bool ignoreLicenseCheckForAdminLevelUsers = LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers;
				var dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				var parameters = new List<IDbDataParameter>();
				stringBuilder = new StringBuilder();
				if (Operators.CompareString(this.m_UdtSecInfo.FS_Misc1, "PelroRio", false) != 0)
				{
					stringBuilder.Append(" SELECT COUNT(*) AS Active_Logins FROM Login L WITH(NOLOCK) ");
					// The role join goes between FROM and WHERE, so both scopes append their WHERE
					// clause after it unchanged.
					if (ignoreLicenseCheckForAdminLevelUsers)
					{
						stringBuilder.Append(" Inner Join Users U WITH(NOLOCK) On L.U_Id = U.U_Id And U.Role = 'Application' ");
					}

					stringBuilder.Append(" WHERE L.Active = '1' AND L.Login_Entity_Id = @LoginEntityId");
					parameters.Add(dbAccess.GetINParameter("@LoginEntityId", Strings.Trim(this.m_UdtSecInfo.FS_Misc1), DbType.String));
				}
				else
				{
					stringBuilder.Append(" SELECT COUNT(*) AS Active_Logins FROM Login L WITH(NOLOCK) ");
					if (ignoreLicenseCheckForAdminLevelUsers)
					{
						stringBuilder.Append(" Inner Join Users U WITH(NOLOCK) On L.U_Id = U.U_Id And U.Role = 'Application' ");
					}

					stringBuilder.Append(" WHERE L.Active = '1'");
				}

				// The shared branch passes an empty parameter array, since its query binds
				// nothing.
				int count = dbAccess.ExecuteIntegerScalar(stringBuilder.ToString(), parameters.ToArray());
				if (count > 0)
				{
					O_intSessionCount = count;
					result = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful;
				}
				else
				{
					result = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_No_Data;
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Error;
				ProjectData.ClearProjectError();
			}
			finally
			{
				stringBuilder = null;
			}

			return result;
		}
	}
}
