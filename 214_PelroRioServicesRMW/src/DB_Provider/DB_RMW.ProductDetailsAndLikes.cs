/*
 * Reads filtered product lists and records per-user product likes for the RMW service. The two
 * product queries fill a fixed list of stored-procedure parameters, with many filters pinned to
 * "ALL", "NA" or blank. They run that procedure on the definition database and return its table.
 * The like methods read and write the Product_Likes table and its Product_Like_Details child rows,
 * joined on PL_ID, in the common database. Every method assigns the shared strSQL and I_dbConn
 * fields on entry and sets both back to null in finally, so neither field holds a value once a
 * call returns or throws.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.RMW.DB_Provider
{
    partial class DB_RMW
    {
        #region Methods

        #region Old_version_table

        /// <summary>
        /// Maps the caller's filters onto the parameters of
        /// usp_Get_Product_Details_MultiOrderEntry_NEW_Version and returns the procedure's table as
        /// is. Only the scheme, entity, template, login, yield, price, tenor, tier, matured,
        /// upsized, filter-criteria and date arguments reach the procedure. Filled status,
        /// counterparty, exchange, issuer and category are always sent as "ALL", and active and
        /// verified are always "Y". Values travel as strings, so any parsing of yields, prices or
        /// dates happens in the procedure.
        /// </summary>
        internal DataTable DB_Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string str_ShowMaturedProducts_YN, string strPagingValue, string strCurrentPage, string strFilterCriteria, string strFrom, string strTo)
        {
            try
            {
                strSQL = new StringBuilder();
                // The accessor is created on every call for the definition database, and it is the
                // same object the finally block releases.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();

                parameters.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));

                // The comparison ignores case, so "all" or "All" is sent as the literal "ALL" and
                // any other scheme name passes through unchanged. A null scheme name throws here,
                // before any query runs, and the catch rethrows it.
                if (strSchemeName.ToUpper() == "ALL")
                    parameters.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                else
                    parameters.Add(I_dbConn.GetINParameter("@Filter_NoteType", strSchemeName, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));

                // Calling ToString on a string returns the same text, so the from and to dates
                // pass through unchanged, and a null date throws here.
                parameters.Add(I_dbConn.GetINParameter("@Filter_FromDate", strFrom.ToString(), DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Filter_ToDate", strTo.ToString(), DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityId, DbType.String));
                
                // The check is an exact string match: "0" becomes "ALL", while " 0" or "00" is
                // sent as a real template id.
                if (I_strTemplateID != "0")
                    parameters.Add(I_dbConn.GetINParameter("@Misc1", I_strTemplateID, DbType.String));
                else
                    parameters.Add(I_dbConn.GetINParameter("@Misc1", "ALL", DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                    
                parameters.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                
                // The login travels in the generic Misc4 slot, and the yield bounds travel in
                // Misc9 and Misc10 below. The procedure tells them apart only by slot position.
                parameters.Add(I_dbConn.GetINParameter("@Misc4", I_strLogin, DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Misc5", "", DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Misc6", "", DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Misc7", "", DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Misc9", I_strYieldfrom, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Misc10", I_strYieldTo, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@PriceFrom", I_strPriceFrom, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@PriceTo", I_strPriceTo, DbType.String));

                // Both branches send the caller's tier except for case: "all" is sent as "ALL" and
                // "Gold" stays "Gold". A null tier throws on ToUpper.
                if (I_str_Customer_Tier.ToUpper() != "ALL")
                    parameters.Add(I_dbConn.GetINParameter("@Filter_Customer_Tier", I_str_Customer_Tier, DbType.String));
                else
                    parameters.Add(I_dbConn.GetINParameter("@Filter_Customer_Tier", "ALL", DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Tenor", I_strTenorDays, DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Show_MaturedProducts_YN", str_ShowMaturedProducts_YN, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Show_Verified_Products_YN", "Y", DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Filter_Upsized_Products", strIncludeUpsizedProducts_YN, DbType.String));
                
                // The output error number starts at 0 and is not read back here. The only result
                // returned is the procedure's table.
                parameters.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_Version", parameters.ToArray());
            }
            catch (Exception ex)
            {
                // The exception is rethrown, and the finally block still runs first to clear the
                // shared fields.
                throw ex;
            }
            finally
            {
                // Runs after the return value is produced and after any exception, so both shared
                // fields are null once the call ends.
                strSQL = null;
                I_dbConn = null;
            }
        }

        #endregion

        #region New_version_table

        /// <summary>
        /// Builds the parameters for usp_Get_ELN_RELN_Best_Prices_For_RM_Version and returns its
        /// table. Unlike the older query, the scheme code goes through as given with no "ALL"
        /// mapping, and the rates database name, today's date and the paging values are passed on.
        /// No filter is pinned here; every value except template and tier is the caller's.
        /// </summary>
        internal DataTable DB_Get_New_Product_Details_ELNRELN(string strDate,string strSchemeName, string strEntityId, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string strPagingValue, string strCurrentPage, string strFilterCriteria)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                List<IDbDataParameter> parameters = new List<IDbDataParameter>();

                parameters.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@TodaysDate", strDate, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@SchemeCode", strSchemeName, DbType.String));
                
                parameters.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityId, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Yieldfrom", I_strYieldfrom, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Yieldto", I_strYieldTo, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Pricefrom", I_strPriceFrom, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Priceto", I_strPriceTo, DbType.String));

                // ToUpper has no effect on digits, so only the exact text "0" turns into "ALL". A
                // null template id throws.
                if (I_strTemplateID.ToUpper() != "0")
                    parameters.Add(I_dbConn.GetINParameter("@TemplateID", I_strTemplateID, DbType.String));
                else
                    parameters.Add(I_dbConn.GetINParameter("@TemplateID", "ALL", DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@Tenor", I_strTenorDays, DbType.String));

                // Paging values go through as raw strings, so page size and page number are read
                // by the procedure.
                parameters.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.String));

                parameters.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));

                // Same tier rule as the older query: only the case of "all" is changed to "ALL".
                if (I_str_Customer_Tier.ToUpper() != "ALL")
                    parameters.Add(I_dbConn.GetINParameter("@CustomerTier", I_str_Customer_Tier, DbType.String));
                else
                    parameters.Add(I_dbConn.GetINParameter("@CustomerTier", "ALL", DbType.String));

                parameters.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                return I_dbConn.GetDataTableFromStProc("usp_Get_ELN_RELN_Best_Prices_For_RM_Version", parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        #endregion

        #region Funtions_For_LikeDislike_Feature

        #region DB_Get_SelfLikes

        /// <summary>
        /// Returns the like count stored for the note together with the given login, if that login
        /// has a detail row under the note's Product_Likes row. If there is no such row, the table
        /// is empty. If the note has several Product_Likes rows joined to this login, the table has
        /// one row for each.
        /// </summary>
        internal DataTable DB_Get_SelfLikes(string strnotemasterid, string strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                // The like methods use the common database, where both like tables live.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> sqlParameters = new List<IDbDataParameter>();

                // The database name is joined into the SQL text from configuration, and the note
                // id and login are sent as parameters. The comma join with the PL_ID condition
                // acts as an inner join.
                strSQL.AppendLine("select PL.Number_Of_Likes,PLD.Login_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes PL" + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details PLD " + DB_Com_Methods.WNLC() + "  where PL.PL_ID = PLD.PL_ID AND PL.Note_Master_ID=@Note_Master_ID AND PLD.Login_ID =@LoginID");

                sqlParameters.Add(I_dbConn.GetINParameter("@Note_Master_ID", strnotemasterid, DbType.String));

                sqlParameters.Add(I_dbConn.GetINParameter("@LoginID", strLoginId, DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), sqlParameters.ToArray());
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Like_Product()

        /// <summary>
        /// Records a like by a login for a note and returns true when the final write commits. When
        /// bond maintenance is on, the note id is first looked up by ISIN. If a Product_Likes row
        /// already joins a detail row for this login, that row's like count is set and the detail
        /// row is marked 'L' by update or insert. Otherwise a new Product_Likes row is inserted,
        /// and a detail row is then added under the newest PL_ID for the note. Each write runs in
        /// its own transaction.
        /// </summary>
        internal bool DB_Like_Product(string I_strNoteMasterId, string I_strLoginId, string isin)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtChkPL_ID = new DataTable("DUMMY"), dtChkPLD_ID = new DataTable("Dummy"), dtMaxPL_Id = new DataTable("Dummy");

                List<IDbDataParameter> sqlParameters = new List<IDbDataParameter>();
                DB_RMW DB_Instance = new DB_RMW(oLogger);

                // Contains("Y") means any configured value holding a capital Y, such as "Y" or
                // "YES", turns on the ISIN lookup. A value without a capital Y, including "y",
                // leaves the caller's note id in use.
                if (PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBondMaintenance_IND_BONDS", 0, "").Contains("Y"))
                {
                    // A missing, empty or all-space ISIN ends the call with false before any
                    // query, because the note cannot be resolved.
                    if (isin == null || string.IsNullOrEmpty(isin.Trim()) || isin == " ")
                    {
                        return false;

                    }

                    strSQL.AppendLine(" Select note_master_ID from  " + PELRORIO_DBN.Instance().CommonDBName + "..note_master  " + DB_Com_Methods.WNLC() + " ");

                    strSQL.AppendLine(" where isin = @isin ");

                    sqlParameters.Add(I_dbConn.GetINParameter("@isin", isin, DbType.String));

                    dtChkPL_ID = I_dbConn.GetDataTable(strSQL.ToString(), sqlParameters.ToArray());

                    if (dtChkPL_ID != null && dtChkPL_ID.Rows.Count > 0)
                    {
                        // The first matching row replaces the caller's note id. With no ORDER BY,
                        // if several notes share the ISIN, which one is taken depends on the
                        // database.
                        I_strNoteMasterId = dtChkPL_ID.Rows[0]["note_master_ID"].ToString();
                    }
                    else
                    {
                        // An ISIN with no note_master row also returns false without writing
                        // anything.
                        return false;
                    }
                }
                
                // The builder and parameter list are replaced because the ISIN query left its SQL
                // and its @isin parameter in them.
                dtChkPL_ID = new DataTable();
                sqlParameters = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Select PL.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes PL " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " ");
                // The join needs both a Product_Likes row for the note and a detail row for this
                // login. A note whose Product_Likes rows have no detail row for this login
                // therefore goes to the insert branch below.
                strSQL.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@I_strNoteMasterId AND Login_Id=@I_strLoginId ");

                sqlParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));

                sqlParameters.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));

                dtChkPL_ID = I_dbConn.GetDataTable(strSQL.ToString(), sqlParameters.ToArray());

                if (dtChkPL_ID.Rows.Count > 0)
                {
                    // Clearing the builder and the list lets the same objects carry the next
                    // statement. Without this, the new SQL would be appended after the select.
                    strSQL.Remove(0, strSQL.Length);
                    sqlParameters.Clear();
                    // The like count is overwritten with the fixed value '1' rather than
                    // incremented. After this path the column holds 1 whatever it held before.
                    strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WRLC() + " set Number_Of_Likes='1' ");
                    strSQL.AppendLine(" where Note_Master_Id=@I_strNoteMasterId AND PL_Id=@PL_Id ");
                    sqlParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                    sqlParameters.Add(I_dbConn.GetINParameter("@PL_Id", dtChkPL_ID.Rows[0]["PL_Id"].ToString(), DbType.String));
                    // This update is committed on its own, before the detail row is touched. A
                    // failure in the later detail write does not undo it.
                    I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                    if (I_dbConn.ExecuteSQL(strSQL.ToString(), sqlParameters.ToArray()))
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);

                        strSQL.Remove(0, strSQL.Length);
                        sqlParameters.Clear();
                        strSQL.AppendLine(" Select PLD.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " ");
                        strSQL.AppendLine(" where Login_ID=@I_strLoginId AND PL_Id=@PL_Id ");

                        sqlParameters.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));

                        sqlParameters.Add(I_dbConn.GetINParameter("@PL_Id", dtChkPL_ID.Rows[0]["PL_Id"].ToString(), DbType.String));

                        dtChkPLD_ID = I_dbConn.GetDataTable(strSQL.ToString(), sqlParameters.ToArray());
                        // A detail row for this login under the same PL_ID is updated to 'L'.
                        // Otherwise a new detail row is inserted.
                        if (dtChkPLD_ID.Rows.Count > 0)
                        {
                            strSQL.Remove(0, strSQL.Length);
                            sqlParameters.Clear();
                            strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + DB_Com_Methods.WRLC() + " set Type_VL='L' ");
                            strSQL.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_strLoginId");
                            sqlParameters.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            sqlParameters.Add(I_dbConn.GetINParameter("@PL_Id", dtChkPLD_ID.Rows[0]["PL_Id"].ToString(), DbType.String));
                            I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), sqlParameters.ToArray()))
                            {
                                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                // A failed update is rolled back and reported as false. The
                                // earlier like-count update stays committed.
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            strSQL.Remove(0, strSQL.Length);
                            sqlParameters.Clear();
                            // The new detail row stores the like type 'L' and the database
                            // server's current time as Last_Visit.
                            strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + DB_Com_Methods.WRLC() + " (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                            strSQL.AppendLine(" values(@PL_Id,@I_strLoginId,'L',getdate()) ");
                            sqlParameters.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            sqlParameters.Add(I_dbConn.GetINParameter("@PL_Id", dtChkPL_ID.Rows[0]["PL_Id"].ToString(), DbType.String));
                            I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), sqlParameters.ToArray()))
                            {
                                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the like-count update reports failure. Its transaction is
                        // rolled back and the detail table is not touched.
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    // With no joined row for this login, a fresh Product_Likes row is created with
                    // visits NULL and likes '1'.
                    strSQL.Remove(0, strSQL.Length);
                    sqlParameters.Clear();
                    strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WRLC() + " (Note_Master_ID,Number_Of_Visits,Number_Of_Likes) ");
                    strSQL.AppendLine(" values(@I_strNoteMasterId,NULL,'1')");
                    sqlParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                    I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                    if (I_dbConn.ExecuteSQL(strSQL.ToString(), sqlParameters.ToArray()))
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                        strSQL.Remove(0, strSQL.Length);
                        sqlParameters.Clear();
                        strSQL.AppendLine(" Select PL.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes PL " + DB_Com_Methods.WNLC() + " ");
                        // Sorting by PL_ID descending and reading row 0 picks the highest PL_ID
                        // for the note, which is taken as the row just inserted. For example, with
                        // existing rows 40 and the new row 57, the detail row is attached to 57.
                        strSQL.AppendLine(" where Note_Master_ID=@I_strNoteMasterId order by PL.PL_ID desc ");
                        sqlParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                        dtMaxPL_Id = I_dbConn.GetDataTable(strSQL.ToString(), sqlParameters.ToArray());
                        strSQL.Remove(0, strSQL.Length);
                        sqlParameters.Clear();
                        strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + DB_Com_Methods.WRLC() + " (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                        strSQL.AppendLine(" values(@PL_Id,@I_strLoginId,'L',getdate()) ");
                        sqlParameters.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                        // Row 0 exists because the insert above committed a row for this note. The
                        // detail insert reuses the login and the type 'L'.
                        sqlParameters.Add(I_dbConn.GetINParameter("@PL_Id", dtMaxPL_Id.Rows[0]["PL_Id"].ToString(), DbType.String));
                        I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                        if (I_dbConn.ExecuteSQL(strSQL.ToString(), sqlParameters.ToArray()))
                        {
                            I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            I_dbConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        // A failed Product_Likes insert is rolled back, and no detail row is
                        // written.
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any query or write are rethrown after finally clears the shared
                // fields. Writes committed before the failure stay committed.
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_ChkLike_Dislike_Products

        /// <summary>
        /// Returns the login's like type for the note with the note's visit and like totals, and
        /// adds a Like_Dislike text column when a row is found. When nothing joins, the table comes
        /// back with only the three queried columns and no rows.
        /// </summary>
        internal DataTable DB_ChkLike_Dislike_Products(string I_strNoteMasterId, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtChkLike_DisLike = new DataTable("DUMMY");
                List<IDbDataParameter> sqlParameters = new List<IDbDataParameter>();
                // Type_VL is selected first on purpose, because the check below reads it by
                // position 0 rather than by name.
                strSQL.AppendLine(" SELECT PLD.Type_VL,PL.Number_Of_Visits [Total Visits],PL.Number_Of_Likes [Total Likes] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Product_Likes] PL " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " where PL.PL_ID=PLD.PL_ID ");
                strSQL.AppendLine(" And Note_Master_Id=@I_strNoteMasterId and Login_ID=@I_strLoginId ");
                sqlParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                sqlParameters.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                dtChkLike_DisLike = I_dbConn.GetDataTable(strSQL.ToString(), sqlParameters.ToArray());
                if (dtChkLike_DisLike.Rows.Count > 0)
                {
                    // Trim and ToUpper make "L", " l" and "L " all count as liked. Any other
                    // value, including blank or NULL read as an empty string, gives "Not Liked
                    // Yet".
                    if (dtChkLike_DisLike.Rows[0][0].ToString().Trim().ToUpper() == "L")
                    {
                        // The column is added only when rows exist, and only row 0 gets text. Any
                        // further joined rows keep a null in Like_Dislike.
                        dtChkLike_DisLike.Columns.Add("Like_Dislike");
                        dtChkLike_DisLike.Rows[0]["Like_Dislike"] = "Already Liked";
                        return dtChkLike_DisLike;
                    }
                    else
                    {
                        dtChkLike_DisLike.Columns.Add("Like_Dislike");
                        dtChkLike_DisLike.Rows[0]["Like_Dislike"] = "Not Liked Yet";
                        return dtChkLike_DisLike;
                    }
                }
                else
                {
                    // The empty table has no Like_Dislike column, so callers must check the row
                    // count before reading that column.
                    return dtChkLike_DisLike;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        #endregion

        #region DB_Get_Visit_Likes_Count()

        /// <summary>
        /// Totals visits and likes over every Product_Likes row for the note, counting NULL as 0.
        /// For rows (visits NULL, likes 1) and (visits 3, likes 1), the result is Total_Visits 3
        /// and Total_Likes 2.
        /// </summary>
        internal DataTable DB_Get_Visit_Likes_Count(string I_strNoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> sqlParameters = new List<IDbDataParameter>();
                // SUM runs over the whole filtered set, so one row always comes back. When the
                // note has no rows, SQL Server returns NULL in both columns, not 0.
                strSQL.AppendLine(" SELECT SUM(ISNULL(PL.Number_Of_Visits,0)) [Total_Visits],SUM(ISNULL(PL.Number_Of_Likes,0)) [Total_Likes] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Product_Likes] PL " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where Note_Master_Id=@I_strNoteMasterId ");
                sqlParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                // The table goes back unchanged. The finally block then clears the shared fields,
                // as in the other methods.
                return I_dbConn.GetDataTable(strSQL.ToString(), sqlParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        #endregion



        #endregion
        #endregion
    }
}
