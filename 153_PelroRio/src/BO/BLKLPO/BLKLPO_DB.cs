/*
 * Builds and runs read-only SQL queries against the common database. The first method lists the
 * entities a session user may pick, and the second lists the groups (Users.U_Id values) inside a
 * chosen entity. The last two list the logins for that entity and group: one reads the Login
 * table, the other reads NewLogin rows whose two password columns are both empty. Each method
 * takes the session user's id and role, and when PelroRio_LoginHandler reports multi-entity mode
 * it picks one hard-coded query per role. It then collects named parameters in a list and passes
 * the text and parameters to an accessor from PELRORIO_DB_FACTORY, whose DataTable it returns. The
 * GroupID values returned by the groups query are the same U_Id key that both login queries
 * compare with SelectedGroupID, where the string "ALL" disables that filter. No state is kept
 * between calls; each call creates its own accessor and parameter list.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using System.Data;
using System.Security.Principal;
using PelroRio.SVCLib; 
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System.Linq;

namespace PelroRio.BO.BLKLPO
{
    /// <summary>
    /// Holds no fields, so each result depends only on the arguments, the multi-entity setting, the
    /// group-level administration flag and the database contents.
    /// </summary>
    internal class BLKLPO_DB
    {
        /// <summary>
        /// Returns EntityID and EntityName rows for the entities the session user may choose,
        /// ordered by name. Roles are matched here with OrdinalIgnoreCase, so "sysadm" takes the
        /// SysAdm branch, unlike the other methods, which compare roles with == and are
        /// case-sensitive.
        /// </summary>
        internal System.Data.DataTable DB_Get_All_Entity(string SessionUserID, string SesisonUserRole, int SessionUserHomeEntityID)
        {
            string UserRole;
            string Qry = "";
            IFINIQDBAccess objDBAccess = null;
            System.Collections.Generic.List<System.Data.IDbDataParameter> Sqlparams = null;

            try
            {
                // The accessor is bound to DBN.CommonDBName, so table names written without a
                // database prefix resolve in that database. This covers Entity_Master and Users in
                // the first three branches. The last two branches prefix
                // PELRORIO_DBN.Instance().CommonDBName explicitly.
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Sqlparams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                UserRole = SesisonUserRole;

                // When multi-entity mode is off, no branch runs, so nothing is added to Qry or
                // Sqlparams.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    if (string.Equals(UserRole, "SysAdm", StringComparison.OrdinalIgnoreCase))
                    {
                        // Lists every entity that has at least one user in one of the six admin or
                        // authoriser roles. The join yields one row per matching user, so DISTINCT
                        // collapses them to one row per entity. An entity with no such user is
                        // left out, and no parameters are needed.
                        Qry += " SELECT DISTINCT Entity_Id AS [EntityID] , Entity_Name AS [EntityName]\r\n";
                        Qry += " FROM Entity_Master EM WITH(NOLOCK), Users U WITH(NOLOCK) \r\n";
                        Qry += " Where EM.Entity_ID = U.users_entity_id\r\n";
                        Qry += " And U.Role IN ('SysAdm','SysAut','EntAdm','EntAut','SupAdm','SupAut') ORDER BY Entity_Name ASC";
                    }
                    else if (string.Equals(UserRole, "EntAdm", StringComparison.OrdinalIgnoreCase))
                    {
                        // Restricted to the caller's home entity. The result is that single entity
                        // if it has at least one EntAdm or EntAut user, and otherwise no rows.
                        // GROUP BY collapses the one-row-per-user join to one row.
                        Qry += " SELECT entity_id AS [EntityID] , entity_name  AS [EntityName] FROM Entity_Master EM WITH(NOLOCK), Users U WITH(NOLOCK) \r\n";
                        Qry += " Where EM.Entity_ID = U.users_entity_id\r\n";
                        Qry += " AND EM.Entity_ID = @EntityID \r\n";
                        Qry += " And U.role in ('EntAdm','EntAut')\r\n";
                        Qry += " Group by  entity_id , entity_name  ORDER BY Entity_Name ASC";
                        Sqlparams.Add(objDBAccess.GetIntParameter("@EntityID", SessionUserHomeEntityID));
                    }
                    else if (string.Equals(UserRole, "GrpAdm", StringComparison.OrdinalIgnoreCase))
                    {
                        // Also limited to the home entity, but it is returned only when some
                        // Application user there has Group_Admin equal to the session user id. For
                        // example, home entity 7 with two such users still yields a single row for
                        // entity 7.
                        Qry += " SELECT entity_id AS [EntityID] , entity_name  AS [EntityName] FROM Entity_Master EM WITH(NOLOCK) , Users U WITH(NOLOCK)\r\n";
                        Qry += " Where EM.Entity_ID = U.users_entity_id\r\n";
                        Qry += " AND EM.Entity_ID = @EntityID \r\n";
                        Qry += " And U.role in ('Application')\r\n";
                        Qry += " And U.Group_Admin = @Group_Admin\r\n";
                        Qry += " Group by  entity_id , entity_name ORDER BY Entity_Name ASC";
                        Sqlparams.Add(objDBAccess.GetIntParameter("@EntityID", SessionUserHomeEntityID));
                        Sqlparams.Add(objDBAccess.GetINParameter("@Group_Admin", SessionUserID, System.Data.DbType.String));
                    }
                    else if (string.Equals(UserRole, "SupAdm", StringComparison.OrdinalIgnoreCase))
                    {
                        // Entities come from Entity_Member_Map rows of member type 'SELA' whose
                        // Member_Id is the session user id, so SessionUserHomeEntityID is not used
                        // in this branch. Each listed entity must also contain at least one
                        // Application user for the join to keep it.
                        Qry = Qry + " SELECT EM.Entity_Id AS [EntityID] , EM.Entity_Name AS [EntityName] FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  EMM WITH(NOLOCK) , "
                            + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ,  "
                            + PELRORIO_DBN.Instance().CommonDBName + "..Users U WITH(NOLOCK) \r\n";
                        Qry += " WHERE Member_Type = 'SELA' AND Member_Id = @MemberId \r\n";
                        Qry += " AND EM.Entity_Id = U.users_entity_id\r\n";
                        Qry += " AND EM.entity_id = EMM.entity_id\r\n";
                        Qry += " AND U.role in ('Application')\r\n";
                        Qry += " GROUP BY EM.entity_id , EM.entity_name ORDER BY Entity_Name ASC\r\n";
                        Sqlparams.Add(objDBAccess.GetINParameter("@MemberId", SessionUserID, System.Data.DbType.String));
                    }
                    else
                    {
                        // Any other role uses the same membership lookup without the Member_Type
                        // condition, so a map row of any member type for this user id qualifies.
                        Qry = Qry + " SELECT EM.Entity_Id AS [EntityID] , EM.Entity_Name AS [EntityName] FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map  EMM WITH(NOLOCK), "
                            + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK),  "
                            + PELRORIO_DBN.Instance().CommonDBName + "..Users U WITH(NOLOCK)\r\n";
                        Qry += " WHERE  Member_Id = @MemberId \r\n";
                        Qry += " AND EM.Entity_Id = U.users_entity_id\r\n";
                        Qry += " AND EM.entity_id = EMM.entity_id\r\n";
                        Qry += " AND U.role in ('Application')\r\n";
                        Qry += " GROUP BY EM.entity_id , EM.entity_name ORDER BY Entity_Name ASC\r\n";
                        Sqlparams.Add(objDBAccess.GetINParameter("@MemberId", SessionUserID, System.Data.DbType.String));
                    }
                }

                // Only the parameters added by the chosen branch are passed; the SysAdm branch
                // adds none.
                return objDBAccess.GetDataTable(Qry, Sqlparams.ToArray());
            }
            catch (System.Exception ex)
            {
                // SetProjectError records the exception in the Visual Basic runtime's error state.
                // The bare throw that follows rethrows the same exception with its original stack
                // trace, so callers still see the database error.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
            finally
            {
                // Clearing the locals only drops references; nothing is kept between calls.
                Sqlparams = null;
                objDBAccess = null;
            }
        }

        /// <summary>
        /// Returns GroupID (Users.U_Id) and GroupEntityID rows for the selected entity, ordered by
        /// U_Id. Roles are compared with ==, so a role spelt in different case falls through to the
        /// final branch.
        /// </summary>
        internal System.Data.DataTable DB_Get_Groups_By_Entity(string SessionUserRole, string SessionUserID, int SelectedEntityID)
        {
            string sqlText;
            string UserRole;
            IFINIQDBAccess objDBAccess = null;
            System.Collections.Generic.List<System.Data.IDbDataParameter> Sqlparams = null;

            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Sqlparams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                UserRole = SessionUserRole;
                sqlText = "";

                // Every branch below uses @EntityID in its WHERE clause, so that parameter is
                // added once after the if block rather than inside each branch.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    if (UserRole == "SysAdm")
                    {
                        // SysAdm sees the entity's users in seven admin-type roles, including
                        // SysReg, which the entity query does not list, rather than Application
                        // users. The text returned by DB_Com_Methods.WNLC() is inserted right
                        // after each table name, so it has to be valid SQL in that position.
                        sqlText = " SELECT U_Id [GroupID], Users_Entity_Id [GroupEntityID] FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC();
                        sqlText += " WHERE Users_Entity_Id =  @EntityID ";
                        sqlText += " AND Role IN ('SysAdm', 'SysAut', 'SysReg', 'EntAdm', 'EntAut','SupAdm', 'SupAut' ) ORDER BY U_ID ASC";
                    }
                    else if (UserRole == "EntAdm")
                    {
                        sqlText = " SELECT  U_Id [GroupID], Users_Entity_Id [GroupEntityID]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC();
                        sqlText += " WHERE Users_Entity_Id =  @EntityID";
                        // The group-level administration flag is read on every call. When it is
                        // set, EntAdm also sees GrpAdm and GrpAut users; otherwise it sees
                        // Application users only.
                        if (LSSLIB.LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                            sqlText += " AND Role IN ('GrpAdm', 'GrpAut', 'Application') ORDER BY U_ID ASC";
                        else
                            sqlText += " AND Role = 'Application' ORDER BY U_ID ASC";
                    }
                    else if (UserRole == "SupAdm")
                    {
                        // The subquery returns the selected entity only if the session user is
                        // mapped to it with member type 'SELA'. If not, the IN list is empty and
                        // no groups come back, even for an existing entity id.
                        sqlText = "  SELECT  U_Id [GroupID], Users_Entity_Id [GroupEntityID]  from " + PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += "  Where Users_entity_id in  ( \r\n";
                        sqlText = sqlText + "     SELECT Entity_Id FROM    " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + " WHERE Member_Type = 'SELA' AND Member_Id = @MemberID \r\n";
                        sqlText += "     AND  Entity_Id = @EntityID \r\n";
                        sqlText += " )\r\n";
                        sqlText += " AND U.role = 'Application'  ORDER BY U_ID ASC \r\n";
                        Sqlparams.Add(objDBAccess.GetINParameter("@MemberID", SessionUserID, System.Data.DbType.String));
                    }
                    else if (UserRole == "GrpAdm")
                    {
                        // Only Application users whose Group_Admin column equals the session user
                        // id are listed.
                        sqlText = " SELECT  U_Id [GroupID], Users_Entity_Id [GroupEntityID]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC();
                        sqlText += " WHERE Users_Entity_Id =  @EntityID";
                        sqlText += " AND Role = 'Application' ";
                        sqlText += " AND Group_Admin = @GroupAdmin ";
                        sqlText += " ORDER BY U_ID ASC";
                        Sqlparams.Add(objDBAccess.GetINParameter("@GroupAdmin", SessionUserID, System.Data.DbType.String));
                    }
                    else if (UserRole == "GrpAut")
                    {
                        // Same shape as the GrpAdm query, keyed on Group_Aut instead of
                        // Group_Admin.
                        sqlText = " SELECT  U_Id [GroupID], Users_Entity_Id [GroupEntityID]  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC();
                        sqlText += " WHERE Users_Entity_Id =  @EntityID ";
                        sqlText += " AND Role = 'Application' ";
                        sqlText += " AND Group_Aut = @GroupAut ";
                        sqlText += " ORDER BY U_ID ASC";
                        Sqlparams.Add(objDBAccess.GetINParameter("@GroupAut", SessionUserID, System.Data.DbType.String));
                    }
                    else
                    {
                        // Any other role sees every Application user of the entity, with no
                        // ownership condition.
                        sqlText = "  SELECT  U_Id [GroupID], Users_Entity_Id [GroupEntityID]  from " + PELRORIO_DBN.Instance().CommonDBName + "..Users U " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += "  Where Users_entity_id =  @EntityID ";
                        sqlText += " AND U.role = 'Application'  ORDER BY U_ID ASC\r\n";
                    }
                }

                Sqlparams.Add(objDBAccess.GetIntParameter("@EntityID", SelectedEntityID));
                return objDBAccess.GetDataTable(sqlText, Sqlparams.ToArray());
            }
            catch (System.Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
            finally
            {
                Sqlparams = null;
                objDBAccess = null;
            }
        }

        /// <summary>
        /// Returns Login rows visible to the session user, joined by U_Id to a role taken from
        /// NewUser or Users. Every row gets a constant Click of false (bit 0) and an empty
        /// ChangeStatus. SelectedGroupID narrows the result to one group unless it equals "ALL",
        /// and rows are ordered by group, then login id.
        /// </summary>
        internal System.Data.DataTable DB_Get_All_Authorised_Logins(string SessionUserID, string SessionUserRole, int SelectedEntityID, string SelectedGroupID)
        {
            string sqlText;
            string UserRole;
            IFINIQDBAccess objDBAccess;
            System.Collections.Generic.List<System.Data.IDbDataParameter> Sqlparams = null;

            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Sqlparams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                UserRole = SessionUserRole;
                sqlText = "";

                // An entity id of 0 skips the role-specific branches and uses the unscoped query
                // below. A role that matches none of the branches gets a query that returns no rows.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled() && SelectedEntityID != 0)
                {
                    if (UserRole == "SysAdm")
                    {
                        // SysAdm lists logins whose role is anything but Application. Only this
                        // derived table carries an Entity_Id, so the entity filter applies to the
                        // owning user's entity (NU_Entity_Id or Users_Entity_Id), not to
                        // L.Login_Entity_Id as in the EntAdm and group branches.
                        sqlText += "  SELECT CAST(0 AS BIT) AS Click, L.U_Id AS [Group], L.L_Id AS [UserID], L.Host As [UserName],U.Role, '' AS ChangeStatus\r\n";
                        sqlText = sqlText + "  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + ",\r\n";
                        sqlText = sqlText + " (SELECT NU_Id AS [U_Id],Role,NU_Entity_Id AS [Entity_Id] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[NewUser] " + DB_Com_Methods.WNLC() + "\r\n";
                        // UNION removes rows that are identical in every selected column. An id
                        // present in both NewUser and Users with the same values therefore joins
                        // once, but if the two tables hold different Role values for it, each of
                        // its logins appears once per role.
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT U_Id As [U_Id],Role,Users_Entity_Id AS [Entity_Id] FROM [Users] " + DB_Com_Methods.WNLC() + " ) U\r\n";
                        sqlText += " WHERE L.U_Id = U.U_Id And U.Role NOT IN ('Application')\r\n";
                        sqlText += " AND U.Entity_Id = @EntityID ";
                        Sqlparams.Add(objDBAccess.GetIntParameter("@EntityID", SelectedEntityID));
                    }
                    else if (UserRole == "SupAdm")
                    {
                        // SupAdm is scoped by its 'SELA' membership rows applied to
                        // L.Login_Entity_Id. SelectedEntityID only decides that this branch runs,
                        // by being non-zero, and is not bound, so logins from every mapped entity
                        // are returned.
                        sqlText += " SELECT CAST(0 AS BIT) AS Click, L.U_Id AS [Group] ,  L.L_Id AS [UserID], L.Host As [UserName],U.Role, '' AS ChangeStatus \r\n";
                        sqlText = sqlText + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + ", \r\n";
                        sqlText = sqlText + " (SELECT NU_Id AS [U_Id],Role FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..[NewUser] " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += " Union \r\n";
                        sqlText = sqlText + " SELECT U_Id As [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users " + DB_Com_Methods.WNLC() + ") U   \r\n";
                        sqlText += " Where\r\n";
                        sqlText += " U.U_Id = L.U_Id\r\n";
                        sqlText += " AND U.Role = 'Application'\r\n";
                        sqlText = sqlText + " AND L.Login_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + " WHERE Member_Type = 'SELA' AND Member_Id = @MemberId)\r\n";
                        Sqlparams.Add(objDBAccess.GetINParameter("@MemberId", SessionUserID, System.Data.DbType.String));
                    }
                    else if (UserRole == "EntAdm")
                    {
                        // EntAdm filters on the login's own entity. Login is not database-prefixed
                        // here, so it resolves in the accessor's database.
                        sqlText += " SELECT CAST(0 AS BIT) AS Click, L.U_Id AS [Group], L.L_Id AS [UserID], L.Host As [UserName] , U.Role, '' AS ChangeStatus \r\n";
                        sqlText = sqlText + " FROM Login L " + DB_Com_Methods.WNLC() + " , \r\n";
                        sqlText = sqlText + " ( SELECT NU_Id AS [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[NewUser] " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT U_Id As [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Users] " + DB_Com_Methods.WNLC() + " ) U\r\n";
                        sqlText += " Where L.Login_Entity_Id = @EntityID And U.U_Id = L.U_Id\r\n";
                        if (LSSLIB.LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                            sqlText += " AND U.Role IN ('GrpAdm', 'GrpAut', 'Application')\r\n";
                        else
                            sqlText += " AND U.Role = 'Application'\r\n";
                        Sqlparams.Add(objDBAccess.GetIntParameter("@EntityID", SelectedEntityID));
                    }
                    else if (UserRole == "GrpAdm")
                    {
                        sqlText += " SELECT CAST(0 AS BIT) AS Click, L.U_Id AS [Group], L.L_Id AS [UserID], L.Host As [UserName] , U.Role, '' AS ChangeStatus \r\n";
                        sqlText = sqlText + " FROM Login L " + DB_Com_Methods.WNLC() + " , \r\n";
                        // Both halves of the UNION filter on Group_Admin, so only groups owned by
                        // the session user survive the join, and Login_Entity_Id must also match
                        // the selected entity. @Group_Admin appears twice in the text but is added
                        // to the list once.
                        sqlText = sqlText + " ( SELECT NU_Id AS [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[NewUser] " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = @Group_Admin \r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT U_Id As [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Users] " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = @Group_Admin) U\r\n";
                        sqlText += " Where L.Login_Entity_Id = @EntityID And U.U_Id = L.U_Id\r\n";
                        sqlText += " AND U.Role = 'Application'\r\n";
                        Sqlparams.Add(objDBAccess.GetIntParameter("@EntityID", SelectedEntityID));
                        Sqlparams.Add(objDBAccess.GetINParameter("@Group_Admin", SessionUserID, System.Data.DbType.String));
                    }
                    else if (UserRole == "GrpAut")
                    {
                        sqlText += " SELECT CAST(0 AS BIT) AS Click, L.U_Id AS [Group], L.L_Id AS [UserID], L.Host As [UserName] , U.Role, '' AS ChangeStatus \r\n";
                        sqlText = sqlText + " FROM Login L " + DB_Com_Methods.WNLC() + " , \r\n";
                        // Same shape as the GrpAdm query, with ownership taken from Group_Aut.
                        sqlText = sqlText + " ( SELECT NU_Id AS [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[NewUser] " + DB_Com_Methods.WNLC() + " WHERE Group_Aut = @Group_Aut \r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT U_Id As [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Users] " + DB_Com_Methods.WNLC() + " WHERE Group_Aut = @Group_Aut) U\r\n";
                        sqlText += " Where L.Login_Entity_Id = @EntityID  And U.U_Id = L.U_Id\r\n";
                        sqlText += " AND U.Role = 'Application'\r\n";
                        Sqlparams.Add(objDBAccess.GetIntParameter("@EntityID", SelectedEntityID));
                        Sqlparams.Add(objDBAccess.GetINParameter("@Group_Aut", SessionUserID, System.Data.DbType.String));
                    }
                    else
                    {
                        // An unrecognised role still gets a well-formed query with the same column
                        // names, with Role as an empty string. Its WHERE 1 = 0 returns no rows
                        // while still letting the group filter and ORDER BY be appended unchanged.
                        sqlText += " SELECT CAST(0 AS BIT) AS Click, L.U_Id AS [Group], L.L_Id AS [UserID], L.Host As [UserName], '' AS Role, '' AS ChangeStatus\r\n";
                        sqlText = sqlText + " FROM Login L " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += " WHERE 1 = 0\r\n";
                    }
                }
                else
                {
                    // Used when multi-entity mode is off or entity 0 is passed. It returns
                    // Application-role logins from every entity, and no WNLC() text is inserted.
                    // The host column is named [Login Name] here instead of [UserName], so callers
                    // that read by column name see a different header in this case.
                    sqlText += " SELECT CAST(0 AS BIT) AS Click, L.U_Id AS [Group], L.L_Id AS [UserID], L.Host As [Login Name],U.Role, '' AS ChangeStatus\r\n";
                    sqlText += " FROM Login L,\r\n";
                    sqlText = sqlText + " (SELECT NU_Id AS [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[NewUser]\r\n";
                    sqlText += " Union\r\n";
                    sqlText = sqlText + " SELECT U_Id As [U_Id],Role FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Users) U\r\n";
                    sqlText += " WHERE U.U_Id = L.U_Id\r\n";
                    sqlText += " AND U.Role = 'Application'\r\n";
                }

                // Every branch ends inside an open WHERE clause so that this AND condition can be
                // appended, and ORDER BY must stay last. The comparison with "ALL" is
                // case-sensitive. For example, GrpAdm with entity 3 and group "G1" binds @EntityID
                // = 3, @Group_Admin = the session id and @Group = "G1", and the text ends with the
                // Application role check, the group condition and the ORDER BY.
                if (SelectedGroupID != "ALL")
                {
                    sqlText += " AND L.U_id = @Group ";
                    Sqlparams.Add(objDBAccess.GetINParameter("@Group", SelectedGroupID, System.Data.DbType.String));
                }

                sqlText += " ORDER BY L.U_Id,L.L_Id";
                return objDBAccess.GetDataTable(sqlText, Sqlparams.ToArray());
            }
            catch (System.Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
            finally
            {
                Sqlparams = null;
            }
        }

        /// <summary>
        /// Returns NewLogin rows whose Password_1 and Password_2 both equal the empty string (a
        /// NULL in either column does not match), with the same six column names as the Login list.
        /// No branch filters on the selected entity itself. Instead, one NL_Entity_Id condition is
        /// appended at the end for any positive SelectedEntityID. No ORDER BY is added, so row
        /// order is whatever the database produces.
        /// </summary>
        internal System.Data.DataTable DB_Get_All_UnAuthorised_Logins(string SessionUserID, string SessionUserRole, int SelectedEntityID, string SelectedGroupID)
        {
            string sqlText;
            string UserRole;
            IFINIQDBAccess objDBAccess;
            System.Collections.Generic.List<System.Data.IDbDataParameter> Sqlparams = null;

            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Sqlparams = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
                UserRole = SessionUserRole;
                sqlText = "";

                if (PelroRio_LoginHandler.IsMultiEntityEnabled() && SelectedEntityID != 0)
                {
                    if (UserRole == "SysAdm")
                    {
                        // SysAdm sees roles other than Application. The UNION lists Users first
                        // here, which does not change the set of rows, and the entity limit comes
                        // only from the trailing NL_Entity_Id condition.
                        sqlText = " SELECT CAST(0 AS BIT) AS Click, NL.U_Id AS [Group], NL.L_Id AS [UserID], NL.Host As [UserName],U.Role, '' AS ChangeStatus\r\n";
                        sqlText = sqlText + " FROM NewLogin NL " + DB_Com_Methods.WNLC() + ",\r\n";
                        sqlText = sqlText + " (SELECT U_Id AS [U_Id],Role FROM [Users] " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT NU_Id As [U_Id],Role FROM [NewUser] " + DB_Com_Methods.WNLC() + ") U\r\n";
                        sqlText += " WHERE NL.U_Id = U.U_Id And U.Role NOT IN ('Application')\r\n";
                        sqlText += " AND (NL.Password_1 = '' AND NL.Password_2 = '')\r\n";
                    }
                    else if (UserRole == "SupAdm")
                    {
                        // NL_Entity_Id must be one of the entities mapped to the session user with
                        // 'SELA'. Because a positive id on this path also adds the trailing
                        // filter, rows come back only when the selected entity is one of those
                        // mapped entities.
                        sqlText = " SELECT CAST(0 AS BIT) AS Click, NL.U_Id AS [Group], NL.L_Id AS [UserID], NL.Host As [UserName],U.Role, '' AS ChangeStatus\r\n";
                        sqlText = sqlText + " FROM NewLogin NL " + DB_Com_Methods.WNLC() + ",\r\n";
                        sqlText = sqlText + " (SELECT U_Id AS [U_Id],Role FROM [Users] " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT NU_Id As [U_Id],Role FROM NewUser " + DB_Com_Methods.WNLC() + ") U\r\n";
                        sqlText += " WHERE \r\n";
                        sqlText += " U.U_Id = NL.U_Id\r\n";
                        sqlText += " AND U.Role = 'Application'\r\n";
                        sqlText = sqlText + " AND NL.NL_Entity_Id IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map " + DB_Com_Methods.WNLC() + " WHERE Member_Type = 'SELA' AND Member_Id = @Member_Id)\r\n";
                        sqlText += " AND (NL.Password_1 = '' AND NL.Password_2 = '')\r\n";
                        Sqlparams.Add(objDBAccess.GetINParameter("@Member_Id", SessionUserID, System.Data.DbType.String));
                    }
                    else if (UserRole == "EntAdm")
                    {
                        // EntAdm is not limited to an entity inside this branch; the trailing
                        // NL_Entity_Id condition provides the scope. WHERE 1 = 1 lets each
                        // following condition start with AND.
                        sqlText = " SELECT CAST(0 AS BIT) AS Click, NL.U_Id AS [Group], NL.L_Id AS [UserID], NL.Host As [UserName],U.Role, '' AS ChangeStatus";
                        sqlText = sqlText + " FROM NewLogin NL " + DB_Com_Methods.WNLC() + ",\r\n";
                        sqlText = sqlText + " (SELECT U_Id AS [U_Id],Role FROM [Users] " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT NU_Id As [U_Id],Role FROM NewUser " + DB_Com_Methods.WNLC() + " ) U\r\n";
                        sqlText += " WHERE 1 = 1";
                        sqlText += " AND U.U_Id = NL.U_Id\r\n";
                        // With the group-level administration flag set, group admin and authoriser
                        // logins are included alongside Application ones.
                        if (LSSLIB.LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                            sqlText += " AND U.Role IN ('GrpAdm', 'GrpAut', 'Application')\r\n";
                        else
                            sqlText += " AND U.Role = 'Application'\r\n";
                        sqlText += " AND (NL.Password_1 = '' AND NL.Password_2 = '')\r\n";
                    }
                    else if (UserRole == "GrpAdm")
                    {
                        sqlText = " SELECT CAST(0 AS BIT) AS Click, NL.U_Id AS [Group], NL.L_Id AS [UserID], NL.Host As [UserName],U.Role, '' AS ChangeStatus";
                        sqlText = sqlText + " FROM NewLogin NL " + DB_Com_Methods.WNLC() + ",\r\n";
                        // Both UNION halves keep only users whose Group_Admin is the session user.
                        // One @Group_Admin parameter serves both references.
                        sqlText = sqlText + " (SELECT U_Id AS [U_Id],Role FROM [Users] " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = @Group_Admin\r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT NU_Id As [U_Id],Role FROM NewUser " + DB_Com_Methods.WNLC() + " WHERE Group_Admin = @Group_Admin) U\r\n";
                        sqlText += " WHERE 1 = 1 ";
                        sqlText += " AND U.U_Id = NL.U_Id\r\n";
                        sqlText += " AND U.Role = 'Application'\r\n";
                        sqlText += " AND (NL.Password_1 = '' AND NL.Password_2 = '')\r\n";
                        Sqlparams.Add(objDBAccess.GetINParameter("@Group_Admin", SessionUserID, System.Data.DbType.String));
                    }
                    else if (UserRole == "GrpAut")
                    {
                        sqlText = " SELECT CAST(0 AS BIT) AS Click, NL.U_Id AS [Group], NL.L_Id AS [UserID], NL.Host As [UserName],U.Role, '' AS ChangeStatus";
                        sqlText = sqlText + " FROM NewLogin NL " + DB_Com_Methods.WNLC() + ",\r\n";
                        // Same shape as the GrpAdm query, with ownership taken from Group_Aut.
                        sqlText = sqlText + " (SELECT U_Id AS [U_Id],Role FROM [Users] " + DB_Com_Methods.WNLC() + " WHERE Group_Aut = @Group_Aut\r\n";
                        sqlText += " Union\r\n";
                        sqlText = sqlText + " SELECT NU_Id As [U_Id],Role FROM NewUser " + DB_Com_Methods.WNLC() + " WHERE Group_Aut = @Group_Aut) U\r\n";
                        sqlText += " WHERE 1 = 1";
                        sqlText += " AND U.U_Id = NL.U_Id\r\n";
                        sqlText += " AND U.Role = 'Application'\r\n";
                        sqlText += " AND (NL.Password_1 = '' AND NL.Password_2 = '')\r\n";
                        Sqlparams.Add(objDBAccess.GetINParameter("@Group_Aut", SessionUserID, System.Data.DbType.String));
                    }
                    else
                    {
                        // An unrecognised role gets a zero-row query with matching columns, and
                        // the conditions appended below still attach to its WHERE clause.
                        sqlText = " SELECT CAST(0 AS BIT) AS Click, NL.U_Id AS [Group], NL.L_Id AS [UserID], NL.Host As [UserName], '' AS Role, '' AS ChangeStatus\r\n";
                        sqlText = sqlText + " FROM NewLogin NL " + DB_Com_Methods.WNLC() + "\r\n";
                        sqlText += " WHERE 1 = 0\r\n";
                    }
                }
                else
                {
                    // No database prefixes or WNLC() text appear here, so all three tables resolve
                    // in the accessor's database. When multi-entity mode is off, a positive
                    // SelectedEntityID still adds the trailing entity condition below.
                    sqlText += " SELECT CAST(0 AS BIT) AS Click, NL.U_Id AS [Group], NL.L_Id AS [UserID], NL.Host As [UserName],U.Role, '' AS ChangeStatus\r\n";
                    sqlText += " FROM NewLogin NL,\r\n";
                    sqlText += " (SELECT U_Id AS [U_Id],Role FROM [Users]\r\n";
                    sqlText += " Union\r\n";
                    sqlText += " SELECT NU_Id As [U_Id],Role FROM NewUser) U\r\n";
                    sqlText += " WHERE U.U_Id = NL.U_Id\r\n";
                    sqlText += " AND U.Role = 'Application'\r\n";
                    sqlText += " AND (NL.Password_1 = '' AND NL.Password_2 = '')\r\n";
                }

                if (SelectedGroupID != "ALL")
                {
                    // Limits the rows to one group id; "ALL" skips this.
                    sqlText += " AND NL.U_Id = @U_Id\r\n";
                    Sqlparams.Add(objDBAccess.GetINParameter("@U_Id", SelectedGroupID, System.Data.DbType.String));
                }

                // For example, EntAdm with entity 5 and group "ALL" binds only @NL_Entity_Id = 5.
                // The query then keeps entity 5's NewLogin rows with an allowed role and both
                // passwords empty. A negative id still enters the role branches above, because it
                // is non-zero, but skips this condition.
                if (SelectedEntityID > 0)
                {
                    sqlText += " AND NL.NL_Entity_Id = @NL_Entity_Id\r\n";
                    Sqlparams.Add(objDBAccess.GetIntParameter("@NL_Entity_Id", SelectedEntityID));
                }

                return objDBAccess.GetDataTable(sqlText, Sqlparams.ToArray());
            }
            catch (System.Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
            finally
            {
                Sqlparams = null;
            }
        }
    }
}
