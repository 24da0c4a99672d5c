/*
 * Reads and builds SQL for user-group administration in the common database: entity lists, the
 * distinct roles, a grid of group rows, the logins under one group, and the text of an INSERT into
 * NewUser. DB_Read_All_Group_Info composes two SELECTs with the same column layout, one over Users
 * tagged 'E' and one over NewUser tagged 'N'. It then scopes them by the session user's group or
 * role, adds an optional text filter, and unions or trims them by the login category. Optional
 * columns depend on the result of GetGroupTableColumns, on LSS_PARAM settings and on whether
 * multi-entity mode is on. When a column is absent, a constant with the same alias stands in, so
 * every SELECT in a union keeps the same count and order of columns. Queries that take no accessor
 * get a new one from PELRORIO_DB_FACTORY for DBN.CommonDBName on each call.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.DataContracts.LSS;
using PelroRio.DataContracts.Enums;
using PelroRio.DataContracts.Enums.LSS;
using System.Transactions;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        #region MULTI ENTITY RELATED FUNCTIONS

        /// <summary>
        /// Gets all active entities to which the SELA user is mapped as a member
        /// </summary>
        internal DataTable DB_GET_ALL_SELA_ENTITY_ID_NAME_PAIRS_By_User(string UserID)
        {
            DataTable results;
            StringBuilder sb = new StringBuilder();
            try 
            { 
                sb.Append(" SELECT Entity_Id [EntityID], Entity_Code, Entity_Name AS [EntityName] ");
                // Both tables are qualified with PELRORIO_DBN's CommonDBName and an empty schema
                // part, so the names are written out explicitly in the SQL text rather than left
                // to resolve against the accessor's own database.
                sb.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());
                sb.Append(" WHERE EM.ActiveYN = 'Y'");
                // IN against the member map keeps one row per entity even when the same user is
                // mapped to an entity more than once, which a join would repeat.
                sb.Append(" AND EM.Entity_Id IN (SELECT Entity_Id FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map ").Append(DB_Com_Methods.WNLC());
                // Only entities that are active and mapped to this user with Member_Type 'SELA'
                // qualify, so a user with no map rows gets an empty table rather than an error.
                sb.Append(" WHERE Member_Type = 'SELA' AND Member_Id = ").Append(QS(UserID)).Append(")");

                DataTable rsItem = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sb.ToString());
                // Both entity readers in this file name their table ENTITYMASTER, so their results
                // carry the same table name.
                rsItem.TableName = "ENTITYMASTER";
                results = rsItem;
        
            }
            catch(Exception ex)
            {
                throw;
            }
            finally
            {
                sb = null;
            }
            return results;
        }

        /// <summary>
        /// Gets all entities id and name pairs except those mentioned in Exclude list
        /// </summary>
        private DataTable DB_GET_ALL_ENTITY_ID_NAME_PAIRS(IFINIQDBAccess oDBAccess, params string[] ExcludeEntityNames)
        {
            string strSQL = string.Empty;
            string strExcludeEntityNames = "";
            // tempComma is empty for the first kept name and "," afterwards, so the list comes out
            // as 'A','B' with no leading or trailing comma.
            string tempComma = ""; 
            
            try
            {
                // The table name is unqualified here, so it resolves in whatever database the
                // accessor points at. The default accessor below is for DBN.CommonDBName. Unlike
                // the by-user query, this one has no ActiveYN filter, so inactive entities are
                // returned too.
                strSQL = " Select entity_id [EntityID] ,entity_name as [EntityName] from entity_master WITH(NOLOCK) ";

                // Build list of exclude entity names
                if (!(Information.IsNothing(ExcludeEntityNames)) && ExcludeEntityNames.Length > 0)
                {
                    foreach (string ExcludeName in ExcludeEntityNames)
                    {
                        // string.Compare(x, "") is positive for any non-empty string, while "" and
                        // null compare as not greater, so blank and null names are skipped. For
                        // ("", "HQ", null) only 'HQ' reaches the list.
                        if (string.Compare(ExcludeName, "", false) > 0)
                        {
                            strExcludeEntityNames = strExcludeEntityNames + tempComma + QS(ExcludeName);
                            tempComma = ",";
                        }
                    }
                }

                // With no names given, or only blank ones, no WHERE is added and every entity row
                // is returned.
                if (string.Compare(strExcludeEntityNames,"",false)> 0)
                {
                    strSQL = strSQL + " WHERE entity_name not in (" + strExcludeEntityNames + ")";
                }

                // A caller may pass an accessor it already holds so the read runs on it; only a
                // null accessor makes this method create one.
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                DataTable rsItem = oDBAccess.GetDataTable(strSQL);
                rsItem.TableName = "ENTITYMASTER";
                return rsItem;
            }
            catch(Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        /// Gets all entities id and name pairs except those mentioned in Exclude list
        /// </summary>
        internal DataTable DB_GET_ALL_ENTITY_ID_NAME_PAIRS(params string[] ExcludeEntityNames)
        {
            try
            { 
                // Passing null makes the private overload create a fresh common-database accessor
                // for this call.
                return DB_GET_ALL_ENTITY_ID_NAME_PAIRS(null,ExcludeEntityNames);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion


        /// <summary>
        /// Returns a table named Roles with one column of the distinct ROLE values found in Users
        /// or NewUser, keyed on that column.
        /// </summary>
        internal DataTable DB_GET_ALL_DISTINCT_GROUP_ROLES()
        {
            DataTable results;
            try
            {
                string strSQL = " SELECT DISTINCT R.ROLE FROM (  ";
                // UNION drops duplicates across the two tables, so a role held by both an existing
                // and a pending group appears once.
                strSQL += " SELECT ROLE FROM USERS WITH(NOLOCK) UNION SELECT ROLE FROM NEWUSER WITH(NOLOCK) ";
                strSQL += " ) R ";

                DataTable rsItems = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL);
                // Adding the unique constraint with the primary-key flag makes the role column the
                // table's PrimaryKey, so callers can look rows up with Rows.Find. It also marks
                // the column as not allowing nulls.
                rsItems.Constraints.Add("Role", rsItems.Columns[0], true);
                rsItems.TableName = "Roles";
                results = rsItems;                
            }
            catch(Exception ex)
            {
                throw;
            }
            return results;
        }

        /// <summary>
        /// This function returns all the Group piovot data.
        /// </summary>
        internal DataTable DB_Read_All_Group_Info(string SessionUserID, string SessionUserGroupID, string SessionUserRole, string SessionUserHomeEntityName, string FilterText = "", FilterOn eFilterOn = FilterOn.NoFilter, LoginUsersCategory eAutFilterOn = LoginUsersCategory.All)
        {
            DataTable results;
            StringBuilder sb = new StringBuilder();
            StringBuilder sbActiveInactive = new StringBuilder();
            StringBuilder sbPendingAuth = new StringBuilder();
            string sLogonHours = string.Empty;
            List<string> lstGroupTableCols;
            string sAccessOnGroup = string.Empty;
            string sAllowMobileAccess = string.Empty;

            try
            {
                // The column list read from the group table decides which optional columns are
                // selected. This lets the query work whether or not U_LogonHoursBitmap and
                // AllowMobileDeviceAccessYN exist.
                lstGroupTableCols = GetGroupTableColumns(null);

                if (lstGroupTableCols.Contains("U_LogonHoursBitmap"))
                {
                    sLogonHours = ", U.U_LogonHoursBitmap AS LogonHours ";
                }
                else
                {
                    sLogonHours = ", '' AS LogonHours ";
                }

                if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                {
                    //If LSS is implenting group level administration then only admin and auth users will have their group id
                    sAccessOnGroup = " ,Group_Admin [Group Admin], Group_Aut [Group Aut]";
                }
                else
                {
                    //If LSS is not implementing group level administration then default adm and aut users will NOT have their group id
                    sAccessOnGroup = " ,'' [Group Admin], '' [Group Aut]";
                }

                if (lstGroupTableCols.Contains("AllowMobileDeviceAccessYN"))
                {
                    // With the column present, a NULL is reported as 'N'. Without it, every row
                    // gets a bit 0, so the type of this column depends on the schema.
                    sAllowMobileAccess = ", ISNULL(AllowMobileDeviceAccessYN, 'N') AS AllowMobileDeviceAccessYN";
                }
                else
                {
                    sAllowMobileAccess = ", CAST(0 AS BIT) AS [AllowMobileDeviceAccessYN]";
                }

                // In multi-entity mode the rows carry the real role, the entity name from
                // Entity_Master and the entity id. In single-entity mode those three are blanked
                // to '', '' and 0. Both layouts have eighteen columns in the same order.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    sbActiveInactive.Append(" ");
                    sbActiveInactive.Append(" SELECT DISTINCT 'E' AS [Group], U.U_Id AS [Group Id],EM.Entity_Name AS [Entity Name], U.U_Status AS [Status],");
                    sbActiveInactive.Append(" U.[Name] AS [Name], U.Role AS [Role],U.[Group] AS [Group Name], U.Address AS [Address], U.Mobile AS [Mobile], ");
                    sbActiveInactive.Append(" U.Phone AS [Phone],U.Fax As [Fax], U.Email AS [Email], ");
                    sbActiveInactive.Append(" U.Users_Entity_Id AS [Entity Id], ");
                    // UserLoginCount counts the group's rows in Login; the pending half counts
                    // rows in NewLogin instead.
                    sbActiveInactive.Append(" (Select count(*) From Login L WITH(NOLOCK) where L.U_Id = U.U_Id) AS [UserLoginCount] ");
                    sbActiveInactive.Append(sLogonHours);
                    sbActiveInactive.Append(sAccessOnGroup);
                    sbActiveInactive.Append(sAllowMobileAccess);
                    // The join is left open here because each role branch below appends its own ON
                    // and WHERE. The session must therefore match one of those branches for the
                    // statement to be complete.
                    sbActiveInactive.Append(" FROM Users U WITH(NOLOCK) LEFT OUTER JOIN Entity_Master EM WITH(NOLOCK) ");

                    sbPendingAuth.Append(" ");
                    sbPendingAuth.Append(" SELECT DISTINCT 'N' AS [Group], NU.NU_Id AS [Group Id],EM.Entity_Name AS [Entity Name], NU.NU_Status AS [Status], ");
                    sbPendingAuth.Append(" NU.[Name] AS [Name], NU.Role AS [Role], NU.[Group] AS [Group Name], NU.Address AS [Address],");
                    sbPendingAuth.Append(" NU.Mobile AS [Mobile], NU.Phone AS [Phone], NU.Fax As [Fax],  NU.Email AS [Email], ");
                    sbPendingAuth.Append(" NU.NU_Entity_Id AS [Entity Id], ");
                    sbPendingAuth.Append(" (Select count(*) From NewLogin NL WITH(NOLOCK) where NL.U_Id = NU.NU_Id) AS [UserLoginCount] ");
                    // Pending rows always report an empty LogonHours, even when Users has the
                    // bitmap column.
                    sbPendingAuth.Append(", '' AS LogonHours ");
                    sbPendingAuth.Append(sAccessOnGroup);
                    sbPendingAuth.Append(sAllowMobileAccess);
                    sbPendingAuth.Append(" FROM NewUser NU WITH(NOLOCK) LEFT OUTER JOIN Entity_Master EM WITH(NOLOCK) ");

                    //Restrict the dataset accessible w.r.t. the current role of the user
                    if (SessionUserGroupID == "Adm" || SessionUserGroupID == "Aut")
                    {
                        sbActiveInactive.Append(" ON U.Users_Entity_ID = EM.Entity_ID ");
                        // The OR is wrapped in parentheses so that filter and category clauses
                        // appended later with AND apply to both alternatives.
                        sbActiveInactive.Append(" WHERE (ROLE IN (" + modLSSCommon.QListOfAllGroupRoles() + ") OR "); //Pull up all user groups
                        sbActiveInactive.Append(" U.U_Id IN ('Adm','Aut','Reg')) "); //Also pull up built in adm,aut and Reg users                            
                        sbPendingAuth.Append(" ON NU.NU_Entity_ID = EM.Entity_ID ");
                        // The pending half has no built-in-user alternative, so it lists only rows
                        // whose role is in the group-role list.
                        sbPendingAuth.Append(" WHERE ROLE IN (" + modLSSCommon.QListOfAllGroupRoles() + ") ");
                    }
                    else if (SessionUserRole == "SysAdm" || SessionUserRole == "SysAut")
                    {
                        // SysAdm and SysAut get exactly the same scope as the Adm and Aut groups.
                        sbActiveInactive.Append(" ON U.Users_Entity_ID = EM.Entity_ID ");
                        sbActiveInactive.Append(" WHERE (ROLE IN (" + modLSSCommon.QListOfAllGroupRoles() + ") OR ");
                        sbActiveInactive.Append(" U.U_Id IN ('Adm','Aut','Reg')) ");
                        sbPendingAuth.Append(" ON NU.NU_Entity_ID = EM.Entity_ID ");
                        sbPendingAuth.Append(" WHERE ROLE IN (" + modLSSCommon.QListOfAllGroupRoles() + ") ");
                    }
                    else if (SessionUserRole == "EntAdm" || SessionUserRole == "EntAut")
                    {
                        // Filtering on EM.Entity_Name in the WHERE turns the left join into a
                        // match. Groups whose entity id has no Entity_Master row are therefore
                        // dropped for entity administrators.
                        sbActiveInactive.Append(" ON U.Users_Entity_ID = EM.Entity_ID ");
                        sbActiveInactive.Append(" WHERE (EM.Entity_Name = " + QS(SessionUserHomeEntityName) + ") ");
                        sbPendingAuth.Append(" ON NU.NU_Entity_ID = EM.Entity_ID ");
                        sbPendingAuth.Append(" WHERE EM.Entity_Name = " + QS(SessionUserHomeEntityName) + " ");
                    }
                    else if (SessionUserRole == "SupAdm" || SessionUserRole == "SupAut")
                    {
                        sbActiveInactive.Append(" ON U.Users_Entity_ID = EM.Entity_ID");
                        // Super administrators see only 'Application' groups in entities mapped to
                        // them as SELA members, which is the same mapping
                        // DB_GET_ALL_SELA_ENTITY_ID_NAME_PAIRS_By_User reads.
                        sbActiveInactive.Append(" WHERE ROLE = 'Application'");
                        sbActiveInactive.Append(" AND U.Users_Entity_ID IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map WITH(NOLOCK)");
                        sbActiveInactive.Append(" WHERE Member_Type = 'SELA' AND Member_Id = " + QS(SessionUserID) + ")");

                        sbPendingAuth.Append(" ON NU.NU_Entity_ID = EM.Entity_ID");
                        sbPendingAuth.Append(" WHERE ROLE = 'Application'");
                        sbPendingAuth.Append(" AND NU.NU_Entity_ID IN (SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map WITH(NOLOCK)");
                        sbPendingAuth.Append(" WHERE Member_Type = 'SELA' AND Member_Id = " + QS(SessionUserID) + ")");
                    }
                    else if (SessionUserRole == "GrpAdm" || SessionUserRole == "GrpAut")
                    {
                        sbActiveInactive.Append(" ON U.Users_Entity_ID = EM.Entity_ID");
                        // Group administrators are limited to their home entity. With group-level
                        // administration on, they are further limited to 'Application' groups
                        // whose Group_Admin or Group_Aut matches their own login's group.
                        sbActiveInactive.Append(" WHERE EM.Entity_Name = ").Append(QS(SessionUserHomeEntityName));
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                        {
                            //Both Admin and Auth should be around only for user groups
                            sbActiveInactive.Append(" AND ROLE = 'Application'");

                            if (SessionUserRole == "GrpAdm")
                            {
                                // The subquery maps the session login id (L_Id) to the group id
                                // (U_ID) that owns it. Group_Admin must therefore hold a group id,
                                // not a login id, to match.
                                sbActiveInactive.Append(" AND U.Group_Admin IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ").Append(QS(SessionUserID)).Append(")");
                            }

                            if (SessionUserRole == "GrpAut")
                            {
                                sbActiveInactive.Append(" AND U.Group_Aut IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ").Append(QS(SessionUserID)).Append(")");
                            }
                        }

                        sbPendingAuth.Append(" ON NU.NU_Entity_ID = EM.Entity_ID ");
                        // The pending half repeats the same entity, role and group-owner limits
                        // against NewUser columns.
                        sbPendingAuth.Append(" WHERE EM.Entity_Name = ").Append(QS(SessionUserHomeEntityName));
                        if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
                        {
                            sbPendingAuth.Append(" AND ROLE = 'Application'");

                            if (SessionUserRole == "GrpAdm")
                            {
                                sbPendingAuth.Append(" AND NU.Group_Admin IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ").Append(QS(SessionUserID)).Append(")");
                            }

                            if (SessionUserRole == "GrpAut")
                            {
                                sbPendingAuth.Append(" AND NU.Group_Aut IN (Select U_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) where L_Id = ").Append(QS(SessionUserID)).Append(")");
                            }
                        }
                    }
                }
                else
                {
                    sbActiveInactive.Append(" ");
                    sbActiveInactive.Append(" SELECT DISTINCT 'E' AS [Group], U.U_Id AS [Group Id],'' AS [Entity Name], U.U_Status AS [Status],");
                    sbActiveInactive.Append(" U.[Name] AS [Name], '' AS [Role],U.[Group] AS [Group Name], U.Address AS [Address], U.Mobile AS [Mobile], ");
                    sbActiveInactive.Append(" U.Phone AS [Phone],U.Fax As [Fax], U.Email AS [Email], ");
                    sbActiveInactive.Append(" 0 AS [Entity Id], ");
                    sbActiveInactive.Append(" (Select count(*) From Login L WITH(NOLOCK) where L.U_Id = U.U_Id) AS [UserLoginCount] ");
                    sbActiveInactive.Append(sLogonHours);
                    sbActiveInactive.Append(sAccessOnGroup);
                    sbActiveInactive.Append(sAllowMobileAccess);                    
                    sbActiveInactive.Append(" FROM Users U WITH(NOLOCK)");

                    sbPendingAuth.Append(" ");
                    sbPendingAuth.Append(" SELECT DISTINCT 'N' AS [Group], NU.NU_Id AS [Group Id],'' AS [Entity Name], NU.NU_Status AS [Status], ");
                    sbPendingAuth.Append(" NU.[Name] AS [Name], '' AS [Role], NU.[Group] AS [Group Name], NU.Address AS [Address],");
                    sbPendingAuth.Append(" NU.Mobile AS [Mobile], NU.Phone AS [Phone], NU.Fax As [Fax],  NU.Email AS [Email], ");
                    sbPendingAuth.Append(" 0 AS [Entity Id], ");
                    sbPendingAuth.Append(" (Select count(*) From NewLogin NL WITH(NOLOCK) where NL.U_Id = NU.NU_Id) AS [UserLoginCount] ");

                    sbPendingAuth.Append(", '' AS LogonHours ");
                    sbPendingAuth.Append(sAccessOnGroup);
                    sbPendingAuth.Append(sAllowMobileAccess);
                    sbPendingAuth.Append(" FROM NewUser NU WITH(NOLOCK)");
                }


                // Multi-entity branches have already written a WHERE, so a filter joins with AND;
                // the single-entity SELECTs have none, so the filter starts the WHERE. With no
                // filter the connector stays a blank.
                string sFilterText1 = " ";
                if (eFilterOn != FilterOn.NoFilter)
                {
                    if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                    {
                        sFilterText1 = " AND ";
                    }
                    else
                    {
                        sFilterText1 = " WHERE ";
                    }
                }

                string sFilterLogin = string.Empty;
                string sFilterNewLogin = string.Empty;
                // This length is remembered so the code can later tell whether a filter clause was
                // actually appended to the active/inactive SELECT.
                int intActiveInactiveLength = sbActiveInactive.Length;

                if (eFilterOn != FilterOn.NoFilter)
                {
                    // Each filter acts only when FilterText is non-empty. A GroupID filter with
                    // empty text appends nothing, and both SELECTs stay unfiltered.
                    if (eFilterOn == FilterOn.GroupID && String.Compare(FilterText, "", false) > 0)
                    {
                        sbActiveInactive.Append(sFilterText1);
                        sbPendingAuth.Append(sFilterText1);

                        // The text passes through ChkApostrophe and is wrapped in % on both sides,
                        // so any group id containing it matches. For example, "ADM" matches both
                        // "ADM01" and "XADM".
                        sbActiveInactive.Append("  ( U.U_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' ) ");
                        sbPendingAuth.Append("   ( NU.NU_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' ) ");
                    }
                    else if (eFilterOn == FilterOn.GroupName && String.Compare(FilterText, "", false) > 0)
                    {
                        sbActiveInactive.Append(sFilterText1);
                        sbPendingAuth.Append(sFilterText1);

                        sbActiveInactive.Append("  ( U.[Name] LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' ) ");
                        sbPendingAuth.Append("   ( NU.[Name] LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' ) ");
                    }
                    else if (eFilterOn == FilterOn.UserID && String.Compare(FilterText, "", false) > 0)
                    {
                        sbActiveInactive.Append(sFilterText1);
                        sbPendingAuth.Append(sFilterText1);

                        // A group qualifies if any of its logins, in either NewLogin or Login, has
                        // an L_Id containing the text. The same test is saved below for the
                        // category subqueries.
                        sbActiveInactive.Append("   ( U.U_ID IN (  SELECT A.U_ID FROM (SELECT NL.U_ID AS U_ID FROM NEWLOGIN NL WITH(NOLOCK) WHERE NL.L_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' UNION SELECT L.U_ID AS U_ID FROM LOGIN L WITH(NOLOCK) WHERE L.L_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%') A ) )");
                        sbPendingAuth.Append("   ( NU.NU_ID IN (  SELECT A.U_ID FROM (SELECT NL.U_ID AS U_ID FROM NEWLOGIN NL WITH(NOLOCK) WHERE NL.L_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' UNION SELECT L.U_ID AS U_ID FROM LOGIN L WITH(NOLOCK) WHERE L.L_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%') A ) )");

                        // sFilterLogin and sFilterNewLogin are set only by the UserID and UserName
                        // filters. They narrow the Authorised and Unauthorised checks to the
                        // logins that matched.
                        sFilterLogin = " AND L_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%'";
                        sFilterNewLogin = " AND L_Id LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%'";
                    }
                    else if (eFilterOn == FilterOn.UserName && String.Compare(FilterText, "", false) > 0)
                    {
                        sbActiveInactive.Append(sFilterText1);
                        sbPendingAuth.Append(sFilterText1);

                        // The user-name filter searches the Host column of the logins, not a name
                        // column.
                        sbActiveInactive.Append("   ( U.U_ID IN (  SELECT A.U_ID FROM (SELECT NL.U_ID AS U_ID FROM NEWLOGIN NL WITH(NOLOCK) WHERE NL.Host LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' UNION SELECT L.U_ID AS U_ID FROM LOGIN L WITH(NOLOCK) WHERE L.Host LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%') A ) )");
                        sbPendingAuth.Append("   ( NU.NU_ID IN (  SELECT A.U_ID FROM (SELECT NL.U_ID AS U_ID FROM NEWLOGIN NL WITH(NOLOCK) WHERE NL.Host LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%' UNION SELECT L.U_ID AS U_ID FROM LOGIN L WITH(NOLOCK) WHERE L.Host LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%') A ) )");

                        sFilterLogin = " AND Host LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%'";
                        sFilterNewLogin = " AND Host LIKE '%" + PelroRio.NDLib.Core.Com.Core_String.ChkApostrophe(FilterText) + "%'";
                    }
                }

                // In single-entity mode only a filter writes the WHERE; without one, the category's AND
                // below needs a WHERE of its own.
                if (!PelroRio_LoginHandler.IsMultiEntityEnabled() && sbActiveInactive.Length == intActiveInactiveLength)
                {
                    // Only the active/inactive SELECT needs this, because no AND is ever appended
                    // to the pending SELECT after this point.
                    sbActiveInactive.Append(" WHERE 1=1 ");
                }

                // Authorised keeps only Users rows that have an active login and drops pending
                // groups entirely. Unauthorised keeps Users rows with an inactive login or any
                // NewLogin row, plus all pending groups. Any other value unions both halves
                // unfiltered.
                switch (eAutFilterOn)
                {
                    case LoginUsersCategory.Authorised:
                        // A group with one active and one inactive login passes this test and also
                        // the Unauthorised one, so it can appear under both categories.
                        sbActiveInactive.Append(" AND (U.U_Id IN (SELECT DISTINCT U_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login WITH(NOLOCK) Where Active = 1 " + sFilterLogin + ")) ");
                        sb.Append(sbActiveInactive.ToString());
                        break;
                    case LoginUsersCategory.Unauthorised:
                        sbActiveInactive.Append(" AND (U.U_Id IN (SELECT DISTINCT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK)   Where Active = 0 " + sFilterLogin + " UNION SELECT Distinct U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..NewLogin WHERE 1=1 " + sFilterNewLogin + ")) ");
                        sb.Append(sbActiveInactive.ToString());
                        // UNION rather than UNION ALL removes exact duplicate rows. The 'E' and
                        // 'N' tags keep a Users row and a NewUser row with the same id apart.
                        sb.Append(" UNION ");
                        sb.Append(sbPendingAuth.ToString());
                        break;
                    default:
                        sb.Append(sbActiveInactive.ToString());
                        sb.Append(" UNION ");
                        sb.Append(sbPendingAuth.ToString());
                        break;
                }

                // Placed after the last SELECT, this ORDER BY sorts the combined result by the
                // Group Id alias.
                sb.Append(" ORDER BY [Group ID] ");

                DataTable rsItem = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sb.ToString());
                results = rsItem;
                
            }
            catch (Exception ex)
            {
                throw;
            }
            finally 
            {
                sb = null;
                sbActiveInactive = null;
                sbPendingAuth = null;
            }
            return results;
        }

        /// <summary>
        /// This function gets all the Logins associcated w/ a Group pivot.
        /// </summary>
        internal DataTable DB_Get_Logins_By_GroupID(string GroupID, LoginUsersCategory AuthFilter)
        {
            StringBuilder sb = new StringBuilder();            
            DataTable results = null;
            string ExternalID_SQL = "";
            try
            {
                // The same external-id fragment is inserted at the same position in both SELECTs,
                // so the two column lists stay aligned for the UNION.
                ExternalID_SQL = ExternalID_SQL_For_Login();


                // Wrapping the union in derived table T lets the Active filter at the end apply to
                // both halves at once.
                sb.Append(" SELECT * FROM ( ");
                // 'E' marks logins already in Login; 'N' below marks pending logins in NewLogin.
                sb.Append(" SELECT 'E' AS Users, ");
                sb.Append(" L.L_Id AS L_Id, ");
                sb.Append(ExternalID_SQL);
                sb.Append(", L.L_Status AS Status, ");
                sb.Append(" L.Active AS Active, ");
                sb.Append(" L.Select_Access AS Select_Access, ");
                sb.Append(" L.Insert_Access AS Insert_Access, ");
                sb.Append(" L.Update_Access AS Update_Access, ");
                sb.Append(" L.Delete_Access AS Delete_Access , ");
                sb.Append(" ISNULL(L.IP_Address,'') AS IP_Address, ");
                sb.Append(" L.Host AS Host, L.Printer AS Printer");
                // With this setting on, a status reason is shown only when it begins with the
                // dormant-reactivation maker text; any other reason is returned as ''.
                if (LSS_PARAM.Instance().UseMCLogicWhileReactivatingDormantUser)
                {
                    sb.Append(", (Case WHEN L.L_Status_Reason like '" + "Dormant user reactivation : Maker done and Checker pending" + "%' then L_Status_Reason Else '' END) AS L_Status_Reason ");
                }
                else
                {
                    sb.Append(", '' as L_Status_Reason");
                }
                // ColumnExists is asked on a new accessor from the factory. The SELECT then reads
                // the domain column only where the Login table has it, and otherwise returns ''
                // under the same alias.
                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ColumnExists("Login", "L_Login_ADDomain"))
                {
                    sb.Append(", L.L_Login_ADDomain AS Login_AD_Domain");
                }
                else
                {
                    sb.Append(", '' AS Login_AD_Domain");
                }
                sb.Append(" FROM [Login] AS L WITH(NOLOCK) WHERE L.U_Id = ");
                sb.Append(QS(GroupID));
                sb.Append(" UNION ");

                sb.Append(" SELECT 'N' AS Users, ");
                sb.Append(" NL.L_Id AS L_Id, ");
                sb.Append(ExternalID_SQL);
                // Pending logins get an empty status and zeros for Active and every access flag.
                // The Authorised filter never returns them, while Unauthorised returns all of them
                // together with the inactive existing logins.
                sb.Append(", '' AS Status, ");
                sb.Append(" 0 AS Active, ");
                sb.Append(" 0 AS Select_Access, ");
                sb.Append(" 0 AS Insert_Access,");
                sb.Append(" 0 AS Update_Access, ");
                sb.Append(" 0 AS Delete_Access, ");
                sb.Append(" ISNULL(IP_Address,'') AS IP_Address, ");
                sb.Append(" Host AS Host, ");
                sb.Append(" 0 AS Printer ");

                if (LSS_PARAM.Instance().UseMCLogicWhileReactivatingDormantUser)
                {
                    sb.Append(" ,'' AS L_Status_Reason ");
                }
                else
                {
                    sb.Append(" ,'' AS L_Status_Reason ");
                }

                if (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).ColumnExists("Login", "L_Login_ADDomain"))
                {
                    sb.Append(", NL.NL_Login_ADDomain AS Login_AD_Domain");
                }
                else
                {
                    sb.Append(", '' AS Login_AD_Domain");
                }

                sb.Append(" FROM NewLogin AS NL WITH(NOLOCK) WHERE NL.U_Id = ");
                sb.Append(QS(GroupID));
                sb.Append(" ) T ");

                // Any category other than Authorised or Unauthorised adds no WHERE, so every login
                // of the group is returned.
                switch (AuthFilter)
                {
                    case LoginUsersCategory.Authorised:
                        sb.Append(" WHERE T.Active = 1");
                        break;
                    case LoginUsersCategory.Unauthorised:
                        sb.Append(" WHERE T.Active = 0");
                        break;
                }

                DataTable rsItems = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(sb.ToString());
                results = rsItems;
            }
            catch(Exception ex)
            {
                throw;
            }
            finally 
            {
                sb = null;
            }
            return results;
        }

        /// <summary>
        /// Used to get an SQL ready to Insert new NewUsers row.
        /// </summary>
        private string GetInsertSQLForGroup(PelroRioGroupInfoDTO GRPA, List<string> GroupColumnList)
        {
            // Builds the INSERT text only; the caller runs it. Columns and values are appended
            // under the same conditions and in the same order, so each value lands in its column
            // by position.
            StringBuilder rs = new StringBuilder();

            rs.Append(" INSERT INTO ");
            rs.Append(" " + "NewUser" + " ");
            rs.Append(" (NU_Id" + ",");            
            rs.Append(" NU_Status" + ",");            
            rs.Append(" [Name]" + ",");            
            rs.Append(" [Group]" + ",");            
            rs.Append(" Address" + ",");            
            rs.Append(" Mobile" + ",");            
            rs.Append(" Phone" + ",");            
            rs.Append(" Fax" + ",");            
            rs.Append(" Email" + ",");
            rs.Append(" Role");


            //Multi Entity Add Only in Multi Entity Mode
            rs.Append(PelroRio_LoginHandler.IsMultiEntityEnabled() ? ", NU_Entity_Id" : " ");

            // This test must stay in step with the one guarding the values below, or the column
            // and value counts will differ.
            if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
            {
                rs.Append(", Group_Admin");
                rs.Append(", Group_Aut");
            }

            // GroupColumnList comes from the caller, so the mobile-access column is written only
            // when the caller found it in the group table.
            if (GroupColumnList.Contains("AllowMobileDeviceAccessYN"))
            {
                rs.Append(", AllowMobileDeviceAccessYN");
            }

            rs.Append(" ) ");


            rs.Append(" VALUES");
            rs.Append(" (");
            // Each text value passes through QS before being placed in the list.
            rs.Append(QS(GRPA.p_U_Id) + ",");            
            rs.Append(QS(GRPA.p_U_Status) + ",");            
            rs.Append(QS(GRPA.p_Name) + ",");            
            rs.Append(QS(GRPA.p_Group) + ",");            
            rs.Append(QS(GRPA.p_Address) + ",");            
            rs.Append(QS(GRPA.p_Mobile) + ",");            
            rs.Append(QS(GRPA.p_Phone) + ",");            
            rs.Append(QS(GRPA.p_Fax) + ",");            
            rs.Append(QS(GRPA.p_Email) + ",");
            rs.Append(QS(GRPA.p_Role));              

            //Multi Entity Add Only in Multi Entity Mode
            if (PelroRio_LoginHandler.IsMultiEntityEnabled()) {rs.Append("," + Conversions.ToString(GRPA.p_EntityID)); }

            if (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration)
            {
                rs.Append("," + QS(GRPA.p_Group_Admin));
                rs.Append("," + QS(GRPA.p_Group_Aut));
            }

            if (GroupColumnList.Contains("AllowMobileDeviceAccessYN"))
            {
                // This matches the optional AllowMobileDeviceAccessYN column added to the column
                // list above.
                rs.Append(" ," + QS(GRPA.AllowMobileDeviceAccessYN));
            }

            rs.Append(" ) ");

            return rs.ToString();
        }

    }
}
