/*
 * Reads reference and rate data for the underlying setup screens: asset listings through a stored
 * procedure or a caller-built filter, dropdown lists from the common lookup table, currency-pair
 * rows and FX spot rates. Every method works through the shared objDBAcc field. Most create an
 * accessor only when that field is null, so the database a query runs against can depend on which
 * method ran before; methods that null the field in finally make the next call create its own.
 * Text queries go through the shared strSQL builder, which some methods hide with a local string.
 * DB_GetFXRate tries a direct rate, then the inverted reverse rate, then hands off to
 * DB_GetSimpleCrossRate, which combines two rows sharing a third currency.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        internal DataTable DB_GetAllAssetDeatils_EQC(string isMakerModeON, string StrViewData, string filter, string Pageno, string RowsPerPage)
        {
            try
            {
                IDbDataParameter[] para = new IDbDataParameter[5];
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                para[0] = (IDbDataParameter)objDBAcc.GetINParameter("@isMakerModeON", isMakerModeON, DbType.String);
                para[1] = (IDbDataParameter)objDBAcc.GetINParameter("@StrViewData", StrViewData, DbType.String);
                para[2] = (IDbDataParameter)objDBAcc.GetINParameter("@filter", filter, DbType.String);
                para[3] = (IDbDataParameter)objDBAcc.GetINParameter("@PageCount", Pageno, DbType.String);
                para[4] = (IDbDataParameter)objDBAcc.GetINParameter("@PageSize", RowsPerPage, DbType.String);
                return objDBAcc.GetDataTableFromStProc("USPGetUnderlyingSetupDetails", para);
            }
            catch (Exception exc)
            {
                // Exceptions go back to the caller only after the finally block has cleared the
                // accessor and the builder.
                throw exc;
            }
            finally
            {
                // Clearing the shared fields makes the next method that checks objDBAcc for null
                // create its own accessor instead of reusing this one.
                objDBAcc = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Calls the same stored procedure as DB_GetAllAssetDeatils_EQC but binds thirteen search
        /// parameters. These are maker mode, view flag, market and asset type, free-text search,
        /// active flag and seven optional identifier and sector filters.
        /// </summary>
        internal DataTable DB_GetAssetDeatilsWithFilter_EQC(string MarketType, string AssetType, string strActiveFlag, string searchString,string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,string ShowExtraFieldforChineasesupport,string strUseNDFField,string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData, string AssetCode, string MureCode, string BloombergCode, string RICCode, string ISIN, string Sector, string SubSector)
        {
            try
            {
                
                IDbDataParameter[] para = new IDbDataParameter[13];
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
  
                para[0] = (IDbDataParameter)objDBAcc.GetINParameter("@isMakerModeON", isMakerModeON, DbType.String);
                para[1] = (IDbDataParameter)objDBAcc.GetINParameter("@StrViewData",StrViewData , DbType.String);
                para[2] = (IDbDataParameter)objDBAcc.GetINParameter("@TypeMarket", MarketType, DbType.String);
                para[3] = (IDbDataParameter)objDBAcc.GetINParameter("@TypeAsset", AssetType, DbType.String);
                para[4] = (IDbDataParameter)objDBAcc.GetINParameter("@SearchString", searchString, DbType.String);
                para[5] = (IDbDataParameter)objDBAcc.GetINParameter("@ActivationFlag", strActiveFlag, DbType.String);
                // A null or empty optional filter is sent as DBNull.Value.ToString(), which is an
                // empty string, so null and "" reach the procedure identically; a non-empty value
                // is passed as is.
                para[6] = (IDbDataParameter)objDBAcc.GetINParameter("@AssetCode", string.IsNullOrEmpty(AssetCode) ? DBNull.Value.ToString() : AssetCode, DbType.String);
                para[7] = (IDbDataParameter)objDBAcc.GetINParameter("@MurexCode", string.IsNullOrEmpty(MureCode) ? DBNull.Value.ToString() : MureCode, DbType.String);
                para[8] = (IDbDataParameter)objDBAcc.GetINParameter("@BloombergCode", string.IsNullOrEmpty(BloombergCode) ? DBNull.Value.ToString() : BloombergCode, DbType.String);
                para[9] = (IDbDataParameter)objDBAcc.GetINParameter("@RICCode", string.IsNullOrEmpty(RICCode) ? DBNull.Value.ToString() : RICCode, DbType.String);
                para[10] = (IDbDataParameter)objDBAcc.GetINParameter("@ISIN", string.IsNullOrEmpty(ISIN) ? DBNull.Value.ToString() : ISIN, DbType.String);
                para[11] = (IDbDataParameter)objDBAcc.GetINParameter("@Sector", string.IsNullOrEmpty(Sector) ? DBNull.Value.ToString() : Sector, DbType.String);
                para[12] = (IDbDataParameter)objDBAcc.GetINParameter("@SubSector", string.IsNullOrEmpty(SubSector) ? DBNull.Value.ToString() : SubSector, DbType.String);

                return objDBAcc.GetDataTableFromStProc("USPGetUnderlyingSetupDetails", para);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // Only the accessor is cleared here; the shared strSQL builder keeps whatever an
                // earlier call left in it.
                objDBAcc = null;
            }
        }
        /// <summary>
        /// Returns the Market_Type entries of the common lookup table as Code, each with a constant
        /// Value of 1, sorted by code.
        /// </summary>
        internal DataTable DB_getMarketType()
        {
            DataTable objDT = null;
            try
            {
                strSQL = new System.Text.StringBuilder();

                // An accessor left by an earlier call is reused as is, so the query runs on
                // whatever database that accessor was made for; a newly created one targets the
                // common database.
                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Prefixing the table with the database name and two dots addresses it through its
                // default schema, so the query reaches Common_Data even from an accessor attached
                // to another database.
                strSQL.Append(" select Data_Value as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ");
                strSQL.Append(" where Data_Type = 'Market_Type' order by Code ASC");

                objDT = objDBAcc.GetDataTable(strSQL.ToString());
                return objDT;
            }
            catch (Exception exc)
            {
                // Failures are rethrown as a new exception carrying the method's message, with the
                // original kept as the inner exception.
                throw new Exception("Error occurred at getMarketType :" + exc.Message, exc);
            }
            finally
            {
                if ((objDT != null))
                {
                    objDT.Dispose();
                }
                objDBAcc = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Works like DB_getMarketType but selects Data_Type 'Asset_Class'; rows come back as Code
        /// with Value 1, sorted by code.
        /// </summary>
        internal DataTable DB_getAssetType()
        {
            DataTable objDT = null;
            try
            {
                strSQL = new System.Text.StringBuilder();

                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL.Append(" select Data_Value as Code ,1 as [Value] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ");
                strSQL.Append(" where Data_Type = 'Asset_Class' order by Code ASC");

                objDT = objDBAcc.GetDataTable(strSQL.ToString());
                return objDT;
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at getMarketType :" + exc.Message, exc);
            }
            finally
            {
                if ((objDT != null))
                {
                    objDT.Dispose();
                }
                objDBAcc = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Lists codes of active assets whose asset type and market type are both FX, each with an
        /// empty Value, sorted by code. This method never clears objDBAcc, so a later method that
        /// only creates an accessor when the field is null reuses this one.
        /// </summary>
        internal DataTable DB_GetQuotedAgainst()
        {
            DataTable dt = new DataTable();
            try
            {

                strSQL = new System.Text.StringBuilder();
                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // When the assetdef table is not found through the accessor, the empty DataTable
                // created above is returned, so callers get zero rows rather than an exception.
                if (objDBAcc.IsTableExists("assetdef"))
                {
                    strSQL.Append("SELECT code  as Code,'' as Value FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..assetdef with(nolock)");
                    strSQL.Append(" where  typeasset = 'FX' AND typemarket = 'FX' AND activationflag = 1 order by Code");

                    dt = objDBAcc.GetDataTable(strSQL.ToString());
                    return dt;
                }
                else
                {

                    return dt;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetQuotedAgainst :" + exc.Message, exc);
            }
        }

        /// <summary>
        /// Returns active countries (Active_YN_Flag 'Y') with the country code as Code and the name
        /// as Value, sorted by name rather than by code.
        /// </summary>
        internal DataTable DB_GetCountry()
        {
            DataTable dt = new DataTable();
            try
            {

                strSQL = new System.Text.StringBuilder();

                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // A missing country_Master table yields the empty table created above instead of
                // an error.
                if (objDBAcc.IsTableExists("country_Master"))
                {
                    strSQL.Append("SELECT Country_Code as Code, Country_Name as Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..country_Master with(nolock) ");
                    // isnull(Country_Code, '') <> '' drops rows whose code is NULL or empty with a
                    // single test.
                    strSQL.Append(" where Active_YN_Flag='Y' and isnull(Country_Code, '') <> '' Order by Country_Name ASC  ");

                    dt = objDBAcc.GetDataTable(strSQL.ToString());
                    return dt;
                }
                else
                {

                    return dt;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetCountry :" + exc.Message, exc);
            }
            finally
            {
                if ((dt != null))
                {
                    dt.Dispose();
                }
                objDBAcc = null;
            }
        }
        /// <summary>
        /// Returns each distinct City value from the common lookup table once, as Code with an
        /// empty Value, sorted by the first column, which is the code.
        /// </summary>
        internal DataTable DB_GetCity()
        {
            DataTable dt = new DataTable();
            try
            {

                strSQL = new System.Text.StringBuilder();

                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Without a Common_Data table the empty DataTable created above comes back.
                if (objDBAcc.IsTableExists("Common_Data"))
                {
                    strSQL.Append("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    strSQL.Append(" where data_Type='City' ORDER BY 1  ");

                    dt = objDBAcc.GetDataTable(strSQL.ToString());
                    return dt;
                }
                else
                {

                    return dt;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetCity :" + exc.Message, exc);
            }
            finally
            {
                if ((dt != null))
                {
                    dt.Dispose();
                }
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Returns AssetDef rows matching a caller-supplied SQL condition, ordered by ID, with
        /// three aliased columns placed ahead of all table columns. Any failure, including a null
        /// filter, makes it return null instead of throwing, so callers must test for null as well
        /// as for zero rows.
        /// </summary>
        internal DataTable DB_GetAssetDeatils_EQC(string filter)
        {

            DataTable dt = new DataTable("Asset");

            try
            {
                strSQL = new System.Text.StringBuilder();
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // A blank or whitespace-only filter becomes the always-true 1=1, so the WHERE
                // clause stays valid and every row is returned; a null filter throws on Trim and
                // ends in the catch.
                if (filter.Trim() == "")
                {
                    filter = "1=1";
                }

                // The filter text is appended directly after WHERE, so it must be a complete SQL
                // condition. The doubled backslash in the C# literal becomes a single backslash in
                // the bracketed column name Industry\Sector.
                strSQL.Append("Select [Industry\\Sector] as Industry_Sector, Underlying_Risk_Rating AS Equity_Risk_Score,ETF_English_Name AS MarketCapitalisation, * From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(Nolock) Where ")
                    .Append(filter).Append(" ORDER BY ID ASC ");

                dt = objDBAcc.GetDataTable(strSQL.ToString());

                return dt;
            }
            catch (Exception)
            {
                // The exception is discarded; null is the only signal that the query failed.
                return null;
            }
            finally
            {
                if ((dt != null))
                {
                    dt.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns distinct Sub_Sector values plus one blank row, so a list built from it starts
        /// with an empty choice.
        /// </summary>
        internal DataTable DB_GetSubSector()
        {
            DataTable dt = new DataTable();
            try
            {

                strSQL = new System.Text.StringBuilder();

                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (objDBAcc.IsTableExists("Common_Data"))
                {
                    // The UNION with a row of two empty strings adds the blank entry. UNION also
                    // removes duplicates, so a stored empty Sub_Sector value merges with it. The
                    // outer ORDER BY 1 sorts by code, which puts the empty code first.
                    strSQL.Append("Select * From (SELECT '' Code,'' as Value  union ");
                    strSQL.Append("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    strSQL.Append(" where data_Type='Sub_Sector') A ORDER BY 1 ");

                    dt = objDBAcc.GetDataTable(strSQL.ToString());
                    return dt;
                }
                else
                {

                    return dt;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetSubSector :" + exc.Message, exc);
            }
            finally
            {
                if ((dt != null))
                {
                    dt.Dispose();
                }
                objDBAcc = null;
                strSQL = null;
            }
        }




        /// <summary>
        /// Returns every Asset_Group value from the common lookup table in a single Value column,
        /// or null when there are none.
        /// </summary>
        internal DataTable DB_GetAssetGroupDetails()
        {
            DataTable dt = new DataTable("AssetGrpDeatils");
            // The accessor is obtained before the try, so a failure while creating it propagates
            // without running the finally block.
            if (this.objDBAcc == null)
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            // This local string hides the shared StringBuilder field, so nothing here, including
            // the finally block, touches the field.
            string strSQL = "";

            try
            {
                strSQL = "";
                strSQL = strSQL + "SELECT Data_Value as Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data with(Nolock)\r\n";
                strSQL += " WHERE Data_Type = 'Asset_Group' \r\n";
                dt = objDBAcc.GetDataTable(strSQL);

                // Zero rows produce null rather than an empty table, so callers test for null
                // instead of counting rows.
                if ((dt.Rows.Count > 0))
                {
                    return dt;
                }
                else
                {

                    return null;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
            }
        }
        internal DataTable DB_Read_CrsosDef_CcyPair_Data(string I_strPair)
        {
            DataTable dt = new DataTable("Dt");

            if (this.objDBAcc == null)
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }

            // A local string again hides the shared builder field, so nulling strSQL in finally
            // affects only this local.
            string strSQL = "";
            IDbDataParameter[] objParam = new IDbDataParameter[1];

            try
            {
                strSQL = "";
                strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE Code=@I_strPair";
                objParam[0] = objDBAcc.GetINParameter("@I_strPair", I_strPair, System.Data.DbType.String);

                dt = objDBAcc.GetDataTable(strSQL, objParam);

                if ((dt.Rows.Count > 0))
                {
                    return dt;
                }
                else
                {

                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if ((dt != null))
                {
                    dt.Dispose();
                }
                objDBAcc = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the spot rate from strCcy1 to strCcy2 taken from RatesSpotRates. It uses the
        /// direct row first, then the inverted reverse row, then a cross through a third currency.
        /// The accessor targets the rates database only when the field is null, and it is not
        /// cleared afterwards.
        /// </summary>
        internal double DB_GetFXRate(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0)
        {
            if (this.objDBAcc == null)
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            }

            string strSQL = "";
            try
            {
                IDbDataParameter[] objParam = new IDbDataParameter[2];
                // The parameters bind trimmed codes, while the equality test below compares the
                // untrimmed arguments. So "USD " and "USD" skip the shortcut and go on to the
                // queries.
                objParam[0] = objDBAcc.GetINParameter("@strCcy1",Strings.Trim(strCcy1), System.Data.DbType.String);
                objParam[1] = objDBAcc.GetINParameter("@strCcy2", Strings.Trim(strCcy2), System.Data.DbType.String);


                double dDirectFXRate = 0;
                DataTable dt = null;

                // The same code on both sides returns 1 without running any query.
                if ((strCcy1 == strCcy2))
                {
                    return 1;
                }
                strSQL = "";
                // Ordering by SpotRateId descending makes row 0 the row with the highest
                // SpotRateId for this direction.
                strSQL = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates with(nolock) WHERE DepositCurrency= @strCcy1 and AlternateCurrency= @strCcy2 ORDER BY  (SpotRateId) DESC";
                dt = objDBAcc.GetDataTable(strSQL, objParam);
                // Direct FX Rate
                if ((dt.Rows.Count > 0))
                {
                    if (!Information.IsDBNull(dt.Rows[0]["CurrencySpotRate"]))
                    {
                        dDirectFXRate = Convert.ToDouble(dt.Rows[0]["CurrencySpotRate"]);
                    }
                    else
                    {
                        // A direct row with a NULL rate gives 0 and ends the lookup; the reverse
                        // and cross lookups run only when no direct row exists at all.
                        dDirectFXRate = 0;

                    }
                }
                else
                {
                    objParam = new IDbDataParameter[2];
                    objParam[0] = objDBAcc.GetINParameter("@strCcy1", Strings.Trim(strCcy1), System.Data.DbType.String);
                    objParam[1] = objDBAcc.GetINParameter("@strCcy2", Strings.Trim(strCcy2), System.Data.DbType.String);

                    strSQL = "";
                    // The swapped WHERE finds a row quoted the other way round, whose rate is then
                    // inverted: a stored 1.25 for strCcy2 to strCcy1 gives 1 / 1.25 = 0.8.
                    strSQL = "SELECT CurrencySpotRate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates with(nolock) WHERE DepositCurrency= @strCcy2  and AlternateCurrency = @strCcy1 order by  (SpotRateId) desc";
                    dt = objDBAcc.GetDataTable(strSQL, objParam);

                    if ((dt.Rows.Count > 0))
                    {
                        if (!Information.IsDBNull(dt.Rows[0]["CurrencySpotRate"]))
                        {
                            // A zero or negative reverse rate gives 0, which also keeps the
                            // inversion from dividing by zero.
                            if (Convert.ToDouble(dt.Rows[0]["CurrencySpotRate"]) > 0)
                            {
                                dDirectFXRate = 1 / Convert.ToDouble(dt.Rows[0]["CurrencySpotRate"]);
                            }
                            else
                            {
                                dDirectFXRate = 0;
                            }
                        }
                        else
                        {
                            dDirectFXRate = 0;

                        }


                    }
                    else
                    {
                        // Get Cross FX Rate
                        dDirectFXRate = -1;
                        // When neither direction is stored, the result is whatever
                        // DB_GetSimpleCrossRate returns, which is 0 when no cross path exists; the
                        // untrimmed codes are passed on.
                        dDirectFXRate = DB_GetSimpleCrossRate(strCcy1, strCcy2);
                    }
                }
                return dDirectFXRate;
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetFXRate :" + exc.Message, exc);
            }
        }
        /// <summary>
        /// Derives a cross rate from two RatesSpotRates rows that share a third currency X, trying
        /// three join shapes in turn. It returns 0 when no shape matches or when a rate needed for
        /// the result is missing or 0. The first two shapes check that a joined pair exists, then
        /// read the A rate and the B rate with separate ordered queries, each taking row 0.
        /// </summary>
        internal double DB_GetSimpleCrossRate(string strCcy1, string strCcy2)
        {
            double DB_GetSimpleCrossRate =0 ;
            try
            {


                IDbDataParameter[] objParam;
                double dASpotRate = 0;
                double dBSpotRate = 0;
                string strSQL;
                DataTable dtRecS = null;
                DataTable dtRecC = null;
                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                objParam = new IDbDataParameter[2];
                objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);

                strSQL = "";
                strSQL = "";
                // Shape one chains strCcy1 to X (row A, deposit strCcy1) and X to strCcy2 (row B,
                // alternate strCcy2), joined where A's alternate equals B's deposit;
                // DB_Com_Methods.WNLC() is appended after each table alias.
                strSQL = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                strSQL = strSQL + " Where A.DepositCurrency = @strCcy1";
                strSQL = strSQL + " And B.AlternateCurrency = @strCcy2";
                strSQL = strSQL + " And A.AlternateCurrency = B.DepositCurrency";
                dtRecS = objDBAcc.GetDataTable(strSQL, objParam);
                if ((dtRecS.Rows.Count > 0))
                {
                    objParam = new IDbDataParameter[2];
                    objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                    objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);

                    strSQL = "";
                    strSQL = "";
                    // The A rate comes from the joined row with the highest A SpotRateId. The B
                    // query below sorts by A's id first and B's id second, so its top row pairs
                    // that same A row with the highest B id joined to it.
                    strSQL = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    strSQL = strSQL + " Where A.DepositCurrency = @strCcy1";
                    strSQL = strSQL + " And B.AlternateCurrency = @strCcy2";
                    strSQL = strSQL + " And A.AlternateCurrency = B.DepositCurrency";
                    strSQL = strSQL + " Order By (A.spotRateId) Desc";
                    dtRecS = objDBAcc.GetDataTable(strSQL, objParam);
                    if ((dtRecS.Rows.Count > 0))
                    {
                        if (!Information.IsDBNull(dtRecS.Rows[0]["ASpotRate"]))
                        {
                            dASpotRate = Convert.ToDouble(dtRecS.Rows[0]["ASpotRate"]);
                        }
                        else
                        {
                            dASpotRate = 0;
                        }
                    }
                    else
                    {
                        dASpotRate = 0;
                    }
                    objParam = new IDbDataParameter[2];
                    objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                    objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);
                    strSQL = "";
                    strSQL = "";
                    strSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    strSQL = strSQL + " Where A.DepositCurrency = @strCcy1";
                    strSQL = strSQL + " And B.AlternateCurrency = @strCcy2";
                    strSQL = strSQL + " And A.AlternateCurrency = B.DepositCurrency";
                    strSQL = strSQL + " Order By (A.spotRateId) Desc, (B.spotRateId) Desc";
                    dtRecS = objDBAcc.GetDataTable(strSQL, objParam);
                    if ((dtRecS.Rows.Count > 0))
                    {
                        if (!Information.IsDBNull(dtRecS.Rows[0]["BSpotRate"]))
                        {
                            dBSpotRate = Convert.ToDouble(dtRecS.Rows[0]["BSpotRate"]);
                        }
                        else
                        {
                            dBSpotRate = 0;
                        }
                    }
                    else
                    {
                        dBSpotRate = 0;
                    }
                    // Example: A stores 1.10 for strCcy1 to X and B stores 150 for X to strCcy2,
                    // giving 1.10 * 150 = 165. A NULL or missing rate on either side makes the
                    // product 0.
                    DB_GetSimpleCrossRate = dASpotRate * dBSpotRate;
                }
                else
                {
                    objParam = new IDbDataParameter[2];
                    objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                    objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);
                    strSQL = "";
                    strSQL = "";
                    // Shape two: both rows have strCcy1 and strCcy2 as deposit currency and share
                    // the same alternate currency X, so the cross is A's rate divided by B's.
                    strSQL = "Select * From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                    strSQL = strSQL + " Where A.DepositCurrency = @strCcy1";
                    strSQL = strSQL + " And B.DepositCurrency = @strCcy2";
                    strSQL = strSQL + " And A.AlternateCurrency = B.AlternateCurrency";
                    dtRecS = objDBAcc.GetDataTable(strSQL, objParam);
                    if ((dtRecS.Rows.Count > 0))
                    {
                        objParam = new IDbDataParameter[2];
                        objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                        objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);
                        strSQL = "";
                        strSQL = "";
                        strSQL = "Select A.CurrencySpotRate as ASpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        strSQL = strSQL + " Where A.DepositCurrency = @strCcy1";
                        strSQL = strSQL + " And B.DepositCurrency = @strCcy2";
                        strSQL = strSQL + " And A.AlternateCurrency = B.AlternateCurrency";
                        strSQL = strSQL + " Order By (A.spotrateid) Desc";
                        dtRecC = objDBAcc.GetDataTable(strSQL, objParam);
                        if ((dtRecC.Rows.Count > 0))
                        {
                            if (!Information.IsDBNull(dtRecC.Rows[0]["ASpotRate"]))
                            {
                                dASpotRate = Convert.ToDouble(dtRecC.Rows[0]["ASpotRate"]);
                            }
                            else
                            {
                                dASpotRate = 0;
                            }
                        }
                        else
                        {
                            dASpotRate = 0;
                        }
                        objParam = new IDbDataParameter[2];
                        objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                        objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);
                        strSQL = "";
                        strSQL = "";
                        strSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        strSQL = strSQL + " Where A.DepositCurrency = @strCcy1";
                        strSQL = strSQL + " And B.DepositCurrency = @strCcy2";
                        strSQL = strSQL + " And A.AlternateCurrency = B.AlternateCurrency";
                        strSQL = strSQL + " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";
                        dtRecC = objDBAcc.GetDataTable(strSQL, objParam);
                        if ((dtRecC.Rows.Count > 0))
                        {
                            if (!Information.IsDBNull(dtRecC.Rows[0]["BSpotRate"]))
                            {
                                dBSpotRate = Convert.ToDouble(dtRecC.Rows[0]["BSpotRate"]);
                            }
                            else
                            {
                                dBSpotRate = 0;
                            }
                        }
                        else
                        {
                            dBSpotRate = 0;
                        }
                        // The division runs only when the B rate is non-zero; otherwise the result
                        // stays at its initial 0.
                        if ((dBSpotRate != 0))
                        {
                            // Example: A = 2.0 (strCcy1 to X) and B = 4.0 (strCcy2 to X) give 2.0
                            // * (1 / 4.0) = 0.5.
                            DB_GetSimpleCrossRate = dASpotRate * (1 / dBSpotRate);
                        }
                    }
                    else
                    {

                        objParam = new IDbDataParameter[2];
                        objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                        objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);
                        strSQL = "";
                        strSQL = "";
                        // Shape three: both rows have strCcy1 and strCcy2 as alternate currency
                        // under one shared deposit currency X. This ordered query serves as both
                        // the existence check and the read of the A rate.
                        strSQL = "Select A.CurrencySpotRate as ASpotRate,* From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                        strSQL = strSQL + " Where A.AlternateCurrency = @strCcy1";
                        strSQL = strSQL + " And B.AlternateCurrency = @strCcy2";
                        strSQL = strSQL + " And A.DepositCurrency = B.DepositCurrency";
                        strSQL = strSQL + " Order By (A.spotrateid) Desc";
                        dtRecS = objDBAcc.GetDataTable(strSQL, objParam);

                        if ((dtRecS.Rows.Count > 0))
                        {
                            if (!Information.IsDBNull(dtRecS.Rows[0]["ASpotRate"]))
                            {
                                dASpotRate = Convert.ToDouble(dtRecS.Rows[0]["ASpotRate"]);
                            }
                            else
                            {
                                dASpotRate = 0;
                            }

                            objParam = new IDbDataParameter[2];
                            objParam[0] = objDBAcc.GetINParameter("@strCcy1", strCcy1, System.Data.DbType.String);
                            objParam[1] = objDBAcc.GetINParameter("@strCcy2", strCcy2, System.Data.DbType.String);

                            strSQL = "";
                            strSQL = "";
                            strSQL = "Select B.CurrencySpotRate as BSpotRate From " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates A " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRates B " + DB_Com_Methods.WNLC();
                            strSQL = strSQL + " Where A.AlternateCurrency = @strCcy1";
                            strSQL = strSQL + " And B.AlternateCurrency = @strCcy2";
                            strSQL = strSQL + " And A.DepositCurrency = B.DepositCurrency";
                            strSQL = strSQL + " Order By (A.spotrateid) Desc, (B.spotrateid) Desc";
                            dtRecS = objDBAcc.GetDataTable(strSQL, objParam);
                            if ((dtRecS.Rows.Count > 0))
                            {
                                if (!Information.IsDBNull(dtRecS.Rows[0]["BSpotRate"]))
                                {
                                    dBSpotRate = Convert.ToDouble(dtRecS.Rows[0]["BSpotRate"]);
                                }
                                else
                                {
                                    dBSpotRate = 0;
                                }
                            }
                            else
                            {
                                dBSpotRate = 0;
                            }
                            // A zero A rate, including one read from NULL, leaves the result at 0
                            // instead of dividing.
                            if ((dASpotRate != 0))
                            {
                                // Example: A = 4.0 (X to strCcy1) and B = 2.0 (X to strCcy2) give
                                // (1 / 4.0) * 2.0 = 0.5.
                                DB_GetSimpleCrossRate = (1 / dASpotRate) * (dBSpotRate);
                            }

                        }

                    }
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetSimpleCrossRate :" + exc.Message, exc);
            }
            // Reached with 0 when none of the three shapes found a joined pair.
            return DB_GetSimpleCrossRate;
        }
        /// <summary>
        /// Returns distinct Industry values as Code with an empty Value, sorted by code, without a
        /// blank leading row. The accessor is left set in the field for later calls to reuse.
        /// </summary>
        internal DataTable DB_GetIndustrySector()
        {
            DataTable dt = new DataTable();
            try
            {

                strSQL = new System.Text.StringBuilder();

                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (objDBAcc.IsTableExists("Common_Data"))
                {
                    strSQL.Append("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    strSQL.Append(" where data_Type='Industry' ORDER BY 1 ");

                    dt = objDBAcc.GetDataTable(strSQL.ToString());
                    return dt;
                }
                else
                {

                    return dt;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetIndustrySector :" + exc.Message, exc);
            }
        }
        /// <summary>
        /// Returns distinct Sector values plus one blank row, built with the same UNION and ORDER
        /// BY 1 as DB_GetSubSector, so the empty code comes first.
        /// </summary>
        internal DataTable DB_GetSectorFieldData()
        {
            DataTable dt = new DataTable();
            try
            {

                strSQL = new System.Text.StringBuilder();

                if (this.objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Without a Common_Data table the empty DataTable created above is returned.
                if (objDBAcc.IsTableExists("Common_Data"))
                {
                    strSQL.Append("Select * From (SELECT '' Code,'' as Value  union ");
                    strSQL.Append("SELECT DISTINCT Data_Value as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    strSQL.Append(" where data_Type='Sector') A ORDER BY 1   ");

                    dt = objDBAcc.GetDataTable(strSQL.ToString());
                    return dt;
                }              
                else
                {
                    return dt;
                }
            }
            catch (Exception exc)
            {
                throw new Exception("Error occurred at DB_GetSectorFieldData :" + exc.Message, exc);
            }
            finally
            {
                if ((dt != null))
                {
                    dt.Dispose();
                }
                objDBAcc = null;
            }
        }
    }
}
