/*
 * Security handling for logins that may carry an external identifier. It builds on the default
 * security class. Filling security info and counting sessions are passed straight to the base
 * class. Counting active logins is replaced: it is limited to the entity in m_UdtSecInfo.FS_Misc1
 * unless that marker equals "PelroRio".
 */
using PelroRio.BO.LSSLIB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace PelroRio.BO.LSSLIB
{
	internal class PelroRio_Security_By_ExternalUser : PelroRio_Security_Default
	{
		public PelroRio_Security_By_ExternalUser(int HomeEntityIDOfLogin) : base(HomeEntityIDOfLogin)
		{
		}

		/// <summary>
		/// Delegates unchanged to the base implementation.
		/// </summary>
		internal override FillSecurityInfoResponse DB_FillSecurityInfo(long HomeEntityIDOfLogin)
		{
			return base.DB_FillSecurityInfo(HomeEntityIDOfLogin);
		}

		/// <summary>
		/// Delegates unchanged to the base implementation.
		/// </summary>
		internal override Database_Transaction_Response DB_GetSessionCount(ref int O_intSessionCount)
		{
			return base.DB_GetSessionCount(ref O_intSessionCount);
		}

		/// <summary>
		/// Each distinct non-blank External_Id counts once, however many active rows share it. Each
		/// active row with a null or blank External_Id counts on its own. UNION ALL and SUM add the
		/// two counts. For example, active rows with ids X, X, Y plus two blank rows give 2 + 2 =
		/// 4.
		/// </summary>
		internal override Database_Transaction_Response DB_GetActiveLoginCount(ref int O_intSessionCount)
		{
			Database_Transaction_Response response;
			StringBuilder sQL = null;
			try
			{
				// When this setting is on, both subqueries join Users and count only logins whose
				// user has the 'Application' role.
				bool flag = LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers;

				IFINIQDBAccess iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				List<IDbDataParameter> list = new List<IDbDataParameter>();
				sQL = new StringBuilder();
				// Unless the entity marker equals "PelroRio", the count is limited to logins of
				// that entity; otherwise every entity is counted.
				if (m_UdtSecInfo.FS_Misc1 != "PelroRio")
				{
					sQL.Append(" SELECT SUM(A.CNT) [Active_Logins]");
					sQL.Append(" FROM (");
					sQL.Append(" \t(");
					sQL.Append(" \t\tSELECT COUNT(DISTINCT External_Id) [CNT]");
					sQL.Append(" \t\tFROM [Login] L WITH (NOLOCK)");
					if (flag)
						sQL.Append(" \t\tINNER JOIN [Users] U WITH (NOLOCK) ON L.U_ID = U.U_ID");
					sQL.Append(" \t\tWHERE L.Active = 1");
					if (flag)
						sQL.Append(" \t\t\tAND U.[Role] = 'Application'");
					sQL.Append(" \t\t\tAND COALESCE(TRIM(External_Id), '') <> ''");
					sQL.Append(" \t\t\tAND L.Login_Entity_Id  = @EntityId");
					sQL.Append(" \t\t)");
					sQL.Append(" \tUNION ALL");
					sQL.Append(" \t(");
					sQL.Append(" \t\tSELECT COUNT(L_Id) [CNT]");
					sQL.Append(" \t\tFROM [Login] L WITH (NOLOCK)");
					if (flag)
						sQL.Append(" \t\tINNER JOIN [Users] U WITH (NOLOCK) ON L.U_ID = U.U_ID");
					sQL.Append(" \t\tWHERE L.Active = 1");
					if (flag)
						sQL.Append(" \t\t\tAND U.[Role] = 'Application'");
					sQL.Append(" \t\t\tAND COALESCE(TRIM(External_Id), '') = ''");
					sQL.Append(" \t\t\tAND L.Login_Entity_Id  = @EntityId");
					sQL.Append(" \t\t)");
					sQL.Append(" \t) A");
					// The @EntityId parameter is added only in this branch. The all-entity query
					// runs with an empty parameter array.
					list.Add(iFINIQDBAccess.GetINParameter("@EntityId", Strings.Trim(m_UdtSecInfo.FS_Misc1), DbType.String));
				}
				else
				{
					sQL.Append(" SELECT SUM(A.CNT) [Active_Logins]");
					sQL.Append(" FROM (");
					sQL.Append(" \t(");
					sQL.Append(" \t\tSELECT COUNT(DISTINCT External_Id) [CNT]");
					sQL.Append(" \t\tFROM [Login] L WITH (NOLOCK)");
					if (flag)
						sQL.Append(" \t\tINNER JOIN [Users] U WITH (NOLOCK) ON L.U_ID = U.U_ID");
					sQL.Append(" \t\tWHERE L.Active = 1");
					if (flag)
						sQL.Append(" \t\t\tAND U.[Role] = 'Application'");
					sQL.Append(" \t\t\tAND COALESCE(TRIM(External_Id), '') <> ''");
					sQL.Append(" \t\t)");
					sQL.Append(" \tUNION ALL");
					sQL.Append(" \t(");
					sQL.Append(" \t\tSELECT COUNT(L_Id) [CNT]");
					sQL.Append(" \t\tFROM [Login] L WITH (NOLOCK)");
					if (flag)
						sQL.Append(" \t\tINNER JOIN [Users] U WITH (NOLOCK) ON L.U_ID = U.U_ID");
					sQL.Append(" \t\tWHERE L.Active = 1");
					if (flag)
						sQL.Append(" \t\t\tAND U.[Role] = 'Application'");
					sQL.Append(" \t\t\tAND COALESCE(TRIM(External_Id), '') = ''");
					sQL.Append(" \t\t)");
					sQL.Append(" \t) A");
				}

				int num = iFINIQDBAccess.ExecuteIntegerScalar(sQL.ToString(), list.ToArray());
				// A total of zero is reported as NULL_FOUND, and O_intSessionCount is then left as
				// the caller passed it.
				if (num > 0)
				{
					O_intSessionCount = num;
					response = Database_Transaction_Response.Db_Successful;
				}
				else
				{
					response = Database_Transaction_Response.NULL_FOUND;
				}
			}
			catch (Exception)
			{
				// Any exception is absorbed here. The caller gets the enum's zero value and an
				// unchanged O_intSessionCount.
				response = default(Database_Transaction_Response);
			}
			finally
			{
				sQL = null;
			}

			return response;
		}
	}
}
