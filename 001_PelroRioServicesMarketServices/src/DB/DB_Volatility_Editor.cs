/*
 * Reads and writes FX volatility smile rows and equity volatility surface rows through a database
 * accessor held in oConn, which is created on first use, with SQL built as text and values passed
 * as named parameters. Smile edits enter through InsertVolsWithSmile, which opens a transaction
 * and hands the grid to DB_Insert_Voleditor or DB_Update_Voleditor; both call
 * RatesVolatilitySmile_log_AuditSQL to copy the affected row into the log table, and their result
 * decides commit or rollback. The audit reads the live row, so it runs before an update or delete
 * to capture old values and after an insert or update to capture new ones. The equity surface
 * methods load filters, query, bulk save through a table-valued parameter and delete, and each
 * drops oConn in its finally block. All methods share the parameters field and replace it, so a
 * list that must survive a nested call is kept local.
 */
namespace PelroRio.Services.MarketServices.DB
{
    using PelroRio.NDLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.SVCLib.Core.Timezone;
    using Microsoft.VisualBasic;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using Core = PelroRio.NDLib.Core;
    using SqlClient = System.Data.SqlClient;

    /// <summary>
    /// Holds no state besides the accessor and a parameter list, so one instance can serve a
    /// sequence of calls, with the accessor rebuilt whenever a method has dropped it.
    /// </summary>
    [Serializable]
    internal class DB_Volatility_Editor
    {
        /// <summary>
        /// Accessor shared by every method; each creates it when it is null, and the database name
        /// given to the factory varies by method while every statement names its database
        /// explicitly through PELRORIO_DBN. InsertVolsWithSmile keeps it set while it calls the
        /// insert and update routines, so their statements and audit rows run inside its
        /// transaction.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Parameter list reused across calls; most methods assign a new list before adding to it,
        /// and RatesVolatilitySmile_log_AuditSQL replaces it twice, so code that needs its own
        /// parameters across an audit call keeps them in a local list instead.
        /// </summary>
        private List<IDbDataParameter> parameters;

