/*
 * Writes audit rows and keeps spot rates for currency pairs in a rates table, and reads FX rates
 * back, falling back to a two-leg cross when no direct or reverse quote exists. Every method
 * shares the class field oConn: it is created lazily when null, and whichever method runs first
 * picks its database name (common for the audit insert, rates for the others). The insert/update
 * and delete methods roll back on failure and reset oConn to null, so the next call builds a fresh
 * accessor. DB_GetFXRate calls DB_GetSimpleCrossRate only after both the direct and the reversed
 * lookup find no row. All SQL text is built by string concatenation, while the values are passed
 * as parameters.
 */
using System;
using System.Text;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_PairCrosses
    {
        /// <summary>
        /// Inserts one AuditInsert row and returns true only if objAcc executes it. Three accessors
        /// are involved: oConn only builds the parameters, newconn checks the ID column and
        /// supplies the next ID, and objAcc runs the statement. Any exception, including one thrown
        /// by objAcc.ExecuteSQL, is caught and turned into false, so callers never see the cause.
        /// </summary>
        public bool DB_InsertAuditDetailsPairCrosses(string I_strAuditDBName, string Object1, string Key, string strDate, string strTime, string SQLStatement = "", string SQLStatement2 = "", IFINIQDBAccess objAcc = null, string strP_IntAuditInsertID = "", string strg_SS_Time = "", string strg_DB_User = "", string strg_DB_Type = "", string strUserID = "", string strg_AP_Mode = "", string strg_AP_Path = "", string strg_SS_IP = "", string strg_SS_OS = "", string strg_ID_1 = "", string strg_ID_2 = "", string strg_ID_3 = "")
        {
            // oConn is created here with the common database name only when no earlier call set
            // it. If a rates method ran first, that rates accessor is reused to build these
            // parameters.
            if ((oConn == null))
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            
            string strSQL = "";
            try
            {


                System.Data.IDbDataParameter[] Parameter;
                bool blnIdentitySet = false;
                // Long SQL text is split over two 200-character columns. For example, with a
                // 450-character SQLStatement, SQLStatement2 becomes characters 201–400 and
                // SQLStatement the first 200, so characters 401–450 are dropped. Any SQLStatement2
                // the caller passed is overwritten in that case.
                if (Strings.Len(SQLStatement) > 200)
                {
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Left(Strings.Mid(SQLStatement, 201, Strings.Len(SQLStatement) - 200), 200));
                    SQLStatement = Core_String.gFixSQLString(Strings.Left(SQLStatement, 200));
                }
                else
                {
                    SQLStatement = Core_String.gFixSQLString(SQLStatement);
                }
                // This runs only when SQLStatement was 200 characters or fewer. In that case a
                // caller-supplied SQLStatement2 is also cut to 200 characters.
                if (Strings.Len(SQLStatement2) > 200)
                {
                    SQLStatement2 = Core_String.gFixSQLString(Strings.Left(SQLStatement2, 200));
                }
                else
                {
                    SQLStatement2 = Core_String.gFixSQLString(SQLStatement2);
                }
                IFINIQDBAccess newconn = null;
                // A separate accessor on the common database is used for the identity check and
                // the next-ID lookup. It is never assigned to oConn.
                newconn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // blnIdentitySet decides whether the ID column is listed in the INSERT. When it is
                // true the ID is left out of both the column list and the values.
                blnIdentitySet = newconn.IsIdentitySet("AuditInsert", "ID");
                strSQL = "";
                // All 20 parameters are always created, even those the statement never references.
                // Only the names that appear in strSQL are used.
                Parameter = new System.Data.IDbDataParameter[20];
                Parameter[0] = oConn.GetINParameter("@I_strAuditDBName", I_strAuditDBName, System.Data.DbType.@String);
                Parameter[1] = oConn.GetINParameter("@Object1", Object1, System.Data.DbType.@String);
                Parameter[2] = oConn.GetINParameter("@Key", Core_String.gFixSQLString(Key), System.Data.DbType.@String);
                Parameter[3] = oConn.GetINParameter("@strDate", strDate, System.Data.DbType.@String);
                Parameter[4] = oConn.GetINParameter("@strTime", strTime, System.Data.DbType.@String);
                Parameter[5] = oConn.GetINParameter("@SQLStatement", Core_String.gFixSQLString(SQLStatement), System.Data.DbType.@String);
                Parameter[6] = oConn.GetINParameter("@SQLStatement2", Core_String.gFixSQLString(SQLStatement2), System.Data.DbType.@String);
                Parameter[7] = oConn.GetINParameter("@strP_IntAuditInsertID", strP_IntAuditInsertID, System.Data.DbType.@String);
                // The session time is reformatted only when Information.IsDate accepts it, using a
                // 12-hour clock with an AM/PM marker. For example, 14:07:09 becomes 02:07:09 PM.
                // Text it does not accept is passed through unchanged, but the column and its
                // placeholder are then left out further down.
                Parameter[8] = oConn.GetINParameter("@strg_SS_Time", Information.IsDate(strg_SS_Time) ? Strings.Format(System.Convert.ToDateTime(strg_SS_Time), "dd-MMM-yyyy hh:mm:ss tt") : strg_SS_Time, System.Data.DbType.@String);
                Parameter[9] = oConn.GetINParameter("@strg_DB_User", strg_DB_User, System.Data.DbType.@String);
                Parameter[10] = oConn.GetINParameter("@strg_DB_Type", strg_DB_Type, System.Data.DbType.@String);
                Parameter[11] = oConn.GetINParameter("@strUserID", strUserID, System.Data.DbType.@String);
                Parameter[12] = oConn.GetINParameter("@strg_AP_Mode", strg_AP_Mode, System.Data.DbType.@String);
                Parameter[13] = oConn.GetINParameter("@strg_AP_Path", strg_AP_Path, System.Data.DbType.@String);
                Parameter[14] = oConn.GetINParameter("@strg_SS_IP", strg_SS_IP, System.Data.DbType.@String);
                Parameter[15] = oConn.GetINParameter("@strg_SS_OS", strg_SS_OS, System.Data.DbType.@String);
                Parameter[16] = oConn.GetINParameter("@strg_ID_1", strg_ID_1, System.Data.DbType.@String);
                Parameter[17] = oConn.GetINParameter("@strg_ID_2", strg_ID_2, System.Data.DbType.@String);
                Parameter[18] = oConn.GetINParameter("@strg_ID_3", strg_ID_3, System.Data.DbType.@String);
                // CreatedAt is stored as text: the project's date string, a space, then the
                // project's current-time string.
                Parameter[19] = oConn.GetINParameter("@CreatedAt", Core_Date.PelroRioDate(DateTime.Now.ToString()) + " " + Core_Date.PelroRioCurrentTime(), System.Data.DbType.@String);
                if (blnIdentitySet != true)
                {
                    strSQL = "INSERT INTO  " + PELRORIO_DBN.Instance().CommonDBName + "..AuditInsert  " + DB_Com_Methods.WRLC() + " (";
                    strSQL += "ID, ";
                }
                else
                {
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..AuditInsert " + DB_Com_Methods.WRLC() + " (";

                }

                strSQL += "DBUser";
                strSQL += ", DBType";
                strSQL += ", APUser";
                strSQL += ", APMode";
                strSQL += ", APPath";
                // SSTime must be listed here under the same IsDate test used for its placeholder
                // below. That keeps the column list and the VALUES list the same length.
                if (Information.IsDate(strg_SS_Time))
                {
                    strSQL += ", SSTime";
                }
                strSQL += ", SSIP";
                strSQL += ", SSOS";
                strSQL += ", ID1";
                strSQL += ", ID2";
                strSQL += ", ID3";
                strSQL += ", ObjectName";
                strSQL += ", KeyValue";
                strSQL += ", SQLStatement";
                strSQL += ", SQLStatement2";
                strSQL += ", CreatedAt";
                strSQL += ") VALUES (";
                // When the table does not assign IDs, a literal ID value is written into the SQL
                // text rather than bound as a parameter.
                if (!blnIdentitySet)
                {
                    int intAuditInsertID;
                    // TryParse leaves intAuditInsertID at 0 for empty, non-numeric or "0" input.
                    // Any of these triggers the database lookup below.
                    int.TryParse(strP_IntAuditInsertID, out intAuditInsertID);
                    if (intAuditInsertID == 0)
                    {
                        // GetNextValue is asked for the next ID of AuditInsert.ID through newconn.
                        strP_IntAuditInsertID = System.Convert.ToString(DB_Com_Methods.GetNextValue(newconn, "AuditInsert", "ID"));
                    }
                    else
                    {
                        // A non-zero ID from the caller is treated as the last one used, so "41"
                        // produces ID 42 without querying the database.
                        strP_IntAuditInsertID = (intAuditInsertID + 1).ToString();

                    }
                    strSQL += strP_IntAuditInsertID + ", ";
                }
                strSQL += "@strg_DB_User";
                strSQL += ", @strg_DB_Type";
                strSQL += ", @strUserID";
                strSQL += ", @strg_AP_Mode";
                strSQL += ", @strg_AP_Path";
                // This mirrors the SSTime column test above, so that the columns and values pair
                // up one-to-one.
                if (Information.IsDate(strg_SS_Time))
                {
                    strSQL += ", @strg_SS_Time";
                }
                strSQL += ", @strg_SS_IP";
                strSQL += ", @strg_SS_OS";
                strSQL += ", @strg_ID_1";
                strSQL += ", @strg_ID_2";
                strSQL += ", @strg_ID_3";
                strSQL += ", @Object1";
                strSQL += ", @Key";
                strSQL += ", @SQLStatement";
                strSQL += ", @SQLStatement2";
                strSQL += ", @CreatedAt ";
                strSQL += ")";
                // Execution goes through objAcc, not oConn or newconn. A false result from
                // ExecuteSQL returns false without an exception.
                if (objAcc.ExecuteSQL(strSQL, Parameter) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// Inserts a spot-rate row when I_InsertUpdateType is exactly "I". Any other value,
        /// including null or "i", runs the update. The UPDATE matches rows on CurrencyPairMnemonic
        /// equal to the request's Code, so it changes every row with that mnemonic. Failures roll
        /// back, reset oConn and rethrow with this method's message.
        /// </summary>
        public bool DB_InsertUpdate_RatesSpotRatePairCrosses(string I_InsertUpdateType, PelroRio.Services.MarketServices.DataContract.DCPairCrossesReq mUdf_CrossDef)
        {

            try
            {
                // SQL is a class-level StringBuilder. It is replaced on each call so that text
                // from an earlier statement is not carried over.
                SQL = new StringBuilder();
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                System.Data.IDbDataParameter[] Parameter;
                if (I_InsertUpdateType == "I")
                {
                    // This asks whether RatesSpotRates assigns SpotRateId itself, which decides
                    // which INSERT shape is built below.
                    bool blnIdentitySet = oConn.IsIdentitySet("RatesSpotRates", "SpotRateId");
                    Parameter = new System.Data.IDbDataParameter[7];
                    // Every value, including the numeric ID and rate, is bound as a string.
                    // CurrencyDate and CurrencyTime are taken from the current clock through the
                    // Core_Date helpers.
                    Parameter[0] = oConn.GetINParameter("@ID", mUdf_CrossDef.ID.ToString(), System.Data.DbType.@String);
                    Parameter[1] = oConn.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), System.Data.DbType.@String);
                    Parameter[2] = oConn.GetINParameter("@CurrencyDate", Core_Date.PelroRioDate(DateTime.Now.ToString()).ToString(), System.Data.DbType.@String);
                    Parameter[3] = oConn.GetINParameter("@CurrencyTime", Core_Date.PelroRioCurrentTime(), System.Data.DbType.@String);
                    Parameter[4] = oConn.GetINParameter("@Asset1", mUdf_CrossDef.Asset1, System.Data.DbType.@String);
                    Parameter[5] = oConn.GetINParameter("@Asset2", mUdf_CrossDef.Asset2, System.Data.DbType.@String);
                    Parameter[6] = oConn.GetINParameter("@Code", mUdf_CrossDef.Code, System.Data.DbType.@String);
                    // SpotRateId is listed only when the table does not assign it, with the
                    // fetched next value.
                    if (blnIdentitySet == true)
                    {
                        SQL.Append("");
                        SQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC()).Append(" (");
                        SQL.AppendLine(" CurrencyPairId");
                        SQL.AppendLine(", CurrencySpotRate");
                        SQL.AppendLine(", CurrencyDate");
                        SQL.AppendLine(", CurrencyTime");
                        SQL.AppendLine(", DepositCurrency");
                        SQL.AppendLine(", AlternateCurrency");
                        SQL.AppendLine(", CurrencyPairMnemonic)");
                        SQL.AppendLine(" VALUES ( ");
                        SQL.AppendLine("@ID");
                        SQL.AppendLine(",@RateCurrent ");
                        SQL.AppendLine(",@CurrencyDate ");
                        SQL.AppendLine(",@CurrencyTime ");
                        SQL.AppendLine(",@Asset1");
                        SQL.AppendLine(", @Asset2");
                        SQL.AppendLine(",@Code ");
                        SQL.AppendLine(")");
                    }
                    else
                    {
                        // The next SpotRateId is read before the insert and bound as an eighth
                        // parameter.
                        int intNextVal = DB_Com_Methods.GetNextValue(oConn, "RatesSpotRates", "SpotRateId");
                        // Array.Resize keeps the seven parameters already built and adds an empty
                        // slot at index 7 for @SpotRateId.
                        Array.Resize(ref Parameter, 8);
                        Parameter[7] = oConn.GetINParameter("@SpotRateId", intNextVal.ToString(), System.Data.DbType.@String);
                        SQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC()).Append(" (");
                        SQL.AppendLine(" SpotRateId");
                        SQL.AppendLine(", CurrencyPairId");
                        SQL.AppendLine(", CurrencySpotRate");
                        SQL.AppendLine(", CurrencyDate");
                        SQL.AppendLine(", CurrencyTime");
                        SQL.AppendLine(", DepositCurrency");
                        SQL.AppendLine(", AlternateCurrency");
                        SQL.AppendLine(", CurrencyPairMnemonic)");
                        SQL.AppendLine(" VALUES (");
                        SQL.AppendLine("@SpotRateId");
                        SQL.AppendLine(",@ID");
                        SQL.AppendLine(",@RateCurrent ");
                        SQL.AppendLine(",@CurrencyDate ");
                        SQL.AppendLine(",@CurrencyTime ");
                        SQL.AppendLine(",@Asset1");
                        SQL.AppendLine(", @Asset2");
                        SQL.AppendLine(",@Code ");
                        SQL.AppendLine(")");
                    }
                }
                else
                {
                    // The update builds the same seven parameters, but the statement uses only
                    // those named in its SET and WHERE clauses.
                    Parameter = new System.Data.IDbDataParameter[7];
                    Parameter[0] = oConn.GetINParameter("@ID", mUdf_CrossDef.ID.ToString(), System.Data.DbType.@String);
                    Parameter[1] = oConn.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), System.Data.DbType.@String);
                    Parameter[2] = oConn.GetINParameter("@CurrencyDate", Core_Date.PelroRioDate(DateTime.Now.ToString()).ToString(), System.Data.DbType.@String);
                    Parameter[3] = oConn.GetINParameter("@CurrencyTime", Core_Date.PelroRioCurrentTime(), System.Data.DbType.@String);
                    Parameter[4] = oConn.GetINParameter("@Asset1", mUdf_CrossDef.Asset1, System.Data.DbType.@String);
                    Parameter[5] = oConn.GetINParameter("@Asset2", mUdf_CrossDef.Asset2, System.Data.DbType.@String);
                    Parameter[6] = oConn.GetINParameter("@Code", mUdf_CrossDef.Code, System.Data.DbType.@String);
                    SQL.Append("");
                    SQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC());
                    SQL.Append(" SET");
                    SQL.Append(" CurrencySpotRate=@RateCurrent");
                    SQL.Append(", DepositCurrency=@Asset1");
                    SQL.Append(", AlternateCurrency=@Asset2");
                    SQL.Append(", CurrencyDate=@CurrencyDate");
                    SQL.Append(", CurrencyTime=@CurrencyTime");
                    // The WHERE clause uses CurrencyPairMnemonic only. The pair ID and SpotRateId
                    // are not part of the match, so the update writes the same rate, currencies,
                    // date and time into every matching row.
                    SQL.Append(" WHERE CurrencyPairMnemonic= @Code ");
                }


                // A false result from ExecuteSQL is returned as false. Only exceptions take the
                // rollback path below.
                if (oConn.ExecuteSQL(SQL.ToString(), Parameter) == true)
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
                // RollBackTransaction(true) is called on the shared accessor. oConn is then
                // cleared so the next call creates a new one.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_RatesSpotRate :" + ex.Message);
            }
        }

        /// <summary>
        /// Deletes every row in a rates table whose given column equals I_strFieldValue. It returns
        /// true only when ExecuteSQL reports success.
        /// </summary>
        public bool DB_Delete_Rate_Record(string I_strTableName, string I_strFieldName, string I_strFieldValue)
        {
            if ((oConn == null))
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            string strSQL = "";
            try
            {
                // Three parameters are created, but only @I_strFieldValue is referenced in the
                // statement. The table and column names cannot be bound as parameters, so they are
                // written into the text instead.
                System.Data.IDbDataParameter[] Parameter = new System.Data.IDbDataParameter[3];
                Parameter[0] = oConn.GetINParameter("@I_strTableName", I_strTableName, System.Data.DbType.@String);
                Parameter[1] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, System.Data.DbType.@String);
                Parameter[2] = oConn.GetINParameter("@I_strFieldValue", I_strFieldValue, System.Data.DbType.@String);
                strSQL = "";
                // The table and column names go through QuoteIdentifier, which wraps them in
                // brackets. The value is compared through the bound parameter.
                strSQL = "DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + QuoteIdentifier(I_strTableName) + " WITH(ROWLOCK)  WHERE " + QuoteIdentifier(I_strFieldName) + "  = @I_strFieldValue";
                
                if (oConn.ExecuteSQL(strSQL, Parameter) == true)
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
                // As with the insert/update, the shared accessor is rolled back and cleared. Here
                // the original exception is kept as the inner exception.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_Delete_Rate_Record :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles every closing bracket inside it. For
        /// example, a]b becomes [a]]b], and null gives [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }



        /// <summary>
        /// Get FX Rate from the Rates based on the two currencies.
        /// </summary>
        public double DB_GetFXRate(string strCcy1, string strCcy2, long ManualEntryOnOff = 0L, long hwnd = 0L)

        {

            // oConn is created with the rates database name only when it is still null.
            if ((oConn == null))
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            string strSQL = "";

            try
            {
                // The currency codes are trimmed for the query. The equality check below, however,
                // compares the untrimmed arguments.
                System.Data.IDbDataParameter[] Parameter = new System.Data.IDbDataParameter[2];
                Parameter[0] = oConn.GetINParameter("@strCcy1", Strings.Trim(strCcy1), System.Data.DbType.@String);
                Parameter[1] = oConn.GetINParameter("@strCcy2", Strings.Trim(strCcy2), System.Data.DbType.@String);
                double dblFxRate = 0;

                System.Data.DataTable objRs = null;
                // Equal codes return 1 without a query. "USD" and "USD " differ here, so that pair
                // still goes to the database, where the trimmed codes are compared.
                if ((strCcy1 == strCcy2))
                {
                    return 1;
                }
                strSQL = "";
                // This is the direct lookup: Ccy1 as deposit and Ccy2 as alternate. Ordering by
                // SpotRateId descending makes row 0 the row with the highest SpotRateId.
                strSQL = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates with(nolock) WHERE DepositCurrency= @strCcy1 and AlternateCurrency= @strCcy2 ORDER BY  (SpotRateId) DESC";
                objRs = oConn.GetDataTable(strSQL, Parameter);
                // When any direct row exists, its rate is used even if it is NULL. A NULL gives 0,
                // and the reverse lookup is not tried.
                if (objRs.Rows.Count > 0)
                {
                    if (!Information.IsDBNull(objRs.Rows[0]["CurrencySpotRate"]))
                    {
                        dblFxRate = System.Convert.ToDouble(objRs.Rows[0]["CurrencySpotRate"]);
                    }
                    else
                    {
                        dblFxRate = 0;
                    }
                }
                else
                {
                    // Fresh parameter objects are built for the second query rather than reusing
                    // the array passed to the first GetDataTable call.
                    Parameter = new System.Data.IDbDataParameter[2];
                    Parameter[0] = oConn.GetINParameter("@strCcy1", Strings.Trim(strCcy1), System.Data.DbType.@String);
                    Parameter[1] = oConn.GetINParameter("@strCcy2", Strings.Trim(strCcy2), System.Data.DbType.@String);
                    strSQL = "";
                    // This is the reverse lookup, with the currencies swapped, and again the row
                    // with the highest SpotRateId comes first.
                    strSQL = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates with(nolock) WHERE DepositCurrency= @strCcy2  and AlternateCurrency = @strCcy1 order by  (SpotRateId) desc";
                    objRs = oConn.GetDataTable(strSQL, Parameter);
                    if (objRs.Rows.Count > 0)
                    {
                        if (!Information.IsDBNull(objRs.Rows[0]["CurrencySpotRate"]))
                        {
                            // A reverse quote is inverted only when it is positive, which avoids
                            // dividing by zero. Zero, negative or NULL rates give 0.
                            if (System.Convert.ToDouble(objRs.Rows[0]["CurrencySpotRate"]) > 0)
                            {
                                // For example, with no EUR/USD row but a USD/EUR row at 1.25, the
                                // result is 1 / 1.25 = 0.8.
                                dblFxRate = 1 / System.Convert.ToDouble(objRs.Rows[0]["CurrencySpotRate"]);
                            }
                            else
                            {
                                dblFxRate = 0;
                            }
                        }
                        else
                        {
                            dblFxRate = 0;
                        }
                    }
                    else
                    {
                        //Simple Cross Rate if single cross
                        dblFxRate = -1;
                        // Only when both lookups find no row at all does the method fall back to a
                        // single-intermediate cross. That cross returns 0 when no pairing exists.
                        dblFxRate = DB_GetSimpleCrossRate(strCcy1, strCcy2);
                    }
                }

                return dblFxRate;



            }
            catch (Exception ex)
            {

                // The inner exception is kept. Unlike the write methods, this method leaves oConn
                // as it is.
                throw new Exception("Error occurred at DB_GetFXRate :" + ex.Message, ex);
            }

        }


        /// <summary>
        /// Get Simple Cross Rate
        /// User Gives two currencies, It will do analysis which side or currency is cross rated and
        /// who is cross rate, But is it simple cross rate? means is any additional cross rate is required
        /// </summary>
        public double DB_GetSimpleCrossRate(string strCcy1, string strCcy2)
        {
            // 0 is returned when no cross pattern matches, when a needed leg rate is NULL, or when
            // a divisor leg is 0.
            double dblGetSimpleCrossRate = 0;
            string strSQL;
            try
            {

                double dblRate1 = 0;
                double dblRate2 = 0;
                System.Data.DataTable objRs = null;
                System.Data.DataTable objRs1 = null;

                // The shared accessor is created with the rates database name when it is still
                // null.
                if ((oConn == null))
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                System.Data.IDbDataParameter[] Parameter = new System.Data.IDbDataParameter[2];
                Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                strSQL = "";

                // First pattern: a chained pair Ccy1→X in A and X→Ccy2 in B. This query only tests
                // whether such a pair of rows exists; its rates are read by the queries that
                // follow.
                strSQL = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                strSQL += " Where A.DepositCurrency = @strCcy1";
                strSQL += " And B.AlternateCurrency = @strCcy2";
                strSQL += " And A.AlternateCurrency = B.DepositCurrency";

                objRs = oConn.GetDataTable(strSQL, Parameter);

                if (objRs.Rows.Count > 0)
                {
                    Parameter = new System.Data.IDbDataParameter[2];
                    Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                    Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                    strSQL = "";
                    // Each leg is read by its own query, both newest A row first, so the two
                    // legs come from the same pairing.
                    strSQL = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    strSQL += " Where A.DepositCurrency = @strCcy1";
                    strSQL += " And B.AlternateCurrency = @strCcy2";
                    strSQL += " And A.AlternateCurrency = B.DepositCurrency";
                    // Row 0 is the A row with the highest SpotRateId among all matching pairings.
                    strSQL += " Order By (A.spotRateId) Desc";
                    objRs = oConn.GetDataTable(strSQL, Parameter);
                    if (objRs.Rows.Count > 0)
                    {
                        if (!Information.IsDBNull(objRs.Rows[0]["ASpotRate"]))
                        {
                            dblRate1 = System.Convert.ToDouble(objRs.Rows[0]["ASpotRate"]);
                        }
                        else
                        {
                            dblRate1 = 0;
                        }
                    }
                    else
                    {
                        dblRate1 = 0;
                    }

                    Parameter = new System.Data.IDbDataParameter[2];
                    Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                    Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                    strSQL = "";
                    strSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    strSQL += " Where A.DepositCurrency = @strCcy1";
                    strSQL += " And B.AlternateCurrency = @strCcy2";
                    strSQL += " And A.AlternateCurrency = B.DepositCurrency";
                    // B is ordered after A's SpotRateId, so this row 0 comes from the highest A
                    // first, then the highest B that chains with it.
                    strSQL += " Order By (A.spotRateId) Desc, (B.spotRateId) Desc";
                    objRs1 = oConn.GetDataTable(strSQL, Parameter);
                    if (objRs1.Rows.Count > 0)
                    {
                        if (!Information.IsDBNull(objRs1.Rows[0]["BSpotRate"]))
                        {
                            dblRate2 = System.Convert.ToDouble(objRs1.Rows[0]["BSpotRate"]);
                        }
                        else
                        {
                            dblRate2 = 0;
                        }
                    }
                    else
                    {
                        dblRate2 = 0;
                    }

                    // Chained legs multiply. For example, EUR→USD 1.10 and USD→JPY 150 give
                    // EUR→JPY 165. A NULL leg makes the product 0.
                    dblGetSimpleCrossRate = dblRate1 * dblRate2;

                }
                else
                {


                    Parameter = new System.Data.IDbDataParameter[2];
                    Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                    Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                    strSQL = "";
                    // Second pattern: both currencies are quoted against a shared X, Ccy1→X in A
                    // and Ccy2→X in B. It is tried only when the first pattern found no row.
                    strSQL = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    strSQL += " Where A.DepositCurrency = @strCcy1";
                    strSQL += " And B.DepositCurrency = @strCcy2";
                    strSQL += " And A.AlternateCurrency = B.AlternateCurrency";
                    objRs = oConn.GetDataTable(strSQL, Parameter);
                    if (objRs.Rows.Count > 0)
                    {
                        Parameter = new System.Data.IDbDataParameter[2];
                        Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                        Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                        strSQL = "";
                        // Both leg reads in this pattern repeat the same join and ordering as the
                        // first pattern, so the two values come from one pairing.
                        strSQL = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        strSQL += " Where A.DepositCurrency = @strCcy1";
                        strSQL += " And B.DepositCurrency = @strCcy2";
                        strSQL += " And A.AlternateCurrency = B.AlternateCurrency";
                        strSQL += " Order By (A.spotrateid) Desc";
                        objRs = oConn.GetDataTable(strSQL, Parameter);
                        if (objRs.Rows.Count > 0)
                        {
                            if (!Information.IsDBNull(objRs.Rows[0]["ASpotRate"]))
                            {
                                dblRate1 = System.Convert.ToDouble(objRs.Rows[0]["ASpotRate"]);
                            }
                            else
                            {
                                dblRate1 = 0;
                            }
                        }
                        else
                        {
                            dblRate1 = 0;
                        }

                        Parameter = new System.Data.IDbDataParameter[2];
                        Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                        Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                        strSQL = "";
                        strSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        strSQL += " Where A.DepositCurrency = @strCcy1";
                        strSQL += " And B.DepositCurrency = @strCcy2";
                        strSQL += " And A.AlternateCurrency = B.AlternateCurrency";
                        strSQL += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";
                        objRs1 = oConn.GetDataTable(strSQL, Parameter);
                        if (objRs1.Rows.Count > 0)
                        {
                            if (!Information.IsDBNull(objRs1.Rows[0]["BSpotRate"]))
                            {
                                dblRate2 = System.Convert.ToDouble(objRs1.Rows[0]["BSpotRate"]);
                            }
                            else
                            {
                                dblRate2 = 0;
                            }
                        }
                        else
                        {
                            dblRate2 = 0;
                        }
                        // A zero B leg leaves the result at 0 instead of dividing by it.
                        if (dblRate2 != 0)
                        {
                            // Ccy1/Ccy2 = (Ccy1/X) ÷ (Ccy2/X). For example, EUR→USD 1.10 and
                            // GBP→USD 1.25 give 1.10 / 1.25 = 0.88.
                            dblGetSimpleCrossRate = dblRate1 * (1 / dblRate2);
                        }
                    }
                    else
                    {
                        Parameter = new System.Data.IDbDataParameter[2];
                        Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                        Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                        strSQL = "";
                        // Third pattern: a shared X quoted against both currencies, X→Ccy1 in A
                        // and X→Ccy2 in B. When this also finds no row, nothing is assigned and
                        // the result stays 0.
                        strSQL = "Select A.CurrencySpotRate as ASpotRate,* From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        strSQL += " Where A.AlternateCurrency = @strCcy1";
                        strSQL += " And B.AlternateCurrency = @strCcy2";
                        strSQL += " And A.DepositCurrency = B.DepositCurrency";
                        strSQL += " Order By (A.spotrateid) Desc";
                        objRs = oConn.GetDataTable(strSQL, Parameter);
                        if (objRs.Rows.Count > 0)
                        {
                            if (!Information.IsDBNull(objRs.Rows[0]["ASpotRate"]))
                            {
                                dblRate1 = System.Convert.ToDouble(objRs.Rows[0]["ASpotRate"]);
                            }
                            else
                            {
                                dblRate1 = 0;
                            }

                            Parameter = new System.Data.IDbDataParameter[2];
                            Parameter[0] = oConn.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.@String);
                            Parameter[1] = oConn.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.@String);
                            strSQL = "";
                            // The B leg uses the same join, ordered by A first, then B,
                            // descending.
                            strSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            strSQL += " Where A.AlternateCurrency = @strCcy1";
                            strSQL += " And B.AlternateCurrency = @strCcy2";
                            strSQL += " And A.DepositCurrency = B.DepositCurrency";
                            strSQL += " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";
                            objRs1 = oConn.GetDataTable(strSQL, Parameter);
                            if (objRs.Rows.Count > 0)
                            {
                                if (!Information.IsDBNull(objRs1.Rows[0]["BSpotRate"]))
                                {
                                    dblRate2 = System.Convert.ToDouble(objRs1.Rows[0]["BSpotRate"]);
                                }
                                else
                                {
                                    dblRate2 = 0;
                                }
                            }
                            else
                            {
                                dblRate2 = 0;
                            }
                            // A zero or NULL A leg leaves the result at 0.
                            if (dblRate1 != 0)
                            {
                                // The inverted A leg gives Ccy1→X, and multiplying by B gives
                                // Ccy1→Ccy2. For example, USD→EUR 0.90 and USD→JPY 135 give (1 /
                                // 0.90) × 135 = 150.
                                dblGetSimpleCrossRate = (1 / dblRate1) * dblRate2;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is wrapped with this method's name, the inner exception is kept, and
                // oConn is left as it is.
                throw new Exception("Error occurred at DB_GetSimpleCrossRate :" + ex.Message, ex);
            }
            // The return is placed after the try block, so every branch that did not throw falls
            // through to here with whatever value was assigned, 0 by default.
            return dblGetSimpleCrossRate;
        }
    }
	
}
