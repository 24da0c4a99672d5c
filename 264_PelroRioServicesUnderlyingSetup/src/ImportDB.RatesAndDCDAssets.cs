/*
 * Writes and reads rows for rate, currency, asset and equity setup across several databases. Each
 * method builds either parameterised SQL text or a stored-procedure call and runs it through a
 * database accessor held in the shared member objDBAcc. Most methods request an accessor only when
 * objDBAcc is null and set it back to null in finally, so the next call starts without one.
 * DB_InsertUpdate_RatesSpotRatePairCrosses has no finally and keeps its accessor. The
 * insert-or-update writers use an "I" flag or an existence check to choose between an INSERT,
 * whose key comes from an identity column or a next-value lookup, and an UPDATE keyed on a code or
 * mnemonic. Only DB_InsertUpdate_RatesSpotBidAsk and the insert path of
 * DB_InsertUpdate_DCD_CurrencyPair call CommitTransaction.
 */
using System;
using PelroRio.Services.MarketServices.DataContract;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using PelroRio.DataContracts.Common;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;

namespace PelroRio.Services.UnderlyingSetup
{
    /// <summary>
    /// Business class for all UI Operations for DataImport
    /// </summary>
    public partial class ImportDB
    {
        /// <summary>
        /// Insert or Update the Rate(Bid rate) and Pair entry
        /// </summary>
        /// <param name="I_InsertUpdateType">To specify I/U</param>
        /// <param name="mUdf_CrossDef">Instance of DCPairCrossesReq</param>
        /// <returns>Long</returns>
        internal long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            // Slots 0, 1 and 3 are filled on every path; slot 2, the explicit ID, is filled only
            // on the non-identity INSERT path. The method returns 1 or 0 as a long rather than a
            // bool.
            IDbDataParameter[] arrDBParam = new IDbDataParameter[4];
            string strSQL;
            try
            {
                // A fresh accessor for the rates database is requested on every call, replacing
                // whatever objDBAcc held; the finally block clears it again.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                // The comparison is exact, so any value other than "I", including null or a
                // lowercase "i", takes the UPDATE path.
                if (I_InsertUpdateType == "I")
                {
                    //Check if the ID column is IDENTITY column & pull the next no
                    if (objDBAcc.IsIdentitySet("Ratesspotbidask", "ID") == true)
                    {
                        //New record insert)
                        strSQL = "";
                        // With an identity ID the database assigns the key, so only the quote, a
                        // fixed DirectQuoteYN of 1 and the pair code are inserted.
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + " (\r";
                        strSQL += " SpotBidQuote";
                        strSQL += ", DirectQuoteYN";
                        strSQL += ", PairCode)";
                        strSQL += " VALUES ( ";
                        strSQL += " @RateCurrent ";
                        strSQL += ", 1 ";
                        strSQL += ", @Code";
                        strSQL += ")";
                    }
                    else
                    {
                        // Without an identity column the next ID is read before the insert and
                        // bound as text; if GetNextValue returns 42, @lngID is sent as "42". This
                        // branch does not write DirectQuoteYN.
                        int lngNextID = 0;
                        lngNextID = DB_Com_Methods.GetNextValue(objDBAcc, "Ratesspotbidask", "ID");
                        arrDBParam[2] = objDBAcc.GetINParameter("@lngID", lngNextID.ToString(), DbType.String);
                        //New record insert)
                        strSQL = "";
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + " (\r";
                        strSQL += " ID";
                        strSQL += ", SpotBidQuote";
                        strSQL += ", PairCode)";
                        strSQL += " VALUES (";
                        strSQL += "@lngID";
                        strSQL += ", @RateCurrent";
                        strSQL += ", @Code";
                        strSQL += ")";
                    }
                }
                else
                {
                    //Update
                    strSQL = "";
                    // The update changes only SpotBidQuote, on every row whose PairCode equals the
                    // request's Code.
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET";
                    strSQL += " SpotBidQuote=@RateCurrent";
                    strSQL += " WHERE PairCode=@Code";
                }
                //stored parameters
                arrDBParam[0] = objDBAcc.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), DbType.String);
                arrDBParam[1] = objDBAcc.GetINParameter("@Code", mUdf_CrossDef.Code, DbType.String);
                arrDBParam[3] = objDBAcc.GetINParameter("@SpotQuoteType", mUdf_CrossDef.QuoteType, DbType.String);               
                // A successful execute is committed with the rollback-on-error option; a failed
                // execute is rolled back before 0 is returned.
                if (objDBAcc.ExecuteSQL(strSQL, arrDBParam) == true)
                {
                    objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                    return 1;
                }
                else
                {
                    objDBAcc.RollBackTransaction(true);
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // On an exception the work is rolled back and the accessor dropped. The new
                // exception's message starts with the method name, and the original exception is
                // kept as its inner exception.
                objDBAcc.RollBackTransaction(true);
                objDBAcc = null;
                throw new Exception("Error occurred at DB_InsertUpdate_RatesSpotBidAsk :" + ex.Message, ex);
            }
            finally
            {
                {
                    // Clearing objDBAcc leaves the shared accessor empty, so methods that reuse a
                    // non-null accessor will request a new one.
                    strSQL = null;
                    objDBAcc = null;
                }
            }
        }
        /// <summary>
        /// Returns true when the rates-database table has at least one row whose I_strFieldName
        /// equals the trimmed I_strFieldValue, optionally excluding the row with ID
        /// I_strFieldIdValue. For example, field PairCode, value " AB " and ID "7" look for
        /// PairCode = AB with ID not 7, so a row being edited does not count as its own duplicate.
        /// </summary>
        internal bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strFieldIdValue = "")
        {
            string strSQL = "";
            // An accessor already held is reused; only when none is held is one for the rates
            // database requested. The finally block clears it either way.
            if (objDBAcc == null)
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            IDbDataParameter[] arrDBParam = new IDbDataParameter[2];
            System.Data.DataTable dtData = null;

            try
            {
                strSQL = "";
                // Table and field names go into the SQL text as written, so they must be real
                // table and column names; only the value is sent as a parameter.
                strSQL = "SELECT " + I_strFieldName + "  FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strFieldName + "   = @I_strFieldValue ";

                // Strings.Trim and Strings.Len treat null as empty, so a null or blank ID adds no
                // exclusion clause.
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSQL += " AND ID <> @I_strFieldIdValue ";
                }
                arrDBParam[0] = objDBAcc.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                // The ID parameter is bound even when the clause is absent, with null turned into
                // an empty string first.
                arrDBParam[1] = objDBAcc.GetINParameter("@I_strFieldIdValue", I_strFieldIdValue ?? "", DbType.String);

                dtData = objDBAcc.GetDataTable(strSQL, arrDBParam);

                if (dtData.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // Any failure of the query, such as a bad table or column name, is reported as
                // false, the same as "not found".
                return false;
            }
            finally
            {
                // Disposing the table and clearing objDBAcc run on every exit, so a caller that
                // held an accessor before this call no longer has it afterwards.
                if (dtData != null)
                {
                    dtData.Dispose();
                }
                objDBAcc = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Insert or Update the Rate(Mid rate) and Pair entry
        /// </summary>
        /// <param name="I_InsertUpdateType">To specify I/U</param>
        /// <param name="mUdf_CrossDef">Instance of DCPairCrossesReq</param>
        /// <returns>bool</returns>
        internal bool DB_InsertUpdate_RatesSpotRatePairCrosses(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            // Writes a pair's mid spot rate to RatesSpotRates: either a new row stamped with the
            // current date and time, or an update of every row whose CurrencyPairMnemonic equals
            // Code. The result of ExecuteSQL is returned as is. No commit is issued and there is
            // no finally, so after a normal return objDBAcc still holds the accessor that was
            // used.
            try
            {
                // strSQL here is the shared StringBuilder member, not a local; a new instance is
                // made so text from an earlier call is not appended to.
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                IDbDataParameter[] arrDBParam;
                // Only "I" inserts; any other value, including null, updates.
                if (I_InsertUpdateType == "I")
                {
                    // The identity check selects the branch. Both branches take CurrencyPairId from
                    // the request's ID; only the non-identity branch also supplies SpotRateId.
                    bool blnCheckIden = objDBAcc.IsIdentitySet("RatesSpotRates", "SpotRateId");
                    // Eight slots leave room for @SpotRateId; on the identity branch slot 7 stays
                    // null.
                    arrDBParam = new IDbDataParameter[8];
                    arrDBParam[0] = objDBAcc.GetINParameter("@ID", mUdf_CrossDef.ID.ToString(), DbType.String);
                    arrDBParam[1] = objDBAcc.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), DbType.String);
                    // The date is the current clock through Core_Date.PelroRioDate, the time
                    // Core_Date.PelroRioCurrentTime.
                    arrDBParam[2] = objDBAcc.GetINParameter("@CurrencyDate", Core_Date.PelroRioDate(DateTime.Now.ToString()).ToString(), DbType.String);
                    arrDBParam[3] = objDBAcc.GetINParameter("@CurrencyTime", Core_Date.PelroRioCurrentTime(), DbType.String);
                    arrDBParam[4] = objDBAcc.GetINParameter("@Asset1", mUdf_CrossDef.Asset1, DbType.String);
                    arrDBParam[5] = objDBAcc.GetINParameter("@Asset2", mUdf_CrossDef.Asset2, DbType.String);
                    arrDBParam[6] = objDBAcc.GetINParameter("@Code", mUdf_CrossDef.Code, DbType.String);

                    if (blnCheckIden == true)
                    {
                        //New record insert    
                        strSQL.Append("");
                        // Columns and placeholders must match pairwise in order: DepositCurrency
                        // takes @Asset1, AlternateCurrency takes @Asset2, and CurrencyPairMnemonic
                        // takes @Code.
                        strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC()).Append(" (");
                        strSQL.AppendLine(" CurrencyPairId");
                        strSQL.AppendLine(", CurrencySpotRate");
                        strSQL.AppendLine(", CurrencyDate");
                        strSQL.AppendLine(", CurrencyTime");
                        strSQL.AppendLine(", DepositCurrency");
                        strSQL.AppendLine(", AlternateCurrency");
                        strSQL.AppendLine(", CurrencyPairMnemonic)");
                        strSQL.AppendLine(" VALUES ( ");
                        strSQL.AppendLine("@ID");
                        strSQL.AppendLine(",@RateCurrent ");
                        strSQL.AppendLine(",@CurrencyDate ");
                        strSQL.AppendLine(",@CurrencyTime ");
                        strSQL.AppendLine(",@Asset1");
                        strSQL.AppendLine(", @Asset2");
                        strSQL.AppendLine(",@Code ");
                        strSQL.AppendLine(")");
                    }
                    else
                    {
                        int lngNextID = 0;
                        // The next SpotRateId is read on this branch and inserted along with the
                        // columns of the identity branch.
                        lngNextID = DB_Com_Methods.GetNextValue(objDBAcc, "RatesSpotRates", "SpotRateId");
                        arrDBParam[7] = objDBAcc.GetINParameter("@SpotRateId", lngNextID.ToString(), DbType.String);
                        strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC()).Append(" (");
                        strSQL.AppendLine(" SpotRateId,");
                        strSQL.AppendLine(" CurrencyPairId");
                        strSQL.AppendLine(", CurrencySpotRate");
                        strSQL.AppendLine(", CurrencyDate");
                        strSQL.AppendLine(", CurrencyTime");
                        strSQL.AppendLine(", DepositCurrency");
                        strSQL.AppendLine(", AlternateCurrency");
                        strSQL.AppendLine(", CurrencyPairMnemonic)");
                        strSQL.AppendLine(" VALUES (");
                        strSQL.AppendLine("@SpotRateId,");
                        strSQL.AppendLine("@ID");
                        strSQL.AppendLine(",@RateCurrent ");
                        strSQL.AppendLine(",@CurrencyDate ");
                        strSQL.AppendLine(",@CurrencyTime ");
                        strSQL.AppendLine(",@Asset1");
                        strSQL.AppendLine(", @Asset2");
                        strSQL.AppendLine(",@Code ");
                        strSQL.AppendLine(")");
                    }
                }
                else
                {
                    //Update
                    arrDBParam = new IDbDataParameter[7];
                    // The update binds the same seven values as the insert, so the date and time
                    // are refreshed to now along with the rate and both assets.
                    arrDBParam[0] = objDBAcc.GetINParameter("@ID", mUdf_CrossDef.ID.ToString(), DbType.String);
                    arrDBParam[1] = objDBAcc.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), DbType.String);
                    arrDBParam[2] = objDBAcc.GetINParameter("@CurrencyDate", Core_Date.PelroRioDate(DateTime.Now.ToString()).ToString(), DbType.String);
                    arrDBParam[3] = objDBAcc.GetINParameter("@CurrencyTime", Core_Date.PelroRioCurrentTime(), DbType.String);
                    arrDBParam[4] = objDBAcc.GetINParameter("@Asset1", mUdf_CrossDef.Asset1, DbType.String);
                    arrDBParam[5] = objDBAcc.GetINParameter("@Asset2", mUdf_CrossDef.Asset2, DbType.String);
                    arrDBParam[6] = objDBAcc.GetINParameter("@Code", mUdf_CrossDef.Code, DbType.String);

                    //Update
                    strSQL.Append("");
                    // Every row whose CurrencyPairMnemonic equals Code is updated; CurrencyPairId
                    // and SpotRateId are left as they are.
                    strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotRates ").Append(DB_Com_Methods.WRLC());
                    strSQL.Append(" SET");
                    strSQL.Append(" CurrencySpotRate=@RateCurrent");                    
                    strSQL.Append(", DepositCurrency=@Asset1");
                    strSQL.Append(", AlternateCurrency=@Asset2");
                    strSQL.Append(", CurrencyDate=@CurrencyDate");
                    strSQL.Append(", CurrencyTime=@CurrencyTime");
                    strSQL.Append(" WHERE CurrencyPairMnemonic= @Code ");
                }

                // A false from ExecuteSQL is passed back as false without a rollback here; only
                // the exception path rolls back.
                if (objDBAcc.ExecuteSQL(strSQL.ToString(), arrDBParam) == true)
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
                // On an exception the work is rolled back and the accessor dropped; the thrown
                // exception carries the original message text only.
                objDBAcc.RollBackTransaction(true);
                objDBAcc = null;
                throw new Exception("Error occurred at DB_InsertUpdate_RatesSpotRate :" + ex.Message);
            }
        }

        /// <summary>
        /// DCD-database counterpart of the rates check: returns true when a row's I_strFieldName
        /// equals the trimmed value, skipping the row with the given ID when one is supplied.
        /// Besides the value and ID, the field and table names are also bound as parameters, while
        /// the query uses them as text.
        /// </summary>
        internal bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strFieldIdValue = "")
        {
            string strSQL = "";
            if (objDBAcc == null)
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            IDbDataParameter[] arrDBParam = new IDbDataParameter[4];
            System.Data.DataTable dtData = null;

            try
            {
                strSQL = "";
                strSQL = "SELECT   " + I_strFieldName + "   FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + DB_Com_Methods.WNLC() + " WHERE   " + I_strFieldName + "  = @I_strFieldValue ";

                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSQL += " AND ID <> @I_strFieldIdValue ";
                }
                arrDBParam[0] = objDBAcc.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                arrDBParam[1] = objDBAcc.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                arrDBParam[2] = objDBAcc.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                arrDBParam[3] = objDBAcc.GetINParameter("@I_strFieldIdValue", I_strFieldIdValue ?? "", DbType.String);

                dtData = objDBAcc.GetDataTable(strSQL, arrDBParam);

                if (dtData.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // As in the rates version, any exception inside the try is reported as false.
                return false;
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
                // The shared accessor is cleared on every exit, whether or not this method created
                // it.
                objDBAcc = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Insert or Update the Assets entry
        /// </summary>
        /// <param name="I_InsertUpdateType">To specify I/U</param>
        /// <param name="I_strCode">To specify code</param>
        /// <param name="I_strName">To specify name</param>
        /// <param name="I_strAssetType">To specify assettype</param>
        /// <returns>bool</returns>
        internal bool DB_InsertUpdate_DCDAssets( string I_InsertUpdateType, string I_strCode, string I_strName, string I_strAssetType)
        {
            // Inserts an Assets row keyed by the next AssetID, or updates the row whose
            // PriceTicker equals I_strCode. Both paths set PriceSource to the same fixed text and
            // LastPrice to 0. The name passes through Core_String.gFixSQLString before binding;
            // the other values are bound as given. No commit or rollback is issued here.
            string strSQL = "";
            IDbDataParameter[] arrDBParam = new IDbDataParameter[4];
            try
            {
                // This stays 0 on the update path, so @lngAssetId is bound as "0" there, although
                // the UPDATE text does not reference it.
                Int32 lngNextID = 0;
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                if (I_InsertUpdateType == "I")
                {
                    // The next AssetID is read before the insert is built; if 15 is returned, the
                    // new row gets AssetID 15 and a PriceTicker equal to I_strCode.
                    lngNextID = DB_Com_Methods.GetNextValue(objDBAcc, "Assets", "AssetID");
                    //Building INSERT Statements
                    strSQL = "";
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Assets " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " (AssetID,";
                    strSQL += " AssetName,";
                    strSQL += " AssetType,";
                    strSQL += " PriceTicker,";
                    strSQL += " PriceSource,";
                    strSQL += " LastPrice)";
                    strSQL += " VALUES (";
                    strSQL += "@lngAssetId";
                    strSQL += ",@I_strName";
                    strSQL += ",@I_strAssetType";
                    strSQL += ",@I_strCode";
                    // The price source is literal text in the SQL, not a parameter; the update
                    // path writes the same text so both paths leave the column alike.
                    strSQL += ",'MANNUAL'";
                    strSQL += ",0)";
                }
                else
                {
                    //Building SQL statements for Update command
                    strSQL = "UPDATE   " + PELRORIO_DBN.Instance().DCDDBName + "..Assets " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET AssetName =@I_strName";
                    strSQL += ", AssetType = @I_strAssetType";
                    strSQL += ", PriceSource = 'MANNUAL'";
                    // LastPrice is reset to 0 on every update, not only on insert.
                    strSQL += ", LastPrice = '0'";
                    strSQL += " WHERE PriceTicker =@I_strCode";
                }
                arrDBParam[0] = objDBAcc.GetINParameter("@lngAssetId", lngNextID.ToString(), DbType.String);
                arrDBParam[1] = objDBAcc.GetINParameter("@I_strName", Core_String.gFixSQLString(I_strName), DbType.String);
                arrDBParam[2] = objDBAcc.GetINParameter("@I_strAssetType", I_strAssetType, DbType.String);
                arrDBParam[3] = objDBAcc.GetINParameter("@I_strCode", I_strCode, DbType.String);
                if (objDBAcc.ExecuteSQL(strSQL, arrDBParam) == true)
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
                objDBAcc = null;
                // The accessor is dropped and the error rethrown with the method name, keeping the
                // original as the inner exception.
                throw new Exception("Error occurred at DB_InsertUpdate_DCDAssets :" + ex.Message, ex);
            }
            finally
            {
                {
                    strSQL = null;
                    objDBAcc = null;
                }
            }
        }
        /// <summary>
        /// Insert or Update Currency Details
        /// </summary>
        /// <param name="strCurrencyName"></param>
        /// <param name="strCurrencyMnemonic"></param>
        /// <param name="strCurrencyUnit"></param>
        /// <param name="strCurrencyDaysInYear"></param>
        /// <param name="strCurrencyActivationFlag"></param>
        /// <returns>bool</returns>
        internal bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic, string strCurrencyUnit
            , string strCurrencyDaysInYear, string strCurrencyActivationFlag)
        {
            // Inserts or updates one CurrencyDetails row keyed by mnemonic. An existence check on
            // CurrencyMnemonic chooses between an INSERT with a new CurrencyID and an UPDATE of
            // name, unit, days in year and activation flag.
            string strSQL = "";
            IDbDataParameter[] arrDBParam = new IDbDataParameter[6];
            try
            {
                //declaring local variables
                string strNextID = null;
                // The existence check runs first and clears objDBAcc in its finally, so after it
                // returns, the null check below obtains a fresh DCD accessor for the write. If the
                // check's query fails, it reports false and this method takes the INSERT path.
                bool blnStatus = IsValueExistDCDDBName("DCDDBName", "CurrencyDetails", "CurrencyMnemonic", strCurrencyMnemonic);
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The next CurrencyID is fetched on both paths, but only the INSERT text uses it.
                strNextID = DB_Com_Methods.GetNextValueString(objDBAcc, "CurrencyDetails", "CurrencyID");
                if (blnStatus == false)
                {
                    //INSERT CurrencyDetails Details
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyDetails" + DB_Com_Methods.WRLC();
                    strSQL += " (CurrencyID";
                    strSQL += " , CurrencyName";
                    strSQL += " , CurrencyMnemonic";
                    strSQL += " , CurrencyUnit";
                    strSQL += " , CurrencyDaysInYear";
                    strSQL += " , CurrencyActivationFlag";
                    strSQL += " ) ";
                    strSQL += " VALUES (";
                    strSQL += "@strNextID";
                    strSQL += ",@strCurrencyName";
                    strSQL += ", @strCurrencyMnemonic";
                    strSQL += " ,  @strCurrencyUnit";
                    strSQL += " ,@strCurrencyDaysInYear";
                    strSQL += " ,   @strCurrencyActivationFlag";
                    strSQL += " )";
                }
                else
                {
                    //UPDATE CurrencyDetails
                    strSQL = "";
                    // The mnemonic is the lookup key and is not itself changed; CurrencyID is left
                    // as it is.
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyDetails " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET ";
                    strSQL += " CurrencyName = @strCurrencyName ";
                    strSQL += ", CurrencyUnit= @strCurrencyUnit ";
                    strSQL += ", CurrencyDaysInYear = @strCurrencyDaysInYear";
                    strSQL += ", CurrencyActivationFlag=@strCurrencyActivationFlag";
                    strSQL += " WHERE CurrencyMnemonic =@strCurrencyMnemonic";
                }

                arrDBParam[0] = objDBAcc.GetINParameter("@strNextID", strNextID, DbType.String);
                arrDBParam[1] = objDBAcc.GetINParameter("@strCurrencyName", Core_String.gFixSQLString(strCurrencyName), DbType.String);
                arrDBParam[2] = objDBAcc.GetINParameter("@strCurrencyMnemonic", strCurrencyMnemonic, DbType.String);
                arrDBParam[3] = objDBAcc.GetINParameter("@strCurrencyUnit", strCurrencyUnit, DbType.String);
                arrDBParam[4] = objDBAcc.GetINParameter("@strCurrencyDaysInYear", strCurrencyDaysInYear, DbType.String);
                arrDBParam[5] = objDBAcc.GetINParameter("@strCurrencyActivationFlag", strCurrencyActivationFlag, DbType.String);

                if (objDBAcc.ExecuteSQL(strSQL, arrDBParam) == true)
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
                // The exception path rolls back and rethrows with the method name; the finally
                // clears the accessor on every exit.
                objDBAcc.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_InsertUpdate_DCD_CurrencyDetails :" + ex.Message, ex);
            }
            finally
            {
                { objDBAcc = null; strSQL = null; }
            }
        }
        /// <summary>
        /// Insert or Update Currency Pair
        /// </summary>
        /// <param name="strCurrencyPairId"></param>
        /// <param name="strCurrencyDeposit"></param>
        /// <param name="strCurrencyAlternate"></param>
        /// <param name="strCurrencyPairActivationFlag"></param>
        /// <returns>bool</returns>
        internal bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit, string strCurrencyAlternate
            , string strCurrencyPairActivationFlag)
        {
            // Inserts or updates the CurrencyPair row for a deposit and alternate currency. If a
            // row with both currencies already exists, its activation flag is rewritten; otherwise
            // a row with the next CurrencyPairId is inserted. Only the insert path is committed
            // here; a failed execute or an exception rolls back.
            bool blnStatus = false;
            string strWhereCond = null;
            string strSQL = "";
            IDbDataParameter[] arrDBParam = new IDbDataParameter[4];
            try
            {
                // The existence check takes ready-made WHERE text, so quotes in each currency are
                // doubled before embedding: a deposit of A'B becomes 'A''B'. Null currencies
                // become empty strings.
                strWhereCond = "CurrencyDeposit = '" + (strCurrencyDeposit ?? "").Replace("'", "''") + "' AND CurrencyAlternate = '" + (strCurrencyAlternate ?? "").Replace("'", "''") + "'";
                // A null value with a non-empty condition makes the helper use the condition
                // alone. Its finally leaves objDBAcc null, so an accessor is requested again just
                // below.
                blnStatus = IsValueExistDCDDBName("DCDDBName", "CurrencyPair", "CurrencyDeposit", null, strWhereCond);
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // As in the currency details writer, the next ID is fetched on both paths but used
                // only by the INSERT.
                string strNextID = DB_Com_Methods.GetNextValueString(objDBAcc, "CurrencyPair", "CurrencyPairId");
                arrDBParam[0] = objDBAcc.GetINParameter("@strNextID", strNextID, DbType.String);
                arrDBParam[1] = objDBAcc.GetINParameter("@strCurrencyDeposit", strCurrencyDeposit, DbType.String);
                arrDBParam[2] = objDBAcc.GetINParameter("@strCurrencyAlternate", strCurrencyAlternate, DbType.String);
                arrDBParam[3] = objDBAcc.GetINParameter("@strCurrencyPairActivationFlag", strCurrencyPairActivationFlag, DbType.String);

                if (blnStatus == false)
                {
                    //INSERT CurrencyPair Details
                    strSQL = "";
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyPair " + DB_Com_Methods.WRLC();
                    strSQL += "  (CurrencyPairId";
                    strSQL += " , CurrencyDeposit";
                    strSQL += " , CurrencyAlternate";
                    strSQL += " , CurrencyPairActivationFlag";
                    strSQL += " ) ";
                    strSQL += " VALUES (";
                    strSQL += " @strNextID ";
                    strSQL += " ,@strCurrencyDeposit";
                    strSQL += " ,@strCurrencyAlternate";
                    strSQL += " ,@strCurrencyPairActivationFlag";
                    strSQL += " )";
                }
                else
                {
                    //UPDATE CurrencyPair
                    strSQL = "";
                    strSQL = "UPDATE  " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyPair " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET ";
                    strSQL += " CurrencyAlternate = @strCurrencyAlternate";
                    strSQL += ", CurrencyPairActivationFlag= @strCurrencyPairActivationFlag";
                    // The update matches the pair row that stands (both currencies), so only its
                    // flag changes, and CurrencyPairId is never changed.
                    strSQL += " WHERE CurrencyDeposit = @strCurrencyDeposit AND CurrencyAlternate = @strCurrencyAlternate";
                }

                if (objDBAcc.ExecuteSQL(strSQL, arrDBParam) == true)
                {
                    // Commit runs only after an INSERT; after a successful UPDATE the method
                    // returns true without committing, and the finally then clears the accessor.
                    if (blnStatus == false)
                    {
                        objDBAcc.CommitTransaction(OnErrorAction.RollBack, true);
                        objDBAcc = null;
                    }
                    return true;
                }
                else
                {
                    // A false from ExecuteSQL rolls back on either path.
                    objDBAcc.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception ex)
            {
                objDBAcc.RollBackTransaction(true);
                objDBAcc = null;
                throw new Exception("Error occurred at DB_InsertUpdate_DCD_CurrencyPair :" + ex.Message, ex);
            }
            finally
            {
                {
                    { objDBAcc = null; strSQL = null; }
                }
            }
        }
        /// <summary>
        /// Activate or Deactivate Asset def flag
        /// </summary>
        /// <param name="intID">To specify ID</param>
        /// <param name="strADFlag">To specify active flag</param>
        /// <returns>bool</returns>
        internal bool DB_ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair)
        {
            try
            {
                // Sets MakerActiveYN to strADFlag and resets IsVerify to 'N' on the AssetDef row
                // with the given ID in the definition database, returning the ExecuteSQL result.
                // The ID is bound in its string form, so 12 is sent as "12".
                IDbDataParameter[] arrDBParam = new IDbDataParameter[2];

                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The statement is built in the shared StringBuilder member, which the finally
                // sets to null.
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WRLC());
                strSQL.Append(" SET MakerActiveYN = @strADFlag , IsVerify = 'N'");
                strSQL.AppendLine("WHERE ID = @intID ");

                arrDBParam[0] = objDBAcc.GetINParameter("@strADFlag", strADFlag, DbType.String);
                arrDBParam[1] = objDBAcc.GetINParameter("@intID", intID.ToString(), DbType.String);

                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                if (objDBAcc.ExecuteSQL(strSQL.ToString(), arrDBParam) == true)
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
                // The caught exception is rethrown; the finally still clears the accessor and the
                // builder.
                throw ex;
            }
            finally
            {
                {
                    objDBAcc = null;
                    strSQL = null;
                }
            }
        }

        /// <summary>
        /// Gets Whether Value Exist In Specified DataBase Table
        /// </summary>
        /// <param name="I_strDBName">Specifies DataBase Name</param>
        /// <param name="I_strTableName">Specifies Table Name</param>
        /// <param name="I_strFieldName">Specifies Field Name</param>
        /// <param name="I_strFieldValue">Specifies Field Value</param>
        /// <param name="I_strWhereCond">Specifies Where Condition</param>
        /// <returns>Returns True for Value Exist, Flase for vice-versa</returns>
        internal bool IsValueExistDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName,
                                string I_strFieldValue = "", string I_strWhereCond = "")
        {
            // Returns true if the DCD table has any row matching either a caller-supplied WHERE
            // text or, when that is blank, I_strFieldName equal to the trimmed I_strFieldValue.
            // Here the value is embedded as a quoted literal rather than bound, so the query runs
            // with no parameters. Exceptions inside the try yield false.
            string strSQL = "";
            if (objDBAcc == null)
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            System.Data.DataTable dtData = null;

            try
            {
                strSQL = "";

                // A non-blank condition takes precedence and I_strFieldValue is ignored. The
                // condition is used exactly as given, so the caller must escape any values in it,
                // as DB_InsertUpdate_DCD_CurrencyPair does.
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    strSQL = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                }
                else
                {
                    if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                    {
                        // Single quotes are doubled before embedding, so X'Y is matched as 'X''Y';
                        // a null value is trimmed to an empty string. This path writes WITH
                        // (NOLOCK) directly instead of the WNLC() text.
                        strSQL = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " WITH (NOLOCK) WHERE " + I_strFieldName + " = '" + Strings.Trim(I_strFieldValue).Replace("'", "''") + "'";
                    }
                }

                dtData = objDBAcc.GetDataTable(strSQL);

                if (dtData.Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
                // Because objDBAcc is cleared here, callers that check for an accessor after this
                // call request a new one.
                objDBAcc = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// To Get Exchange Name from Note Master
        /// </summary>
        /// <returns>Exchange Data Table</returns>
        internal DataTable DB_GetNoteExchange()
        {
            // Runs USP_GetExchangeName with no parameters against the common database, requesting
            // a new accessor on each call.
            DataTable dtExchange = new DataTable("NoteExchange");
            try
            {
                strSQL = new StringBuilder();
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtExchange = objDBAcc.GetDataTableFromStProc("USP_GetExchangeName", null);
                // Callers receive null rather than an empty table when the procedure returns no
                // rows.
                if (dtExchange.Rows.Count > 0)
                {
                    return dtExchange;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                {
                    objDBAcc = null;
                    strSQL = null;
                    if (dtExchange != null)
                    {
                       dtExchange.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// To Insert or Update Equity Parameters and Asset Attributes
        /// </summary>
        /// <param name="dtData">Data</param>
        /// <param name="sUserId">UserId</param>
        /// <param name="sEntityId">EntityId</param>
        /// <returns>True or False</returns>
        internal bool DB_InsertUpdateEQTables(DataTable dtData, string sUserId, string sEntityId)
        {
            // Sends the whole dtData table to USPUnderlyingSetup in one call as a table-valued
            // parameter, along with the user and entity IDs, and returns the bool from
            // ExecuteStoredProc. The table's columns must fit the table type the procedure
            // declares for @UDTUnderlyingSetup; no rows are processed one by one here.
            try
            {
                strSQL = new StringBuilder();
                List<IDbDataParameter> arrDBParam = new List<IDbDataParameter>();
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                arrDBParam.Add(objDBAcc.GetUdtParameter("@UDTUnderlyingSetup", dtData, ParameterDirection.Input));
                arrDBParam.Add(objDBAcc.GetINParameter("@UserId", sUserId, DbType.String));
                arrDBParam.Add(objDBAcc.GetINParameter("@EntityId", sEntityId, DbType.String));
                return objDBAcc.ExecuteStoredProc("USPUnderlyingSetup", arrDBParam.ToArray());
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace; the finally
                // still clears the accessor.
                throw;
            }
            finally
            {
                {
                    objDBAcc = null;
                    strSQL = null;
                }
            }
        }
        /// <summary>
        /// To Get IPO Share Details
        /// </summary>
        /// <param name="sCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetIPOShareDetails(string sCode)
        {
            // Looks up one Note_Master row of type 'EQ' whose Exotic_Misc5 equals sCode and
            // returns it with renamed columns. The table is empty when nothing matches.
            List<IDbDataParameter> arrDBParam = new List<IDbDataParameter>();
            try
            {
                strSQL = new StringBuilder();
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrDBParam.Add(objDBAcc.GetINParameter("@Code", sCode, DbType.String));

                strSQL.Append(" SELECT TOP 1 Restructured_YN AS PrimaryMarket");
                strSQL.Append(" , Open_Date AS OpenDate");
                strSQL.Append(" , Close_Date AS CloseDate");
                // ISNULL supplies '0.00' for missing lower, upper and customer prices, so these
                // three result columns never come back null.
                strSQL.Append(" , ISNULL(IPO_Bid_Price_Lower,'0.00') AS MinPrice");
                strSQL.Append(" , ISNULL(IPO_Bid_Price_Upper,'0.00') AS MaxPrice");
                strSQL.Append(" , ISNULL(Customer_Price,'0.00') AS IssuePrice");
                strSQL.Append(" , Pricelist_YN AS PriceList ");
                strSQL.Append(" , First_Settle_Date AS SettlementDate");
                // Note_Master is not prefixed with a database name, unlike the other queries here,
                // so it resolves against the database of the connection in use.
                strSQL.Append(" FROM Note_Master");
                strSQL.Append(" WHERE type = 'EQ' and Exotic_Misc5 = @Code");

                return objDBAcc.GetDataTable(strSQL.ToString(), arrDBParam.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
                arrDBParam = null;
            }
        }
        /// <summary>
        /// Gets All ASset Attributes Details
        /// </summary>
        /// <returns>It Returns Data Table</returns>
        internal DataTable DB_GetAssetVariation(string MurexCode)
        {
            // Calls USP_ManageAssetAttributes with the given code and an @Operation of 1 and
            // returns the resulting table. An accessor already held is reused, and the finally
            // clears it.
            try
            {
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                return objDBAcc.GetDataTableFromStProc("USP_ManageAssetAttributes", new List<IDbDataParameter>() { objDBAcc.GetINParameter("@MurexCode", MurexCode, DbType.String),objDBAcc.GetIntParameter("@Operation", 1)
                  }.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }

    }
}
