/*
 * Reads and writes the button master table, its zoom rows and the button-to-user mapping table in
 * the common database, building each SQL statement in a StringBuilder with named parameters. Each
 * method obtains an accessor from the factory, or reuses one left in the field, runs its
 * statements, and in finally sets both the accessor and builder fields back to null. Because those
 * fields are shared, a method that calls another one here must fetch a new accessor afterwards.
 * Errors are logged through the injected Logger and rethrown as a plain Exception carrying the
 * text of the inner or original exception.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Holds no connection between calls; the constructor stores only the logger, and each method
    /// creates and then releases its own accessor and SQL builder.
    /// </summary>
    class DB_MPG_ButtonMaster
    {
        #region Variables
        /// <summary>
        /// SQL text for the statement currently being built; each method replaces it at the start
        /// and nulls it in finally.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Database accessor for the common database; methods null it in finally, so the "if (oConn
        /// == null)" checks elsewhere normally end up creating a fresh one.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Receives the error text from every catch block before the exception is rethrown.
        /// </summary>
        private Logger oLogger;
        #endregion

        #region Constructor
        /// <summary>
        /// The logger is the only dependency passed in; database access is resolved per call
        /// through the factory.
        /// </summary>
        public DB_MPG_ButtonMaster(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        #endregion       

        #region Metadata Functions
        /// <summary>
        /// Returns every button row whose caption contains the given text, ordered by caption. The
        /// text is bound as a parameter and wrapped in '%' wildcards on the SQL side, so an empty
        /// string matches all rows.
        /// </summary>
        internal DataTable DB_Get_MPG_ButtonDetails(string Button_Caption)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            DataTable dt = new DataTable();
            try
            {
                // NOLOCK lets the read proceed without waiting on writers, at the cost of possibly
                // seeing uncommitted rows.
                strSQL.Append("select Button_Id,Button_Code,Display_Priority,Button_Caption,Created_At,Created_By,Button_Active_YN from " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Button_Master WITH(NOLOCK)");
                strSQL.Append("where Button_Caption like  '%'+@Button_Caption+'%'");
                strSQL.Append("order by Button_Caption");
                oParams[0] = oConn.GetINParameter("@Button_Caption", Button_Caption, DbType.String);
                dt = oConn.GetDataTable(strSQL.ToString(), oParams);
                var count = dt.Rows.Count;
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_MPG_ButtonDetails' " + ex.Message);
                // Rethrowing a new Exception with the full text of the inner exception (or of ex
                // itself) keeps the details, but callers see only the base Exception type.
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Saves the first element of the array only. A Button_Id of 0 means insert, any other
        /// value means update keyed by Button_Code. Returns -1 when an insert would duplicate an
        /// existing Button_Code, 1 when the statement succeeds and is committed, and 0 when it
        /// fails and is rolled back.
        /// </summary>
        internal int DB_Insert_Update_MPG_ButtonDetails(DC_MPG_ButtonMaster[] ButtonMaster, string login)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                strSQL = new StringBuilder();
                DataTable dt = new DataTable();
                IDbDataParameter[] oParams;
                // Example: Button_Id 0 with code "B1" goes to the insert path; Button_Id 7 with
                // code "B1" updates the row whose code is "B1", whatever its id.
                if (ButtonMaster[0].Button_Id == 0)
                {
                    oParams = new IDbDataParameter[1];
                    // Duplicate check: any existing row with the same Button_Code stops the insert
                    // before any write is attempted.
                    strSQL.Append("select Button_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Button_Master WITH(NOLOCK) ");
                    strSQL.AppendLine(" where Button_Code=@Button_Code ");
                    oParams[0] = oConn.GetINParameter("@Button_Code", ButtonMaster[0].Button_Code, DbType.String);
                    dt = oConn.GetDataTable(strSQL.ToString(), oParams);
                    if(dt.Rows.Count > 0)
                    {
                        // -1 is returned without touching the transaction, since nothing has been
                        // written yet.
                        return -1;
                    }
                    // The builder still holds the duplicate-check query, so it is cleared before
                    // the INSERT text is appended.
                    strSQL.Clear();
                    oParams = new IDbDataParameter[5];
                    strSQL.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Button_Master WITH(ROWLOCK)");
                    strSQL.AppendLine("     (");
                    strSQL.AppendLine("      Button_Code, ");
                    strSQL.AppendLine("      Button_Caption, ");
                    strSQL.AppendLine("      Display_Priority, ");
                    strSQL.AppendLine("      Created_At, ");
                    strSQL.AppendLine("      Created_By,");
                    strSQL.AppendLine("      Button_Active_YN ");
                    strSQL.AppendLine("      ) ");

                    strSQL.AppendLine(" VALUES(");
                    strSQL.AppendLine("       @Button_Code");
                    strSQL.AppendLine("       ,@Button_Caption");
                    strSQL.AppendLine("       ,@Display_Priority");
                    // Created_At is set by the database server clock, not by a parameter.
                    strSQL.AppendLine("       ,Getdate()");
                    strSQL.AppendLine("       ,@Created_By");
                    strSQL.AppendLine("       ,@Button_Active_YN)");

                    oParams[0] = oConn.GetINParameter("@Button_Code", ButtonMaster[0].Button_Code, DbType.String);
                    oParams[1] = oConn.GetINParameter("@Button_Caption", ButtonMaster[0].Button_Caption, DbType.String);
                    // Display_Priority is converted to text and bound as a string parameter,
                    // leaving the conversion to the column type to the database.
                    oParams[2] = oConn.GetINParameter("@Display_Priority", ButtonMaster[0].Display_Priority.ToString(), DbType.String);
                    oParams[3] = oConn.GetINParameter("@Created_By", login, DbType.String);
                    oParams[4] = oConn.GetINParameter("@Button_Active_YN", ButtonMaster[0].Button_Active_YN, DbType.String);
                    // ExecuteSQL reports success as a bool; the accessor commits on true and rolls
                    // back on false, and the method maps these to 1 and 0.
                    if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return 1;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return 0;
                    }
                }
                else
                {
                    strSQL.Clear();
                    oParams = new IDbDataParameter[5];                   
                    // Update path: only caption, priority and active flag change; Button_Code
                    // selects the row and Created_At/Created_By keep their original values.
                    strSQL.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Button_Master WITH(ROWLOCK)");
                    strSQL.AppendLine("     SET ");
                    strSQL.AppendLine("      Button_Caption = @Button_Caption");
                    strSQL.AppendLine("      ,Display_Priority = @Display_Priority");
                    strSQL.AppendLine("      ,Button_Active_YN = @Button_Active_YN");
                    strSQL.AppendLine("      WHERE  Button_Code= @Button_Code");
                    oParams[0] = oConn.GetINParameter("@Button_Caption", ButtonMaster[0].Button_Caption, DbType.String);
                    oParams[1] = oConn.GetINParameter("@Display_Priority", ButtonMaster[0].Display_Priority.ToString(), DbType.String);                    
                    oParams[2] = oConn.GetINParameter("@Created_By", login, DbType.String);
                    oParams[3] = oConn.GetINParameter("@Button_Active_YN", ButtonMaster[0].Button_Active_YN, DbType.String);
                    oParams[4] = oConn.GetINParameter("@Button_Code", ButtonMaster[0].Button_Code, DbType.String);
                    if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return 1;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Update_MPG_ButtonDetails' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Deletes each given button by both Button_Id and Button_Code, then deletes the zoom rows
        /// whose Zoom_Button_Id equals that button id. Each element is handled and committed on its
        /// own. The returned flag is overwritten on every pass, so it reports the outcome of the
        /// last element; an empty array returns false.
        /// </summary>
        internal bool DB_Delete_MPG_ButtonDetails(DC_MPG_ButtonMaster[] ButtonMaster)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            strSQL = new StringBuilder();
            bool flag = false;
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                for (int i = 0; i < ButtonMaster.Length; i++)
                {
                    strSQL.Clear();
                    oParams = new IDbDataParameter[2];
                    strSQL.Append("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Button_Master WITH(ROWLOCK)");
                    // Matching on id and code together means a row is removed only when both
                    // values agree with the caller's element.
                    strSQL.Append(" WHERE Button_Id = @Button_Id AND Button_Code = @Button_Code ");
                    // The id is passed as text but bound with DbType.Int64, so the accessor is
                    // expected to convert it to a number.
                    oParams[0] = oConn.GetINParameter("@Button_Id", ButtonMaster[i].Button_Id.ToString(), DbType.Int64);
                    oParams[1] = oConn.GetINParameter("@Button_Code", ButtonMaster[i].Button_Code, DbType.String);
                    if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                    {
                        // Zoom rows are removed only after the master delete succeeded; if the
                        // master delete fails, this step is skipped and the element is rolled
                        // back.
                        oParams = new IDbDataParameter[1];
                        strSQL.Clear();
                        strSQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Zoom_Master WITH(ROWLOCK) ");
                        strSQL.AppendLine(" where Zoom_Button_Id = @Button_Id");
                        oParams[0] = oConn.GetINParameter("@Button_Id", ButtonMaster[i].Button_Id.ToString(), DbType.Int64);
                        if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                        }
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        flag = true;
                    }
                    else
                    {
                        // A failed master delete rolls back that element and sets the flag to
                        // false, but a later successful element sets it back to true.
                        oConn.RollBackTransaction(true);
                        flag = false;
                    }
                }
                return flag;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Delete_MPG_ButtonDetails' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        #endregion

        #region Button User Group Mapping Functions

        /// <summary>
        /// Lists users (U_Id, Name) ordered by name, restricted to one entity unless EntityID is
        /// exactly "ALL". Returns null instead of an empty table when no user matches, so callers
        /// must test for null.
        /// </summary>
        internal DataTable DB_GetUserGroup(string EntityID)
        {
            DataTable oDt = null;
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] parm = new IDbDataParameter[1];
                // The @EntityID parameter is always supplied, even when the "ALL" case leaves it
                // out of the SQL text.
                parm[0] = new SqlParameter("@EntityID", EntityID);

                strSQL.Append(" Select U_Id, Name ");
                // The WNLC() helper's text is appended straight after the table name, at the
                // position where a table hint would go.
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users").Append(DB_Com_Methods.WNLC());
                // The comparison is case-sensitive: "all" is treated as an entity id and filters
                // the query.
                if (EntityID != "ALL")
                {
                    strSQL.Append(" where Users_Entity_Id = @EntityID");
                }
                strSQL.AppendLine(" Order by Name");
                oDt = oConn.GetDataTable(strSQL.ToString(), parm);
                if (oDt.Rows.Count > 0)
                {
                    return oDt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUserGroup' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same user list as DB_GetUserGroup, further narrowed to names containing the search text;
        /// also returns null when nothing matches.
        /// </summary>
        internal DataTable DB_GetUserGroupBySearch(string search, string EntityID)
        {
            DataTable oDt = null;
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.Append(" Select U_Id, Name ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users").Append(DB_Com_Methods.WNLC());
                // Wildcards are concatenated in SQL around the bound @Name, so e.g. search "an"
                // matches "Dana" and "Anne" under the database's collation rules.
                strSQL.Append(" where Name like '%'+@Name+'%'");
                if (EntityID != "ALL")
                {
                    strSQL.Append(" and Users_Entity_Id = @EntityID");
                }
                strSQL.AppendLine(" Order by Name");
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = new SqlParameter("@Name", search);
                parm[1] = new SqlParameter("@EntityID", EntityID);
                oDt = oConn.GetDataTable(strSQL.ToString(), parm);
                if (oDt.Rows.Count > 0)
                {
                    return oDt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Unlike most methods, this catch logs the full exception text but rethrows with
                // the message only.
                oLogger.LogErrorMessage("Error in function 'DB_GetUserGroup' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the (Button_id, U_ID) mapping rows for one button, highest U_ID first, or null
        /// when the button has no mapped users.
        /// </summary>
        internal DataTable DB_GetAllUsersBUG(string BtnID)
        {
            DataTable oDt = null;
            IDbDataParameter[] parm = new IDbDataParameter[1];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.Append(" Select Button_id,U_ID From " + PELRORIO_DBN.Instance().CommonDBName);
                strSQL.AppendLine("..MPG_Button_User_Group_Mapping").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine("Where Button_id = @BtnID");
                strSQL.AppendLine(" Order by U_ID DESC");
                parm[0] = oConn.GetINParameter("@BtnID", BtnID, DbType.String);
                oDt = oConn.GetDataTable(strSQL.ToString(), parm);
                if (oDt.Rows.Count > 0)
                {
                    return oDt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetAllUsersBUG' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns true when an object with the name MPG_Button_User_Group_Mapping exists according
        /// to the common database's sysobjects. OBJECT_ID returns NULL for an unknown name, so the
        /// query yields no row and the method returns false.
        /// </summary>
        internal bool Check_ButtonUserGroup()
        {
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine("");
                strSQL.AppendLine("SELECT Name From " + PELRORIO_DBN.Instance().CommonDBName + ".sys.sysobjects").Append(DB_Com_Methods.WNLC()).Append(" WHERE id = OBJECT_ID('MPG_Button_User_Group_Mapping') ");

                // No parameters are needed because the object name is a fixed literal in the SQL
                // text.
                DataTable dt = oConn.GetDataTable(strSQL.ToString());
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Check_ButtonUserGroup' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Deletes mapping rows for a button inside an explicit transaction. With filter "ALL"
        /// (case-insensitive) all users of the button are removed; otherwise only the row for
        /// UserID is removed. Returns true only when the delete ran and was committed.
        /// </summary>
        internal bool DB_CheckIndividualMapping(string ButtonID, string UserID, string filter)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The transaction starts before the ButtonID check, which is why the
                // empty-ButtonID branch rolls it back.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                strSQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Button_User_Group_Mapping ").Append(DB_Com_Methods.WRLC());
                strSQL.AppendLine(" Where Button_id = @ButtonID");
                oParams[0] = oConn.GetINParameter("@ButtonID", ButtonID, DbType.String);
                // ToUpper makes the filter case-insensitive here, unlike the "ALL" checks in the
                // user-list methods.
                if (filter.ToUpper() != "ALL")
                {
                    strSQL.AppendLine(" And U_ID = @UserID");
                    oParams[1] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                }
                // An empty ButtonID never reaches the database, so no call with a blank id can
                // delete mapping rows.
                if (ButtonID != "")
                {
                    if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CheckIndividualMapping' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Replaces a button's user mapping: converts the user ids to a table, deletes all existing
        /// rows for the button, then inserts one row per user when MappingFlag is true. Returns
        /// false if any insert reports failure, true otherwise, including when the array is empty
        /// or MappingFlag is false, in which case the button ends with no mapped users.
        /// </summary>
        internal bool DB_InsertButtonUsersMap(string CreatedBy, UserGrpID[] usergrpID, string ButtonID, bool MappingFlag)
        {
            DataTable oDt = null;
            int cnt = 0;
            IDbDataParameter[] oParams = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // ToDataTable builds a DataTable from the UserGrpID items; the insert loop later
                // reads each row's "U_ID" column.
                oDt = usergrpID.ToDataTable<UserGrpID>();
                // Calling the delete with filter "ALL" clears every existing mapping for the
                // button; its result is ignored, so a failed clear does not stop the inserts.
                DB_CheckIndividualMapping(ButtonID, "", "ALL");
                strSQL = new StringBuilder();
                // DB_CheckIndividualMapping nulls the shared oConn and strSQL in its finally
                // block, so both must be recreated here before the inserts.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (oDt.Rows.Count > 0)
                {
                    if (MappingFlag)
                    {
                        for (int i = 0; i <= oDt.Rows.Count - 1; i++)
                        {
                            strSQL = new StringBuilder();
                            strSQL.Append(" Insert into " + PELRORIO_DBN.Instance().CommonDBName);
                            strSQL.AppendLine("..MPG_Button_User_Group_Mapping").Append(DB_Com_Methods.WRLC());
                            strSQL.AppendLine("(Button_id, U_ID, Created_By, Created_At)");
                            strSQL.AppendLine(" Values( @ButtonID , @UID , @CreatedBy , GETDATE() )");
                            oParams[0] = oConn.GetINParameter("@ButtonID", ButtonID, DbType.String);
                            oParams[1] = oConn.GetINParameter("@UID", oDt.Rows[i]["U_ID"].ToString(), DbType.String);
                            oParams[2] = oConn.GetINParameter("@CreatedBy", CreatedBy, DbType.String);
                            // Failures are counted rather than aborting, so the remaining users
                            // are still inserted. Example: 5 users with 1 failure gives cnt 1 and
                            // a false result, with the other 4 rows written.
                            if (!oConn.ExecuteSQL(strSQL.ToString(), oParams))
                            {
                                cnt = cnt + 1;
                            }
                        }
                    }
                }
                if (cnt > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertButtonUsersMap' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the names of all users mapped to the button as one string, ordered by name, each
        /// followed by ", ". FOR XML PATH('') with the [text()] alias concatenates the rows without
        /// XML tags, e.g. two users give "A, B, " with the trailing separator kept.
        /// </summary>
        internal string DB_GetButtonIdUserMapData(string Button_ID)
        {
            try
            {
                strSQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oDBParams = new IDbDataParameter[1];
                // A SqlParameter is created directly here instead of through GetINParameter, so
                // its type is inferred from the string value.
                oDBParams[0] = new SqlParameter("@Button_ID", Button_ID);
                strSQL.Append(" select Name + ', ' [text()] ");
                strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where U_ID in (SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..MPG_Button_User_Group_Mapping");
                strSQL.AppendLine(" where Button_ID = @Button_ID)");
                strSQL.AppendLine("ORDER BY Name FOR XML PATH('')");
                return oConn.ExecuteStringScalar(strSQL.ToString(), oDBParams, "").ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetButtonIdUserMapData' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
               
        /// <summary>
        /// Returns the mapped user ids for the button as a comma-terminated list in name order,
        /// e.g. "U1,U2,", using the same FOR XML PATH('') concatenation as
        /// DB_GetButtonIdUserMapData.
        /// </summary>
        internal string DB_GetUserPermissionsIDCSV(string Button_ID)
        {
            string dtCSV = null;
            try
            {
                strSQL = new StringBuilder();
                IDbDataParameter[] pTab = new IDbDataParameter[1];
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.AppendLine(" SELECT U_ID + ',' [text()]");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Users  WITH(NOLOCK)");
                strSQL.AppendLine("WHERE U_ID in (");
                strSQL.Append("SELECT U_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Button_User_Group_Mapping WITH(NOLOCK)");
                strSQL.AppendLine("where Button_ID = @Button_ID)");
                strSQL.AppendLine("ORDER BY Name");
                strSQL.AppendLine("FOR XML PATH('')");
                pTab[0] = oConn.GetINParameter("@Button_ID", Button_ID, DbType.String);
                // The "" argument is passed to ExecuteScalar along with the parameters, and the
                // result is converted with ToString.
                dtCSV = oConn.ExecuteScalar(strSQL.ToString(), pTab, "").ToString(); ;

                if (dtCSV != null)
                {
                    return dtCSV;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUserPermissionsIDCSV' " + ex.Message);
                throw new Exception((ex.InnerException ?? ex).ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion       

        #region Common Functions
        /// <summary>
        /// Sets Button_Active_YN for several buttons with a single ExecuteSQL call that runs one
        /// UPDATE per element. Returns the bool reported by ExecuteSQL.
        /// </summary>
        public bool DB_ActivateDeactivateButtonMasterRecords(ButtonMaster_ActiveYN[] activateDeactivate)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            strSQL = new StringBuilder();
            // Two parameters per element: the active flag and the button id, so n elements need 2n
            // slots.
            IDbDataParameter[] oParam = new IDbDataParameter[(activateDeactivate.Length) * 2];
            int Param_Index = 0;
            try
            {
                for (int i = 0; i < activateDeactivate.Length; i++)
                {
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..MPG_Button_Master WITH(ROWLOCK) ");
                    // Parameter names carry the running Param_Index as a suffix so each UPDATE in
                    // the batch binds its own values. Example: element 0 uses
                    // @Active_YN0/@Button_ID0, element 1 uses @Active_YN2/@Button_ID2.
                    strSQL.Append("set Button_Active_YN = @Active_YN").Append(Param_Index).AppendLine("");
                    strSQL.Append("WHERE Button_Id = @Button_ID").Append(Param_Index).AppendLine("");
                    strSQL.AppendLine();
                    oParam[Param_Index] = oConn.GetINParameter("@Active_YN" + Param_Index.ToString(), activateDeactivate[i].Button_Active_YN, DbType.String);
                    oParam[Param_Index + 1] = oConn.GetINParameter("@Button_ID" + Param_Index.ToString(), activateDeactivate[i].Button_Id.ToString(), DbType.Int64);
                    // Advancing by 2 keeps the array slot and the name suffix aligned: the flag
                    // sits at the even index and the id at the following odd index.
                    Param_Index = Param_Index + 2;
                }
                if (oConn.ExecuteSQL(strSQL.ToString(), oParam))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Logs the full exception text, then rethrows with only the message, the same
                // pattern as DB_GetUserGroupBySearch.
                oLogger.LogErrorMessage("Error in function 'DB_ActivateDeactivateMPGMetadataRecords' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion       
    }
}
