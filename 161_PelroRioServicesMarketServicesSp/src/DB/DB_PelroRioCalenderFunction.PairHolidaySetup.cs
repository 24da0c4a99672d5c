/*
 * Reads combo-box lookup lists and saves, audits and deletes rows of the PairHolidayVolatility
 * table in the definition database. DB_UpdateInsertHolSetup turns DCHolidaySetup items into a
 * DataTable, then either updates the selected rows or inserts every row. Around each write it
 * calls the audit method, which copies the affected row into PairHolidayVolatility_Log. Deletion
 * logs the row first and then deletes it inside a transaction. Methods share the fields oConn, sql
 * and parameters; most create oConn when it is null, and several reset it to null afterwards.
 * Lookups rethrow or return null on errors, while save, audit and delete return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_PelroRioCalenderFunction
    {
        #region Symobol methods *******
        /// <summary>
        /// To fill all Currency name in combobox for Market Data Holiday Definition Grid
        /// </summary>
        /// <returns>Datatable with Currency Code And Currency Value</returns>
        public DataTable FillCurrencyCombo_HolidayDef()
        {
            try
            {
                // sql is a class field shared by every method here, so it is replaced with a new
                // builder before appending; otherwise text from an earlier query would be prefixed
                // to this one.
                sql = new StringBuilder();
                // The accessor is created only when the shared oConn field is empty, so a
                // connection left by an earlier call on this instance is reused as is.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // Each row carries the constant 1 in Value, so consumers must key on the Code
                // text; Value holds the same 1 for every row.
                sql.Append(" SELECT Code as Code ,1 as [Value] FROM ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC())
                    .Append(" Where ActivationFlag=1");
                sql.Append(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                sql.Append(" OR (TypeMarket ='EQ' OR TypeAsset ='EQ') ORDER BY Code ASC");
                return oConn.GetDataTable(sql.ToString());

            }
            catch (Exception ex)
            {
                // Wraps the failure with a method-specific prefix and keeps the original as the
                // inner exception, so callers get both the message text and the underlying stack
                // trace.
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);

            }
        }

        /// <summary>
        /// Same query as FillCurrencyCombo_HolidayDef but limited to active assets whose market and
        /// asset type are both FX, with no EQ clause; Value is again the constant 1.
        /// </summary>
        public DataTable FillCurrency_HolidayDef()
        {
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sql.Append(" SELECT Code as Code ,1 as [Value] FROM ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC())
                    .Append(" Where ActivationFlag=1");
                sql.Append(" AND (TypeMarket ='FX' AND TypeAsset ='FX')");
                sql.Append(" ORDER BY Code ASC");
                return oConn.GetDataTable(sql.ToString());

            }
            catch (Exception ex)
            {
                // The message prefix is the same text used by the two neighbouring lookups, so the
                // inner exception's stack trace, not the message, identifies which query failed.
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);

            }
        }

        /// <summary>
        /// Lists the distinct SettlementMode values found in AssetDef without filtering on
        /// ActivationFlag, so modes of inactive assets appear too.
        /// </summary>
        public DataTable FillExchange_HolidayDef()
        {
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // DISTINCT collapses assets that share a settlement mode into a single row; Value
                // is the constant 1 as in the currency lookups.
                sql.Append(" SELECT distinct SettlementMode as Code ,1 as [Value] FROM ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WNLC())
                    .Append(" Where ");
                // Empty-string modes are dropped here, and rows whose SettlementMode is NULL also
                // drop out because a comparison with NULL is not true in SQL.
                sql.Append(" SettlementMode <> '' ");
                sql.Append(" ORDER BY SettlementMode ASC");
                return oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                // Same message prefix as the currency lookups; rely on the inner exception to tell
                // the failing query apart.
                throw new Exception("Error occurred at FillCurrencyCombo :" + ex.Message, ex);

            }
        }


        /// <summary>
        /// To  Fill all Holiday Names In To ComboBox on Saop Screen
        /// </summary>
        /// <returns></returns>
        public DataTable FillHolidayCombo_PairHoliday()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
              sql = new StringBuilder();
              // Unlike the AssetDef lookups, Value here is the crossdef ID column, so the combo's
              // selected value is a row key; only rows with ActivationFlag = 1 are listed, sorted
              // by Code.
              sql.Append("select Code as Code ,ID as Value " + " from " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef" + DB_Com_Methods.WNLC() + "where ActivationFlag =1 order by Code Asc ");
            

                return oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                // Wraps and rethrows with the inner exception preserved, like the other symbol
                // lookups.
                throw new Exception("Error occurred at FillHolidayCombo :" + ex.Message, ex);
            }
        }
        #endregion Symbol methods*******
        /// <summary>
        /// this method used for validatepair holiday Volatility
        /// </summary>
        /// <param name="lngRow"></param>
        /// <param name="HolidayDate"></param>
        /// <param name="strSelectionPriority"></param>
        /// <returns></returns>
        private bool ValidatePairHolidayVol(long lngRow, string HolidayDate, string strSelectionPriority)
        {
            // Answers whether PairHolidayVolatility already holds any row with the same
            // Holiday_Date and Selection_Priority. The shared sql field is rebuilt first because
            // it may still hold an earlier query.
            sql = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // parameters is also a shared field, so a fresh list is needed to avoid sending
                // parameters left over from a previous command.
                parameters = new List<IDbDataParameter>();
                sql.Append("SELECT *");
                sql.Append(" FROM ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility")
                    .Append(DB_Com_Methods.WNLC());
                // Both values are bound as string parameters, so the database compares them
                // against Holiday_Date and Selection_Priority after whatever type conversion it
                // applies; the caller passes HolidayDate.ToString().
                sql.Append(" WHERE Holiday_Date = ").Append("@HolidayDate");
                sql.Append(" AND Selection_Priority = ").Append("@strSelectionPriority");
                parameters.Add(oConn.GetINParameter("@HolidayDate", HolidayDate, DbType.String));
                parameters.Add(oConn.GetINParameter("@strSelectionPriority", strSelectionPriority, DbType.String));
                // One match or many both give true and none gives false, so duplicate rows in the
                // table make no difference to the result.
                if (oConn.GetDataTable(sql.ToString(), parameters.ToArray()).Rows.Count >= 1)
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
                // Wraps database failures with the method name; from DB_UpdateInsertHolSetup this
                // exception reaches that method's catch and becomes a false return.
                throw new Exception("Error occurred at ValidatePairHolidayVol :" + ex.Message, ex);
            }
            finally
            {
                if (oConn == null)
                {
                    oConn.RollBackTransaction(true);
                }

                // oConn is cleared after every call, successful or not, so the next user of the
                // shared field must create it again; DB_UpdateInsertHolSetup relies on this by
                // checking oConn only after its validation loop.
                oConn = null;
            }
        }
        /// <summary>
        /// Returns true when DateTime.Parse accepts the text under the current culture; null or
        /// unparseable text throws inside the try and yields false. The insert path uses this to
        /// store an empty Holiday_Date instead of text the parser rejects.
        /// </summary>
        protected bool CheckDate(String date)
        {
            try
            {
                DateTime.Parse(date);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool DB_Insert_Update_PairHolidayVolatility_AuditTrail(string strCurrentHostIPAddress,
             string strUserID, int EntityID, string ID, string I_strIUDType)
        {
            try
            {
                // mstrLog becomes the Old_New_Flag column and strMaxSequenceID the SequenceId
                // column; both are set per type code below.
                string mstrAuditID = "", mstrSQL = "", mstrClientDate = "";
                string mstrLog = "N", strMaxSequenceID = "";
                bool mblnSetValue;
                DataTable mobjDataSet;
                string mstrIUD = "";

                // The reads and the log insert run through this local accessor, separate from the
                // shared oConn field, so this method never reassigns oConn.
                IFINIQDBAccess mobjDataSetAccessor = PELRORIO_DB_FACTORY.CreateFactory()
                    .GetAccessor(DBN.DefinitionDBName);
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref mstrClientDate);
                mstrClientDate = string.Empty;
                mstrIUD = "";
                // Stays empty for type I, whose query binds no parameters; the by-ID branch adds
                // @ID.
                List<IDbDataParameter> lstSelectParameters = new List<IDbDataParameter>();
                /////////// Validation ///////////////////
                if (I_strIUDType.ToString().ToUpper().Trim() == "I")
                {
                    mstrSQL = "";
                    mstrSQL = mstrSQL + " select top 1 * from " +PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC();
                    // Ordering by ID descending makes TOP 1 return the highest ID, which is the
                    // row the insert path of DB_UpdateInsertHolSetup has just written, because
                    // that path assigns MAX(ID)+1; for example, existing IDs 5 and 9 plus a new
                    // row 10 yield row 10.
                    mstrSQL += " order by ID desc  ";

                    // A newly inserted row starts its log history at sequence 1.
                    strMaxSequenceID = "1";

                    mstrLog = "N";
                    mstrIUD = "I";
                }
                else if (I_strIUDType.ToString().ToUpper().Trim() == "UN" || I_strIUDType.ToString().ToUpper().Trim() == "D"
                    || I_strIUDType.ToString().ToUpper().Trim() == "UO")
                {
                    mstrSQL = "";
                    // Used for UN, UO and D alike; the ID arrives as text and is bound as a string
                    // parameter.
                    mstrSQL = mstrSQL + " SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WNLC();
                    mstrSQL += " WHERE ";
                    mstrSQL += " ID =@ID";
                    // The parameter is created through the shared oConn, so oConn must already be
                    // set when this branch runs; both callers assign it beforehand, and a null
                    // oConn here would raise an exception that the catch turns into false.
                    lstSelectParameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));

                    // UO records the before-image of an update (flag O) and UN the after-image
                    // (flag N); D records the row about to be removed, also flagged O.
                    if (I_strIUDType.ToString().ToUpper().Trim() == "UO")
                    {
                        mstrIUD = "U";
                        mstrLog = "O";
                    }
                    else if (I_strIUDType.ToString().ToUpper().Trim() == "UN")
                    {
                        mstrIUD = "U";
                        mstrLog = "N";
                    }
                    else if (I_strIUDType.ToString().ToUpper().Trim() == "D")
                    {
                        mstrIUD = "D";
                        mstrLog = "O";
                    }

                    DataTable dt = new DataTable("Table");
                    string mstrSQL1 = "";
                    parameters = new List<IDbDataParameter>();
                    // ISNULL turns a missing maximum into 0, so an ID with no log rows yields Cnt
                    // 0 instead of NULL.
                    mstrSQL1 += " SELECT ISNULL(max(sequenceid),0) as 'Cnt' ";
                    mstrSQL1 = mstrSQL1 + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility_Log " + DB_Com_Methods.WNLC();
                    mstrSQL1 += " WHERE ";
                    mstrSQL1 += " PairHolidayVolID =@ID";

                    // This list replaces the shared parameters field and is used only for the
                    // sequence lookup; the main select uses lstSelectParameters.
                    parameters.Add(oConn.GetINParameter("@ID", ID, DbType.String));
                    if (I_strIUDType.ToString().ToUpper().Trim() == "U" || I_strIUDType.ToString().ToUpper().Trim() == "D")
                    {
                        dt = mobjDataSetAccessor.GetDataTable(mstrSQL1, parameters.ToArray());
                        if (dt.Rows.Count != 0)
                        {
                            if (dt.Rows[0]["Cnt"].ToString() != "")
                            {
                                // When there are no earlier log rows (Cnt 0), the sequence is 1;
                                // otherwise it is the maximum plus one, so existing sequences 1, 2
                                // and 3 give Cnt 3 and SequenceId 4. The lowercase "cnt" lookups
                                // still match the 'Cnt' alias because DataRow column lookup falls
                                // back to a case-insensitive match.
                                if (Convert.ToInt64(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "cnt")) == 0)
                                {
                                    strMaxSequenceID = "1";
                                }
                                else
                                {
                                    strMaxSequenceID = Convert.ToString((Convert.ToInt64((dt.Rows[0]["cnt"] == null) ? 0 : dt.Rows[0]["cnt"])) + 1);
                                }
                            }
                            else
                            {
                                // An empty Cnt text also starts the sequence at 1.
                                strMaxSequenceID = "1";
                            }
                        }
                    }
                }

                // If no row matches, for example a D call for an ID that is already gone, the
                // method returns false and writes no log entry.
                mobjDataSet = mobjDataSetAccessor.GetDataTable(mstrSQL, lstSelectParameters.ToArray());
                if (mobjDataSet.Rows.Count > 0)
                {
                    // When IsIdentitySet reports false, the next AuditID is fetched and written
                    // explicitly; when it reports true, the column is left out of the insert so
                    // the database supplies it.
                    if (!mobjDataSetAccessor.IsIdentitySet("PairHolidayVolatility_Log", "AuditID")) //Present
                    {
                        mstrAuditID = Convert.ToString(DB_Com_Methods.GetNextValue(mobjDataSetAccessor, "PairHolidayVolatility_Log", "AuditID"));
                        mblnSetValue = false;
                    }
                    else
                    {
                        mblnSetValue = true;
                    }
                    // The column list and the VALUES list are built in the same order and gated by
                    // the same mblnSetValue test, so adding or moving a column means changing both
                    // lists and the parameter loop together.
                    StringBuilder sqlinsert = new StringBuilder();
                    sqlinsert.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairHolidayVolatility_Log ")
                        .Append(DB_Com_Methods.WRLC()).Append("(");
                    if (!mblnSetValue)
                    {
                        sqlinsert.Append("AuditID,");
                    }

                    sqlinsert.Append("PairHolidayVolID,Holiday_Type,Holiday_Day,Holiday_Date,Selection_Priority");
                    sqlinsert.Append(",Definition_Type,Negate_YN,Holiday_Pair,Reverse_YN,Reverse_Pair");
                    sqlinsert.Append(",Holiday_Volatility_YN,Value_Holiday_YN,Fixing_Holiday_YN,Daily_Volatility");
                    sqlinsert.Append(",Updated_By,Updated_At,Active_YN,Misc1");
                    sqlinsert.Append(",Misc2,Misc3");
                    sqlinsert.Append(",IUDType,AuditActionBy,AuditActionAt");
                    sqlinsert.Append(",AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5");
                    sqlinsert.Append(",AuditIp,Old_New_Flag,SequenceId)");
                    sqlinsert.Append(" VALUES(");
                    if (!mblnSetValue)
                    {
                        // The AuditID goes into the statement as literal text rather than as a
                        // parameter.
                        sqlinsert.Append(mstrAuditID).Append(",");
                    }


                    // @ID fills PairHolidayVolID; the remaining names repeat the source columns so
                    // the loop below can bind them by name.
                    sqlinsert.Append("@ID,");
                    sqlinsert.Append(" @Holiday_Type,");
                    sqlinsert.Append(" @Holiday_Day,");
                    sqlinsert.Append(" @Holiday_Date,");
                    sqlinsert.Append(" @Selection_Priority,");
                    sqlinsert.Append(" @Definition_Type,");
                    sqlinsert.Append(" @Negate_YN,");
                    sqlinsert.Append(" @Holiday_Pair,");
                    sqlinsert.Append(" @Reverse_YN,");
                    sqlinsert.Append(" @Reverse_Pair,");
                    sqlinsert.Append(" @Holiday_Volatility_YN,");
                    sqlinsert.Append(" @Value_Holiday_YN,");
                    sqlinsert.Append(" @Fixing_Holiday_YN,");
                    sqlinsert.Append(" @Daily_Volatility,");
                    sqlinsert.Append(" @Updated_By,");
                    sqlinsert.Append(" @Updated_At,");
                    sqlinsert.Append(" @Active_YN,");
                    sqlinsert.Append(" @Misc1,");
                    sqlinsert.Append(" @Misc2,");
                    sqlinsert.Append(" @Misc3,");
                    sqlinsert.Append(" @IUDType");
                    sqlinsert.Append(", @AuditActionBy");
                    sqlinsert.Append(", @AuditActionAt");
                    // The five AuditMisc columns are always written as empty strings.
                    sqlinsert.Append(", ''");
                    sqlinsert.Append(", ''");
                    sqlinsert.Append(", ''");
                    sqlinsert.Append(", ''");
                    sqlinsert.Append(", '',");
                    sqlinsert.Append("@AuditIp,");
                    sqlinsert.Append("@Old_New_Flag");
                    sqlinsert.Append(" ,@SequenceId)");

                    List<IDbDataParameter> lstInsertParameters = new List<IDbDataParameter>();
                    // The 20 names serve both as source column names in the selected row and,
                    // prefixed with @, as parameter names; a name missing from the selected row
                    // throws, and the method returns false.
                    foreach (string strColumn in new string[] { "ID", "Holiday_Type", "Holiday_Day", "Holiday_Date", "Selection_Priority",
                        "Definition_Type", "Negate_YN", "Holiday_Pair", "Reverse_YN", "Reverse_Pair",
                        "Holiday_Volatility_YN", "Value_Holiday_YN", "Fixing_Holiday_YN", "Daily_Volatility",
                        "Updated_By", "Updated_At", "Active_YN", "Misc1", "Misc2", "Misc3" })
                    {
                        // Convert.ToString turns DBNull into an empty string, and every value,
                        // numeric or not, is sent as DbType.String for the database to convert.
                        lstInsertParameters.Add(mobjDataSetAccessor.GetINParameter("@" + strColumn, Convert.ToString(mobjDataSet.Rows[0][strColumn]), DbType.String));
                    }
                    lstInsertParameters.Add(mobjDataSetAccessor.GetINParameter("@IUDType", mstrIUD, DbType.String));
                    lstInsertParameters.Add(mobjDataSetAccessor.GetINParameter("@AuditActionBy", strUserID, DbType.String));
                    lstInsertParameters.Add(mobjDataSetAccessor.GetINParameter("@AuditActionAt", mstrClientDate, DbType.String));
                    lstInsertParameters.Add(mobjDataSetAccessor.GetINParameter("@AuditIp", strCurrentHostIPAddress, DbType.String));
                    lstInsertParameters.Add(mobjDataSetAccessor.GetINParameter("@Old_New_Flag", mstrLog, DbType.String));
                    lstInsertParameters.Add(mobjDataSetAccessor.GetINParameter("@SequenceId", strMaxSequenceID, DbType.String));
                    // The result mirrors the success flag that ExecuteSQL reports for the log
                    // insert.
                    if (mobjDataSetAccessor.ExecuteSQL(sqlinsert.ToString(), lstInsertParameters.ToArray()))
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
            catch (Exception Ex)
            {
                // Every exception, including a null oConn or a failed conversion, ends in false,
                // so callers see only success or failure and never the cause.
                return false;
            }


        }

        /// <summary>
        /// Method to Insert and update the PairHolidaySetup Master
        /// </summary>
        /// <param name="GlobalServerDate"></param>
        /// <param name="EntityID"></param>
        /// <param name="strUserID"></param>
        /// <param name="strCurrentHostIPAddress"></param>
        /// <param name="blnCheck_IU"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public bool DB_UpdateInsertHolSetup(string GlobalServerDate, int EntityID, string strUserID,
            string strCurrentHostIPAddress, bool blnCheck_IU, DCHolidaySetup[] dt)
        {
            try
            {
                sql = new StringBuilder();
                DataTable mdtPairHolSetupGrid = new DataTable("Dummy");
                string strId, strHolidayType, strHolidayDay, strHolidayDate;
                string mstrSQL = "";
                string strSelectionPriority;
                string strDefinitionType;
                string strHolidayPair, strHolidayVolatilityYN, strNegateYN;
                string strValueHolidayYN, strActiveYN, strFixingHolidayYN, strReverseYN, strReversePair, strDailyVolatility;
                string strMisc1, strMisc2, strMisc3;
                bool blnResult = false;
                
                    dt.ToDataTable().AcceptChanges();
                // The code below reads columns named Selection, ID, HolidayType, HolidayDay,
                // HolidayDate, SelectionPriority and so on, so the DataTable built from
                // DCHolidaySetup must carry these names; only ReversePair and DailyVolatility are
                // checked for existence, and only in the update path.
                mdtPairHolSetupGrid = dt.ToDataTable();
                PelroRioBusinessDate.GetBusinessDate(EntityID, ref mstrSQL);
                        mstrSQL = "";

                        // Checks selected entries against existing rows with the same date and
                        // priority and stops at the first match; each ValidatePairHolidayVol call
                        // clears oConn in its finally block.
                        for (int i = 0; i < dt.Count(); i++)
                        {
                            if (dt[i].Selection.ToString() == "True")
                            {
                                if (ValidatePairHolidayVol(i, dt[i].HolidayDate.ToString(), dt[i].SelectionPriority.ToString()))
                                {
                                    break;
                                }
                            }
                        }

                        // This must follow the validation loop, because ValidatePairHolidayVol
                        // leaves oConn null and the writes below need an accessor.
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                        }
                        // Update mode skips rows whose Selection text is not TRUE, in any letter
                        // case.
                        if (!blnCheck_IU)
                        {
                            for (int intRowIndex = 0; intRowIndex < mdtPairHolSetupGrid.Rows.Count; intRowIndex++)
                            {
                                //*>If Check Value = true
                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["Selection"].ToString().ToUpper() == "TRUE")
                                {
                                    // The ID text drives both the WHERE clause and the UO/UN audit
                                    // lookups for this row.
                                    if (mdtPairHolSetupGrid.Rows[intRowIndex]["ID"] == null)
                                    { strId = ""; }
                                    else
                                    {
                                        strId = mdtPairHolSetupGrid.Rows[intRowIndex]["ID"].ToString();
                                    }
                                    
                                  strHolidayType = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayType"].ToString();
                                  strHolidayDay = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayDay"].ToString();
                                  strHolidayDate = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayDate"].ToString();
                                  strSelectionPriority = mdtPairHolSetupGrid.Rows[intRowIndex]["SelectionPriority"].ToString();
                                  strDefinitionType = mdtPairHolSetupGrid.Rows[intRowIndex]["DefinitionType"].ToString();
                                  strNegateYN = mdtPairHolSetupGrid.Rows[intRowIndex]["NegateYN"].ToString();
                                  strHolidayPair = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayPair"].ToString();
                                strReverseYN = mdtPairHolSetupGrid.Rows[intRowIndex]["ReverseYN"].ToString();
                                // ReversePair and DailyVolatility are optional columns here; when
                                // a column is absent or its cell compares equal to null, an empty
                                // string is used instead.
                                if (mdtPairHolSetupGrid.Columns.Contains("ReversePair"))
                                    {
                                       if (mdtPairHolSetupGrid.Rows[intRowIndex]["ReversePair"] != null)
                                        {
                                          strReversePair = mdtPairHolSetupGrid.Rows[intRowIndex]["ReversePair"].ToString();
                                        }
                                       else { strReversePair = ""; }
                                    }
                                    else { strReversePair = ""; }
                                  if (mdtPairHolSetupGrid.Columns.Contains("DailyVolatility"))
                                    {
                                       if (mdtPairHolSetupGrid.Rows[intRowIndex]["DailyVolatility"] != null)
                                        {
                                          strDailyVolatility = mdtPairHolSetupGrid.Rows[intRowIndex]["DailyVolatility"].ToString();
                                        }
                                       else { strDailyVolatility = ""; }
                                    }
                                    else { strDailyVolatility = ""; }
                                 strValueHolidayYN = mdtPairHolSetupGrid.Rows[intRowIndex]["ValueHolidayYN"].ToString();
                                  strFixingHolidayYN = mdtPairHolSetupGrid.Rows[intRowIndex]["FixingHolidayYN"].ToString();
                                  strHolidayVolatilityYN = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayVolatilityYN"].ToString();
                                  strActiveYN = mdtPairHolSetupGrid.Rows[intRowIndex]["ActiveYN"].ToString();
                                  if (mdtPairHolSetupGrid.Rows[intRowIndex]["Misc1"] == null) { strMisc1 = ""; }
                                    else { strMisc1 = mdtPairHolSetupGrid.Rows[intRowIndex]["Misc1"].ToString(); }
                                    if (mdtPairHolSetupGrid.Rows[intRowIndex]["Misc2"] == null) { strMisc2 = ""; }
                                    else { strMisc2 = mdtPairHolSetupGrid.Rows[intRowIndex]["Misc2"].ToString(); }
                                    if (mdtPairHolSetupGrid.Rows[intRowIndex]["Misc3"] == null) { strMisc3 = ""; }
                                    else { strMisc3 = mdtPairHolSetupGrid.Rows[intRowIndex]["Misc3"].ToString(); }

                                    sql = new StringBuilder();
                                    parameters = new List<IDbDataParameter>();
                                    sql.Append("UPDATE ")
                                       .Append(PELRORIO_DBN.Instance().DefinitionDBName)
                                       .Append("..PairHolidayVolatility ").Append(DB_Com_Methods.WRLC())
                                       .Append(" SET");
                                    sql.Append(" Holiday_Date = @HolidayDate");
                                    sql.Append(", Holiday_Type = @HolidayType");
                                    sql.Append(", Holiday_Day = @HolidayDay");
                                    sql.Append(", Selection_Priority = @SelectionPriority");
                                    sql.Append(", Definition_Type = @DefinitionType");
                                    sql.Append(", Negate_YN = @NegateYN");
                                    sql.Append(", Holiday_Pair = @HolidayPair");
                                    sql.Append(", Reverse_YN = @ReverseYN");
                                    sql.Append(", Reverse_Pair = @ReversePair");
                                    sql.Append(", Holiday_Volatility_YN = @HolidayVolatilityYN");
                                    sql.Append(", Value_Holiday_YN = @ValueHolidayYN");
                                    sql.Append(", Fixing_Holiday_YN = @FixingHolidayYN");
                                    // Daily_Volatility is written into the statement as a number:
                                    // "12" gives 12 and an empty value gives 0. Text that is not a
                                    // whole number, such as "1.5", or a value outside -32768 to
                                    // 32767 makes Convert.ToInt16 throw, and the outer catch
                                    // returns false before this row is written.
                                    sql.Append(", Daily_Volatility = ").Append(!(string.IsNullOrEmpty(strDailyVolatility)) ? Convert.ToInt16(strDailyVolatility) : 0);
                                    sql.Append(", Updated_By = @UpdatedBy");
                                    // Updated_At is one quoted literal made of today's date from
                                    // the local clock in dd-MMM-yyyy form plus the time of
                                    // GlobalServerDate in 12-hour hh:mm:ss tt form.
                                    // GlobalServerDate must parse with Convert.ToDateTime, or the
                                    // whole save returns false, and the month abbreviation and
                                    // AM/PM designator follow the current culture.
                                    sql.Append(" ,Updated_At='")
                                    .Append(Convert.ToDateTime(DateTime.Now).ToString("dd-MMM-yyyy")).Append(" ")
                                .Append(Convert.ToDateTime(GlobalServerDate).ToString("hh:mm:ss tt ")).Append("'");
                                    sql.Append(", Active_YN = @ActiveYN");
                                    // Misc1 to Misc3 go into the statement as quoted literals
                                    // after passing through Core_String.gFixSQLString, not as
                                    // bound parameters.
                                    sql.Append(", Misc1 = '").Append(Core_String.gFixSQLString(strMisc1)).Append("'");
                                    sql.Append(", Misc2 = '").Append(Core_String.gFixSQLString(strMisc2)).Append("'");
                                    sql.Append(", Misc3 = '").Append(Core_String.gFixSQLString(strMisc3)).Append("'");
                                    sql.Append(" WHERE ID = ").Append("@strId");

                                parameters.Add(oConn.GetINParameter("@HolidayDate", strHolidayDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@HolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@HolidayDay", strHolidayDay, DbType.String));
                                parameters.Add(oConn.GetINParameter("@SelectionPriority", strSelectionPriority, DbType.String));
                                parameters.Add(oConn.GetINParameter("@DefinitionType", strDefinitionType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@NegateYN", strNegateYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@HolidayPair", strHolidayPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@ReverseYN", strReverseYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@ReversePair", strReversePair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@HolidayVolatilityYN", strHolidayVolatilityYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@ValueHolidayYN", strValueHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@FixingHolidayYN", strFixingHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UpdatedBy", strUserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@ActiveYN", strActiveYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@strId", strId, DbType.String));
                                    // The UO audit call runs before the UPDATE so that the log
                                    // captures the row as it stands before the change; calling it
                                    // afterwards would record the new values twice.
                                    if (DB_Insert_Update_PairHolidayVolatility_AuditTrail(strCurrentHostIPAddress, strUserID, EntityID, strId, "UO"))
                                    {
                                        blnResult = true;
                                    }
                                    else
                                    {
                                        blnResult = false;
                                    }

                                    if (oConn.ExecuteSQL(sql.ToString(), parameters.ToArray()))
                                    {
                                        // The after-image is logged with UN only after a
                                        // successful UPDATE; if the UPDATE fails, the UO entry has
                                        // no matching UN entry and the row's result is false.
                                        if (DB_Insert_Update_PairHolidayVolatility_AuditTrail(strCurrentHostIPAddress, strUserID, EntityID, strId, "UN"))
                                        {
                                            blnResult = true;
                                        }
                                        else
                                        {
                                            blnResult = false;
                                        }
                                    }
                                    else
                                    {
                                        blnResult = false;
                                    }

                                }
                                
                            }
                        
                        
                        }

                        // Insert mode ignores Selection and inserts every entry in the array.
                        if (blnCheck_IU)
                        {
                            for (int intRowIndex = 0; intRowIndex < mdtPairHolSetupGrid.Rows.Count; intRowIndex++)
                            {
                                // These defaults apply when a cell compares equal to null:
                                // HolidayType Other, SelectionPriority 100, HolidayPair and
                                // ReversePair ANY - ANY, ReverseYN Y, DailyVolatility 0, and empty
                                // text for the rest.
                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayType"] == null) { strHolidayType = "Other"; }
                                else { strHolidayType = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayType"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayDay"] == null) { strHolidayDay = ""; }
                                else { strHolidayDay = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayDay"].ToString(); }

                                // A date the parser rejects is stored as an empty string instead
                                // of being sent as is.
                                if (CheckDate(mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayDate"].ToString()) == true)
                                { strHolidayDate = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayDate"].ToString(); }
                                else { strHolidayDate = ""; }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["SelectionPriority"] == null)
                                { strSelectionPriority = "100"; }
                                else { strSelectionPriority = mdtPairHolSetupGrid.Rows[intRowIndex]["SelectionPriority"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["DefinitionType"] == null)
                                { strDefinitionType = ""; }
                                else { strDefinitionType = mdtPairHolSetupGrid.Rows[intRowIndex]["DefinitionType"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["NegateYN"] == null) { strNegateYN = ""; }
                                else { strNegateYN = mdtPairHolSetupGrid.Rows[intRowIndex]["NegateYN"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayPair"] == null)
                                { strHolidayPair = "ANY - ANY"; }
                                else { strHolidayPair = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayPair"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["ReverseYN"] == null)
                                { strReverseYN = "Y"; }
                                else { strReverseYN = mdtPairHolSetupGrid.Rows[intRowIndex]["ReverseYN"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["ReversePair"] == null)
                                { strReversePair = "ANY - ANY"; }
                                else { strReversePair = mdtPairHolSetupGrid.Rows[intRowIndex]["ReversePair"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["DailyVolatility"] == null)
                                { strDailyVolatility = "0"; }
                                else
                                {
                                    strDailyVolatility = mdtPairHolSetupGrid.Rows[intRowIndex]["DailyVolatility"].ToString();
                                }

                                // The Y/N flags below also treat an empty string as missing, so ""
                                // becomes "Y" while "N" is kept.
                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["ValueHolidayYN"] == null)
                                { strValueHolidayYN = "Y"; }
                                else { strValueHolidayYN = mdtPairHolSetupGrid.Rows[intRowIndex]["ValueHolidayYN"].ToString();
                                    if (strValueHolidayYN == "")
                                    {
                                        strValueHolidayYN = "Y";
                                    }

                                }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["FixingHolidayYN"] == null)
                                { strFixingHolidayYN = "Y"; }
                                else { strFixingHolidayYN = mdtPairHolSetupGrid.Rows[intRowIndex]["FixingHolidayYN"].ToString();
                                    if (strFixingHolidayYN == "")
                                    {
                                        strFixingHolidayYN = "Y";
                                    }
                                }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayVolatilityYN"] == null)
                                { strHolidayVolatilityYN = "Y"; }
                                else { strHolidayVolatilityYN = mdtPairHolSetupGrid.Rows[intRowIndex]["HolidayVolatilityYN"].ToString();
                                    if (strHolidayVolatilityYN == "")
                                    {
                                        strHolidayVolatilityYN = "Y";
                                    }

                                }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["ActiveYN"] == null)
                                { strActiveYN = "Y"; }
                                else { strActiveYN = mdtPairHolSetupGrid.Rows[intRowIndex]["ActiveYN"].ToString();
                                    if (strActiveYN == "")
                                    {
                                        strActiveYN = "Y";
                                    }

                                }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["Misc1"] == null) { strMisc1 = ""; }
                                else { strMisc1 = mdtPairHolSetupGrid.Rows[intRowIndex]["Misc1"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["Misc2"] == null) { strMisc2 = ""; }
                                else { strMisc2 = mdtPairHolSetupGrid.Rows[intRowIndex]["Misc2"].ToString(); }

                                if (mdtPairHolSetupGrid.Rows[intRowIndex]["Misc3"] == null) { strMisc3 = ""; }
                                else { strMisc3 = mdtPairHolSetupGrid.Rows[intRowIndex]["Misc3"].ToString(); }
                               
                                parameters = new List<IDbDataParameter>();
                                   mstrSQL = " declare @maxID as integer SET @maxID= (";
                                mstrSQL += "SELECT COALESCE(MAX(ID), 0)+1 as ID from ";
                                mstrSQL += PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility); ";
                                mstrSQL += "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC();
                                mstrSQL += " (Id";
                                mstrSQL += ", Holiday_Type";
                                mstrSQL += ", Holiday_Day";
                                mstrSQL += ", Holiday_Date";
                                mstrSQL += ", Selection_Priority";
                                mstrSQL += ", Definition_Type";
                                mstrSQL += ", Negate_YN";
                                mstrSQL += ", Holiday_Pair";
                                mstrSQL += ", Reverse_YN";
                                // Reverse_Pair and Misc1 to Misc3 enter the column list only when
                                // non-empty, and the matching value is added under the same test,
                                // so both lists stay aligned; an omitted column takes the table's
                                // default.
                                mstrSQL += (string.IsNullOrEmpty(strReversePair)) ? "" : ", Reverse_Pair";
                                mstrSQL += ", Holiday_Volatility_YN";
                                mstrSQL += ", Value_Holiday_YN";
                                mstrSQL += ", Fixing_Holiday_YN";
                                mstrSQL += ", Daily_Volatility";
                                mstrSQL += ", Updated_By";
                                mstrSQL += ", Updated_At";
                                mstrSQL += ", Active_YN";
                                mstrSQL += (string.IsNullOrEmpty(strMisc1)) ? "" : ", Misc1";
                                mstrSQL += (string.IsNullOrEmpty(strMisc2)) ? "" : ", Misc2";
                                mstrSQL += (string.IsNullOrEmpty(strMisc3)) ? "" : ", Misc3";
                                mstrSQL += ") VALUES ((";
                                mstrSQL += "SELECT (ISNULL(MAX(ID),0) + 1) AS 'ID' FROM ";
                                mstrSQL += " " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility) ";
                                mstrSQL += ", @HolidayType";
                                mstrSQL += ", @HolidayDay";
                                mstrSQL += ", @HolidayDate";
                                mstrSQL += ", @SelectionPriority";
                                mstrSQL += ", @DefinitionType";
                                mstrSQL += ", @NegateYN";
                                mstrSQL += ", @HolidayPair";
                                mstrSQL += ", @ReverseYN";
                                mstrSQL += (string.IsNullOrEmpty(strReversePair)) ? "" : ", @ReversePair";
                                mstrSQL += ", @HolidayVolatilityYN";
                                mstrSQL += ", @ValueHolidayYN";
                                mstrSQL += ", @FixingHolidayYN";
                                // Daily_Volatility is inlined with the same Int16 conversion as in
                                // the update path, and the default "0" gives 0.
                                mstrSQL += ", " + ((!(string.IsNullOrEmpty(strDailyVolatility))) ? Convert.ToInt16(strDailyVolatility) : 0);
                                mstrSQL += ", @UpdatedBy";
                                // Updated_At is composed as in the update path: the local date
                                // plus the time of day from GlobalServerDate.
                                mstrSQL += ", '" + Convert.ToDateTime(DateTime.Now).ToString("dd-MMM-yyyy") + " " + Convert.ToDateTime(GlobalServerDate).ToString("hh:mm:ss tt ") + "'";
                                mstrSQL += ", @ActiveYN";
                                mstrSQL += (string.IsNullOrEmpty(strMisc1)) ? "" : ",'" + Core_String.gFixSQLString(strMisc1) + "'";
                                mstrSQL += (string.IsNullOrEmpty(strMisc2)) ? "" : ",'" + Core_String.gFixSQLString(strMisc2) + "'";
                                mstrSQL += (string.IsNullOrEmpty(strMisc3)) ? "" : ",'" + Core_String.gFixSQLString(strMisc3) + "'";
                                mstrSQL += ")";
                                parameters.Add(oConn.GetINParameter("@HolidayType", strHolidayType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@HolidayDay", strHolidayDay, DbType.String));
                                parameters.Add(oConn.GetINParameter("@HolidayDate", strHolidayDate, DbType.String));
                                parameters.Add(oConn.GetINParameter("@SelectionPriority", strSelectionPriority, DbType.String));
                                parameters.Add(oConn.GetINParameter("@DefinitionType", strDefinitionType, DbType.String));
                                parameters.Add(oConn.GetINParameter("@NegateYN", strNegateYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@HolidayPair", strHolidayPair, DbType.String));
                                parameters.Add(oConn.GetINParameter("@ReverseYN", strReverseYN, DbType.String));
                                // This parameter is bound only when the column and placeholder
                                // were added above; binding it unconditionally would send a
                                // parameter the statement never names.
                                if (!string.IsNullOrEmpty(strReversePair))
                                {
                                    parameters.Add(oConn.GetINParameter("@ReversePair", strReversePair, DbType.String));
                                }
                                parameters.Add(oConn.GetINParameter("@HolidayVolatilityYN", strHolidayVolatilityYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@ValueHolidayYN", strValueHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@FixingHolidayYN", strFixingHolidayYN, DbType.String));
                                parameters.Add(oConn.GetINParameter("@UpdatedBy", strUserID, DbType.String));
                                parameters.Add(oConn.GetINParameter("@ActiveYN", strActiveYN, DbType.String));
                                if (oConn.ExecuteSQL(mstrSQL, parameters.ToArray()))
                                {
                                    if (DB_Insert_Update_PairHolidayVolatility_AuditTrail(strCurrentHostIPAddress,
                                        strUserID, EntityID, "", "I"))
                                    {
                                        blnResult = true;
                                    }
                                    else { blnResult = false; }
                                   

                                    blnResult = true;
                                }
                                else
                                {
                                    blnResult = false;
                                }
                            }

                        }
                        // On success oConn is cleared so the next call opens a new accessor; on
                        // failure the shared field keeps the current accessor.
                        if (blnResult)
                        {
                            oConn = null;
                            return true;
                        }
                        else
                            return false;
                
            }
            catch (Exception Ex)
            {
                return false;
            }

        }

        /// <summary>
        /// Function to Delete the PairHolidaySetup Master
        /// </summary>
        /// <param name="strCurrentHostIPAddress"></param>
        /// <param name="strUserID"></param>
        /// <param name="EntityID"></param>
        /// <param name="PairHolId"></param>
        /// <returns></returns>
        public bool DB_DeletePairHolidaySetup(string strCurrentHostIPAddress, string strUserID, int EntityID, String PairHolId)
        {
            // Deletes one PairHolidayVolatility row by Id. The D audit call runs before the DELETE
            // because it must read the row to copy it into the log; if it returns false, nothing
            // is deleted and the method returns false. A fresh accessor is always created here
            // rather than reusing oConn.
            try
            {
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                    parameters = new List<IDbDataParameter>();
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    // This local string hides the shared sql field for the rest of the method.
                    string sql = "";
                    sql = "Delete FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairHolidayVolatility " + DB_Com_Methods.WRLC() + " Where Id = @PairHolId";
                    if (DB_Insert_Update_PairHolidayVolatility_AuditTrail(strCurrentHostIPAddress, strUserID, EntityID, PairHolId, "D"))
                    {
                        oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        parameters.Add(oConn.GetINParameter("@PairHolId", PairHolId, DbType.String));
                        if (oConn.ExecuteSQL(sql, parameters.ToArray()))
                        {
                            // A successful DELETE is committed; a failed one is rolled back and
                            // reported as false.
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {

                            oConn.RollBackTransaction(true);

                            return false;

                        }
                    }
                    else { return false; }

                }
            }
            catch (Exception)
            {
                // Any exception rolls back and returns false.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                if (oConn == null)
                {
                    oConn.RollBackTransaction(true);
                }
                // The shared oConn is cleared when the method ends, whatever the outcome.
                oConn = null;
            }
        }


        #region changecomboevent methods
        /// <summary>
        /// this method used to fill CurrencyCodes on combobox on change event
        /// </summary>
        /// <returns></returns>
        public DataTable FillCCY_ANYControl()
        {
            string sql = "";

            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sql = "";
                // Value is the AssetDef Id and Code shows the asset code followed by " - ANY", so
                // EUR becomes "EUR - ANY", the same text form as the "ANY - ANY" default used when
                // inserting pairs. Only assets with TypeAsset FX, F or C are listed, with no
                // ActivationFlag filter.
                sql = "SELECT Id As Value, Code + ' - ANY' as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC();
                sql += " WHERE TypeAsset in('FX','F','C') ORDER BY Code ASC";
                return oConn.GetDataTable(sql);
            }
            catch (Exception)
            {
                // Failures return null rather than throwing, so callers must check for null before
                // binding.
                return null;
            }
        }
        ///  get currency value on change event 
        public DataTable FillANY_CCYControl()
        {
            string sql = "";
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                sql = "";
                // This mirrors FillCCY_ANYControl with the wildcard first, so EUR becomes "ANY -
                // EUR", and Value is again the AssetDef Id.
                sql = " SELECT Id as Value , 'ANY - ' + Code as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC() + " WHERE TypeAsset in('FX','F','C') ORDER BY Code ASC";

                return oConn.GetDataTable(sql);
            }
            catch (Exception)
            {
                // As in FillCCY_ANYControl, a failure yields null instead of an exception.
                return null;
            }
        }
        #endregion changecomboevent methods
    }
}
