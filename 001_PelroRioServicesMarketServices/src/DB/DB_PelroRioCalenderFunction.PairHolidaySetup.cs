/*
 * Maintains pair-holiday definitions in the Special_Dates_Trader table of the definition database,
 * records audit images of those rows in PairHolidayVolatility_Log, and serves the asset, cross and
 * configuration lists that go with them. Rows come in as DCHolidaySetup arrays and are turned into
 * a DataTable. Each row is then either updated by ID or inserted with the next ID; each successful
 * insert is followed by an audit call in "I" mode, which logs the newest row. The methods share
 * the class-level oConn accessor. Most create it when it is null, and the save and delete methods
 * set it back to null when they finish, so the next call opens a new one. Most failures come back
 * as false or null; the configuration and active-asset lookups throw instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.Services.MarketServices.DataContract;
using System.Text;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        #region _Add_Update_Delete_Fill_Get

        /// <summary>
        /// Copies one Special_Dates_Trader row into PairHolidayVolatility_Log as an audit image and
        /// returns true only if that INSERT runs. I_strIUDType is trimmed and upper-cased, then
        /// chooses both the source row and the flags written: "I" logs the row with the highest ID,
        /// while "UN", "UO" and "D" log the row whose ID equals the ID argument. Any other code
        /// leaves the SELECT text empty. Any exception is swallowed and gives false.
        /// </summary>
        public bool DB_Insert_Update_PairHolidayVolatility_AuditTrail(string strCurrentHostIPAddress, string strUserID, int EntityID, string ID, string I_strIUDType)
        {
            try
            {
                string Audit_ID = "";
                string SqlString = "";
                string strSQl1 = "";
                string Old_New_Flag = "";
                string SequenceID = "";
                Boolean blnIDSet;

                DataTable dt;
                string IUDType;
                string Trade_LoopID = "";
                // The audit reads and writes go through this accessor of their own, even though
                // the parameters are built with the shared oConn.
                IFINIQDBAccess oAuditConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The business date is loaded into Trade_LoopID and then reset to an empty string,
                // so @AuditActionAt is later bound to "".
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref Trade_LoopID);
                Trade_LoopID = "";
                IUDType = "";
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();

                // Insert mode logs the row with the highest ID, which is the row just added by the
                // insert path of DB_UpdateInsertHolSetup. An inserted row always starts its log
                // history at sequence 1 with the new-image flag N.
                if (I_strIUDType.ToString().ToUpper().Trim() == "I")
                {
                    SqlString = "";
                    // Ordering by ID descending with top 1 picks the most recent row. For example,
                    // with IDs 7, 12 and 40 present, row 40 is logged.
                    SqlString = SqlString + " select top 1 * from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader " + DB_Com_Methods.WNLC();
                    SqlString = SqlString + " order by ID desc  ";
                    SequenceID = "1";
                    Old_New_Flag = "N";
                    IUDType = "I";
                }
                else if (I_strIUDType.ToString().ToUpper().Trim() == "UN" || I_strIUDType.ToString().ToUpper().Trim() == "D" || I_strIUDType.ToString().ToUpper().Trim() == "UO")
                {
                    // Update and delete modes look up the exact row by ID. That ID is bound as a
                    // string parameter and is not placed into the SQL text.
                    SqlString = "";
                    SqlString = SqlString + " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader " + DB_Com_Methods.WNLC();
                    SqlString = SqlString + " WHERE ";
                    SqlString = SqlString + " ID =@ID";

                    lstParameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));
                    // The code sets the log flags: UO gives U/O for the image before an update, UN
                    // gives U/N for the image after it, and D gives D/O for the row as it stood
                    // before deletion.
                    if (I_strIUDType.ToString().ToUpper().Trim() == "UO")
                    {
                        IUDType = "U";
                        Old_New_Flag = "O";
                    }
                    else if (I_strIUDType.ToString().ToUpper().Trim() == "UN")
                    {
                        IUDType = "U";
                        Old_New_Flag = "N";
                    }
                    else if (I_strIUDType.ToString().ToUpper().Trim() == "D")
                    {
                        IUDType = "D";
                        Old_New_Flag = "O";
                    }
                    DataTable dt3 = new DataTable("Table");

                    strSQl1 = "";
                    // This reuses the class-level parameters list, starting it fresh so that
                    // parameters from an earlier call are not sent with this query.
                    parameters = new List<IDbDataParameter>();

                    // ISNULL turns "no log rows yet" into 0, so the query always returns exactly
                    // one row. Its Cnt is the highest sequence logged so far for this
                    // PairHolidayVolID.
                    strSQl1 = strSQl1 + " SELECT ISNULL(max(sequenceid),0) as 'Cnt' ";
                    strSQl1 = strSQl1 + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC();
                    strSQl1 = strSQl1 + " WHERE ";
                    strSQl1 = strSQl1 + " PairHolidayVolID =@ID";

                    parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));

                    // The next sequence number is worked out only for update and delete images.
                    // Insert images keep the "1" set earlier.
                    if (IUDType == "U" || IUDType == "D")
                    {
                        dt3 = oAuditConn.GetDataTable(strSQl1, parameters.ToArray());

                        if (dt3.Rows.Count != 0)
                        {
                            if (dt3.Rows[0]["Cnt"].ToString() != "")
                            {
                                // A maximum of 0 means this ID has no history yet, so the first
                                // audit entry gets sequence 1.
                                if (Convert.ToInt64(DB_Com_Methods.Get_Record_Value((DataRow)dt3.Rows[0], "cnt")) == 0)
                                {
                                    SequenceID = "1";
                                }
                                else
                                {
                                    // The next sequence is the stored maximum plus one. For
                                    // example, if the log already holds sequences 1, 2 and 3 for
                                    // this ID, Cnt is 3 and SequenceID becomes "4".
                                    SequenceID = (Convert.ToInt64(dt3.Rows[0]["cnt"] == null ? 0 : dt3.Rows[0]["cnt"]) + 1).ToString();
                                }
                            }
                            else
                            {
                                SequenceID = "1";
                            }
                        }
                    }
                }
                // Runs the source-row query chosen above. When no row matches, such as an unknown
                // ID in update or delete mode, nothing is logged and the method returns false.
                dt = oAuditConn.GetDataTable(SqlString, lstParameters.ToArray());
                if ((dt.Rows.Count > 0))
                {
                    //Generate ID. Because we cannot ignore the Audit ID column for Access!!
                    if (!oAuditConn.IsIdentitySet("PairHolidayVolatility_Log", "AuditID"))
                    {
                        // If AuditID is not an identity column, the next key comes from
                        // DB_Com_Methods.GetNextValue and AuditID is added to both the column list
                        // and the value list. Otherwise the database assigns the key.
                        Audit_ID = DB_Com_Methods.GetNextValue(oAuditConn, "PairHolidayVolatility_Log", "AuditID").ToString();
                        blnIDSet = false;
                    }
                    else
                    {
                        blnIDSet = true;
                    }

                    // The order of these names must match the column list written below, from
                    // Holiday_Type to Misc3. Each name serves as the source column in dt, as the
                    // target column and as the parameter name, so adding a column means changing
                    // both places together.
                    string[] logColumns = { "Holiday_Type", "Holiday_Day", "Holiday_Date", "Selection_Priority", "Definition_Type", "Negate_YN", "Holiday_Pair", "Reverse_YN", "Reverse_Pair", "Holiday_Volatility_YN", "Value_Holiday_YN", "Fixing_Holiday_YN", "Daily_Volatility", "Updated_By", "Updated_At", "Active_YN", "Misc1", "Misc2", "Misc3" };
                    List<IDbDataParameter> auditParameters = new List<IDbDataParameter>();

                    StringBuilder sb = new StringBuilder();
                    // The column list and the VALUES list are built in parallel. The optional
                    // AuditID comes first, then PairHolidayVolID, then the 19 copied columns, then
                    // the audit bookkeeping columns.
                    sb.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility_Log ").Append(DB_Com_Methods.WRLC()).Append("(");
                    if (!blnIDSet)
                    {
                        sb.Append("AuditID,");
                    }
                    sb.Append("PairHolidayVolID,Holiday_Type,Holiday_Day,Holiday_Date,Selection_Priority");
                    sb.Append(",Definition_Type,Negate_YN,Holiday_Pair,Reverse_YN,Reverse_Pair");
                    sb.Append(",Holiday_Volatility_YN,Value_Holiday_YN,Fixing_Holiday_YN,Daily_Volatility");
                    sb.Append(",Updated_By,Updated_At,Active_YN,Misc1");
                    sb.Append(",Misc2,Misc3");
                    sb.Append(",IUDType,AuditActionBy,AuditActionAt");
                    sb.Append(",AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5");
                    sb.Append(",AuditIp,Old_New_Flag,SequenceId)");
                    sb.Append(" VALUES(");

                    if (!blnIDSet)
                    {
                        sb.Append(Audit_ID).Append(",");
                    }
                    // The source ID is written straight into the statement text rather than bound
                    // as a parameter.
                    sb.Append(dt.Rows[0]["ID"]).Append(",");
                    foreach (string logColumn in logColumns)
                    {
                        sb.Append(" @").Append(logColumn).Append(",");
                        // Every copied value is bound as a string made with ToString(), so a
                        // DBNull cell in the source row is written as an empty string.
                        auditParameters.Add(oAuditConn.GetINParameter("@" + logColumn, dt.Rows[0][logColumn].ToString(), DbType.String));
                    }
                    // IUDType, Old_New_Flag and SequenceID are written as quoted literals. They
                    // can only hold the fixed codes or the number set above.
                    sb.Append(" '").Append(IUDType).Append("'");
                    sb.Append(", @AuditActionBy");
                    sb.Append(", @AuditActionAt");
                    // AuditMisc1 to AuditMisc5 are always written as empty strings.
                    sb.Append(", ''");
                    sb.Append(", ''");
                    sb.Append(", ''");
                    sb.Append(", ''");
                    sb.Append(", '',");
                    sb.Append("@AuditIp,");
                    sb.Append("'").Append(Old_New_Flag).Append("'");
                    sb.Append(" ,'").Append(SequenceID).Append("')");

                    // A null user or host address is bound as an empty string.
                    auditParameters.Add(oAuditConn.GetINParameter("@AuditActionBy", strUserID ?? "", DbType.String));
                    auditParameters.Add(oAuditConn.GetINParameter("@AuditActionAt", Trade_LoopID, DbType.String));
                    auditParameters.Add(oAuditConn.GetINParameter("@AuditIp", strCurrentHostIPAddress ?? "", DbType.String));

                    // The result of the audit INSERT is the method's result.
                    if (oAuditConn.ExecuteSQL(sb.ToString(), auditParameters.ToArray()))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception, whether from a query, the key generation or a conversion, is
                // reported only as false.
                return false;
            }
        }


        /// <summary>
        /// Saves an array of DCHolidaySetup rows into Special_Dates_Trader. When blnCheck_IU is
        /// false, each selected row updates the existing record with the same ID. When it is true,
        /// every row is inserted with a new ID and audited. It returns true only when isSuccess
        /// ends true; an empty array, or an update pass with no selected rows, returns false.
        /// GlobalServerDate is not read in the code shown.
        /// </summary>
        public bool DB_UpdateInsertHolSetup(string GlobalServerDate , int EntityID , string strUserID, string strCurrentHostIPAddress , bool blnCheck_IU, DCHolidaySetup[] dt)
        {
            try
            {
                sql = new StringBuilder();
                DataTable dt1 = new DataTable("Dummy");
                // ToDataTable turns the array into a DataTable whose columns take the
                // DCHolidaySetup property names, such as HolidayDate, Selection and ReversePair.
                // The code below reads rows by those names.
                dt1 = dt.ToDataTable<DCHolidaySetup>();
                dt1.AcceptChanges();
                dt1 = dt.ToDataTable<DCHolidaySetup>();
                string strId, strHolidayType, strHolidayDay, strHolidayDate, strSelectionPriority, strDefinitionType;
                string strNegateYN, strHolidayPair, strHolidayVolatilityYN, strValueHolidayYN, strFixingHolidayYN, strActiveYN, strMisc1, strMisc2, strMisc3;
                string strReverseYN, strReversePair, strDailyVolatility, strSQl2;
                string TradeLoopId = "";
                Boolean isSuccess = false;

                // As in the audit method, the business date is fetched into TradeLoopId and then
                // reset to an empty string.
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref TradeLoopId);
                TradeLoopId = "";
                int iCount = dt.Count();


                // Goes through the rows in order. Because && short-circuits, only rows whose
                // Selection prints as "True" are passed to ValidatePairHolidayVol, and the loop
                // stops at the first row it accepts.
                for (var i = 0; i < iCount; i++)
                {
                    if ((dt[i].Selection.ToString() == "True") && ValidatePairHolidayVol(i, dt[i].HolidayDate.ToString(), dt[i].SelectionPriority.ToString()))
                    {
                        break;
                    }
                }

                // Opens the shared accessor only when no earlier call has left one open.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }


                // Update path: rows are matched by ID, and every stored column except ID is
                // overwritten with the row's values.
                if (!blnCheck_IU)
                {
                    for (int iRow = 0; iRow < dt1.Rows.Count; iRow++)
                    {

                        // The match ignores case, so both "True" and "TRUE" select the row.
                        // Unselected rows are skipped and leave isSuccess unchanged.
                        if (dt1.Rows[iRow]["Selection"].ToString().ToUpper() == "TRUE")
                        {
                            if (dt1.Rows[iRow]["ID"] == null)
                                strId = "";
                            else
                                strId = dt1.Rows[iRow]["ID"].ToString();

                            strHolidayType = dt1.Rows[iRow]["HolidayType"].ToString();
                            strHolidayDay = dt1.Rows[iRow]["HolidayDay"].ToString();
                            strHolidayDate = dt1.Rows[iRow]["HolidayDate"].ToString();
                            strSelectionPriority = dt1.Rows[iRow]["SelectionPriority"].ToString();
                            strDefinitionType = dt1.Rows[iRow]["DefinitionType"].ToString();
                            strNegateYN = dt1.Rows[iRow]["NegateYN"].ToString();
                            strHolidayPair = dt1.Rows[iRow]["HolidayPair"].ToString();
                            strReverseYN = dt1.Rows[iRow]["ReverseYN"].ToString();
                            // ReversePair and DailyVolatility are read only if the table has those
                            // columns; otherwise they are treated as empty.
                            if (dt1.Columns.Contains("ReversePair"))
                            {
                                if (dt1.Rows[iRow]["ReversePair"] != null)
                                {
                                    strReversePair = dt1.Rows[iRow]["ReversePair"].ToString();
                                }
                                else
                                {
                                    strReversePair = "";
                                }
                            }
                            else
                            {
                                strReversePair = "";
                            }
                            if (dt1.Columns.Contains("DailyVolatility"))
                            {
                                if (dt1.Rows[iRow]["DailyVolatility"] != null)
                                {
                                    strDailyVolatility = dt1.Rows[iRow]["DailyVolatility"].ToString();
                                }
                                else
                                {
                                    strDailyVolatility = "";
                                }
                            }
                            else
                            {
                                strDailyVolatility = "";
                            }
                            strValueHolidayYN = dt1.Rows[iRow]["ValueHolidayYN"].ToString();
                            strFixingHolidayYN = dt1.Rows[iRow]["FixingHolidayYN"].ToString();
                            strHolidayVolatilityYN = dt1.Rows[iRow]["HolidayVolatilityYN"].ToString();
                            strActiveYN = dt1.Rows[iRow]["ActiveYN"].ToString();
                            if (dt1.Rows[iRow]["Misc1"] == null)
                                strMisc1 = "";
                            else
                                strMisc1 = dt1.Rows[iRow]["Misc1"].ToString();
                            if (dt1.Rows[iRow]["Misc2"] == null)
                                strMisc2 = "";
                            else
                                strMisc2 = dt1.Rows[iRow]["Misc2"].ToString();
                            if (dt1.Rows[iRow]["Misc3"] == null)
                                strMisc3 = "";
                            else
                                strMisc3 = dt1.Rows[iRow]["Misc3"].ToString();

                            List<IDbDataParameter> updateParameters = new List<IDbDataParameter>();
                            sql = new StringBuilder();
                            // Builds one UPDATE for each selected row. Most values are bound as
                            // string parameters, while Daily_Volatility and Updated_At are written
                            // into the SQL text.
                            sql.Append("UPDATE ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Special_Dates_Trader ").Append(DB_Com_Methods.WRLC()).Append(" SET");
                            sql.Append(" Holiday_Date = @HolidayDate");
                            updateParameters.Add(oConn.GetINParameter("@HolidayDate", strHolidayDate, DbType.String));
                            sql.Append(", Holiday_Type = @HolidayType");
                            updateParameters.Add(oConn.GetINParameter("@HolidayType", strHolidayType, DbType.String));
                            sql.Append(", Holiday_Day = @HolidayDay");
                            updateParameters.Add(oConn.GetINParameter("@HolidayDay", strHolidayDay, DbType.String));
                            sql.Append(", Selection_Priority = @SelectionPriority");
                            updateParameters.Add(oConn.GetINParameter("@SelectionPriority", strSelectionPriority, DbType.String));
                            sql.Append(", Definition_Type = @DefinitionType");
                            updateParameters.Add(oConn.GetINParameter("@DefinitionType", strDefinitionType, DbType.String));
                            sql.Append(", Negate_YN = @NegateYN");
                            updateParameters.Add(oConn.GetINParameter("@NegateYN", strNegateYN, DbType.String));
                            sql.Append(", Holiday_Pair = @HolidayPair");
                            updateParameters.Add(oConn.GetINParameter("@HolidayPair", strHolidayPair, DbType.String));
                            sql.Append(", Reverse_YN = @ReverseYN");
                            updateParameters.Add(oConn.GetINParameter("@ReverseYN", strReverseYN, DbType.String));
                            sql.Append(", Reverse_Pair = @ReversePair");
                            updateParameters.Add(oConn.GetINParameter("@ReversePair", strReversePair, DbType.String));
                            sql.Append(", Holiday_Volatility_YN = @HolidayVolatilityYN");
                            updateParameters.Add(oConn.GetINParameter("@HolidayVolatilityYN", strHolidayVolatilityYN, DbType.String));
                            sql.Append(", Value_Holiday_YN = @ValueHolidayYN");
                            updateParameters.Add(oConn.GetINParameter("@ValueHolidayYN", strValueHolidayYN, DbType.String));
                            sql.Append(", Fixing_Holiday_YN = @FixingHolidayYN");
                            updateParameters.Add(oConn.GetINParameter("@FixingHolidayYN", strFixingHolidayYN, DbType.String));
                            // An empty volatility is written as 0. Otherwise the text must parse
                            // as a 16-bit integer: "25" is written as 25, but "1.5" or "40000"
                            // throws and the catch makes the whole call return false.
                            sql.Append(", Daily_Volatility = ").Append(string.IsNullOrEmpty(strDailyVolatility) ? 0 : Convert.ToInt16(strDailyVolatility));
                            sql.Append(", Updated_By = @UpdatedBy");
                            updateParameters.Add(oConn.GetINParameter("@UpdatedBy", strUserID ?? "", DbType.String));
                            // Updated_At is set to the current date and time from Core_Date, not
                            // to a value taken from the row.
                            sql.Append(" ,Updated_At='").Append(Core_Date.PelroRioCurrentDateTime()).Append("'");
                            sql.Append(", Active_YN = @ActiveYN");
                            updateParameters.Add(oConn.GetINParameter("@ActiveYN", strActiveYN, DbType.String));
                            sql.Append(", Misc1 = @Misc1");
                            updateParameters.Add(oConn.GetINParameter("@Misc1", strMisc1, DbType.String));
                            sql.Append(", Misc2 = @Misc2");
                            updateParameters.Add(oConn.GetINParameter("@Misc2", strMisc2, DbType.String));
                            sql.Append(", Misc3 = @Misc3");
                            updateParameters.Add(oConn.GetINParameter("@Misc3", strMisc3, DbType.String));
                            sql.Append(" WHERE ID = ").Append("@strId");

                            updateParameters.Add(oConn.GetINParameter("@strId", strId, DbType.String));
                            // isSuccess is overwritten for each selected row, so it reflects only
                            // the last UPDATE. For example, if the first of three selected rows
                            // fails and the third succeeds, the method returns true. Rows already
                            // updated before a failure stay updated.
                            if (oConn.ExecuteSQL(sql.ToString(), updateParameters.ToArray()))
                                isSuccess = true;
                            else
                                isSuccess = false;

                        }
                    }

                }
                // Insert path: every row is inserted whatever its Selection value, with defaults
                // filled in for missing values.
                if (blnCheck_IU)
                {
                    for (int iRow = 0; iRow < dt1.Rows.Count; iRow++)
                    {
                        if (dt1.Rows[iRow]["HolidayType"] == null)
                            strHolidayType = "Other";
                        else
                            strHolidayType = dt1.Rows[iRow]["HolidayType"].ToString();
                        if (dt1.Rows[iRow]["HolidayDay"] == null)
                            strHolidayDay = "";
                        else
                            strHolidayDay = dt1.Rows[iRow]["HolidayDay"].ToString();
                        // A HolidayDate that CheckDate rejects is stored as an empty string
                        // instead of being passed through.
                        if (CheckDate(dt1.Rows[iRow]["HolidayDate"].ToString()))
                            strHolidayDate = dt1.Rows[iRow]["HolidayDate"].ToString();
                        else
                            strHolidayDate = "";
                        if (dt1.Rows[iRow]["SelectionPriority"] == null)
                            strSelectionPriority = "100";
                        else
                            strSelectionPriority = dt1.Rows[iRow]["SelectionPriority"].ToString();
                        if (dt1.Rows[iRow]["DefinitionType"] == null)
                            strDefinitionType = "";
                        else
                            strDefinitionType = dt1.Rows[iRow]["DefinitionType"].ToString();
                        if (dt1.Rows[iRow]["NegateYN"] == null)
                            strNegateYN = "";
                        else
                            strNegateYN = dt1.Rows[iRow]["NegateYN"].ToString();
                        if (dt1.Rows[iRow]["HolidayPair"] == null)
                            strHolidayPair = "ANY - ANY";
                        else
                            strHolidayPair = dt1.Rows[iRow]["HolidayPair"].ToString();
                        if (dt1.Rows[iRow]["ReverseYN"] == null)
                            strReverseYN = "Y";
                        else
                            strReverseYN = dt1.Rows[iRow]["ReverseYN"].ToString();
                        if (dt1.Rows[iRow]["ReversePair"] == null)
                            strReversePair = "ANY - ANY";
                        else
                            strReversePair = dt1.Rows[iRow]["ReversePair"].ToString();
                        if (dt1.Rows[iRow]["DailyVolatility"] == null)
                            strDailyVolatility = "0";
                        else
                            strDailyVolatility = dt1.Rows[iRow]["DailyVolatility"].ToString();
                        // A blank ValueHolidayYN, FixingHolidayYN, HolidayVolatilityYN or ActiveYN
                        // is stored as "Y", so new rows default to active and flagged.
                        if (dt1.Rows[iRow]["ValueHolidayYN"] == null)
                        {
                            strValueHolidayYN = "Y";
                        }
                        else
                        {
                            strValueHolidayYN = dt1.Rows[iRow]["ValueHolidayYN"].ToString();
                            if (strValueHolidayYN == "")
                            {
                                strValueHolidayYN = "Y";
                            }
                        }
                        if (dt1.Rows[iRow]["FixingHolidayYN"] == null)
                        {
                            strFixingHolidayYN = "Y";
                        }
                        else
                        {
                            strFixingHolidayYN = dt1.Rows[iRow]["FixingHolidayYN"].ToString();
                            if (strFixingHolidayYN == "")
                            {
                                strFixingHolidayYN = "Y";
                            }
                        }
                        if (dt1.Rows[iRow]["HolidayVolatilityYN"] == null)
                        {
                            strHolidayVolatilityYN = "Y";
                        }
                        else
                        {
                            strHolidayVolatilityYN = dt1.Rows[iRow]["HolidayVolatilityYN"].ToString();
                            if (strHolidayVolatilityYN == "")
                            {
                                strHolidayVolatilityYN = "Y";
                            }
                        }
                        if (dt1.Rows[iRow]["ActiveYN"] == null)
                        {
                            strActiveYN = "Y";
                        }
                        else
                        {
                            strActiveYN = dt1.Rows[iRow]["ActiveYN"].ToString();
                            if (strActiveYN == "")
                            {
                                strActiveYN = "Y";
                            }
                        }
                        if (dt1.Rows[iRow]["Misc1"] == null)
                            strMisc1 = "";
                        else
                            strMisc1 = dt1.Rows[iRow]["Misc1"].ToString();
                        if (dt1.Rows[iRow]["Misc2"] == null)
                            strMisc2 = "";
                        else
                            strMisc2 = dt1.Rows[iRow]["Misc2"].ToString();
                        if (dt1.Rows[iRow]["Misc3"] == null)
                            strMisc3 = "";
                        else
                            strMisc3 = dt1.Rows[iRow]["Misc3"].ToString();

                        List<IDbDataParameter> insertParameters = new List<IDbDataParameter>();
                        // The SQL text declares @maxID, but the ID actually inserted comes from
                        // the separate MAX(ID)+1 subquery at the start of the VALUES list.
                        strSQl2 = " declare @maxID as integer SET @maxID= (";
                        strSQl2 = strSQl2 + "SELECT COALESCE(MAX(ID), 0)+1 as ID from ";
                        strSQl2 = strSQl2 + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader); ";
                        strSQl2 = strSQl2 + "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader " + DB_Com_Methods.WRLC();
                        strSQl2 = strSQl2 + " (Id";
                        strSQl2 = strSQl2 + ", Holiday_Type";
                        strSQl2 = strSQl2 + ", Holiday_Day";
                        strSQl2 = strSQl2 + ", Holiday_Date";
                        strSQl2 = strSQl2 + ", Selection_Priority";
                        strSQl2 = strSQl2 + ", Definition_Type";
                        strSQl2 = strSQl2 + ", Negate_YN";
                        strSQl2 = strSQl2 + ", Holiday_Pair";
                        strSQl2 = strSQl2 + ", Reverse_YN";
                        // Reverse_Pair and Misc1 to Misc3 are added to the column list only when
                        // they are non-empty. The same checks further down add their values, so
                        // the two lists line up only if both sides are changed together.
                        strSQl2 = strSQl2 + (string.IsNullOrEmpty(strReversePair) ? "" : ", Reverse_Pair");
                        strSQl2 = strSQl2 + ", Holiday_Volatility_YN";
                        strSQl2 = strSQl2 + ", Value_Holiday_YN";
                        strSQl2 = strSQl2 + ", Fixing_Holiday_YN";
                        strSQl2 = strSQl2 + ", Daily_Volatility";
                        strSQl2 = strSQl2 + ", Updated_By";
                        strSQl2 = strSQl2 + ", Updated_At";
                        strSQl2 = strSQl2 + ", Active_YN";
                        strSQl2 = strSQl2 + (string.IsNullOrEmpty(strMisc1) ? "" : ", Misc1");
                        strSQl2 = strSQl2 + (string.IsNullOrEmpty(strMisc2) ? "" : ", Misc2");
                        strSQl2 = strSQl2 + (string.IsNullOrEmpty(strMisc3) ? "" : ", Misc3");
                        strSQl2 = strSQl2 + ") VALUES ((";
                        // The new ID is the current highest ID plus one: with a highest ID of 41
                        // the row gets 42, and in an empty table ISNULL makes it 1.
                        strSQl2 = strSQl2 + "SELECT (ISNULL(MAX(ID),0) + 1) AS 'ID' FROM ";
                        strSQl2 = strSQl2 + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader) ";
                        strSQl2 = strSQl2 + ", @HolidayType";
                        insertParameters.Add(oConn.GetINParameter("@HolidayType", strHolidayType, DbType.String));
                        strSQl2 = strSQl2 + ", @HolidayDay";
                        insertParameters.Add(oConn.GetINParameter("@HolidayDay", strHolidayDay, DbType.String));
                        strSQl2 = strSQl2 + ", @HolidayDate";
                        insertParameters.Add(oConn.GetINParameter("@HolidayDate", strHolidayDate, DbType.String));
                        strSQl2 = strSQl2 + ", @SelectionPriority";
                        insertParameters.Add(oConn.GetINParameter("@SelectionPriority", strSelectionPriority, DbType.String));
                        strSQl2 = strSQl2 + ", @DefinitionType";
                        insertParameters.Add(oConn.GetINParameter("@DefinitionType", strDefinitionType, DbType.String));
                        strSQl2 = strSQl2 + ", @NegateYN";
                        insertParameters.Add(oConn.GetINParameter("@NegateYN", strNegateYN, DbType.String));
                        strSQl2 = strSQl2 + ", @HolidayPair";
                        insertParameters.Add(oConn.GetINParameter("@HolidayPair", strHolidayPair, DbType.String));
                        strSQl2 = strSQl2 + ", @ReverseYN";
                        insertParameters.Add(oConn.GetINParameter("@ReverseYN", strReverseYN, DbType.String));
                        if (!string.IsNullOrEmpty(strReversePair))
                        {
                            strSQl2 = strSQl2 + ", @ReversePair";
                            insertParameters.Add(oConn.GetINParameter("@ReversePair", strReversePair, DbType.String));
                        }
                        strSQl2 = strSQl2 + ", @HolidayVolatilityYN";
                        insertParameters.Add(oConn.GetINParameter("@HolidayVolatilityYN", strHolidayVolatilityYN, DbType.String));
                        strSQl2 = strSQl2 + ", @ValueHolidayYN";
                        insertParameters.Add(oConn.GetINParameter("@ValueHolidayYN", strValueHolidayYN, DbType.String));
                        strSQl2 = strSQl2 + ", @FixingHolidayYN";
                        insertParameters.Add(oConn.GetINParameter("@FixingHolidayYN", strFixingHolidayYN, DbType.String));

                        // As in the update path, an empty volatility is written as 0, and text
                        // that is not a 16-bit integer throws and ends the call with false.
                        strSQl2 = strSQl2 + ", " + (string.IsNullOrEmpty(strDailyVolatility) ? 0 : Convert.ToInt16(strDailyVolatility)) ;
                        strSQl2 = strSQl2 + ", @UpdatedBy";
                        insertParameters.Add(oConn.GetINParameter("@UpdatedBy", strUserID ?? "", DbType.String));
                        strSQl2 = strSQl2 + ", '" + Core_Date.PelroRioCurrentDateTime() + "'";
                        strSQl2 = strSQl2 + ", @ActiveYN";
                        insertParameters.Add(oConn.GetINParameter("@ActiveYN", strActiveYN, DbType.String));
                        if (!string.IsNullOrEmpty(strMisc1))
                        {
                            strSQl2 = strSQl2 + ",@Misc1";
                            insertParameters.Add(oConn.GetINParameter("@Misc1", strMisc1, DbType.String));
                        }
                        if (!string.IsNullOrEmpty(strMisc2))
                        {
                            strSQl2 = strSQl2 + ",@Misc2";
                            insertParameters.Add(oConn.GetINParameter("@Misc2", strMisc2, DbType.String));
                        }
                        if (!string.IsNullOrEmpty(strMisc3))
                        {
                            strSQl2 = strSQl2 + ",@Misc3";
                            insertParameters.Add(oConn.GetINParameter("@Misc3", strMisc3, DbType.String));
                        }
                        strSQl2 = strSQl2 + ")";

                        // After each row is inserted, its audit image is written. The audit call
                        // in "I" mode reads the highest-ID row, which is the row just inserted, so
                        // the insert must come first.
                        if (oConn.ExecuteSQL(strSQl2, insertParameters.ToArray()))
                        {
                            if (DB_Insert_Update_PairHolidayVolatility_AuditTrail(strCurrentHostIPAddress, strUserID, EntityID, "", "I"))
                            {
                                isSuccess = true;
                            }
                            else
                            {
                                isSuccess = false;
                            }
                            // isSuccess ends true whenever the INSERT succeeded, whatever the
                            // audit call returned.
                            isSuccess = true;
                        }
                        else
                        {
                            isSuccess = false;
                        }

                    }

                }
                // On success the shared accessor is released, so the next call opens a new one. On
                // failure oConn is left as it is.
                if (isSuccess)
                {
                    oConn = null;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed Int16 conversion, is reported only as false.
                // Rows written before the exception are not undone here.
                return false;
            }

        }

        /// <summary>
        /// Deletes the Special_Dates_Trader row with the given Id inside a transaction, and returns
        /// true only if the statement runs and the transaction is committed.
        /// </summary>
        public bool DB_DeletePairHolidaySetup(string strCurrentHostIPAddress, string strUserID, int EntityID , string PairHolId)
        {
            IDbDataParameter[] ODataprameter = new IDbDataParameter[1];

            try
            {
                // Always opens a new accessor for the transaction, replacing any shared one left
                // by earlier calls.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // OnErrorAction.RollBack is passed to BeginTransaction when the transaction opens.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                string strSQL;

                strSQL = "Delete FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Special_Dates_Trader" + DB_Com_Methods.WRLC() + " Where Id = @PairHolId";

                // The Id is bound as a string parameter and is not placed into the SQL text.
                ODataprameter[0] = oConn.GetINParameter("@PairHolId", PairHolId, DbType.String);
                if (oConn.ExecuteSQL(strSQL, ODataprameter))
                {
                    // The delete becomes permanent only here; every other path calls
                    // RollBackTransaction.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception)
            {
                // Exceptions from the delete or the commit roll the transaction back and return
                // false.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                if (oConn == null)
                {
                    oConn.RollBackTransaction(true);
                }
                // The shared accessor is always cleared when the method ends, so later calls open
                // a new one.
                oConn = null;
            }
        }



        /// <summary>
        /// Lists assets of type FX, F or C as Value/Code pairs, with each code labelled "CODE -
        /// ANY" to stand for a holiday pair of that currency against any other. Returns null on any
        /// exception.
        /// </summary>
        public DataTable FillCCY_ANYControl()
        {
            string strSQL;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                strSQL = "";
                // For example, an AssetDef row with Code "EUR" produces the label "EUR - ANY".
                strSQL = "SELECT Id As Value, Code + ' - ANY' as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " WHERE TypeAsset in('FX','F','C') ORDER BY Code ASC";

                return oConn.GetDataTable(strSQL);

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same asset list as FillCCY_ANYControl, with the labels the other way round: "ANY -
        /// CODE". Returns null on any exception.
        /// </summary>
        public DataTable FillANY_CCYControl()
        {
            string strSQL;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                strSQL = "";
                // For example, Code "USD" produces "ANY - USD".
                strSQL = " SELECT Id as Value , 'ANY - ' + Code as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + " WHERE TypeAsset in('FX','F','C') ORDER BY Code ASC";

                return oConn.GetDataTable(strSQL);

            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists the ID and CODE of CrossDef pairs of type FX, F or C, sorted by code. Returns null
        /// on any exception.
        /// </summary>
        public DataTable FillCurrencyPairControl()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                string strSQL = "";

                strSQL = "SELECT ID ,CODE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " WHERE TypeAsset in('FX','F','C') ORDER BY Code ASC";
                return oConn.GetDataTable(strSQL);

            }

            catch (Exception e)
            {
                return null;
            }


        }

        /// <summary>
        /// Returns every CrossDef pair with no type filter, together with Activationflag and
        /// TypeAsset so that callers can filter them themselves. Returns null on any exception.
        /// </summary>
        public DataTable GetCurrencyPairs()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                string strSQL = "";

                strSQL = "SELECT ID ,CODE ,Activationflag,TypeAsset FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " ORDER BY Code ASC";
                return oConn.GetDataTable(strSQL);

            }

            catch (Exception e)
            {
                return null;
            }


        }

        ////Check system define CCy

        public DataTable Get_ChecksystemdefineCcy()
        {
            // Reads the CheckSystemDefineCurrency entry from the configuration view. It returns
            // the table only if at least one row comes back and the first row's SOLVEDVALUE is not
            // null, and returns null in every other case.
            DataTable dsSettingdate = null;
            sql = new StringBuilder();
            // When no accessor exists yet, one is opened on the common database. An existing
            // accessor is reused, and the query names CommonDBName itself.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                sql.Append(" SELECT SETTING_NAME, SOLVEDVALUE, ENTITY_ID, DEFAULT_VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VU_PELRORIO_CONFIGS WITH (NOLOCK)");
                // Upper() upper-cases the setting name before comparing it to SETTING_NAME.
                sql.Append(" WHERE Setting_NAME = Upper('CheckSystemDefineCurrency')");

                dsSettingdate = oConn.GetDataTable(sql.ToString());

                if (dsSettingdate.Rows.Count > 0)
                {
                    // Column index 1 is SOLVEDVALUE, the second column in the select list.
                    if (dsSettingdate.Rows[0][1] != null)
                    {
                        return dsSettingdate;
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                // Unlike the fill methods, errors here are thrown again, wrapped with the method
                // name and the original exception.
                throw new Exception("Error occurred at Get_ChecksystemdefineCcy :" + ex.Message, ex);
            }
        }


        /// <summary>
        /// Loads the codes of the active assets
        /// </summary>
        /// <returns></returns>
        public DataTable DB_AssetCcy(int I_RMY_Entity_ID)
        {
            // Returns the codes of assets with ActivationFlag 1, sorted by code, or null when
            // there are none. I_RMY_Entity_ID is not used in the query.
            try
            {
                DataTable _dt = new DataTable("RecData");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The read runs inside a transaction that is opened with OnErrorAction.RollBack.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                

                sql = new StringBuilder();
                sql.Append("");
                sql.Append("SELECT Code as Code FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) Where ActivationFlag=1 ");
                sql.Append(" ORDER BY code");

                _dt = oConn.GetDataTable(sql.ToString());
                // The transaction is committed only when rows are found. On an empty result the
                // method returns null without committing or rolling back.
                if (_dt.Rows.Count > 0)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return _dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            { 
                // On error the transaction is rolled back and a new exception is thrown. It
                // carries only the text of the inner exception, or the message when there is no
                // inner exception, not the original exception object.
                oConn.RollBackTransaction(true);
                throw new Exception(e.InnerException != null ? e.InnerException.ToString() : e.Message);

            }
        }
        
        #endregion
    }
}
