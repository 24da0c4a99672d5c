/*
 * Runs SQL Server reads and writes for customers, RM groups joined to dealer details, entities,
 * logins, login audit counts, deal counts and login-to-RM mappings, returning DataTables or
 * executing updates. Most methods get an accessor for DBN.CommonDBName from PELRORIO_DB_FACTORY,
 * build T-SQL in a StringBuilder with database names from PELRORIO_DBN written as Name..Table,
 * bind caller values as string IN parameters and call GetDataTable or ExecuteSQL. The
 * objDBAccessor, strSQL and oParams fields are shared working state. Methods assign these fields
 * afresh before using them and clear them in finally blocks, so the fields carry no meaning
 * between calls. Exceptions raised inside a try reach the caller wrapped in
 * PelroRioServiceException.
 */
using PelroRio.DataContract.LoginCustomer;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Service.LoginCustomer.DB_Provider
{
    public class DB_LoginCustomer
    {
        /// <summary>
        /// Set only by the one-argument constructor; it stays null after the parameterless one.
        /// </summary>
        Logger oLogger;
        StringBuilder strSQL;
        IFINIQDBAccess objDBAccessor;
        List<IDbDataParameter> oParams;

        public DB_LoginCustomer()
        {

        }
        public DB_LoginCustomer(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        #region Customer/RM

        /// <summary>
        /// Finds customers of one entity whose name contains CustomerName and returns CustomerId,
        /// CustomerName, CustomerGroup and CustomerActivationFlag (the DC_Customer members), with
        /// the highest CustomerGroup first.
        /// </summary>
        public DataTable  DB_GetCustomerGroup(string CustomerName, string EntityID)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                // Wraps the search text for a contains-match, so "ab" becomes "%ab%". A null
                // CustomerName becomes "%%" because C# concatenation treats null as empty, and
                // that pattern matches every non-null name. Any % or _ typed by the caller stays a
                // LIKE wildcard.
                string CustName = "%" + CustomerName + "%";

                strSQL.AppendLine(" SELECT CG.CustomerId "); 
                strSQL.AppendLine(" ,CG.CustomerName");
                strSQL.AppendLine(" ,CG.CustomerGroup");
                strSQL.AppendLine(" ,CD.CustomerActivationFlag");
                // AppendLine ends the keyword's line before Append adds the database-qualified
                // table, so the table reference starts on the next line. T-SQL reads the line
                // break as whitespace. The same pattern recurs in the queries below.
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerGroup CG WITH(NOLOCK) ");
                strSQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD WITH(NOLOCK) ");
                strSQL.AppendLine(" ON CG.CustomerId = CD.CustomerID ");
                // The entity test sits in the ON clause of an INNER JOIN, so a customer with no
                // CustomerDetails row for EntityID is dropped, just as a WHERE test would drop it.
                strSQL.AppendLine(" AND CD.Customer_Entity_Id =@EntityID");
                strSQL.AppendLine(" WHERE CG.CustomerName LIKE @CustomerName ");
                strSQL.AppendLine(" ORDER BY CG.CustomerGroup DESC ");

                oParams.Add(objDBAccessor.GetINParameter("@EntityID", EntityID, DbType.String));
                oParams.Add(objDBAccessor.GetINParameter("@CustomerName", CustName, DbType.String));


                return objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                // Every failure reaches the caller wrapped in PelroRioServiceException. The same
                // pattern is used throughout this class.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }        
        }

        /// <summary>
        /// Finds RM group memberships within one entity whose dealer name contains RMName. An RM
        /// that belongs to several groups yields one row per group, ordered by group name
        /// descending.
        /// </summary>
        public DataTable DB_GetRMGroup(string RMName, string EntityID)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                // Uses the same contains pattern as the customer search: "ab" gives "%ab%", and
                // null gives "%%".
                string RM = "%" + RMName + "%";

                strSQL.AppendLine(" SELECT RD.RM_ID "); 
                strSQL.AppendLine(" ,RM.RM_Group_Name");
                strSQL.AppendLine(" ,DD.DealerName");
                strSQL.AppendLine(" ,DD.DealerActivationFlag");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Master RM WITH(NOLOCK) ");
                strSQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Group_Details RD WITH(NOLOCK) ");
                strSQL.AppendLine(" ON RM.RM_Group_Key = RD.RM_Group_Key "); 
                // The entity filter applies to the group master, so only groups owned by EntityID
                // contribute rows.
                strSQL.AppendLine(" AND RM.RM_Entity_Id =@EntityID");
                strSQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD WITH(NOLOCK) ");
                // RM ids are matched to DealerDetails.DealerId; DB_RMUpdateFlag updates the
                // DealerActivationFlag of this same row.
                strSQL.AppendLine(" ON DD.DealerId = RD.RM_ID ");
                strSQL.AppendLine(" WHERE DD.DealerName LIKE @RMName ");
                strSQL.AppendLine(" ORDER BY RM.RM_Group_Name DESC  ");
                oParams.Add(objDBAccessor.GetINParameter("@EntityID", EntityID, DbType.String));
                oParams.Add(objDBAccessor.GetINParameter("@RMName", RM, DbType.String));


                return objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }        
        }

        /// <summary>
        /// Lists entities ordered by name and leaves out the seven entity codes in the NOT IN list.
        /// It takes no input, so it builds no parameters and leaves oParams untouched.
        /// </summary>
        public DataTable DB_GetEntity()
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT entity_id ");
                strSQL.AppendLine(" ,entity_code");
                strSQL.AppendLine(" ,entity_name");
                strSQL.AppendLine("  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master  WITH(NOLOCK) ");
                strSQL.AppendLine("  where entity_code not in ('SysAdm','SysAut','SysReg','SupAdm','SupAut','EntAdm','EntAut')");
                strSQL.AppendLine("    order by entity_name asc    ");


                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }
        }
        #endregion
        #region LoginUser
        /// <summary>
        /// Returns logins (L_Id, U_Id, Active) whose L_ID and Login_Entity_Id contain the given
        /// texts, ordered by U_ID and then L_Id.
        /// </summary>
        public DataTable DB_GetLoginGroup(string L_ID, string EntityID)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                strSQL.AppendLine(" SELECT L_Id ");
                // Active is cast to nvarchar so the column arrives as text, matching the string
                // Active member of DC_Login.
                strSQL.AppendLine(" , U_Id ,cast(Active as nvarchar) as [Active] ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE L_ID LIKE '%' + @L_ID + '%'" );
                // The entity is a substring match, so EntityID "1" also matches ids such as "10"
                // or "21".
                strSQL.AppendLine(" AND Login_Entity_Id LIKE '%' + @EntityID + '%' ");
                strSQL.AppendLine(" ORDER BY U_ID ASC,L_Id ASC ");

                // A null EntityID throws at ToString inside the try and surfaces as
                // PelroRioServiceException. A null L_ID is sent as "", which makes the pattern
                // '%%', so every non-null L_ID matches instead of the pattern turning NULL.
                oParams.Add(objDBAccessor.GetINParameter("@EntityID", EntityID.ToString(), DbType.String));
                oParams.Add(objDBAccessor.GetINParameter("@L_ID", L_ID ?? "", DbType.String));

                return objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());



            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }        
        }


        /// <summary>
        /// Counts audit rows of logtype 'i' per day and apUser over the last seven days. The Count,
        /// Date and apUser column names line up with DC_Login_Count.
        /// </summary>
        public DataTable DB_GetLoginUser_Count()
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                // count(cast(ssTime AS DATE)) counts the rows in each group whose ssTime is not
                // null. Convert style 106 renders the day, abbreviated month and year separated by
                // spaces, and REPLACE turns those spaces into hyphens to form the Date text.
                strSQL.AppendLine(" SELECT count(cast(ssTime AS DATE)) as Count ");
                strSQL.AppendLine(" ,REPLACE(CONVERT(CHAR(11), ssTime, 106),' ','-') \t[Date],apUser ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..auditLogin WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE ");
                strSQL.AppendLine(" logtype = 'i' ");
                // The window starts exactly seven days before the current moment, with time of day
                // included, so the oldest day in the result is usually partial.
                strSQL.AppendLine(" AND ssTime >= DATEADD(day, - 7, GETDATE()) ");
                // The GROUP BY repeats the Date expression word for word because a selected
                // non-aggregate expression must match a grouping expression. There is no ORDER BY,
                // so row order is not guaranteed.
                strSQL.AppendLine(" GROUP BY  REPLACE(CONVERT(CHAR(11), ssTime, 106),' ','-') ,apUser ");

                return objDBAccessor.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
            }        
        }


        /// <summary>
        /// Sets Active on every Login row whose L_Id equals the given id; the int status is sent as
        /// a string parameter.
        /// </summary>
        internal void DB_UpdateLoginStatus(int status, string L_Id)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                strSQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(ROWLOCK) ");
                strSQL.AppendLine(" SET Active = @status ");
                strSQL.AppendLine(" WHERE L_Id = @L_Id ");

                oParams.Add(objDBAccessor.GetINParameter("@status", status.ToString(), DbType.String));
                // A null L_Id throws at ToString inside the try and is wrapped like any database
                // error.
                oParams.Add(objDBAccessor.GetINParameter("@L_Id", L_Id.ToString(), DbType.String));

                // The result of ExecuteSQL is not read, so an L_Id that matches no row passes
                // without any signal.
                objDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }
        }
        #endregion

        #region CustomerFlag
        /// <summary>
        /// Counts Note_Deals rows per Trade_Date for one customer over the last seven days.
        /// </summary>
        internal DataTable DB_GetDealDetails(long CustomerId)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                strSQL.AppendLine(" SELECT Trade_Date ");
                strSQL.AppendLine(" ,count(Trade_Date) AS Cnt ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals WITH(NOLOCK) ");
                strSQL.AppendLine(" WHERE Customer_Id = @CustomerId ");
                // BETWEEN includes both ends, so the range runs from this moment seven days ago up
                // to now; rows dated later than now are excluded.
                strSQL.AppendLine(" AND Trade_Date BETWEEN  DateAdd(DD,-7,GETDATE() ) and GETDATE() ");
                strSQL.AppendLine(" GROUP BY Trade_Date ");
                
                oParams.Add(objDBAccessor.GetINParameter("@CustomerId", CustomerId.ToString(), DbType.String));


                return objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }
        }

        /// <summary>
        /// Writes CustomerActivationFlag for one customer in the CustomerDbName CustomerDetails
        /// table. DB_GetCustomerGroup reads back the same column.
        /// </summary>
        internal void DB_UpdateFlag(int flag, long CustomerId)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                strSQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails WITH(ROWLOCK) ");
                strSQL.AppendLine(" SET CustomerActivationFlag = @flag ");
                strSQL.AppendLine(" WHERE CustomerID = @CustomerId ");

                oParams.Add(objDBAccessor.GetINParameter("@flag", flag.ToString(), DbType.String));
                oParams.Add(objDBAccessor.GetINParameter("@CustomerId", CustomerId.ToString(), DbType.String));

                objDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }
        }
        #endregion

        #region RMFlag

        internal DataTable DB_GetRMDetails(long RMId)
        {
            try
            {

                return new DataTable("Dummy");
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }
        }

        /// <summary>
        /// Writes DealerActivationFlag for the DealerDetails row whose DealerId equals RMId.
        /// DB_GetRMGroup returns this flag for that RM_ID.
        /// </summary>
        internal void DB_RMUpdateFlag(int flag, long RMId)
        {
            try
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                strSQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails WITH(ROWLOCK) ");
                strSQL.AppendLine(" SET DealerActivationFlag = @flag ");
                strSQL.AppendLine(" WHERE DealerId = @RMId ");

                oParams.Add(objDBAccessor.GetINParameter("@flag", flag.ToString(), DbType.String));
                oParams.Add(objDBAccessor.GetINParameter("@RMId", RMId.ToString(), DbType.String));

                objDBAccessor.ExecuteSQL(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }
        }

        #endregion
        #region LoginFlag

        /// <summary>
        /// Lists users with U_Status N or E whose Users_Entity_Id contains entityID, optionally
        /// narrowed to U_Id values containing UID. Columns are aliased to the LoginGroupDTO member
        /// names, and rows are ordered by U_ID.
        /// </summary>
        internal DataTable DBGetLoginGroupRM(string entityID, string UID = "")
        {
            // The accessor and builders are created before the try, so a failure here escapes
            // unwrapped and without the finally clean-up.
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            DataTable dtDBGetLoginGroupRM = new DataTable();
            oParams = new List<IDbDataParameter>();
            try
            {
                strSQL.AppendLine("Select U_ID AS LoginGroup, Name AS LoginGroupName,Role from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Users ");
                strSQL.AppendLine(" WITH(NOLOCK) WHERE U_Status IN ('N','E') ");
                strSQL.AppendLine(" AND Users_Entity_Id like '%' + @entityID + '%'");
                oParams.Add(objDBAccessor.GetINParameter("@entityID", entityID ?? "", DbType.String));
                // Only an exact "" skips the UID filter. A null UID is not equal to "", so the
                // clause is added and the parameter becomes "". That gives '%%', which keeps every
                // row with a non-null U_Id.
                if (UID != "")
                {
                    strSQL.AppendLine(" AND U_Id like '%' + @UID + '%'");
                    oParams.Add(objDBAccessor.GetINParameter("@UID", UID ?? "", DbType.String));
                }
                strSQL.AppendLine(" ORDER BY U_ID ");

                dtDBGetLoginGroupRM = objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                dtDBGetLoginGroupRM = null;
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }

            return dtDBGetLoginGroupRM;
        }

        /// <summary>
        /// Lists Login rows whose Login_Entity_Id contains entityID, optionally narrowed to U_Id
        /// values containing UID. Columns are aliased to the LoginDTO member names, with Host as
        /// LoginName, and rows are ordered by L_ID.
        /// </summary>
        internal DataTable DBGetLoginInfoRM(string entityID, string UID = "")
        {
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            DataTable dtDBGetLoginInfoRM = null;
            oParams = new List<IDbDataParameter>();
            try
            {
                strSQL.AppendLine("Select L_ID AS LoginID, U_ID AS loginGroup, Host as LoginName, Active from ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Login WITH(NOLOCK) where ");
                strSQL.AppendLine("Login_Entity_Id like '%' + @entityID + '%' ");
                // Unlike in DBGetLoginGroupRM, a null UID passes this test and then throws at
                // ToString; a null entityID also throws. Both happen inside the try and are
                // wrapped in PelroRioServiceException.
                if (UID!="")
                {
                    strSQL.AppendLine(" AND U_Id like '%' + @UID + '%' ");
                    oParams.Add(objDBAccessor.GetINParameter("@UID", UID.ToString(), DbType.String));
                }
                
                strSQL.AppendLine(" ORDER BY L_ID ");

                oParams.Add(objDBAccessor.GetINParameter("@entityID", entityID.ToString(), DbType.String));

                dtDBGetLoginInfoRM = objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                dtDBGetLoginInfoRM = null;
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }

            return dtDBGetLoginInfoRM;
        }

        /// <summary>
        /// Returns the RM mappings of one LoginID, sorted by a column and direction the caller
        /// chooses, and cut to one page when expflag is 0. Each row also carries the total match
        /// count in COUNT.
        /// </summary>
        internal DataTable DBGetMappingRM(string LoginID, int PageNumber, int PageSize, int expflag, string exp = "", string dir = "")
        {
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            DataTable dtDBGetMappingRM = null;
            oParams = new List<IDbDataParameter>();
            try
            {
                // Nulls become "" first because Regex.IsMatch throws on a null input.
                if (exp == null)
                {
                    exp = "";
                }

                if (dir == null)
                {
                    dir = "";
                }

                // exp is pasted into ORDER BY as text, so it is kept only if it consists of
                // letters, digits, underscores and dots. Otherwise it is cleared and the default
                // sort is used. For example, "RmName" passes and "RmName;x" is cleared.
                if (!Regex.IsMatch(exp, @"^[A-Za-z0-9_\.]*$"))
                {
                    exp = "";
                }

                // dir is kept only if, apart from surrounding whitespace, it is empty, asc or desc
                // in any letter case. For example, " DESC " passes and "down" is cleared.
                if (!Regex.IsMatch(dir, @"^\s*(?i:asc|desc)?\s*$"))
                {
                    dir = "";
                }

                // COUNT(1) OVER () is computed before OFFSET/FETCH, so every row on a page reports
                // the full number of matches, such as 45 on each row of a 10-row page.
                strSQL.AppendLine("SELECT COUNT(1) OVER () [COUNT],LoginID AS LoginID,RM_Group_Key as RMGroup, Rel_Manager_Name As RmName, RM_ID FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map ");
                strSQL.AppendLine(" WITH(NOLOCK) WHERE LoginID = @LoginID ");
                // Both branches emit an ORDER BY, which OFFSET/FETCH requires. A non-empty exp may
                // name a select alias, so exp "RmName" with dir "desc" produces ORDER BY RmName
                // desc.
                if (exp == "")
                {
                    strSQL.AppendLine(" ORDER BY Rel_Manager_Name ");
                }
                else
                {
                    strSQL.AppendLine(" ORDER BY " + exp + " " + dir + " ");
                }

                // With expflag 0 the result is paged: PageNumber 3 and PageSize 10 skip (3 - 1) *
                // 10 = 20 rows and return rows 21 to 30. Any other expflag returns every match.
                // Both values must be at least 1, because SQL Server rejects a negative offset and
                // a FETCH count below one.
                if (expflag == 0)
                {
                    strSQL.AppendLine(" OFFSET (Convert(Int,@PageNumber) - 1) * CONVERT(Int,@PageSize) ROWS ");
                    strSQL.AppendLine(" FETCH NEXT Convert(Int,@PageSize) ROWS ONLY ");
                    oParams.Add(objDBAccessor.GetINParameter("@PageNumber", PageNumber.ToString(), DbType.String));
                    oParams.Add(objDBAccessor.GetINParameter("@PageSize", PageSize.ToString(), DbType.String));
                }

                // A null LoginID throws at ToString and is wrapped in PelroRioServiceException.
                oParams.Add(objDBAccessor.GetINParameter("@LoginID", LoginID.ToString(), DbType.String));
                dtDBGetMappingRM = objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                dtDBGetMappingRM = null;
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }

            return dtDBGetMappingRM;
        }

        /// <summary>
        /// Works like DBGetMappingRM, plus a comma-separated RMID search. One term is matched
        /// against group key, manager name or RM id. Two or three terms filter those columns in
        /// that order, each with a contains-match.
        /// </summary>
        internal DataTable DBGetMappingRMSearch(string LoginID, string RMID, int PageNumber, int PageSize, int expflag, string exp = "", string dir = "")
        {
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            DataTable dtDBGetMappingRM = null;
            string[] myArray;
            oParams = new List<IDbDataParameter>();
            try
            {
                if (exp == null)
                {
                    exp = "";
                }

                if (dir == null)
                {
                    dir = "";
                }

                if (!Regex.IsMatch(exp, @"^[A-Za-z0-9_\.]*$"))
                {
                    exp = "";
                }

                if (!Regex.IsMatch(dir, @"^\s*(?i:asc|desc)?\s*$"))
                {
                    dir = "";
                }

                // String.Split always returns at least one element, so the first-term block below
                // always runs; a null RMID throws here and is wrapped.
                myArray = RMID.Split(',');

                strSQL.AppendLine("SELECT COUNT(1) OVER () [COUNT], LoginID AS LoginID, RM_Group_Key as RMGroup, Rel_Manager_Name As RmName, RM_ID FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map ");
                strSQL.AppendLine(" WITH(NOLOCK) WHERE LoginID = @LoginID ");
                if (myArray.Length >= 1)
                {
                    strSQL.AppendLine(" AND ");
                    // When the first term is empty, each column filter gains an IS NULL
                    // alternative. All of these alternatives depend on the first term only. For
                    // example, ",abc" yields ((RM_Group_Key LIKE '%%' OR RM_Group_Key IS NULL) AND
                    // (Rel_Manager_Name LIKE '%abc%' OR Rel_Manager_Name IS NULL)).
                    if(myArray[0] == "")
                    {
                        strSQL.AppendLine(" ( ");
                    }
                    strSQL.AppendLine(" ( RM_Group_Key like '%' + @Search0 + '%' ");
                    if (myArray[0] == "")
                    {
                        strSQL.AppendLine(" OR RM_Group_Key IS NULL ) ");
                    }
                    // With a single term, the same text is tried against all three columns, so
                    // "abc" gives (RM_Group_Key LIKE '%abc%' OR Rel_Manager_Name LIKE '%abc%' OR
                    // RM_ID LIKE '%abc%').
                    if (myArray.Length == 1)
                    {
                        strSQL.AppendLine(" OR Rel_Manager_Name like '%' + @Search0 + '%'");
                        strSQL.AppendLine(" OR RM_ID like '%' + @Search0 + '%' ");
                    }
                    oParams.Add(objDBAccessor.GetINParameter("@Search0", myArray[0].Trim(), DbType.String));

                }

                // A second term ANDs a manager-name filter onto the group-key filter. For example,
                // "g1,abc" keeps rows whose group key contains g1 and whose manager name contains
                // abc.
                if (myArray.Length >= 2)
                {
                    strSQL.AppendLine(" AND ");
                    if (myArray[0] == "")
                    {
                        strSQL.AppendLine(" ( ");
                    }
                    strSQL.AppendLine(" Rel_Manager_Name like '%' + @Search1 + '%'");
                    if (myArray[0] == "")
                    {
                        strSQL.AppendLine(" OR Rel_Manager_Name IS NULL ) ");
                    }
                    oParams.Add(objDBAccessor.GetINParameter("@Search1", myArray[1].Trim(), DbType.String));
                }

                // RM_ID is filtered only when there are exactly three terms. With four or more,
                // terms after the second are ignored and RM_ID is not filtered.
                if (myArray.Length == 3)
                {
                    strSQL.AppendLine(" AND ");
                    if (myArray[0] == "")
                    {
                        strSQL.AppendLine(" ( ");
                    }
                    strSQL.AppendLine(" RM_ID like '%' + @Search2 + '%' ");
                    if (myArray[0] == "")
                    {
                        strSQL.AppendLine(" OR RM_ID IS NULL ) ");
                    }
                    oParams.Add(objDBAccessor.GetINParameter("@Search2", myArray[2].Trim(), DbType.String));
                }
                // Closes the parenthesis opened with the first term. That parenthesis groups a
                // single term's OR list, so AND's higher precedence does not let those ORs escape
                // the LoginID = @LoginID test.
                strSQL.AppendLine("  ) ");

                // Sorting and paging follow the same rules as in DBGetMappingRM.
                if (exp == "")
                {
                    strSQL.AppendLine(" ORDER BY Rel_Manager_Name ");
                }
                else
                {
                    strSQL.AppendLine(" ORDER BY " + exp + " " + dir + " ");
                }

                if (expflag == 0)
                {
                    strSQL.AppendLine(" OFFSET (Convert(Int,@PageNumber) - 1) * CONVERT(Int,@PageSize) ROWS ");
                    strSQL.AppendLine(" FETCH NEXT Convert(Int,@PageSize) ROWS ONLY ");
                    oParams.Add(objDBAccessor.GetINParameter("@PageNumber", PageNumber.ToString(), DbType.String));
                    oParams.Add(objDBAccessor.GetINParameter("@PageSize", PageSize.ToString(), DbType.String));
                }

                oParams.Add(objDBAccessor.GetINParameter("@LoginID", LoginID.ToString(), DbType.String));
                dtDBGetMappingRM = objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                if (dtDBGetMappingRM != null)
                {
                    dtDBGetMappingRM = null;
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }

            return dtDBGetMappingRM;
        }

        /// <summary>
        /// Counts Note_Deals rows created by LoginID over the last seven days, one row per calendar
        /// day of Created_At, ordered by the TRADEDATE text descending.
        /// </summary>
        internal DataTable DBGetDealDetailsLID(string LoginID)
        {
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();

            DataTable dtDBGetDealDetailsLID = null;
            oParams = new List<IDbDataParameter>();
            try
            {
                // Convert style 105 renders dd-mm-yyyy, and the GROUP BY repeats that expression
                // so counts are per day rather than per timestamp.
                strSQL.AppendLine("SELECT Convert(Varchar(20),Created_At,105) as TRADEDATE,Count(Note_master_id) as TRADECOUNT FROM  ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ");
                strSQL.AppendLine(" WITH(NOLOCK) WHERE Created_By= @LoginID ");
                // getdate() - 7 subtracts seven days from the current datetime, and > excludes a
                // row created exactly at that moment.
                strSQL.AppendLine(" AND Created_At > getdate() - 7 ");
                strSQL.AppendLine(" group by Convert(Varchar(20),Created_At,105) ");
                strSQL.AppendLine(" Order by TRADEDATE DESC ");
               

                oParams.Add(objDBAccessor.GetINParameter("@LoginID", LoginID, DbType.String));
                dtDBGetDealDetailsLID = objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                dtDBGetDealDetailsLID = null;
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }

            return dtDBGetDealDetailsLID;
        }

        /// <summary>
        /// Lists logins whose Login_Entity_Id contains EntityID and that have a login time today,
        /// no logout time and Active = 1. It returns the login id as LoginID and
        /// LoginDetails.User_Name as LoginGroup.
        /// </summary>
        internal DataTable DBGetUserStatus(string EntityID)
        {        
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            strSQL = new StringBuilder();
            
            DataTable dtDBGetUserStatus = null;
            oParams = new List<IDbDataParameter>();
            try
            {
                strSQL.AppendLine(" SELECT L.L_Id LoginID, LD.User_Name  LoginGroup from     ");
                // Comma join: Login and LoginDetails rows are paired by the L_Id = Login_Id
                // condition in the WHERE clause.
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Login L with (NOLOCK), ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..LoginDetails LD with (NOLOCK)");
                // Style 120 starts with yyyy-mm-dd, so comparing the first 10 characters keeps
                // rows whose Login_Time falls on today's date, whatever the time of day.
                strSQL.AppendLine("  WHERE CONVERT(varchar(10),Login_Time,120)=convert(varchar(10), GETDATE(), 120) ");
                strSQL.AppendLine("  and L.L_Id = LD.Login_Id ");
                strSQL.AppendLine(" AND L.Login_Entity_Id LIKE '%' + @EntityID + '%' ");
                strSQL.AppendLine(" AND Logout_Time is NULL and L.Active=1 ");

                // A null EntityID is sent as "", so the entity pattern becomes '%%' and any
                // non-null Login_Entity_Id matches.
                oParams.Add(objDBAccessor.GetINParameter("@EntityID", EntityID ?? "", DbType.String));

                dtDBGetUserStatus = objDBAccessor.GetDataTable(strSQL.ToString(), oParams.ToArray());

            }
            catch (Exception ex)
            {
                dtDBGetUserStatus = null;
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objDBAccessor = null;
                strSQL = null;
                oParams = null;
            }

            return dtDBGetUserStatus;
        }

        #endregion
    }
}
