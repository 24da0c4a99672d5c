/*
 * Reads and writes index master rows and their dated fixing history in the common database, for a
 * service layer. Each method builds its statement in the shared SQL builder and runs it through
 * the oConn accessor with a positional parameter array. The save method loops over contracts and
 * chooses a path for each one: an existing index gets a master update plus a history insert or
 * update for that fixing date, and a new index gets a master insert plus its first history row.
 * Every public method turns a failure into a FaultException that carries the innermost exception's
 * message.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.IndexMaster.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.IndexMaster.DB_Provider
{
    /// <summary>
    /// Holds the statement builder, the accessor and the parsed search term as instance state. Each
    /// method therefore depends on what earlier calls on the same instance left behind.
    /// </summary>
    class DB_IndexMaster
    {
        /// <summary>
        /// Each method replaces this builder when it starts. The private lookup helpers also
        /// replace it, so a caller must finish calling them before it appends its own statement
        /// text.
        /// </summary>
        StringBuilder SQL = null;
        /// <summary>
        /// Most methods create this accessor only when it is still null, so they reuse the one an
        /// earlier call made. The grid, chart, import and update-value methods always replace it
        /// with a new one.
        /// </summary>
        IFINIQDBAccess oConn = null;
        string[] toSearch;

        /// <summary>
        /// Expects strIndexCode in the form "PREFIX:value". For example, "IC:ABC" returns rows
        /// whose index code contains ABC. The prefixes handled are IC, BLC, AC and NM; any other
        /// prefix adds no condition.
        /// </summary>
        public DataTable DB_Get_IndexMaster_GridData(string strIndexCode, string strFilter)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only slot 0 is assigned below, and only when a search string is given.
                IDbDataParameter[] oParam = new IDbDataParameter[2];

                SQL.AppendLine("SELECT IM_ID,IM_Index_Code, IM_Fixing_Source, IM_Fixing_Lookup ");
                SQL.AppendLine(" ,IM_Fixing_Date_Time,");
                // A blank value is replaced with '0.00' before the cast, so blank defaults and
                // current fixings come back as FLOAT 0.
                SQL.AppendLine(" CONVERT(FLOAT,(CASE IM_Default_Fixing WHEN '' THEN '0.00' ");
                SQL.AppendLine("  ELSE IM_Default_Fixing END)) IM_Default_Fixing, ");
                SQL.AppendLine(" CONVERT(FLOAT,(CASE IM_Fixing_Current WHEN '' THEN '0.00' ");
                SQL.AppendLine(" ELSE IM_Fixing_Current END))  IM_Fixing_Current, ");
                SQL.AppendLine(" IM_Underlying_Ref_CSV,IM_Fixing_Done_At, IM_Fixing_By ");
                SQL.AppendLine(" ,Applicable_To_CO_YN,Applicable_To_EQ_YN,Applicable_To_FX_YN,Applicable_To_IR_YN,IH_Option_Cut ");
                // The left outer join keeps index rows that have no active matching AssetDef
                // entry. Rows match when the fixing lookup equals that table's code column and
                // ActivationFlag is 1.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_Master IM WITH(NOLOCK) ");
                SQL.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD WITH(NOLOCK) ");
                SQL.AppendLine(" ON IM.IM_Fixing_Lookup = AD.Bloomberg_Code AND AD.ActivationFlag = 1 ");
                // NULLIF turns an empty code into NULL, so this drops rows whose code is either
                // NULL or blank.
                SQL.AppendLine(" WHERE NULLIF(IM_Index_Code, '') IS NOT NULL ");

                if (!string.IsNullOrEmpty(strIndexCode))
                {
                    // "BLC:XYZ" splits into ["BLC", "XYZ"]. The switch reads the first part and
                    // the parameter binding further down reads the second.
                    toSearch = strIndexCode.Split(':');

                    switch (toSearch[0].ToString())
                    {
                        case "IC":
                            // The wildcards on both sides make this a substring match, not an
                            // exact match.
                            SQL.AppendLine(" AND IM_Index_Code like '%' + @toSearch + '%' ");
                            break;

                        case "BLC":
                            SQL.AppendLine(" AND IM_Fixing_Lookup like '%' + @toSearch + '%' ");
                            // Rows with an empty lookup are excluded as well as those that fail
                            // the LIKE test.
                            SQL.AppendLine(" AND NULLIF(IM_Fixing_Lookup, '') IS NOT NULL");
                            break;

                        case "AC":
                            SQL.AppendLine(" AND IM_Underlying_Ref_CSV like '%' + @toSearch + '%' ");
                            SQL.AppendLine(" AND NULLIF(IM_Underlying_Ref_CSV, '') IS NOT NULL");
                            break;

                        // Keeps only index IDs that are linked through UDF_Attributes rows to
                        // note_deals rows whose Note_Master_Id equals the search value. This is an
                        // exact match, not a LIKE.
                        case "NM":
                            SQL.AppendLine(" AND IM_ID in (");
                            SQL.AppendLine(" Select IM_ID ");
                            SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_Master IM with (nolock),");
                            SQL.AppendLine("  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_Attributes UA with (nolock),");
                            SQL.AppendLine("  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_deals ND with (nolock) ");
                            SQL.AppendLine("  WHERE(IM.IM_ID = UA.UA_Link_Id) ");
                            SQL.AppendLine("  AND ND.Note_Master_Id = UA.UA_Note_Master_ID ");
                            SQL.AppendLine("  AND ND.Note_Master_Id =@toSearch)");
                            break;
                    }
                }

                if (!string.IsNullOrEmpty(strFilter))
                {
                    // The filter text goes into the statement as written, inside parentheses, and
                    // is ANDed with the conditions above. The caller must therefore pass a
                    // complete SQL boolean expression.
                    SQL.AppendLine("  AND ( ").Append(strFilter).Append(" ) ");
                }

                SQL.AppendLine(" ORDER BY IM_Index_Code");
                // This repeats the earlier emptiness check, so @toSearch is bound exactly when a
                // search prefix may have referenced it.
                if (!string.IsNullOrEmpty(strIndexCode))
                { 
                    oParam[0] = oConn.GetINParameter("@toSearch", toSearch[1], DbType.String);
                }
                return oConn.GetDataTable(SQL.ToString(),oParam);
            }
            catch (Exception ex)
            {
                // Only the innermost exception's message reaches the service caller. The other
                // public methods use the same pattern.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns a table with at most one row when that exact code exists. An empty table means
        /// no index master row uses the code.
        /// </summary>
        public DataTable DB_Get_IndexMaster_Data_For_Duplicate(string strIndexCode)
        {
            try
            {
                SQL = new StringBuilder();
                // Reuses the accessor left by an earlier call on this instance, if there is one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParam = new IDbDataParameter[1];
                SQL.AppendLine(" SELECT  TOP 1 IM_Index_Code ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_Master WITH(NOLOCK)");
                SQL.AppendLine(" WHERE IM_Index_Code = @strIndexCode");
                oParam[0] = oConn.GetINParameter("@strIndexCode", strIndexCode, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Removes the master row and then its history rows in two separate transactions. The first
        /// is committed before the second starts, so a false return from the history step comes
        /// after the master row has already been deleted.
        /// </summary>
        public bool DB_Delete_IndexMaster_Details(int strIM_ID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParam = new IDbDataParameter[1];
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(" DELETE ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_Master ");
                // With a single parameter, IN behaves as equality. The integer ID is bound as a
                // string and converted by the server.
                SQL.AppendLine(" WHERE IM_ID IN(@strIM_ID)");
                oParam[0] = oConn.GetINParameter("@strIM_ID", strIM_ID.ToString(), DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), oParam) == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);

                    SQL = new StringBuilder();
                    if (oConn == null)
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    SQL.AppendLine(" DELETE ");
                    SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_History ");
                    // History rows point to their master through IH_IM_ID. This removes every
                    // fixing recorded for the deleted index.
                    SQL.AppendLine(" WHERE IH_IM_ID IN(@strIM_ID)");
                    oParam[0] = oConn.GetINParameter("@strIM_ID", strIM_ID.ToString(), DbType.String);
                    // Commits only when the accessor reports success; otherwise the history delete
                    // is rolled back and the method returns false.
                    if (oConn.ExecuteSQL(SQL.ToString(), oParam) == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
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
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the IM_ID of the index that matches by fixing lookup when BlbChkd is true, and
        /// by index code otherwise. Callers treat 0 as not found.
        /// </summary>
        private int DB_Get_Index_ID(string IndexCode, bool BlbChkd)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT IM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..INDEX_MASTER WITH(NOLOCK) ");

                if (BlbChkd)
                {
                    // The value is written into the statement as a literal. Doubling quotes keeps
                    // it a single string, so O'Neil becomes 'O''Neil', and a null input becomes an
                    // empty string.
                    SQL.AppendLine("WHERE IM_FIXING_LOOKUP = '" + (IndexCode ?? "").Replace("'", "''") + "'");
                }
                else
                {
                    SQL.AppendLine("WHERE IM_INDEX_CODE = '" + (IndexCode ?? "").Replace("'", "''") + "'");
                }

                // "0" is passed as the second argument to ExecuteScalar, and the save method reads
                // a result of 0 as no existing index.
                return Convert.ToInt32(oConn.ExecuteScalar(SQL.ToString(), "0"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the history row for the index whose fixing falls on the same calendar day as
        /// FixingDate. Both sides are cast to DATE, so the time of day is ignored.
        /// </summary>
        private int DB_Get_IndexHistory_ID(int IndexID, string FixingDate)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT IH_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..INDEX_HISTORY WITH(NOLOCK) ");
                // The integer ID is quoted here, and SQL Server converts it for the comparison.
                SQL.AppendLine("WHERE IH_IM_ID = '" + IndexID + "' ");
                SQL.AppendLine("AND CONVERT(DATE, IH_FIXING_DATE) = CONVERT(DATE, '" + (FixingDate ?? "").Replace("'", "''") + "')");

                // The save method reads 0 as no history row for that day and inserts one.
                return Convert.ToInt32(oConn.ExecuteScalar(SQL.ToString(), "0"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Computes the next index ID as the current maximum plus one. For example, a maximum of 41
        /// gives 42, and an empty table gives 1 through ISNULL.
        /// </summary>
        private int DB_Get_Max_Index_ID()
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT  ISNULL(MAX(IM_ID),0) + 1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..INDEX_MASTER WITH(NOLOCK) ");

                return Convert.ToInt32(oConn.ExecuteScalar(SQL.ToString(), "0"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Each contract is handled in its own transaction. A failed batch rolls back only that
        /// contract and returns false straight away, and contracts before it stay committed. An
        /// empty array returns false because oRes is never set.
        /// </summary>
        public bool DB_Save_IndexMaster_Details(IndexMasterSaveContracts[] oIndexMasterSaveContracts, bool BlbChkd)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The fourteen slots are shared across iterations and overwritten for each
                // contract. Some names, such as @Code in the update path, are bound even when the
                // statement text does not use them.
                IDbDataParameter[] oParam = new IDbDataParameter[14];
                bool oRes = false;

                for (int q = 0; q <= oIndexMasterSaveContracts.Length - 1; q++)
                {
                    // The lookups below run inside this transaction on the same accessor.
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    int IndexID;
                    // BlbChkd chooses whether an existing index is found by its fixing lookup or
                    // by its code.
                    if (BlbChkd)
                    {
                        IndexID = DB_Get_Index_ID(oIndexMasterSaveContracts[q].Fixing_Lookup, BlbChkd);
                    }
                    else
                    {
                        IndexID = DB_Get_Index_ID(oIndexMasterSaveContracts[q].Code, BlbChkd);
                    }

                    if (IndexID != 0)
                    {
                        // The history lookup has to run before any text is appended, because it
                        // replaces the SQL builder. This also gives each loop iteration a fresh
                        // builder.
                        int IndexHistoryID = DB_Get_IndexHistory_ID(IndexID, oIndexMasterSaveContracts[q].FixingDateTime.ToString());
                        SQL.AppendLine(" UPDATE ");
                        SQL.AppendLine("  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_Master WITH(ROWLOCK)");
                        SQL.AppendLine(" SET IM_Fixing_Source=@Fixing_Source,");
                        SQL.AppendLine("  IM_Fixing_Date_Time=@FixingDateTime,");
                        SQL.AppendLine("  IM_Default_Fixing =@Fixing_Default,IM_Fixing_Current=@Fixing_Current,");
                        SQL.AppendLine("  IM_Fixing_Done_At=GETDATE(),IM_Fixing_By=@UserID,");
                        SQL.AppendLine("  Applicable_To_CO_YN=@CO_YN,");
                        SQL.AppendLine("  Applicable_To_EQ_YN =@EQ_YN,Applicable_To_FX_YN=@FX_YN,");
                        SQL.AppendLine("  Applicable_To_IR_YN =@IR_YN,IH_Option_Cut=@IH_OptionCut");
                        SQL.AppendLine("  WHERE IM_ID=@ID");
                        SQL.AppendLine("  ");

                        // No history row exists for that day yet, so a new one is inserted. Its
                        // IH_ID comes from GetNextValue and is embedded in the statement as a
                        // literal.
                        if (IndexHistoryID == 0)
                        {
                            SQL.AppendLine(" INSERT INTO ");
                            SQL.AppendLine("  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_History( ");
                            SQL.AppendLine(" IH_ID,IH_IM_ID, ");
                            SQL.AppendLine("  IH_Fixing_Date,IH_Fixing_Value,");
                            SQL.AppendLine("  IH_Updated_By,IH_Updated_At,IH_Option_Cut) Values ( ");
                            SQL.AppendLine("  ").Append(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID")).Append(",");
                            SQL.AppendLine("  @ID,@FixingDateTime,@Fixing_Current,@UserID,getdate(),@IH_OptionCut)");
                        }
                        else
                        {
                            // A row already exists for that day. Only the value, user and update
                            // time change; the fixing date and option cut in history stay as they
                            // were.
                            SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Index_History WITH(ROWLOCK) ");
                            SQL.AppendLine("SET IH_Fixing_Value = @Fixing_Current, ");
                            SQL.AppendLine("IH_Updated_By = @UserID, ");
                            SQL.AppendLine("IH_Updated_At = getdate() ");
                            SQL.AppendLine("WHERE IH_ID = " + IndexHistoryID);
                        }

                        oParam[0] = oConn.GetINParameter("@Code", oIndexMasterSaveContracts[q].Code, DbType.String);
                        oParam[1] = oConn.GetINParameter("@Fixing_Source", oIndexMasterSaveContracts[q].Fixing_Source, DbType.String);
                        oParam[2] = oConn.GetINParameter("@Fixing_Lookup", oIndexMasterSaveContracts[q].Fixing_Lookup, DbType.String);
                        oParam[3] = oConn.GetINParameter("@FixingDateTime", oIndexMasterSaveContracts[q].FixingDateTime.ToString(), DbType.String);
                        oParam[4] = oConn.GetINParameter("@Fixing_Default", oIndexMasterSaveContracts[q].Fixing_Default, DbType.String);
                        oParam[5] = oConn.GetINParameter("@Fixing_Current", oIndexMasterSaveContracts[q].Fixing_Current, DbType.String);
                        oParam[6] = oConn.GetINParameter("@UserID", oIndexMasterSaveContracts[q].UserID, DbType.String);
                        oParam[7] = oConn.GetINParameter("@Fixing_Underlying", oIndexMasterSaveContracts[q].Fixing_Underlying, DbType.String);
                        oParam[8] = oConn.GetINParameter("@CO_YN", oIndexMasterSaveContracts[q].CO_YN, DbType.String);
                        oParam[9] = oConn.GetINParameter("@EQ_YN", oIndexMasterSaveContracts[q].EQ_YN, DbType.String);
                        oParam[10] = oConn.GetINParameter("@FX_YN", oIndexMasterSaveContracts[q].FX_YN, DbType.String);
                        oParam[11] = oConn.GetINParameter("@IR_YN", oIndexMasterSaveContracts[q].IR_YN, DbType.String);
                        oParam[12] = oConn.GetINParameter("@IH_OptionCut", oIndexMasterSaveContracts[q].IH_OptionCut, DbType.String);
                        oParam[13] = oConn.GetINParameter("@ID", IndexID.ToString(), DbType.String);
                    }
                    else
                    {
                        // Also replaces the SQL builder, so it is called before the insert text
                        // starts. The result is bound as @ID and links the first history row to
                        // this index.
                        IndexID = DB_Get_Max_Index_ID();
                        SQL.AppendLine(" INSERT INTO ");
                        SQL.AppendLine("  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_Master( ");
                        // When IM_ID is not an identity column, the statement supplies IM_ID
                        // explicitly using GetNextValue. When it is an identity column, the
                        // database generates it. In both cases the history row still uses the @ID
                        // computed above.
                        if (!oConn.IsIdentitySet("Index_Master", "IM_ID"))
                        {
                            SQL.AppendLine("IM_ID, ");
                        }
                        SQL.AppendLine(" IM_Index_Code, ");

                        SQL.Append("  IM_Fixing_Source,");

                        // The column list and the value list apply the same test on Fixing_Lookup,
                        // so they stay aligned. An empty lookup leaves the column out on both
                        // sides.
                        if (oIndexMasterSaveContracts[q].Fixing_Lookup != "")
                        {
                            SQL.Append("IM_Fixing_Lookup,");
                        }

                        SQL.AppendLine("IM_Fixing_Date_Time,IM_Default_Fixing,IM_Fixing_Current,IM_Fixing_Done_At,IM_Fixing_By,");
                        SQL.AppendLine("  IM_Underlying_Ref_CSV,Applicable_To_CO_YN,Applicable_To_EQ_YN,Applicable_To_FX_YN,Applicable_To_IR_YN,IH_Option_Cut) Values ( ");

                        if (!oConn.IsIdentitySet("Index_Master", "IM_ID"))
                        {
                            SQL.AppendLine("  ").Append(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_Master", "IM_ID")).Append(",");
                        }

                        SQL.Append("  @Code,@Fixing_Source,");

                        if (oIndexMasterSaveContracts[q].Fixing_Lookup != "")
                        {
                            SQL.Append("@Fixing_Lookup,");
                        }

                        SQL.AppendLine("@FixingDateTime,@Fixing_Default");

                        // A current fixing of "0" is stored as an empty string in the master row.
                        // The grid query then reads it back as 0.00, while the history insert
                        // below still records @Fixing_Current.
                        if (oIndexMasterSaveContracts[q].Fixing_Current != "0")
                        {
                            SQL.AppendLine(" , @Fixing_Current");
                        }
                        else
                        {
                            SQL.AppendLine(",''");
                        }

                        // The order matches the remaining columns: getdate() fills
                        // IM_Fixing_Done_At, @UserID fills IM_Fixing_By and @Fixing_Underlying
                        // fills IM_Underlying_Ref_CSV.
                        SQL.AppendLine(",getdate(),@UserID,@Fixing_Underlying,@CO_YN,@EQ_YN,@FX_YN,@IR_YN,@IH_OptionCut)");
                        SQL.AppendLine(" ");

                        // Every new index gets a first history row for its fixing date in the same
                        // batch as the master insert.
                        SQL.AppendLine(" INSERT INTO ");
                        SQL.AppendLine("  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_History( ");
                        SQL.AppendLine(" IH_ID,IH_IM_ID, ");
                        SQL.AppendLine("  IH_Fixing_Date,IH_Fixing_Value,");
                        SQL.AppendLine("  IH_Updated_By,IH_Updated_At,IH_Option_Cut) Values ( ");
                        SQL.AppendLine("  ").Append(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Index_History", "IH_ID")).Append(",");
                        SQL.AppendLine("  @ID,@FixingDateTime,@Fixing_Current,@UserID,getdate(),@IH_OptionCut)");

                        oParam[0] = oConn.GetINParameter("@Code", oIndexMasterSaveContracts[q].Code, DbType.String);
                        oParam[1] = oConn.GetINParameter("@Fixing_Source", oIndexMasterSaveContracts[q].Fixing_Source, DbType.String);
                        oParam[2] = oConn.GetINParameter("@Fixing_Lookup", oIndexMasterSaveContracts[q].Fixing_Lookup, DbType.String);
                        oParam[3] = oConn.GetINParameter("@FixingDateTime", oIndexMasterSaveContracts[q].FixingDateTime.ToString(), DbType.String);
                        oParam[4] = oConn.GetINParameter("@Fixing_Default", oIndexMasterSaveContracts[q].Fixing_Default, DbType.String);
                        oParam[5] = oConn.GetINParameter("@Fixing_Current", oIndexMasterSaveContracts[q].Fixing_Current, DbType.String);
                        oParam[6] = oConn.GetINParameter("@UserID", oIndexMasterSaveContracts[q].UserID, DbType.String);
                        oParam[7] = oConn.GetINParameter("@Fixing_Underlying", oIndexMasterSaveContracts[q].Fixing_Underlying, DbType.String);
                        oParam[8] = oConn.GetINParameter("@CO_YN", oIndexMasterSaveContracts[q].CO_YN, DbType.String);
                        oParam[9] = oConn.GetINParameter("@EQ_YN", oIndexMasterSaveContracts[q].EQ_YN, DbType.String);
                        oParam[10] = oConn.GetINParameter("@FX_YN", oIndexMasterSaveContracts[q].FX_YN, DbType.String);
                        oParam[11] = oConn.GetINParameter("@IR_YN", oIndexMasterSaveContracts[q].IR_YN, DbType.String);
                        oParam[12] = oConn.GetINParameter("@IH_OptionCut", oIndexMasterSaveContracts[q].IH_OptionCut, DbType.String);
                        oParam[13] = oConn.GetINParameter("@ID", IndexID.ToString(), DbType.String);
                    }

                    // The master statement and the history statement run as one batch. The
                    // transaction is committed only when the accessor reports success.
                    if (oConn.ExecuteSQL(SQL.ToString(), oParam) == true)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        oRes = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                return oRes;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the fixings of one index whose dates lie between from_date and to_date. BETWEEN
        /// includes both ends, and the rows are sorted oldest first.
        /// </summary>
        public DataTable DB_Get_IndexHistory_GridData(string strTag, string from_date, string to_date)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] oParam = new IDbDataParameter[3];

                SQL.AppendLine(" SELECT IH_Fixing_Date,IH_Fixing_Value , IH_Updated_At, IH_Updated_By,IH_ID ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_History WITH(NOLOCK)");
                // The date strings are bound as strings and converted by the server when compared
                // with IH_Fixing_Date.
                SQL.AppendLine(" Where IH_IM_ID =@strTag and ih_fixing_date between (@strfrom_date) and (@strto_date)");
                SQL.AppendLine(" order by IH_Fixing_Date asc ");
                oParam[0] = oConn.GetINParameter("@strTag", strTag, DbType.String);
                oParam[1] = oConn.GetINParameter("@strfrom_date", from_date, DbType.String);
                oParam[2] = oConn.GetINParameter("@strto_date", to_date, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Deletes a single history row by its IH_ID in its own transaction, leaving the master row
        /// untouched.
        /// </summary>
        public bool DB_Delete_IndexHistory_Details(int strIH_ID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] oParam = new IDbDataParameter[1];
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(" DELETE ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_History ");
                SQL.AppendLine(" Where IH_ID IN(@strIH_ID)");
                oParam[0] = oConn.GetINParameter("@strIH_ID", strIH_ID.ToString(), DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), oParam) == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Bulk import: the contracts become a DataTable and are passed as a table-valued parameter
        /// to Usp_IndexMasterImport, together with the entity ID and the common database name.
        /// Table-valued parameters are matched by column position, so the DataTable's layout must
        /// line up with the database table type.
        /// </summary>
        public bool DB_Save_IndexHistory_Data(IndexHistorySaveContracts[]oIndexHistorySaveContracts, string EntityID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam = new IDbDataParameter[3];

                DataTable oTBL = new DataTable();
                oTBL = oIndexHistorySaveContracts.ToDataTable<IndexHistorySaveContracts>();
                oParam[0] = oConn.GetINParameter("@EntityId",EntityID, DbType.String);                
                // This parameter is built directly as a SqlParameter so that it can carry the
                // DataTable as its value.
                oParam[1] = new SqlParameter("@UDT_IndexMaster", oTBL);
                oParam[2] = oConn.GetINParameter("@PelroRio_Common", PELRORIO_DBN.Instance().CommonDBName, DbType.String);

                if (oConn.ExecuteStoredProc("Usp_IndexMasterImport", oParam) == true)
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
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns chart points for one index within the date range. The raw date column 'Date' is
        /// there for ordering, and IH_Fixing_Date is a display string built with style 6 ("dd mon
        /// yy") with its spaces replaced by hyphens, giving "dd-mon-yy".
        /// </summary>
        public DataTable DB_Get_Data_For_Chart(string IH_IM_ID, string from_date, string to_date)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam = new IDbDataParameter[3];

                SQL.AppendLine(" SELECT IH_Fixing_Date as 'Date',replace(convert(varchar(20),IH_Fixing_Date,6),' ','-') as IH_Fixing_Date,IH_Fixing_Value ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Index_History WITH(NOLOCK)");
                SQL.AppendLine(" Where IH_IM_ID =@strTag and ih_fixing_date between (@strfrom_date) and (@strto_date)");
                SQL.AppendLine(" ORDER BY 'Date' asc ");
                oParam[0] = oConn.GetINParameter("@strTag", IH_IM_ID, DbType.String);
                oParam[1] = oConn.GetINParameter("@strfrom_date", from_date, DbType.String);
                oParam[2] = oConn.GetINParameter("@strto_date", to_date, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Copies the latest history fixing into the master row. The TOP 1 query ordered by fixing
        /// date descending loads the newest value and date into variables, and the UPDATE then
        /// writes them back. If the index has no history rows, the variables stay NULL and NULL is
        /// written to both fields.
        /// </summary>
        public bool DB_Update_IndexMaster_Value(string IM_ID, string User_ID)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParam = new IDbDataParameter[2];

                // The date is held as NVARCHAR, so it passes into IM_FIXING_DATE_TIME as text.
                SQL.AppendLine("DECLARE @FIXING_VALUE FLOAT, @FIXING_DATE NVARCHAR(100) ");
                SQL.AppendLine("SELECT TOP 1 @FIXING_VALUE = IH_FIXING_VALUE, @FIXING_DATE = IH_FIXING_DATE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..INDEX_HISTORY ");
                SQL.AppendLine("WHERE IH_IM_ID = @strTag ORDER BY IH_FIXING_DATE DESC ");

                SQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..INDEX_MASTER ");
                SQL.AppendLine("SET IM_FIXING_CURRENT = @FIXING_VALUE, ");
                SQL.AppendLine("IM_FIXING_DATE_TIME = @FIXING_DATE, ");
                SQL.AppendLine("IM_Fixing_By = @UserID, ");
                SQL.AppendLine("IM_Fixing_Done_At = GetDate() ");
                // @strTag is used both to pick the history rows and to pick the master row, so it
                // must be an IM_ID.
                SQL.AppendLine("WHERE IM_ID = @strTag");
                
                oParam[0] = oConn.GetINParameter("@strTag", IM_ID, DbType.String);
                // A null user ID is stored as an empty string.
                oParam[1] = oConn.GetINParameter("@UserID", User_ID ?? "", DbType.String);

                // No explicit transaction is used here; both statements run in the single
                // ExecuteSQL call.
                if (oConn.ExecuteSQL(SQL.ToString(), oParam) == true)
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
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


    }
}
