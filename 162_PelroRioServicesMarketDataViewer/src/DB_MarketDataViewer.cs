/*
 * Answers market-data viewer queries: FX currency and pair lists, holiday calendars, day-count
 * bases, money-market and board rates, spot-rate headers, volatility surfaces, and sales and
 * option spreads. Every query runs through one shared accessor, Con, opened on the common
 * database, and reaches tables in other databases by three-part "db..table" names. Each method
 * builds its SQL in a StringBuilder, binds user values as parameters and returns the accessor's
 * DataTable. DB_getMDCurrencyHeader is the main composite path. It calls funcShowSpotDate, which
 * walks business days with NextDayHolidayOrNot and funcCheckSatSun over the rows from
 * DB_getHolidayDates, and then GetBasisForCcy, which picks between GetEntityYearBasis and
 * GetAssetDefYearBasisShortTerm.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketDataViewer
{
    /// <summary>
    /// Reads market data for the viewer from the definition, common and rates databases. Database
    /// names come from PELRORIO_DBN at every call. Each method logs the failure and rethrows it
    /// wrapped in PelroRioServiceException.
    /// </summary>
    internal class DB_MarketDataViewer
    {
        /// <summary>
        /// Logger shared by every catch block; each failure is written here before the exception is
        /// wrapped and rethrown.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// One accessor serves all databases, because each query names the target database
        /// explicitly in its table references. Every method recreates it if it is null, so a null
        /// accessor is rebuilt lazily instead of failing.
        /// </summary>
        IFINIQDBAccess Con;

        /// <summary>
        /// Opens the shared accessor at construction, so the first query normally reuses this
        /// accessor rather than creating one.
        /// </summary>
        public DB_MarketDataViewer(Logger oLogger1)
        {
            this.oLogger = oLogger1;
            Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        }

        /// <summary>
        /// Returns every currency with a holiday on the given calendar day, ordered by currency.
        /// The date is matched on day, month and year only, so any time-of-day part of strDate has
        /// no effect.
        /// </summary>
        internal DataTable DB_GetCurrencyListHolidayCalendarDate(DateTime strDate)
        {
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[1];
            DataTable dtAssetdef = new DataTable();

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine("select HolidayCcy ,HolidayDate from " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar with(NOLOCK) ");
                // Formatting both sides as day-month-year text makes the comparison ignore time.
                // For example, a stored value at 00:00 and a parameter at 15:30 on the same day
                // still match.
                StrBuild.AppendLine(" where FORMAT(HolidayDate,'dd-MM-yyyy')=FORMAT(@strdate,'dd-MM-yyyy') ");
                StrBuild.AppendLine(" order by HolidayCcy");

                // The date is sent as its ToString() text, typed as DateTime, and the accessor
                // does the conversion back.
                Parameters[0] = Con.GetINParameter("@strdate", strDate.ToString(), DbType.DateTime);

                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                // Logs the inner exception when one exists, otherwise the caught exception itself.
                // The original exception, not the inner one, is what gets wrapped and rethrown.
                this.oLogger.LogErrorMessage("Error in function 'DB_GetCurrencyListHolidayCalendarDate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Lists codes of active FX assets, sorted alphabetically. Only rows with both market and
        /// asset type set to FX and activation flag '1' are returned.
        /// </summary>
        internal DataTable DB_GetCurrencyCode()
        {
            DataTable dtAssetdef = new DataTable();
            StringBuilder StrBuild;
            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine("SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK)");
                StrBuild.AppendLine(" where TypeMarket='Fx' and TypeAsset='FX' and ActivationFlag='1' ");
                StrBuild.AppendLine(" order by Code");

                return Con.GetDataTable(StrBuild.ToString());
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetCurrencyCode' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Lists active FX cross-definition codes in which the given currency appears as either
        /// leg, Asset1 or Asset2, sorted by code.
        /// </summary>
        internal DataTable DB_GetCurrencyPairCode(string Code)
        {
            DataTable dr = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[1];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine("SELECT Code as 'Code' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(NOLOCK)");
                StrBuild.AppendLine(" where ActivationFlag = 1  AND UPPER(TypeMarket) = 'FX'  AND UPPER(TypeAsset) = 'FX' ");
                StrBuild.AppendLine(" AND UPPER(AssetOrder)  = 'Standard ' AND (Asset1 = @Code or Asset2=@Code) order by Code");
                Parameters[0] = Con.GetINParameter("@Code", Code, DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetCurrencyPairCode' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Builds a one-row header for a currency. It holds the day basis and amount rounding from
        /// the asset definition, an empty "USD spot" column, and a "Dates" column with today's and
        /// the next two business days' day numbers. When the entity flag starts with Y, the day
        /// basis is replaced by the entity-specific basis.
        /// </summary>
        internal DataTable DB_getMDCurrencyHeader(string Code, string Entity, string strUseEntityCurrencyBasis, string getfromTodayOrlastMonth)
        {
            StringBuilder StrBuild;
            DataTable dtHeader = new DataTable();

            string currentSpotDate = "";
            String strYearBasis = "";
            IDbDataParameter[] Parameters = new IDbDataParameter[1];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Computed before the asset query, so a holiday-lookup failure aborts the header
                // before any asset data is read.
                currentSpotDate = funcShowSpotDate(Code, getfromTodayOrlastMonth);
                StrBuild.AppendLine("select YearBasisShortTerm as [Day Basis], DecimalAmount as [Amt Round] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK)");
                StrBuild.AppendLine(" where code = @Code");
                Parameters[0] = Con.GetINParameter("@Code", Code, DbType.String);
                // Rows[0] below needs at least one asset row. An unknown code gives an empty
                // table, so the indexer throws, and that exception is logged and wrapped like any
                // other failure.
                dtHeader = Con.GetDataTable(StrBuild.ToString(), Parameters);
                dtHeader.Columns.Add("USD spot");
                dtHeader.Rows[0]["USD spot"] = "";
                dtHeader.Columns.Add("Dates");
                dtHeader.Rows[0]["Dates"] = currentSpotDate;


                // Only the first character of the trimmed, upper-cased flag is tested, so "y",
                // "Yes" and " YES" all qualify. An empty or whitespace-only flag makes Substring
                // throw, and that ends the call through the catch.
                if (strUseEntityCurrencyBasis.Trim().ToUpper().ToString().Substring(0, 1).Equals("Y"))
                {
                    // Passes entity id 0 so that GetBasisForCcy parses the Entity string itself
                    // into the numeric id.
                    strYearBasis = Convert.ToString(this.GetBasisForCcy(Code, Entity, strUseEntityCurrencyBasis, 0));
                    dtHeader.Rows[0]["Day Basis"] = strYearBasis;
                }
                return dtHeader;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getMDCurrencyHeader' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Returns the day-count basis for a currency, with 360 as the fallback. With a Y flag, the
        /// entity-specific basis is looked up; otherwise the asset's short-term year basis is used.
        /// A missing row, or a basis of zero or less, yields 360. For example, a found basis of 365
        /// returns 365, and no row returns 360.
        /// </summary>
        internal int GetBasisForCcy(String Code, string Entity, string strUseEntityCurrencyBasis, int entityID = 0)
        {
            double iBasis = 0.0;
            int iYearBasisctf;
            int iBasiscut = 0;
            
            try
            {
                if (entityID == 0)
                {
                    // A non-zero entityID wins over the Entity string. Only a zero id causes
                    // Entity to be parsed, and a non-numeric Entity then throws.
                    entityID = Convert.ToInt32(Entity);
                }
                if (strUseEntityCurrencyBasis.Trim().ToUpper().ToString().Substring(0, 1).Equals("Y"))
                {
                    // The lookup returns 1 when a row was found and 0 otherwise. The basis itself
                    // comes back through the ref argument.
                    iYearBasisctf = Convert.ToInt32(Convert.ToString(this.GetEntityYearBasis(Code, Entity, ref iBasis, entityID)));
                }
                else
                {
                    iYearBasisctf = Convert.ToInt32(Convert.ToString(this.GetAssetDefYearBasisShortTerm(Code, ref iBasis)));
                }
                // The ref basis is trusted only when a row was found. Otherwise iBasiscut stays 0
                // and the 360 fallback applies. Convert.ToInt32 rounds half to even, so 365.5
                // becomes 366.
                if (iYearBasisctf == 1)
                {
                    iBasiscut = Convert.ToInt32(iBasis);
                }
                if (iBasiscut <= 0)
                {
                    return 360;
                }
                else
                {
                    return iBasiscut;
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetBasisForCcy' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Looks up an entity's basis for a currency by joining the common database's entity-basis
        /// table to the definition database's asset table on currency id. Returns 1 and sets
        /// Return_YearBasis from the first row when a match exists. Returns 0 and leaves
        /// Return_YearBasis unchanged when none does.
        /// </summary>
        internal int GetEntityYearBasis(string Asset1, string strEntity, ref double Return_YearBasis, int entityId = 0)
        {
            DataTable dtqueryFx = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[2];
            int iRc = 0;
            DataTable dtGetEntityYearBasis = new DataTable("dtGetEntityYearBasis");
            try
            {
                if (entityId ==0)
                {
                    entityId = Convert.ToInt32(strEntity);
                }
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine("SELECT ECB.Basis, ECB.Entity_Id, AD.Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_CCY_Basis ECB with(NOLOCK), " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(NOLOCK)");
                // The asset code is trimmed in SQL before comparison, so stored codes with padding
                // still match an unpadded Asset1.
                StrBuild.AppendLine(" WHERE ECB.Entity_Id = @entityId and ECB.CCY_Id=AD.ID and RTRIM(LTRIM(AD.COde)) = @Asset1");
                // The numeric entity id is bound as text, so the server converts it when comparing
                // with Entity_Id.
                Parameters[0] = Con.GetINParameter("@entityId", entityId.ToString(), DbType.String);
                Parameters[1] = Con.GetINParameter("@Asset1", Asset1, DbType.String);
                dtGetEntityYearBasis = Con.GetDataTable(StrBuild.ToString(), Parameters);
                // With several matching rows, only the first row's basis is used, in whatever
                // order the server returns them.
                if (dtGetEntityYearBasis != null && dtGetEntityYearBasis.Rows.Count > 0)
                {
                    iRc = 1;
                    Return_YearBasis = Convert.ToDouble(dtGetEntityYearBasis.Rows[0]["Basis"]);
                }
                return iRc;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetEntityYearBasis' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Reads the short-term year basis of an asset by exact code. It follows the same contract
        /// as GetEntityYearBasis: it returns 1 and fills the ref value when found, and returns 0
        /// with the ref value untouched when not.
        /// </summary>
        internal int GetAssetDefYearBasisShortTerm(string Asset1, ref double Return_YearBasis)
        {
            DataTable dtqueryFx = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[1];
            int iRc = 0;
            DataTable dtGetEntityYearBasis = new DataTable("dtGetAssetDefYearBasisShortTerm");
            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine("SELECT yearbasisshortterm FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(NOLOCK)");
                StrBuild.AppendLine(" WHERE Code=@Asset1");
                Parameters[0] = Con.GetINParameter("@Asset1", Asset1, DbType.String);
                dtGetEntityYearBasis = Con.GetDataTable(StrBuild.ToString(), Parameters);
                if (dtGetEntityYearBasis != null && dtGetEntityYearBasis.Rows.Count > 0)
                {
                    iRc = 1;
                    Return_YearBasis = Convert.ToDouble(dtGetEntityYearBasis.Rows[0]["yearbasisshortterm"]);
                }
                return iRc;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetAssetDefYearBasisShortTerm' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Produces "today,next,nextAfter" as day-of-month numbers, skipping weekends and the
        /// currency's holidays. For example, on a Friday with no holidays, tomorrow rolls from
        /// Saturday to Monday and the day after is Tuesday, giving something like "5,8,9". Today
        /// itself is not checked, so a weekend or holiday today is still listed first.
        /// </summary>
        internal string funcShowSpotDate(String Code, string getfromTodayOrlastMonth)
        {
            DataTable dtHoliday = new DataTable();
            // Uses the local clock of the machine running this code, while the holiday query
            // filters with the database server's GETDATE().
            DateTime today = DateTime.Now;
            String strCurrentDate = "";

            try
            {
                dtHoliday = DB_getHolidayDates(Code, getfromTodayOrlastMonth);
                DateTime tomorrow = NextDayHolidayOrNot(today, dtHoliday);
                DateTime dayAfterTomorrow = NextDayHolidayOrNot(tomorrow, dtHoliday);

                // Only Day is kept, so month boundaries are invisible in the output. A Friday the
                // 31st followed by Monday the 3rd yields "31,3,4".
                strCurrentDate = strCurrentDate + today.Day.ToString() + "," + tomorrow.Day.ToString() + "," + dayAfterTomorrow.Day.ToString();
                return strCurrentDate;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'funcShowSpotDate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the first weekday after tod that is not in dtHoliday. It adds one day, rolls a
        /// weekend forward to Monday, then scans the holidays and pushes the date forward each time
        /// it lands on one.
        /// </summary>
        internal DateTime NextDayHolidayOrNot(DateTime tod, DataTable dtHoliday)
        {
            DateTime tom;
            try
            {
                string strTodayDayName = tod.DayOfWeek.ToString();
                tom = tod.AddDays(1);
                tom = funcCheckSatSun(tom);
                // Each holiday row is compared once, in table order. Consecutive holidays are
                // caught only because DB_getHolidayDates sorts ascending. For example, holidays on
                // Monday and Tuesday move the date Monday→Tuesday→Wednesday in one pass. A
                // duplicated holiday row is compared against the already-advanced date, so it does
                // not push the date twice.
                foreach (DataRow dr in dtHoliday.Rows)
                {
                    DateTime hDate = Convert.ToDateTime(dr["HolidayDate"]);
                    if (hDate.Date == tom.Date)
                    {
                        tom = tom.AddDays(1);    
                        tom = funcCheckSatSun(tom);
                    }
                }
                return tom;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'NextDayHolidayOrNot' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Moves Saturday forward two days and Sunday forward one, both landing on Monday. Any
        /// other day is returned as is. DayOfWeek.ToString() gives the enum name, which does not
        /// depend on culture.
        /// </summary>
        internal DateTime funcCheckSatSun(DateTime tom)
        {
            try
            {
                if (tom.DayOfWeek.ToString().ToUpper().Equals("SATURDAY"))
                {
                    tom = tom.AddDays(2);
                }
                else if (tom.DayOfWeek.ToString().ToUpper().Equals("SUNDAY"))
                {
                    tom = tom.AddDays(1);
                }
                return tom;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'funcCheckSatSun' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the holiday dates and names for one currency, ordered by date. The window starts
        /// either at the first day of the previous month or at today, depending on
        /// getfromTodayOrlastMonth.
        /// </summary>
        internal DataTable DB_getHolidayDates(String Code, string getfromTodayOrlastMonth)
        {
            DataTable dr = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[1];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine("SELECT HolidayDate as 'HolidayDate', HolidayName as 'HolidayName' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar ");
                StrBuild.AppendLine(" where HolidayCcy=@Code ");

                // Only "Y" or "YES", trimmed and in any case, selects the wider window. Every
                // other value, including empty, uses today as the start. A null value throws.
                if (getfromTodayOrlastMonth.Trim().ToUpper().Equals("YES") || getfromTodayOrlastMonth.Trim().ToUpper().Equals("Y"))
                {
                    // DATEDIFF counts whole months from date 0, and subtracting one and adding
                    // back gives the first day of the previous month. For example, any day in
                    // March yields 1 February. Comparing 'yyyy-MM-dd' strings works because that
                    // format sorts in the same order as the dates.
                    StrBuild.AppendLine(" and FORMAT(HolidayDate,'yyyy-MM-dd') >= FORMAT(DATEADD(MONTH, DATEDIFF(MONTH, 0, GETDATE())-1, 0),'yyyy-MM-dd') ");
                }
                else
                {
                    // Starts at the server's current date, so holidays earlier today are excluded
                    // but today's own holiday is kept.
                    StrBuild.AppendLine("and  FORMAT(HolidayDate,'yyyy-MM-dd') >= FORMAT(GETDATE(),'yyyy-MM-dd')");
                }

                // The ascending order is required by NextDayHolidayOrNot's single pass over the
                // rows.
                StrBuild.AppendLine(" order by HolidayDate ");

                Parameters[0] = Con.GetINParameter("@Code", Code, DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getHolidayDates' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Returns the currency's yield-curve points ordered by tenor days, with the mid rate
        /// rounded to two decimals and the raw days kept for sorting.
        /// </summary>
        internal DataTable DB_getCurrencyMMRate(String Code)
        {
            DataTable dr = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[1];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The label joins the tenor code with its day count, for example "1M" and 30
                // giving "1M  (30)". A null day count becomes empty brackets through ISNULL.
                // convert(nvarchar(5)) holds day counts up to five characters.
                StrBuild.AppendLine("SELECT YCTenorCode + '  (' + ISNULL(convert(nvarchar(5),YCTenorDays ),'') + ')' as 'YCTenorCode', Round(YCRateMid,2) as 'YCRateMid',YCTenorDays ");
                StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve with(NOLOCK) ");
                StrBuild.AppendLine(" WHERE YCCurrency =@Code order by YCTenorDays asc");

                Parameters[0] = Con.GetINParameter("@Code", Code, DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getCurrencyMMRate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Returns money-market maturities, yields and spreads, rounded to two decimals, for a
        /// currency under the rate set mapped to the given entity name.
        /// </summary>
        internal DataTable DB_getCurrencyBoardRate(String Code, String EntityName)
        {
            DataTable drlink = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[2];
            String O_strRateSetName = "";
            String O_strRateSetType = "";

            try
            {
                // Runs first so that the rate-set name can be bound below. When the entity is not
                // found, the name stays empty and that empty string is what gets matched.
                DB_GetRateSetName_FromEntity(EntityName, ref O_strRateSetName, ref O_strRateSetType);

                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine(" SELECT MoneyMaturity as 'MoneyMaturity', Round(MoneyYield,2) as 'MoneyYield', Round(MoneySpread,2) as 'MoneySpread' ");
                StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_RatesMoney with(NOLOCK) ");
                // The rate-set name is compared against the RMY_Entity_Name column, and the rows
                // are sorted by maturity.
                StrBuild.AppendLine(" where CurrencyMnemonic=@strCcy AND RMY_Entity_Name=@O_strRateSetName order by MoneyMaturity asc");

                Parameters[0] = Con.GetINParameter("@strCcy", Code, DbType.String);
                Parameters[1] = Con.GetINParameter("@O_strRateSetName", O_strRateSetName, DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getCurrencyBoardRate' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Resolves an entity name, matched case-insensitively, to its rate-set name and map type.
        /// Both outputs are set to empty before the lookup, so an unknown entity leaves them empty
        /// instead of keeping the caller's values.
        /// </summary>
        internal void DB_GetRateSetName_FromEntity(string I_strEntityName, ref string O_strRateSetName, ref string O_strRateSetType)
        {
            StringBuilder StrBuild;
            DataTable dtqueryData = new DataTable();
            IDbDataParameter[] Parameters = new IDbDataParameter[1];

            try
            {
                O_strRateSetName = "";
                O_strRateSetType = "";
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine(" SELECT RateSet_Name, Map_Type FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master with (NOLOCK) ");
                // The inner query turns the name into an entity id, and the outer query reads that
                // entity's row. If several entities share the name, SQL Server rejects the scalar
                // subquery, and that error is logged and wrapped.
                StrBuild.AppendLine(" where  Entity_Id = (select entity_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master with (NOLOCK)");
                StrBuild.AppendLine(" where UPPER(entity_name)=@I_strEntityName)");

                // Upper-casing the argument here, together with UPPER(entity_name) in SQL, is what
                // makes the match case-insensitive.
                Parameters[0] = Con.GetINParameter("@I_strEntityName", I_strEntityName.ToUpper(), DbType.String);
                dtqueryData = Con.GetDataTable(StrBuild.ToString(), Parameters);
                if (dtqueryData != null && dtqueryData.Rows.Count > 0)
                {
                    O_strRateSetName = (dtqueryData.Rows[0]["RateSet_Name"] == null) ? "" : dtqueryData.Rows[0]["RateSet_Name"].ToString();
                    O_strRateSetType = (dtqueryData.Rows[0]["Map_Type"] == null) ? "" : dtqueryData.Rows[0]["Map_Type"].ToString();
                }
                return;
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_GetRateSetName_FromEntity' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Returns the spot bid and ask for one currency pair, plus its rounding and shift
        /// settings. A cross pair (AssetCross 'Y') is derived from its two USD legs. A direct pair
        /// (AssetCross 'N') reads its own spot quote. The two results are joined with UNION. Only
        /// pairs whose asset order is STANDARD are returned, and an unknown calculation method
        /// gives a null rate.
        /// </summary>
        internal DataTable DB_fillCurrencyPairHeader(String Ccy)
        {
            DataTable dtPairHeader = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[1];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The outer select keeps only the pair rates and the definition fields. It rounds
                // DecimalRate, PointShift, Misc2 and Misc3 to two places but leaves the rates
                // unrounded.
                StrBuild.AppendLine(" SELECT CA.PAIR_BID_RATE AS currencyBidspotrate,CA.PAIR_ASK_RATE as 'currencyspotrate', ");
                StrBuild.AppendLine(" CA.code as 'code',CA.AssetOrder as 'AssetOrder',Round(CA.DecimalRate,2) as 'DecimalRate', ");
                StrBuild.AppendLine(" Round(CA.PointShift,2) as 'PointShift', ");
                StrBuild.AppendLine(" Round(CA.Misc2,2) as 'Misc2',Round(CA.Misc3,2) as 'Misc3' ");
                StrBuild.AppendLine(" FROM ");
                // The flip flag is 'N' when the method code starts with L and 'Y' otherwise. It is
                // computed inside but not returned by the outer select.
                StrBuild.AppendLine(" (SELECT case left(Bid_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Bid_Flip,case left(Ask_Calculation_Method, 1) when 'L' then 'N' else 'Y' end as Ask_Flip,CD.Code, CD.Assetorder,CD.PointShift,CD.Misc3,CD.Misc2,CD.decimalrate, ");
                // The method code is read as leg, side, operation, leg, side. For example, LADRB
                // is left ask divided by right bid, so an ask of 1.10 over a bid of 0.80 gives
                // 1.375, and Misc2 is then added to the bid.
                StrBuild.AppendLine(" PAIR_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LADRB' THEN LR.SpotAskQuote / RR.SpotBidQuote WHEN 'LBMRB' THEN LR.SpotBidQuote * RR.SpotBidQuote WHEN 'RBDLA' THEN RR.SpotBidQuote / LR.SpotAskQuote WHEN 'LBDRA' THEN LR.SpotBidQuote / RR.SpotAskQuote END + CD.misc2), ");
                // The ask uses the same code scheme, with Misc2 subtracted instead of added. For
                // example, LAMRA with quotes 1.10 and 0.80 gives 0.88 − Misc2.
                StrBuild.AppendLine(" PAIR_ASK_RATE = (CASE Ask_Calculation_Method WHEN 'LBDRA' THEN LR.SpotBidQuote / RR.SpotAskQuote WHEN 'LADRB' THEN LR.SpotAskQuote / RR.SpotBidQuote WHEN 'LAMRA' THEN LR.SpotAskQuote * RR.SpotAskQuote WHEN 'RADLB' THEN RR.SpotAskQuote / LR.SpotBidQuote End - CD.misc2), ");
                // These leg-rate columns record which quote fed each side. They exist only inside
                // the derived table and are not returned.
                StrBuild.AppendLine(" LEFT_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LADRB' THEN LR.SpotAskQuote WHEN 'LBMRB' THEN LR.SpotBidQuote WHEN 'RBDLA' THEN RR.SpotBidQuote WHEN 'LBDRA' THEN LR.SpotBidQuote END), ");
                StrBuild.AppendLine(" RIGHT_BID_RATE = (CASE Bid_Calculation_Method WHEN 'LBMRB' THEN RR.SpotBidQuote WHEN 'RBDLA' THEN LR.SpotAskQuote WHEN 'LBDRA' THEN RR.SpotAskQuote END), ");
                StrBuild.AppendLine(" LEFT_ASK_RATE = (CASE Ask_Calculation_Method  WHEN 'LBDRA' THEN LR.SpotBidQuote  WHEN 'LADRB' THEN LR.SpotAskQuote  WHEN 'LAMRA' THEN LR.SpotAskQuote  WHEN 'RADLB' THEN RR.SpotAskQuote  End), ");
                StrBuild.AppendLine(" RIGHT_ASK_RATE = (CASE Ask_Calculation_Method  WHEN 'LADRB' THEN RR.SpotBidQuote WHEN 'LAMRA' THEN RR.SpotAskQuote  WHEN 'RADLB' THEN LR.SpotBidQuote End), ");
                // The third character of the method code is D or M, which selects divide or
                // multiply.
                StrBuild.AppendLine(" CD.Left_USD_Pair,SUBSTRING(Bid_Calculation_Method, 3, 1) AS Bid_Calculation_Divide_Multiply, ");
                StrBuild.AppendLine(" SUBSTRING(Ask_Calculation_Method, 3, 1) AS Ask_Calculation_Divide_Multiply, ");
                StrBuild.AppendLine(" CD.Right_USD_Pair FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(NOLOCK), " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk LR, " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk RR ");
                // LR and RR are the same spot table joined twice, once for each USD leg named in
                // the cross definition. A missing leg quote drops the cross row entirely.
                StrBuild.AppendLine(" WHERE CD.AssetCross='Y' AND UPPER(CD.AssetOrder)='STANDARD' ");
                StrBuild.AppendLine(" AND CD.Left_USD_Pair = LR.PairCode AND CD.Right_USD_Pair=RR.PairCode ");
                StrBuild.AppendLine(" AND CD.Code = @ccy UNION  ");
                // In the direct branch, the spot quotes are rounded to the pair's own decimal
                // count before Misc2 is applied, which the cross branch does not do. The raw
                // method codes occupy the flip-flag positions because UNION matches columns by
                // position.
                StrBuild.AppendLine(" SELECT Bid_Calculation_Method, Ask_Calculation_Method, CD.code, CD.AssetOrder, CD.PointShift,CD.Misc3,CD.Misc2,CD.decimalrate,ROUND(R.SpotBidQuote,CD.decimalrate)+ CD.misc2 [PAIR_BID_RATE], ");
                // Eight NULLs pad this branch to the cross branch's eighteen columns. UNION
                // requires equal column counts and also removes duplicate rows.
                StrBuild.AppendLine(" ROUND(R.SpotAskQuote, CD.decimalrate)- CD.misc2 [PAIR_ASK_RATE], NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL ");
                StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock), " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotBidAsk R");
                StrBuild.AppendLine("  WHERE CD.AssetCross='N' AND UPPER(CD.AssetOrder)='STANDARD' AND CD.Code = R.PairCode ");
                StrBuild.AppendLine(" AND CD.Code =@ccy) CA ");

                Parameters[0] = Con.GetINParameter("@ccy", Ccy, DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_fillCurrencyPairHeader' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Returns volatility smiles by maturity for a pair: the 10- and 25-delta puts and calls,
        /// plus ATM. strMethod picks the query shape, and strGetVolSourceMode picks the source
        /// table for the smile-style methods.
        /// </summary>
        internal DataTable DB_fillPairVolatility(string ccy, string strMethod, String strGetVolSourceMode)
        {
            DataTable dtPairVol = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[1];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // "2005", "CUBICSPLINE" and "LINEAR" share one column layout, with vols rounded to
                // two places and a label like "1M  (30)".
                if (strMethod.Trim().Equals("2005") || strMethod.Trim().ToUpper().Equals("CUBICSPLINE") || strMethod.Trim().ToUpper().Equals("LINEAR"))
                {
                    StrBuild.AppendLine(" select SoftMaturity + '  ('+convert(nvarchar(5),Maturity)+')'as 'SoftMaturity', Round(s10dP,2) as 's10dP', ");
                    StrBuild.AppendLine(" Round(s25dP,2) as 's25dP', Round(ATM,2) as 'ATM', Round(s25dC,2) as 's25dC', Round(s10dC,2) as 's10dC', Maturity as 'Maturity' ");
                    // "DCD" and any unrecognised mode read RatesVolatilitySmile. "TRADER" reads
                    // VolatilitySurface, and "SALES" reads the sales surface.
                    if (strGetVolSourceMode.Trim().ToUpper().Equals("DCD"))
                    {
                        StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile with (NOLOCK) where Pair=@ccy order by Maturity");
                    }
                    else if (strGetVolSourceMode.Trim().ToUpper().Equals("TRADER"))
                    {
                        StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface with (NOLOCK) where Pair=@ccy order by Maturity");
                    }
                    else if (strGetVolSourceMode.Trim().ToUpper().Equals("SALES"))
                    {
                        StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales with (NOLOCK) where Pair=@ccy order by Maturity");
                    }
                    else
                    {
                        StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile with (NOLOCK) where Pair=@ccy order by Maturity");
                    }
                }
                else if (strMethod.Trim().Equals("2006") || strMethod.Trim().Equals(""))
                {
                    StrBuild.AppendLine(" Select Distinct Convert(varchar(5), VSD.Expiry_Days) + 'D' As 'SoftMaturity', ");
                    // Each delta column is a scalar subquery per expiry and surface, so more than
                    // one detail row for the same expiry, code and surface makes the server reject
                    // the query.
                    StrBuild.AppendLine(" (Select Volatility_Mid from " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details with(NOLOCK) where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='10DeltaPut' and VSH.VSH_ID=VSD_VSH_ID)  as 's10dP', ");
                    StrBuild.AppendLine(" (Select Volatility_Mid from " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details with(NOLOCK) where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='25DeltaPut' and VSH.VSH_ID=VSD_VSH_ID) as 's25dP', ");
                    StrBuild.AppendLine(" (Select Volatility_Mid from " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details with(NOLOCK) where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='ATM' and VSH.VSH_ID=VSD_VSH_ID) As 'ATM' , ");
                    StrBuild.AppendLine(" (Select Volatility_Mid from " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details with(NOLOCK) where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='25DeltaCall' and VSH.VSH_ID=VSD_VSH_ID) As 's25dc', ");
                    StrBuild.AppendLine(" (Select Volatility_Mid from " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details with(NOLOCK) where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='10DeltaCall' and VSH.VSH_ID=VSD_VSH_ID) As 's10dc', ");
                    StrBuild.AppendLine(" VSD.Expiry_Days As 'Maturity' ");
                    StrBuild.AppendLine(" from " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Header As VSH with(NOLOCK), " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details As VSD with(NOLOCK), " + PELRORIO_DBN.Instance().RatesDBName + "..CrossDef As CD with(NOLOCK)");
                    StrBuild.AppendLine(" where VSH.VSH_ID=VSD.VSD_VSH_ID and VSH.Pair_Id=CD.[ID]  and CD.Code=@ccy order by VSD.Expiry_Days ");
                }
                else if (strMethod.Trim().ToUpper().Equals("SALESVOLQUERY"))
                {
                    StrBuild.AppendLine(" select SoftMaturity + '  ('+convert(nvarchar(5),Maturity)+')'as 'SoftMaturity', ");
                    StrBuild.AppendLine(" Round(s10dP,2) as 's10dP', Round(s25dP,2) as 's25dP', Round(ATM,2) as 'ATM', Round(s25dC,2) as 's25dC', Round(s10dC,2) as 's10dC', Maturity as 'Maturity' ");
                    StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Volatilitysurface_Sales with(NOLOCK) where Pair=@ccy order by Maturity ");
                }

                // Every branch uses @ccy, so one parameter serves whichever SQL was built.
                Parameters[0] = Con.GetINParameter("@ccy", ccy , DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_fillPairVolatility' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Returns sales maturities and spreads, rounded to two decimals, for a pair and an entity
        /// id passed as text. Without ORDER BY, the row order is whatever the server returns.
        /// </summary>
        internal DataTable DB_getSalesSpreadDetails(String ccy, String strEntityId)
        {
            DataTable dtSalesSpread = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[2];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine(" SELECT SalesMaturity as 'SalesMaturity', Round(SalesSpread,2) as 'SalesSpread' ");
                StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_SalesSpread with(NOLOCK) ");
                StrBuild.AppendLine(" where CurrencyPairMnemonic = @ccy AND RSS_Entity_Id = @strEntityId  ");

                Parameters[0] = Con.GetINParameter("@ccy", ccy, DbType.String);
                Parameters[1] = Con.GetINParameter("@strEntityId", strEntityId, DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getSalesSpreadDetails' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

        /// <summary>
        /// Returns option maturities and spreads, rounded to two decimals, for a pair and entity.
        /// It mirrors DB_getSalesSpreadDetails but reads the option-spread table, and it likewise
        /// sets no row order.
        /// </summary>
        internal DataTable DB_getOptionSpreadDetails(String ccy, String strEntityId)
        {
            DataTable dtOptionVols = new DataTable();
            StringBuilder StrBuild;
            IDbDataParameter[] Parameters = new IDbDataParameter[2];

            try
            {
                StrBuild = new StringBuilder();
                if (Con == null)
                {
                    Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StrBuild.AppendLine(" SELECT OptionMaturity as 'OptionMaturity',Round(OptionSpread,2) as 'OptionSpread' ");
                StrBuild.AppendLine(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread with(NOLOCK) ");
                StrBuild.AppendLine(" Where CurrencyPairMnemonic =  @ccy AND Ros_Entity_Id = @strEntityId  ");

                Parameters[0] = Con.GetINParameter("@ccy", ccy, DbType.String);
                Parameters[1] = Con.GetINParameter("@strEntityId", strEntityId, DbType.String);
                return Con.GetDataTable(StrBuild.ToString(), Parameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_getOptionSpreadDetails' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                StrBuild = null;
            }
        }

    }

}
