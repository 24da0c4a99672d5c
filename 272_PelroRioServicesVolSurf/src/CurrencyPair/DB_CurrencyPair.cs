/*
 * Reads and writes FX currency and currency-pair reference data: currencies in AssetDef, pairs and
 * their conventions in CrossDef, parent and child pair families in Pair_Family_Spread, per-dealer
 * favourite pair lists in PairControlSummary_Favourites, and lock rows joined to logins. Each
 * method builds its SQL in a StringBuilder and puts a database name, read at call time, in front
 * of each table. Where it has values to pass, it binds them through the accessor's GetINParameter,
 * then runs the text with GetDataTable or ExecuteSQL. The class keeps no fields, and every method
 * gets its own accessor from the factory, so no call needs an earlier one. Any transaction a
 * method begins, commits or rolls back stays inside that method. Some methods share conventions,
 * such as the 'CTRPNL' source value used by the favourite save, lookup and delete methods.
 */
using System;
using System.Data;
using System.Text;
using System.ServiceModel;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;



namespace PelroRio.Services.VolSurf.CurrencyPair
{
    /// <summary>
    /// Holds no state; every method works only with its arguments, a fresh accessor and the
    /// database, so one instance can serve any number of calls in any order.
    /// </summary>
    class DB_CurrencyPair
    {

        public DB_CurrencyPair() { }

        #region GetParentPair

        /// <summary>
        /// Method to retrieve the parent pair 
        /// </summary>
        internal DataTable GetParentPair(ParentPairRequest[] Request)
        {
            // Only Request[0] is read and later elements are ignored. An empty array throws
            // IndexOutOfRangeException and a null array throws NullReferenceException; the catch
            // below passes both on to the caller.
            try
            {
                StringBuilder sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Four slots, one per named placeholder in the query. @strccy is bound even when
                // the exclusion clause is not appended, because the array is filled the same way
                // in both cases.
                IDbDataParameter[] parameters = new IDbDataParameter[4];

                // The RIGHT JOIN keeps every CrossDef row that passes the filters, so a child pair
                // with no Pair_Family_Spread row still comes back, with a null ParentPair. The
                // WHERE filters are on CD, the kept side, so they do not undo the outer join.
                sbQuery.AppendLine("SELECT CD.Code AS ChildPair ,PFS.Parent_Pair AS ParentPair  FROM " + PELRORIO_DBN.Instance().DefinitionDBName +
                                    "..Pair_Family_Spread AS PFS " + DB_Com_Methods.WNLC() + " ");
                // The text returned by DB_Com_Methods.WNLC() goes after each table alias, as it
                // does for the Pair_Family_Spread table on the line above.
                sbQuery.AppendLine(" RIGHT JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef AS CD " + DB_Com_Methods.WNLC() + " ");
                // AssetOrder, TypeAsset and ActivationFlag come from the request rather than being
                // fixed in the SQL, unlike the other pair queries in this class, so the caller
                // decides which subset of CrossDef is listed.
                sbQuery.AppendLine(" ON PFS.Child_Pair = CD.Code WHERE CD.AssetOrder = @AssetOrder");
                sbQuery.AppendLine("AND CD.TypeAsset = @TypeAsset");
                sbQuery.AppendLine("AND CD.ActivationFlag = @ActivationFlag");
                // The exclusion clause is added only when strccy is neither empty nor null. Any
                // other value, even whitespace, adds it.
                if (Request[0].strccy != "" && Request[0].strccy != null)
                {
                    sbQuery.AppendLine(" And CD.Code not in (@strccy)");
                }
                // ORDER BY 1 sorts on the first select column, so rows come back ordered by
                // ChildPair. Adding a column before CD.Code would change the sort.
                sbQuery.Append("ORDER BY 1");

                // AssetOrder and TypeAsset go through Convert.ToString, while ActivationFlag uses
                // its own ToString(). All three are then sent as strings, so the database compares
                // them to the columns as text.
                parameters[0] = accessor.GetINParameter("@AssetOrder", Convert.ToString(Request[0].AssetOrder), DbType.String);
                parameters[1] = accessor.GetINParameter("@TypeAsset", Convert.ToString(Request[0].TypeAsset), DbType.String);
                parameters[2] = accessor.GetINParameter("@ActivationFlag", Request[0].ActivationFlag.ToString(), DbType.String);
                parameters[3] = accessor.GetINParameter("@strccy", Convert.ToString(Request[0].strccy), DbType.String);

                // Returns the accessor's table as it is: one row per qualifying CrossDef code,
                // paired with each matching parent. A child listed under several parent rows
                // therefore appears once per parent.
                return accessor.GetDataTable(sbQuery.ToString(), parameters);
            }
            catch (Exception ex)
            {

                // Any failure, from building the parameters or from the query, goes back to the
                // caller as the same exception object.
                throw ex;
            }
        }

        #endregion

        #region GetCurrencyPairOfVolatilitySurface

        /// <summary>
        /// Gets the active standard FX pairs
        /// </summary>
        /// <returns>DataTable object with CurrencyPair records</returns>
        /// <exception cref="System.Exception">Thrown when any error occurs in retrieving 
        /// CurrencyPair records</exception>
        internal DataTable GetCurrencyPairOfVolatilitySurface()
        {
            // Takes no input, so the result depends only on the current CrossDef and
            // VolatilitySurface contents.
            try
            {
                StringBuilder sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                // The query below has no placeholders and is run through the overload of
                // GetDataTable that takes only the SQL text.
                IDbDataParameter[] parameters = new IDbDataParameter[1];

				// The accessor is opened for the rates database, but both tables carry explicit
				// database prefixes, so one command reads CrossDef from the definition database
				// and VolatilitySurface from the rates database.
				sbQuery.AppendLine(" SELECT ");
                sbQuery.AppendLine(" 	DISTINCT CD.Code as Pair");
				sbQuery.AppendLine(" FROM ");
                sbQuery.AppendLine(" 	 " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK) ");
				// The LEFT OUTER JOIN keeps pairs that have no surface rows. No VolatilitySurface
				// column is selected and DISTINCT is applied, so a pair with, say, three surface
				// rows and a pair with none each give exactly one Pair row.
				sbQuery.AppendLine(" LEFT OUTER JOIN   " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface VS WITH(NOLOCK) ");
				sbQuery.AppendLine("     ON CD.Code = VS.Pair ");
				sbQuery.AppendLine(" WHERE ");
                sbQuery.AppendLine(" 	CD.ActivationFlag = 1 ");
                sbQuery.AppendLine(" 	AND CD.TypeAsset = 'FX' ");
                // upper() makes the AssetOrder test ignore case, so 'Standard', 'standard' and
                // 'STANDARD' all pass, whatever the column's collation.
                sbQuery.AppendLine(" 	AND upper(CD.AssetOrder) = 'STANDARD' ");

                // Result columns: a single column named Pair holding CrossDef.Code values.
                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }

        #endregion

        #region CurrencyPair


        /// <summary>
        /// Gets all active FX currencies
        /// </summary>
        /// <returns>Datatable containing the FX currencies</returns>
        /// <exception cref="System.Exception">Thrown when any error occurs in retrieving 
        /// Currencies</exception>
        internal DataTable GetActiveFXCurrencies()
        {
            // Declared outside the try so the finally block can clear it; it is assigned before
            // anything that could throw.
            StringBuilder sbQuery;
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Callers see only the Ccy_ aliases, not the AssetDef column names. Ccy_ID,
                // Ccy_Code and Ccy_LongName come straight from ID, Code and LongName.
                sbQuery.Append(" SELECT AD.[ID] as Ccy_ID, AD.Code Ccy_Code, AD.LongName Ccy_LongName, ");
                // DecimalAmount and DecimalRate are exposed as amount and interest-rate decimal
                // places. Ccy_Basis is taken from YearBasisShortTerm, not from the long-term basis
                // that GetCurrencyDetails exposes as DayBasis.
                sbQuery.Append(" AD.DecimalAmount Ccy_AmtDecimalPlaces, AD.DecimalRate Ccy_IntRateDecimalPlaces, AD.YearBasisShortTerm Ccy_Basis, ");
                sbQuery.Append(" AD.AlternateIdentifierAlias Ccy_Alias ");
                // Three filters must all hold: market FX, asset type FX and ActivationFlag '1'.
                // The flag is compared with a string literal, as in the other AssetDef and
                // CrossDef queries here.
                sbQuery.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(NOLOCK) WHERE TypeMarket = 'FX' AND AD.TypeAsset = 'FX' AND ActivationFlag = '1' ");
                // The rows come back sorted by currency code.
                sbQuery.Append(" ORDER BY (Code) ");

                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex) { throw ex; }
            finally { sbQuery = null; }

        }

        /// <summary>
        /// Gets all active currency pairs
        /// </summary>
        /// <returns>Datatable of all active FX currency pairs</returns>
        /// <exception cref="System.Exception">Thrown when any error occurs in retrieving 
        /// Currency Pairs</exception>
        public DataTable GetActiveFXCurrencyPairs()
        {
            StringBuilder sbQuery;
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // This column list and its aliases are the same as in
                // GetActiveFXCurrencyDataByPair, so both methods return the same schema and any
                // change should be made to both.
                sbQuery.Append(" Select CD.[ID] as Pair_Id, CD.Code Pair_Code, CD.LongName Pair_Long_Name, ");
                sbQuery.Append(" CD.PointShift, CD.DecimalRate Rate_Decimal_Places, CD.AssetOrder Asset_Order ");
                // There is no AssetOrder filter, so standard and non-standard pair rows are both
                // returned. The Asset_Order column lets the caller tell them apart.
                sbQuery.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(NOLOCK) WHERE CD.TypeAsset = 'FX' AND CD.ActivationFlag = '1' ");
                sbQuery.Append(" Order By CD.Code ");

                // The result holds every active FX CrossDef row, ordered by code.
                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex) { throw ex; }
            finally { sbQuery = null; }

        }

