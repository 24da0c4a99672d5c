/*
 * Writes and checks reference rows across several databases: spot bid quotes in the rates
 * database; assets, currencies and currency pairs in the DCD database. It also reads lookup lists
 * from the common and definition databases. Every method shares the partial class's oConn
 * accessor. oConn is created only when null, against the database named by whichever method runs
 * first, and is reused afterwards. Each write method sets oConn back to null after an exception,
 * so the next call builds a new accessor. Insert-or-update methods pick an INSERT or an UPDATE
 * from a type flag or from a prior existence check, bind their values as named parameters and run
 * one statement. The IsValueExist family builds a SELECT on the named table and field and reports
 * whether any row came back.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using Microsoft.VisualBasic;
using PelroRio.Services.MarketServices.SpreadEngine;
using System.Text;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_AssetDef
    {
        #region "Start of Functions"
        /// <summary>
        /// The flag "I" inserts a new Ratesspotbidask row. Any other value, including null, updates
        /// the quote of the rows whose PairCode equals mUdf_CrossDef.Code. The result is 1 after
        /// ExecuteSQL reports success and the transaction is committed, and 0 after it reports
        /// failure and the transaction is rolled back.
        /// </summary>
        internal long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType, MarketServices.DataContract.DCPairCrossesReq mUdf_CrossDef)
        {
            string strSQL = "";
            // An accessor already created by an earlier call is reused even if it was opened on
            // another database. The statements below name the rates database explicitly with "..",
            // so they are routed there by the qualified table name.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            // There are three slots: slots 0 and 1 hold the rate and pair code bound on every
            // path. Slot 2 holds the explicit ID and is filled only on the non-identity insert
            // path; elsewhere it stays null.
            IDbDataParameter[] mAraParam = new IDbDataParameter[3];

            try
            {
                if (I_InsertUpdateType == "I")
                {
                    // When ID is an identity column, the database assigns it and the statement
                    // leaves ID out. Otherwise the next value is fetched and written explicitly in
                    // the else branch.
                    if (oConn.IsIdentitySet("Ratesspotbidask", "ID"))
                    {
                    
                        strSQL = "";
                        // The identity insert also writes the literal 1 into DirectQuoteYN. The
                        // "\r" only breaks the SQL text across lines.
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + " (" + "\r";
                               strSQL+=" SpotBidQuote";
                               strSQL+=", DirectQuoteYN";
                            
                               strSQL+=", PairCode)";
                               strSQL+=" VALUES ( ";
                               strSQL+=" @RateCurrent ";
                               strSQL+=", 1 ";
                               strSQL+=", @Code";
                               strSQL+=")";
            }
                    else
                    {
                        int IvarNextID = 0;
                        // The next ID is read before the statement runs and is bound as text
                        // through @lngID, which only the explicit-ID INSERT references.
                        IvarNextID = DB_Com_Methods.GetNextValue(oConn, "Ratesspotbidask", "ID");
                        mAraParam[2] = oConn.GetINParameter("@lngID", IvarNextID.ToString(), DbType.String);
                        strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + " (" + "\r";
                        strSQL+=" ID";
                        strSQL+=", SpotBidQuote";
                            
                               strSQL+=", PairCode)";
                               strSQL+=" VALUES (";
                              strSQL+="@lngID";
                              strSQL+=", @RateCurrent";
                               
                                strSQL+=", @Code";
                               
                               strSQL+=")";
                    }
                }
                else
                {
                    strSQL = "";
                    // The update changes only SpotBidQuote, and it does so on every row whose
                    // PairCode matches.
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + "\r";
                    strSQL+=" SET";
                    strSQL+=" SpotBidQuote=@RateCurrent";
                    strSQL+=" WHERE PairCode=@Code";
                }

                // Common parameters for the both insert and Update

                mAraParam[0] = oConn.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), DbType.String);
                mAraParam[1] = oConn.GetINParameter("@Code", mUdf_CrossDef.Code, DbType.String);

                // The commit or rollback is driven solely by ExecuteSQL's boolean; no exception is
                // needed to undo a failed statement.
                if (oConn.ExecuteSQL(strSQL, mAraParam))
                {
                    oConn.CommitTransaction();
                    return 1;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return 0;
                }

            }
            catch (Exception ex)
            {
                // The transaction is rolled back and the accessor dropped before rethrowing. The
                // original exception is kept as the inner exception, behind a message that names
                // this method.
                oConn.RollBackTransaction();
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_RatesSpotBidAsk :" + ex.Message, ex);
            }

        }


        /// <summary>
        /// This function will Insert the Record to the Assets Table
        /// </summary>
        internal bool DB_InsertUpdate_DCDAssets(string I_InsertUpdateType, string I_strCode, string I_strName, string I_strAssetType)
        {
            // The flag "I" inserts an Assets row whose AssetID comes from GetNextValue, with
            // PriceSource set to the literal 'MANNUAL' and LastPrice set to 0. Any other flag
            // overwrites name, type, source and price on the rows whose PriceTicker equals
            // I_strCode. The method returns ExecuteSQL's boolean as-is.
            string strSQL = "";
            IDbDataParameter[] mAraParam = new IDbDataParameter[4];
            try
            {
                // IvarNextID stays 0 on the update path. @lngAssetId is then still bound as "0",
                // but the UPDATE text never references it.
                int IvarNextID = 0;
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
             
                if (I_InsertUpdateType == "I")
                {
                    
                    IvarNextID = DB_Com_Methods.GetNextValue(oConn, "Assets", "AssetID");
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
                    // I_strCode is stored as PriceTicker. The update path uses that same column as
                    // its match key, so updating a ticker that has no row changes nothing.
                    strSQL += ",@I_strCode";
                    strSQL += ",'MANNUAL'";
                    strSQL += ",0)";
                }
                else
                {
                    strSQL = "UPDATE   " + PELRORIO_DBN.Instance().DCDDBName + "..Assets " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET AssetName =@I_strName";
                    strSQL += ", AssetType = @I_strAssetType";
                    strSQL += ", PriceSource = 'MANNUAL'";
                    strSQL += ", LastPrice = '0'";
                    strSQL += " WHERE PriceTicker =@I_strCode";
                }

               // All four parameters are bound on both paths; each statement picks up only the
               // placeholders it contains.
               mAraParam[0] = oConn.GetINParameter("@lngAssetId", IvarNextID.ToString(), DbType.String);
               // Only the asset name passes through Core_String.gFixSQLString before binding; type
               // and ticker are bound as given.
               mAraParam[1] = oConn.GetINParameter("@I_strName", Core_String.gFixSQLString(I_strName), DbType.String);
                mAraParam[2] = oConn.GetINParameter("@I_strAssetType", I_strAssetType, DbType.String);
                
                mAraParam[3] = oConn.GetINParameter("@I_strCode", I_strCode, DbType.String);


                if (oConn.ExecuteSQL(strSQL, mAraParam))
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
                // No rollback is attempted here. The accessor is only discarded, so the next call
                // creates a fresh one, and the wrapped exception is rethrown.
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_DCDAssets :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the active equity classes with their risk scores
        /// </summary>
        internal DataTable DB_EquityClassMaster()
        {

            // Returns the distinct pairs of class name and risk score among rows whose
            // ECM_Active_YN is 'Y'. Grouping on both columns collapses exact duplicates, but a
            // class stored with two different scores comes back as two rows.
            DataTable dt = new DataTable("Dt");
            // The accessor is created outside the try. An error while creating it therefore
            // propagates unwrapped instead of through the catch below.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            string strSQL = "";
            try
            {
                strSQL = "";
                strSQL=" SELECT ECM_Class_Name,ECM_Risk_Score FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Equity_Class_Master] WITH (NOLOCK)";
                strSQL+=" WHERE ECM_Active_YN ='Y'";
                strSQL+=" GROUP BY ECM_Class_Name, ECM_Risk_Score";
                       
                dt = oConn.GetDataTable(strSQL);
                // When no active class exists, the method returns null rather than the empty
                // table, so callers must test for null before reading Rows.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_EquityClassMaster :" + ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns the cross definition rows for the given currency pair code
        /// </summary>
        /// <param name="I_strPair"></param>
        internal DataTable DB_Read_CrsosDef_CcyPair_Data(string I_strPair)
        {

            // Returns every column of the CrossDef rows whose Code equals I_strPair, or null when
            // none match.
            DataTable dt = new DataTable("Dt");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string strSQL = "";
            IDbDataParameter[] MAraParam = new IDbDataParameter[1];
            try
            {
                strSQL = "";
                // Unlike the write methods, this query adds no WRLC or WNLC text; it uses a
                // literal with(nolock) hint.
                strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) " + "WHERE Code=@I_strPair";
                MAraParam[0] = oConn.GetINParameter("@I_strPair", I_strPair, DbType.String);
                dt = oConn.GetDataTable(strSQL, MAraParam);
                // Any exception is swallowed and also gives null. A null result therefore cannot
                // tell a missing pair from a failed query.
                if (dt.Rows.Count > 0)
                {
                    return dt;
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
        }

        /// <summary>
        /// Gets Bloomberg Code
        /// </summary>
        /// <param name="Id"></param>
        internal DataTable DB_getBloombergandISINCode(string Id)
        {
            
            // Looks up one AssetDef row by ID. The aliases are crossed relative to the column
            // names: Bloomberg_Code comes back in the column "value" and ISIN_code in "code".
            DataTable dt = new DataTable("Dt");
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string strSQL = "";
            IDbDataParameter[] MAraParam = new IDbDataParameter[1];
            try
            {
                strSQL = "";
                strSQL = "SELECT Bloomberg_Code as value ,ISIN_code as code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + "with(nolock) " + "WHERE ID =@Id";
                // The ID is bound as a string parameter, whatever type the caller's value had
                // before conversion.
                MAraParam[0] = oConn.GetINParameter("@Id", Id, DbType.String);
                dt = oConn.GetDataTable(strSQL, MAraParam);
                // Both an empty result and any exception yield null.
                if (dt.Rows.Count > 0)
                {
                    return dt;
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

        }

        /// <summary>
        /// Upserts a CurrencyDetails row keyed by mnemonic. If strCurrencyMnemonic is not yet in
        /// CurrencyMnemonic, a row is inserted with the next CurrencyID. Otherwise name, unit,
        /// days-in-year and activation flag are overwritten on the matching rows. All values are
        /// bound as strings, and the result is ExecuteSQL's boolean.
        /// </summary>
        internal bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic,
        string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag)
        {

            string strSQL = "";
            IDbDataParameter[] mAraParam = new IDbDataParameter[6];
            try
            {
                string strNextID = null;
                // The existence check runs before oConn is ensured; IsValueExistDCDDBName creates
                // the accessor itself when it is null. Because that check turns any error into
                // false, a failed lookup sends this method down the INSERT path.
                bool varIsExist = IsValueExistDCDDBName("DCDDBName", "CurrencyDetails", "CurrencyMnemonic", strCurrencyMnemonic);

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // The next ID is fetched on both paths, but only the INSERT references @strNextID.
                strNextID = DB_Com_Methods.GetNextValueString(oConn, "CurrencyDetails", "CurrencyID");

                if (!varIsExist)
                {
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
                    strSQL = "";
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyDetails " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET ";
                    strSQL += " CurrencyName = @strCurrencyName ";
                    strSQL += ", CurrencyUnit= @strCurrencyUnit ";
                    strSQL += ", CurrencyDaysInYear = @strCurrencyDaysInYear";
                    strSQL += ", CurrencyActivationFlag=@strCurrencyActivationFlag";
                    // The mnemonic is the match key and is not itself updated, so an existing row
                    // keeps its mnemonic and CurrencyID.
                    strSQL += " WHERE CurrencyMnemonic =@strCurrencyMnemonic";
                }

                mAraParam[0] = oConn.GetINParameter("@strNextID", strNextID, DbType.String);
               // Only the currency name is passed through gFixSQLString; the other five values are
               // bound unchanged.
               mAraParam[1] = oConn.GetINParameter("@strCurrencyName", Core_String.gFixSQLString(strCurrencyName), DbType.String);
                mAraParam[2] = oConn.GetINParameter("@strCurrencyMnemonic", strCurrencyMnemonic, DbType.String);
                mAraParam[3] = oConn.GetINParameter("@strCurrencyUnit", strCurrencyUnit, DbType.String);
                mAraParam[4] = oConn.GetINParameter("@strCurrencyDaysInYear", strCurrencyDaysInYear, DbType.String);
                mAraParam[5] = oConn.GetINParameter("@strCurrencyActivationFlag", strCurrencyActivationFlag, DbType.String);
                if (oConn.ExecuteSQL(strSQL, mAraParam))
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
                // The transaction is rolled back and the accessor discarded before the exception
                // is wrapped and rethrown.
                oConn.RollBackTransaction();
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_DCD_CurrencyDetails :" + ex.Message, ex);
            }

        }

        /// <summary>
        /// Reports whether a matching row exists in a table of the definition database. The result
        /// is true when at least one row comes back, and false when none do or when any exception
        /// occurs.
        /// </summary>
        internal bool IsValueExistDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName,
        string I_strFieldValue = "", string I_strWhereCond = "")
        {

            string strSQL = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            IDbDataParameter[] mAraParam = new IDbDataParameter[4];
            try
            {
                strSQL = "";
                // Strings.Trim returns an empty string for null, so a null, empty or all-blank
                // condition has length 0 and takes the field-value branch. The else-if is always
                // true when reached, so strSQL is always set.
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    // A non-blank condition is placed after WHERE as the whole clause, so it
                    // decides the match entirely and I_strFieldValue only matters if the condition
                    // names @I_strFieldValue.
                    strSQL = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                }
                else if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                {
                    // Example: table "AssetDef", field "Code", value " EUR " becomes SELECT Code
                    // FROM <definition db>..AssetDef WITH (NOLOCK) WHERE Code = @I_strFieldValue,
                    // bound to "EUR" after trimming.
                    strSQL = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + I_strTableName + " " + "WITH (NOLOCK) WHERE " + I_strFieldName + " = @I_strFieldValue ";
                  
                }
                // All four named parameters are bound whichever branch was taken, so a caller's
                // custom condition can refer to any of them, for example "Code =
                // @I_strFieldValue".
                mAraParam[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                mAraParam[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                mAraParam[2] = oConn.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                mAraParam[3] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);

                // Only the row count is examined; the selected column's values are never read.
                if (oConn.GetDataTable(strSQL, mAraParam).Rows.Count > 0)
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
                // Every exception, including one caused by an invalid table, field or condition,
                // is reported as "not found".
                return false;
            }

        }

        /// <summary>
        /// Mirrors IsValueExistDefinitionDBName, with the same branch rules and parameters, against
        /// the rates database. The trimmed field value is the comparison value, and any error gives
        /// false.
        /// </summary>
        internal bool IsValueExistRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName,
        string I_strFieldValue = "", string I_strWhereCond = "")
        {

            string strSQL = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            IDbDataParameter[] mAraParam = new IDbDataParameter[4];
            try
            {
                strSQL = "";
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    // A non-blank condition replaces the default field comparison, as in the
                    // definition-database variant.
                    strSQL = "SELECT   " + I_strFieldName + "     FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                }
                else if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                {
                    strSQL = "SELECT   " + I_strFieldName + "   FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + I_strTableName + " " + "WITH (NOLOCK) WHERE   " + I_strFieldName + " = @I_strFieldValue";
                    
                }
                mAraParam[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                mAraParam[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                mAraParam[2] = oConn.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                mAraParam[3] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);

                if (oConn.GetDataTable(strSQL, mAraParam).Rows.Count > 0)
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
                return false;
            }

        }

        internal bool IsValueExistDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName,
        string I_strFieldValue = "", string I_strWhereCond = "")
        {

            string strSQL = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }
            // This variant binds five parameters. It adds @I_strDBName, and the field name is
            // bound trimmed as @I_strFieldName.
            IDbDataParameter[] mAraParam = new IDbDataParameter[5];
            try
            {
                strSQL = "";
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    strSQL = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                }
                else if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                {
                    // The default path qualifies the table with the DCD database name, so the
                    // query reaches that database through the qualified name even when oConn was
                    // opened on another one.
                    strSQL = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " " + "WITH (NOLOCK) WHERE " + I_strFieldName + " = @I_strFieldValue";
                  
                }
                mAraParam[0] = oConn.GetINParameter("@I_strDBName", I_strDBName, DbType.String);
                mAraParam[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                mAraParam[2] = oConn.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                mAraParam[3] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                mAraParam[4] = oConn.GetINParameter("@I_strFieldName", Strings.Trim(I_strFieldName), DbType.String);
                // True on any matching row; false on no rows or on any exception.
                if (oConn.GetDataTable(strSQL, mAraParam).Rows.Count > 0)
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
                return false;
            }

        }

        internal bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName,
       string I_strFieldValue = "", string I_strFieldIdValue = "")
        {

            string strSQL = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            IDbDataParameter[] mAraParam = new IDbDataParameter[4];
            try
            {
                strSQL = "";
                // There is no free-form condition here; the field comparison is always part of the
                // WHERE clause.
                strSQL = "SELECT   " + I_strFieldName + "   FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " " + "WHERE " + I_strFieldName + " = @I_strFieldValue";
                // A null or blank ID trims to length 0, so the check then covers every row in the
                // table.
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSQL = strSQL + " AND ID <> @I_strFieldIdValue ";
                }
                mAraParam[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                mAraParam[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                mAraParam[2] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                mAraParam[3] = oConn.GetINParameter("@I_strFieldIdValue", I_strFieldIdValue, DbType.String);
                // True when another row holds the value; false when none does or when any
                // exception occurs.
                if (oConn.GetDataTable(strSQL, mAraParam).Rows.Count > 0)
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
                return false;
            }

        }

        /// <summary>
        /// Same duplicate check against the DCD database. Here the ID value is trimmed before
        /// binding.
        /// </summary>
        internal bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName,
        string I_strFieldValue = "", string I_strFieldIdValue = "")
        {

            string strSQL = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }
            IDbDataParameter[] mAraParam = new IDbDataParameter[4];
            try
            {
                strSQL = "";
                // The ID exclusion compares against a column named ID, so the target table must
                // have one when an ID value is passed.
                strSQL = "SELECT  " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE  " + I_strFieldName + " = @I_strFieldValue ";
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSQL = strSQL + " AND ID <> @I_strFieldIdValue";
                }
                mAraParam[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                mAraParam[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                mAraParam[2] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                mAraParam[3] = oConn.GetINParameter("@I_strFieldIdValue", Strings.Trim(I_strFieldIdValue), DbType.String);
                if (oConn.GetDataTable(strSQL, mAraParam).Rows.Count > 0)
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
                return false;
            }

        }

        /// <summary>
        /// Same duplicate check against the definition database, with the field value and the ID
        /// value both trimmed before binding.
        /// </summary>
        internal bool IsValueExistForAliasDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strFieldIdValue = "")
        {

            string strSQL = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            IDbDataParameter[] mAraParam = new IDbDataParameter[4];
            try
            {
                strSQL = "";
                // The table and field names are concatenated into the statement, while the value
                // and the ID travel as parameters.
                strSQL = "SELECT   " + I_strFieldName + "   FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." +I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strFieldName + " = @I_strFieldValue";
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSQL += " AND ID <>  @I_strFieldIdValue";
                }
                mAraParam[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                mAraParam[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                mAraParam[2] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                mAraParam[3] = oConn.GetINParameter("@I_strFieldIdValue", Strings.Trim(I_strFieldIdValue), DbType.String);

                // Any row left after the ID exclusion counts as a duplicate.
                if (oConn.GetDataTable(strSQL, mAraParam).Rows.Count > 0)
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
                return false;
            }

        }

        /// <summary>
        /// Upserts a CurrencyPair row keyed by the deposit and alternate currencies. A new pair
        /// gets the next CurrencyPairId; an existing one has its activation flag rewritten. The
        /// result is ExecuteSQL's boolean.
        /// </summary>
        internal bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit, string strCurrencyAlternate,
        string strCurrencyPairActivationFlag)
        {

            bool varIsExist = false;
            string strNextID = null;
            string strSQL = "";
            IDbDataParameter[] mAraParam = new IDbDataParameter[4];
            try
            {
                // The existence check runs first and creates the accessor itself if needed.
                // Because it returns false on any error, a failed check leads to an INSERT.
                varIsExist = IsCurrencyPairExistDCDDBName(strCurrencyDeposit, strCurrencyAlternate);
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The next ID is fetched on both paths, but only the INSERT uses it.
                strNextID = DB_Com_Methods.GetNextValueString(oConn, "CurrencyPair", "CurrencyPairId");

                if (!varIsExist)
                {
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
                    strSQL = "";
                    strSQL = "UPDATE  " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyPair " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET ";
                    // CurrencyAlternate is set to the same value the WHERE clause matches on, so
                    // only CurrencyPairActivationFlag can actually change.
                    strSQL += " CurrencyAlternate = @strCurrencyAlternate";
                    strSQL += ", CurrencyPairActivationFlag= @strCurrencyPairActivationFlag";
                    strSQL += " WHERE CurrencyDeposit = @strCurrencyDeposit AND CurrencyAlternate = @strCurrencyAlternate";
                }

                mAraParam[0] = oConn.GetINParameter("@strNextID", strNextID, DbType.String);
                mAraParam[1] = oConn.GetINParameter("@strCurrencyDeposit", strCurrencyDeposit, DbType.String);
                mAraParam[2] = oConn.GetINParameter("@strCurrencyAlternate", strCurrencyAlternate, DbType.String);
                mAraParam[3] = oConn.GetINParameter("@strCurrencyPairActivationFlag", strCurrencyPairActivationFlag, DbType.String);
                if (oConn.ExecuteSQL(strSQL, mAraParam))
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
                // The transaction is rolled back and the accessor dropped before the wrapped
                // exception is rethrown.
                oConn.RollBackTransaction();
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_DCD_CurrencyPair :" + ex.Message, ex);
            }

        }

        /// <summary>
        /// Reports whether a row exists with exactly this deposit and alternate currency
        /// combination. Swapping the two arguments checks a different pair.
        /// </summary>
        private bool IsCurrencyPairExistDCDDBName(string I_strCurrencyDeposit, string I_strCurrencyAlternate)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }
            IDbDataParameter[] mAraParam = new IDbDataParameter[2];
            try
            {
                string strSQL = "SELECT CurrencyDeposit FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyPair " + DB_Com_Methods.WNLC() + " WHERE CurrencyDeposit = @I_strCurrencyDeposit AND CurrencyAlternate = @I_strCurrencyAlternate";
                // A null currency is bound as an empty string, so the query compares against ''
                // rather than NULL.
                mAraParam[0] = oConn.GetINParameter("@I_strCurrencyDeposit", I_strCurrencyDeposit ?? "", DbType.String);
                mAraParam[1] = oConn.GetINParameter("@I_strCurrencyAlternate", I_strCurrencyAlternate ?? "", DbType.String);
                // True on at least one row. The catch below turns any exception into false.
                return oConn.GetDataTable(strSQL, mAraParam).Rows.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Lists the Data_Value entries of Common_Data whose Data_Type is 'Market_Type', as Code,
        /// with Value fixed at 1. There is no DISTINCT, no ORDER BY and no table-existence check.
        /// Repeated entries therefore come back repeatedly, row order is whatever the database
        /// returns, and a missing table surfaces as the wrapped exception.
        /// </summary>
        public DataTable DB_getMarketType()
        {
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append(" select Data_Value as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ");
                sql.Append(" where Data_Type = 'Market_Type'");
                return oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at getMarketType :" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Same query shape as DB_getMarketType, for Data_Type 'Asset_Class': duplicates are kept,
        /// no order is imposed, and Value is always 1.
        /// </summary>
        public DataTable DB_getAssetType()
        {
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sql.Append(" select Data_Value as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ");
                sql.Append(" where Data_Type = 'Asset_Class'");
                return oConn.GetDataTable(sql.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at getMarketType :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the codes of assetdef rows whose asset type and market type are both 'FX' and
        /// whose activationflag is 1, sorted by code, with Value always ''. When the table check
        /// fails, the result is an empty table with no columns.
        /// </summary>
        public DataTable DB_GetQuotedAgainst()
        {
            try
            {
                DataTable Dt_ProductSearch = new DataTable();
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The existence check and the query both go through the shared accessor, which may
                // have been opened by an earlier call on another database.
                if (oConn.IsTableExists("assetdef"))
                {
                    sql.AppendLine("SELECT code  as Code,'' as Value FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with(nolock)");
                    sql.Append(" where  typeasset = 'FX' AND typemarket = 'FX' AND activationflag = 1 order by Code");
                    Dt_ProductSearch = oConn.GetDataTable(sql.ToString());
                    return Dt_ProductSearch;
                }
                else
                {
                    return Dt_ProductSearch;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetQuotedAgainst :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the distinct Common_Data values of type 'Industry' as Code, sorted by that value
        /// through ORDER BY 1, with Value always ''.
        /// </summary>
        public DataTable DB_GetIndustrySector()
        {
            DataTable Dt_ProductSearch = new DataTable();
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // If Common_Data is not found, the method returns the empty, column-less table
                // created above instead of throwing.
                if (oConn.IsTableExists("Common_Data"))
                {
                    sql.AppendLine("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) ");
                    sql.Append(" where data_Type='Industry' ORDER BY 1 ");
                    Dt_ProductSearch = oConn.GetDataTable(sql.ToString());
                    return Dt_ProductSearch;
                }
                else
                {
                    return Dt_ProductSearch;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetIndustrySector :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the distinct Common_Data values of type 'Sub_Sector', sorted, in the same Code
        /// and empty-Value shape as the industry lookup.
        /// </summary>
        public DataTable DB_GetSubSector()
        {
            DataTable Dt_ProductSearch = new DataTable();
            try
            {
                // The shared sql builder is replaced on each call, so text appended by an earlier
                // query is never carried over.
                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                if (oConn.IsTableExists("Common_Data"))
                {
                    sql.AppendLine("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(nolock) ");
                    sql.Append(" where data_Type='Sub_Sector' ORDER BY 1 ");
                    Dt_ProductSearch = oConn.GetDataTable(sql.ToString());
                    return Dt_ProductSearch;
                }
                else
                {
                    return Dt_ProductSearch;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetSubSector :" + ex.Message, ex);
            }
        }

        #endregion

    }
}
