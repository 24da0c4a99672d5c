/*
 * Tests the REST part through plain HTTP GETs. Get joins the fixture's address for a service with
 * the operation path and its query string, and GetJson adds each object or array parameter as
 * escaped JSON under its own name. Most tests set up table or procedure rows, call one operation
 * and compare the JSON text it answers. They then read _b.SqlOutput for the statement text and for
 * the bound values, written as @name=value. The VolQuery tests share FlatEurUsdSurface and
 * VolQueryRequest, so the engine always sees the same flat surface and query.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>272_PelroRioServicesVolSurf, as the host hosts it (REST, every operation a WebGet).</summary>
    [Collection("BackEnd")]
    public class VolSurfServicesTests
    {
        /// <summary>
        /// The part name that the fixture's Address combines with each service name.
        /// </summary>
        private const string Part = "272_PelroRioServicesVolSurf";
        private readonly BackEndFixture _b;

        public VolSurfServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Get(string service, string operation)
        {
            // WebClient's DownloadString throws on an error status, so a failing operation ends
            // the test with that exception rather than with an assert. The client is disposed
            // after each call.
            using (var client = new WebClient())
            {
                // The operation is appended after a slash and may carry its own query string,
                // which is how most tests pass their parameters.
                return client.DownloadString(_b.Address(Part, service) + "/" + operation);
            }
        }

        [Fact]
        public void HostOpensEveryServiceOfThePart()
        {
            // The host output must name the address of each of these six services, so a service
            // the host does not open fails here.
            foreach (var service in new[] { "Common", "CurrencyPair", "SpecialDays", "VolQuery", "Volatility", "Rates" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }

        // The read family (a query's rows mapped onto the response), a job a case: the table the query reads (first after FROM),
        // a row its WHERE keeps with the values the query string passes, and the JSON they become.
        // Among them: GetVolTenorCode (QuotedDays), GetLogins (VolAuditTrail), GetCommonDataValues (VolEditorDetails).
        [Theory]
        [InlineData("Common", "QuotedDays", "RatesVolTenorCode", "TenorCode", "1W", "[{\"TenorCode\":\"1W\"}]")]
        [InlineData("Common", "VolAuditTrail", "Login", "L_Id", "alice", "[{\"L_Id\":\"alice\"}]")]
        [InlineData("CurrencyPair", "GetCurrencyPairOfVolatilitySurface", "CrossDef", "Pair", "EURUSD", "[{\"CurrencyPair\":\"EURUSD\"}]")]
        [InlineData("CurrencyPair", "GetActiveFXCurrencies", "AssetDef", "Ccy_ID:int,Ccy_Code,Ccy_LongName,Ccy_AmtDecimalPlaces:int,Ccy_IntRateDecimalPlaces:int,Ccy_Basis:int,Ccy_Alias",
            "3,JPY,Yen,0,2,365,JP", "[{\"Ccy_ID\":3,\"Ccy_Code\":\"JPY\",\"Ccy_LongName\":\"Yen\",\"Ccy_AmtDecimalPlaces\":0,\"Ccy_IntRateDecimalPlaces\":2,\"Ccy_Basis\":365,\"Ccy_Alias\":\"JP\"}]")]
        [InlineData("CurrencyPair", "GetActiveFXCurrencyPairs", "CrossDef", "Pair_Id:int,Pair_Code,Pair_Long_Name,PointShift:int,Rate_Decimal_Places:int,Asset_Order",
            "1,EURUSD,Euro Dollar,4,5,STANDARD", "[{\"Pair_Id\":1,\"Pair_Code\":\"EURUSD\",\"Pair_Long_Name\":\"Euro Dollar\",\"PointShift\":4,\"Rate_Decimal_Places\":5,\"Asset_Order\":\"STANDARD\"}]")]
        [InlineData("CurrencyPair", "GetCurrencyPairs", "CrossDef", "ID:int,Code,Delta_Reference_Ccy,Asset1,Asset2", "1,EURUSD,EUR,EUR,USD",
            "[{\"Id\":1,\"Code\":\"EURUSD\",\"Asset1\":\"EUR\",\"Asset2\":\"USD\",\"Delta_Reference_Ccy\":\"EUR\"}]")]
        [InlineData("CurrencyPair", "GetCurrencyDetails", "AssetDef", "ID:int,Code,DayBasis:int,LongName", "3,JPY,365,Yen", "\"Code\":\"JPY\",\"DayBasis\":365,")]
        [InlineData("CurrencyPair", "GetParentPairOfFamilySpread", "Pair_Family_Spread", "Child_Pair", "EURJPY", "[{\"Child_Pair\":\"EURJPY\"}]")]
        [InlineData("Volatility", "GetPairAtmDetails", "Pair_Family_Spread", "Child_Pair,Parent_Pair,PCS_Type,SoftMaturity,ATM:decimal", "EURJPY,EURUSD,C,1M,9.5",
            "[{\"ATM\":9.5,\"Child_Pair\":\"EURJPY\",\"PCS_Type\":\"C\",\"Parent_Pair\":\"EURUSD\",\"SoftMaturity\":\"1M\"}]")]
        [InlineData("CurrencyPair", "Fill_CurrencyPair", "CrossDef", "ID:int,pair", "2,USDJPY", "[{\"Id\":2,\"pair\":\"USDJPY\"}]")]
        [InlineData("SpecialDays", "VolsurfGetWeekendDates?CcyPair=EURUSD", "USP_Volsurf_Get_WeekendDates", "Expiary_Date,Holiday_Type", "2026-12-26,W",
            "[{\"Expiary_Date\":\"2026-12-26\",\"Holiday_Type\":\"W\"}]")]
        [InlineData("Common", "VolEditorDetails?strDataType=VolEditor", "Common_Data", "Data_Type,Data_Value", "VolEditor,Smile", "\"Data_Value\":\"Smile\"")]
        [InlineData("CurrencyPair", "GetActiveFXCurrencyDataByPair?CcyPair=EURUSD", "CrossDef", "Code,Pair_Id:int,Pair_Code", "EURUSD,1,EURUSD", "\"Pair_Code\":\"EURUSD\"")]
        [InlineData("CurrencyPair", "GetPointShiftOfCurrencyPair?strAsset1=USD&strAsset2=JPY", "CrossDef", "Asset1,Asset2,PointShift:decimal", "USD,JPY,2", "[{\"PointShift\":2}]")]
        [InlineData("SpecialDays", "VolsurfGetSpecialDayMiscValue?CcyPair=EURUSD&Holidaydate=2026-12-24", "Special_Dates_Trader", "Holiday_pair,dailyvolatilitypercentage,DailyVolatility,Misc2",
            "EURUSD,50,4.5,X", "\"DailyVolatility\":\"4.5\"")]
        [InlineData("Volatility", "GetVolatilityFavourites?Login=alice&strCcyPair=EURUSD&FavouriteName=Mine", "Volatility_Favourites", "Login,CcyPair,FavouriteName,CallPut",
            "alice,EURUSD,Mine,Call", "\"CallPut\":\"Call\"")]
        [InlineData("Volatility", "GetLoginFavoritesDetails?ccy=EURUSD&LoginID=alice", "Login_Favourites", "LF_LoginID,LF_MISC1,LF_Login_Fav_Details", "alice,EURUSD,fav1",
            "\"LF_Login_Fav_Details\":\"fav1\"")]
        [InlineData("Volatility", "GetBidAskMidPremiumSpreadVolatitySurface", "VolatilitySurface", "Pair,SoftMaturity,Premium_Spread_PC_Bid:decimal", "EURUSD,1M,0.25", "\"PremiumSpreadPCBid\":0.25")]
        [InlineData("Volatility", "GetRatesVolTenorDetails", "RatesVolTenorCode", "tenorcode,tenordays,id,SrNo", "1W,7,1,1", "\"tenordays\":\"7\"")]
        public void ReadJobs_AnswerTheRowsAsJson(string service, string operation, string table, string header, string row, string expected)
        {
            // Columns typed with :int or :decimal come back as JSON numbers, and untyped ones as
            // strings; that is why tenordays 7 is answered as "7". Some responses rename a column,
            // for example Pair to CurrencyPair and Premium_Spread_PC_Bid to PremiumSpreadPCBid.
            _b.Rows(table, header, row);
            // The expected text is a substring, so a case can check one member of a longer answer.
            Assert.Contains(expected, Get(service, operation));
        }

        [Fact]
        public void GetPairFamilySpreadDetails_CarriesTheSpreadsAndIds()
        {
            // One row carries a spread, a type and an integer id, so numbers and strings both
            // appear in the answer.
            _b.Rows("Pair_Family_Spread", "Child_Pair,Parent_Pair,PCS_Type,Spread_1M:decimal,PFS_Id:int", "EURJPY,EURUSD,C,0.5,9");
            string body = Get("CurrencyPair", "GetPairFamilySpreadDetails");
            // Checked member by member, so the order of the JSON members does not matter here.
            Assert.Contains("\"PCS_Type\":\"C\"", body);
            Assert.Contains("\"PFS_Id\":9", body);
            Assert.Contains("\"Parent_Pair\":\"EURUSD\"", body);
            Assert.Contains("\"Spread_1M\":0.5", body);
        }

        [Fact]
        public void GetMissingPairsCountOfPairFamily_AnswersTheCount()
        {
            _b.Rows("CrossDef", "Code", "EURUSD", "USDJPY");
            // The two CrossDef codes give 2, answered as a bare number rather than as a JSON
            // string or array.
            Assert.Equal("2", Get("CurrencyPair", "GetMissingPairsCountOfPairFamily"));
        }

        [Fact]
        public void GetAssetDefYearBasisShortTerm_TakesTheAssetFromTheQueryString()
        {
            _b.Rows("AssetDef", "Code,yearbasisshortterm:int", "JPY,365");
            // The answer is the bare 365, and the SQL shows that the Asset1 value from the query
            // string was bound as a parameter.
            Assert.Equal("365", Get("CurrencyPair", "GetAssetDefYearBasisShortTerm?Asset1=JPY"));
            Assert.Contains("@Asset1=JPY", _b.SqlOutput);
        }
    
        [Fact]
        public void PairFamily_PCSTypeOfAChildAndTheSmileChildrenOfAParent()
        {
            _b.Rows("Pair_Family_Spread", "Child_Pair,Parent_Pair,PCS_Type", "EURJPY,EURUSD,C", "EURCHF,EURUSD,P", "GBPUSD,EURUSD,C", "AUDJPY,AUDUSD,C");
            // EURCHF's row gives P, answered as a JSON string.
            Assert.Equal("\"P\"", Get("CurrencyPair", "GetPCSType?Currency=EURCHF"));
            // EURUSD's children with PCS_Type C, EURJPY and GBPUSD, come back in one string joined
            // by a comma. EURCHF, of type P, and AUDJPY, with parent AUDUSD, are left out.
            Assert.Equal("\"EURJPY,GBPUSD\"", Get("CurrencyPair", "GetChildPairFromPairFamilySpread?Currency=EURUSD"));
        }

        // The standard order of a pair tried both ways, else XXX.
        [Theory]
        [InlineData("Asset1=USD&Asset2=EUR", "{\"c1\":\"EUR\",\"c2\":\"USD\",\"strPair\":\"EUR - USD\"}")]
        [InlineData("Asset1=EUR&Asset2=GBP", "{\"c1\":\"XXX\",\"c2\":\"XXX\",\"strPair\":\"XXX - XXX\"}")]
        public void GetGoodOrderPair_TriesBothOrders(string query, string expected)
        {
            // One STANDARD row and its REVERSE mirror describe the same pair.
            _b.Rows("CrossDef", "Asset1,Asset2,AssetOrder", "EUR,USD,STANDARD", "USD,EUR,REVERSE");
            // USD with EUR finds the pair in the reverse order and answers the STANDARD order, EUR
            // then USD. EUR with GBP matches neither order and answers XXX on both sides.
            Assert.Equal(expected, Get("CurrencyPair", "GetGoodOrderPair?" + query));
        }

        [Fact]
        public void GetRateInterpolationBasisForCurrency_DefaultsToDepo()
        {
            // JPY's basis is empty.
            _b.Rows("AssetDef", "Code,RateInterpolationBasis", "EUR,SWAP", "JPY,");
            // EUR's SWAP comes back as stored, and the empty JPY basis becomes DEPO.
            Assert.Equal("{\"Ccy1\":\"SWAP\",\"Ccy2\":\"DEPO\"}", Get("CurrencyPair", "GetRateInterpolationBasisForCurrency?I_strCcy1=EUR&I_strCcy2=JPY"));
        }

        // A value of the matching row, or 0 without one (GetDecimalRateFromCrossDef, GetCurrencyDaysInYear).
        [Theory]
        [InlineData("GetDecimalRateFromCrossDef?Asset1=USD&Asset2=JPY", "3")]
        [InlineData("GetDecimalRateFromCrossDef?Asset1=EUR&Asset2=GBP", "0")]
        [InlineData("CurrencyDaysInYear?I_strCCY=JPY", "\"365\"")]
        public void ScalarReads_AnswerTheValueOrZero(string operation, string expected)
        {
            // Two CrossDef rows and one currency row serve all three cases.
            _b.Rows("CrossDef", "Asset1,Asset2,DecimalRate:int", "EUR,USD,5", "USD,JPY,3");
            _b.Rows("CurrencyDetails", "CurrencyMnemonic,CurrencyDaysInYear:int", "JPY,365");
            // USD and JPY give 3 as a bare number, and EUR and GBP have no row, so 0. The days in
            // the year come back quoted, as "365".
            Assert.Equal(expected, Get("CurrencyPair", operation));
        }

        [Fact]
        public void Volatility_GetMaturityFromVolatilitySurface_ReadsThePairsMaturities()
        {
            _b.Rows("VolatilitySurface", "Maturity:int,SoftMaturity", "30,1M", "91,3M");
            // The maturities come back in row order, with the integer Maturity as a number and
            // SoftMaturity as a string.
            Assert.Equal("[{\"Maturity\":30,\"SoftMaturity\":\"1M\"},{\"Maturity\":91,\"SoftMaturity\":\"3M\"}]",
                Get("Volatility", "GetMaturityFromVolatilitySurface?strccy=EURUSD"));
            // The query string's strccy is bound under the name @Pair.
            Assert.Contains("@Pair=EURUSD", _b.SqlOutput);
        }

        [Fact]
        public void Volatility_DeleteVolatilityFavourites_DeletesTheLoginsFavourite()
        {
            // The delete answers a bare true.
            Assert.Equal("true", Get("Volatility", "DeleteVolatilityFavourites?Login=alice&strccy=EURUSD&FavouriteName=Mine"));
            // The favourite name, like the login and pair, goes as a bound parameter rather than
            // into the SQL text.
            Assert.Contains("@FavouriteName=Mine", _b.SqlOutput);
        }

        // The money rates (X: days, Y: rate) interpolated at Days (held flat past the last); DepoYN=N turns the deposit rate into a yield on the currency's basis.
        // Operations: GetInterestRate, GetInterestRateUsingVolQueryMethod (GetInterestRate_New_volquery).
        [Theory]
        [InlineData("GetInterestRate?Ccy=USD&Days=60", "2")]
        [InlineData("GetInterestRate?Ccy=USD&Days=30&DepoYN=N", "0.99958")]
        [InlineData("GetInterestRate?Ccy=USD&Days=10", "1")]
        [InlineData("GetInterestRate?Ccy=USD&Days=120", "3")]
        [InlineData("GetInterestRate_New_volquery?Ccy=USD&Days=60", "2")]
        [InlineData("GetInterestRate_New_volquery?Ccy=USD&Days=120", "3")]
        public void Rates_GetInterestRate_InterpolatesTheMoneyRates(string operation, string expected)
        {
            // The money rates are rate 1 at 30 days and rate 3 at 90 days. Linear interpolation at
            // 60 days gives 1 + 2 * 30 / 60 = 2. At 10 days the first rate holds, and at 120 days
            // the last.
            _b.Rows("RatesMoney", "Xaxis:int,Yaxis:decimal", "30,1", "90,3");
            // USD's short-term year basis of 360 is the basis used for the DepoYN=N yield.
            _b.Rows("AssetDef", "Code,yearbasisshortterm:int", "USD,360");
            // StartsWith allows for trailing digits. The expected 0.99958 equals 100 * 360 / 30 *
            // ln(1 + 0.01 * 30 / 360).
            Assert.StartsWith(expected, Get("Rates", operation));
        }

        // With swap interpolation the EUR forward points (shifted by the pair's point shift) at 60 days, over the spot,
        // and the USD rate at 60 days give the implied EUR rate: 100*360/60*((1+0.007/1.25)*(1+2.3*60/100/360)-1).
        [Fact]
        public void Rates_GetInterestRateNew_ImpliesTheRateFromTheSwapPoints()
        {
            // EUR's points are 40 at 30 days and 100 at 90 days, so 70 at 60 days. USD is 2 and
            // 2.6, so 2.3 at 60 days.
            _b.Rows("RatesYieldCurve", "YCCurrency,YCMasterCurveYN,Xaxis:int,Yaxis:decimal", "EUR,Y,30,40", "EUR,Y,90,100", "USD,Y,30,2", "USD,Y,90,2.6");
            // A point shift of 4 turns the 70 points into 0.007.
            _b.Rows("CrossDef", "PointShift:int,Asset1,Asset2,AssetOrder", "4,EUR,USD,STANDARD");
            _b.Rows("AssetDef", "Code,yearbasisshortterm:int", "USD,360", "EUR,360");
            // 0.007 / 1.25 = 0.0056 and 2.3 * 60 / 36000 = 0.0038333, so 600 * (1.0056 * 1.0038333
            // - 1) = 5.6729, which the answer starts with.
            Assert.StartsWith("5.672", Get("Rates", "GetInterestRate_New_volquery?Ccy=EUR&Days=60&SingleRateYN=N&BidMidAskBMA=M&blnApplySwapInterpolation=true&blnUSDOnLSet=true&dblSpotRate=1.25"));
        }

        [Fact]
        public void Rates_GetFxRate_AnswersTheLatestSpotOrOneForTheSameCurrency()
        {
            // Operation: GetFxRate
            _b.Rows("RatesSpotRates", "CurrencySpotRate:decimal", "1.25");
            // The spot row answers 1.25 for EUR against USD, and the second currency is bound as
            // @Ccy2.
            Assert.Equal("1.25", Get("Rates", "FxRate?strCCY1=EUR&strCCY2=USD"));
            Assert.Contains("@Ccy2=USD", _b.SqlOutput);
            // The same currency on both sides answers 1, even with the 1.25 row present.
            Assert.Equal("1", Get("Rates", "FxRate?strCCY1=USD&strCCY2=USD"));
        }

        // A dealer's favourite names: filtered by name and by the pairs (the list passed as one quoted list) when both are given, else all of them.
        [Fact]
        public void GetFavouriteNameOfLoginMappedPairs_FiltersByNameOnlyWithNameAndPairs()
        {
            _b.Rows("PairControlSummary_Favourites", "PCSF_DealerLoginName,PCSF_Name,PCSFName", "bob,Mine,Mine", "bob,Other,Other");
            // With a name and two pairs, only the matching favourite is answered.
            Assert.Equal("[{\"PCSFName\":\"Mine\"}]", Get("CurrencyPair", "GetFavouriteNameOfLoginMappedPairs?DealerName=bob&PCSFName=Mine&PCSF_CCY=EURUSD,USDJPY"));
            // The pair list is bound as one parameter with its inner comma turned into ',' so that
            // quotes in the SQL around the parameter close it into a list of values.
            Assert.Contains("@arrCCY=EURUSD','USDJPY", _b.SqlOutput);
            // With the name and pairs empty, both of the login's favourites come back, in row
            // order.
            Assert.Equal("[{\"PCSFName\":\"Mine\"},{\"PCSFName\":\"Other\"}]", Get("CurrencyPair", "GetFavouriteNameOfLoginMappedPairs?DealerName=bob&PCSFName=&PCSF_CCY="));
        }

        // The parent pairs ('-separated) and the ids to delete (comma-separated) go one parameter an item.
        [Fact]
        public void PairFamilySpread_ListsGoOneParameterAnItem()
        {
            _b.Rows("Pair_Family_Spread", "Child_Pair,PFS_Id:int", "EURJPY,9");
            // The Parent_pair value arrives as EURUSD','AUDUSD, since %27 is a quote, and is split
            // at the quotes and commas.
            Assert.Equal("[{\"Child_Pair\":\"EURJPY\",\"PFS_Id\":9}]", Get("CurrencyPair", "GetChildPairOfFamilySpread?Parent_pair=EURUSD%27,%27AUDUSD"));
            // Each item gets its own numbered parameter, and AUDUSD, the second item, is numbered
            // 1.
            Assert.Contains("@Parent_Pair1=AUDUSD", _b.SqlOutput);
            // The ids arrive as "3, 5", with %20 as the space.
            Assert.Equal("true", Get("CurrencyPair", "DeletePairFamilySpread?intPSFid=3,%205"));
            // Split on the comma and trimmed, the second id binds as 5 under @PFS_Id1.
            Assert.Contains("@PFS_Id1=5", _b.SqlOutput);
        }

        // With an identity PFS_Id one INSERT..SELECT adds the missing pairs; without, each missing pair is inserted under the next id.
        [Fact]
        public void SaveMissingPairsOfPairFamily_InsertsTheMissingPairs()
        {
            _b.Rows("CrossDef", "Code", "EURJPY", "GBPJPY");
            _b.Rows("Pair_Family_Spread", "PFS_Id:int", "7");
            // IsIdentity 1 selects the single INSERT..SELECT path.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            Assert.Equal("true", Get("CurrencyPair", "SaveMissingPairsOfPairFamily"));
            // That path names only Child_Pair in the column list and lets the identity supply the
            // id.
            Assert.Contains("Pair_Family_Spread (Child_Pair)", _b.SqlOutput);
            // IsIdentity 0 selects the row-by-row path, which works out the next id from the
            // PFS_Id row of 7.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            Assert.Equal("true", Get("CurrencyPair", "SaveMissingPairsOfPairFamily"));
            string sql = _b.SqlOutput;
            // 7 + 1 gives 8 as a literal, and the child pair stays a bound parameter.
            Assert.Contains("values(8,@Child_Pair)", sql);
            Assert.Contains("@Child_Pair=GBPJPY", sql);
        }

        // The operations taking a request object or array: each such parameter is JSON in the query string under its own name.
        private string GetJson(string service, string operation, params string[] nameThenJson)
        {
            var query = new System.Text.StringBuilder();
            // The arguments alternate between a name and its JSON. The first pair starts the query
            // with ?, each later pair with &.
            for (int i = 0; i < nameThenJson.Length; i += 2)
            {
                // EscapeDataString keeps braces, quotes, colons and commas intact through the URL.
                query.Append(i == 0 ? "?" : "&").Append(nameThenJson[i]).Append('=').Append(System.Uri.EscapeDataString(nameThenJson[i + 1]));
            }
            return Get(service, operation + query);
        }

        [Fact]
        public void Common_GetTenorDetails_ReadsTheCurrencysCurveForThePairsTenors()
        {
            _b.Rows("RatesYieldCurve", "YCCurrency,YCTenorCode,TenorDays_MM:int,YCTenorDays,YCRateMid:decimal,MM_USD:decimal,Mode", "EUR,1M,30,30,1.5,2.25,AUTO");
            // The request object goes as ObjTenorReq and carries the currency, pair, entity and
            // reference currency.
            string body = GetJson("Common", "TenorDetails", "ObjTenorReq", "{\"strCurrency\":\"EUR\",\"strCurrencyPair\":\"EURUSD\",\"strEntity\":\"1\",\"strReferenceCurrency\":\"USD\"}");
            Assert.Contains("\"MM_USD\":2.25,\"Mode\":\"AUTO\"", body);
            // YCSwapPointsMid is not among the set-up columns and comes back as 0, while
            // YCTenorDays, untyped, comes back as the string "30".
            Assert.Contains("\"TenorDays_MM\":30,\"YCRateMid\":1.5,\"YCSwapPointsMid\":0,\"YCTenorCode\":\"1M\",\"YCTenorDays\":\"30\"", body);
            string sql = _b.SqlOutput;
            // The currency's curve is joined to the reference currency's rows, with both
            // currencies written into the SQL as literals.
            Assert.Contains("RYC_USD.YCCurrency = 'USD' WHERE RYC.YCCurrency = 'EUR'", sql);
            // A second query reads the pair's tenors by the pair code.
            Assert.Contains("where Pair = 'EURUSD'", sql);
        }

        // Interpolation_New on the money rates (30: 1, 60: 4, 90: 3) by its method: straight line (S), cubic spline (C), least squares (L); flat past the last maturity.
        [Theory]
        [InlineData(45, "S", "2.5")]
        [InlineData(45, "C", "2.87")]
        [InlineData(45, "L", "2.1666")]
        [InlineData(120, "S", "3")]
        public void Common_InterpolationNew_InterpolatesTheMoneyRatesByItsMethod(int days, string method, string expected)
        {
            // Rates of 1, 4 and 3 at 30, 60 and 90 days. A straight line at 45 days gives 1 + 3 *
            // 15 / 30 = 2.5. The least-squares line through all three points has slope 60 / 1800,
            // so 8 / 3 - 15 / 30 = 2.1666 at 45 days.
            _b.Rows("RatesMoney", "CurrencyMnemonic,Xaxis:int,Yaxis:decimal", "USD,30,1", "USD,60,4", "USD,90,3");
            // The cubic case starts with 2.87, since 2.875 matches a natural cubic spline through
            // the three points. Day 120 lies past the last maturity, so it stays at 3.
            Assert.StartsWith(expected, GetJson("Common", "InterpolationNew", "objInterpoNew", "{\"BidMidAskBMA\":\"M\",\"IMethod\":\"" + method
                + "\",\"IType\":\"MR\",\"SingleRateYN\":\"Y\",\"blnApplySwapInterpolation\":false,\"blnUSDOnLSet\":false,\"dblSpotRate\":0,\"intDepoCcyBasis\":0,"
                + "\"intaltCcyBasis\":0,\"strCcy1\":\"USD\",\"strCcy2\":\"\",\"xvalue\":" + days + "}"));
        }

        // A manual rate of a tenor fed AUTO: the feed's mode is set and its MM refresh raised, and the curve's row takes the rate and points;
        // a tenor without a row is inserted, under the next ID where ID is no identity.
        [Fact]
        public void Common_UpdateFwdMMDetails_SetsTheFeedModeAndTheCurvesRate()
        {
            // With ID not an identity, new curve rows take the next ID after the largest one.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // Only the 1M tenor has a curve row, with ID 4.
            _b.Rows("RatesYieldCurve", "ID:int,YCCurrency,YCTenorCode", "4,EUR,1M");
            // The 1M item's original feed mode is AUTO, and it updates its existing row. The 3M
            // item has no row, so it is inserted as 4 + 1 = 5 with YCIndex 'EUR - 3M'.
            Assert.Equal("true", GetJson("Common", "FwdMM_Details", "I_UdtFwdorMMRates_Details", "[{\"UserID\":\"alice\",\"dblMMCcy1\":1.5,\"dblPoint\":12,\"intTenorDays\":30,"
                + "\"strCurrency\":\"EUR\",\"strEntityName\":\"E1\",\"strFeed\":\"MANUAL\",\"strOriginalFwdFeedMode\":\"AUTO\",\"strSource\":\"YCRATEMID\",\"strTenorCode\":\"1M\"},"
                + "{\"UserID\":\"alice\",\"dblMMCcy1\":1.75,\"dblPoint\":30,\"intTenorDays\":91,"
                + "\"strCurrency\":\"EUR\",\"strEntityName\":\"E1\",\"strFeed\":\"MANUAL\",\"strOriginalFwdFeedMode\":\"MANUAL\",\"strSource\":\"YCRATEMID\",\"strTenorCode\":\"3M\"}]"));
            string sql = _b.SqlOutput;
            Assert.Contains("Set Mode = 'MANUAL' where UPPER(TargetDBFieldReferenceValue) = 'EUR'", sql);
            // The MM refresh records the user who raised it.
            Assert.Contains("DFDR_Last_Requested_By = 'alice' Where DFDR_Mode = 'YLDCRV'", sql);
            // The values are written into the SQL as literals, with the currency compared in upper
            // case.
            Assert.Contains("Set YCRateMid = 1.5 , YCSwapPointsMid = 12 where UPPER(YCCurrency) = 'EUR' AND YCTenorCode = '1M'", sql);
            Assert.Contains("(ID,YCIndex,YCMasterCurveYN,YCCurrency,YCTenorCode,YCTenorDays,YCRateMid,YCSwapPointsMid ) VALUES(5,'EUR - 3M','Y','EUR','3M',91,1.75,30)", sql);
        }

        // A pair's lock: the caller's own (no reason), another's or any without the same-user check (DIFFUSER), none (NODATA).
        [Theory]
        [InlineData("EURUSD", "bob", "true", "\"strLockedBy\":\"bob - WS12\",\"strNoDataReason\":null}")]
        [InlineData("EURUSD", "alice", "true", "\"strLockedBy\":\"bob - WS12\",\"strNoDataReason\":\"DIFFUSER\"}")]
        [InlineData("EURUSD", "bob", "false", "\"strLockedBy\":\"bob - WS12\",\"strNoDataReason\":\"DIFFUSER\"}")]
        [InlineData("USDJPY", "bob", "true", "{\"blnData\":true,\"strLockedAt\":null,\"strLockedBy\":null,\"strNoDataReason\":\"NODATA\"}")]
        public void CurrencyPair_CheckPairIsLockedForLogin_TellsWhoseLockItIs(string pair, string user, string sameUser, string expected)
        {
            // One VOLSURF lock on EURUSD, held by one login from host WS12.
            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,Host,LockedAt", "VOLSURF,EURUSD,bob,WS12,2026-12-15 10:30:00");
            // The lock holder comes back as the login and the host joined by ' - '. EndsWith skips
            // the leading blnData and strLockedAt members of the reply.
            Assert.EndsWith(expected, GetJson("CurrencyPair", "CheckPairIsLockedForLogin", "Request",
                "{\"Pair\":\"" + pair + "\",\"blnCheckBySameUser\":" + sameUser + ",\"strObjectType\":\"VOLSURF\",\"strUser\":\"" + user + "\"}"));
        }

        // 1 when the dealer's favourite holds the pairs (deleted), 2 when it holds none.
        [Theory]
        [InlineData("Mine", "1")]
        [InlineData("Other", "2")]
        public void CurrencyPair_DeleteFavouriteNameOfLoginMappedPairs_DeletesAFavouriteThatIsThere(string name, string expected)
        {
            // One favourite named Mine for source CTRPNL and the dealer.
            _b.Rows("PairControlSummary_Favourites", "PCSF_ID:int,PCSF_Source,PCSF_DealerLoginName,PCSF_Name", "3,CTRPNL,bob,Mine");
            // Mine matches the favourite and answers 1, while Other answers 2.
            Assert.Equal(expected, GetJson("CurrencyPair", "DeleteFavouriteNameOfLoginMappedPairs", "objDeleteCTRPNL",
                "{\"Ccy\":\"EURUSD\",\"DealerName\":\"bob\",\"Favourite_Name\":\"" + name + "\",\"GlobalServerDate\":\"2026-12-15\",\"Removeall\":false,\"UserID\":\"bob\"}"));
            // In both cases the pair goes as @I_Ccy inside an IN list.
            Assert.Contains("AND PCSF_Pair in ( @I_Ccy )", _b.SqlOutput);
        }

        // The pairs of a dealer's favourite, or of all the dealer's favourites (ALL).
        [Fact]
        public void CurrencyPair_GetDealerFavoritePairs_ReadsTheFavouritesPairs()
        {
            // A sysobjects row of type U carries the favourites table's name.
            _b.Rows("sysobjects", "xtype,name", "U,PairControlSummary_Favourites");
            _b.Rows("PairControlSummary_Favourites", "PCSF_DealerLoginName,PCSF_Source,PCSF_Name,ChildPair,ParentPair", "bob,CTRPNL,Mine,EURJPY,EURUSD", "bob,CTRPNL,Other,GBPJPY,GBPUSD");
            string request = "{\"strFavoriteName\":\"Mine\",\"strLogin\":\"bob\",\"strSource\":\"CTRPNL\"}";
            // Naming Mine answers only that favourite's child and parent pair.
            Assert.Equal("[{\"ChildPair\":\"EURJPY\",\"ParentPair\":\"EURUSD\"}]", GetJson("CurrencyPair", "GetDealerFavoritePairs", "objDealerFavPairs", request));
            // ALL answers the pairs of every favourite of the login and source, in row order.
            Assert.Equal("[{\"ChildPair\":\"EURJPY\",\"ParentPair\":\"EURUSD\"},{\"ChildPair\":\"GBPJPY\",\"ParentPair\":\"GBPUSD\"}]",
                GetJson("CurrencyPair", "GetDealerFavoritePairs", "objDealerFavPairs", request.Replace("Mine", "ALL")));
        }

        [Fact]
        public void CurrencyPair_GetParentPair_ReadsTheParentsOfThePairsOtherThanTheOneGiven()
        {
            _b.Rows("Pair_Family_Spread", "AssetOrder,TypeAsset,ActivationFlag,ChildPair,ParentPair", "STANDARD,FX,1,EURJPY,EURUSD", "REVERSE,FX,1,JPYEUR,");
            // The request is an array of one object. Only the row that has a parent pair comes
            // back.
            Assert.Equal("[{\"ChildPair\":\"EURJPY\",\"ParentPair\":\"EURUSD\"}]", GetJson("CurrencyPair", "GetParentPair", "Request",
                "[{\"ActivationFlag\":1,\"AssetOrder\":\"STANDARD\",\"TypeAsset\":\"FX\",\"strccy\":\"USDJPY\"}]"));
            string sql = _b.SqlOutput;
            // The given pair is bound into the NOT IN list as @strccy.
            Assert.Contains("CD.Code not in (@strccy)", sql);
            Assert.Contains("@strccy=USDJPY", sql);
        }

        [Fact]
        public void CurrencyPair_SaveConventionsInputTerm_UpdatesThePairsConventions()
        {
            // The conventions go as one object and the answer is a bare true.
            Assert.Equal("true", GetJson("CurrencyPair", "SaveConventionsInputTerm", "Request", "{\"InterpolationMethod\":\"LINEAR\",\"Pair\":\"EURUSD\",\"SourceATMInputTerm\":\"DNS\","
                + "\"SourceDeltaInputTerm\":\"SPOT\",\"SourceDeltaccyInputTerm\":\"EUR\",\"SourceSmileInputTerm\":\"BF\"}"));
            string sql = _b.SqlOutput;
            // The delta currency member is written into Delta_Reference_Ccy, with each member
            // bound under its own name.
            Assert.Contains("Delta_Reference_Ccy = @SourceDeltaccyInputTerm", sql);
            Assert.Contains("@SourceDeltaccyInputTerm=EUR", sql);
            Assert.Contains("@Pair=EURUSD", sql);
        }

        // One pair goes as one row (its INSERT closes its VALUES list), a list one row a pair.
        [Theory]
        [InlineData("EURUSD", "@GlobalServerDate,'Y')")]
        [InlineData("EURUSD,USDJPY", "@arrCCY=USDJPY")]
        public void CurrencyPair_SaveFavouriteNameOfLoginMappedPairs_InsertsTheFavouritesPairs(string pairs, string expected)
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            Assert.Equal("true", GetJson("CurrencyPair", "SaveFavouriteNameOfLoginMappedPairs", "objSaveCTRPNL",
                "{\"Ccy\":\"" + pairs + "\",\"DealerName\":\"bob\",\"Favourite_Name\":\"Mine\",\"GlobalServerDate\":\"2026-12-15\",\"UserID\":\"bob\"}"));
            // A single pair has no other row to follow, so its statement ends after the date and
            // the Y flag. A list binds each pair in turn as @arrCCY, so the second pair, USDJPY,
            // appears.
            string sql = _b.SqlOutput;
            Assert.Contains(expected, sql);
            // The request's ISO date is bound in day, month-name, year form.
            Assert.Contains("@GlobalServerDate=15-Dec-2026", sql);
        }

        // Without an identity PFS_Id the row takes the next id with the grid's values.
        [Fact]
        public void CurrencyPair_SavePairFamilySpread_UpdatesTheChildPairsRow()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // The largest PFS_Id is 7, so the row takes 8.
            _b.Rows("Pair_Family_Spread", "PFS_Id:int", "7");
            Assert.Equal("true", GetJson("CurrencyPair", "SavePairFamilySpread", "gridcols", "{\"Child_Pair\":\"EURJPY\",\"Copy_Smile\":\"N\",\"Entered_At\":\"2026-12-15\","
                + "\"Entered_By\":\"bob\",\"PCS_Type\":\"C\",\"PFS_Id\":0,\"Parent_Pair\":\"EURUSD\",\"Spread_1D\":0,\"Spread_1M\":0.5,\"Spread_1W\":0,\"Spread_1Y\":0,"
                + "\"Spread_2M\":0,\"Spread_2W\":0,\"Spread_3M\":0,\"Spread_6M\":0,\"Spread_9M\":0}"));
            string sql = _b.SqlOutput;
            // The values go as quoted literals in the UPDATE: the id, then each spread, such as
            // 0.5 for 1M.
            Assert.Contains("PFS_Id = '8'", sql);
            Assert.Contains("Spread_1M = '0.5'", sql);
            // The row is keyed by its child pair.
            Assert.Contains("WHERE Child_Pair = 'EURJPY'", sql);
        }

        // The override of the entity, pair and tenor on the date, answered as TRADERS; -1 without one.
        [Theory]
        [InlineData("1M", "\"VDO_Fixing_Date\":\"2027-01-14\",\"VDO_ID\":5,", "\"VDO_Tenor_Days\":30,")]
        [InlineData("3M", "\"VDO_Fixing_Date\":\"-1\",\"VDO_ID\":-1,", "\"VDO_Tenor_Days\":-1,")]
        public void SpecialDays_CheckSpecialDayDefinedForCurrencyPair_ReadsTheDateOverride(string tenor, string expected, string days)
        {
            // One override for entity 1, a SALES request, pair EURUSD and tenor 1M, with id 5 and
            // 30 tenor days.
            _b.Rows("Volsurf_Date_Override", "VDO_Entity_ID,VDO_Request_Type,VDO_Pair_Type,VDO_Pair_Code,VDO_Transaction_Date,VDO_Tenor_Code,VDO_ID:int,VDO_Tenor_Days:int,VDO_Fixing_Date,VDO_Updated_At",
                "1,SALES,FX,EURUSD,2026-12-15,1M,5,30,2027-01-14,2026-12-15 10:30");
            // Two objects go: the request, and an empty response object under its own parameter
            // name.
            string body = GetJson("SpecialDays", "CheckSpecialDayDefinedForCurrencyPair", "Volsurf_Date_OverrideRequest", "{\"VDO_Entity_ID\":1,\"VDO_Pair_Code\":\"EURUSD\","
                + "\"VDO_Pair_Type\":\"FX\",\"VDO_Request_Type\":\"SALES\",\"VDO_Tenor_Code\":\"" + tenor + "\",\"VDO_Transaction_Date\":\"2026-12-15\"}", "Volsurf_Date_OverrideResponse", "{}");
            // The 1M tenor finds the override's id and fixing date. 3M finds none and answers -1,
            // the fixing date as the string "-1".
            Assert.Contains(expected, body);
            Assert.Contains(days, body);
            // The answer reports TRADERS even though the request says SALES.
            Assert.Contains("\"VDO_Request_Type\":\"TRADERS\"", body);
        }

        [Fact]
        public void SpecialDays_CheckSpecialDayOfTraderCurrency_TrueWhenTheProcedureFindsTheDay()
        {
            string request = "{\"ExpiryDate\":\"2026-12-24\",\"Pair\":\"EURUSD\"}";
            // One procedure row holding the expiry date.
            _b.Rows("USP_Volsurf_Check_SpecailDayOnDayone", "Holiday_Date", "2026-12-24");
            // A row from the procedure answers true, and the expiry date passes through as
            // @ExpiryDate.
            Assert.Equal("true", GetJson("SpecialDays", "CheckSpecialDayOfTraderCurrency", "Request", request));
            Assert.Contains("@ExpiryDate=2026-12-24", _b.SqlOutput);
            // The header alone, with no rows, leaves the procedure's result empty.
            _b.Rows("USP_Volsurf_Check_SpecailDayOnDayone", "Holiday_Date");
            // The same request now answers false.
            Assert.Equal("false", GetJson("SpecialDays", "CheckSpecialDayOfTraderCurrency", "Request", request));
        }

        [Fact]
        public void SpecialDays_DeleteSpecialDaysOfCurrencyPair_DeletesTheTradersDay()
        {
            // The request is an array of days. DefinitionType Trader sends the delete to the
            // traders' table.
            Assert.Equal("true", GetJson("SpecialDays", "DeleteSpecialDaysOfCurrencyPair", "Request", "[{\"CcyPair\":\"EUR - USD\",\"Date\":\"2026-12-24\",\"DefinitionType\":\"Trader\"}]"));
            string sql = _b.SqlOutput;
            Assert.Contains("Special_Dates_Trader", sql);
            Assert.Contains("AND Holiday_Pair =   @CcyPair", sql);
            // The pair keeps its ' - ' form as the bound value.
            Assert.Contains("@CcyPair=EUR - USD", sql);
        }

        // The pair is given as "EUR - USD", the form of the days' pair patterns (EUR - %%%, %%% - USD, %%% - %%%): one without '-' can't be split into them.
        [Fact]
        public void SpecialDays_GetSpecialDaysOfCurrencyPair_ReadsTheDaysOfThePairsPatterns()
        {
            _b.Rows("Special_Dates_Trader", "CcyPair,Definition_Type,Active_YN,Expiary_Days,Expiary_Date,Daily_Volatility,Decay_Days,VolType", "EUR - USD,Trader,Y,9,2026-12-24,4.5,1,ABS");
            string body = GetJson("SpecialDays", "GetSpecialDaysOfCurrencyPair", "Request", "{\"CcyPair\":\"EUR - USD\",\"MaxMaturity\":30,\"UserCalculatingVolsLocal\":\"TRADERS\"}");
            // Untyped columns come back as strings, so Expiary_Days reads "9", and the members
            // keep the header's order.
            Assert.StartsWith("[{\"CcyPair\":\"EUR - USD\",\"Definition_Type\":\"Trader\",\"Active_YN\":\"Y\",\"Expiary_Days\":\"9\",\"Expiary_Date\":\"2026-12-24\"", body);
            Assert.Contains("\"Daily_Volatility\":\"4.5\"", body);
            string sql = _b.SqlOutput;
            // The pair splits at ' - ' into its two one-sided patterns.
            Assert.Contains("@Ccy1=EUR - %%%", sql);
            Assert.Contains("@Ccy2=%%% - USD", sql);
            // MaxMaturity binds as 30.
            Assert.Contains("@MaxMaturity=30", sql);
        }

        // A day the traders' table holds already is updated by its ID; a new one is inserted under the next ID.
        [Theory]
        [InlineData("2026-12-24", "Where Holiday_Date = '24-Dec-2026' AND UPPER(Holiday_Type) = 'OTHER' AND ID = '4'")]
        [InlineData("2026-12-31", "Values ('5',@HolidayType,")]
        public void SpecialDays_SaveSpecialDaysOfCurrencyPair_UpdatesOrInsertsTheDay(string date, string expected)
        {
            // One trader's day exists with ID 4.
            _b.Rows("Special_Dates_Trader", "ID:int,Holiday_Pair,Holiday_Date", "4,EUR - USD,2026-12-24");
            // The day of that row is updated by its ID, with Holiday_Type Other compared as OTHER
            // and the date in day, month-name, year form. Any other date is inserted under 4 + 1 =
            // 5. The second parameter carries the mode and the user calculating the vols.
            Assert.Equal("true", GetJson("SpecialDays", "SaveSpecialDaysOfCurrencyPair", "PairHolidayVolatilityRequest", "[{\"Active_YN\":\"Y\",\"Daily_Volatility\":\"4.5\","
                + "\"DecayFactor\":\"2\",\"Definition_Type\":\"Trader\",\"Fixing_Holiday_YN\":\"N\",\"Holiday_Day\":\"Thursday\",\"Holiday_Pair\":\"EUR - USD\",\"Holiday_Type\":\"Other\","
                + "\"Holiday_Volatility_YN\":\"Y\",\"ID\":\"\",\"Maturity\":\"\",\"Misc1\":\"\",\"Misc2\":\"\",\"Misc3\":\"\",\"Negate_YN\":\"N\",\"PeriodVol\":\"\",\"Permanent_YN_Flag\":\"N\","
                + "\"Reverse_Pair\":\"NULL\",\"Reverse_YN\":\"N\",\"Selection_Priority\":\"1\",\"SpecialDayVolType\":\"ABS\",\"Updated_At\":\"2026-12-15\",\"Updated_By\":\"alice\","
                + "\"Value_Holiday_YN\":\"N\",\"blnPerc\":false,\"holiday_date\":\"" + date + "\"}]",
                "InserUpdatePairHolRequest", "{\"DailyVolMode\":\"FIXED\",\"UserCalculatingVolsLocal\":\"TRADERS\"}"));
            string sql = _b.SqlOutput;
            Assert.Contains(expected, sql);
            // The daily volatility string 4.5 is bound as a value.
            Assert.Contains("@DailyVolatility=4.5", sql);
        }

        // A DCD user's day is saved in the sales table, from which the list reads DCD's days.
        [Fact]
        public void SpecialDays_SaveSpecialDaysOfCurrencyPair_SavesADcdDayWhereTheListReadsIt()
        {
            // The existing day is in the sales table.
            _b.Rows("Special_Dates_Sales", "ID:int,Holiday_Pair,Holiday_Date", "4,EUR - USD,2026-12-24");
            // UserCalculatingVolsLocal is DCD here, and the other inputs are the same as the
            // trader case.
            Assert.Equal("true", GetJson("SpecialDays", "SaveSpecialDaysOfCurrencyPair", "PairHolidayVolatilityRequest", "[{\"Active_YN\":\"Y\",\"Daily_Volatility\":\"4.5\","
                + "\"DecayFactor\":\"2\",\"Definition_Type\":\"Trader\",\"Fixing_Holiday_YN\":\"N\",\"Holiday_Day\":\"Thursday\",\"Holiday_Pair\":\"EUR - USD\",\"Holiday_Type\":\"Other\","
                + "\"Holiday_Volatility_YN\":\"Y\",\"ID\":\"\",\"Maturity\":\"\",\"Misc1\":\"\",\"Misc2\":\"\",\"Misc3\":\"\",\"Negate_YN\":\"N\",\"PeriodVol\":\"\",\"Permanent_YN_Flag\":\"N\","
                + "\"Reverse_Pair\":\"NULL\",\"Reverse_YN\":\"N\",\"Selection_Priority\":\"1\",\"SpecialDayVolType\":\"ABS\",\"Updated_At\":\"2026-12-15\",\"Updated_By\":\"alice\","
                + "\"Value_Holiday_YN\":\"N\",\"blnPerc\":false,\"holiday_date\":\"2026-12-24\"}]",
                "InserUpdatePairHolRequest", "{\"DailyVolMode\":\"FIXED\",\"UserCalculatingVolsLocal\":\"DCD\"}"));
            // The statement updates the sales table under a row lock.
            Assert.Contains("Special_Dates_Sales with (rowlock) set", _b.SqlOutput);
        }

        // DailyVolRequest's members; a VolQueryRequest has the fixing and forward days, the customer side, the method type and the delta adjustment too.
        private const string VolQueryRequest = "{\"APUser\":\"u1\",\"BankBuySellFlag\":\"BUY\",\"CustomerBuySellFlag\":\"BUY\",\"DeltaAdjType\":\"Non Prem Adj\",\"EntityID\":\"0\","
            + "\"InputActivateFlag\":\"YYYYYYYYYYYYYYNN\",\"InputBidAskATMVolSpread\":\"DEFAULT\",\"InputCPFlag\":\"C\",\"InputCcy1Basis\":360,\"InputCcy2Basis\":360,\"InputCcyPair\":\"EUR - USD\","
            + "\"InputCustBuySellFlag\":\"BUY\",\"InputFixingDays\":[45],\"InputForwardDays\":[47],\"InputIR1\":[0,0],\"InputIR2\":[0,0],\"InputInterpolationMethod\":\"LINEAR\",\"InputMisc1\":0,"
            + "\"InputMisc2\":[0],\"InputSDFlag\":\"STRIKE\",\"InputSDValue\":[1.1],\"InputSpot\":1.1,\"InputTSDFlag\":\"TRADER\",\"InputVolType\":\"SMILE\",\"RateInterpolationBasis\":0,"
            + "\"StrikeCount\":1,\"VolqueryMethodType\":\"1\"}";

        // A flat 10 ATM EUR - USD surface at 30, 91 and 365 days with its rates and pair definition, as 271's VolQuery reads them.
        private void FlatEurUsdSurface()
        {
            _b.Rows("ASSETDEF", "Code,DECIMALRATE:decimal,RATEINTERPOLATIONBASIS,USDBASIS:decimal,YearBasisShortTerm:int", "EUR,2,DEPO,360,360", "USD,2,DEPO,360,360");
            // Only USD has curve rows, at a flat 2 from 30 to 365 days.
            _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                "USD,30,2,2,2,30,2", "USD,365,2,2,2,365,2");
            _b.Rows("CrossDef", "Interpolation_Method,Code,Delta_Reference_Ccy,Source_Smile_Input_Term,Source_Delta_Type_Term,Source_ATM_Type_Term",
                "LINEAR,EUR - USD,EUR,Non Prem Adj,Spot Delta,ATM Fwd");
            // Every smile point is 0 and the ATM is 10 at every tenor, so any strike reads 10.
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:decimal,SoftMaturity,s10dC:decimal,s25dC:decimal,ATM:decimal,s25dP:decimal,s10dP:decimal,Misc1,Premium_Spread_PC_Bid:decimal,Premium_Spread_PC_Ask:decimal,Premium_Spread_To_Use,cmpResult:int",
                "3,EUR - USD,30,1M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,91,3M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,365,1Y,0,0,10,0,0,,0,0,0,0");
        }

        // One query of the engine: its vols and its flag (PS_SUCCESSFUL) as the sanity response.
        [Fact]
        public void VolQuery_PublishVolQueryDetails_AnswersTheEnginesVolsAndFlag()
        {
            FlatEurUsdSurface();
            // The 45 fixing days fall between the 30 and 91 day tenors of the flat surface.
            string body = GetJson("VolQuery", "PublishVolQueryDetails", "Request", VolQueryRequest);
            // The output arrays start with 10, and the asserts check only their first item.
            Assert.Contains("\"OutputATMVolPC\":[10,", body);
            Assert.Contains("\"OutputMidVolPC\":[10,", body);
            Assert.Contains("\"RequestStatus\":true", body);
            // SanityResponse 1 is the numeric form of the engine's PS_SUCCESSFUL flag.
            Assert.Contains("\"SanityResponse\":1,", body);
        }

        // The delta neutral strike: the forward by interest parity on the rates of the first query (both 2: the spot),
        // times exp(+0.5 * ATM vol^2 * T) without premium adjustment, T = 45 fixing days / 360.
        [Fact]
        public void VolQuery_GetVolAndIRDetails_QuotesAgainAtTheDeltaNeutralStrike()
        {
            FlatEurUsdSurface();
            string body = GetJson("VolQuery", "GetVolAndIRDetails", "Request", VolQueryRequest);
            // The first query fills the first entry of both IR arrays with the curve's 2, and the
            // second entries stay 0.
            Assert.Contains("\"InputIR1\":[2,0],\"InputIR2\":[2,0]", body);
            // Captures the strike number up to the next comma.
            var m = System.Text.RegularExpressions.Regex.Match(body, "\"DNS_Strikerate\":([^,]*),");
            // 1.1 * exp(0.5 * 0.01 * 45 / 360) = 1.1 * exp(0.000625), about 1.100688, compared to
            // 12 decimal places.
            Assert.Equal(1.1 * System.Math.Exp(0.5 * 0.1 * 0.1 * 45 / 360), double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 12);
            Assert.Contains("\"OutputATMVolPC\":[10,", body);
        }

        // The daily vols from the first quoted maturity (30 days) on, as many as the surface spans up to the 365-day horizon:
        // the first, as the rest, the flat 10 (not the variance of its 30 days, sqrt(100 * 30)).
        [Fact]
        public void VolQuery_DailyVolDetails_AsksTheEngineUpToTheHorizon()
        {
            FlatEurUsdSurface();
            // Dropping those three members leaves the shared request in the daily vol request's
            // shape.
            string body = GetJson("VolQuery", "DailyVolDetails",
                "Request", VolQueryRequest.Replace("\"DeltaAdjType\":\"Non Prem Adj\",", "").Replace("\"InputFixingDays\":[45],\"InputForwardDays\":[47],", ""));
            // The daily vols form one array indexed by day, split on its commas.
            string[] daily = System.Text.RegularExpressions.Regex.Match(body, "\"OutputDailyVol\":\\[([^\\]]*)\\]").Groups[1].Value.Split(',');
            // Day 30, the first quoted maturity, reads 10 to nine places.
            Assert.Equal(10, double.Parse(daily[30], System.Globalization.CultureInfo.InvariantCulture), 9);
            // Day 29, before the first maturity, and day 366, past the horizon, read 0. Days 31
            // and 365 read 10.
            Assert.Equal(new[] { "0", "10", "10", "0" }, new[] { daily[29], daily[31], daily[365], daily[366] });
            // This operation reports success as responseMsg rather than RequestStatus.
            Assert.Contains("\"responseMsg\":true", body);
        }

        [Fact]
        public void VolQuery_VolDetail_AnswersTheProceduresRowsForTheRequest()
        {
            // One row from the surface procedure, with all columns untyped.
            _b.Rows("usp_PelroRio_VOLSRF", "SoftMaturity,Maturity,ATM,CurrencyPair", "1M,30,10.5,EURUSD");
            // The request is an array holding one object of date and calendar options. The trade
            // date is a serialized JSON date in milliseconds.
            string body = GetJson("VolQuery", "VolDetail", "Request", "[{\"BankLocalCurrency\":\"USD\",\"CheckHomeLocalCcyHoliday\":true,\"CurrencyPair\":\"EURUSD\","
                + "\"DCDDEN_CheckValueDateHolidayForTPlus0Deal\":false,\"DateCalculationLogic\":\"FIXINGFIRST\",\"EnableDynamicWeekendCheck\":false,\"EnableModifiedFollowingLogic\":true,"
                + "\"EnableMonthEndConcept\":false,\"EnableMonthEndConceptForFixingFirst\":false,\"EnableMonthEndConceptForYear\":false,\"EntityId\":0,\"IsRollOverMode\":true,"
                + "\"RollOverValueDate\":false,\"RollOverValueDays\":2,\"TradeDate\":\"\\/Date(1797336000000)\\/\",\"UseDateLookUp\":true,\"UseSoftTenorForCalc\":false}]");
            // The answer lists the row's members in name order, ATM first, not in the header's
            // order, and all as strings.
            Assert.StartsWith("[{\"ATM\":\"10.5\",\"CurrencyPair\":\"EURUSD\",", body);
            Assert.Contains("\"SoftMaturity\":\"1M\"", body);
            // The trade date reaches the procedure in day, month-name, year form, and
            // UseDateLookUp true goes as Y.
            Assert.Contains("@I_Pair=EURUSD @EntityId=0 @BankLocalCurrency=USD @Date=15-Dec-2026 @DateCalculationLogic=FIXINGFIRST @UseDateLookUp=Y @RollOver_ValueDays=2", _b.SqlOutput);
        }

        // The dates come back from the date procedure; the days are counted from them: expiry from the trade date to fixing,
        // forward from spot to maturity, deposit from value date to maturity. The tenor goes as days (1M from 15 Dec: 31); without a settlement row both sides settle in 2 days.
        [Fact]
        public void VolQuery_GetCalculatedDates_CountsTheDaysOfTheProceduresDates()
        {
            _b.Rows("usp_PelroRio_Date_Calculation_Metadata_Based", "Spot_Date,Value_Date,Fixing_Date,Maturity_Date,DateLookUpUsedYN", "17-Dec-2026,18-Dec-2026,13-Jan-2027,15-Jan-2027,N");
            // The request gives the currencies, entity, product, tenor code and transaction date.
            string body = GetJson("VolQuery", "GetCalculatedDates", "Request", "{\"Ccy1\":\"EUR\",\"Ccy2\":\"USD\",\"EntityID\":0,\"sProductId\":1,\"strTenorCode\":\"1M\",\"strTransactionDate\":\"15-Dec-2026\"}");
            // The answer is one object of strings, members in name order. Expiry and forward are
            // 29 days and deposit 28, with the procedure's dates passed back as given.
            Assert.Equal("[{\"DepositDays\":\"28\",\"ExpiryDays\":\"29\",\"FixingDate\":\"13-Jan-2027\",\"FwdDays\":\"29\",\"IsDateLookUpUsed\":\"N\","
                + "\"MaturityDate\":\"15-Jan-2027\",\"SpotDate\":\"17-Dec-2026\",\"ValueDate\":\"18-Dec-2026\"}]", body);
            // The 2 on both settlement parameters is the default settlement.
            Assert.Contains("@Trade_Date=15-Dec-2026 @Tenor=31 @DR_Settlement_Days=2 @CR_Settlement_Days=2", _b.SqlOutput);
        }

        // With the conventions' new logic (VC_MISC1 Y) the delta and ATM conventions are the bucket's of the expiry:
        // the first up to its days, the third past its days, else the second.
        [Theory]
        [InlineData(30, "D1")]
        [InlineData(365, "D2")]
        [InlineData(366, "D3")]
        public void VolQuery_GetVolQuerySourceInputs_TakesTheConventionsOfTheExpirysBucket(int expiryDays, string delta)
        {
            // Bucket 1 ends at 30 days and bucket 3 starts past 365. VC_MISC1 Y selects the bucket
            // logic.
            _b.Rows("VolatilitySurface_Conventions", "VC_Pair,VC_Mode,VC_MISC1,VC_Bucket1_Tenor_Days:int,VC_Bucket3_Tenor_Days:int,VC_Bucket1_Delta_Convention,VC_Bucket1_ATM_Convention,"
                + "VC_Bucket2_Delta_Convention,VC_Bucket2_ATM_Convention,VC_Bucket3_Delta_Convention,VC_Bucket3_ATM_Convention,VC_Delta_Adj_Type,VC_Delta_Ccy,VC_Interpolation_Method_Time",
                "EURUSD,TRADERS,Y,30,365,D1,A1,D2,A2,D3,A3,Prem Adj,EUR,LINEAR");
            // An empty user mode is sent. The SQL check below shows it is bound as TRADERS.
            string body = GetJson("VolQuery", "GetVolQuerySourceInputs", "Request", "{\"EntityId\":0,\"I_strCcyPair\":\"EURUSD\",\"I_strUserMode\":\"\",\"I_strvolset\":\"\",\"_Expirydays\":" + expiryDays + "}");
            // 30 is not above 30, so bucket 1. 365 is past 30 but not past 365, so bucket 2. 366
            // is past 365, so bucket 3. The ATM term is the same bucket's, built from the delta's
            // digit. The smile term comes from VC_Delta_Adj_Type.
            Assert.Equal("{\"I_strInterpolationMethod\":\"LINEAR\",\"I_strSourceDeltaCcy\":\"EUR\",\"I_strSoureATMInputTerm\":\"A" + delta.Substring(1) + "\",\"I_strSoureDeltaInputTerm\":\""
                + delta + "\",\"I_strSoureSmileInputTerm\":\"Prem Adj\"}", body);
            Assert.Contains("@UserMode=TRADERS", _b.SqlOutput);
        }

        [Fact]
        public void Volatility_GetAuditTrailOfVolatilitySurface_AnswersThePairsAuditRows()
        {
            _b.Rows("VolatilitySurface_Audit", "ScreenType,Pair,Tenor,AuditData1ATMOld,AuditData1ATMNew", "VOLSURF,EURUSD,1M,10,10.5");
            // The pair and the two date strings go in one object.
            string body = GetJson("Volatility", "GetAuditTrailOfVolatilitySurface", "VolAuditTrailRequest", "{\"FromDate\":\"01-Dec-2026\",\"Pair\":\"EURUSD\",\"ToDate\":\"15-Dec-2026\"}");
            Assert.StartsWith("[{\"ScreenType\":\"VOLSURF\",\"Pair\":\"EURUSD\",\"Tenor\":\"1M\",\"AuditData1ATMOld\":\"10\",\"AuditData1ATMNew\":\"10.5\",", body);
            // The pair and the dates are bound as given.
            Assert.Contains("@Pair=EURUSD @FromDate=01-Dec-2026 @ToDate=15-Dec-2026", _b.SqlOutput);
        }

        // The saves and deletes, a job a case: the rows as a JSON array (with the other parameters by name), the answer, and what one row's statement sent.
        [Theory]
        [InlineData("DeleteRatesVolTenor", "true", "RatesVolTenorCode WHERE TenorCode = @TenorCode @TenorCode=2W", "Request", "[{\"TenorCode\":\"1W\"},{\"TenorCode\":\"2W\"}]")]
        [InlineData("SaveRatesVolTenorCode", "true", "SET TenorCode = @TenorCode, SrNo = @SrNo WHERE id = @ID @TenorCode=2W @SrNo=1 @ID=7", "Request", "[{\"ID\":7,\"SrNo\":1,\"TenorCode\":\"2W\"}]")]
        [InlineData("SaveRatesVolTenorDetails", "true", "@TenorCode=3W @TenorDays=21", "Request", "[{\"TenorCode\":\"3W\",\"TenorDays\":21}]")]
        [InlineData("SavePremiumSpreadInVolatitlitySurface", "\"SUCCESS\"", "@Bid=0.25 @Ask=0.5 @SelectedOption=BID @Pair=EURUSD @SoftMaturity=1M",
            "Request", "[{\"Pair\":\"EURUSD\",\"Premium_Spread_PC_Ask\":0.5,\"Premium_Spread_PC_Bid\":0.25,\"SoftMaturity\":\"1M\"}]", "SelectedOption", "BID")]
        [InlineData("SaveVolatilitySurfaceData", "true", "@Maturity=30 @s10dP=1.5 @s25dP=0.5 @ATM=10 @s25dC=0.75 @s10dC=2 @Misc1=X @UserID=alice @Pair=EURUSD @SoftMaturity=1M",
            "Request", "[{\"ATM\":10,\"Maturity\":30,\"Misc1\":\"X\",\"SoftMaturity\":\"1M\",\"s10DCall\":2,\"s10DPut\":1.5,\"s25DCall\":0.75,\"s25DPut\":0.5}]", "Request1", "{\"Pair\":\"EURUSD\",\"UserID\":\"alice\"}")]
        [InlineData("SaveVolatilityFavourites", "true", "@CallPut=Call @CcyPair=EURUSD @FixingCode=1M",
            "I_strUserCalculatingVolsLocal", "alice", "Volatilityfavouries", "[{\"CallPut\":\"Call\",\"CcyPair\":\"EURUSD\",\"FixingCode\":\"1M\"}]", "Login", "alice", "FavouriteName", "Mine")]
        public void Volatility_SavesAndDeletes_SendTheRowsOfTheJsonArray(string operation, string expected, string sql, params string[] parameters)
        {
            // After the SQL come the parameters as a flat list of name and JSON pairs for GetJson;
            // most cases send one Request array. SavePremiumSpreadInVolatitlitySurface answers a
            // JSON string rather than a bare true.
            Assert.Equal(expected, GetJson("Volatility", operation, parameters));
            // The SQL text checks one row's statement; for the two-row delete it is the 2W row's.
            Assert.Contains(sql, _b.SqlOutput);
        }
    }
}