        /// <summary>
        /// Gets active FX currencies data by its pair
        /// </summary>
        /// <returns>Datatable containing the FX currency pairs</returns>
        /// <exception cref="System.Exception">Thrown when any error occurs in retrieving 
        /// Currency Pairs</exception>
        public DataTable GetActiveFXCurrencyDataByPair(string CcyPair)
        {
            StringBuilder sbQuery;
            // Declared before the try so the finally block can clear it after the result has been
            // returned.
            IFINIQDBAccess accessor;
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];

                sbQuery.Append(" Select CD.[ID] as Pair_Id, CD.Code Pair_Code, CD.LongName Pair_Long_Name, ");
                sbQuery.Append(" CD.PointShift, CD.DecimalRate Rate_Decimal_Places, CD.AssetOrder Asset_Order ");
                // Adds a code match to the same filters used by GetActiveFXCurrencyPairs. An
                // inactive pair or a non-FX pair with the given code therefore returns no rows.
                sbQuery.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(NOLOCK) WHERE CD.TypeAsset = 'FX' AND CD.ActivationFlag = '1' and Code = @CcyPair");
                sbQuery.Append(" Order By CD.Code ");

                // A null CcyPair is sent as an empty string, so the query matches only a Code
                // equal to '' instead of comparing against NULL.
                parameters[0] = accessor.GetINParameter("@CcyPair", CcyPair ?? "", DbType.String);

