/*
 * Reads and writes the rates tables behind a volatility surface service: surface rows and their
 * premium spreads, vol tenor codes, pair-family ATMs, the surface audit table and per-login
 * favourites. Each method gets its own accessor from the factory. It builds its SQL by prefixing
 * each table with its database name, and passes every caller value as a string parameter, with
 * null strings turned into empty ones. Multi-row writes open one transaction and run one statement
 * per row. They roll back and report failure at the first statement that fails, and commit only
 * after every row succeeds.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.VolSurf.Volatility
{
    /// <summary>
    /// Data layer of the Volatility service: the volatility surface, its premium spreads, the vol
    /// tenor codes, the pair family ATMs, the surface audit trail and the users' vol favourites.
    /// </summary>
    internal class DB_Volatility
    {
        /// <summary>
        /// Getting the bid/ask premium spreads of every surface row, with the pair's definition
        /// </summary>
        public DataTable GetBidAskMidPremiumSpreadVolatitySurface()
        {
            // The accessor is for the rates database, but each table is prefixed with its database
            // name, so this one accessor also reaches CrossDef in the definition database.
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            StringBuilder strSQLQuery = new StringBuilder();

            strSQLQuery.Append("SELECT CD.Code, CD.AssetOrder, CD.TypeAsset, VS.Pair, VS.SoftMaturity, VS.Premium_Spread_PC_Bid, VS.Premium_Spread_PC_Ask, ");
            // PairMaturity joins the pair code and the soft maturity into one key; for example,
            // pair EURUSD and maturity 1M give EURUSD1M.
            strSQLQuery.Append("VS.Misc1, VS.Pair + VS.SoftMaturity AS PairMaturity ");
            strSQLQuery.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface VS " + DB_Com_Methods.WNLC() + ", ");
            strSQLQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD " + DB_Com_Methods.WNLC() + " ");
            // The comma join keeps only surface rows whose pair has a CrossDef row. Rows with an
            // empty SoftMaturity are left out, as in the other surface reads here.
            strSQLQuery.Append("WHERE VS.Pair = CD.Code AND VS.SoftMaturity <> '' ");
            // Within each pair, rows follow the numeric Maturity column, not the alphabetical
            // order of the SoftMaturity codes.
            strSQLQuery.Append("ORDER BY VS.Pair, VS.Maturity");

            return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString());
        }

        /// <summary>
        /// Saving the premium spreads of the given surface rows; SelectedOption is the spread to
        /// use (Premium_Spread_To_Use) set on each of them. Answers "SUCCESS", or "FAILED" when a
        /// row could not be saved (nothing is kept then).
        /// </summary>
        public string SavePremiumSpreadInVolatitlitySurface(PremiumSpreadInVolatitlitySurfaceRequest[] Request, string SelectedOption)
        {
            // This write reports a status string, "SUCCESS" or "FAILED". The other write methods
            // here return bool.
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            // One transaction covers the whole request, so a failed update also undoes the updates
            // already made for earlier rows in this call.
            objFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
            foreach (PremiumSpreadInVolatitlitySurfaceRequest objRow in Request)
            {
                StringBuilder strSQLQuery = new StringBuilder();
                IDbDataParameter[] Params = new IDbDataParameter[5];

                strSQLQuery.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface WITH(ROWLOCK) ");
                // The same SelectedOption value is written into every row of the request.
                strSQLQuery.Append("SET Premium_Spread_PC_Bid = @Bid, Premium_Spread_PC_Ask = @Ask, Premium_Spread_To_Use = @SelectedOption ");
                strSQLQuery.Append("WHERE Pair = @Pair AND SoftMaturity = @SoftMaturity");

                // The spreads are formatted with the invariant culture, so the decimal separator
                // is always a dot: 0.25 is sent as "0.25" whatever the server's culture.
                Params[0] = objFINIQDBAccess.GetINParameter("@Bid", Convert.ToString(objRow.Premium_Spread_PC_Bid, CultureInfo.InvariantCulture), DbType.String);
                Params[1] = objFINIQDBAccess.GetINParameter("@Ask", Convert.ToString(objRow.Premium_Spread_PC_Ask, CultureInfo.InvariantCulture), DbType.String);
                Params[2] = objFINIQDBAccess.GetINParameter("@SelectedOption", SelectedOption ?? "", DbType.String);
                Params[3] = objFINIQDBAccess.GetINParameter("@Pair", objRow.Pair ?? "", DbType.String);
                Params[4] = objFINIQDBAccess.GetINParameter("@SoftMaturity", objRow.SoftMaturity ?? "", DbType.String);

                if (!objFINIQDBAccess.ExecuteSQL(strSQLQuery.ToString(), Params))
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return "FAILED";
                }
            }
            // This is reached only when every update reported success. An empty request commits an
            // empty transaction and still answers SUCCESS.
            objFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
            return "SUCCESS";
        }

        /// <summary>
        /// Getting a login's vol favourite of the given name for one currency pair
        /// </summary>
        public DataTable GetVolatilityFavourites(string Login, string strCcyPair, string FavouriteName)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            StringBuilder strSQLQuery = new StringBuilder();
            IDbDataParameter[] Params = new IDbDataParameter[3];

            strSQLQuery.Append("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Favourites " + DB_Com_Methods.WNLC() + " ");
            // All three keys must match. A null argument becomes an empty string and then matches
            // only rows stored with an empty value.
            strSQLQuery.Append("WHERE Login = @Login AND CcyPair = @CcyPair AND FavouriteName = @FavouriteName");

            Params[0] = objFINIQDBAccess.GetINParameter("@Login", Login ?? "", DbType.String);
            Params[1] = objFINIQDBAccess.GetINParameter("@CcyPair", strCcyPair ?? "", DbType.String);
            Params[2] = objFINIQDBAccess.GetINParameter("@FavouriteName", FavouriteName ?? "", DbType.String);

            return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString(), Params);
        }

        /// <summary>
        /// Deleting a login's vol favourite of the given name for one currency pair
        /// </summary>
        public bool DeleteVolatilityFavourites(string I_strUserCalculatingVolsLocal, string Login, string strccy, string FavouriteName)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            IDbDataParameter[] Params = new IDbDataParameter[3];

            Params[0] = objFINIQDBAccess.GetINParameter("@Login", Login ?? "", DbType.String);
            Params[1] = objFINIQDBAccess.GetINParameter("@CcyPair", strccy ?? "", DbType.String);
            Params[2] = objFINIQDBAccess.GetINParameter("@FavouriteName", FavouriteName ?? "", DbType.String);

            // Removes every row of that favourite for the pair in a single statement, outside any
            // transaction.
            return objFINIQDBAccess.ExecuteSQL("DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Favourites WHERE Login = @Login AND CcyPair = @CcyPair AND FavouriteName = @FavouriteName", Params);
        }

        /// <summary>
        /// Saving the rows of a login's vol favourite: the favourite's old rows for each pair are
        /// replaced by the new ones, in one transaction.
        /// </summary>
        public bool SaveVolatilityFavourites(string I_strUserCalculatingVolsLocal, SaveVolatilityFavouritesRequest[] Volatilityfavouries, string Login, string FavouriteName)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            string strTable = PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Favourites";
            // Each name here is used three ways: as a table column, as a property of
            // SaveVolatilityFavouritesRequest read by reflection, and as a parameter name. A new
            // entry must exist on the request type with exactly this spelling.
            string[] strColumns = { "CallPut", "CcyPair", "FixingCode", "FixingDays", "FixingDate", "Spot", "Ycoord_Type", "Ycoord_Strike", "Ycoord_Delta",
                                    "Atm_Volatility", "Volatility", "Bid_Volatility", "Ask_Volatility", "LastUpdatedAt", "LastUpdatedBy", "R1", "R2",
                                    "LastVolUpdatedAt", "Vega", "Gamma", "Average" };

            // All deletes run first and all inserts after them, inside one transaction. If any
            // step fails, the favourite's old rows stay as they were.
            objFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
            // A pair that appears in several rows is deleted once per row. Rows of the favourite
            // for pairs absent from the request are left untouched.
            foreach (string strCcyPair in Array.ConvertAll(Volatilityfavouries, objRow => objRow.CcyPair ?? ""))
            {
                IDbDataParameter[] DelParams = new IDbDataParameter[3];
                DelParams[0] = objFINIQDBAccess.GetINParameter("@Login", Login ?? "", DbType.String);
                DelParams[1] = objFINIQDBAccess.GetINParameter("@CcyPair", strCcyPair, DbType.String);
                DelParams[2] = objFINIQDBAccess.GetINParameter("@FavouriteName", FavouriteName ?? "", DbType.String);
                if (!objFINIQDBAccess.ExecuteSQL("DELETE FROM " + strTable + " WHERE Login = @Login AND CcyPair = @CcyPair AND FavouriteName = @FavouriteName", DelParams))
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            // Inserts start only after every delete has run, so several new rows for the same pair
            // all end up stored.
            foreach (SaveVolatilityFavouritesRequest objRow in Volatilityfavouries)
            {
                // The array holds the 21 column parameters plus two more slots at the end for
                // Login and FavouriteName.
                IDbDataParameter[] Params = new IDbDataParameter[strColumns.Length + 2];
                for (int intCol = 0; intCol < strColumns.Length; intCol++)
                {
                    // Convert.ToString(object) formats with the current culture, unlike the
                    // invariant formatting used elsewhere in this class. A null property value
                    // becomes an empty string.
                    object value = typeof(SaveVolatilityFavouritesRequest).GetProperty(strColumns[intCol]).GetValue(objRow, null);
                    Params[intCol] = objFINIQDBAccess.GetINParameter("@" + strColumns[intCol], Convert.ToString(value) ?? "", DbType.String);
                }
                Params[strColumns.Length] = objFINIQDBAccess.GetINParameter("@Login", Login ?? "", DbType.String);
                Params[strColumns.Length + 1] = objFINIQDBAccess.GetINParameter("@FavouriteName", FavouriteName ?? "", DbType.String);

                // The column list and the VALUES list come from the same array in the same order.
                // Login and FavouriteName lead both lists, so each @name lines up with its column.
                if (!objFINIQDBAccess.ExecuteSQL("INSERT INTO " + strTable + " (Login, FavouriteName, " + string.Join(", ", strColumns) + ") VALUES (@Login, @FavouriteName, @" + string.Join(", @", strColumns) + ")", Params))
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            objFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
            return true;
        }

        /// <summary>
        /// Saving edited tenor codes (and their order) by their ID in RatesVolTenorCode
        /// </summary>
        public bool SaveRatesVolTenorCode(VolTenorEditorUpdateRequest[] Request)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            // One transaction covers the batch. A failed update rolls back the updates already
            // made for earlier rows.
            objFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
            foreach (VolTenorEditorUpdateRequest objRow in Request)
            {
                IDbDataParameter[] Params = new IDbDataParameter[3];
                Params[0] = objFINIQDBAccess.GetINParameter("@TenorCode", objRow.TenorCode ?? "", DbType.String);
                Params[1] = objFINIQDBAccess.GetINParameter("@SrNo", Convert.ToString(objRow.SrNo, CultureInfo.InvariantCulture), DbType.String);
                Params[2] = objFINIQDBAccess.GetINParameter("@ID", Convert.ToString(objRow.ID, CultureInfo.InvariantCulture), DbType.String);
                // Rows are found by id, so both TenorCode and SrNo can change. SrNo is the order
                // that GetRatesVolTenorDetails sorts by.
                if (!objFINIQDBAccess.ExecuteSQL("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolTenorCode WITH(ROWLOCK) SET TenorCode = @TenorCode, SrNo = @SrNo WHERE id = @ID", Params))
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            objFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
            return true;
        }

        /// <summary>
        /// Deleting the given tenor codes from RatesVolTenorCode
        /// </summary>
        public bool DeleteRatesVolTenor(DeleteTenorCodeDataRequest[] Request)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            objFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
            foreach (DeleteTenorCodeDataRequest objRow in Request)
            {
                IDbDataParameter[] Params = new IDbDataParameter[1];
                Params[0] = objFINIQDBAccess.GetINParameter("@TenorCode", objRow.TenorCode ?? "", DbType.String);
                // Matches on the code, not on id, so every row carrying that TenorCode is removed.
                if (!objFINIQDBAccess.ExecuteSQL("DELETE FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolTenorCode WHERE TenorCode = @TenorCode", Params))
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            objFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
            return true;
        }

        /// <summary>
        /// Getting every vol tenor code with its days, id and order
        /// </summary>
        public DataTable GetRatesVolTenorDetails()
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            // The aliases give lower-case tenorcode and tenordays. Callers that read these columns
            // by name depend on those aliases.
            return objFINIQDBAccess.GetDataTable("SELECT TenorCode AS tenorcode, TenorDays AS tenordays, id, SrNo FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolTenorCode " + DB_Com_Methods.WNLC() + " ORDER BY SrNo");
        }

        /// <summary>
        /// Saving the given tenor codes with their days into RatesVolTenorCode, each under the next
        /// id and order number
        /// </summary>
        public bool SaveRatesVolTenorDetails(SaveVolTenorDetailsRequest[] Request)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            string strTable = PELRORIO_DBN.Instance().RatesDBName + "..RatesVolTenorCode";

            // Each insert sees the rows added earlier in the same transaction, and that is what
            // makes the new numbers consecutive.
            objFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
            foreach (SaveVolTenorDetailsRequest objRow in Request)
            {
                IDbDataParameter[] Params = new IDbDataParameter[2];
                Params[0] = objFINIQDBAccess.GetINParameter("@TenorCode", objRow.TenorCode ?? "", DbType.String);
                Params[1] = objFINIQDBAccess.GetINParameter("@TenorDays", Convert.ToString(objRow.TenorDays, CultureInfo.InvariantCulture), DbType.String);
                // id and SrNo are each the table's current maximum plus one, computed inside the
                // insert. For example, with max id 7 and max SrNo 5, the first row gets 8 and 6
                // and the second gets 9 and 7. On an empty table ISNULL makes both start at 1.
                if (!objFINIQDBAccess.ExecuteSQL("INSERT INTO " + strTable + " (id, TenorCode, TenorDays, SrNo) SELECT ISNULL(MAX(id), 0) + 1, @TenorCode, @TenorDays, ISNULL(MAX(SrNo), 0) + 1 FROM " + strTable, Params))
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            objFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
            return true;
        }

        /// <summary>
        /// Getting the ATM of each child pair's surface, with its parent pair from the pair family
        /// spreads
        /// </summary>
        public DataTable GetPairAtmDetails()
        {
            // This accessor is for the definition database, but both tables carry their database
            // name, so the join reaches VolatilitySurface in the rates database.
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder strSQLQuery = new StringBuilder();

            strSQLQuery.Append("SELECT PFS.Child_Pair, PFS.Parent_Pair, PFS.PCS_Type, VS.SoftMaturity, VS.ATM ");
            strSQLQuery.Append("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Pair_Family_Spread PFS " + DB_Com_Methods.WNLC() + ", ");
            strSQLQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface VS " + DB_Com_Methods.WNLC() + " ");
            // Gives one row per child pair and maturity. A child pair listed more than once in
            // Pair_Family_Spread repeats its maturities, once for each listing.
            strSQLQuery.Append("WHERE VS.Pair = PFS.Child_Pair AND VS.SoftMaturity <> '' ");
            strSQLQuery.Append("ORDER BY PFS.Child_Pair, VS.Maturity");

            return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString());
        }

        /// <summary>
        /// Getting the audit rows of the surface changes of a pair (all pairs when none is given)
        /// made in the given date range
        /// </summary>
        public DataTable GetAuditTrailOfVolatilitySurface(AuditTrailOfVolatilitySurfaceRequest VolAuditTrailRequest)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            StringBuilder strSQLQuery = new StringBuilder();
            IDbDataParameter[] Params = new IDbDataParameter[3];

            strSQLQuery.Append("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Audit " + DB_Com_Methods.WNLC() + " ");
            // An empty @Pair, which is also what a null Pair becomes, switches the pair filter off
            // and returns the audit rows of every pair.
            strSQLQuery.Append("WHERE (@Pair = '' OR Pair = @Pair) ");
            // Both sides are cut to dates, so time of day is ignored and BETWEEN includes both end
            // days. With FromDate and ToDate set to the same day, all of that day's changes are
            // returned.
            strSQLQuery.Append("AND CONVERT(DATE, Updated_At) BETWEEN CONVERT(DATE, @FromDate) AND CONVERT(DATE, @ToDate) ");
            // Newest changes come first.
            strSQLQuery.Append("ORDER BY Updated_At DESC");

            Params[0] = objFINIQDBAccess.GetINParameter("@Pair", VolAuditTrailRequest.Pair ?? "", DbType.String);
            Params[1] = objFINIQDBAccess.GetINParameter("@FromDate", VolAuditTrailRequest.FromDate ?? "", DbType.String);
            Params[2] = objFINIQDBAccess.GetINParameter("@ToDate", VolAuditTrailRequest.ToDate ?? "", DbType.String);

            return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString(), Params);
        }

        /// <summary>
        /// Saving the smile of each maturity into the pair's surface row, in one transaction
        /// </summary>
        public bool SaveVolatilitySurfaceData(InsertVolsWithSmileRequest[] Request, ParamInsertVolsWithSmileRequest Request1)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            // The statement text is built once, before the loop, and reused for every row with new
            // parameters.
            StringBuilder strSQLQuery = new StringBuilder();

            strSQLQuery.Append("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface WITH(ROWLOCK) ");
            strSQLQuery.Append("SET Maturity = @Maturity, s10dP = @s10dP, s25dP = @s25dP, ATM = @ATM, s25dC = @s25dC, s10dC = @s10dC, Misc1 = @Misc1, ");
            // The update time comes from the database server's clock. Every row in the batch is
            // stamped with the same UserID from Request1.
            strSQLQuery.Append("LastVolUpdated_At = GETDATE(), LastVolUpdated_BY = @UserID ");
            // Pair comes from Request1 and SoftMaturity from each row, so one call updates the
            // maturities of a single pair.
            strSQLQuery.Append("WHERE Pair = @Pair AND SoftMaturity = @SoftMaturity");

            objFINIQDBAccess.BeginTransaction(OnErrorAction.RollBack);
            foreach (InsertVolsWithSmileRequest objRow in Request)
            {
                IDbDataParameter[] Params = new IDbDataParameter[10];
                // Maturity is sent as the text of its long value, and the five smile points as
                // invariant-culture text. Misc1 is passed through as given.
                Params[0] = objFINIQDBAccess.GetINParameter("@Maturity", Convert.ToString(objRow.Maturity, CultureInfo.InvariantCulture), DbType.String);
                Params[1] = objFINIQDBAccess.GetINParameter("@s10dP", Convert.ToString(objRow.s10DPut, CultureInfo.InvariantCulture), DbType.String);
                Params[2] = objFINIQDBAccess.GetINParameter("@s25dP", Convert.ToString(objRow.s25DPut, CultureInfo.InvariantCulture), DbType.String);
                Params[3] = objFINIQDBAccess.GetINParameter("@ATM", Convert.ToString(objRow.ATM, CultureInfo.InvariantCulture), DbType.String);
                Params[4] = objFINIQDBAccess.GetINParameter("@s25dC", Convert.ToString(objRow.s25DCall, CultureInfo.InvariantCulture), DbType.String);
                Params[5] = objFINIQDBAccess.GetINParameter("@s10dC", Convert.ToString(objRow.s10DCall, CultureInfo.InvariantCulture), DbType.String);
                Params[6] = objFINIQDBAccess.GetINParameter("@Misc1", objRow.Misc1 ?? "", DbType.String);
                Params[7] = objFINIQDBAccess.GetINParameter("@UserID", Request1.UserID ?? "", DbType.String);
                Params[8] = objFINIQDBAccess.GetINParameter("@Pair", Request1.Pair ?? "", DbType.String);
                Params[9] = objFINIQDBAccess.GetINParameter("@SoftMaturity", objRow.SoftMaturity ?? "", DbType.String);
                if (!objFINIQDBAccess.ExecuteSQL(strSQLQuery.ToString(), Params))
                {
                    objFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            objFINIQDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
            return true;
        }

        /// <summary>
        /// Getting the maturities of one pair's surface
        /// </summary>
        public DataTable GetMaturityFromVolatilitySurface(string strccy)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            IDbDataParameter[] Params = new IDbDataParameter[1];

            Params[0] = objFINIQDBAccess.GetINParameter("@Pair", strccy ?? "", DbType.String);

            // Rows with an empty SoftMaturity are left out, and the result is in numeric Maturity
            // order.
            return objFINIQDBAccess.GetDataTable("SELECT Maturity, SoftMaturity FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC() + " WHERE Pair = @Pair AND SoftMaturity <> '' ORDER BY Maturity", Params);
        }

        /// <summary>
        /// Getting the smile of each maturity of the pair's surface, with its strangles and risk
        /// reversals (strangle: the mean of the call and put wings less the ATM; risk reversal:
        /// the call wing less the put wing) and the date override of its tenor, if any
        /// </summary>
        public DataTable GetVolsWithSmile(VolsWithSmileRequest objinputVolsurfdateOverride)
        {
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            StringBuilder strSQLQuery = new StringBuilder();
            IDbDataParameter[] Params = new IDbDataParameter[4];

            strSQLQuery.Append("SELECT UPPER(VS.SoftMaturity) AS SoftMaturity, VS.Maturity, VS.s10dP AS s10DPut, VS.s25dP AS s25DPut, VS.ATM, VS.s25dC AS s25DCall, VS.s10dC AS s10DCall, ");
            // The strangles and risk reversals are computed in SQL for each row. For example,
            // s10dC 12, s10dP 11 and ATM 10 give a 10-delta strangle of (12+11)/2-10 = 1.5 and a
            // 10-delta risk reversal of 12-11 = 1.
            strSQLQuery.Append("(VS.s10dC + VS.s10dP) / 2 - VS.ATM AS D10STRANGLECOL, (VS.s25dC + VS.s25dP) / 2 - VS.ATM AS D25STRANGLECOL, ");
            strSQLQuery.Append("VS.s10dC - VS.s10dP AS D10RISKREVCOL, VS.s25dC - VS.s25dP AS D25RISKREVCOL, ");
            // Misc1 is converted to FLOAT here. UNWINDINGSPREADCOL is the constant 0 in every row.
            strSQLQuery.Append("CONVERT(FLOAT, VS.Misc1) AS Misc1, 0 AS UNWINDINGSPREADCOL, VS.LastVolUpdated_At, ");
            strSQLQuery.Append("VDO.VDO_ID, VDO.VDO_Tenor_Code, VDO.VDO_Tenor_Days, VDO.VDO_Fixing_Date, VDO.VDO_Updated_At ");
            strSQLQuery.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface VS " + DB_Com_Methods.WNLC() + " ");
            // The left join keeps every surface row. Where no active override matches the pair,
            // tenor, entity and request type, the VDO columns come back null.
            strSQLQuery.Append("LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Volsurf_Date_Override VDO " + DB_Com_Methods.WNLC() + " ");
            strSQLQuery.Append("ON VDO.VDO_Pair_Code = VS.Pair AND VDO.VDO_Tenor_Code = VS.SoftMaturity ");
            strSQLQuery.Append("AND VDO.VDO_Entity_ID = @EntityID AND VDO.VDO_Request_Type = @RequestType AND VDO.VDO_Active_YN = 'Y' ");
            strSQLQuery.Append("WHERE VS.Pair = @Pair AND VS.SoftMaturity <> '' ");
            // An empty fixing code returns every maturity of the pair. Otherwise only the maturity
            // whose SoftMaturity equals the code is returned.
            strSQLQuery.Append("AND (@FixingCode = '' OR VS.SoftMaturity = @FixingCode) ");
            strSQLQuery.Append("ORDER BY VS.Maturity");

            // The entity id is sent as invariant-culture text.
            Params[0] = objFINIQDBAccess.GetINParameter("@EntityID", Convert.ToString(objinputVolsurfdateOverride.VDO_Entity_ID, CultureInfo.InvariantCulture), DbType.String);
            Params[1] = objFINIQDBAccess.GetINParameter("@RequestType", objinputVolsurfdateOverride.VDO_Request_Type ?? "", DbType.String);
            Params[2] = objFINIQDBAccess.GetINParameter("@Pair", objinputVolsurfdateOverride.strccy ?? "", DbType.String);
            Params[3] = objFINIQDBAccess.GetINParameter("@FixingCode", objinputVolsurfdateOverride.strfixingcode ?? "", DbType.String);

            return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString(), Params);
        }

        /// <summary>
        /// Getting a login's saved favourites details for one currency
        /// </summary>
        public DataTable GetLoginFavoritesDetails(string ccy, string LoginID)
        {
            // The accessor and the table are in the common database, not the rates database used
            // by most methods here.
            IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] Params = new IDbDataParameter[2];

            Params[0] = objFINIQDBAccess.GetINParameter("@LoginID", LoginID ?? "", DbType.String);
            Params[1] = objFINIQDBAccess.GetINParameter("@Ccy", ccy ?? "", DbType.String);

            // Filters only on LF_LoginID and on LF_MISC1 compared with the currency, so every
            // favourite row of that login for the currency is returned.
            return objFINIQDBAccess.GetDataTable("SELECT LF_Login_Fav_Details, LF_LoginID, LF_MISC1, LF_MISC2 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login_Favourites " + DB_Com_Methods.WNLC() + " WHERE LF_LoginID = @LoginID AND LF_MISC1 = @Ccy", Params);
        }
    }
}