        //For getting the Volatility Smile
        public DataTable GetVolsWithSmile(string pair, string strccy1, string strccy2, string StrVolUseBidAskPremiumSpread, string AppMode, string strg_ID_2)
        {
            // Returns the smile rows joined to their active STANDARD cross definition, with the
            // 10- and 25-delta put and call columns and ATM renamed for display. Of the arguments,
            // only pair affects the query.
            try
            {
                DataTable dt = new DataTable("VolwithSmile");
                string StrSQL;
                // A new list is assigned because the shared field may still hold another method's
                // parameters.
                parameters = new List<IDbDataParameter>();

                if (this.oConn == null) 
                {
                    
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                
                // Puts10d is converted to float, while the other delta columns are returned as
                // stored.
                StrSQL = "Select RSV.Pair, RSV.SoftMaturity [Fixing_Code], RSV.Maturity [Fixing_days]\r\n";
                StrSQL += ", convert(float, RSV.s10dP) [Puts10d], RSV.s25dP [Puts25d], RSV.ATM, s25dC [Calls25d], RSV.s10dC [Calls10d]\r\n";
                StrSQL += ",(convert(datetime, RSV.LastVolUpdated_At)) as LastUpdatedAt, LastVolUpdated_BY";
                // Database names come from PELRORIO_DBN, so the query spans the rates and
                // definition databases whichever database the accessor was opened on.
                StrSQL = StrSQL +  " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile RSV With(NOLOCK)";
                StrSQL = StrSQL +  " , " + PELRORIO_DBN.Instance().DefinitionDBName + "..Crossdef CD With(NOLOCK)  WHERE ";
                
                // A pair of ALL, in any case and with surrounding spaces, skips the pair filter;
                // the trailing AND lets the join condition below follow in both cases.
                if (Strings.UCase(Strings.Trim(pair)) != "ALL")
                {
                    StrSQL = StrSQL +  " RSV.Pair= @pair and ";
                    parameters.Add(oConn.GetINParameter("@pair", pair, DbType.String));
                }

                StrSQL += " RSV.pair=CD.CODE AND UPPER(CD.AssetOrder)= 'STANDARD' ";
                StrSQL += " AND CD.ActivationFlag = 1";
                // Rows with an empty SoftMaturity are left out.
                StrSQL +=  " AND SoftMaturity <> ''";
                // The last sort key drops the final character of SoftMaturity, so within a
                // maturity a code such as 12M sorts on the text 12.
                StrSQL += " ORDER by Pair,Maturity, left(softmaturity,len(softmaturity)-1)";

                 // With pair ALL the parameter array is empty.
                 dt = oConn.GetDataTable(StrSQL, parameters.ToArray());
                Int32 Tot_records = dt.Rows.Count;
                return dt;
            }
            catch (Exception ex)
            {
                // The original exception is kept as InnerException, and the method name is put in
                // front of its message.
                throw new Exception("Error occurred at GetVolsWithSmile :" + ex.Message, ex);
            }
        }

        //Function for deleting the inputted Volatality
        public bool DB_Delete_Voleditor(string strpair, string I_SoftMaturity, int RSVID)
        {
            // Writes a D audit row for RSVID first and deletes only if that succeeded; the audit
            // copies the live row, so the delete must follow it. The audit is keyed by pair and
            // RSVID while the delete matches pair and soft maturity. User and host are passed as
            // empty strings, so the audit row records blank values for them.
            bool Result = false;
            DataTable dtUsers = new DataTable("ds");
            try
            {
                string Sql = "";

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                if (RatesVolatilitySmile_log_AuditSQL(strpair, I_SoftMaturity, "D", RSVID, "", ""))
                {
                    // A fresh list is needed here because the audit call has just filled the
                    // shared field with its own parameters.
                    parameters = new List<IDbDataParameter>();
                    Sql = Sql + " DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile where pair=@strpair and softmaturity=@I_SoftMaturity";
                    parameters.Add(oConn.GetINParameter("@strpair", strpair, DbType.String));
                    parameters.Add(oConn.GetINParameter("@I_SoftMaturity", I_SoftMaturity, DbType.String));
                    if (oConn.ExecuteSQL(Sql, parameters.ToArray()))
                    {
                        Result = true;
                    }
                }
                else
                {
                    Result = false;
                }
                if (Result)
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
                throw new Exception("Error occurred at DB_Delete_Voleditor :" + ex.Message, ex);
            }
        }

        //Function for Auditing the Rates Volatality Smile
        public bool RatesVolatilitySmile_log_AuditSQL(string Pair, string softmaturity, string insertUpdateFlag, int RSV_ID, string strUserID, string strCurrentHostIPAddress)
        {
            // Copies the current RatesVolatilitySmile row with the given pair and ID into
            // RatesVolatilitySmile_log, tagged with an action type, an old/new flag, the user, the
            // host, the server time and a sequence number. Because it reads the live row, callers
            // run it before a change to log old values and after a change to log new ones. Returns
            // the accessor's result for the insert; errors are rethrown wrapped.
            string SQLSELECT = null;
            parameters = new List<IDbDataParameter>();
            int logid = 0;
            try
            {
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                string MaxseqId = null;
                string sequenceId = null;
                string Old_New_Flag = null;

                DataTable dtMaxseqId = new DataTable();

                MaxseqId = "";

                //getting max sequence Id
                MaxseqId = " SELECT max(RVS_Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile_log WITH (NOLOCK) WHERE RVS_Pair =@Pair and RVS_RSR_ID =@RSV_ID";
                // Takes the highest sequence number logged for this pair and row ID; an aggregate
                // query returns one row even when nothing is logged yet, with a null value in that
                // case.
                parameters.Add(oConn.GetINParameter("@Pair", Pair, DbType.String));
                parameters.Add(oConn.GetINParameter("@RSV_ID", RSV_ID.ToString(), DbType.String));
                dtMaxseqId = oConn.GetDataTable(MaxseqId, parameters.ToArray());

                sequenceId = "";

                // A null or zero maximum gives 1, otherwise the maximum plus 1, so a maximum of 4
                // gives 5.
                if (dtMaxseqId.Rows.Count > 0)
                {
                    if (Information.IsDBNull(dtMaxseqId.Rows[0]["Cnt"]))
                    {
                        sequenceId = "1";
                    }
                    else if (System.Convert.ToInt64(dtMaxseqId.Rows[0]["Cnt"]) == 0)
                    {
                        sequenceId = "1";
                    }
                    else
                    {
                        sequenceId = (System.Convert.ToInt64(dtMaxseqId.Rows[0]["Cnt"]) + 1).ToString();
                    }
                }

                Old_New_Flag = "";

                if (Strings.Trim(insertUpdateFlag) == "I")
                {
                    insertUpdateFlag = "I";
                    Old_New_Flag = "N";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UO")
                {
                    insertUpdateFlag = "U";
                    Old_New_Flag = "O";
                }
                else if (Strings.Trim(insertUpdateFlag) == "UN")
                {
                    insertUpdateFlag = "U";
                    Old_New_Flag = "N";
                    // UN reuses the number the preceding UO call wrote: if the maximum was 4, UO
                    // logs 5, then UN reads 5, computes 6 and stores 5, so both halves of one
                    // update share sequence 5. This depends on UO having run first for the same
                    // row.
                    sequenceId = (System.Convert.ToInt32(sequenceId) - 1).ToString();
                }
                else if (Strings.Trim(insertUpdateFlag) == "D")
                {
                    insertUpdateFlag = "D";
                    Old_New_Flag = "O";
                }

                // Whether RVS_AuditId is an identity column decides whether the insert lists that
                // column and supplies its value.
                bool Identity = this.oConn.IsIdentitySet(PELRORIO_DBN.Instance().RatesDBName, "RatesVolatilitySmile_log", "RVS_AuditId");

                SQLSELECT = "";
                // The list used by the lookup is replaced, so the insert receives only its own
                // four parameters.
                parameters = new List<IDbDataParameter>();
                SQLSELECT = " INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile_log(";

                if (!Identity)
                {
                    SQLSELECT = SQLSELECT + "RVS_AuditId, ";
                }

                SQLSELECT = SQLSELECT + " RVS_RSR_ID, RVS_Pair, RVS_Maturity, RVS_SoftMaturity, RVS_s10dC, RVS_s25dC, ";
                SQLSELECT = SQLSELECT + " RVS_ATM, RVS_s25dP, RVS_s10dP, RVS_LastVolUpdated_At,RVS_ATM_BID,RVS_ATM_ASK,";
                SQLSELECT = SQLSELECT + " RVS_s10DC_Bid,RVS_s25DC_Bid,RVS_s10DP_Bid,RVS_s25DP_Bid";
                SQLSELECT = SQLSELECT + ",RVS_s10DC_Ask,RVS_s25DC_Ask,RVS_s10DP_Ask,RVS_s25DP_Ask,";
                SQLSELECT = SQLSELECT + " RVS_IUDType, RVS_Old_New_Flag, ";
                SQLSELECT = SQLSELECT + " RVS_Audit_Action_By, RVS_Audit_Action_At, RVS_Sequence_Id, RVS_Audit_Ip";
                SQLSELECT = SQLSELECT + " )";
                SQLSELECT = SQLSELECT + " SELECT ";

                if (!Identity)
                {
                    // When the column is not an identity, the next audit ID comes from
                    // DB_Com_Methods.GetNextValue and is written into the SQL as a quoted literal.
                    logid = DB_Com_Methods.GetNextValue(this.oConn, "RatesVolatilitySmile_log", "RVS_AuditId");
                    SQLSELECT = SQLSELECT + "'" + logid.ToString() + "',";
                }

                // The columns of this SELECT must stay in the same order as the insert list above,
                // including the optional audit ID at the front.
                SQLSELECT = SQLSELECT + "[ID], Pair, Maturity, SoftMaturity, s10dC, s25dC, ATM,s25dP,s10dP,LastVolUpdated_At,ATM_BID,ATM_ASK,";
                SQLSELECT = SQLSELECT + " s10DC_Bid,s25DC_Bid,s10DP_Bid,s25DP_Bid";

                // Flag and sequence values go straight into the SQL text; user and host are passed
                // as parameters, with null turned into an empty string.
                SQLSELECT = SQLSELECT + ", s10DC_Ask,s25DC_Ask,s10DP_Ask,s25DP_Ask,'" + insertUpdateFlag + "', '" + Old_New_Flag + "',";
                SQLSELECT = SQLSELECT + " @strUserID RVS_Audit_Action_By, getdate() RVS_Audit_Action_At, ";
                SQLSELECT = SQLSELECT + " '" + sequenceId + "', @strCurrentHostIPAddress RVS_Audit_Ip ";
                // If no live row matches pair and ID, the SELECT yields no rows and no log row is
                // written.
                SQLSELECT = SQLSELECT + " FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile with(nolock) ";
                SQLSELECT = SQLSELECT + " WHERE Pair =@Pair";
                SQLSELECT = SQLSELECT + " and ID=@RSV_ID";

                parameters.Add(oConn.GetINParameter("@Pair", Pair, DbType.String));
                parameters.Add(oConn.GetINParameter("@RSV_ID", RSV_ID.ToString(), DbType.String));
                parameters.Add(oConn.GetINParameter("@strUserID", strUserID ?? "", DbType.String));
                parameters.Add(oConn.GetINParameter("@strCurrentHostIPAddress", strCurrentHostIPAddress ?? "", DbType.String));

                if (this.oConn.ExecuteSQL(SQLSELECT, parameters.ToArray()))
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
                throw new Exception("Error occurred at RatesVolatilitySmile_log_AuditSQL :" + ex.Message, ex);
            }
        }

        //function for getting the distinct sources
        public DataTable DB_Get_Source()
        {
            // Lists the distinct Source_Name values of the smile table as a Code column, returning
            // null rather than an empty table when there are none, so callers must test for null.
            try
            {
                DataTable dtSource = new DataTable("ds");

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                string Sql = "";

                Sql = Sql + " Select Distinct(Source_Name) As Code from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WNLC() + "";

                dtSource = this.oConn.GetDataTable(Sql);

                if (dtSource.Rows.Count > 0)
                {
                    return dtSource;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_Source :" + ex.Message, ex);
            }
        }

        //Function for filling the Currency Combo with data
        public DataTable DB_FillCurrencyCombo(string strAssetType)
        {
            // Lists active STANDARD FX crosses as Value (the ID) and Code, sorted by Code through
            // order by 2; returns null when none match. The accessor is created on the definition
            // database if none exists yet.
            try
            {
                DataTable dtCurrencies = new DataTable("Datavalue");
                string strSQL = "";

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                strSQL = "Select Id As Value, Code AS Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK)";

                // 'RateSave' = 'RateSave' is always true, so the result depends only on the
                // conditions after it.
                strSQL += " Where 'RateSave' = 'RateSave' AND \r\n";
                strSQL += " AssetOrder = 'STANDARD' \r\n";
                strSQL += " AND TypeMarket = 'FX' \r\n";
                strSQL += " AND TypeAsset = 'FX' \r\n";
                strSQL += " AND activationflag = 1";
                strSQL += " order by 2";
                dtCurrencies = this.oConn.GetDataTable(strSQL);

                if (dtCurrencies.Rows.Count != 0)
                {
                    return dtCurrencies;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_FillCurrencyCombo :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Leaves oConn null; the first method that needs the accessor creates it.
        /// </summary>
        public DB_Volatility_Editor()
        {
        }

        /// <summary>
        /// Holds the instance most recently built by GetInstance.
        /// </summary>
        private static DB_Volatility_Editor _Instance = null;
        /// <summary>
        /// Builds a new instance on every call and stores it in _Instance, so callers never share
        /// oConn or parameters through this method; a constructor exception is rethrown.
        /// </summary>
        internal static DB_Volatility_Editor GetInstance()
        {
            try
            {
                _Instance = new DB_Volatility_Editor();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }

        //Function for inserting/Updating the Volatality Smile in Batch
        public bool InsertVolsWithSmile(string strpair, string Todate,
         ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread,
         DataContract.DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string StrGlobal_Server_Date,
         string AppMode, string strUserID, string strCurrentHostIPAddress, int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread)
        {

            // Saves a batch of smile edits inside one transaction. If I_Dt has added rows, the
            // whole grid goes to DB_Insert_Voleditor with strAddEdit set to ADD; otherwise
            // strAddEdit becomes Update and DB_Update_Voleditor handles the grid. When Result is
            // true it commits and returns true, otherwise it rolls back and returns false; an
            // exception rolls back and is rethrown wrapped, and oConn is dropped in every case.
            DataTable dsInput = new DataTable();
            bool Result = false;
            bool Checkifrecordexist = false;


            // This date conversion runs before the try block, so a StrGlobal_Server_Date that
            // cannot be parsed throws an unwrapped exception before any transaction starts.
            Core.Com.Core_Date.PelroRioDate(System.Convert.ToDateTime(StrGlobal_Server_Date));
            try
            {
                //FINIQDBAccess class
                if (this.oConn == null)
                {

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                }

                // DataTable.GetChanges returns null when there are no added rows, and that null
                // sends the batch down the update path.
                DataTable dtNewInsertRecords = I_Dt.GetChanges(DataRowState.Added);


                I_Dt.GetChanges(DataRowState.Modified);

                // The insert and update routines reuse this same oConn, so every statement and
                // audit row they issue belongs to this transaction.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (dtNewInsertRecords != null)
                {

                    strAddEdit = "ADD";

                    // Only a return of 1 counts as success; 2, meaning a soft maturity is already
                    // stored, or 0 leads to a rollback.
                    if (DB_Insert_Voleditor(strpair, Todate, ref strAddEdit, I_Dt,
                      StrVolUseBidAskPremiumSpread, I_datagrid, TimeStampBy, AppMode,
                      strUserID, strCurrentHostIPAddress, strEntityID, Global_Server_Date, strSaveDefaultValueInBidAskSpread) == 1)
                    {
                        Result = true;
                    }
                    else
                    {
                        Result = false;
                    }
                }
                else
                {
                    strAddEdit = "Update";
                    Result = false;

                    if (DB_Update_Voleditor(strpair, Todate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread, I_datagrid, TimeStampBy,
                      strUserID, strCurrentHostIPAddress, Global_Server_Date, strEntityID, AppMode, strSaveDefaultValueInBidAskSpread) == true)
                    {
                        Result = true;
                    }
                    else
                    {
                        Result = false;
                        if (Checkifrecordexist == false)
                        {
                            Result = true;
                        }
                        else
                        {
                            Result = false;
                        }
                    }

                }

                if (Result == true)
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
                oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at InsertVolsWithSmile :" + ex.Message, ex);
            }
            finally
            {
                // Dropping the accessor makes the next call on this instance build a new one
                // instead of reusing one whose transaction has ended.
                oConn = null;
            }

        }//...InsertVolsWithSmile

        //Function for Updating records
        public bool DB_Update_Voleditor(string strpair, string StrTodate,
          ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread,
          DataContract.DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string strUserID,
          string strCurrentHostIPAddress, string Global_Server_Date, int StrEntityID, string AppMode, string strSaveDefaultValueInBidAskSpread)
        {
            // Walks the grid and, for each row with a non-empty ID, updates the stored row when
            // pair and ID exist, or otherwise hands the grid to DB_Insert_Voleditor. An existing
            // row is updated between two audit calls: UO before the update logs the old values and
            // UN after it logs the new ones. A row with an empty soft maturity makes the method
            // return false at once, after any earlier rows have already been written. The return
            // is Result as last set in the loop; exceptions are rethrown wrapped.
            string tSQLStatement = null;
            string VarBusinessDate = "";
            DataTable dt1 = new DataTable();
            bool Result = false;
            bool Checkifrecordexist = false;

            try
            {
                Core.Com.Core_Date.PelroRioDate(System.Convert.ToDateTime(Global_Server_Date));

                if (this.oConn == null)
                {

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                }

                DataTable dtNewInsertRecords = I_Dt.GetChanges(DataRowState.Added);


                DataTable dtUpdatedUsers = I_Dt.GetChanges(DataRowState.Modified);


                // GetBusinessDate fills StrTodate and VarBusinessDate by reference; the time of
                // day in VarBusinessDate is then formatted and appended to StrTodate, so 14:30
                // becomes 02:30:00 PM after the date.
                PelroRioBusinessDate.GetBusinessDate(StrEntityID, ref StrTodate, ref VarBusinessDate);
                VarBusinessDate = StrTodate + " " + Strings.Format(Convert.ToDateTime(VarBusinessDate), "hh:mm:ss tt");


                int I = 0;

                for (I = 0; I < I_datagrid.Length; I++)
                {

                    // Rows with an empty ID are skipped entirely.
                    if (I_datagrid[I].ID != "")
                    {
                        if (string.IsNullOrEmpty(I_datagrid[I].SoftMaturity) | Information.IsDBNull(I_datagrid[I].SoftMaturity))
                        {
                            return false;
                        }

                        tSQLStatement = "";

                        parameters = new List<IDbDataParameter>();

                        tSQLStatement = "select Distinct softmaturity,pair from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WNLC() + " where pair=@strpair  and softmaturity=@SoftMaturity";

                        tSQLStatement = "select Distinct softmaturity,pair from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WNLC() + " where pair=@strpair  and ID=@ID";

                        parameters.Add(oConn.GetINParameter("@strpair", strpair, DbType.String));
                        parameters.Add(oConn.GetINParameter("@SoftMaturity", I_datagrid[I].SoftMaturity, DbType.String));
                        parameters.Add(oConn.GetINParameter("@ID", I_datagrid[I].ID, DbType.String));

                        // A row counts as existing when the smile table holds this pair with this
                        // ID.
                        if (this.oConn.GetDataTable(tSQLStatement, parameters.ToArray()).Rows.Count > 0)
                        {
                            Checkifrecordexist = true;
                        }
                        else
                        {
                            Checkifrecordexist = false;
                        }


                        if (Checkifrecordexist)
                        {
                            tSQLStatement = "";

                            // VOLALL and EQTVOL update RatesVolatilitySmile, while VOLSTG and
                            // EQTSTG update VolatilitySurface_Sales; the existence check above
                            // always reads RatesVolatilitySmile.
                            if (Strings.UCase(Strings.Trim(AppMode)) == "VOLALL" | Strings.UCase(Strings.Trim(AppMode)) == "EQTVOL")
                            {
                                tSQLStatement = "update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WRLC() + " set";
                            }
                            else if (Strings.UCase(Strings.Trim(AppMode)) == "VOLSTG" | Strings.UCase(Strings.Trim(AppMode)) == "EQTSTG")
                            {
                                tSQLStatement = "update " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales " + DB_Com_Methods.WRLC() + " set";
                            }
                            // A local list keeps these parameters intact while the audit calls
                            // below replace the shared parameters field.
                            List<IDbDataParameter> updateParameters = new List<IDbDataParameter>();
                            tSQLStatement = tSQLStatement + " Pair=@Pair,";
                            tSQLStatement = tSQLStatement + " SoftMaturity=@SoftMaturity, ";
                            updateParameters.Add(oConn.GetINParameter("@Pair", strpair ?? "", DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@SoftMaturity", I_datagrid[I].SoftMaturity, DbType.String));
                            string softMaturity;
                            softMaturity = I_datagrid[I].SoftMaturity;
                            Int32 ID = 0;
                            // ID must parse as an integer; it is written into the WHERE clause as
                            // text and also keys both audit calls.
                            ID = Convert.ToInt32(I_datagrid[I].ID);
                            tSQLStatement = tSQLStatement + " Maturity=@Maturity, ";
                            tSQLStatement = tSQLStatement + " s10dC=@s10dC, ";
                            tSQLStatement = tSQLStatement + " s25dC=@s25dC, ";
                            tSQLStatement = tSQLStatement + " ATM=@ATM, ";
                            tSQLStatement = tSQLStatement + " s25dP=@s25dP, ";
                            tSQLStatement = tSQLStatement + " s10dP=@s10dP, ";
                            updateParameters.Add(oConn.GetINParameter("@Maturity", Strings.Trim(Information.IsDBNull(I_datagrid[I].Maturity) ? "" : I_datagrid[I].Maturity), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s10dC", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10dC) ? "" : I_datagrid[I].s10dC), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s25dC", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25dC) ? "" : I_datagrid[I].s25dC), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@ATM", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM) ? "" : I_datagrid[I].ATM), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s25dP", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25dP) ? "" : I_datagrid[I].s25dP), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s10dP", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10dP) ? "" : I_datagrid[I].s10dP), DbType.String));
                            // BusinessDate stamps both timestamps with the business date and time
                            // built above; any other TimeStampBy writes the server date, formatted
                            // by Core_Date.PelroRioDate, as a literal.
                            if (TimeStampBy == ("BusinessDate"))
                            {
                                tSQLStatement = tSQLStatement + " LastVolUpdated_At = '" + Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(VarBusinessDate)) + " ',";
                                tSQLStatement = tSQLStatement + " Published_At = '" + Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(VarBusinessDate)) + "',";
                            }
                            else
                            {
                                tSQLStatement = tSQLStatement + " LastVolUpdated_At = '" + Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(Global_Server_Date)) + " ',";
                                tSQLStatement = tSQLStatement + " Published_At = '" + Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(Global_Server_Date)) + "',";
                            }
                            tSQLStatement = tSQLStatement + " Published_By = @Published_By,";
                            tSQLStatement = tSQLStatement + " ATM_BID=@ATM_BID, ";
                            tSQLStatement = tSQLStatement + " ATM_ASK=@ATM_ASK, ";
                            tSQLStatement = tSQLStatement + " s10DP_Bid=@s10DP_Bid,";
                            tSQLStatement = tSQLStatement + " s25DP_Bid=@s25DP_Bid,";
                            tSQLStatement = tSQLStatement + " s10DC_Bid=@s10DC_Bid,";
                            tSQLStatement = tSQLStatement + " s25DC_Bid=@s25DC_Bid,";
                            tSQLStatement = tSQLStatement + " s10DP_Ask=@s10DP_Ask,";
                            tSQLStatement = tSQLStatement + " s25DP_Ask=@s25DP_Ask,";
                            tSQLStatement = tSQLStatement + " s10DC_Ask=@s10DC_Ask,";
                            tSQLStatement = tSQLStatement + " s25DC_Ask=@s25DC_Ask,";
                            // Published_By, and Misc1 when it comes from the grid, are stored with
                            // a trailing space appended.
                            updateParameters.Add(oConn.GetINParameter("@Published_By", (strUserID ?? "") + " ", DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@ATM_BID", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM_BID) ? "" : I_datagrid[I].ATM_BID), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@ATM_ASK", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM_ASK) ? "" : I_datagrid[I].ATM_ASK), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s10DP_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DP_Bid) ? "" : I_datagrid[I].s10DP_Bid), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s25DP_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DP_Bid) ? "" : I_datagrid[I].s25DP_Bid), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s10DC_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DC_Bid) ? "" : I_datagrid[I].s10DC_Bid), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s25DC_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DC_Bid) ? "" : I_datagrid[I].s25DC_Bid), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s10DP_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DP_Ask) ? "" : I_datagrid[I].s10DP_Ask), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s25DP_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DP_Ask) ? "" : I_datagrid[I].s25DP_Ask), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s10DC_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DC_Ask) ? "" : I_datagrid[I].s10DC_Ask), DbType.String));
                            updateParameters.Add(oConn.GetINParameter("@s25DC_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DC_Ask) ? "" : I_datagrid[I].s25DC_Ask), DbType.String));

                            // When the default flag starts with Y, a blank or single-space Misc1
                            // is stored as FX; otherwise the trimmed grid value is stored.
                            if (Strings.Left(strSaveDefaultValueInBidAskSpread.ToUpper(), 1) == "Y")
                            {
                                if ((I_datagrid[I].Misc1 == " ") | (string.IsNullOrEmpty(I_datagrid[I].Misc1)))
                                {
                                    tSQLStatement = tSQLStatement + " Misc1= 'FX'";
                                }
                                else
                                {
                                    tSQLStatement = tSQLStatement + " Misc1= @Misc1";
                                    updateParameters.Add(oConn.GetINParameter("@Misc1", Strings.Trim(Information.IsDBNull(I_datagrid[I].Misc1) ? "FX" : I_datagrid[I].Misc1) + " ", DbType.String));
                                }
                            }
                            else
                            {
                                tSQLStatement = tSQLStatement + " Misc1= @Misc1";
                                updateParameters.Add(oConn.GetINParameter("@Misc1", Strings.Trim(Information.IsDBNull(I_datagrid[I].Misc1) ? "" : I_datagrid[I].Misc1) + " ", DbType.String));
                            }

                            // The premium spread columns are updated only when the flag's first
                            // letter is Y; DB_Insert_Voleditor tests instead for a trimmed value
                            // of YES or Y.
                            if (Strings.Left(StrVolUseBidAskPremiumSpread.ToUpper(), 1) == "Y")
                            {
                                tSQLStatement = tSQLStatement + " ,Premium_Spread_Pc_Bid= @Premium_Spread_Pc_Bid,";
                                tSQLStatement = tSQLStatement + " Premium_Spread_Pc_Ask =@Premium_Spread_Pc_Ask,";
                                tSQLStatement = tSQLStatement + " Premium_Spread_To_Use =@Premium_Spread_To_Use";
                                updateParameters.Add(oConn.GetINParameter("@Premium_Spread_Pc_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].Premium_Spread_Pc_Bid) ? "" : I_datagrid[I].Premium_Spread_Pc_Bid), DbType.String));
                                updateParameters.Add(oConn.GetINParameter("@Premium_Spread_Pc_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].Premium_Spread_Pc_Ask) ? "" : I_datagrid[I].Premium_Spread_Pc_Ask), DbType.String));
                                updateParameters.Add(oConn.GetINParameter("@Premium_Spread_To_Use", Strings.Trim(Information.IsDBNull(I_datagrid[I].Premium_Spread_To_Use) ? "" : I_datagrid[I].Premium_Spread_To_Use), DbType.String));
                            }
                            // Misc1 or the premium columns close the SET list, so each clause
                            // added above ends with a comma while those last ones do not.
                            tSQLStatement = tSQLStatement + " where Pair=@Pair and ID=" + ID.ToString() + " ";

                            // UO has to run before the update so the log holds the old values;
                            // when the update succeeds, the UN outcome replaces this result.
                            if (RatesVolatilitySmile_log_AuditSQL(strpair, softMaturity, "UO", ID, strUserID, strCurrentHostIPAddress))
                            {
                                Result = true;
                            }
                            else
                            {
                                Result = false;
                            }

                            if (this.oConn.ExecuteSQL(tSQLStatement, updateParameters.ToArray()))
                            {

                                // UN after a successful update logs the new values under the same
                                // sequence number as the UO row.
                                if (RatesVolatilitySmile_log_AuditSQL(strpair, softMaturity, "UN", ID, strUserID, strCurrentHostIPAddress) == true)
                                {
                                    Result = true;
                                }
                                else
                                {
                                    Result = false;
                                }
                            }
                            else
                            {
                                Result = false;
                            }

                        }
                        else
                        {
                            // A row whose ID is not stored goes to the insert routine together
                            // with the whole grid; only a return of 1 counts as success.
                            if (DB_Insert_Voleditor(strpair, StrTodate, ref strAddEdit, I_Dt, StrVolUseBidAskPremiumSpread,
                              I_datagrid, TimeStampBy, AppMode,
                              strUserID, strCurrentHostIPAddress, StrEntityID, Global_Server_Date, strSaveDefaultValueInBidAskSpread) == 1)
                            {
                                Result = true;
                            }
                            else
                            {

                                Result = false;
                            }
                        }

                    }
                }

                if (Result == true)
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
                throw new Exception("Error occurred at DB_Update_Voleditor :" + ex.Message, ex);
            }
        }

        //Function for inserting Records
        public int DB_Insert_Voleditor(string strpair, string Todate,
          ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread,
          DataContract.DCGetVolsWithSmile[] I_datagrid, string TimeStampBy,
          string AppMode, string strUserID, string strCurrentHostIPAddress, int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread)
        {
            int Retval = 0;
            DataTable dtCheck = null;
            int RSV_ID = 0;
            string SQLSELECT = null;
            parameters = new List<IDbDataParameter>();
            DataTable dtNewInsertRecords = new DataTable();
            bool Result = false;
            bool Checkifrecordexist = false;
            string StrTransactionTime = "";
            string BusinessDate = "";

            try
            {

                Core.Com.Core_Date.PelroRioDate(System.Convert.ToDateTime(Global_Server_Date));

                //FINIQDBAccess class
                if (this.oConn == null)
                {

                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                }

                //dtNewInsertRecords not used

                I_Dt.GetChanges(DataRowState.Added);


                I_Dt.GetChanges(DataRowState.Modified);


                // If the business-date lookup leaves both values empty, the server date-time is
                // used; otherwise the business date is joined with the transaction time in
                // hh:mm:ss tt form.
                PelroRioBusinessDate.GetBusinessDate(strEntityID, ref BusinessDate, ref StrTransactionTime);

                if (string.IsNullOrEmpty(BusinessDate) & string.IsNullOrEmpty(StrTransactionTime))
                {
                    StrTransactionTime = Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(Global_Server_Date));
                }
                else
                {
                    StrTransactionTime = BusinessDate + " " + Strings.Format(Convert.ToDateTime(StrTransactionTime), "hh:mm:ss tt");
                }


                int I = 0;

                for (I = 0; I < I_datagrid.Length; I++)
                {

                    if (I_datagrid[I].ID != "")
                    {


                        // An empty soft maturity stops the batch with 0, even when earlier rows
                        // have already been inserted.
                        if (string.IsNullOrEmpty(I_datagrid[I].SoftMaturity) | Information.IsDBNull(I_datagrid[I].SoftMaturity))
                        {
                            return Retval;
                        }
                        SQLSELECT = "";
                        SQLSELECT = SQLSELECT + " select Distinct softmaturity,pair from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WNLC() + " where pair=@strpair  and softmaturity=@SoftMaturity ";

                        // Each lookup takes a list of its own (SQL Server refuses a name declared twice).
                        parameters = new List<IDbDataParameter>();
                        parameters.Add(oConn.GetINParameter("@strpair", strpair, DbType.String));
                        parameters.Add(oConn.GetINParameter("@SoftMaturity", I_datagrid[I].SoftMaturity, DbType.String));

                        dtCheck = this.oConn.GetDataTable(SQLSELECT, parameters.ToArray());

                        // Unlike the update routine, existence here is judged by pair and soft
                        // maturity, not by ID.
                        if (dtCheck.Rows.Count > 0)
                        {
                            Checkifrecordexist = true;
                        }
                        else
                        {
                            Checkifrecordexist = false;
                        }


                        // Only new soft maturities are inserted; an existing one returns 2
                        // immediately and ends the loop.
                        if (!Checkifrecordexist)
                        {
                            SQLSELECT = "";

                            // The mode picks the target table the same way as in
                            // DB_Update_Voleditor.
                            if (Strings.UCase(Strings.Trim(AppMode)) == "VOLALL" | Strings.UCase(Strings.Trim(AppMode)) == "EQTVOL")
                            {
                                SQLSELECT = "insert into " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile";
                            }
                            else if (Strings.UCase(Strings.Trim(AppMode)) == "VOLSTG" | Strings.UCase(Strings.Trim(AppMode)) == "EQTSTG")
                            {
                                SQLSELECT = "insert into " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales";
                            }
                            // The premium spread columns are included only when the trimmed,
                            // upper-cased flag is YES or Y; the VALUES list below uses the same
                            // test, so both lists stay aligned.
                            if (Strings.Trim(Strings.UCase(StrVolUseBidAskPremiumSpread)) == "YES" | Strings.Trim(Strings.UCase(StrVolUseBidAskPremiumSpread)) == "Y")
                            {
                                SQLSELECT = SQLSELECT + " (Pair,SoftMaturity,Maturity,s10dC,s25dC,ATM,s25dP,s10dP,LastVolUpdated_At,Published_At,Published_By,Misc1,Premium_Spread_Pc_Bid,Premium_Spread_Pc_Ask,Premium_Spread_To_Use";

                            }
                            else
                            {

                                SQLSELECT = SQLSELECT + " (Pair,SoftMaturity,Maturity,s10dC,s25dC,ATM,s25dP,s10dP,LastVolUpdated_At,Published_At,Published_By,Misc1";
                            }
                            SQLSELECT = SQLSELECT + ",ATM_BID,ATM_ASK";
                            SQLSELECT = SQLSELECT + " ,s10DC_Bid,s25DC_Bid,s10DP_Bid,s25DP_Bid,s10DC_Ask,s25DC_Ask,s10DP_Ask,s25DP_Ask)";
                            List<IDbDataParameter> insertParameters = new List<IDbDataParameter>();
                            // The final quote opens the LastVolUpdated_At literal, which the
                            // timestamp branch below closes before it writes Published_At.
                            SQLSELECT = SQLSELECT + " values (@Pair,@SoftMaturity,@Maturity,@s10dC,@s25dC,@ATM,@s25dP,@s10dP,'";
                            insertParameters.Add(oConn.GetINParameter("@Pair", strpair ?? "", DbType.String));
                            insertParameters.Add(oConn.GetINParameter("@SoftMaturity", Strings.Trim(Information.IsDBNull(I_datagrid[I].SoftMaturity) ? "" : I_datagrid[I].SoftMaturity), DbType.String));

                            string softMaturity;
                            // softMaturity is the trimmed value passed through gFixSQLString and
                            // is used only for the audit call.
                            softMaturity = Core.Com.Core_String.gFixSQLString(Strings.Trim(Information.IsDBNull(I_datagrid[I].SoftMaturity) ? "" : I_datagrid[I].SoftMaturity));

                            insertParameters.Add(oConn.GetINParameter("@Maturity", Strings.Trim(Information.IsDBNull(I_datagrid[I].Maturity) ? "" : I_datagrid[I].Maturity), DbType.String));
                            insertParameters.Add(oConn.GetINParameter("@s10dC", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10dC) ? "" : I_datagrid[I].s10dC), DbType.String));
                            insertParameters.Add(oConn.GetINParameter("@s25dC", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25dC) ? "" : I_datagrid[I].s25dC), DbType.String));
                            insertParameters.Add(oConn.GetINParameter("@ATM", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM) ? "" : I_datagrid[I].ATM), DbType.String));
                            insertParameters.Add(oConn.GetINParameter("@s25dP", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25dP) ? "" : I_datagrid[I].s25dP), DbType.String));
                            insertParameters.Add(oConn.GetINParameter("@s10dP", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10dP) ? "" : I_datagrid[I].s10dP), DbType.String));
                            // BusinessDate stamps LastVolUpdated_At and Published_At with
                            // StrTransactionTime; any other value stamps both with the server
                            // date.
                            if (TimeStampBy == ("BusinessDate"))
                            {
                                SQLSELECT = SQLSELECT + Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(StrTransactionTime)) + "','" + Core.Com.Core_Date.PelroRioDateTime(Convert.ToDateTime(StrTransactionTime)) + "',";
                            }
                            else
                            {
                                SQLSELECT = SQLSELECT + Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(Global_Server_Date)) + " ','" + Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(Global_Server_Date)) + "',";
                            }
                            SQLSELECT = SQLSELECT + "@Published_By,@Misc1";
                            insertParameters.Add(oConn.GetINParameter("@Published_By", strUserID ?? "", DbType.String));

                            if (Strings.Left(strSaveDefaultValueInBidAskSpread.ToUpper(), 1) == "Y")
                            {
                                if ((string.IsNullOrEmpty(I_datagrid[I].Misc1)) | (I_datagrid[I].Misc1 == " "))
                                {
                                    insertParameters.Add(oConn.GetINParameter("@Misc1", "FX", DbType.String));
                                }
                                else
                                {
                                    insertParameters.Add(oConn.GetINParameter("@Misc1", I_datagrid[I].Misc1, DbType.String));
                                }
                            }
                            else
                            {
                                insertParameters.Add(oConn.GetINParameter("@Misc1", Strings.Trim(Information.IsDBNull(I_datagrid[I].Misc1) ? "" : I_datagrid[I].Misc1), DbType.String));
                            }

                            // VALUES must follow the column order built above: premium spreads if
                            // present, then ATM bid and ask, then the call and put bids, then the
                            // asks.
                            if (Strings.Trim(Strings.UCase(StrVolUseBidAskPremiumSpread)) == "YES" | Strings.Trim(Strings.UCase(StrVolUseBidAskPremiumSpread)) == "Y")
                            {
                                SQLSELECT = SQLSELECT + ",@Premium_Spread_Pc_Bid,@Premium_Spread_Pc_Ask,@Premium_Spread_To_Use";
                                SQLSELECT = SQLSELECT + ",@ATM_BID,@ATM_ASK,@s10DC_Bid,@s25DC_Bid,@s10DP_Bid,@s25DP_Bid,@s10DC_Ask,@s25DC_Ask,@s10DP_Ask,@s25DP_Ask)";
                                insertParameters.Add(oConn.GetINParameter("@Premium_Spread_Pc_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].Premium_Spread_Pc_Bid) ? "" : I_datagrid[I].Premium_Spread_Pc_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@Premium_Spread_Pc_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].Premium_Spread_Pc_Ask) ? "" : I_datagrid[I].Premium_Spread_Pc_Ask), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@Premium_Spread_To_Use", Strings.Trim(Information.IsDBNull(I_datagrid[I].Premium_Spread_To_Use) ? "" : I_datagrid[I].Premium_Spread_To_Use), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@ATM_BID", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM_BID) ? "0" : I_datagrid[I].ATM_BID), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@ATM_ASK", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM_ASK) ? "0" : I_datagrid[I].ATM_ASK), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DC_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DC_Bid) ? "" : I_datagrid[I].s10DC_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DC_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DC_Bid) ? "" : I_datagrid[I].s25DC_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DP_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DP_Bid) ? "" : I_datagrid[I].s10DP_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DP_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DP_Bid) ? "" : I_datagrid[I].s25DP_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DC_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DC_Ask) ? "" : I_datagrid[I].s10DC_Ask), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DC_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DC_Ask) ? "" : I_datagrid[I].s25DC_Ask), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DP_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DP_Ask) ? "" : I_datagrid[I].s10DP_Ask), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DP_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DP_Ask) ? "" : I_datagrid[I].s25DP_Ask), DbType.String));

                            }
                            else
                            {
                                SQLSELECT = SQLSELECT + ",@ATM_BID,@ATM_ASK,@s10DC_Bid,@s25DC_Bid,@s10DP_Bid,@s25DP_Bid,@s10DC_Ask,@s25DC_Ask,@s10DP_Ask,@s25DP_Ask";
                                SQLSELECT = SQLSELECT + ")";

                                insertParameters.Add(oConn.GetINParameter("@ATM_BID", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM_BID) ? "0" : I_datagrid[I].ATM_BID), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@ATM_ASK", Strings.Trim(Information.IsDBNull(I_datagrid[I].ATM_ASK) ? "0" : I_datagrid[I].ATM_ASK), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DC_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DC_Bid) ? "0" : I_datagrid[I].s10DC_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DC_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DC_Bid) ? "0" : I_datagrid[I].s25DC_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DP_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DP_Bid) ? "0" : I_datagrid[I].s10DP_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DP_Bid", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DP_Bid) ? "0" : I_datagrid[I].s25DP_Bid), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DC_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DC_Ask) ? "0" : I_datagrid[I].s10DC_Ask), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DC_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DC_Ask) ? "0" : I_datagrid[I].s25DC_Ask), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s10DP_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s10DP_Ask) ? "0" : I_datagrid[I].s10DP_Ask), DbType.String));
                                insertParameters.Add(oConn.GetINParameter("@s25DP_Ask", Strings.Trim(Information.IsDBNull(I_datagrid[I].s25DP_Ask) ? "0" : I_datagrid[I].s25DP_Ask), DbType.String));
                            }


                            if (this.oConn.ExecuteSQL(SQLSELECT, insertParameters.ToArray()) == true)
                            {
                                // The new row's ID is read back by pair and soft maturity so the
                                // audit can copy that row; the ID of the first returned row is
                                // used.
                                SQLSELECT = " select Distinct ID,softmaturity,pair from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WNLC() + " where pair=@strpair  and softmaturity=@SoftMaturity";

                                parameters = new List<IDbDataParameter>();
                                parameters.Add(oConn.GetINParameter("@strpair", strpair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@SoftMaturity", I_datagrid[I].SoftMaturity, DbType.String));

                                dtCheck = this.oConn.GetDataTable(SQLSELECT, parameters.ToArray());

                                if (dtCheck.Rows.Count > 0)
                                {
                                    RSV_ID = System.Convert.ToInt32(dtCheck.Rows[0][0]);
                                    //Sending strpair value as string instead of array
                                    if (RatesVolatilitySmile_log_AuditSQL(strpair, softMaturity, "I",
                                      RSV_ID, strUserID, strCurrentHostIPAddress) == true)
                                    {
                                        Result = true;
                                    }
                                    else
                                    {
                                        Result = false;
                                    }

                                }
                                else
                                {
                                    // If the new row cannot be read back, no audit is written and
                                    // Result keeps the value it already had.
                                    Checkifrecordexist = false;
                                }
                            }
                            else
                            {
                                Result = false;
                            }
                        }
                        else
                        {
                            return 2;
                        }
                    }
                }

                if (Result == true)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception exx)
            {
                // Every exception ends in 0, so the caller cannot tell it apart from an ordinary
                // failure.
                return 0;
            }
        }

        //Equity Volatility Surface: exchange filter
        internal DataTable DB_Get_Vol_Exchange_Filter()
        {
            // Lists exchange names from note_exchange as Code in ascending order; returns null
            // when there are none or when any exception occurs, and drops oConn afterwards.
            StringBuilder sSQLQuery = null;

            try
            {
                DataTable _DtEVSFilterexchange = new DataTable("Datavalue");

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sSQLQuery = new StringBuilder();
                sSQLQuery.Append("SELECT Exchange_name as Code ");
                sSQLQuery.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_exchange WITH (NOLOCK) Order By Exchange_name ASC");
                _DtEVSFilterexchange = this.oConn.GetDataTable(sSQLQuery.ToString());

                if (_DtEVSFilterexchange.Rows.Count != 0)
                {
                    return _DtEVSFilterexchange;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                this.oConn = null;
            }

        }

        /// <summary>
        /// Lists distinct AssetDef codes, filtered by SettlementMode unless strExchange is exactly
        /// All, compared case-sensitively. An empty result comes back as an empty table, any
        /// exception gives null, and oConn is dropped afterwards.
        /// </summary>
        internal DataTable DB_Get_Vol_Underlying_Filter(string strExchange)
        {
            StringBuilder sSQLQuery = null;
            parameters = new List<IDbDataParameter>();

            try
            {
                DataTable _DtEVSFilterunderlying = new DataTable("Datavalue");

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sSQLQuery = new StringBuilder();
                sSQLQuery.Append("SELECT distinct code ");
                sSQLQuery.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  WITH (NOLOCK) ");
                if (strExchange != "All")
                {
                    sSQLQuery.Append(" Where SettlementMode = @strExchange ");
                }
                // The parameter is added even in the All case, where the SQL does not refer to it.
                parameters.Add(oConn.GetINParameter("@strExchange", strExchange, DbType.String));
                _DtEVSFilterunderlying = this.oConn.GetDataTable(sSQLQuery.ToString(), parameters.ToArray());
                int ii = _DtEVSFilterunderlying.Rows.Count;
                return _DtEVSFilterunderlying;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                this.oConn = null;
            }

        }

        /// <summary>
        /// Reads equity volatility surface rows ordered by EVS_ID, limited through equity AssetDef
        /// rows (TypeMarket EQ). A specific code filters on that code alone, whether or not an
        /// exchange is given; code All with an exchange filters on that SettlementMode; both All
        /// return every row linked to any equity asset. Exceptions roll back and are rethrown
        /// wrapped, and oConn is dropped afterwards.
        /// </summary>
        internal DataTable DB_GetVolatility(string strCode, string strExchange)
        {
            StringBuilder sSQLQuery = null;
            parameters = new List<IDbDataParameter>();

            try
            {
                sSQLQuery = new StringBuilder();
                DataTable dtVolwith = new DataTable("VolwithSmile");

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                sSQLQuery = sSQLQuery.AppendLine("Select EVS_ID,EVS_AD_ID,EVS_Ticker,EVS_Soft_Maturity,EVS_Expiry_Days,EVS_Strike,EVS_Volatility_Ask,EVS_Volatility_Bid,EVS_Updated_At,EVS_Updated_By,EVS_Entity_ID,CreatedBy,CreatedAt");
                sSQLQuery = sSQLQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface With(NOLOCK)");
                // All is compared case-sensitively here, unlike the ALL test in GetVolsWithSmile.
                if (strExchange != "All")
                {
                    if (strCode != "All")
                    {
                        sSQLQuery = sSQLQuery.AppendLine("where");
                        // The = subquery needs at most one equity AssetDef ID for the code; if
                        // more than one matches, SQL Server raises an error.
                        sSQLQuery = sSQLQuery.AppendLine(" EVS_AD_ID = (Select ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD With(NOLOCK)  WHERE code=@strCode And TypeMarket = 'EQ'   )");

                        parameters.Add(oConn.GetINParameter("@strCode", strCode, DbType.String));
                    }
                    else
                    {
                        sSQLQuery = sSQLQuery.AppendLine("where");
                        sSQLQuery = sSQLQuery.AppendLine(" EVS_AD_ID IN (Select ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD With(NOLOCK)  WHERE    TypeMarket = 'EQ' And SettlementMode = @strExchange  )");

                        parameters.Add(oConn.GetINParameter("@strExchange", strExchange, DbType.String));

                    }
                }
                else
                {
                    if (strCode != "All")
                    {
                        sSQLQuery = sSQLQuery.AppendLine("where");
                        sSQLQuery = sSQLQuery.AppendLine(" EVS_AD_ID = (Select ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD With(NOLOCK)  WHERE code=@strCode And TypeMarket = 'EQ'   )");

                        parameters.Add(oConn.GetINParameter("@strCode", strCode, DbType.String));
                    }
                    else
                    {
                        sSQLQuery = sSQLQuery.AppendLine("where");
                        sSQLQuery = sSQLQuery.AppendLine(" EVS_AD_ID IN (Select ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD With(NOLOCK)  WHERE    TypeMarket = 'EQ' )");
                    }
                }
                sSQLQuery = sSQLQuery.AppendLine(" ORDER by EVS_ID ASC ");

                dtVolwith = oConn.GetDataTable(sSQLQuery.ToString(), parameters.ToArray());
                int ii = dtVolwith.Rows.Count;
                return dtVolwith;
            }
            catch (Exception ex)
            {
                this.oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_GetVolatility :" + ex.Message, ex);
            }

            finally
            {
                this.oConn = null;
            }

        }
        #region "Save Volatility"
        /// <summary>
        /// Upserts the supplied surface points in one batch through a table-valued parameter and
        /// returns the row count reported by ExecuteSQL. Points whose ticker, strike and soft
        /// maturity are already stored are updated; the rest get new consecutive EVS_IDs and are
        /// inserted with their AssetDef ID looked up by ticker. Exceptions roll back and are
        /// rethrown wrapped, and oConn is dropped afterwards.
        /// </summary>
        internal int DB_Save_Volatility(DataContract.DCGetVolatility[] I_Udt_Volatility)
        {
            int Result = 0;
            int Retval = 0;
            int lngrowsAffected = 0;
            StringBuilder SQLSELECT = null;
            IDbDataParameter Idbpara = null;

            try
            {
                SQLSELECT = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                DataTable dt = new DataTable("Volatility");
                int lngVol = I_Udt_Volatility.Length;
                DataTable dtNewInsertRecords = new DataTable();

                //Reset Max ID
                Result = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface", "EVS_ID");

                // NOCOUNT stays on for the temp-table steps, so only the INSERT and UPDATE after
                // it report row counts.
                SQLSELECT.AppendLine("SET NOCOUNT ON ;");
                SQLSELECT.AppendLine("SELECT DENSE_RANK() OVER (PARTITION BY EVS_Ticker, EVS_Strike,EVS_Soft_Maturity ORDER BY EVS_Soft_Maturity) [Rnk],  T.*, 'I' [IUFlag] INTO #TMPEVS FROM (SELECT DISTINCT * FROM @UDT_EVS) T;");

                // Rows that match a stored point on all three keys, or that rank above 1, are
                // switched to U.
                SQLSELECT.AppendLine(" UPDATE T ");
                SQLSELECT.AppendLine(" SET T.IUFlag = 'U'");
                SQLSELECT.AppendLine(" FROM #TMPEVS T INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface EVS WITH(NOLOCK)");
                SQLSELECT.AppendLine(" ON (EVS.EVS_Ticker = T.EVS_Ticker");
                SQLSELECT.AppendLine(" \tAND EVS.EVS_Strike = T.EVS_Strike");
                SQLSELECT.AppendLine(" \tAND EVS.EVS_Soft_Maturity = T.EVS_Soft_Maturity) OR T.Rnk > 1;");
                SQLSELECT.AppendLine("DECLARE @id BIGINT;");
                SQLSELECT.AppendLine("SET @id = " + (Result - 2) + ";");

                SQLSELECT.AppendLine(" UPDATE T ");
                // SET @id = column = @id + 1 increments the variable and writes it into each row
                // in a single pass; no ORDER BY fixes the order in which rows are visited.
                SQLSELECT.AppendLine(" SET  @id = T.EVS_ID = @id + 1");
                SQLSELECT.AppendLine(" FROM #TMPEVS T ");
                SQLSELECT.AppendLine(" WHERE T.IUFlag = 'I';");
                SQLSELECT.AppendLine("SET NOCOUNT OFF ;");

                SQLSELECT.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface(");
                SQLSELECT.AppendLine(" EVS_ID,");
                SQLSELECT.AppendLine(" EVS_AD_ID,");
                SQLSELECT.AppendLine(" EVS_Ticker,");
                SQLSELECT.AppendLine(" EVS_Soft_Maturity,");
                SQLSELECT.AppendLine(" EVS_Expiry_Days,");
                SQLSELECT.AppendLine(" EVS_Strike,");
                SQLSELECT.AppendLine(" EVS_Volatility_Ask,");
                SQLSELECT.AppendLine(" EVS_Volatility_Bid,");
                SQLSELECT.AppendLine(" EVS_Entity_ID,");
                SQLSELECT.AppendLine(" CreatedBy,");
                SQLSELECT.AppendLine(" CreatedAt");
                SQLSELECT.AppendLine("    )");
                SQLSELECT.AppendLine(" SELECT ");
                SQLSELECT.AppendLine(" EVS_ID + 1 ,");
                SQLSELECT.AppendLine(" CD.ID,");
                SQLSELECT.AppendLine(" EVS_Ticker,");
                SQLSELECT.AppendLine(" EVS_Soft_Maturity,");
                SQLSELECT.AppendLine(" EVS_Expiry_Days,");
                SQLSELECT.AppendLine(" EVS_Strike,");
                SQLSELECT.AppendLine(" EVS_Volatility_Ask,");
                SQLSELECT.AppendLine(" EVS_Volatility_Bid,");
                SQLSELECT.AppendLine(" EVS_Entity_ID,");
                SQLSELECT.AppendLine(" CreatedBy,");
                SQLSELECT.AppendLine("    getdate()");
                SQLSELECT.AppendLine("    FROM #TMPEVS T");
                // The inner join on the AssetDef code supplies EVS_AD_ID, so the EVS_AD_ID passed
                // in is not stored, and tickers with no matching code are not inserted.
                SQLSELECT.AppendLine("    INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD WITH(NOLOCK) ON T.EVS_Ticker=code");
                SQLSELECT.AppendLine("    WHERE T.IUFlag = 'I'");

                // The update writes the key columns back with their own values, sets both
                // volatilities and takes EVS_Updated_By from CreatedBy.
                SQLSELECT.AppendLine("    UPDATE EVS WITH(ROWLOCK)");
                SQLSELECT.AppendLine("    SET");
                SQLSELECT.AppendLine(" EVS_Ticker = T.EVS_Ticker");
                SQLSELECT.AppendLine(" ,EVS_Soft_Maturity = T.EVS_Soft_Maturity");
                SQLSELECT.AppendLine(" ,EVS_Strike = T.EVS_Strike");
                SQLSELECT.AppendLine(" ,EVS_Volatility_Ask = T.EVS_Volatility_Ask");
                SQLSELECT.AppendLine(" ,EVS_Volatility_Bid = T.EVS_Volatility_Bid");
                SQLSELECT.AppendLine(" ,EVS_Updated_By = T.CreatedBy");
                SQLSELECT.AppendLine(" ,EVS_Updated_At = getDate()  ");

                SQLSELECT.AppendLine("        FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface EVS INNER JOIN");
                SQLSELECT.AppendLine("        #TMPEVS T ");
                SQLSELECT.AppendLine("        ON T.IUFlag = 'U' AND EVS.EVS_Ticker = T.EVS_Ticker AND EVS.EVS_Strike = T.EVS_Strike AND EVS.EVS_Soft_Maturity = T.EVS_Soft_Maturity ");

                // The columns of dtvol and their order must match the table type
                // dbo.UDT_BulkUploadEquityVolatilitySurface named below, because SQL Server maps
                // table-valued parameter columns by position.
                DataTable dtvol = new DataTable();
                dtvol.Columns.Add("EVS_ID");
                dtvol.Columns.Add("EVS_AD_ID", typeof(long));
                dtvol.Columns.Add("EVS_Ticker");
                dtvol.Columns.Add("EVS_Soft_Maturity");
                dtvol.Columns.Add("EVS_Expiry_Days", typeof(long));
                dtvol.Columns.Add("EVS_Strike", typeof(float));
                dtvol.Columns.Add("EVS_Volatility_Ask", typeof(float));
                dtvol.Columns.Add("EVS_Volatility_Bid", typeof(float));
                dtvol.Columns.Add("EVS_Entity_ID");
                dtvol.Columns.Add("CreatedBy");
                foreach (DataContract.DCGetVolatility controls in I_Udt_Volatility)
                {
                    dtvol.Rows.Add(controls.EVS_ID,
                    controls.EVS_AD_ID,
                    controls.EVS_Ticker,
                    controls.EVS_Soft_Maturity,
                    controls.EVS_Expiry_Days,
                    controls.EVS_Strike,
                    controls.EVS_Volatility_Ask,
                    controls.EVS_Volatility_Bid,
                    controls.EVS_Entity_ID,
                    controls.CreatedBy
                    );
                }
                // AcceptChanges leaves every row Unchanged before the table is sent.
                dtvol.AcceptChanges();
                // SQL Server accepts dtvol as @UDT_EVS only when the parameter is typed Structured
                // and carries the table type name; the cast expects the accessor to return a
                // SqlParameter.
                Idbpara = ((SqlClient.SqlParameter)oConn.GetUdtParameter("@UDT_EVS", dtvol, ParameterDirection.Input));
                ((SqlClient.SqlParameter)Idbpara).SqlDbType = SqlDbType.Structured;
                ((SqlClient.SqlParameter)Idbpara).TypeName = "dbo.UDT_BulkUploadEquityVolatilitySurface";

                lngrowsAffected = 0;
                // lngrowsAffected is filled by reference and becomes the return value.
                oConn.ExecuteSQL(SQLSELECT.ToString(), new IDbDataParameter[] { Idbpara }, ref lngrowsAffected);
                Retval = Retval + lngrowsAffected;
                Result = Retval;


                return Result;
            }
            catch (Exception ex)
            {
                this.oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_Save_Volatility :" + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
            }
        }
        #endregion

        //Equity Volatility Surface delete: filtered (mass) or by selected IDs
        public bool DB_Delete_Volatility(string I_EVS_Id, string strUserID, string StrCurrentHostIPAddress, string strExchange, string strCode, string FlagChkYN)
        {
            // Deletes equity surface rows either by filter or by an ID list and returns the
            // accessor's result. With FlagChkYN exactly True, a code deletes that code's rows,
            // code All with an exchange deletes that exchange's equity rows, and exchange and code
            // both All add no WHERE clause, so every row in the table is deleted. Otherwise
            // I_EVS_Id and a comma are passed to ParmsToList, and the rows whose EVS_ID is among
            // its Value rows are deleted. Exceptions roll back and are rethrown wrapped, and oConn
            // is dropped afterwards.
            StringBuilder SQLSELECT = null;
            parameters = new List<IDbDataParameter>();
            try
            {
                SQLSELECT = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQLSELECT.Append("DELETE ");
                SQLSELECT.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Equity_Volatility_Surface ");

                //code modified for filter checkbox - start
                if (FlagChkYN == "True")
                {
                    if (strExchange != "All")
                    {
                        if (strCode != "All")
                        {
                            SQLSELECT.Append("where");
                            SQLSELECT.Append(" EVS_AD_ID = (Select ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD With(NOLOCK)  WHERE code=@strCode And TypeMarket = 'EQ'   )");

                            parameters.Add(oConn.GetINParameter("@strCode", strCode, DbType.String));
                        }
                        else
                        {
                            SQLSELECT.Append("where");
                            SQLSELECT.Append(" EVS_AD_ID IN (Select ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD With(NOLOCK)  WHERE    TypeMarket = 'EQ' And SettlementMode = @strExchange  )");

                            parameters.Add(oConn.GetINParameter("@strExchange", strExchange, DbType.String));

                        }
                    }
                    else
                    {
                        if (strCode != "All")
                        {
                            SQLSELECT.Append("where");
                            SQLSELECT.Append(" EVS_AD_ID = (Select ID  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Assetdef CD With(NOLOCK)  WHERE code=@strCode And TypeMarket = 'EQ'   )");

                            // Only this branch trims the code before it is passed.
                            parameters.Add(oConn.GetINParameter("@strCode", Strings.Trim(strCode), DbType.String));
                        }
                    }
                }
                //code modified for filter checkbox - closed
                else
                {
                    // The ID list travels as a single string parameter, so the number of IDs does
                    // not change the shape of the SQL.
                    SQLSELECT.Append("Where EVS_ID IN (").Append("SELECT Value FROM [dbo].[ParmsToList] (").Append("@I_EVS_Id").Append(",',')").AppendLine(")");
                    parameters.Add(oConn.GetINParameter("@I_EVS_Id", I_EVS_Id, DbType.String));
                }

                //Bool results
                return oConn.ExecuteSQL(SQLSELECT.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                this.oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_Delete_Volatility :" + ex.Message, ex);
            }
            finally
            {
                this.oConn = null;
            }
        }
    }
}