                // Normally holds zero or one row, unless CrossDef contains more than one active FX
                // row with the same code.
                return accessor.GetDataTable(sbQuery.ToString(), parameters);
            }
            catch (Exception ex) { throw ex; }
            finally { accessor = null; sbQuery = null; }

        }

        /// <summary>
        /// Gets the currencypairs of crossdef
        /// </summary>
        /// <returns>Datatable of currencypairs</returns>
        /// <exception cref="System.Exception">Thrown when any error occurs in retrieving 
        /// Currency Pairs</exception>
        public DataTable GetCurrencyPairs()
        {
            StringBuilder sbQuery;
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Returns the pair's Asset1, Asset2 and Delta_Reference_Ccy under their column
                // names, with no aliases, unlike the other pair queries in this class.
                sbQuery.Append(" select ID, Code, Delta_Reference_Ccy, Asset1, Asset2 ");
                // Only ActivationFlag is filtered, with no TypeAsset test, so every active
                // CrossDef row is returned, FX or not.
                sbQuery.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD ").Append(DB_Com_Methods.WNLC()).Append(" WHERE CD.ActivationFlag = '1' ");
                sbQuery.Append(" Order By CD.Code ");

                // The rows come back ordered by Code.
                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex) { throw ex; }
            finally { sbQuery = null; }

        }

        #endregion CurrencyPair

        #region "Source:TRPNL"


        /// <summary>
        /// Method To Get PCSType of given paircode in format parent pair-child pair(e.g.- usd-inr)
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns>type of the cross-pair</returns>
        public string GetPCSType(string Currency)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess accessor;
            // Starts as "", which is returned whenever no matching family row exists.
            string PCS_TYPE = "";
            DataTable TableRes = new DataTable();
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];

                sbQuery.Append(" SELECT  PCS_Type ");
                // WHERE 1 = 1 lets every following clause begin with AND, so clauses can be added
                // or removed without changing the first condition.
                sbQuery.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread PFS ").Append(DB_Com_Methods.WNLC()).Append(" WHERE  1 = 1 ");
                sbQuery.Append(" AND  ( ");
                // Matches on Child_Pair: the input is treated as a child pair, and the type stored
                // on its family row is read.
                sbQuery.Append(" Child_Pair = ").Append(" @Currency ").Append(" ) ");

                parameters[0] = accessor.GetINParameter("@Currency", Currency, DbType.String);

                TableRes = accessor.GetDataTable(sbQuery.ToString(), parameters);
                // Only the first row is read. With no ORDER BY, if several family rows share the
                // child pair, which type is returned depends on the row order the database gives
                // back.
                if (TableRes.Rows.Count > 0)
                {
                    // A database NULL reaches the DataRow as DBNull.Value, not as null, so it
                    // passes this test. Its ToString() is "", so a NULL PCS_Type still gives "".
                    if (TableRes.Rows[0]["PCS_Type"] != null)
                        PCS_TYPE = TableRes.Rows[0]["PCS_Type"].ToString();
                }
                return PCS_TYPE;
            }
            catch (Exception ex) 
            { 
                throw ex; 
            }
            finally 
            {
                // The finally block runs after the return value has already been taken, so
                // clearing these locals does not affect the string returned.
                TableRes = null;
                accessor = null;
                sbQuery = null;
            }
        }

        /// <summary>
        /// Method To Get Smile Child for the given Input Currency
        /// </summary>
        /// <param name="Currency"></param>
        /// <returns>Child currency</returns>
        public string GetChildPairFromPairFamilySpread(string Currency)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess accessor;
            // Despite its name, this builds the comma-separated list of child pairs that is
            // returned.
            string PCS_TYPE = "";
            DataTable TableRes = new DataTable();
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];

                sbQuery.Append(" SELECT  Child_Pair, Parent_Pair ");
                sbQuery.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread PFS ").Append(DB_Com_Methods.WNLC()).Append(" WHERE  1 = 1 ");
                sbQuery.Append(" AND  ( ");
                // Here the input is matched against Parent_Pair, the reverse of GetPCSType, so the
                // method lists the children recorded under the given parent.
                sbQuery.Append(" Parent_Pair = ").Append(" @Currency ").Append(" ) ");
                // Only family rows whose PCS_Type is 'C' count. Rows with other types under the
                // same parent are left out.
                sbQuery.Append("  AND PCS_Type = 'C' ");
               
                parameters[0] = accessor.GetINParameter("@Currency", Currency, DbType.String);

                TableRes = accessor.GetDataTable(sbQuery.ToString(), parameters);
                if (TableRes.Rows.Count > 0)
                {
                    // Rows are read in the order the database returns them. With no ORDER BY in
                    // the query, that order is not fixed.
                    for (int RowCount = 0; RowCount < TableRes.Rows.Count; RowCount++)
                    {
                        if (TableRes.Rows[RowCount]["Child_Pair"] == null)
                        {
                            if (PCS_TYPE == "")
                            {
                                PCS_TYPE = "";
                            }
                            else
                            {
                                PCS_TYPE = PCS_TYPE ?? "";
                            }
                        }
                        else
                        {
                            // The first value starts the list and each later one is added after a
                            // comma. For rows EURGBP then EURCHF, the result is "EURGBP,EURCHF".
                            // Because the test is on the list being empty, an empty first value
                            // leaves it empty, and the next value starts it without a leading
                            // comma.
                            if (PCS_TYPE == "")
                            {
                                PCS_TYPE = TableRes.Rows[RowCount]["Child_Pair"].ToString();
                            }
                            else
                            {
                                PCS_TYPE = PCS_TYPE + "," + TableRes.Rows[RowCount]["Child_Pair"].ToString() + "";
                            }
                        }

                    }
                }
                // No matching rows give "".
                return PCS_TYPE;
            }
            catch (Exception ex) { throw ex; }
            finally { TableRes = null; accessor = null; sbQuery = null; }
        }

        /// <summary>
        /// Method To Get Favourite Name Of Login Mapped Pairs
        /// Purpose:This method is to retrieve data for Get Favourite Name Of Login Mapped Pairs operation in PCS FAVOURITES Window
        /// </summary>
        /// <param name="DealerName"></param>
        /// <param name="PCSFName"></param>
        /// <param name="PCSF_CCY"></param>
        /// <returns></returns>
        public DataTable GetFavouriteNameOfLoginMappedPairs(string DealerName, string PCSFName, string PCSF_CCY)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess accessor;
            string strTemp = "";
            string strSearchData = "";
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                // PCSF_CCY is used through Contains, and PCSFName through Trim below. A null in
                // either throws NullReferenceException, which the catch passes on.
                strTemp = PCSF_CCY;
                if (strTemp.Contains(","))
                {
                    // Each comma becomes quote-comma-quote: "EURUSD,GBPUSD" becomes
                    // "EURUSD','GBPUSD". A value with no comma is used unchanged.
                    strSearchData = strTemp.Replace(",", "','");
                }
                else
                    strSearchData = PCSF_CCY;

                // The filtered query is used only when both the favourite name and the pair list
                // are non-blank after trimming. If either is blank, every favourite name for the
                // dealer is listed.
                if (PCSFName.Trim() != "" && PCSF_CCY.Trim() != "")
                {
                    // DISTINCT gives each favourite name once, even though one name is saved as
                    // several rows, one per pair.
                    sbQuery.AppendLine("SELECT Distinct PCSF_Name As PCSFName FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairControlSummary_Favourites  WITH(NOLOCK)");
                    sbQuery.AppendLine("Where PCSF_DealerLoginName= @strDealerName");
                    sbQuery.AppendLine(" AND PCSF_Name=@I_PCSFName");
                    sbQuery.AppendLine(" AND PCSF_Pair in (@arrCCY)");
                    // The source is fixed to 'CTRPNL', the value written by
                    // SaveFavouriteNameOfLoginMappedPairs and matched by
                    // DeleteFavouriteNameOfLoginMappedPairs.
                    sbQuery.AppendLine(" AND PCSF_Source = 'CTRPNL' ");
                    sbQuery.AppendLine(" ORDER BY PCSF_Name ");
                }
                else
                {
                    sbQuery.AppendLine("SELECT Distinct PCSF_Name As PCSFName FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairControlSummary_Favourites  WITH(NOLOCK)");
                    sbQuery.AppendLine("Where PCSF_DealerLoginName= @strDealerName");
                    sbQuery.AppendLine(" AND PCSF_Source = 'CTRPNL' ");
                    sbQuery.AppendLine(" ORDER BY PCSF_Name ");
                }

                // All three parameters are bound on both paths, so the parameter array is the same
                // whichever query text was chosen.
                parameters[0] = accessor.GetINParameter("@strDealerName", DealerName, DbType.String);
                parameters[1] = accessor.GetINParameter("@I_PCSFName", PCSFName, DbType.String);
                parameters[2] = accessor.GetINParameter("@arrCCY", strSearchData, DbType.String);
                //Get the table from the database
                return accessor.GetDataTable(sbQuery.ToString(), parameters);
            }
            catch (Exception ex) { throw ex; }

        }

        /// <summary>
        /// Saves one favourite row per pair in I_Ccy under the given favourite name, dealer and
        /// user, with source 'CTRPNL' and active flag 'Y'. Result is overwritten by each insert, so
        /// the value returned comes from the final insert. Exceptions raised inside the try are not
        /// passed on; the method returns whatever Result held at that moment.
        /// </summary>
        public bool SaveFavouriteNameOfLoginMappedPairs(FavouritesNameCTRPNLRequest objSaveCTRPNL)
        {

            StringBuilder sbQuery;
            IFINIQDBAccess accessor;
            bool Result = false;
            string Ccy;
            // This line runs before the try, so a null request or null I_Ccy throws here and
            // reaches the caller. The array has one slot per comma-separated part: "A,B,C" gives
            // three slots, and "A" gives one empty slot.
            string[] i_arrCCY = new string[(objSaveCTRPNL.I_Ccy.Split(',')).Length];

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[5];

                Ccy = objSaveCTRPNL.I_Ccy;

                // With no comma the one-slot array is never filled, and the single-row path below
                // uses Ccy instead.
                if (Ccy.Contains(","))
                {
                    i_arrCCY = Ccy.Split(',');
                }
                else
                {
                    Ccy = objSaveCTRPNL.I_Ccy;
                }

                // A trailing comma still counts as a list: "EURUSD," splits into "EURUSD" and "",
                // so the loop inserts two rows, the second with an empty pair.
                if (i_arrCCY.Length > 1)
                {
                    foreach (string intCcy in i_arrCCY)
                    {
                        // Checked on every pass. When IsIdentitySet reports true, PCSF_ID is left
                        // out of the column list. Otherwise a value from
                        // DB_Com_Methods.GetNextValue is written into the SQL text.
                        if (accessor.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName + "..PairControlSummary_Favourites", "PCSF_ID"))
                        {
                            // The builder is reused on each pass, so it must be cleared before the
                            // next INSERT is built.
                            sbQuery.Clear();
                            sbQuery.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairControlSummary_Favourites  with(Rowlock) ");
                            sbQuery.AppendLine("( ");
                            sbQuery.AppendLine(" PCSF_Source ,");
                            sbQuery.AppendLine(" PCSF_Name ");
                            sbQuery.AppendLine(" ,PCSF_Pair ");
                            sbQuery.AppendLine(" ,PCSF_DealerLoginName ");
                            sbQuery.AppendLine(" ,PCSF_Created_By ");
                            sbQuery.AppendLine(" ,PCSF_Created_At ");
                            sbQuery.AppendLine(" ,PCSF_Active_YN ) ");
                            sbQuery.AppendLine(" VALUES ('CTRPNL',");
                            // The trailing 'Y' sets PCSF_Active_YN, the value that
                            // GetDealerFavoritePairs requires when it reads favourites back.
                            sbQuery.AppendLine(" @I_Favourite_Name,@arrCCY,@DealerName,@UserID,@GlobalServerDate,'Y' )");
                            parameters[0] = accessor.GetINParameter("@I_Favourite_Name", objSaveCTRPNL.I_Favourite_Name, DbType.String);
                            // Each pair is trimmed, so " GBPUSD" from "EURUSD, GBPUSD" is stored
                            // as "GBPUSD".
                            parameters[1] = accessor.GetINParameter("@arrCCY", intCcy.ToString().Trim(), DbType.String); 
                            parameters[2] = accessor.GetINParameter("@DealerName", objSaveCTRPNL.DealerName.Trim(), DbType.String);
                            parameters[3] = accessor.GetINParameter("@UserID", objSaveCTRPNL.UserID.Trim(), DbType.String);
                            // The server date is passed through Core_Date.PelroRioDateTime, turned
                            // into text with ToString() and bound as a string for PCSF_Created_At.
                            parameters[4] = accessor.GetINParameter("@GlobalServerDate", Core_Date.PelroRioDateTime(objSaveCTRPNL.GlobalServerDate).ToString(), DbType.String);
                        }
                        else
                        {
                            sbQuery.Clear();
                            sbQuery.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairControlSummary_Favourites  with(Rowlock)");
                            sbQuery.AppendLine("( PCSF_ID ");
                            sbQuery.AppendLine(" ,PCSF_Source ");
                            sbQuery.AppendLine(" ,PCSF_Name ");
                            sbQuery.AppendLine(" ,PCSF_Pair ");
                            sbQuery.AppendLine(" ,PCSF_DealerLoginName ");
                            sbQuery.AppendLine(" ,PCSF_Created_By ");
                            sbQuery.AppendLine(" ,PCSF_Created_At");
                            sbQuery.AppendLine(" ,PCSF_Active_YN  ) ");
                            sbQuery.AppendLine(" VALUES (");
                            // The next ID is fetched on every pass, through the same accessor,
                            // before that row's INSERT is built and run.
                            sbQuery.AppendLine(Convert.ToString(DB_Com_Methods.GetNextValue(accessor, PELRORIO_DBN.Instance().DefinitionDBName + "..PairControlSummary_Favourites", "PCSF_ID")));
                            sbQuery.AppendLine(" ,'CTRPNL',@I_Favourite_Name ,@arrCCY,@DealerName,@UserID,@GlobalServerDate,'Y') ");
                            parameters[0] = accessor.GetINParameter("@I_Favourite_Name", objSaveCTRPNL.I_Favourite_Name, DbType.String);
                            parameters[1] = accessor.GetINParameter("@arrCCY", intCcy.ToString().Trim(), DbType.String); 
                            
                            parameters[2] = accessor.GetINParameter("@DealerName", objSaveCTRPNL.DealerName.Trim(), DbType.String);
                            parameters[3] = accessor.GetINParameter("@UserID", objSaveCTRPNL.UserID.Trim(), DbType.String);
                            parameters[4] = accessor.GetINParameter("@GlobalServerDate",  Core_Date.PelroRioDateTime(objSaveCTRPNL.GlobalServerDate).ToString(),  DbType.String);
                        }

                        // This assignment replaces the outcome of the previous pass, so an earlier
                        // failed insert is not reflected if a later one succeeds.
                        Result = accessor.ExecuteSQL(sbQuery.ToString(), parameters);

                        if (Result)
                        {
                            Result = true;
                        }
                        else
                        {
                            Result = false;
                        }
                    }
                }
                else
                {
                    // The single-pair path uses the @Ccys placeholder instead of @arrCCY. The
                    // parameter names bound in each branch must match that branch's SQL text.
                    sbQuery.Clear();
                    if (accessor.IsIdentitySet(PELRORIO_DBN.Instance().DefinitionDBName + "..PairControlSummary_Favourites", "PCSF_ID"))
                    {
                        sbQuery.Clear();
                        sbQuery.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairControlSummary_Favourites  with(Rowlock) ");
                        sbQuery.AppendLine("( ");
                        sbQuery.AppendLine(" PCSF_Source ,");
                        sbQuery.AppendLine(" PCSF_Name ");
                        sbQuery.AppendLine(" ,PCSF_Pair ");
                        sbQuery.AppendLine(" ,PCSF_DealerLoginName ");
                        sbQuery.AppendLine(" ,PCSF_Created_By ");
                        sbQuery.AppendLine(" ,PCSF_Created_At ");
                        sbQuery.AppendLine(" ,PCSF_Active_YN ) ");
                        sbQuery.AppendLine(" VALUES ('CTRPNL',");
                        sbQuery.AppendLine(" @I_Favourite_Name,@Ccys,@DealerName,@UserID,@GlobalServerDate,'Y')");
                        parameters[0] = accessor.GetINParameter("@I_Favourite_Name", objSaveCTRPNL.I_Favourite_Name, DbType.String);
                        // Ccy still holds the whole I_Ccy value, trimmed here, because the
                        // no-comma branch above left it unchanged.
                        parameters[1] = accessor.GetINParameter("@Ccys", Ccy.ToString().Trim(), DbType.String);
                        parameters[2] = accessor.GetINParameter("@DealerName", objSaveCTRPNL.DealerName.Trim(), DbType.String);
                        parameters[3] = accessor.GetINParameter("@UserID", objSaveCTRPNL.UserID.Trim(), DbType.String);
                        parameters[4] = accessor.GetINParameter("@GlobalServerDate",  Core_Date.PelroRioDateTime(objSaveCTRPNL.GlobalServerDate).ToString(), DbType.String);

                    }
                    else
                    {
                        sbQuery.Clear();
                        sbQuery.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairControlSummary_Favourites  with(Rowlock)");
                        sbQuery.AppendLine("( PCSF_ID ");
                        sbQuery.AppendLine(" ,PCSF_Source ");
                        sbQuery.AppendLine(" ,PCSF_Name ");
                        sbQuery.AppendLine(" ,PCSF_Pair ");
                        sbQuery.AppendLine(" ,PCSF_DealerLoginName ");
                        sbQuery.AppendLine(" ,PCSF_Created_By ");
                        sbQuery.AppendLine(" ,PCSF_Created_At");
                        sbQuery.AppendLine(" ,PCSF_Active_YN  ) ");
                        sbQuery.AppendLine(" VALUES (");
                        // As in the loop, the next ID is embedded as literal text, while every
                        // other value is bound as a parameter.
                        sbQuery.AppendLine(Convert.ToString(DB_Com_Methods.GetNextValue(accessor, PELRORIO_DBN.Instance().DefinitionDBName + "..PairControlSummary_Favourites", "PCSF_ID")));
                        sbQuery.AppendLine(" ,'CTRPNL',@I_Favourite_Name ,@Ccys,@DealerName,@UserID,@GlobalServerDate,'Y' )");
                        parameters[0] = accessor.GetINParameter("@I_Favourite_Name", objSaveCTRPNL.I_Favourite_Name, DbType.String);
                        parameters[1] = accessor.GetINParameter("@Ccys", Ccy.ToString().Trim(), DbType.String);
                        parameters[2] = accessor.GetINParameter("@DealerName", objSaveCTRPNL.DealerName.Trim(), DbType.String);
                        parameters[3] = accessor.GetINParameter("@UserID", objSaveCTRPNL.UserID.Trim(), DbType.String);
                        parameters[4] = accessor.GetINParameter("@GlobalServerDate", Core_Date.PelroRioDateTime(objSaveCTRPNL.GlobalServerDate).ToString(), DbType.String);

                    }
                    // The method's result is the single boolean reported by this one insert.
                    Result = accessor.ExecuteSQL(sbQuery.ToString(), parameters);

                    if (Result)
                    {
                        Result = true;
                    }
                    else
                    {
                        Result = false;
                    }

                   

                }

                // Runs after all inserts, whatever the last one returned, with
                // OnErrorAction.RollBack and true. No BeginTransaction call appears in this
                // method.
                accessor.CommitTransaction(OnErrorAction.RollBack, true);
                return Result;


            }
            catch (Exception ex)
            {
                // Returns false if the failure came before any insert finished. If an earlier
                // insert had set Result to true, true is returned.
                return Result;
            }
        }

        //Method: DeleteFavouriteNameOfLoginMappedPairs
        //Params- objDeleteCTRPNL -type: FavouriteNameOfLoginMappedPairsRequest

        public int DeleteFavouriteNameOfLoginMappedPairs(FavouriteNameOfLoginMappedPairsRequest objDeleteCTRPNL)
        {
            // Return codes: 1 when matching rows were found and the delete succeeded and was
            // committed, 2 when nothing matched, and 0 when the delete reported failure or any
            // exception occurred.
            StringBuilder sbQuery;
            IFINIQDBAccess accessor;
            bool Result = false;
            // Declared as short and widened to int on return. It is set only just before each
            // return, so the catch always returns 0.
            short intResult = 0;
            DataTable dtResult = new DataTable();
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                IDbDataParameter[] parameters1 = new IDbDataParameter[3];

                // Checks for matching rows first, using the same source, dealer, name and optional
                // pair filters as the DELETE below, so the two statements select the same rows.
                sbQuery.AppendLine("SELECT DISTINCT PCSF_ID FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairControlSummary_Favourites WITH(NOLOCK) ");
                sbQuery.AppendLine(" WHERE");
                sbQuery.AppendLine(" PCSF_Source = 'CTRPNL' ");
                sbQuery.AppendLine(" AND PCSF_DealerLoginName =@DealerName ");
                sbQuery.AppendLine(" AND PCSF_Name = @I_Favourite_Name  ");
                // With Removeall true every pair saved under the favourite name is selected. With
                // false only rows whose pair equals the bound I_Ccy value are selected.
                if (objDeleteCTRPNL.Removeall == false)
                {
                    sbQuery.Append(" AND PCSF_Pair in ( @I_Ccy )");
                }
                parameters[0] = accessor.GetINParameter("@DealerName", objDeleteCTRPNL.DealerName, DbType.String);
                parameters[1] = accessor.GetINParameter("@I_Favourite_Name", objDeleteCTRPNL.I_Favourite_Name.ToString().Trim(), DbType.String);
                // I_Ccy.Trim() runs even when Removeall is true, so a null I_Ccy throws and the
                // method returns 0 in that case too.
                parameters[2] = accessor.GetINParameter("@I_Ccy", objDeleteCTRPNL.I_Ccy.Trim(), DbType.String);

                dtResult = accessor.GetDataTable(sbQuery.ToString(), parameters);

                if (dtResult.Rows.Count > 0)
                {
                    // A new builder and the separate parameters1 array keep the DELETE from
                    // sharing text or parameter objects with the SELECT that was just run.
                    sbQuery = new StringBuilder();

                    sbQuery.AppendLine(" DELETE FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..PairControlSummary_Favourites  WITH(ROWLOCK) ");
                    sbQuery.AppendLine(" WHERE");
                    sbQuery.AppendLine(" PCSF_Source = 'CTRPNL'");
                    sbQuery.AppendLine(" AND PCSF_DealerLoginName = @DealerName ");
                    sbQuery.AppendLine(" AND PCSF_Name = @I_Favourite_Name ");
                    parameters1[0] = accessor.GetINParameter("@DealerName", objDeleteCTRPNL.DealerName, DbType.String);
                    parameters1[1] = accessor.GetINParameter("@I_Favourite_Name", objDeleteCTRPNL.I_Favourite_Name.ToString().Trim(), DbType.String);
                    // I_Ccy is bound here whether or not the pair clause below is added.
                    parameters1[2] = accessor.GetINParameter("@I_Ccy", objDeleteCTRPNL.I_Ccy.Trim(), DbType.String);

                    if (objDeleteCTRPNL.Removeall == false)
                    {
                        sbQuery.Append(" AND PCSF_Pair in ( @I_Ccy )");
                    }

                    Result = accessor.ExecuteSQL(sbQuery.ToString(), parameters1);
                    if (Result)
                    {
                        // Success is committed right away and reported as 1. A failure is rolled
                        // back on the next branch and reported as 0.
                        accessor.CommitTransaction(OnErrorAction.RollBack, true);
                        intResult = 1;
                        return intResult;
                    }
                    else
                    {
                        accessor.RollBackTransaction(true);
                        intResult = 0;
                        return intResult;
                    }
                }
                else
                {
                    // 2 separates "nothing to delete" from a failed delete, so callers can tell
                    // the two apart.
                    intResult = 2;
                    return intResult;
                }
            }
            catch (Exception ex)
            {
                return intResult;
            }
        }



        //CurrencyPair.DB_CurrencyPair.GetDealerFavoritePairs

        public DataTable GetDealerFavoritePairs(DealerFavoritePairsRequest objDealerFavPairs)
        {
            StringBuilder sbQuery;
            IFINIQDBAccess accessor;

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Four slots, but only the first three are filled, and only when the table exists.
                // The fourth entry stays null.
                IDbDataParameter[] parameters = new IDbDataParameter[4];

                // When the table is absent no SQL is added, so the call below runs with empty
                // command text. Any exception it raises becomes a null result in the catch.
                if (accessor.IsTableExists(PELRORIO_DBN.Instance().DefinitionDBName, "PairControlSummary_Favourites"))
                {
                    // The RIGHT OUTER JOIN keeps Pair_Family_Spread rows, but the WHERE conditions
                    // on PCSF columns drop rows with no favourite entry. In effect only favourite
                    // pairs that also exist as family children are returned.
                    sbQuery.AppendLine("SELECT   PFS.Child_Pair as ChildPair , PFS.Parent_Pair as ParentPair From " + PELRORIO_DBN.Instance().DefinitionDBName + "..PairControlSummary_Favourites PCSF " + DB_Com_Methods.WNLC());
                    sbQuery.AppendLine(" RIGHT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread PFS " + DB_Com_Methods.WNLC());
                    sbQuery.AppendLine(" ON PFS.Child_Pair = PCSF.PCSF_Pair ");
                    sbQuery.AppendLine(" WHERE PCSF_DealerLoginName =@PCSF_DealerLoginName ");
                    sbQuery.AppendLine("  AND PCSF_Source = @PCSF_Source ");
                    // Only rows saved with PCSF_Active_YN 'Y' are read, the value
                    // SaveFavouriteNameOfLoginMappedPairs writes.
                    sbQuery.AppendLine(" AND PCSF_Active_YN = 'Y'  ");

                    //Filter on the favourite name unless all favourites are requested
                    if (objDealerFavPairs.strFavoriteName != "" && objDealerFavPairs.strFavoriteName != null && objDealerFavPairs.strFavoriteName.Trim().ToUpper() != "ALL")
                    {
                        sbQuery.AppendLine(" AND PCSF_Name =@I_strFavoriteName ");
                    }
                    // Sorting is on PFS.Child_Pair, so with several favourite names selected,
                    // pairs from different names are mixed together in code order.
                    sbQuery.AppendLine("ORDER BY PFS.Child_Pair");

                    parameters[0] = accessor.GetINParameter("@PCSF_DealerLoginName", objDealerFavPairs.strLogin, DbType.String);
                    // The source comes from the caller here, while the save and delete methods in
                    // this class fix it to 'CTRPNL'.
                    parameters[1] = accessor.GetINParameter("@PCSF_Source", objDealerFavPairs.strSource, DbType.String);
                    parameters[2] = accessor.GetINParameter("@I_strFavoriteName", objDealerFavPairs.strFavoriteName, DbType.String);
                }

                return accessor.GetDataTable(sbQuery.ToString(), parameters);

            }
            catch (Exception)
            {
                // Any failure gives null rather than an exception or an empty table, so callers
                // must check for null before reading rows.
                return null;
            }

        }

        /// <summary>
        /// Save conventions input term fields
        /// </summary>
        /// <param name="Request"></param>
        /// <returns>True if save success otherwise false</returns>
        /// <exception cref="System.Exception">Thrown when any error occurs in save 
        /// conventions input term fields</exception>
        internal bool SaveConventionsInputTerm(ConventionsInputTermRequest Request)
        {
            DataTable dtData = new DataTable("dtData");

            try
            {
                //Initialize stringbuilder
                StringBuilder sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[6];

                // Updates five convention columns on every CrossDef row whose Code equals the
                // given pair. No other columns change.
                sbQuery.AppendLine(" Update " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef  with (rowlock)");
                sbQuery.AppendLine(" Set Source_Smile_Input_Term = @SourceSmileInputTerm,");
                sbQuery.AppendLine("  Source_ATM_Type_Term = @SourceATMInputTerm,");
                sbQuery.AppendLine("  Source_Delta_Type_Term = @SourceDeltaInputTerm");
                sbQuery.AppendLine("  , Delta_Reference_Ccy = @SourceDeltaccyInputTerm");
                sbQuery.AppendLine("  , Interpolation_method = @InterpolationMethod");
                sbQuery.AppendLine(" Where Code = @Pair");

                // Convert.ToString(...) ?? "" makes sure no null reaches a parameter. A null field
                // is stored as an empty string, and a null Pair matches only rows whose Code is
                // ''.
                parameters[0] = accessor.GetINParameter("@SourceSmileInputTerm", Convert.ToString(Request.SourceSmileInputTerm) ?? "", DbType.String);
                parameters[1] = accessor.GetINParameter("@SourceATMInputTerm", Convert.ToString(Request.SourceATMInputTerm) ?? "", DbType.String);
                parameters[2] = accessor.GetINParameter("@SourceDeltaInputTerm", Convert.ToString(Request.SourceDeltaInputTerm) ?? "", DbType.String);
                parameters[3] = accessor.GetINParameter("@SourceDeltaccyInputTerm", Convert.ToString(Request.SourceDeltaccyInputTerm) ?? "", DbType.String);
                parameters[4] = accessor.GetINParameter("@InterpolationMethod", Convert.ToString(Request.InterpolationMethod) ?? "", DbType.String);
                parameters[5] = accessor.GetINParameter("@Pair", Convert.ToString(Request.Pair) ?? "", DbType.String);

                // The method returns exactly what ExecuteSQL reports; any exception goes back to
                // the caller.
                if (accessor.ExecuteSQL(sbQuery.ToString(), parameters))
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
                throw ex;
            }
        }

        /// <summary>
        /// Method to check pair lock
        /// </summary>
        /// <param name="Request"></param>
        /// <returns>Datatable</returns>
        /// <exception cref="System.Exception">Thrown when any error occurs in retrieving 
        /// the pair lock status</exception>
        internal DataTable CheckPairIsLockedForLogin(PairIsLockedForLoginRequest Request)
        {
            DataTable dtselect = new DataTable("dtselect");

            StringBuilder sbQuery;
            IFINIQDBAccess accessor;

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                sbQuery.AppendLine(" select LS.ObjectType, LS.ObjectCode, LS.ObjectID, LS.LockedAt, LS.LockedBy, LS.LockType, L.Host ");
                // The comma join with LockedBy = L_Id acts as an inner join, so a lock whose
                // LockedBy has no Login row is not returned.
                sbQuery.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..LockStatus LS with (NOLOCK), " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WITH (NOLOCK) ");
                sbQuery.AppendLine(" Where LS.LockedBy = L.L_Id ");
                // The ObjectType request value is compared with the ObjectCode column, and the
                // pair with ObjectID.
                sbQuery.AppendLine(" AND LS.ObjectCode = @ObjectType");
                sbQuery.AppendLine(" AND LS.ObjectID = @Pair");

                parameters[0] = accessor.GetINParameter("@ObjectType", Convert.ToString(Request.strObjectType) ?? "", DbType.String);
                parameters[1] = accessor.GetINParameter("@Pair", Convert.ToString(Request.Pair) ?? "", DbType.String);

                // Each matching lock row carries its type, time, locking user ID and the Host
                // taken from Login.
                return accessor.GetDataTable(sbQuery.ToString(), parameters);
            }
            catch (Exception ex) { throw ex; }
            finally { accessor = null; sbQuery = null; }
        }

        /// <summary>
        /// Get RateinterpolationBasis for given Currency
        /// </summary>
        /// <param name="I_strCcy1">currency</param>
        /// <param name="I_strCcy2">currency</param>
        /// <returns>RateinterpolataionBasis</returns>
        public RateInterpolationTypeForCcyResponse GetRateInterpolationBasisForCurrency(string I_strCcy1, string I_strCcy2)
        {
            DataTable dtResult = null;

            try
            {
                IFINIQDBAccess accessor;
                StringBuilder sbQuery;
                RateInterpolationTypeForCcyResponse objResult = new RateInterpolationTypeForCcyResponse();

                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                sbQuery = new StringBuilder();
                sbQuery.AppendLine("select Code, RateInterpolationBasis from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef  WITH(NOLOCK) ");
                // IN with two parameters returns at most one row for each code that exists.
                // Passing the same currency twice returns a single row.
                sbQuery.AppendLine(" where Code IN (@Ccy1, @Ccy2)");

                parameters[0] = accessor.GetINParameter("@Ccy1", I_strCcy1 ?? "", DbType.String);
                parameters[1] = accessor.GetINParameter("@Ccy2", I_strCcy2 ?? "", DbType.String);

                dtResult = accessor.GetDataTable(sbQuery.ToString(), parameters);

                if (dtResult.Rows.Count > 0)
                {
                    for (int i = 0; i <= (dtResult.Rows.Count - 1); i++)
                    {
                        // Rows come back in no fixed order, so each row is matched by code: a row
                        // equal to I_strCcy1, ignoring case, fills Ccy1, and any other row fills
                        // Ccy2. A null I_strCcy1 throws here and is passed on.
                        if (dtResult.Rows[i]["Code"].ToString().ToUpper() == I_strCcy1.ToString().ToUpper())
                        {
                            // A database NULL arrives as DBNull.Value, which is not null. Its
                            // ToString() is "", which the empty check below turns into "DEPO", so
                            // a NULL or blank basis both give "DEPO".
                            if (dtResult.Rows[i]["RateInterpolationBasis"] == null)
                            {
                                objResult.Ccy1 = "DEPO";
                            }
                            else
                            {
                                // A stored basis is copied as text. A row for USD holding '' gives
                                // Ccy1 "DEPO", and a non-empty value is used as it is.
                                objResult.Ccy1 = dtResult.Rows[i]["RateInterpolationBasis"].ToString();
                                if (objResult.Ccy1.ToString() == "")
                                {
                                    objResult.Ccy1 = "DEPO";
                                }
                            }
                        }
                        else
                        {
                            if (dtResult.Rows[i]["RateInterpolationBasis"] == null)
                            {
                                objResult.Ccy2 = "DEPO";
                            }
                            else
                            {
                                objResult.Ccy2 = dtResult.Rows[i]["RateInterpolationBasis"].ToString();

                                if (objResult.Ccy2.ToString() == "")
                                {
                                    objResult.Ccy2 = "DEPO";
                                }
                            }
                        }
                    }

                    // If only one of the two codes exists, the other property keeps the value
                    // RateInterpolationTypeForCcyResponse was created with.
                    return objResult;
                }
                else
                {
                    // When neither code exists, both properties are set to "" rather than "DEPO",
                    // so callers can tell "not found" from "no basis stored".
                    objResult.Ccy1 = "";
                    objResult.Ccy2 = "";
                    return objResult;
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Get currencydetails like Daybasis etc for given currencies
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable GetCurrencyDetails()
        {
            IFINIQDBAccess accessor;
            StringBuilder sbQuery = new StringBuilder();

            try
            {
                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // DayBasis comes from YearBasisLongTerm, unlike GetActiveFXCurrencies, which
                // reports YearBasisShortTerm as Ccy_Basis.
                sbQuery.AppendLine("SELECT ID,Code,YearBasisLongTerm AS DayBasis,DecimalAmount AS AmtDecimalPlaces,DecimalRate AS RateDecimalPlaces,LongName AS LongName,AlternateIdentifierAlias AS Alias ");
                // There is no WHERE clause, so every AssetDef row is returned, active or not and
                // FX or not. TypeMarket, TypeAsset and ActivationFlag are included so callers can
                // filter.
                sbQuery.AppendLine(",TypeMarket,TypeAsset,ActivationFlag FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK) ");

                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex) { throw ex; }
        }

        //Get Pair Cross Point shift
        public DataTable GetPointShiftOfCurrencyPair(string strAsset1, string strAsset2)
        {
            try
            {
                StringBuilder sbQuery = new StringBuilder();
                IFINIQDBAccess accessor;
                DataTable dtPointShift = new DataTable();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                sbQuery = new StringBuilder();
                // Asset1 and Asset2 are matched in the order given, so (USD, EUR) and (EUR, USD)
                // look up different CrossDef rows. GetGoodOrderPair finds which order is stored as
                // standard.
                sbQuery.Append(" SELECT PointShift FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef WITH(NOLOCK) ");
                sbQuery.Append(" WHERE Asset1=@Asset1");
                sbQuery.Append(" AND Asset2=@Asset2");

                parameters[0] = accessor.GetINParameter("@Asset1", strAsset1 ?? "", DbType.String);
                parameters[1] = accessor.GetINParameter("@Asset2", strAsset2 ?? "", DbType.String);

                // May return zero rows when the pair is not stored in this order, or several rows
                // if more than one CrossDef row shares the asset order.
                return accessor.GetDataTable(sbQuery.ToString(), parameters);
            }
            catch (Exception ex)
            {

                // Only the original message text is kept, behind a fixed prefix. The new Exception
                // has no inner exception, so the original type and stack trace are not carried
                // along.
                throw new Exception("Error in function GetCrossPointShift!.." + ex.Message.ToString());
            }
        }

        //CLS Standard routine
        //Method: GetAssetDefYearBasisShortTerm
        //Parameter: Asset1(type: String)
        //Returns: Returns 'Asset Year Basis Value' (type: Double)
        //Description: To get the asset year basis value

        public double GetAssetDefYearBasisShortTerm(string Asset1)
        {
            StringBuilder sbQuery;
            double dblYearsBasisShortTerm = 0;
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];

                DataTable dtPointShift = new DataTable();

                sbQuery = new StringBuilder();

                // SELECT * returns every AssetDef column. Only the year basis is read below.
                sbQuery.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef WITH(NOLOCK) ");
                sbQuery.Append(" WHERE Code=@Asset1");

                parameters[0] = accessor.GetINParameter("@Asset1", Asset1 ?? "", DbType.String);

                dtPointShift = accessor.GetDataTable(sbQuery.ToString(), parameters);

                if (dtPointShift.Rows.Count > 0)
                {
                    dblYearsBasisShortTerm = Convert.ToDouble(dtPointShift.Rows[0]["yearbasisshortterm"]);
                }

                // 0 when the currency is not found.
                return dblYearsBasisShortTerm;
            }
            catch (Exception)
            {
                // Any error, including a NULL basis or a database failure, gives 0, the same value
                // as an unknown currency, so callers cannot tell these cases apart.
                return 0;
            }
        }

        /// <summary>
        /// GetGoodOrderPair()
        /// This function gets good order pair between Asset1 and Asset2
        /// The first function argument is  Asset1, the second is Asset2
        /// </summary>
        /// <param name="Asset1"></param>
        /// <param name="Asset2"></param>
        /// <returns></returns>
        public GoodOrderPairResponse GetGoodOrderPair(string Asset1, string Asset2)
        {
            StringBuilder sbQuery = null;
            IFINIQDBAccess accessor;
            GoodOrderPairResponse objResult = new GoodOrderPairResponse();
            try
            {
                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                sbQuery = new StringBuilder();
                // The first lookup keeps the order the caller gave.
                sbQuery.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef WITH(NOLOCK) ");
                sbQuery.Append(" WHERE Asset1=@Asset1");
                sbQuery.Append(" AND Asset2=@Asset2");

                parameters[0] = accessor.GetINParameter("@Asset1", Asset1 ?? "", DbType.String);
                parameters[1] = accessor.GetINParameter("@Asset2", Asset2 ?? "", DbType.String);

                DataTable dtTempData = new DataTable();
                DataTable dtData = new DataTable();
                dtTempData = accessor.GetDataTable(sbQuery.ToString(), parameters);

                bool blnResult = false;
                if (dtTempData.Rows.Count > 0)
                {                    
                    // A row counts only when its AssetOrder is STANDARD, ignoring case. A stored
                    // but non-standard row sends the method on to the reversed lookup.
                    if (dtTempData.Rows[0]["AssetOrder"].ToString().ToUpper() == "STANDARD")
                    {
                        blnResult = true;
                        objResult.c1 = Asset1;
                        objResult.c2 = Asset2;
                        // The pair text joins the codes with a space, hyphen and space, for
                        // example "EUR - USD".
                        objResult.strPair = Asset1 + " - " + Asset2;
                    }
                }
                // The second lookup swaps the values while keeping the placeholder names. For the
                // input (USD, EUR), if CrossDef holds a standard row with Asset1 EUR and Asset2
                // USD, the result is c1 EUR, c2 USD and strPair "EUR - USD".
                if (!blnResult)
                {
                    IDbDataParameter[] reverseParameters = new IDbDataParameter[2];

                    sbQuery = new StringBuilder();
                    sbQuery.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef WITH(NOLOCK) ");
                    sbQuery.Append(" WHERE Asset1=@Asset1");
                    sbQuery.Append(" AND Asset2=@Asset2");

                    reverseParameters[0] = accessor.GetINParameter("@Asset1", Asset2 ?? "", DbType.String);
                    reverseParameters[1] = accessor.GetINParameter("@Asset2", Asset1 ?? "", DbType.String);

                    dtData = accessor.GetDataTable(sbQuery.ToString(), reverseParameters);
                    if (dtData.Rows.Count > 0)
                    {                        
                        if (dtData.Rows[0]["AssetOrder"].ToString().ToUpper() == "STANDARD")
                        {
                            blnResult = true;
                            objResult.c1 = Asset2;
                            objResult.c2 = Asset1;
                            objResult.strPair = Asset2 + " - " + Asset1;
                        }
                    }
                }

                // If neither order finds a standard row, the fixed "XXX" values mark the pair as
                // not found, and no exception is thrown.
                if (!blnResult)
                {
                    objResult.c1 = "XXX";
                    objResult.c2 = "XXX";
                    objResult.strPair = "XXX - XXX";
                }

                // Releases the local tables once their values have been copied into objResult.
                dtTempData = null;
                dtData = null;

                return objResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the currency as parameter and returns Decimal Rate from Cross Def for each currency pair
        /// </summary>
        /// <param name="Asset1"></param>
        /// <param name="Asset2"></param>
        /// <returns></returns>
        internal double GetDecimalRateFromCrossDef(string Asset1, string Asset2)
        {
            StringBuilder sbQuery;
            DataTable dtDecimalRate = new DataTable();
            double dDecimalRate = 0;
            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                sbQuery.Append("SELECT * FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..CrossDef WITH(NOLOCK) ");
                sbQuery.Append(" WHERE Asset1=@Asset1");
                sbQuery.Append(" AND Asset2=@Asset2");

                parameters[0] = accessor.GetINParameter("@Asset1", Asset1 ?? "", DbType.String);
                parameters[1] = accessor.GetINParameter("@Asset2", Asset2 ?? "", DbType.String);

                dtDecimalRate = accessor.GetDataTable(sbQuery.ToString(), parameters);
                if (dtDecimalRate.Rows.Count > 0)
                {
                    dDecimalRate = Convert.ToDouble(dtDecimalRate.Rows[0]["DecimalRate"]);
                }

                return dDecimalRate;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Check Whether Pairs Are Missing In The Family Spread
        /// </summary>
        /// <returns>Number of Pairs Are Missing</returns>
        internal long GetMissingPairsCountOfPairFamily()
        {
            DataTable m_dtCheckPairRow = new DataTable();

            try
            {
                StringBuilder sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // COUNT(CD.Code) skips NULLs, so rows from the outer join's Pair_Family_Spread
                // side that have no CrossDef match add nothing to the total.
                sbQuery.AppendLine("  SELECT COUNT(CD.Code) ");
                sbQuery.AppendLine("  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef AS CD WITH(NOLOCK) FULL OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + ".. Pair_family_Spread AS PFS WITH(NOLOCK) ");
                sbQuery.AppendLine("  ON CD.Code = PFS.Child_Pair ");
                // SQL applies AND before OR, so the following filters apply only to the
                // PFS.Child_Pair IS NULL branch. Together with the COUNT above, the total is the
                // number of active standard FX CrossDef codes that have no family row.
                sbQuery.AppendLine(" WHERE CD.Code IS NULL OR PFS.Child_Pair IS NULL ");
                sbQuery.AppendLine("  AND AssetOrder='Standard' ");
                sbQuery.AppendLine(" AND ActivationFlag='1'");
                sbQuery.AppendLine(" AND TypeAsset = 'FX'");
                sbQuery.AppendLine(" AND TypeMarket = 'FX' ");

                // An aggregate with no GROUP BY always returns exactly one row, so Rows[0][0] is
                // always there. Convert.ToInt64 turns the count into a long.
                long missingpairscount = Convert.ToInt64(accessor.GetDataTable(sbQuery.ToString()).Rows[0][0]);

                return missingpairscount;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Search For Missing Pairs In The Family Spread And Saves Them
        /// </summary>
        /// <returns>bool property which is used to check if the pairs saved or not</returns>
        internal bool SaveMissingPairsOfPairFamily()
        {
            IFINIQDBAccess accessor;
            StringBuilder sbQuery;
            bool Results;

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The identity check decides between a single INSERT ... SELECT and a row-by-row
                // insert that supplies PFS_Id values.
                if (accessor.IsIdentitySet("Pair_Family_Spread", "PFS_Id"))
                {
                    // Only Child_Pair is inserted, so the new rows start with every other family
                    // column left to its database default.
                    sbQuery.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread (Child_Pair) ");
                    sbQuery.AppendLine(" SELECT CD.Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef AS CD WITH(NOLOCK) FULL OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_family_Spread AS PFS WITH(NOLOCK) ");
                    sbQuery.AppendLine(" ON CD.Code = PFS.Child_Pair");
                    // The join predicate and filters match those in
                    // GetMissingPairsCountOfPairFamily, so this path selects rows by the same test
                    // as the count.
                    sbQuery.AppendLine(" WHERE CD.Code IS NULL OR PFS.Child_Pair IS NULL");
                    sbQuery.AppendLine(" AND AssetOrder='Standard'");
                    sbQuery.AppendLine(" AND ActivationFlag='1' ");
                    sbQuery.AppendLine(" AND TypeAsset = 'FX' ");
                    sbQuery.AppendLine(" AND TypeMarket = 'FX'");

                    // The result of this single statement is the method's result.
                    if (accessor.ExecuteSQL(sbQuery.ToString()))
                    {
                        Results = true;
                    }
                    else
                    {
                        Results = false;
                    }
                }
                else
                {
                    // This path uses a LEFT OUTER JOIN, which keeps only CrossDef rows, so every
                    // code read here comes from CrossDef.
                    sbQuery.AppendLine(" SELECT CD.Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef AS CD WITH(NOLOCK) LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_family_Spread AS PFS WITH(NOLOCK) ");
                    sbQuery.AppendLine(" ON CD.Code = PFS.Child_Pair");
                    sbQuery.AppendLine(" WHERE CD.Code IS NULL OR PFS.Child_Pair IS NULL");
                    sbQuery.AppendLine(" AND AssetOrder='Standard'");
                    sbQuery.AppendLine(" AND ActivationFlag='1' ");
                    sbQuery.AppendLine(" AND TypeAsset = 'FX' ");
                    sbQuery.AppendLine(" AND TypeMarket = 'FX'");

                    DataTable missingpairsdata = new DataTable();
                    long nextpfsid = 0;
                    missingpairsdata = accessor.GetDataTable(sbQuery.ToString());
                    if (0 < missingpairsdata.Rows.Count)
                    {
                        // A transaction is opened only when at least one missing pair was found,
                        // so an empty result touches neither the table nor a transaction.
                        accessor.BeginTransaction(OnErrorAction.RollBack);
                        foreach (DataRow drpairs in missingpairsdata.Rows)
                        {
                            // Fetched once per row inside the transaction, through the same
                            // accessor, just before that row's INSERT.
                            nextpfsid = DB_Com_Methods.GetNextValue(accessor, "Pair_Family_Spread", "PFS_Id");
                            IDbDataParameter[] parameters = new IDbDataParameter[1];
                            sbQuery = null;
                            sbQuery = new StringBuilder();
                            // The ID is placed into the SQL as a number, and the pair code is
                            // bound as @Child_Pair.
                            sbQuery.Append(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + ".. Pair_Family_Spread(PFS_id,Child_Pair) values(" + nextpfsid + ",@Child_Pair)");
                            parameters[0] = accessor.GetINParameter("@Child_Pair", drpairs[0].ToString(), DbType.String);

                            // The first failed insert rolls back the whole batch and returns
                            // false, and the remaining rows are not tried.
                            if (!accessor.ExecuteSQL(sbQuery.ToString(), parameters))
                            {
                                accessor.RollBackTransaction(true);
                                Results = false;
                                return Results;
                            }
                        }
                        accessor.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    // Also true when nothing was missing.
                    Results = true;

                    return Results;
                }

                return Results;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// Method To GetPair FamilySpreadDetails
        internal DataTable GetPairFamilySpreadDetails()
        {
            IFINIQDBAccess accessor;
            StringBuilder sbQuery;

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Append here has no line break, so the leading space in the next fragment keeps
                // "Spread_1W," and "PFS.Spread_2W" apart.
                sbQuery.Append(" SELECT PFS.Child_Pair, PFS.Parent_Pair, PFS.PCS_Type, PFS.Copy_Smile, PFS.Spread_1D, PFS.Spread_1W, ");
                sbQuery.AppendLine(" PFS.Spread_2W, PFS.Spread_1M, PFS.Spread_2M, PFS.Spread_3M, PFS.Spread_6M, PFS.Spread_9M,");
                sbQuery.AppendLine(" PFS.Spread_1Y, PFS.Entered_At, PFS.Entered_By,PFS.PFS_Id");
                // Although the join is LEFT OUTER, the WHERE conditions on CD remove family rows
                // with no matching CrossDef row. Only families whose child is an active standard
                // FX pair are listed.
                sbQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread PFS WITH (NOLOCK) LEFT OUTER JOIN  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH (NOLOCK)");
                sbQuery.AppendLine(" ON PFS.Child_Pair = CD.Code");
                sbQuery.AppendLine(" WHERE  CD.AssetOrder='Standard'");
                sbQuery.AppendLine(" AND CD.ActivationFlag='1'");
                sbQuery.AppendLine(" AND CD.TypeAsset = 'FX'");
                sbQuery.AppendLine(" AND CD.TypeMarket = 'FX'");
                // Rows whose child is '' are excluded. A NULL child is also excluded, because NULL
                // <> '' is not true.
                sbQuery.AppendLine(" AND PFS.Child_Pair <> ''");
                // Rows are grouped by child, then ordered by parent and type within each child.
                sbQuery.AppendLine(" ORDER BY PFS.Child_Pair, PFS.Parent_pair, PFS.PCS_Type");

                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex) { throw ex; }


        }

        //Method To GetParent PairOfFamilySpread

        internal DataTable GetParentPairOfFamilySpread()
        {
            IFINIQDBAccess accessor;
            StringBuilder sbQuery;
            DataTable dtParentPair = new DataTable();

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Returns the Child_Pair column of rows whose PCS_Type is 'P', the opposite type
                // from the 'C' rows read by GetChildPairFromPairFamilySpread.
                sbQuery.Append(" SELECT Child_Pair FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread WITH(NOLOCK) WHERE PCS_Type = 'P' ");

                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex) { throw ex; }
        }

        //Method To Save PairFamilySpread details
        internal bool SavePairFamilySpread(PairFamilySpreadRequest gridcols)
        {
            // The three entries stay null. Every value below is written into the SQL text itself,
            // so this array only satisfies the ExecuteSQL overload.
            IDbDataParameter[] Parameters = new IDbDataParameter[3];

            IFINIQDBAccess accessor;
            bool Results = false;

            try
            {
                StringBuilder sbQuery = null;

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                //Begin the new transaction
                accessor.BeginTransaction(OnErrorAction.RollBack);


                // Results is reused to hold the identity flag. When it is false, the UPDATE also
                // gives the row a new PFS_Id from GetNextValue, written as a quoted value.
                Results = accessor.IsIdentitySet("Pair_Family_Spread", "PFS_Id");


                sbQuery = new StringBuilder();
                sbQuery.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread " + DB_Com_Methods.WRLC() + " SET ");
                if (!(Results))
                {
                    sbQuery.AppendLine(" PFS_Id = '" + DB_Com_Methods.GetNextValue(accessor, "Pair_Family_Spread", "PFS_Id").ToString() + "',");
                }

                // Each value is passed through Core_String.gFixSQLString and wrapped in quotes. A
                // null property makes ToString() throw, and the catch turns that into a
                // FaultException.
                sbQuery.AppendLine(" Parent_Pair = '" + Core_String.gFixSQLString(gridcols.Parent_Pair.ToString()) + "', ");
                sbQuery.AppendLine(" PCS_Type = '" + Core_String.gFixSQLString(gridcols.PCS_Type.ToString()) + "', ");
                sbQuery.AppendLine(" Copy_Smile = '" + Core_String.gFixSQLString(gridcols.Copy_Smile.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_1D = '" + Core_String.gFixSQLString(gridcols.Spread_1D.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_1W = '" + Core_String.gFixSQLString(gridcols.Spread_1W.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_2W = '" + Core_String.gFixSQLString(gridcols.Spread_2W.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_1M = '" + Core_String.gFixSQLString(gridcols.Spread_1M.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_2M = '" + Core_String.gFixSQLString(gridcols.Spread_2M.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_3M = '" + Core_String.gFixSQLString(gridcols.Spread_3M.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_6M = '" + Core_String.gFixSQLString(gridcols.Spread_6M.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_9M = '" + Core_String.gFixSQLString(gridcols.Spread_9M.ToString()) + "', ");
                sbQuery.AppendLine(" Spread_1Y = '" + Core_String.gFixSQLString(gridcols.Spread_1Y.ToString()) + "', ");
                sbQuery.AppendLine(" Entered_At = '" + Core_String.gFixSQLString(gridcols.Entered_At.ToString()) + "', ");
                sbQuery.AppendLine(" Entered_By = '" + Core_String.gFixSQLString(gridcols.Entered_By.ToString()) + "' ");
                // Every row whose Child_Pair equals the given child is updated, so all of them
                // receive the same parent, type and spreads.
                sbQuery.AppendLine(" WHERE Child_Pair = '" + Core_String.gFixSQLString(gridcols.Child_Pair.ToString()) + "'");

                accessor.ExecuteSQL(sbQuery.ToString(),Parameters);
                bool blnResult = true;

                if (blnResult)
                {
                    // Commits on the accessor whose transaction was begun at the start of this
                    // method.
                    accessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }

                accessor.RollBackTransaction(true);

                return false;
            }
            catch (Exception ex)
            {
                // FaultException, from System.ServiceModel, sends the innermost exception's
                // message to the service client as a fault instead of a plain exception.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        //Method To Get ChildPairOfFamilySpread
        internal DataTable GetChildPairOfFamilySpread(string Parent_pair)
        {
            IFINIQDBAccess accessor;
            StringBuilder sbQuery = null;
            DataTable dtChildPair = new DataTable();

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The input is split on quote-comma-quote: "EURUSD','GBPUSD" gives two values,
                // which become @Parent_Pair0 and @Parent_Pair1 inside IN ( ... ). A null or empty
                // input gives one "" value, which matches only an empty Parent_Pair.
                string[] parentPairs = (Parent_pair ?? "").Split(new string[] { "','" }, StringSplitOptions.None);
                IDbDataParameter[] parameters = new IDbDataParameter[parentPairs.Length];

                sbQuery.Append(" SELECT Child_Pair,PFS_Id FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".. Pair_Family_Spread WHERE Parent_Pair in ( ");
                for (int i = 0; i < parentPairs.Length; i++)
                {
                    // A comma goes before every placeholder except the first, so the list stays
                    // valid for any number of values.
                    if (i > 0)
                    {
                        sbQuery.Append(",");
                    }
                    sbQuery.Append("@Parent_Pair" + i);
                    parameters[i] = accessor.GetINParameter("@Parent_Pair" + i, parentPairs[i], DbType.String);
                }
                sbQuery.Append(" )");

                // Each row gives the child pair and its PFS_Id, which DeletePairFamilySpread
                // accepts as a comma-separated list.
                return accessor.GetDataTable(sbQuery.ToString(), parameters);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Delete PairFamilySpread
        /// </summary>
        /// <returns></returns>
        internal bool DeletePairFamilySpread(string intPSFid)
        {
            IFINIQDBAccess accessor;
            StringBuilder sbQuery;

            try
            {
                sbQuery = new StringBuilder();

                //Declaring the database object
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Split on commas and trimmed: "12, 15" binds @PFS_Id0 = "12" and @PFS_Id1 = "15".
                // The IDs are sent as strings and compared with PFS_ID in the database.
                string[] pfsIds = (intPSFid ?? "").Split(',');
                IDbDataParameter[] parameters = new IDbDataParameter[pfsIds.Length];

                // One DELETE removes every listed ID. A null or empty input gives a single ""
                // parameter.
                sbQuery.Append(" DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".. Pair_Family_Spread WHERE PFS_ID in ( ");
                for (int i = 0; i < pfsIds.Length; i++)
                {
                    if (i > 0)
                    {
                        sbQuery.Append(",");
                    }
                    sbQuery.Append("@PFS_Id" + i);
                    parameters[i] = accessor.GetINParameter("@PFS_Id" + i, pfsIds[i].Trim(), DbType.String);
                }
                sbQuery.Append(" )");
                // Returns what ExecuteSQL reports; exceptions reach the caller.
                if (accessor.ExecuteSQL(sbQuery.ToString(), parameters))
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
                throw ex;
            }
        }

        /// <summary>
        /// Method to get currency days in year
        /// </summary>
        /// <param name="I_strCCY"></param>
        /// <returns></returns>
        public string GetCurrencyDaysInYear(string I_strCCY)
        {
            StringBuilder sbQuery = null;
            try
            {
                DataTable dtResult = null;

                // Reads CurrencyDetails from the DCD database, not the AssetDef table the other
                // currency methods use.
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                sbQuery = new StringBuilder();
                sbQuery.AppendLine("SELECT *  From " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyDetails  WITH(NOLOCK) ");
                // The same value is tested against both CurrencyName and CurrencyMnemonic, so
                // either form of the currency finds the row.
                sbQuery.AppendLine(" WHERE CurrencyName = @I_strCCY");
                sbQuery.AppendLine(" or CurrencyMnemonic =@I_strCCY");

                parameters[0] = accessor.GetINParameter("@I_strCCY", I_strCCY ?? "", DbType.String);

                dtResult = accessor.GetDataTable(sbQuery.ToString(), parameters);
                if (dtResult.Rows.Count > 0)
                {
                    // Only the first matching row is used, and the value is returned as text. A
                    // NULL CurrencyDaysInYear gives "".
                    return dtResult.Rows[0]["CurrencyDaysInYear"].ToString();
                }
                else
                {
                    // An unknown currency gives the string "0", not an empty string.
                    return "0";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the data of Currency from CrossDef Table
        /// </summary>
        /// <returns></returns>
        internal DataTable Fill_CurrencyPair()
        {
            try
            {
                DataTable dtPair = new DataTable();
                StringBuilder sbQuery = new StringBuilder();

                //Declaring the database object
                IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // The 'RateSave' = 'RateSave' test compares two equal literals, so it filters
                // nothing. There is no ActivationFlag filter, so inactive standard FX pairs are
                // included. ORDER BY 2 sorts on the pair column.
                sbQuery.Append(" SELECT Id, Code AS pair FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK) where 'RateSave' = 'RateSave' and AssetOrder = 'STANDARD' and TypeAsset = 'FX' order by 2 ");

                return accessor.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion "Source:TRPNL"

    }
}
