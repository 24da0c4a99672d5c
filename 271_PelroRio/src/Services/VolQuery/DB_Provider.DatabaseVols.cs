/*
 * Reads one currency pair's volatility smile from one of four rates-database sources and copies
 * it, row by row, into the SVs entries of the DB_Provider partial class. Each source first runs a
 * count query on its own tables and reads the surface only when the count is positive. TRADER can
 * also run a life-expiry query in between. The surface rows left in dataTable then pass an
 * optional same-day publishing check and one of three conversion loops, chosen by the
 * CalculateVolUsingBid_Ask_Mid entity setting. A final CROSSDEF lookup stores the delta reference
 * currency on SVs[0].
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Text;
using PelroRio.DataContracts.VolQuery;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.VolQuery
{
    internal partial class DB_Provider
    {
        /// <summary>
        /// Loads one currency pair's smile for each maturity into SVs from the table that TSDFlag
        /// selects: TRADER, SALES, DCD or XMLAPX. It sets recVSCount to the number of rows loaded.
        /// SHDays becomes the first maturity at or beyond ExpiryDays. Early returns report expired
        /// vols, no data, unpublished vols or a negative smile point. An exception is caught and
        /// logged, and the method then returns iRetVal.
        /// </summary>
        public ProcessStatus PELRORIO_DATABASE_VOLS(string TSDFlag, string CcyPair, double ExpiryDays, ref int recVSCount, ref int SHDays, ref string BidAsk_ATMVol_Spread, ref string Staleness_Check, ref string Entity_ID, double isEntityIDConfigValue_Y_or_N, bool checkDailyPublishing, string VolMethodType, string CPFlag, string CBSFlag)
        {
            // The accessor is bound to the rates database and runs every query in the method. This
            // includes the CrossDef and CROSSDEF queries, which name DefinitionDBName explicitly
            // in their SQL through the database..table form.
            IFINIQDBAccess objFibondDBAccess = PELRORIO_DB_FACTORY.CreateFactory()
                .GetAccessor(DBN.RatesDBName);

            // dataTable is reused for every query. It holds the count result, then the TRADER
            // staleness result, then the surface rows, and finally the CROSSDEF row. The
            // publishing check and conversion loops read whatever the surface query left in it, so
            // no other query may run between the surface query and those loops.
            DataTable dataTable = new DataTable();
            double[] psPrem2Use = new double[1000];
            // Each later query starts from a fresh StringBuilder. Only the TRADER count query
            // appends to the builder created here, and the initial empty Append leaves it empty.
            StringBuilder SBGenQuery = new StringBuilder();
            // No statement reassigns iRetVal, so both the normal end of the method and the catch
            // return PS_SUCCESSFUL. Every other status is returned directly at the point where its
            // condition is detected.
            ProcessStatus iRetVal = ProcessStatus.PS_SUCCESSFUL;

            try
            {
                // Each query gets its own array, sized to the placeholders that query can contain.
                // Each branch sets the array to null after use, and the final CROSSDEF lookup
                // builds a separate array named pa1.
                IDbDataParameter[] parameters;

                // Both switches start off and are turned on only by the entity configuration reads
                // below. A setting that is missing and falls back to the empty default behaves
                // like N.
                string Skip_SharpEdges_Value = "";
                bool b_Skip_SharpEdges = false;

                // This value stays empty unless TSDFlag is exactly XMLAPX in upper case, so
                // b_Skip_TimeAxisInterpolation can only become true on that path.
                string SkipTimeAxisInterpolation_Value = "";

                bool b_Skip_TimeAxisInterpolation = false;

                // The cast truncates toward zero, so an ExpiryDays of 45.9 gives a tenor of 45.
                // XMLAPX instead binds ExpiryDays through Convert.ToInt64, which rounds, so 45.9
                // becomes 46 there.
                int tenor = (int)ExpiryDays;
                // A non-numeric Entity_ID makes Convert.ToInt32 throw before any query runs, and
                // the catch handles it.
                int EntityId = Convert.ToInt32(Entity_ID);

                // Three entity settings are read with the same entity id and an empty default.
                // CalBidAskMid later picks the bid, ask or mid conversion loop. NegativeVolCheck
                // decides whether a negative converted point aborts the load.
                // Skip_SharpEdges_Value decides whether the surface queries cap the maturities
                // they return.
                Skip_SharpEdges_Value = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateVolsUptoMaxDayThanExpiryDay", EntityId, "");
                // Entity_ID is parsed again for this read and the next, and gives the same number
                // as EntityId. A non-numeric value would already have thrown two statements
                // earlier.
                string CalBidAskMid = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CalculateVolUsingBid_Ask_Mid", Convert.ToInt32(Entity_ID), "");
                string NegativeVolCheck = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Volquery_NegativeVolSufaceCheck", Convert.ToInt32(Entity_ID), "");

                bool b_negativeVolCheck = false;
                // Only Y or YES, in any casing, turns on the negative-vol rejection. An empty
                // config value leaves it off.
                if (NegativeVolCheck.ToUpper() == "YES" || NegativeVolCheck.ToUpper() == "Y")
                {
                    b_negativeVolCheck = true;
                }

                // Trimming of maturities is applied only when CalculateVolsUptoMaxDayThanExpiryDay
                // is Y or YES, ignoring case.
                if (string.Compare(Skip_SharpEdges_Value, "Y", true) == 0 || string.Compare(Skip_SharpEdges_Value, "YES", true) == 0)
                {
                    b_Skip_SharpEdges = true;
                }
                else
                {
                    b_Skip_SharpEdges = false;
                }

                // This comparison is case-sensitive, unlike the branch test further down. A flag
                // of xmlapx therefore reaches the XMLAPX branch without ever reading
                // SkipTimeAxisInterpolation.
                if (string.Compare(TSDFlag, "XMLAPX") == 0)
                {
                    SkipTimeAxisInterpolation_Value = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SkipTimeAxisInterpolation", EntityId, "");
                    // The value is upper-cased and then compared ignoring case, so y, Yes and YES
                    // all set the flag. Anything else, including an empty value, leaves it false.
                    if (string.Compare(SkipTimeAxisInterpolation_Value.ToUpper(), "Y", true) == 0 || string.Compare(SkipTimeAxisInterpolation_Value.ToUpper(), "YES", true) == 0)
                    {
                        b_Skip_TimeAxisInterpolation = true;
                    }
                    else
                    {
                        b_Skip_TimeAxisInterpolation = false;
                    }
                }

                bool checkExpiryDayExists = false;
                checkExpiryDayExists = true;  // Added for VolQP - SBGen

                // iwRowCount receives the count from the branch's first query and gates its
                // surface query. It stays 0 when the count row cannot be read, and a value of 0
                // ends every branch before the surface query runs.
                int iwRowCount = 0;
                string strTenor = "";
                // The tenor is formatted as a plain integer string, for example 45 becomes "45".
                // SQL converts it implicitly when comparing it with CONVERT(INT, Maturity).
                strTenor = String.Format("{0:D}", tenor);

                // The branch tests ignore case, so trader or Trader also selects this branch. Each
                // branch builds a count query on its own source first and reads the surface only
                // when that count is positive.
                if (string.Compare(TSDFlag, "TRADER", true) == 0)
                {
                    #region "TRADER"
                    // One slot is enough here because the count query references only @CcyPair.
                    parameters = new IDbDataParameter[1];
                    SBGenQuery.Append("");
                    // COUNT without GROUP BY returns exactly one row even when nothing matches. An
                    // empty result here therefore means the accessor returned no table, and an
                    // unknown pair shows up as RCount 0.
                    SBGenQuery.Append("select count(ID) as RCount ");
                    // The table is addressed as database..table, which uses the default schema of
                    // the configured rates database. The text returned by DB_Com_Methods.WNLC()
                    // follows the table name in every FROM clause of this method.
                    SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                    SBGenQuery.Append("where pair in ( ");
                    SBGenQuery.Append("@CcyPair");
                    SBGenQuery.Append(")");
                    // The pair is bound as a parameter and not spliced into the text, so the IN
                    // list always holds the single bound value.
                    parameters[0] = new SqlParameter("@CcyPair", CcyPair);

                    dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);

                    // For TRADER, a failed count query only logs. iwRowCount stays 0, and the
                    // method then returns NO_DATA_IN_DATABASE below. The other flags return at
                    // this point instead.
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        oLogger.LogInformationMessage("failed at fetching volatility from database");
                    }
                    else if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // For example, three stored maturities for the pair give RCount 3 and the
                        // surface query runs. RCount 0 leads to the NO_DATA_IN_DATABASE return in
                        // the else branch below.
                        iwRowCount = Convert.ToInt32(dataTable.Rows[0]["RCount"]);
                    }
                    // The count array is released here. The staleness query and the surface query
                    // each allocate their own array afterward.
                    parameters = null;


                    if (iwRowCount > 0)
                    {
                        // Replacing the builder discards the count SQL, so the staleness query
                        // starts from an empty text.
                        SBGenQuery = null;
                        SBGenQuery = new StringBuilder();

                        // VOL EXPAIRY CHECKING HERE

                        // The below condition to check for ValidTill Sep-11-2014
                        parameters = new IDbDataParameter[1];
                        // The staleness check runs only for TRADER and only when Staleness_Check
                        // is YES, ignoring case.
                        if (string.Compare(Staleness_Check, "YES", true) == 0)
                        {
                            // A surface is stale when the current server time is later than
                            // LastVolUpdated_At plus VolLifeInMin minutes. For example, an update
                            // at 09:00 with a life of 120 counts as expired from 11:00 onward.
                            // Only the first returned row, the earliest maturity, decides the
                            // result.
                            SBGenQuery.Append("SELECT VOL_EXPIRY_STATUS = CASE WHEN CONVERT(DATETIME,GETDATE()) > DATEADD(mi,VolLifeInMin,CONVERT(DATETIME,LastVolUpdated_At)) ");
                            // The CASE yields only ERROR or SUCCESS. If VolLifeInMin or
                            // LastVolUpdated_At is NULL, DATEADD yields NULL, the comparison is
                            // unknown, and the ELSE branch reports SUCCESS.
                            SBGenQuery.Append("THEN 'ERROR' ELSE 'SUCCESS' END  ");
                            SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                            SBGenQuery.Append(" where pair in (");
                            SBGenQuery.Append("@CcyPair");
                            SBGenQuery.Append(")");
                            SBGenQuery.Append(" order by maturity asc ");

                            parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                            // The one-slot array created above is refilled with the same pair for
                            // this query.
                            dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);

                            // The start value is ten '\0' characters, not "ERROR". If the query
                            // returns no row, the staleness check therefore passes.
                            string StrValidity = new String(new char[10]);
                            if (dataTable == null || dataTable.Rows.Count == 0)
                            {
                                oLogger.LogInformationMessage("failed at fetching volatility from database");
                            }
                            else if (dataTable != null && dataTable.Rows.Count > 0)
                            {
                                StrValidity = Convert.ToString(dataTable.Rows[0]["VOL_EXPIRY_STATUS"]);
                            }

                            // The comparison ignores case, so any casing of ERROR from the CASE
                            // expression triggers VOL_LIFE_EXPIRED.
                            if (string.Compare(StrValidity, "ERROR", true) == 0)
                            {
                                oLogger.LogInformationMessage("VOLS LIFE EXPIRED");
                                // The expiry check runs before the surface query, so an expired
                                // surface returns without touching SVs, recVSCount or SHDays.
                                return ProcessStatus.VOL_LIFE_EXPIRED;
                            }

                        }
                        // VOL EXPAIRY CHECKING ENDS HERE

                        SBGenQuery = null;
                        parameters = null;

                        // Changed query for VolQp to get another column -> Misc1and  spread column to check equal to Spread Quote type (Premium_Spread_To_Use).
                        SBGenQuery = new StringBuilder();
                        parameters = new IDbDataParameter[3];

                        // Add ATMVol Spread Check here also Modified to include ISNULL for Premium and GrossVolatilitySpread on 3rd Feb 20

                        if (string.Compare(BidAsk_ATMVol_Spread, "DEFAULT", true) == 0)
                        {

                            SBGenQuery.Append("SELECT Pair, Maturity, SoftMaturity, s10dC, s25dC, ATM, s25dP, s10dP,LastVolUpdated_At, Misc1, ");
                            SBGenQuery.Append("Convert(NVARCHAR(20),LastVolUpdated_At) as dbDate, Convert(NVARCHAR(20) ,GetDate()) as cmpDate, ISNULL(Premium_Spread_PC_Bid,0) as Premium_Spread_PC_Bid,");
                            SBGenQuery.Append("ISNULL(Premium_Spread_PC_Ask,0) as Premium_Spread_PC_Ask, ISNULL(Premium_Spread_To_Use,0) as Premium_Spread_To_Use, ");
                            // Style 106 renders only the day, month and year, so the result is 0
                            // when the update happened earlier on the current calendar day and 1
                            // otherwise. For example, an update the previous evening gives 1.
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,LastVolUpdated_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult'  ");
                            SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                            SBGenQuery.Append(" where pair in (");
                            SBGenQuery.Append("@CcyPair");
                            SBGenQuery.Append(")");
                            if (b_Skip_SharpEdges)
                            {
                                // Sharp-edge trimming keeps only maturities up to the nearest
                                // pillar with a non-zero ATM that covers the tenor. If no such
                                // pillar exists, it keeps maturities up to the longest pillar with
                                // a non-zero ATM. With tenor 45 and non-zero pillars 30, 60, 90,
                                // the rows kept are 30 and 60. With tenor 120, all three are kept.
                                SBGenQuery.Append(" AND CONVERT(INT, Maturity) <=");
                                SBGenQuery.Append(" (case when (select count(Maturity )  ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) > 0 then ");
                                SBGenQuery.Append("(select MIN( Maturity )  ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                // If the pair has no row with a non-zero ATM at all, MAX returns
                                // NULL. The <= comparison is then unknown for every row, and the
                                // surface query returns no maturities.
                                SBGenQuery.Append(" AND ATM <> 0 ) else (select MAX( Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) end)");
                            }

                            // A value of 1 adds an entity filter. Any other value, including 0,
                            // loads rows for every entity of the pair.
                            if (isEntityIDConfigValue_Y_or_N == 1)
                            {
                                SBGenQuery.Append(" and Entity = ");
                                SBGenQuery.Append("@Entity_ID");
                            }
                            // Row order matters downstream: the publishing check reads row 0 and
                            // SHDays is taken from the first qualifying row. Both depend on this
                            // ascending order.
                            SBGenQuery.Append(" order by maturity asc ");
                        }
                        else  // Add Ask column to check and extract vol surface spread
                        {
                            // The non-DEFAULT mode also selects ATM_Bid and ATM_Ask, and ISNULL
                            // turns a missing value into the string '0'. The TWOWAY, ASK and BID
                            // assignments in the conversion loops read these two columns, which
                            // the DEFAULT query does not select.
                            SBGenQuery.Append("SELECT Pair, Maturity, SoftMaturity, s10dC, s25dC, ATM, s25dP, s10dP,LastVolUpdated_At, Misc1, ");
                            SBGenQuery.Append("Convert(NVARCHAR(20),LastVolUpdated_At) as dbDate, Convert(NVARCHAR(20) ,GetDate()) as cmpDate, ISNULL(Premium_Spread_PC_Bid,0) as Premium_Spread_PC_Bid,");
                            SBGenQuery.Append("ISNULL(Premium_Spread_PC_Ask,0) as Premium_Spread_PC_Ask, ISNULL(Premium_Spread_To_Use,0) as Premium_Spread_To_Use, ISNULL(ATM_Bid,'0') as ATM_Bid, ISNULL(ATM_Ask,'0') as ATM_Ask, ");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,LastVolUpdated_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult'  ");
                            SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                            SBGenQuery.Append(" where pair in (");
                            SBGenQuery.Append("@CcyPair");
                            SBGenQuery.Append(")");
                            if (b_Skip_SharpEdges)
                            {
                                // This applies the same maturity cap as the DEFAULT query, so both
                                // spread modes return the same rows.
                                SBGenQuery.Append(" AND CONVERT(INT, Maturity) <=");
                                SBGenQuery.Append(" (case when (select count(Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) > 0 then ");
                                SBGenQuery.Append("(select MIN( Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) else (select MAX( Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) end)");
                            }

                            if (isEntityIDConfigValue_Y_or_N == 1)
                            {
                                SBGenQuery.Append(" and Entity = ");
                                SBGenQuery.Append("@Entity_ID");
                            }
                            SBGenQuery.Append(" order by maturity asc ");
                        }


                        // @strTenor is bound even when sharp-edge trimming is off and no
                        // placeholder references it.
                        parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                        parameters[1] = new SqlParameter("@strTenor", strTenor);
                        // @Entity_ID is always bound here even when the entity filter is not in
                        // the SQL, so the parameter count stays fixed at three.
                        parameters[2] = new SqlParameter("@Entity_ID", Entity_ID);

                        // The surface rows replace the count result in dataTable. TRADER does not
                        // test this result before the publishing check and the conversion loops
                        // read it.
                        dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);

                    }
                    else
                    {
                        // A pair with no rows in volatilitysurface ends the call here, before SVs,
                        // recVSCount or SHDays change.
                        oLogger.LogInformationMessage("No Data in Database");
                        return ProcessStatus.NO_DATA_IN_DATABASE;
                    }

                    parameters = null;
                    #endregion
                }
                else if (string.Compare(TSDFlag, "SALES", true) == 0)
                {
                    #region "SALES"
                    // SALES follows the same count-then-load pattern against
                    // volatilitysurface_sales, so its count is independent of the TRADER table.
                    parameters = new IDbDataParameter[1];
                    SBGenQuery = null;
                    SBGenQuery = new StringBuilder();
                    SBGenQuery.Append("select count(ID) as RCount ");
                    SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                    // The sales count query adds a nolock table hint after the WNLC suffix.
                    SBGenQuery.Append(" with (nolock) where pair in (");
                    SBGenQuery.Append("@CcyPair");
                    SBGenQuery.Append(")");
                    parameters[0] = new SqlParameter("@CcyPair", CcyPair);

                    dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        oLogger.LogInformationMessage("failed at fetching volatility from database");
                        // Unlike TRADER, SALES returns NO_DATA_IN_DATABASE as soon as the count
                        // query yields no table or no row. It does not fall through to the
                        // zero-count test.
                        return ProcessStatus.NO_DATA_IN_DATABASE;
                    }
                    else if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // A positive RCount lets the surface query run. RCount 0 returns
                        // NO_DATA_IN_DATABASE from the else branch further down.
                        iwRowCount = Convert.ToInt32(dataTable.Rows[0]["RCount"]);
                    }

                    parameters = null;

                    if (iwRowCount > 0)
                    {
                        SBGenQuery = null;
                        SBGenQuery = new StringBuilder();

                        // Three slots are reserved because the query can reference @CcyPair,
                        // @strTenor and @Entity_ID. All three are bound later whether or not they
                        // appear in the text.
                        parameters = new IDbDataParameter[3];

                        if (string.Compare(BidAsk_ATMVol_Spread, "DEFAULT", true) == 0)
                        {

                            SBGenQuery.Append("SELECT Pair, Maturity, SoftMaturity, s10dC, s25dC, ATM, s25dP, s10dP,LastVolUpdated_At, Misc1, ");
                            SBGenQuery.Append("Convert(NVARCHAR(20),LastVolUpdated_At) as dbDate, Convert(NVARCHAR(20) ,GetDate()) as cmpDate, Premium_Spread_PC_Bid,");
                            SBGenQuery.Append("Premium_Spread_PC_Ask, Premium_Spread_To_Use, ");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,LastVolUpdated_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult' , ");
                            // cmpResult1 applies the same same-day rule to Published_At, so a
                            // surface needs both a same-day update and a same-day publish.
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,Published_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult1' ");
                            SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                            SBGenQuery.Append(" where pair in (");
                            SBGenQuery.Append("@CcyPair");
                            SBGenQuery.Append(")");
                            if (b_Skip_SharpEdges)
                            {
                                // This applies the same maturity cap, against the sales table.
                                SBGenQuery.Append(" AND CONVERT(INT, Maturity) <=");
                                SBGenQuery.Append(" (case when (select count(Maturity )");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) > 0 then ");
                                SBGenQuery.Append("(select MIN( Maturity )");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) else (select MAX( Maturity )");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) end)");
                            }

                            if (isEntityIDConfigValue_Y_or_N == 1)
                            {
                                SBGenQuery.Append(" and Entity = ");
                                SBGenQuery.Append("@Entity_ID");
                            }
                            SBGenQuery.Append(" order by maturity asc ");
                        }
                        else // Add Ask column to check and extract vol surface spread
                        {
                            SBGenQuery.Append("SELECT Pair, Maturity, SoftMaturity, s10dC, s25dC, ATM, s25dP, s10dP,LastVolUpdated_At, Misc1, ");
                            SBGenQuery.Append("Convert(NVARCHAR(20),LastVolUpdated_At) as dbDate, Convert(NVARCHAR(20) ,GetDate()) as cmpDate, Premium_Spread_PC_Bid,");
                            SBGenQuery.Append("Premium_Spread_PC_Ask, Premium_Spread_To_Use, ISNULL(ATM_Bid,'0') as ATM_Bid, ISNULL(ATM_Ask,'0') as ATM_Ask, ");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,LastVolUpdated_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult' from ");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,Published_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult1'");
                            SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                            SBGenQuery.Append(" where pair in (");
                            SBGenQuery.Append("@CcyPair");
                            SBGenQuery.Append(")");
                            if (b_Skip_SharpEdges)
                            {
                                // This applies the same maturity cap, against the sales table, for
                                // the non-DEFAULT spread mode.
                                SBGenQuery.Append(" AND CONVERT(INT, Maturity) <=");
                                SBGenQuery.Append(" (case when (select count(Maturity )");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) > 0 then ");
                                SBGenQuery.Append("(select MIN( Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) else (select MAX( Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..volatilitysurface_sales " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) end)");
                            }

                            if (isEntityIDConfigValue_Y_or_N == 1)
                            {
                                SBGenQuery.Append(" and Entity = ");
                                SBGenQuery.Append("@Entity_ID");
                            }
                            SBGenQuery.Append(" order by maturity asc ");
                        }

                        // SALES binds three parameters in both spread modes, even when the query
                        // references neither @strTenor nor @Entity_ID.
                        parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                        parameters[1] = new SqlParameter("@strTenor", strTenor);
                        parameters[2] = new SqlParameter("@Entity_ID", Entity_ID);

                        dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("No data in database");
                        return ProcessStatus.NO_DATA_IN_DATABASE;
                    }
                    parameters = null;
                    #endregion
                }
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                {
                    #region "DCD"
                    // DCD reads ratesvolatilitysmile. Its queries are the only ones in this method
                    // that also return per-delta bid and ask columns, which the BID and ASK
                    // conversion branches look for by name.
                    SBGenQuery = null;
                    SBGenQuery = new StringBuilder();
                    parameters = new IDbDataParameter[1];
                    SBGenQuery.Append("select count(ID) as RCount  ");
                    SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                    SBGenQuery.Append(" where pair in (");
                    SBGenQuery.Append("@CcyPair");
                    SBGenQuery.Append(")");
                    parameters[0] = new SqlParameter("@CcyPair", CcyPair);

                    dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        oLogger.LogInformationMessage("failed at fetching volatility from database");
                        return ProcessStatus.NO_DATA_IN_DATABASE;
                    }
                    else if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        iwRowCount = Convert.ToInt32(dataTable.Rows[0]["RCount"]);
                    }

                    parameters = null;

                    // A zero count returns NO_DATA_IN_DATABASE from the else branch below, so the
                    // surface query runs only for a pair with rows in ratesvolatilitysmile.
                    if (iwRowCount > 0)
                    {
                        SBGenQuery = null;
                        SBGenQuery = new StringBuilder();
                        // The DCD parameter array is sized to match whether @Entity_ID is
                        // referenced: three entries with the entity filter, two without.
                        if (isEntityIDConfigValue_Y_or_N == 1)
                        {
                            parameters = new IDbDataParameter[3];
                        }
                        else
                        {
                            parameters = new IDbDataParameter[2];
                        }

                        // Add ATMVol Spread Check here also Modified to include ISNULL for Premium and GrossVolatilitySpread on 3rd Feb 20
                        if (string.Compare(BidAsk_ATMVol_Spread, "DEFAULT", true) == 0)
                        {
                            //Added bid and ask deltas
                            SBGenQuery.Append("SELECT s10DC_Bid,s25DC_Bid,s10DP_Bid,s25DP_Bid,s10DC_Ask,s25DC_Ask,s10DP_Ask,s25DP_Ask,Id, Pair, Maturity, SoftMaturity, s10DC, s25DC, ATM, s25DP, s10DP,LastVolUpdated_At, Misc1, ");
                            SBGenQuery.Append("Convert(NVARCHAR(20),LastVolUpdated_At) as dbDate, Convert(NVARCHAR(20) ,GetDate()) as cmpDate, isnull(Premium_Spread_PC_Bid,0) as Premium_Spread_PC_Bid,");
                            SBGenQuery.Append("isnull(Premium_Spread_PC_Ask,0) as Premium_Spread_PC_Ask,isnull( Premium_Spread_To_Use,0) as Premium_Spread_To_Use, ");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,LastVolUpdated_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult',");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,Published_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult1' ");
                            SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                            SBGenQuery.Append(" where pair in (");
                            SBGenQuery.Append("@CcyPair");
                            SBGenQuery.Append(")");
                            if (b_Skip_SharpEdges)
                            {
                                // This applies the same maturity cap, against the
                                // ratesvolatilitysmile table.
                                SBGenQuery.Append(" AND CONVERT(INT, Maturity) <=");
                                SBGenQuery.Append(" (case when (select count(Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) > 0 then ");
                                SBGenQuery.Append("(select MIN( Maturity )  ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) else (select MAX( Maturity )  ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) end)");
                            }

                            if (isEntityIDConfigValue_Y_or_N == 1)
                            {
                                SBGenQuery.Append(" and Entity = ");
                                SBGenQuery.Append("@Entity_ID");
                            }
                            SBGenQuery.Append(" order by maturity asc ");
                        }
                        else
                        {
                            //Added bid and ask deltas
                            SBGenQuery.Append("SELECT s10DC_Bid,s25DC_Bid,s10DP_Bid,s25DP_Bid,s10DC_Ask,s25DC_Ask,s10DP_Ask,s25DP_Ask,Id, Pair, Maturity, SoftMaturity, s10DC, s25DC, ATM, s25DP, ");
                            SBGenQuery.Append("s10DP,LastVolUpdated_At, Misc1, ");
                            SBGenQuery.Append("Convert(NVARCHAR(20),LastVolUpdated_At) as dbDate, Convert(NVARCHAR(20) ,GetDate()) as cmpDate,  ISNULL(Premium_Spread_PC_Bid,0) as Premium_Spread_PC_Bid,");
                            SBGenQuery.Append(" ISNULL(Premium_Spread_PC_Ask,0) as Premium_Spread_PC_Ask,  ISNULL(Premium_Spread_To_Use,0) as Premium_Spread_To_Use, ISNULL(ATM_Bid,'0') as ATM_Bid, ISNULL(ATM_Ask,'0') as ATM_Ask, ");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,LastVolUpdated_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult',");
                            SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,Published_At),106) ");
                            SBGenQuery.Append("when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 ");
                            SBGenQuery.Append("else 1 end as 'cmpResult1'");
                            SBGenQuery.Append("from ");
                            SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                            SBGenQuery.Append(" where pair in (");
                            SBGenQuery.Append("@CcyPair");
                            SBGenQuery.Append(")");
                            if (b_Skip_SharpEdges)
                            {
                                // This applies the same maturity cap, against the
                                // ratesvolatilitysmile table, for the non-DEFAULT spread mode.
                                SBGenQuery.Append(" AND CONVERT(INT, Maturity) <=");
                                SBGenQuery.Append(" (case when (select count(Maturity )  ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) > 0 then ");
                                SBGenQuery.Append("(select MIN( Maturity )  ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where CONVERT(INT, Maturity) >= ");
                                SBGenQuery.Append("@strTenor");
                                SBGenQuery.Append(" AND Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM<> 0 ) else (select MAX( Maturity ) ");
                                SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..ratesvolatilitysmile " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Pair = ");
                                SBGenQuery.Append("@CcyPair");
                                SBGenQuery.Append(" AND ATM <> 0 ) end)");
                            }

                            if (isEntityIDConfigValue_Y_or_N == 1)
                            {
                                SBGenQuery.Append(" and Entity = ");
                                SBGenQuery.Append("@Entity_ID");
                            }
                            SBGenQuery.Append(" order by maturity asc ");
                        }

                        parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                        parameters[1] = new SqlParameter("@strTenor", strTenor);
                        // Slot 2 is filled only when the entity filter was appended, which keeps
                        // it consistent with the array size chosen above.
                        if (isEntityIDConfigValue_Y_or_N == 1)
                        {
                            parameters[2] = new SqlParameter("@Entity_ID", Entity_ID);
                        }

                        // DCD passes two or three parameters depending on the entity filter.
                        // @strTenor is included even when no sharp-edge placeholder references it.
                        dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("No data in database");
                        return ProcessStatus.NO_DATA_IN_DATABASE;
                    }
                    parameters = null;
                    #endregion
                }
                else if (string.Compare(TSDFlag, "XMLAPX", true) == 0)
                {
                    // The XMLAPX count query can reference @CcyPair, @ExpiryDays and @Entity_ID,
                    // so all three are bound regardless of which filters were appended.
                    parameters = new IDbDataParameter[3];

                    // When this setting is off, Premium_Spread_PC_Ask is absent from the XMLAPX
                    // result, and the conversion loops fall back to 0.0 for VS_PSAsk.
                    string EnableSpreadQuoteAskBid = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PremiumSpreadBidAsk", EntityId, "");
                    bool b_EnableSpreadQuoteAskBid = false;
                    // Ask-side premium spreads for XMLAPX are selected only when the
                    // PremiumSpreadBidAsk config is Y or YES.
                    if (string.Compare(EnableSpreadQuoteAskBid.ToUpper(), "Y", true) == 0 || string.Compare(EnableSpreadQuoteAskBid.ToUpper(), "YES", true) == 0)
                    {
                        b_EnableSpreadQuoteAskBid = true;
                    }
                    else
                    {
                        b_EnableSpreadQuoteAskBid = false;
                    }
                    #region "XMLAPX"
                    SBGenQuery = null;
                    SBGenQuery = new StringBuilder();
                    // The count runs over detail rows, so one expiry with five coordinate rows
                    // counts five times. Only whether the total is above zero affects the flow.
                    SBGenQuery.Append("Select count(VSD_VSH_ID) as RCount ");
                    SBGenQuery.Append(" FROM  " + PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Header as VSH " + DB_Com_Methods.WNLC());
                    SBGenQuery.Append(", ");
                    SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details AS VSD " + DB_Com_Methods.WNLC());
                    SBGenQuery.Append(", ");
                    SBGenQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef AS CD " + DB_Com_Methods.WNLC());
                    // The count joins header, details and CrossDef through the pair's CrossDef
                    // code, so a pair unknown to CrossDef counts zero rows.
                    SBGenQuery.Append(" where VSH.VSH_ID=VSD.VSD_VSH_ID and VSH.Pair_Id=CD.[ID]  and CD.Code=");
                    SBGenQuery.Append("@CcyPair");

                    if (isEntityIDConfigValue_Y_or_N == 1)
                    {
                        SBGenQuery.Append(" and VSH_Entity_ID = ");
                        SBGenQuery.Append("@Entity_ID");
                    }
                    // Exact expiry day if for SBgen. So other exception.
                    if (b_Skip_TimeAxisInterpolation && VolMethodType.Trim().Equals("2"))
                    {
                        // The count adds this filter only for VolMethodType 2. The call-delta
                        // surface query below adds it for any VolMethodType other than 1 whenever
                        // the flag is on.
                        SBGenQuery.Append(" and Expiry_Days = ");
                        SBGenQuery.Append("@ExpiryDays");
                    }

                    parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                    // The second assignment replaces the first. The Int64 value makes the
                    // parameter a BigInt.
                    parameters[1] = new SqlParameter("@ExpiryDays", SqlDbType.BigInt);
                    parameters[1] = new SqlParameter("@ExpiryDays", Convert.ToInt64(ExpiryDays));
                    parameters[2] = new SqlParameter("@Entity_ID", Entity_ID);

                    dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        oLogger.LogInformationMessage("failed at fetching volatility from database");
                        // XMLAPX reports an empty count result as PS_UNSUCCESSFUL, not
                        // NO_DATA_IN_DATABASE.
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }
                    else if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // A positive count lets the surface query run. A count of 0 returns
                        // NO_DATA_IN_DATABASE in either VolMethodType path below.
                        iwRowCount = Convert.ToInt32(dataTable.Rows[0]["RCount"]);
                    }

                    parameters = null;

                    // A VolMethodType of "1" reads the surface by coordinate code, while any other
                    // value reads it by call delta percentage.
                    if (VolMethodType.Trim().Equals("1"))   // Non SBGenScenario 
                    {
                        // Together with the earlier empty-table test, XMLAPX tells apart a count
                        // query that returned nothing (PS_UNSUCCESSFUL) from a pair with no detail
                        // rows (NO_DATA_IN_DATABASE).
                        if (iwRowCount > 0)
                        {
                            SBGenQuery = null;
                            SBGenQuery = new StringBuilder();
                            // Two slots are enough because the coordinate-code query references
                            // only @CcyPair and, with the entity filter, @Entity_ID. @ExpiryDays
                            // is never used on this path.
                            parameters = new IDbDataParameter[2];
                            if (string.Compare(BidAsk_ATMVol_Spread, "DEFAULT", true) == 0)
                            {
                                // DISTINCT collapses the detail rows to one row per expiry. Each
                                // vol point comes from a sub-select on the same header and expiry,
                                // so two detail rows with the same code would make the sub-select
                                // fail.
                                SBGenQuery.Append("Select Distinct Expiry_days As 'SoftMaturity', Code, VSH_Vol_Saved_At, convert(float,Expiry_Days) As Maturity, ");
                                // Premium_Spread_PC_Bid comes from the detail row's VSD_Spread and
                                // Premium_Spread_To_Use comes from CrossDef.QuoteType. The aliases
                                // match the column names that the conversion loops read from the
                                // other sources.
                                SBGenQuery.Append("VSD_Spread As Premium_Spread_PC_Bid ,"); // VSD.Spread
                                if (b_EnableSpreadQuoteAskBid)
                                {
                                    SBGenQuery.Append("VSD_Spread_Ask As Premium_Spread_PC_Ask ,");
                                }
                                SBGenQuery.Append("CD.QuoteType As Premium_Spread_To_Use,");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='10DeltaPut' and VSH.VSH_ID=VSD_VSH_ID)  as 's10dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='25DeltaPut' and VSH.VSH_ID=VSD_VSH_ID) as 's25dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='ATM' and VSH.VSH_ID=VSD_VSH_ID) As 'ATM' , ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='25DeltaCall' and VSH.VSH_ID=VSD_VSH_ID) As 's25dc', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='10DeltaCall' and VSH.VSH_ID=VSD_VSH_ID) As 's10dc', ");
                                // For XMLAPX, same-day is measured against VSH_Vol_Saved_At, but
                                // the publishing check below only runs for SALES and DCD.
                                SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,VSH_Vol_Saved_At),106) when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 else 1 end as 'cmpResult' from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Header AS VSH" + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details As VSD " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef As CD " + DB_Com_Methods.WNLC());
                                // The comma-separated FROM list with its join conditions in WHERE
                                // behaves as an inner join. Expiries load only for headers linked
                                // to a CrossDef row whose Code equals the pair.
                                SBGenQuery.Append("where VSH.VSH_ID=VSD.VSD_VSH_ID and VSH.Pair_Id=CD.[ID]  and CD.Code= ");
                                SBGenQuery.Append("@CcyPair");
                                if (isEntityIDConfigValue_Y_or_N == 1)
                                {
                                    SBGenQuery.Append(" and VSH_Entity_ID = ");
                                    SBGenQuery.Append("@Entity_ID");
                                }
                            }
                            else  //Add Ask column to check and extract vol surface spread
                            {
                                SBGenQuery.Append("Select Distinct Expiry_days As 'SoftMaturity', Code, VSH_Vol_Saved_At, convert(float,Expiry_Days) As Maturity, ");
                                SBGenQuery.Append("VSD_Spread As Premium_Spread_PC_Bid ,"); // VSD.Spread
                                if (b_EnableSpreadQuoteAskBid)
                                {
                                    SBGenQuery.Append("VSD_Spread_Ask As Premium_Spread_PC_Ask ,");
                                }
                                SBGenQuery.Append("CD.QuoteType As Premium_Spread_To_Use,");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='10DeltaPut' and VSH.VSH_ID=VSD_VSH_ID)  as 's10dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='25DeltaPut' and VSH.VSH_ID=VSD_VSH_ID) as 's25dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='ATM' and VSH.VSH_ID=VSD_VSH_ID) As 'ATM' , ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='25DeltaCall' and VSH.VSH_ID=VSD_VSH_ID) As 's25dc', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and X_Coordinate_Code='10DeltaCall' and VSH.VSH_ID=VSD_VSH_ID) As 's10dc', ");
                                SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,VSH_Vol_Saved_At),106) when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 else 1 end as 'cmpResult' from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Header AS VSH" + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details As VSD " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef As CD " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where VSH.VSH_ID=VSD.VSD_VSH_ID and VSH.Pair_Id=CD.[ID]  and CD.Code=");
                                SBGenQuery.Append("@CcyPair");
                                if (isEntityIDConfigValue_Y_or_N == 1)
                                {
                                    SBGenQuery.Append(" and VSH_Entity_ID = ");
                                    SBGenQuery.Append("@Entity_ID");
                                }

                                // Only this spread mode orders the rows by Soft_Tenure. The
                                // DEFAULT XMLAPX query has no ORDER BY, which SHDays relies on.
                                SBGenQuery.Append(" order by VSD.Soft_Tenure");
                            }

                            parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                            parameters[1] = new SqlParameter("@Entity_ID", Entity_ID);

                            dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);
                        }
                        else
                        {
                            oLogger.LogInformationMessage("No data in database");
                            return ProcessStatus.NO_DATA_IN_DATABASE;
                        }
                        parameters = null;
                    }
                    else  // SBGenScenario
                    {
                        if (iwRowCount > 0)
                        {
                            SBGenQuery = null;
                            SBGenQuery = new StringBuilder();
                            // Three slots are reserved because the call-delta query can reference
                            // @ExpiryDays in addition to the pair and entity.
                            parameters = new IDbDataParameter[3];
                            if (string.Compare(BidAsk_ATMVol_Spread, "DEFAULT", true) == 0)
                            {
                                // The call-delta path converts Maturity to INT, while the
                                // coordinate path uses float.
                                SBGenQuery.Append("Select Distinct Expiry_days As 'SoftMaturity', Code, VSH_Vol_Saved_At, convert(INT,Expiry_Days) As Maturity, ");
                                SBGenQuery.Append("VSD_Spread As Premium_Spread_PC_Bid ,"); // VSD.Spread
                                if (b_EnableSpreadQuoteAskBid)
                                {
                                    SBGenQuery.Append("VSD_Spread_Ask As Premium_Spread_PC_Ask ,");
                                }
                                SBGenQuery.Append("CD.QuoteType As Premium_Spread_To_Use,");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                // In the call-delta layout, 90, 75, 50, 25 and 10 map to 10D put,
                                // 25D put, ATM, 25D call and 10D call, as the aliases show.
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='90' and VSH.VSH_ID=VSD_VSH_ID)  as 's10dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='75' and VSH.VSH_ID=VSD_VSH_ID) as 's25dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='50' and VSH.VSH_ID=VSD_VSH_ID) As 'ATM' , ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='25' and VSH.VSH_ID=VSD_VSH_ID) As 's25dc', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='10' and VSH.VSH_ID=VSD_VSH_ID) As 's10dc', ");
                                SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,VSH_Vol_Saved_At),106) when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 else 1 end as 'cmpResult' from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Header AS VSH" + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details As VSD " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef As CD " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where VSH.VSH_ID=VSD.VSD_VSH_ID and VSH.Pair_Id=CD.[ID]  and CD.Code=");
                                SBGenQuery.Append("@CcyPair");
                                if (isEntityIDConfigValue_Y_or_N == 1)
                                {
                                    SBGenQuery.Append(" and VSH_Entity_ID = ");
                                    SBGenQuery.Append("@Entity_ID");
                                }
                                // When a single expiry is requested, no ORDER BY is added because
                                // at most one expiry is expected.
                                if (b_Skip_TimeAxisInterpolation)
                                {
                                    SBGenQuery.Append(" and Expiry_Days = ");
                                    SBGenQuery.Append("@ExpiryDays");
                                }
                                else
                                {
                                    SBGenQuery.Append(" order by VSD.Soft_Tenure");
                                }
                            }
                            else  //Add Ask column to check and extract vol surface spread
                            {
                                SBGenQuery.Append("Select Distinct Expiry_days As 'SoftMaturity', Code, VSH_Vol_Saved_At, convert(INT,Expiry_Days) As Maturity, ");
                                SBGenQuery.Append("VSD_Spread As Premium_Spread_PC_Bid ,");  // VSD.Spread
                                if (b_EnableSpreadQuoteAskBid)
                                {
                                    SBGenQuery.Append("VSD_Spread_Ask As Premium_Spread_PC_Ask ,");
                                }
                                SBGenQuery.Append("CD.QuoteType As Premium_Spread_To_Use,");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='90' and VSH.VSH_ID=VSD_VSH_ID)  as 's10dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='75' and VSH.VSH_ID=VSD_VSH_ID) as 's25dP', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='50' and VSH.VSH_ID=VSD_VSH_ID) As 'ATM' , ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(" where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='25' and VSH.VSH_ID=VSD_VSH_ID) As 's25dc', ");
                                SBGenQuery.Append("(Select Volatility_Mid from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where Expiry_Days=VSD.Expiry_Days and Call_Delta_PC='10' and VSH.VSH_ID=VSD_VSH_ID) As 's10dc', ");
                                SBGenQuery.Append("case convert(nvarchar(11),convert(smalldatetime,VSH_Vol_Saved_At),106) when convert(nvarchar(11),convert(smalldatetime,getdate()),106) then 0 else 1 end as 'cmpResult' from ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Header AS VSH" + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().RatesDBName + "..Volatility_Surface_Details As VSD " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append(", ");
                                SBGenQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef As CD " + DB_Com_Methods.WNLC());
                                SBGenQuery.Append("where VSH.VSH_ID=VSD.VSD_VSH_ID and VSH.Pair_Id=CD.[ID]  and CD.Code=");
                                SBGenQuery.Append("@CcyPair");
                                if (isEntityIDConfigValue_Y_or_N == 1)
                                {
                                    SBGenQuery.Append(" and VSH_Entity_ID = ");
                                    SBGenQuery.Append("@Entity_ID");
                                }
                                if (b_Skip_TimeAxisInterpolation)
                                {
                                    SBGenQuery.Append(" and Expiry_Days = ");
                                    SBGenQuery.Append("@ExpiryDays");
                                }
                                else
                                {
                                    SBGenQuery.Append(" order by VSD.Soft_Tenure");
                                }
                            }

                            // @ExpiryDays is bound even when the exact-expiry filter is absent, so
                            // the parameter count stays at three.
                            parameters[0] = new SqlParameter("@CcyPair", CcyPair);
                            parameters[1] = new SqlParameter("@ExpiryDays", SqlDbType.BigInt);
                            parameters[1] = new SqlParameter("@ExpiryDays", Convert.ToInt64(ExpiryDays));
                            parameters[2] = new SqlParameter("@Entity_ID", Entity_ID);

                            // With the exact-expiry filter, only rows whose Expiry_Days equals the
                            // rounded ExpiryDays come back. For example, ExpiryDays 45.9 is bound
                            // as 46 and matches expiry 46 but not 45.
                            dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), parameters);

                        }
                        else
                        {
                            oLogger.LogInformationMessage("No data in database");
                            return ProcessStatus.NO_DATA_IN_DATABASE;
                        }
                    }

                    // An empty XMLAPX surface query stops here with PS_UNSUCCESSFUL before any
                    // conversion.
                    if (dataTable == null || dataTable.Rows.Count == 0)
                    {
                        oLogger.LogInformationMessage("Failed to execute ExtrapolateLinearlyOnDelta config query");
                        return ProcessStatus.PS_UNSUCCESSFUL;
                    }

                    parameters = null;
                    #endregion
                }

                // If TSDFlag matches none of the four names, no query has run and dataTable is
                // still the empty table created at the start. Every loop below then runs zero
                // times, and recVSCount becomes 0.
                int psUseRowCount = 0;
                // checkOneMaturity makes sure SHDays is written at most once per call, by the
                // first qualifying row.
                bool checkOneMaturity = false;
                bool checkpublishing = false;
                // cmpResult holds the 0 or 1 produced by the SQL CASE. 0 means the date falls on
                // today's calendar date, and 1 means any other day or a NULL date, because a NULL
                // never matches the WHEN value.
                int cmpResult = 0;

                // Checking for Publish date as Sales and DcD only
                if (string.Compare(TSDFlag, "SALES", true) == 0 || string.Compare(TSDFlag, "DCD", true) == 0)
                {
                    // checkpublishing is still false here, so only the caller's
                    // checkDailyPublishing flag decides whether the test runs.
                    if (checkDailyPublishing && !checkpublishing)
                    {
                        // Only row 0 is tested, and both cmpResult and cmpResult1 must be 0. If no
                        // rows came back, Rows[0] throws, and the catch below handles it.
                        cmpResult = Convert.ToInt32(dataTable.Rows[0]["cmpResult"]);
                        // A surface last updated on an earlier day gives 1 and stops the load with
                        // VOLS_NOT_PUBLISHED, before any row is copied into SVs.
                        if (cmpResult == 1)
                        {
                            oLogger.LogInformationMessage("VOLS ARE NOT PUBLISHED.");
                            return ProcessStatus.VOLS_NOT_PUBLISHED;
                        }

                        // cmpResult1 is selected only by the SALES and DCD queries, which matches
                        // this check being limited to those two flags.
                        cmpResult = Convert.ToInt32(dataTable.Rows[0]["cmpResult1"]);
                        if (cmpResult == 1)
                        {
                            oLogger.LogInformationMessage("VOLS ARE NOT PUBLISHED.");
                            return ProcessStatus.VOLS_NOT_PUBLISHED;
                        }
                        checkpublishing = true;
                    }

                }

                // Contains is used, so any value holding BID takes this branch before the ASK test
                // is reached. The bid and ask delta columns exist only in the DCD queries, which
                // is why both special branches also require DCD.
                if ((CalBidAskMid.Trim().ToUpper().Contains("BID")) && (string.Compare(TSDFlag, "DCD", true) == 0))
                {
                    // The loop counter is psUseRowCount itself. After a full pass it equals the
                    // number of rows copied, and it is assigned to recVSCount only when no early
                    // return interrupts the loop.
                    for (; psUseRowCount < dataTable.Rows.Count; psUseRowCount++)
                    {
                        // SVs entries are created the first time they are needed and are reused on
                        // later calls. Fields that a branch does not assign keep whatever was
                        // there before.
                        if (SVs[psUseRowCount] == null)
                        {
                            SVs[psUseRowCount] = new DBStructItemForVolSurf();
                        }

                        // VS_Mat is compared with the integer tenor just below, so a fractional
                        // maturity such as 44.5 still counts as below a tenor of 45.
                        SVs[psUseRowCount].VS_Mat = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Maturity"]);
                        // Only the first row whose maturity is at or beyond the truncated tenor
                        // sets SHDays. With tenor 45 and maturities 30, 60, 90, SHDays becomes 60.
                        // If no maturity reaches the tenor, SHDays keeps the caller's value. The
                        // result depends on the rows arriving in ascending maturity order.
                        if (!checkOneMaturity && SVs[psUseRowCount].VS_Mat >= tenor)
                        {
                            // Convert.ToInt32 on a double rounds to the nearest integer, with ties
                            // going to the even number. A maturity of 60.0 gives 60, and 44.5
                            // gives 44.
                            SHDays = Convert.ToInt32(SVs[psUseRowCount].VS_Mat);
                            checkOneMaturity = true;
                        }

                        SVs[psUseRowCount].VS_SMat = Convert.ToString(dataTable.Rows[psUseRowCount]["SoftMaturity"]);

                        // Bug #71358 - VolQP - Bid Ask break for missing columns -> Some user are blocking the non-bid ask delta columns thru DbEntity
                        if (dataTable.Columns.Contains("s10DP_Bid"))
                        {
                            SVs[psUseRowCount].VS_10DP = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s10DP_Bid"]);
                        }

                        if (dataTable.Columns.Contains("s25DP_Bid"))
                        {
                            SVs[psUseRowCount].VS_25DP = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s25DP_Bid"]);
                        }

                        // ATM falls back to the mid column when no ATM_Bid is returned. The
                        // DEFAULT query does not select ATM_Bid.
                        if (dataTable.Columns.Contains("ATM_Bid"))
                        {
                            // The non-DEFAULT DCD query reads ATM_Bid through ISNULL(ATM_Bid,'0'),
                            // so a missing bid ATM becomes 0 here. The offset conversion below
                            // then adds 0, and a 25DC quote of 0.8 stays 0.8.
                            SVs[psUseRowCount].VS_ATM = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Bid"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_ATM = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM"]);
                        }

                        if (dataTable.Columns.Contains("s25DC_Bid"))
                        {
                            SVs[psUseRowCount].VS_25DC = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s25DC_Bid"]);
                        }

                        if (dataTable.Columns.Contains("s10DC_Bid"))
                        {
                            SVs[psUseRowCount].VS_10DC = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s10DC_Bid"]);
                        }

                        if (dataTable.Columns.Contains("Misc1"))
                        {
                            // A NULL Misc1 becomes an empty string because Convert.ToString of
                            // DBNull returns String.Empty. That is the same value stored when the
                            // column is absent.
                            SVs[psUseRowCount].VS_Misc1 = Convert.ToString(dataTable.Rows[psUseRowCount]["Misc1"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_Misc1 = "";
                        }

                        //To handle if the column name is not there in DB
                        if (dataTable.Columns.Contains("Premium_Spread_PC_Bid"))
                        {
                            // The DCD queries wrap this column in ISNULL, so a NULL spread arrives
                            // here as 0.
                            SVs[psUseRowCount].VS_PSBid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Premium_Spread_PC_Bid"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSBid = 0.0;
                        }

                        if (dataTable.Columns.Contains("Premium_Spread_PC_Ask"))
                        {
                            SVs[psUseRowCount].VS_PSAsk = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Premium_Spread_PC_Ask"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSAsk = 0.0;
                        }

                        if (dataTable.Columns.Contains("Premium_Spread_To_Use"))
                        {
                            // Premium_Spread_To_Use is copied as text, so a numeric quote type
                            // from CrossDef becomes its string form.
                            SVs[psUseRowCount].VS_PSUse = Convert.ToString(dataTable.Rows[psUseRowCount]["Premium_Spread_To_Use"]);  //MUST
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSUse = "";
                        }

                        // The Ask only case is expected when it is SBGen, for the tenor call.
                        if (string.Compare(BidAsk_ATMVol_Spread, "TWOWAY", true) == 0)
                        {
                            // The same BidAsk_ATMVol_Spread value that is TWOWAY, ASK or BID also
                            // chose the non-DEFAULT query. For TRADER, SALES and DCD, ATM_Bid and
                            // ATM_Ask are therefore present whenever these lines run.
                            SVs[psUseRowCount].VS_ATM_Bid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Bid"]);
                            SVs[psUseRowCount].VS_ATM_Ask = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Ask"]);
                        }
                        else if (string.Compare(BidAsk_ATMVol_Spread, "ASK", true) == 0 && VolMethodType.Trim().Equals("2"))// For SBGen
                        {
                            SVs[psUseRowCount].VS_ATM_Ask = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Ask"]);
                        }
                        else if (string.Compare(BidAsk_ATMVol_Spread, "BID", true) == 0)
                        {
                            SVs[psUseRowCount].VS_ATM_Bid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Bid"]);
                        }

                        // Inside the BID branch TSDFlag is already known to be DCD, so this test
                        // always passes here.
                        if (string.Compare(TSDFlag, "SALES", true) == 0 || string.Compare(TSDFlag, "DCD", true) == 0 || string.Compare(TSDFlag, "TRADER", true) == 0)
                        {
                            // The four delta points are stored as offsets from ATM, so ATM is
                            // added to turn each into an absolute vol. For example, ATM 10.5 with
                            // a 25DC quote of 0.8 gives 11.3, and a 10DP quote of -11.0 gives
                            // -0.5, which the check below rejects. The fields are overwritten
                            // before each check, so a row that fails leaves the earlier points of
                            // that row already converted.
                            SVs[psUseRowCount].VS_10DC = SVs[psUseRowCount].VS_10DC + SVs[psUseRowCount].VS_ATM;
                            // Both operands are bools, so the non-short-circuit & gives the same
                            // result as &&. The check only rejects the value when the
                            // Volquery_NegativeVolSufaceCheck entity config is Y or YES.
                            if (SVs[psUseRowCount].VS_10DC < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_10DC");
                                // The early return happens before recVSCount is assigned, so the
                                // caller's recVSCount is left unchanged. SHDays may already have
                                // been updated by an earlier row.
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_25DC = SVs[psUseRowCount].VS_25DC + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_25DC < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_25DC");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_25DP = SVs[psUseRowCount].VS_25DP + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_25DP < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_25DP");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_10DP = SVs[psUseRowCount].VS_10DP + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_10DP < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_10DP");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                        }
                    }
                }
               
                else if ((CalBidAskMid.Trim().ToUpper().Contains("ASK")) && (string.Compare(TSDFlag, "DCD", true) == 0))
                {
                    // The ASK branch is reached only when CalBidAskMid does not contain BID. It
                    // mirrors the BID branch, reading the per-delta ask columns in place of the
                    // bid columns.
                    for (; psUseRowCount < dataTable.Rows.Count; psUseRowCount++)
                    {
                        
                        if (SVs[psUseRowCount] == null)
                        {
                            SVs[psUseRowCount] = new DBStructItemForVolSurf();
                        }

                        SVs[psUseRowCount].VS_Mat = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Maturity"]);
                        // This sets SHDays with the same first-maturity-at-or-beyond-tenor rule as
                        // in the BID branch.
                        if (!checkOneMaturity && SVs[psUseRowCount].VS_Mat >= tenor)
                        {
                            SHDays = Convert.ToInt32(SVs[psUseRowCount].VS_Mat);
                            checkOneMaturity = true;
                        }

                        SVs[psUseRowCount].VS_SMat = Convert.ToString(dataTable.Rows[psUseRowCount]["SoftMaturity"]);

                        // Bug #71358 - VolQP - Bid Ask break for missing columns -> Some user are blocking the non-bid ask delta columns thru DbEntity
                        if (dataTable.Columns.Contains("s10DP_Ask"))
                        {
                            SVs[psUseRowCount].VS_10DP = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s10DP_Ask"]);
                        }

                        if (dataTable.Columns.Contains("s25DP_Ask"))
                        {
                            // VS_ATM is read here only when s25DP_Ask is present. It uses ATM_Ask
                            // when that column exists and the mid ATM otherwise.
                            if (dataTable.Columns.Contains("ATM_Ask"))
                            {
                                // The non-DEFAULT DCD query reads ATM_Ask through ISNULL, so a
                                // missing ask ATM converts to 0.
                                SVs[psUseRowCount].VS_ATM = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Ask"]);
                            }
                            else
                            {
                                SVs[psUseRowCount].VS_ATM = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM"]);
                            }
                        }

                        if (dataTable.Columns.Contains("s25DC_Ask"))
                        {
                            SVs[psUseRowCount].VS_25DC = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s25DC_Ask"]);
                        }

                        if (dataTable.Columns.Contains("s10DC_Ask"))
                        {
                            // Misc1 is read here only when s10DC_Ask is present.
                            if (dataTable.Columns.Contains("Misc1"))
                            {
                                SVs[psUseRowCount].VS_Misc1 = Convert.ToString(dataTable.Rows[psUseRowCount]["Misc1"]);
                            }
                            else
                            {
                                SVs[psUseRowCount].VS_Misc1 = "";
                            }
                        }

                        //To handle if the column name is not there in DB
                        if (dataTable.Columns.Contains("Premium_Spread_PC_Bid"))
                        {
                            SVs[psUseRowCount].VS_PSBid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Premium_Spread_PC_Bid"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSBid = 0.0;
                        }

                        if (dataTable.Columns.Contains("Premium_Spread_PC_Ask"))
                        {
                            SVs[psUseRowCount].VS_PSAsk = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Premium_Spread_PC_Ask"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSAsk = 0.0;
                        }

                        if (dataTable.Columns.Contains("Premium_Spread_To_Use"))
                        {
                            SVs[psUseRowCount].VS_PSUse = Convert.ToString(dataTable.Rows[psUseRowCount]["Premium_Spread_To_Use"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSUse = "";
                        }

                        // The Ask only case is expected when it is SBGen, for the tenor call.
                        if (string.Compare(BidAsk_ATMVol_Spread, "TWOWAY", true) == 0)
                        {
                            SVs[psUseRowCount].VS_ATM_Bid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Bid"]);
                            SVs[psUseRowCount].VS_ATM_Ask = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Ask"]);
                        }
                        else if (string.Compare(BidAsk_ATMVol_Spread, "ASK", true) == 0 && VolMethodType.Trim().Equals("2"))// For SBGen
                        {
                            SVs[psUseRowCount].VS_ATM_Ask = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Ask"]);
                        }
                        else if (string.Compare(BidAsk_ATMVol_Spread, "BID", true) == 0)
                        {
                            SVs[psUseRowCount].VS_ATM_Bid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Bid"]);
                        }

                        // As in the BID branch, TSDFlag is DCD here, so the conversion always
                        // runs.
                        if (string.Compare(TSDFlag, "SALES", true) == 0 || string.Compare(TSDFlag, "DCD", true) == 0 || string.Compare(TSDFlag, "TRADER", true) == 0)
                        {
                            // This is the same offset-to-absolute conversion and negative check as
                            // in the BID branch, applied to the ASK values.
                            SVs[psUseRowCount].VS_10DC = SVs[psUseRowCount].VS_10DC + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_10DC < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_10DC");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_25DC = SVs[psUseRowCount].VS_25DC + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_25DC < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_25DC");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_25DP = SVs[psUseRowCount].VS_25DP + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_25DP < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_25DP");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_10DP = SVs[psUseRowCount].VS_10DP + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_10DP < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_10DP");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                        }
                    }
                }
                else
                {
                    // The mid loop serves every source. For DCD it runs when CalBidAskMid contains
                    // neither BID nor ASK, and for TRADER, SALES and XMLAPX it runs whatever that
                    // setting holds.
                    for (; psUseRowCount < dataTable.Rows.Count; psUseRowCount++)
                    {
                        if (SVs[psUseRowCount] == null)
                        {
                            SVs[psUseRowCount] = new DBStructItemForVolSurf();
                        }

                        SVs[psUseRowCount].VS_Mat = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Maturity"]);
                        // This sets SHDays with the same rule, for the mid columns.
                        if (!checkOneMaturity && SVs[psUseRowCount].VS_Mat >= tenor)
                        {
                            SHDays = Convert.ToInt32(SVs[psUseRowCount].VS_Mat);
                            checkOneMaturity = true;
                        }

                        // VS_SMat keeps SoftMaturity as text. For XMLAPX that column is the
                        // Expiry_days alias, so it holds the expiry day count.
                        SVs[psUseRowCount].VS_SMat = Convert.ToString(dataTable.Rows[psUseRowCount]["SoftMaturity"]);
                        // DataTable column lookup by name ignores case when no two columns differ
                        // only by case. s10dP therefore finds the s10DP column of the DCD query
                        // and the s10dP alias of XMLAPX, and s10dC finds the s10dc alias.
                        SVs[psUseRowCount].VS_10DP = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s10dP"]);
                        SVs[psUseRowCount].VS_25DP = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s25dP"]);
                        // For XMLAPX this ATM is Volatility_Mid for coordinate code ATM or call
                        // delta 50. For the other sources it is the table's ATM column.
                        SVs[psUseRowCount].VS_ATM = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM"]);
                        SVs[psUseRowCount].VS_25DC = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s25dC"]);
                        SVs[psUseRowCount].VS_10DC = Convert.ToDouble(dataTable.Rows[psUseRowCount]["s10dC"]);

                        //To handle if the column name is not there in DB
                        if (dataTable.Columns.Contains("Misc1"))
                        {
                            SVs[psUseRowCount].VS_Misc1 = Convert.ToString(dataTable.Rows[psUseRowCount]["Misc1"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_Misc1 = "";
                        }

                        //To handle if the column name is not there in DB
                        if (dataTable.Columns.Contains("Premium_Spread_PC_Bid"))
                        {
                            SVs[psUseRowCount].VS_PSBid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Premium_Spread_PC_Bid"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSBid = 0.0;
                        }

                        if (dataTable.Columns.Contains("Premium_Spread_PC_Ask"))
                        {
                            SVs[psUseRowCount].VS_PSAsk = Convert.ToDouble(dataTable.Rows[psUseRowCount]["Premium_Spread_PC_Ask"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSAsk = 0.0;
                        }

                        if (dataTable.Columns.Contains("Premium_Spread_To_Use"))
                        {
                            // For XMLAPX, VS_PSUse receives CrossDef.QuoteType as text. For the
                            // other sources it receives Premium_Spread_To_Use, which the TRADER
                            // and DCD queries default to 0 through ISNULL.
                            SVs[psUseRowCount].VS_PSUse = Convert.ToString(dataTable.Rows[psUseRowCount]["Premium_Spread_To_Use"]);
                        }
                        else
                        {
                            SVs[psUseRowCount].VS_PSUse = "";
                        }

                        // The Ask only case is expected when it is SBGen, for the tenor call.
                        if (string.Compare(BidAsk_ATMVol_Spread, "TWOWAY", true) == 0)
                        {
                            SVs[psUseRowCount].VS_ATM_Bid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Bid"]);
                            SVs[psUseRowCount].VS_ATM_Ask = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Ask"]);
                        }
                        else if (string.Compare(BidAsk_ATMVol_Spread, "ASK", true) == 0 && VolMethodType.Trim().Equals("2"))// For SBGen
                        {
                            SVs[psUseRowCount].VS_ATM_Ask = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Ask"]);
                        }
                        else if (string.Compare(BidAsk_ATMVol_Spread, "BID", true) == 0)
                        {
                            SVs[psUseRowCount].VS_ATM_Bid = Convert.ToDouble(dataTable.Rows[psUseRowCount]["ATM_Bid"]);
                        }

                        if (string.Compare(TSDFlag, "SALES", true) == 0 || string.Compare(TSDFlag, "DCD", true) == 0 || string.Compare(TSDFlag, "TRADER", true) == 0)
                        {
                            // This is the same offset-to-absolute conversion for the mid columns.
                            // An XMLAPX surface skips it because it is not one of the three listed
                            // flags, so its Volatility_Mid values are used as read.
                            SVs[psUseRowCount].VS_10DC = SVs[psUseRowCount].VS_10DC + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_10DC < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_10DC");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_25DC = SVs[psUseRowCount].VS_25DC + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_25DC < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_25DC");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_25DP = SVs[psUseRowCount].VS_25DP + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_25DP < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_25DP");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                            SVs[psUseRowCount].VS_10DP = SVs[psUseRowCount].VS_10DP + SVs[psUseRowCount].VS_ATM;
                            if (SVs[psUseRowCount].VS_10DP < 0 & b_negativeVolCheck)
                            {
                                oLogger.LogErrorMessage("Negavtive Volatility Surface at VS_10DP");
                                return ProcessStatus.NO_STANDARD_VOL_SURFACE;
                            }
                        }
                    }
                }

                // This is the number of rows converted. Entries at or beyond this index are not
                // cleared by this method.
                recVSCount = psUseRowCount;

                SBGenQuery = null;
                SBGenQuery = new StringBuilder();
                // The delta reference currency lookup uses its own parameter array because the
                // branch arrays have already been released.
                IDbDataParameter[] pa1 = new IDbDataParameter[1];
                SBGenQuery.Append("SELECT ISNULL(Delta_Reference_Ccy,'') Delta_Reference_Ccy FROM ");
                SBGenQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName + "..CROSSDEF " + DB_Com_Methods.WNLC());
                SBGenQuery.Append("WHERE CODE = ");
                SBGenQuery.Append("@CcyPair");
                pa1[0] = new SqlParameter("@CcyPair", CcyPair);

                // This lookup runs after recVSCount has been set, so a failed lookup returns
                // PS_UNSUCCESSFUL with recVSCount and SHDays already updated.
                dataTable = objFibondDBAccess.GetDataTable(SBGenQuery.ToString(), pa1);
                // If the pair code has no CROSSDEF row, the whole call fails even though the smile
                // rows have already been loaded into SVs.
                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    oLogger.LogInformationMessage("FUNCTION NAME: PELRORIO_DATABASE_VOLS");
                    return ProcessStatus.PS_UNSUCCESSFUL;
                }
                // The delta reference currency is stored only on the first entry. ISNULL turns a
                // missing value into an empty string rather than null.
                SVs[0].VS_DeltaCcy = Convert.ToString(dataTable.Rows[0]["Delta_Reference_Ccy"]);

                // checkExpiryDayExists is always true at this point, so the references are always
                // dropped before returning.
                if (checkExpiryDayExists)
                {
                    // Only local references are dropped here. SVs and the ref outputs keep the
                    // values set above.
                    objFibondDBAccess = null;
                    dataTable = null;
                    SBGenQuery = null;
                    pa1 = null;
                }
                return iRetVal;
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type, message and stack trace. Ref outputs
                // keep whatever they held when the exception was thrown.
                oLogger.LogErrorMessage(ex.ToString());
                return iRetVal;
            }
        }
    }
}
