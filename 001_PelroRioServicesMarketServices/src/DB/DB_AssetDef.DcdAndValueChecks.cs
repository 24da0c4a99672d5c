/*
 * Writes and checks reference data in the DCD, rates, definition and common databases: spot bid
 * quotes, DCD assets, currencies and currency pairs, plus existence checks and Code/Value lookups.
 * Each method reuses the shared oConn accessor when it is set, or else opens one for the database
 * it needs. Most methods clear oConn in their finally block, so the next call opens its own. The
 * currency and currency-pair writers choose INSERT or UPDATE from an existence check, and they
 * call that check before opening their accessor, because the check clears oConn when it returns.
 * Every existence check returns false both when nothing matches and on any error.
 */
using System;
using System.Data;
using System.Text ;
using PelroRio.Services.MarketServices.DataContract;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_AssetDef
    {
        // +--------------------------------------------------------------------------------+
        // | DB_InsertUpdate_RatesSpotBidAsk()                                                      |
        // +--------------------------------------------------------------------------------+ 
        //External
        internal long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            string strsql = "";
            // The accessor is taken before the try block, so a failure to open it reaches the
            // caller unwrapped and with no rollback.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            // Parameter slots: 0 is the rate, 1 the pair code, 2 the next ID (filled only on the
            // insert path without an identity column) and 3 the quote type.
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                // Only the exact string "I" inserts; any other value, including null or "i", takes
                // the UPDATE branch.
                if (I_InsertUpdateType == "I")
                {
                    // When the ID column is an identity, the database assigns ID, so the statement
                    // leaves it out and sets DirectQuoteYN to 1 itself.
                    if (oConn.IsIdentitySet("Ratesspotbidask", "ID"))
                    {
                        strsql = "";
                        strsql = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + " (" + "\r";
                        strsql = strsql + " SpotBidQuote";
                        strsql = strsql + ", DirectQuoteYN";
                        strsql = strsql + ", PairCode)";
                        strsql = strsql + " VALUES ( ";
                        strsql = strsql + " @RateCurrent ";
                        strsql = strsql + ", 1 ";
                        strsql = strsql + ", @Code";
                        strsql = strsql + ")";
                    }
                    else
                    {
                        // Without an identity column, the next ID comes from GetNextValue and is
                        // bound as text: if it returns 42, @lngID is the string "42".
                        int i = 0;
					i=DB_Com_Methods.GetNextValue(oConn, "Ratesspotbidask", "ID"); 
                        parameters[2] = oConn.GetINParameter("@lngID", i.ToString(), DbType.String);
                        strsql = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + " (" + "\r";
                        strsql = strsql + " ID";
                        strsql = strsql + ", SpotBidQuote";
                        strsql = strsql + ", PairCode)";
                        strsql = strsql + " VALUES (";
                        strsql = strsql + "@lngID";
                        strsql = strsql + ", @RateCurrent";
                        strsql = strsql + ", @Code";
                        strsql = strsql + ")";
                    }
                }
                else
                {
                    // The update writes the same rate into both the bid and the ask quote of every
                    // row whose PairCode matches, so after it the bid and ask of that pair are
                    // equal.
                    strsql = "";
                    strsql = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Ratesspotbidask " + DB_Com_Methods.WRLC() + "\r";
                    strsql = strsql + " SET";
                    strsql = strsql + " SpotBidQuote=@RateCurrent";
                    strsql = strsql + ", SpotAskQuote=@RateCurrent";
                    strsql = strsql + " WHERE PairCode=@Code";
                }
                // The rate is bound as its ToString text with DbType.String, and the database
                // converts it to the column's type.
                parameters[0] = oConn.GetINParameter("@RateCurrent", mUdf_CrossDef.RateCurrent.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@Code", mUdf_CrossDef.Code, DbType.String);
                parameters[3] = oConn.GetINParameter("@SpotQuoteType", mUdf_CrossDef.QuoteType, DbType.String);
                // ExecuteSQL's result decides the outcome: true commits and returns 1, false rolls
                // back and returns 0. The return value is this 1/0 flag, not a row count.
                if (oConn.ExecuteSQL(strsql, parameters))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return 1;
                }
                oConn.RollBackTransaction(true);
                return 0;
            }
            catch (System.Exception ex)
            {
                // An exception is rolled back too, then rethrown with the method name prefixed and
                // the original kept as the inner exception.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new System.Exception("Error occurred at DB_InsertUpdate_RatesSpotBidAsk :" + ex.Message, ex);
            }
            finally
            {
                strsql = null;
                oConn = null;
            }
        }
        // +--------------------------------------------------------------------------------+
        // | DB_InsertUpdate_DCDAssets()                                                      |
        // +--------------------------------------------------------------------------------+ 
        //External
        internal bool DB_InsertUpdate_DCDAssets(string I_InsertUpdateType, string I_strCode, string I_strName, string I_strAssetType)
        {

            string strsql;
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                int iRecordId = 0;
                // Here the accessor is opened inside the try block, so a failure to open it is
                // wrapped like any other error.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                if (I_InsertUpdateType == "I")
                {
                    // Only the insert path asks for the next AssetID. On the update path iRecordId
                    // stays 0.
                    iRecordId = DB_Com_Methods.GetNextValue(oConn, "Assets", "AssetID");
                    strsql = "";
                    strsql = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Assets " + DB_Com_Methods.WRLC()
                                + "\r";
                    strsql = strsql + " (AssetID,";
                    strsql = strsql + " AssetName,";
                    strsql = strsql + " AssetType,";
                    strsql = strsql + " PriceTicker,";
                    strsql = strsql + " PriceSource,";
                    strsql = strsql + " LastPrice)";
                    strsql = strsql + " VALUES (";
                    strsql = strsql + "@lngAssetId";
                    strsql = strsql + ",@I_strName";
                    strsql = strsql + ",@I_strAssetType";
                    strsql = strsql + ",@I_strCode";
                    // New assets get the fixed PriceSource text 'MANNUAL' and a LastPrice of 0.
                    // The update writes the same two values, so updating an asset also resets its
                    // price source and last price.
                    strsql = strsql + ",'MANNUAL'";
                    strsql = strsql + ",0)";
                }
                else
                {
                    strsql = "UPDATE   " + PELRORIO_DBN.Instance().DCDDBName + "..Assets " + DB_Com_Methods.WRLC()
                                + "\r";
                    strsql = strsql + " SET AssetName =@I_strName";
                    strsql = strsql + ", AssetType = @I_strAssetType";
                    strsql = strsql + ", PriceSource = 'MANNUAL'";
                    strsql = strsql + ", LastPrice = '0'";
                    // Rows are found by PriceTicker, which holds I_strCode. The code is therefore
                    // the key, and name and asset type are the values changed; a code with no row
                    // updates nothing.
                    strsql = strsql + " WHERE PriceTicker =@I_strCode";
                }
                parameters[0] = oConn.GetINParameter("@lngAssetId", iRecordId.ToString(),
                        DbType.String);
                // Only the name is passed through Core_String.gFixSQLString before binding; the
                // code and asset type are bound as given.
                parameters[1] = oConn.GetINParameter("@I_strName",  Core_String.gFixSQLString(I_strName),
                        DbType.String);
                parameters[2] = oConn.GetINParameter("@I_strAssetType", I_strAssetType, DbType.String);
                parameters[3] = oConn.GetINParameter("@I_strCode", I_strCode, DbType.String);
                // This method issues no commit or rollback itself; it returns ExecuteSQL's true or
                // false.
                if (oConn.ExecuteSQL(strsql, parameters))
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                oConn = null;
                // On an exception, oConn is cleared and the error is rethrown with the method name
                // prefixed.
                throw new System.Exception("Error occurred at DB_InsertUpdate_DCDAssets :" + ex.Message, ex);
            }
            finally
            {
                strsql = null;
                oConn = null;
            }
        }
        //asset class and Equity Class Code Master 
        internal DataTable DB_EquityClassMaster()
        {
            DataTable objDataTable = new DataTable("Dt");

            // The accessor is taken before the try block, so a failure to open it is not wrapped
            // with the method name.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            string sNewSQL = "";
            try
            {
                sNewSQL = "";
				// GROUP BY on both selected columns returns each active class name and risk score
				// pair once, as SELECT DISTINCT would.
				sNewSQL = " SELECT ECM_Class_Name,ECM_Risk_Score FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Equity_Class_Master] WITH (NOLOCK)";
                sNewSQL = sNewSQL + " WHERE ECM_Active_YN ='Y'";
                sNewSQL = sNewSQL + " GROUP BY ECM_Class_Name, ECM_Risk_Score";
                objDataTable = oConn.GetDataTable(sNewSQL);
                // When no active class exists, the result is null rather than an empty table, so
                // callers must test for null before reading Rows.
                if (objDataTable.Rows.Count > 0)
                {
                    return objDataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error occurred at DB_EquityClassMaster :" + ex.Message, ex);
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                sNewSQL = null;
            }
        }
        // +--------------------------------------------------------------------------------+
        // | DB_Read_CrsosDef_CcyPair_Data()                                               |
        // +--------------------------------------------------------------------------------+ 
        //External----To Check Crossed currency pair record present or not
        internal DataTable DB_Read_CrsosDef_CcyPair_Data(string I_strPair)
        {
            DataTable objDataTable = new DataTable("Dt");

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string sNewSQL = "";
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                sNewSQL = "";
                // Every column of each CrossDef row whose Code equals the pair is returned; a pair
                // with no row gives null.
                sNewSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName
                            + "..CrossDef with(nolock) WHERE Code=@I_strPair";
                parameters[0] = oConn.GetINParameter("@I_strPair", I_strPair, DbType.String);
                objDataTable = oConn.GetDataTable(sNewSQL, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return objDataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                // Any error also returns null, so a caller cannot tell a failed read from a pair
                // that is not defined.
                return null;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                sNewSQL = null;
            }
        }


        // +--------------------------------------------------------------------------------+
        // | DB_getBloombergandISINCode()                                               |
        // +--------------------------------------------------------------------------------+ 
        //External 
        internal DataTable DB_getBloombergandISINCode(string Id)
        {
            DataTable objDataTable = new DataTable("Dt");

            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string sNewSQL = "";
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            try
            {
                sNewSQL = "";

                // Bloomberg_Code is returned as value and ISIN_code as code, the Code/Value shape
                // the lookup tables use. The Id is bound as a string and compared with the ID
                // column.
                sNewSQL = "SELECT Bloomberg_Code as value ,ISIN_code as code FROM " + PELRORIO_DBN.Instance().DefinitionDBName
                            + "..AssetDef with(nolock) WHERE ID =@Id";
                parameters[0] = oConn.GetINParameter("@Id", Id, DbType.String);
                objDataTable = oConn.GetDataTable(sNewSQL, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return objDataTable;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                // Errors and a missing Id both return null, the same as when no row matches.
                return null;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                sNewSQL = null;
            }
        }
       
        // +--------------------------------------------------------------------------------+
        // | DB_InsertUpdate_DCD_CurrencyDetails()                                               |
        // +--------------------------------------------------------------------------------+
        internal bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic, string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag)
        {
            string strSql = "";
            IDbDataParameter[] parameters = new IDbDataParameter[6];
            try
            {
                //' Check Duplicate CurrencyMnemonic
                string strNextID = null;
                // The existence check must run before the accessor is opened here. It sets oConn
                // to null in its finally block, so opening first would leave oConn null at
                // GetNextValueString.
                bool blnDataExist = IsValueExistDCDDBName("DCDDBName", "CurrencyDetails", "CurrencyMnemonic", strCurrencyMnemonic);
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The next CurrencyID is read on both paths; only the INSERT statement uses it.
                strNextID = DB_Com_Methods.GetNextValueString(oConn, "CurrencyDetails", "CurrencyID") ;
                // The mnemonic decides the branch. If "USD" already exists, that row's name, unit,
                // days in year and activation flag are updated; a new mnemonic is inserted with
                // the next ID.
                if (!blnDataExist)
                {
                    strSql = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyDetails" + DB_Com_Methods.WRLC();
                    strSql = strSql + " (CurrencyID";
                    strSql = strSql + " , CurrencyName";
                    strSql = strSql + " , CurrencyMnemonic";
                    strSql = strSql + " , CurrencyUnit";
                    strSql = strSql + " , CurrencyDaysInYear";
                    strSql = strSql + " , CurrencyActivationFlag";
                    strSql = strSql + " ) ";
                    strSql = strSql + " VALUES (";
                    strSql = strSql + "@strNextID";
                    strSql = strSql + ",@strCurrencyName";
                    strSql = strSql + ", @strCurrencyMnemonic";
                    strSql = strSql + " ,  @strCurrencyUnit";
                    strSql = strSql + " ,@strCurrencyDaysInYear";
                    strSql = strSql + " ,   @strCurrencyActivationFlag";
                    strSql = strSql + " )";

                }
                else
                {
                    strSql = "";
                    strSql = "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyDetails " + DB_Com_Methods.WRLC()
                                + "\r";
                    strSql = strSql + " SET ";
                    strSql = strSql + " CurrencyName = @strCurrencyName ";
                    strSql = strSql + ", CurrencyUnit= @strCurrencyUnit ";
                    strSql = strSql + ", CurrencyDaysInYear = @strCurrencyDaysInYear";
                    strSql = strSql + ", CurrencyActivationFlag=@strCurrencyActivationFlag";
                    strSql = strSql + " WHERE CurrencyMnemonic =@strCurrencyMnemonic";
                }
                parameters[0] = oConn.GetINParameter("@strNextID", strNextID, DbType.String);
                // Only the currency name goes through Core_String.gFixSQLString. Unit and days in
                // year are bound as strings, and the database converts them to the column types.
                parameters[1] = oConn.GetINParameter("@strCurrencyName", PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(strCurrencyName), DbType.String);
                parameters[2] = oConn.GetINParameter("@strCurrencyMnemonic", strCurrencyMnemonic, DbType.String);
                parameters[3] = oConn.GetINParameter("@strCurrencyUnit", strCurrencyUnit, DbType.String);
                parameters[4] = oConn.GetINParameter("@strCurrencyDaysInYear", strCurrencyDaysInYear, DbType.String);
                parameters[5] = oConn.GetINParameter("@strCurrencyActivationFlag", strCurrencyActivationFlag, DbType.String);
                if (oConn.ExecuteSQL(strSql, parameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // The rollback uses the accessor opened above; the rethrown exception keeps the
                // original as its inner exception.
                oConn.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_InsertUpdate_DCD_CurrencyDetails :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                strSql = null;
            }
        }
        // +--------------------------------------------------------------------------------+
        // | IsValueExistDefinitionDBName()                                               |
        // +--------------------------------------------------------------------------------+
        internal bool IsValueExistDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strWhereCond = "")
        {
            string strSql = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            DataTable objDataTable = null;
            try
            {
                strSql = "";
                // Strings.Trim and Strings.Len treat null as an empty string, so a null or blank
                // condition takes the second branch. A non-blank condition is appended to the
                // statement as written, and the field value is then not compared.
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    // Table and field names are placed into the statement text; only the value is
                    // sent as a parameter.
                    strSql = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                }
                else if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                {
                    // Example: table AssetDef, field Code and value " EUR " look for rows whose
                    // Code is 'EUR', because the value is trimmed before binding.
                    strSql = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + I_strTableName + " WITH (NOLOCK) WHERE " + I_strFieldName + " = @I_strFieldValue ";
                }
                parameters[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                parameters[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                parameters[2] = oConn.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                parameters[3] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                // At least one returned row means the value exists; no rows means it does not.
                objDataTable = oConn.GetDataTable(strSql, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Every error, such as an unknown table or column, gives false, the same as no
                // match.
                return false;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
            }
        }


        // +--------------------------------------------------------------------------------+
        // | IsValueExistRatesDBName()                                               |
        // +--------------------------------------------------------------------------------+
        internal bool IsValueExistRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strWhereCond = "")
        {
            string strSql = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            DataTable objDataTable = null;
            try
            {
                strSql = "";
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    strSql = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                }
                else if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                {
                    // Without a condition, this check always reads
                    // RatesSpotRates.CurrencyPairMnemonic, whatever table and field are passed;
                    // those two arguments shape only the condition form above.
                    strSql = "SELECT   CurrencyPairMnemonic   FROM " + PELRORIO_DBN.Instance().RatesDBName + ".. RatesSpotRates WITH (NOLOCK) WHERE   CurrencyPairMnemonic   = @I_strFieldValue";
                }
                parameters[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                parameters[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                parameters[2] = oConn.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                parameters[3] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                objDataTable = oConn.GetDataTable(strSql, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                strSql = null;
            }
        }
        // +--------------------------------------------------------------------------------+
        // | IsValueExistDCDDBName()                                               |
        // +--------------------------------------------------------------------------------+
        internal bool IsValueExistDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strWhereCond = "")
        {
            string strSql = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }
            // Only the value is bound here, so a condition passed in must carry its own literals
            // and cannot refer to a parameter.
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable objDataTable = null;
            try
            {
                strSql = "";
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    strSql = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                }
                else if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                {
                    strSql = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " WITH (NOLOCK) WHERE " + I_strFieldName + " = @I_strFieldValue";
                }
                // The value is trimmed before binding, so " CHF " and "CHF" find the same row.
                parameters[0] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                objDataTable = oConn.GetDataTable(strSql, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                strSql = null;
            }
        }
        // +------------------------------------------------------------------------------------+
        // | IsValueExistForAliasRatesDBName()                                                      |
        // +------------------------------------------------------------------------------------+
        internal bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strFieldIdValue = "")
        {
            string strSql = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            DataTable objDataTable = null;
            try
            {
                strSql = "";
                // This matches rows whose field equals the trimmed value. With a non-blank ID, the
                // row with that ID is excluded: editing record 7 with its own unchanged alias
                // finds no clash, while another row that already holds the alias returns true.
                strSql = "SELECT " + I_strFieldName + "  FROM " + PELRORIO_DBN.Instance().RatesDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strFieldName + "   = @I_strFieldValue ";
                // A blank or null ID adds no exclusion, so on a new record any existing row with
                // the alias counts.
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSql = strSql + " AND ID <> @I_strFieldIdValue ";
                }
                parameters[0] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                parameters[1] = oConn.GetINParameter("@I_strFieldIdValue", I_strFieldIdValue, DbType.String);
                objDataTable = oConn.GetDataTable(strSql, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                strSql = null;
            }
        }
        // +------------------------------------------------------------------------------------+
        // | IsValueExistForAliasDCDDBName()                                                      |
        // +------------------------------------------------------------------------------------+
        internal bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strFieldIdValue = "")
        {
            string strSql = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            DataTable objDataTable = null;
            try
            {
                strSql = "";
                // The same duplicate check against the DCD database; here both the value and the
                // ID are trimmed before binding.
                strSql = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DCDDBName + ".." + I_strTableName + " " + DB_Com_Methods.WNLC() + " WHERE " + I_strFieldName + " = @I_strFieldValue ";
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSql = strSql + " AND ID <> @I_strFieldIdValue ";
                }
                parameters[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                parameters[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                parameters[2] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                parameters[3] = oConn.GetINParameter("@I_strFieldIdValue", Strings.Trim(I_strFieldIdValue), DbType.String);
                objDataTable = oConn.GetDataTable(strSql, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                strSql = null;
            }
        }

        // +------------------------------------------------------------------------------------+
        // | IsValueExistForAliasDefinitionDBName()                                                      |
        // +------------------------------------------------------------------------------------+
        internal bool IsValueExistForAliasDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue = "", string I_strFieldIdValue = "")
        {
            string strSql = "";
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            DataTable objDataTable = null;
            try
            {
                strSql = "";
                // The same duplicate check against the definition database, with NOLOCK written
                // into the statement directly.
                strSql = "SELECT " + I_strFieldName + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + I_strTableName + " WITH (NOLOCK) WHERE " + I_strFieldName + " = @I_strFieldValue";
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    strSql = strSql + " AND ID <> @I_strFieldIdValue";
                }
                parameters[0] = oConn.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                parameters[1] = oConn.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                parameters[2] = oConn.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                parameters[3] = oConn.GetINParameter("@I_strFieldIdValue", Strings.Trim(I_strFieldIdValue), DbType.String);
                objDataTable = oConn.GetDataTable(strSql, parameters);
                if (objDataTable.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                return false;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                oConn = null;
                strSql = null;
            }
        }
        // +--------------------------------------------------------------------------------+
        // | DB_InsertUpdate_DCD_CurrencyPair()                                               |
        // +--------------------------------------------------------------------------------+
        internal bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit, string strCurrencyAlternate, string strCurrencyPairActivationFlag)
        {
            string strNextID = null;
            bool blnDataExist = false;
            string strSql = "";
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                // The pair check runs before this method opens its accessor, because
                // IsCurrencyPairExistDCDDBName clears oConn when it returns.
                blnDataExist = IsCurrencyPairExistDCDDBName(strCurrencyDeposit, strCurrencyAlternate);
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // Next CurrencyPairId to be used
                strNextID = DB_Com_Methods.GetNextValueString(oConn, "CurrencyPair", "CurrencyPairId");
                // All four parameters are bound before the branch; the UPDATE statement uses only
                // the last three.
                parameters[0] = oConn.GetINParameter("@strNextID", strNextID, DbType.String);
                parameters[1] = oConn.GetINParameter("@strCurrencyDeposit", strCurrencyDeposit, DbType.String);
                parameters[2] = oConn.GetINParameter("@strCurrencyAlternate", strCurrencyAlternate, DbType.String);
                parameters[3] = oConn.GetINParameter("@strCurrencyPairActivationFlag", strCurrencyPairActivationFlag, DbType.String);
                // Existence is an exact match on both columns, so the order of the currencies
                // matters. With only EUR/USD stored, saving USD/EUR inserts a new row with the
                // next CurrencyPairId.
                if (!blnDataExist)
                {
                    strSql = "";
                    strSql = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyPair " + DB_Com_Methods.WRLC();
                    strSql = strSql + "  (CurrencyPairId";
                    strSql = strSql + " , CurrencyDeposit";
                    strSql = strSql + " , CurrencyAlternate";
                    strSql = strSql + " , CurrencyPairActivationFlag";
                    strSql = strSql + " ) ";
                    strSql = strSql + " VALUES (";
                    strSql = strSql + " @strNextID ";
                    strSql = strSql + " ,@strCurrencyDeposit";
                    strSql = strSql + " ,@strCurrencyAlternate";
                    strSql = strSql + " ,@strCurrencyPairActivationFlag";
                    strSql = strSql + " )";
                }
                else
                {
                    strSql = "";
                    strSql = "UPDATE  " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyPair " + DB_Com_Methods.WRLC()
                                + "\r";
                    strSql = strSql + " SET ";
                    // The update matches on deposit and alternate currency and writes
                    // CurrencyAlternate back with the value it matched, so in effect only
                    // CurrencyPairActivationFlag changes.
                    strSql = strSql + " CurrencyAlternate = @strCurrencyAlternate";
                    strSql = strSql + ", CurrencyPairActivationFlag= @strCurrencyPairActivationFlag";
                    strSql = strSql + " WHERE CurrencyDeposit = @strCurrencyDeposit AND CurrencyAlternate = @strCurrencyAlternate";
                }
                if (oConn.ExecuteSQL(strSql, parameters))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // On an exception the statement is rolled back, and the error is rethrown with the
                // method name prefixed.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new Exception("Error occurred at DB_InsertUpdate_DCD_CurrencyPair :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                strSql = null;
            }
        }

        /// <summary>
        /// Reports whether a CurrencyPair row has exactly this deposit and alternate currency. Any
        /// error gives false, which DB_InsertUpdate_DCD_CurrencyPair treats as not present and
        /// answers with an INSERT.
        /// </summary>
        private bool IsCurrencyPairExistDCDDBName(string strCurrencyDeposit, string strCurrencyAlternate)
        {
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            }
            IDbDataParameter[] parameters = new IDbDataParameter[2];
            DataTable objDataTable = null;
            try
            {
                string strSql = "SELECT CurrencyDeposit FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyPair " + DB_Com_Methods.WNLC() + " WHERE CurrencyDeposit = @strCurrencyDeposit AND CurrencyAlternate = @strCurrencyAlternate";
                parameters[0] = oConn.GetINParameter("@strCurrencyDeposit", strCurrencyDeposit, DbType.String);
                parameters[1] = oConn.GetINParameter("@strCurrencyAlternate", strCurrencyAlternate, DbType.String);
                objDataTable = oConn.GetDataTable(strSql, parameters);
                return objDataTable.Rows.Count > 0;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                if (objDataTable != null)
                {
                    objDataTable.Dispose();
                }
                // oConn is cleared even when this method used an accessor its caller had set, so
                // callers must open theirs after calling it.
                oConn = null;
            }
        }

        // +--------------------------------------------------------------------------------+
        // | DB_getMarketType()                                                     |
        // +--------------------------------------------------------------------------------+ 
        public DataTable DB_getMarketType()
        {
		 DataTable objDataTable  = null;
            try
            {
                // sql is the object's shared builder; it is replaced on entry and set to null in
                // the finally block.
                sql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
				// Unlike the Common_Data lookups above, Value is the number 1 rather than an empty
				// string. There is no table-existence check and no NOLOCK hint, and no rows gives
				// an empty table, not null.
				sql.Append(" select Data_Value as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ");
				sql.Append(" where Data_Type = 'Market_Type' order by Code ASC");
                objDataTable = oConn.GetDataTable(sql.ToString());
                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error occurred at getMarketType :" + ex.Message, ex);
            }
            finally
            {
			 if(objDataTable !=null){
			  objDataTable.Dispose();
			  }
                oConn = null;
                sql = null;
            }
        }

        // +--------------------------------------------------------------------------------+
        // | DB_getAssetType()                                                     |
        // +--------------------------------------------------------------------------------+ 
        public DataTable DB_getAssetType()
        {
		 DataTable objDataTable  = null;
            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // This has the same shape as DB_getMarketType, but selects Data_Type
                // 'Asset_Class'; the values are sorted by Code.
                sql.Append(" select Data_Value as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ");
                sql.Append(" where Data_Type = 'Asset_Class' order by Code ASC");
                objDataTable = oConn.GetDataTable(sql.ToString());
                return objDataTable;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error occurred at getMarketType :" + ex.Message, ex);
            }
            finally
            {
			 if(objDataTable !=null){
			  objDataTable.Dispose();
			  }
                oConn = null;
                sql = null;
            }
        }

        public DataTable DB_GetQuotedAgainst()
        {
            DataTable objDataTable = new DataTable();

            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // If assetdef does not exist, an empty table with no columns is returned.
                if (oConn.IsTableExists("assetdef"))
                {
                   // This lists the codes of active FX assets, where typeasset and typemarket are
                   // both 'FX' and activationflag is 1, sorted by code, with an empty string as
                   // Value.
                   sql.Append("SELECT code  as Code,'' as Value FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..assetdef with(nolock)");    
                    sql.Append(" where  typeasset = 'FX' AND typemarket = 'FX' AND activationflag = 1 order by Code");
                    objDataTable = oConn.GetDataTable(sql.ToString());
                    return objDataTable;
                }
                else
                {
                    return objDataTable;
                }

               
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error occurred at DB_GetQuotedAgainst :" + ex.Message, ex);
            }
        }

        public DataTable DB_GetIndustrySector()
        {
            DataTable objDataTable = new DataTable();

            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
               
                // If Common_Data does not exist, the result is an empty table with no columns
                // rather than null.
                if (oConn.IsTableExists("Common_Data"))
                {
			    // Distinct Industry values come back in the Code/Value shape with an empty string
			    // as Value; ORDER BY 1 sorts them by Code.
			    sql.Append("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
			    sql.Append(" where data_Type='Industry' ORDER BY 1 ");
			    objDataTable = oConn.GetDataTable(sql.ToString());
                    return objDataTable;
                }
                else
                {
                    return objDataTable;
                }


            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Error occurred at DB_GetIndustrySector :" + ex.Message, ex);
            }
        }

    }
}
