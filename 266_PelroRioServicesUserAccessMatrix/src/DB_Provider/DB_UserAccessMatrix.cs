/*
 * Builds and runs the SQL Server queries behind the user access matrix service. The matrix shows
 * which logins reach which registered applications, and the other queries return lookup lists of
 * groups, logins and menu groups. Each method gets an accessor to the common database, assembles
 * its SQL in the shared StringBuilder with the database name as a three-part prefix, passes values
 * as named parameters, and returns the resulting DataTable. Any failure is rethrown as a WCF
 * FaultException carrying only the innermost exception's message. The finally block clears the
 * builder and drops the accessor whether the query succeeded or not.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;

namespace PelroRio.Services.UserAccessMatrix.DB_Provider
{
    class DB_UserAccessMatrix
    {
        /// <summary>
        /// These two fields are per-call working state: every method assigns both afresh and resets
        /// them in finally, so one instance must not run two queries at once, which is why the
        /// service layer creates a new instance for each call.
        /// </summary>
        private StringBuilder strSQL;
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Returns one row per login and application pair with access granted (Application_Access =
        /// 1), as MenuGroup, LoginID, TitleOption and GroupID. The first UNION branch takes access
        /// rows keyed directly to a login. The second expands each grant held by a group onto every
        /// login whose U_Id is that group. UNION drops rows repeated between the branches, and both
        /// branches get the same scope filter before the merged set is searched and sorted.
        /// </summary>
        internal DataTable DBUserAccessMatrix(string FlagUserOrGroup, string strSearch, string EntityId, string SelectedEntityId, string LoginID, string sRole)
        {
            DataTable oDTMustHave = new DataTable();
            strSQL = new StringBuilder();

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Each parameter has its own fixed slot: 0 for the selected entity, 1 for the
                // login, 2 for the caller's own entity and 4 for the search text.
                IDbDataParameter[] parameters = new IDbDataParameter[5];

                strSQL.AppendLine(" SELECT * FROM ( ");
                strSQL.AppendLine(" SELECT R.App_Misc1 As [MenuGroup],AA.L_Id  AS [LoginID],R.[App_Name] As [TitleOption],AA.U_ID As [GroupID]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA with(NOLOCK), ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration R with(NOLOCK)");  
                strSQL.AppendLine(" WHERE AA.App_Id = R.App_Id AND AA.Application_Access = 1 ");
                // A SelectedEntityId of "0" means no entity was picked, so scope falls back to the
                // caller's role; any other value limits rows to logins belonging to that entity.
                if (SelectedEntityId.Trim() != "0")
                {
                    strSQL.AppendLine(" And AA.L_ID IN ( SELECT L.L_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id = @SelectedEntityID ) ");                    
                    parameters[0] = oConn.GetINParameter("@SelectedEntityID", SelectedEntityId.ToString(), DbType.String);
                }
                else
                {
                    // The role is trimmed and upper-cased, so " SupAdm " matches SUPADM; a role
                    // not listed here adds no scope filter at all.
                    switch (sRole.Trim().ToUpper())
                    {
                        case "SYSADM":
                            // SYSADM sees logins of the entities whose names are in the fixed list
                            // of administrative entity names.
                            strSQL.AppendLine(" And AA.L_ID IN (SELECT L.L_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id IN (SELECT entity_id FROM Entity_Master WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut'))) ");
                            break;
                        case "SUPADM":
                            // SUPADM sees logins of the entities mapped to this login with member
                            // type SELA.
                            strSQL.AppendLine(" And AA.L_ID IN (SELECT L.L_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map WITH(NOLOCK) WHERE Member_Type = 'SELA' AND Member_Id = @LoginID)) ");
                            parameters[1] = oConn.GetINParameter("@LoginId", LoginID.ToString(), DbType.String);
                            break;
                        case "ENTADM":
                            // ENTADM is limited to the caller's own EntityId, bound under the same
                            // @SelectedEntityID name.
                            strSQL.AppendLine(" And AA.L_ID IN ( SELECT L.L_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id = @SelectedEntityID) ");
                            parameters[2] = oConn.GetINParameter("@SelectedEntityID", EntityId.ToString(), DbType.String);
                            break;
                        default:
                            break;
                    }
                }
                // In the second branch, joining Login on U_Id turns each group grant into one row
                // per member login, and the scope filter tests the group id instead of the login
                // id.
                strSQL.AppendLine(" UNION ");
                strSQL.AppendLine(" SELECT R.App_Misc1 As [MenuGroup],L.L_Id  AS [LoginID],R.[App_Name] As [TitleOption],AA.U_ID As [GroupID]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA with(NOLOCK), ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration R with(NOLOCK)");
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Login L with(NOLOCK)");  
                strSQL.AppendLine(" WHERE AA.App_Id = R.App_Id AND L.U_Id = aa.U_Id AND AA.Application_Access = 1 ");
                if (SelectedEntityId.Trim() != "0")
                {
                    strSQL.AppendLine(" And AA.U_ID IN ( SELECT L.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id = @SelectedEntityID ) ");
                    // This reassigns slot 0 with the same name and value, so one parameter serves
                    // both halves of the UNION.
                    parameters[0] = oConn.GetINParameter("@SelectedEntityID", SelectedEntityId.ToString(), DbType.String);
                }
                else
                {
                    switch (sRole.Trim().ToUpper())
                    {
                        case "SYSADM":
                            strSQL.AppendLine(" And AA.U_ID IN (SELECT L.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id IN (SELECT entity_id FROM Entity_Master WHERE entity_name IN ('SysAdm','SysAut','SysReg','EntAdm','EntAut','SupAdm','SupAut'))) ");
                            break;
                        case "SUPADM":
                            strSQL.AppendLine(" And AA.U_ID IN (SELECT L.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id IN (SELECT Entity_Id FROM Entity_Member_Map WITH(NOLOCK) WHERE Member_Type = 'SELA' AND Member_Id = @LoginID)) ");
                            parameters[1] = oConn.GetINParameter("@LoginId", LoginID.ToString(), DbType.String);
                            break;
                        case "ENTADM":
                            strSQL.AppendLine(" And AA.U_ID IN ( SELECT L.U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WHERE L.Login_entity_id = @SelectedEntityID) ");
                            parameters[2] = oConn.GetINParameter("@SelectedEntityID", EntityId.ToString(), DbType.String);
                            break;
                        default:
                            break;
                    }
                }
                // Wrapping the UNION as UAM lets the search and ORDER BY act on the merged rows,
                // and WHERE 1 = 1 lets each later condition begin with AND.
                strSQL.AppendLine(" ) AS UAM WHERE 1 = 1 ");

                // These comparisons are exact and case-sensitive, so "ALL", "group" or any value
                // other than "Group" or "User" leaves the search unapplied.
                if (FlagUserOrGroup.Trim() != "ALL")
                {
                    if (FlagUserOrGroup.Trim() == "Group")
                    {
                        strSQL.AppendLine(" AND UAM.MenuGroup Like @strSearch ");
                        // The search is a contains match: strSearch "Fin" becomes "%Fin%", which
                        // matches any menu group with Fin anywhere in it.
                        parameters[4] = oConn.GetINParameter("@strSearch", "%" + strSearch.ToString() + "%", DbType.String);
                    }
                    else if (FlagUserOrGroup.Trim() == "User")
                    {
                        strSQL.AppendLine(" AND UAM.LoginID Like @strSearch");
                        parameters[4] = oConn.GetINParameter("@strSearch", "%" + strSearch.ToString() + "%", DbType.String);
                    }
                }
                strSQL.AppendLine(" ORDER BY UAM.[MenuGroup] ,UAM.TitleOption ,UAM.LoginID ");
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception db)
            {
                // Any failure, including a null argument reaching Trim, becomes a FaultException,
                // so WCF returns only the innermost message to the client.
                throw new FaultException(db.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();


                oConn = null;
            }
        }
        /// <summary>
        /// Lists group ids from Users and never includes Adm, Aut or Reg. A caller whose uRole is
        /// exactly one of the five administrative roles sees only groups with an administrative
        /// Role, across all entities. Every other caller sees non-administrative groups whose
        /// Users_Entity_Id equals I_strUser.
        /// </summary>
        internal DataTable DB_Group(string uRole, string I_strUser)
        {
            DataTable oDTMustHave = new DataTable();
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                strSQL.AppendLine("SELECT U_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users with(NOLOCK) ");
                strSQL.AppendLine(" WHERE U_Id NOT IN ('Adm','Aut','Reg') ");

                if (uRole == "Adm" || uRole == "Aut" || uRole == "SysAdm" || uRole == "SysAut" || uRole == "DBA")
                {
                    strSQL.AppendLine(" AND Role  IN('SysAdm','SysAut','EntAdm','EntAut','DBA')");
                }
                else
                {
                    strSQL.AppendLine(" AND Role NOT IN('SysAdm','SysAut','EntAdm','EntAut','DBA')");
                    strSQL.AppendLine(" AND Users_Entity_Id=@I_strUser ");
                    parameters[0]= oConn.GetINParameter("@I_strUser", I_strUser.ToString(), DbType.String);
                }

                strSQL.AppendLine(" ORDER BY U_Id;");


                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception db)
            {
                throw new FaultException(db.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();


                oConn = null;
            }
        }
        /// <summary>
        /// Lists the active logins (Active = 1) of the given group id, with spaces trimmed from the
        /// group before matching; a null group fails on ToString and surfaces as a FaultException.
        /// </summary>
        internal DataTable DB_User(string group)
        {
            DataTable oDTMustHave = new DataTable();
            strSQL = new StringBuilder();
            try
            {  
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                strSQL.AppendLine("SELECT U_Id,L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN with (NOLOCK)");
                strSQL.AppendLine(" WHERE Active = 1 And U_ID=@group ORDER BY L_Id,U_Id ");
                parameters[0] = oConn.GetINParameter("@group", group.ToString().Trim(), DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception db)
            {
                throw new FaultException(db.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();


                oConn = null;
            }
        }
         /// <summary>
         /// Returns App_Misc1 for each Registeration row whose value contains MenuGroup. There is
         /// no DISTINCT, so a menu group shared by several rows appears once per row.
         /// </summary>
         internal DataTable DB_GetGroup(string MenuGroup)
        {
            DataTable oDTMustHave = new DataTable();
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oConn.GetINParameter("@MenuGroup", "%" + MenuGroup + "%", DbType.String);
                strSQL.AppendLine("Select App_Misc1 from " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration with(nolock) where App_Misc1 Like @MenuGroup");
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception db)
            {
                throw new FaultException(db.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();
                oConn = null;
            }
        }
         /// <summary>
         /// Returns login ids that contain UserName. A null UserName concatenates as empty, giving
         /// "%%", which matches every non-null L_Id.
         /// </summary>
         internal DataTable DB_GetUserNames(string UserName)
        {
            DataTable oDTMustHave = new DataTable();
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oConn.GetINParameter("@UserName", "%" + UserName + "%", DbType.String);
                strSQL.AppendLine("Select L_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Login with(nolock) where L_Id Like @UserName");
                return oConn.GetDataTable(strSQL.ToString(), parameters);
            }
            catch (Exception db)
            {
                throw new FaultException(db.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();
                oConn = null;
            }
        }
    }
}
