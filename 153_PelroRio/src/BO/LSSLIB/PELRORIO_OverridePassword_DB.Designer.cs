using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.BO.LSSLIB
{
    internal class PELRORIO_OverridePassword_DB : IDisposable
    {
        // To detect redundant calls
        private bool disposedValue;

        public PELRORIO_OverridePassword_DB(string LoginID)
        {
            dtLoginInfo = new DataTable();
            if (DB_Get_LoginInfo_By_LoginID(LoginID, "") != 1)
            {
                throw new NotSupportedException($"Failed to retrieve group/entity information of user [{LoginID}]");
            }
        }

        private DataTable dtLoginInfo;

        internal string UserRole
        {
            get
            {
                try
                {
                    return Conversions.ToString(dtLoginInfo.Rows[0]["U_Role"]);
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to retrieve user's Role", ex);
                }
            }
        }

        internal long UserHomeEntityID
        {
            get
            {
                try
                {
                    if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                        return Conversions.ToLong(dtLoginInfo.Rows[0]["Entity_ID"]);
                    else
                        return 0;
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to retrieve user's home entity id", ex);
                }
            }
        }

        internal string UserHomeEntityName
        {
            get
            {
                try
                {
                    return Conversions.ToString(dtLoginInfo.Rows[0]["Entity_Name"]);
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to retrieve user's home entity name", ex);
                }
            }
        }

        internal string UserGroupID
        {
            get
            {
                try
                {
                    return Conversions.ToString(dtLoginInfo.Rows[0]["U_Id"]);
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to retrieve user's group id", ex);
                }
            }
        }

        internal string LoginID
        {
            get
            {
                try
                {
                    return Conversions.ToString(dtLoginInfo.Rows[0]["L_ID"]);
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to retrieve user's login id", ex);
                }
            }
        }

        private int DB_Get_LoginInfo_By_LoginID(string I_strLoginId, string I_GroupRole = "")
        {
            try
            {
                var DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> l_arrSqlParams = new List<IDbDataParameter>();
                l_arrSqlParams.Add(DBAccess.GetINParameter("@L_Id", Strings.Trim(I_strLoginId), DbType.String));

                string sbQuery, sbQuery2;

                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    sbQuery2 = "SELECT U_ID,NL.L_Id AS [L_Id],EM.Entity_Name,EM.Entity_Id,U_Role = "
                        + "(SELECT Role FROM Users WITH(NOLOCK) WHERE U_Id = NL.U_Id"
                        + " UNION "
                        + "SELECT Role FROM NewUser WITH(NOLOCK) WHERE NU_Id = NL.U_Id)"
                        + " FROM NewLogin NL WITH(NOLOCK) LEFT OUTER JOIN Entity_Master EM WITH(NOLOCK) "
                        + "ON NL.NL_Entity_Id = EM.Entity_Id"
                        + " WHERE NL.L_Id = @L_Id";

                    sbQuery = "SELECT U_ID,L.L_Id AS [L_Id],EM.Entity_Name,EM.Entity_Id,U_Role = ";
                    sbQuery += "(SELECT Role FROM Users WITH(NOLOCK) WHERE U_Id = L.U_Id";
                    sbQuery += " UNION ";
                    sbQuery += "SELECT Role FROM NewUser WITH(NOLOCK) WHERE NU_Id = L.U_Id)";
                    sbQuery += " FROM Login L WITH(NOLOCK) LEFT OUTER JOIN Entity_Master EM WITH(NOLOCK) ";
                    sbQuery += " ON L.Login_Entity_Id = EM.Entity_Id";
                    sbQuery += " WHERE L_Id = @L_Id";
                    sbQuery = sbQuery2 + " UNION " + sbQuery;

                    dtLoginInfo = DBAccess.GetDataTable(sbQuery, l_arrSqlParams.ToArray());
                }
                else
                    dtLoginInfo = DBAccess.GetDataTable("SELECT U_Id,L_Id FROM NewLogin WITH(NOLOCK) WHERE L_Id = @L_Id UNION SELECT U_Id,L_Id FROM Login WITH(NOLOCK) WHERE L_Id = @L_Id", l_arrSqlParams.ToArray());

                l_arrSqlParams = null;
                if (dtLoginInfo is object)
                {
                    if (dtLoginInfo.Rows.Count > 0)
                    {
                        return 1;
                    }
                    else
                        return 3;
                }
                else
                    return 3;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private bool IsPasswordChangeAllowed(string LoginUserID)
        {
            if (UserHomeEntityID < 1L)
            {
                return false;
            }

            try
            {
                var DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string sbQuery;
                List<IDbDataParameter> l_arrSqlParams = new List<IDbDataParameter>();
                sbQuery = "SELECT COUNT(*) ";
                sbQuery += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map WITH(NOLOCK) ";
                sbQuery += " WHERE Member_Type = 'SELA'";
                l_arrSqlParams.Add(DBAccess.GetINParameter("@Member_Id", LoginUserID, DbType.String));
                l_arrSqlParams.Add(DBAccess.GetINParameter("@Entity_Id", Conversions.ToString(UserHomeEntityID), DbType.String));
                sbQuery += " AND Member_Id = @Member_Id";
                sbQuery += " AND Entity_Id = @Entity_Id";
                return DBAccess.ExecuteIntegerScalar(sbQuery, l_arrSqlParams.ToArray()) > 0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private bool IsAValidGroupAdmin(string LoginUserID)
        {
            if (UserHomeEntityID < 1L)
            {
                return false;
            }

            try
            {
                var strSQL = new System.Text.StringBuilder();

                strSQL.Append(" SELECT COUNT(*) [Mapped]");
                strSQL.Append(" FROM (");
                strSQL.Append("\tSELECT U_ID");
                strSQL.Append("\t\t,GROUP_ADMIN");
                strSQL.Append("\tFROM USERS WITH (NOLOCK)");
                strSQL.Append("\tUNION");
                strSQL.Append("\tSELECT NU_ID");
                strSQL.Append("\t\t,GROUP_ADMIN");
                strSQL.Append("\tFROM NEWUSER WITH (NOLOCK)");
                strSQL.Append("\t) U");
                strSQL.Append(" WHERE U.Group_Admin = @LoggedInUser");
                strSQL.Append(" AND U.U_Id = @GroupOfPOUser");

                var DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                var dbParams = new IDbDataParameter[3];
                dbParams[0] = DBAccess.GetINParameter("@LoggedInUser", LoginUserID, DbType.String);
                dbParams[1] = DBAccess.GetINParameter("@GroupOfPOUser", UserGroupID, DbType.String);

                return DBAccess.ExecuteIntegerScalar(strSQL.ToString(), dbParams) > 0;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        internal bool CanAllowToOverride(string SessionUserID, string SessionUserRole, int SessionUserEntityID, string InputUserID, ref string ResponseMessage)
        {
            if (Operators.CompareString(LoginID, "", false) <= 0)
            {
                return false;
            }

            try
            {
                bool NonAdmBasedPasswordOverride = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("NonAdmBasedPasswordOverride", 0);
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    _ = UserRole;
                }
                if (Strings.StrComp(Strings.Trim(LoginID), InputUserID, Constants.vbBinaryCompare) != 0)
                {
                    ResponseMessage = "Invalid UserId. " + "'" + InputUserID + "'";
                    return false;
                }

                if (PelroRio_LoginHandler.IsMultiEntityEnabled() & !NonAdmBasedPasswordOverride)
                {
                    if (Operators.CompareString(Strings.Trim(UserRole), "Application", false) != 0
                        && Operators.CompareString(Strings.Trim(SessionUserRole), "SupAdm", false) == 0)
                    {
                        ResponseMessage = "Super administrator " + "'" + SessionUserID + "'" + " doesn't have permission to reset password of user [" + InputUserID.Trim() + "].";
                        return false;
                    }
                    else if (Operators.CompareString(SessionUserRole, "EntAdm", false) == 0
                        && UserHomeEntityID != SessionUserEntityID)
                    {
                        ResponseMessage = "Entity administrator " + "'" + SessionUserID + "'" + " doesn't have permission to reset password for users in other entity.";
                        return false;
                    }
                    else if (Operators.CompareString(Strings.Trim(UserRole), "Application", false) == 0
                        && Operators.CompareString(Strings.Trim(SessionUserRole), "SysAdm", false) == 0)
                    {
                        ResponseMessage = "System administrator " + "'" + SessionUserID + "'" + " doesn't have permission to reset password for user [" + InputUserID.Trim() + "].";
                        return false;
                    }
                    else if (Operators.CompareString(Strings.Trim(UserRole), "Application", false) == 0
                        && Operators.CompareString(Strings.Trim(SessionUserRole), "SupAdm", false) == 0
                        && !IsPasswordChangeAllowed(SessionUserID))
                    {
                        ResponseMessage = "Super administrator " + "'" + SessionUserID + "'" + " doesn't have permission to set password for users of [" + UserHomeEntityName + "] entity.";
                        return false;
                    }
                    else if (Operators.CompareString(Strings.Trim(SessionUserRole).ToUpper(), "GRPADM", false) == 0
                        && LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration
                        && !IsAValidGroupAdmin(SessionUserID))
                    {
                        ResponseMessage = SessionUserID + " doesn't have permission to reset password for user " + "[" + InputUserID + "] .";
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }

            return true;
        }

        #region IDisposable Support
        protected virtual void Dispose(bool disposing)
        {
            if (!(disposedValue))
            {
                if (disposing)
                {
                    if (dtLoginInfo is object)
                        dtLoginInfo.Dispose();
                }
            }

            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
