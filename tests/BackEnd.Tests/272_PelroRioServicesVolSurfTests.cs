using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>272_PelroRioServicesVolSurf, as the host hosts it (REST, every operation a WebGet).</summary>
    [Collection("BackEnd")]
    public class VolSurfServicesTests
    {
        private const string Part = "272_PelroRioServicesVolSurf";
        private readonly BackEndFixture _b;

        public VolSurfServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Get(string service, string operation)
        {
            using (var client = new WebClient())
            {
                return client.DownloadString(_b.Address(Part, service) + "/" + operation);
            }
        }

        [Fact]
        public void HostOpensEveryServiceOfThePart()
        {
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
            _b.Rows(table, header, row);
            Assert.Contains(expected, Get(service, operation));
        }

        [Fact]
        public void GetPairFamilySpreadDetails_CarriesTheSpreadsAndIds()
        {
            _b.Rows("Pair_Family_Spread", "Child_Pair,Parent_Pair,PCS_Type,Spread_1M:decimal,PFS_Id:int", "EURJPY,EURUSD,C,0.5,9");
            string body = Get("CurrencyPair", "GetPairFamilySpreadDetails");
            Assert.Contains("\"PCS_Type\":\"C\"", body);
            Assert.Contains("\"PFS_Id\":9", body);
            Assert.Contains("\"Parent_Pair\":\"EURUSD\"", body);
            Assert.Contains("\"Spread_1M\":0.5", body);
        }

        [Fact]
        public void GetMissingPairsCountOfPairFamily_AnswersTheCount()
        {
            _b.Rows("CrossDef", "Code", "EURUSD", "USDJPY");
            Assert.Equal("2", Get("CurrencyPair", "GetMissingPairsCountOfPairFamily"));
        }

        [Fact]
        public void GetAssetDefYearBasisShortTerm_TakesTheAssetFromTheQueryString()
        {
            _b.Rows("AssetDef", "Code,yearbasisshortterm:int", "JPY,365");
            Assert.Equal("365", Get("CurrencyPair", "GetAssetDefYearBasisShortTerm?Asset1=JPY"));
            Assert.Contains("@Asset1=JPY", _b.SqlOutput);
        }
    
        [Fact]
        public void PairFamily_PCSTypeOfAChildAndTheSmileChildrenOfAParent()
        {
            _b.Rows("Pair_Family_Spread", "Child_Pair,Parent_Pair,PCS_Type", "EURJPY,EURUSD,C", "EURCHF,EURUSD,P", "GBPUSD,EURUSD,C", "AUDJPY,AUDUSD,C");
            Assert.Equal("\"P\"", Get("CurrencyPair", "GetPCSType?Currency=EURCHF"));
            Assert.Equal("\"EURJPY,GBPUSD\"", Get("CurrencyPair", "GetChildPairFromPairFamilySpread?Currency=EURUSD"));
        }

        // The standard order of a pair tried both ways, else XXX.
        [Theory]
        [InlineData("Asset1=USD&Asset2=EUR", "{\"c1\":\"EUR\",\"c2\":\"USD\",\"strPair\":\"EUR - USD\"}")]
        [InlineData("Asset1=EUR&Asset2=GBP", "{\"c1\":\"XXX\",\"c2\":\"XXX\",\"strPair\":\"XXX - XXX\"}")]
        public void GetGoodOrderPair_TriesBothOrders(string query, string expected)
        {
            _b.Rows("CrossDef", "Asset1,Asset2,AssetOrder", "EUR,USD,STANDARD", "USD,EUR,REVERSE");
            Assert.Equal(expected, Get("CurrencyPair", "GetGoodOrderPair?" + query));
        }

        [Fact]
        public void GetRateInterpolationBasisForCurrency_DefaultsToDepo()
        {
            _b.Rows("AssetDef", "Code,RateInterpolationBasis", "EUR,SWAP", "JPY,");
            Assert.Equal("{\"Ccy1\":\"SWAP\",\"Ccy2\":\"DEPO\"}", Get("CurrencyPair", "GetRateInterpolationBasisForCurrency?I_strCcy1=EUR&I_strCcy2=JPY"));
        }

        // A value of the matching row, or 0 without one (GetDecimalRateFromCrossDef, GetCurrencyDaysInYear).
        [Theory]
        [InlineData("GetDecimalRateFromCrossDef?Asset1=USD&Asset2=JPY", "3")]
        [InlineData("GetDecimalRateFromCrossDef?Asset1=EUR&Asset2=GBP", "0")]
        [InlineData("CurrencyDaysInYear?I_strCCY=JPY", "\"365\"")]
        public void ScalarReads_AnswerTheValueOrZero(string operation, string expected)
        {
            _b.Rows("CrossDef", "Asset1,Asset2,DecimalRate:int", "EUR,USD,5", "USD,JPY,3");
            _b.Rows("CurrencyDetails", "CurrencyMnemonic,CurrencyDaysInYear:int", "JPY,365");
            Assert.Equal(expected, Get("CurrencyPair", operation));
        }

        [Fact]
        public void Volatility_GetMaturityFromVolatilitySurface_ReadsThePairsMaturities()
        {
            _b.Rows("VolatilitySurface", "Maturity:int,SoftMaturity", "30,1M", "91,3M");
            Assert.Equal("[{\"Maturity\":30,\"SoftMaturity\":\"1M\"},{\"Maturity\":91,\"SoftMaturity\":\"3M\"}]",
                Get("Volatility", "GetMaturityFromVolatilitySurface?strccy=EURUSD"));
            Assert.Contains("@Pair=EURUSD", _b.SqlOutput);
        }

        [Fact]
        public void Volatility_DeleteVolatilityFavourites_DeletesTheLoginsFavourite()
        {
            Assert.Equal("true", Get("Volatility", "DeleteVolatilityFavourites?Login=alice&strccy=EURUSD&FavouriteName=Mine"));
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
            _b.Rows("RatesMoney", "Xaxis:int,Yaxis:decimal", "30,1", "90,3");
            _b.Rows("AssetDef", "Code,yearbasisshortterm:int", "USD,360");
            Assert.StartsWith(expected, Get("Rates", operation));
        }

        // With swap interpolation the EUR forward points (shifted by the pair's point shift) at 60 days, over the spot,
        // and the USD rate at 60 days give the implied EUR rate: 100*360/60*((1+0.007/1.25)*(1+2.3*60/100/360)-1).
        [Fact]
        public void Rates_GetInterestRateNew_ImpliesTheRateFromTheSwapPoints()
        {
            _b.Rows("RatesYieldCurve", "YCCurrency,YCMasterCurveYN,Xaxis:int,Yaxis:decimal", "EUR,Y,30,40", "EUR,Y,90,100", "USD,Y,30,2", "USD,Y,90,2.6");
            _b.Rows("CrossDef", "PointShift:int,Asset1,Asset2,AssetOrder", "4,EUR,USD,STANDARD");
            _b.Rows("AssetDef", "Code,yearbasisshortterm:int", "USD,360", "EUR,360");
            Assert.StartsWith("5.672", Get("Rates", "GetInterestRate_New_volquery?Ccy=EUR&Days=60&SingleRateYN=N&BidMidAskBMA=M&blnApplySwapInterpolation=true&blnUSDOnLSet=true&dblSpotRate=1.25"));
        }

        [Fact]
        public void Rates_GetFxRate_AnswersTheLatestSpotOrOneForTheSameCurrency()
        {
            // Operation: GetFxRate
            _b.Rows("RatesSpotRates", "CurrencySpotRate:decimal", "1.25");
            Assert.Equal("1.25", Get("Rates", "FxRate?strCCY1=EUR&strCCY2=USD"));
            Assert.Contains("@Ccy2=USD", _b.SqlOutput);
            Assert.Equal("1", Get("Rates", "FxRate?strCCY1=USD&strCCY2=USD"));
        }

        // A dealer's favourite names: filtered by name and by the pairs (the list passed as one quoted list) when both are given, else all of them.
        [Fact]
        public void GetFavouriteNameOfLoginMappedPairs_FiltersByNameOnlyWithNameAndPairs()
        {
            _b.Rows("PairControlSummary_Favourites", "PCSF_DealerLoginName,PCSF_Name,PCSFName", "bob,Mine,Mine", "bob,Other,Other");
            Assert.Equal("[{\"PCSFName\":\"Mine\"}]", Get("CurrencyPair", "GetFavouriteNameOfLoginMappedPairs?DealerName=bob&PCSFName=Mine&PCSF_CCY=EURUSD,USDJPY"));
            Assert.Contains("@arrCCY=EURUSD','USDJPY", _b.SqlOutput);
            Assert.Equal("[{\"PCSFName\":\"Mine\"},{\"PCSFName\":\"Other\"}]", Get("CurrencyPair", "GetFavouriteNameOfLoginMappedPairs?DealerName=bob&PCSFName=&PCSF_CCY="));
        }

        // The parent pairs ('-separated) and the ids to delete (comma-separated) go one parameter an item.
        [Fact]
        public void PairFamilySpread_ListsGoOneParameterAnItem()
        {
            _b.Rows("Pair_Family_Spread", "Child_Pair,PFS_Id:int", "EURJPY,9");
            Assert.Equal("[{\"Child_Pair\":\"EURJPY\",\"PFS_Id\":9}]", Get("CurrencyPair", "GetChildPairOfFamilySpread?Parent_pair=EURUSD%27,%27AUDUSD"));
            Assert.Contains("@Parent_Pair1=AUDUSD", _b.SqlOutput);
            Assert.Equal("true", Get("CurrencyPair", "DeletePairFamilySpread?intPSFid=3,%205"));
            Assert.Contains("@PFS_Id1=5", _b.SqlOutput);
        }

        // With an identity PFS_Id one INSERT..SELECT adds the missing pairs; without, each missing pair is inserted under the next id.
        [Fact]
        public void SaveMissingPairsOfPairFamily_InsertsTheMissingPairs()
        {
            _b.Rows("CrossDef", "Code", "EURJPY", "GBPJPY");
            _b.Rows("Pair_Family_Spread", "PFS_Id:int", "7");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            Assert.Equal("true", Get("CurrencyPair", "SaveMissingPairsOfPairFamily"));
            Assert.Contains("Pair_Family_Spread (Child_Pair)", _b.SqlOutput);
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            Assert.Equal("true", Get("CurrencyPair", "SaveMissingPairsOfPairFamily"));
            string sql = _b.SqlOutput;
            Assert.Contains("values(8,@Child_Pair)", sql);
            Assert.Contains("@Child_Pair=GBPJPY", sql);
        }

        // The operations taking a request object or array: each parameter by its name in the query string, an object or array as JSON.
        private string GetWithJson(string service, string operation, params string[] nameValues)
        {
            return Get(service, operation + "?" + string.Join("&", System.Array.ConvertAll(nameValues,
                p => p.Substring(0, p.IndexOf('=') + 1) + System.Uri.EscapeDataString(p.Substring(p.IndexOf('=') + 1)))));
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
            _b.Rows("RatesYieldCurve", "YCCURRENCY,QUOTED_USD_IR_DAYS:int,BID_USD_IR:decimal,ASK_USD_IR:decimal,MID_USD_IR:decimal,YCTenorDays:int,YCRATEMID:decimal",
                "USD,30,2,2,2,30,2", "USD,365,2,2,2,365,2");
            _b.Rows("CrossDef", "Interpolation_Method,Code,Delta_Reference_Ccy,Source_Smile_Input_Term,Source_Delta_Type_Term,Source_ATM_Type_Term",
                "LINEAR,EUR - USD,EUR,Non Prem Adj,Spot Delta,ATM Fwd");
            _b.Rows("VolatilitySurface", "RCount:int,Pair,Maturity:decimal,SoftMaturity,s10dC:decimal,s25dC:decimal,ATM:decimal,s25dP:decimal,s10dP:decimal,Misc1,Premium_Spread_PC_Bid:decimal,Premium_Spread_PC_Ask:decimal,Premium_Spread_To_Use,cmpResult:int",
                "3,EUR - USD,30,1M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,91,3M,0,0,10,0,0,,0,0,0,0", "3,EUR - USD,365,1Y,0,0,10,0,0,,0,0,0,0");
        }

        // One query of the engine: its vols and its flag (PS_SUCCESSFUL) as the sanity response.
        [Fact]
        public void VolQuery_PublishVolQueryDetails_AnswersTheEnginesVolsAndFlag()
        {
            FlatEurUsdSurface();
            string body = GetWithJson("VolQuery", "PublishVolQueryDetails", "Request=" + VolQueryRequest);
            Assert.Contains("\"OutputATMVolPC\":[10,", body);
            Assert.Contains("\"OutputMidVolPC\":[10,", body);
            Assert.Contains("\"RequestStatus\":true", body);
            Assert.Contains("\"SanityResponse\":1,", body);
        }

        // The delta neutral strike: the forward by interest parity on the rates of the first query (both 2: the spot),
        // times exp(+0.5 * ATM vol^2 * T) without premium adjustment, T = 45 fixing days / 360.
        [Fact]
        public void VolQuery_GetVolAndIRDetails_QuotesAgainAtTheDeltaNeutralStrike()
        {
            FlatEurUsdSurface();
            string body = GetWithJson("VolQuery", "GetVolAndIRDetails", "Request=" + VolQueryRequest);
            Assert.Contains("\"InputIR1\":[2,0],\"InputIR2\":[2,0]", body);
            var m = System.Text.RegularExpressions.Regex.Match(body, "\"DNS_Strikerate\":([^,]*),");
            Assert.Equal(1.1 * System.Math.Exp(0.5 * 0.1 * 0.1 * 45 / 360), double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 12);
            Assert.Contains("\"OutputATMVolPC\":[10,", body);
        }

        // The daily vols from the first quoted maturity (30 days) on, as many as the surface spans up to the 365-day horizon:
        // the first carries the variance of its 30 days, sqrt(100 * 30), the rest the flat 10.
        [Fact]
        public void VolQuery_DailyVolDetails_AsksTheEngineUpToTheHorizon()
        {
            FlatEurUsdSurface();
            string body = GetWithJson("VolQuery", "DailyVolDetails",
                "Request=" + VolQueryRequest.Replace("\"DeltaAdjType\":\"Non Prem Adj\",", "").Replace("\"InputFixingDays\":[45],\"InputForwardDays\":[47],", ""));
            string[] daily = System.Text.RegularExpressions.Regex.Match(body, "\"OutputDailyVol\":\\[([^\\]]*)\\]").Groups[1].Value.Split(',');
            Assert.Equal(System.Math.Sqrt(100 * 30), double.Parse(daily[30], System.Globalization.CultureInfo.InvariantCulture), 9);
            Assert.Equal(new[] { "0", "10", "10", "0" }, new[] { daily[29], daily[31], daily[365], daily[366] });
            Assert.Contains("\"responseMsg\":true", body);
        }

        [Fact]
        public void VolQuery_VolDetail_AnswersTheProceduresRowsForTheRequest()
        {
            _b.Rows("usp_PelroRio_VOLSRF", "SoftMaturity,Maturity,ATM,CurrencyPair", "1M,30,10.5,EURUSD");
            string body = GetWithJson("VolQuery", "VolDetail", "Request=[{\"BankLocalCurrency\":\"USD\",\"CheckHomeLocalCcyHoliday\":true,\"CurrencyPair\":\"EURUSD\","
                + "\"DCDDEN_CheckValueDateHolidayForTPlus0Deal\":false,\"DateCalculationLogic\":\"FIXINGFIRST\",\"EnableDynamicWeekendCheck\":false,\"EnableModifiedFollowingLogic\":true,"
                + "\"EnableMonthEndConcept\":false,\"EnableMonthEndConceptForFixingFirst\":false,\"EnableMonthEndConceptForYear\":false,\"EntityId\":0,\"IsRollOverMode\":true,"
                + "\"RollOverValueDate\":false,\"RollOverValueDays\":2,\"TradeDate\":\"\\/Date(1797336000000)\\/\",\"UseDateLookUp\":true,\"UseSoftTenorForCalc\":false}]");
            Assert.StartsWith("[{\"ATM\":\"10.5\",\"CurrencyPair\":\"EURUSD\",", body);
            Assert.Contains("\"SoftMaturity\":\"1M\"", body);
            Assert.Contains("@I_Pair=EURUSD @EntityId=0 @BankLocalCurrency=USD @Date=15-Dec-2026 @DateCalculationLogic=FIXINGFIRST @UseDateLookUp=Y @RollOver_ValueDays=2", _b.SqlOutput);
        }

        // The dates come back from the date procedure; the days are counted from them: expiry from the trade date to fixing,
        // forward from spot to maturity, deposit from value date to maturity. The tenor goes as days (1M from 15 Dec: 31); without a settlement row both sides settle in 2 days.
        [Fact]
        public void VolQuery_GetCalculatedDates_CountsTheDaysOfTheProceduresDates()
        {
            _b.Rows("usp_PelroRio_Date_Calculation_Metadata_Based", "Spot_Date,Value_Date,Fixing_Date,Maturity_Date,DateLookUpUsedYN", "17-Dec-2026,18-Dec-2026,13-Jan-2027,15-Jan-2027,N");
            string body = GetWithJson("VolQuery", "GetCalculatedDates", "Request={\"Ccy1\":\"EUR\",\"Ccy2\":\"USD\",\"EntityID\":0,\"sProductId\":1,\"strTenorCode\":\"1M\",\"strTransactionDate\":\"15-Dec-2026\"}");
            Assert.Equal("[{\"DepositDays\":\"28\",\"ExpiryDays\":\"29\",\"FixingDate\":\"13-Jan-2027\",\"FwdDays\":\"29\",\"IsDateLookUpUsed\":\"N\","
                + "\"MaturityDate\":\"15-Jan-2027\",\"SpotDate\":\"17-Dec-2026\",\"ValueDate\":\"18-Dec-2026\"}]", body);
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
            _b.Rows("VolatilitySurface_Conventions", "VC_Pair,VC_Mode,VC_MISC1,VC_Bucket1_Tenor_Days:int,VC_Bucket3_Tenor_Days:int,VC_Bucket1_Delta_Convention,VC_Bucket1_ATM_Convention,"
                + "VC_Bucket2_Delta_Convention,VC_Bucket2_ATM_Convention,VC_Bucket3_Delta_Convention,VC_Bucket3_ATM_Convention,VC_Delta_Adj_Type,VC_Delta_Ccy,VC_Interpolation_Method_Time",
                "EURUSD,TRADERS,Y,30,365,D1,A1,D2,A2,D3,A3,Prem Adj,EUR,LINEAR");
            string body = GetWithJson("VolQuery", "GetVolQuerySourceInputs", "Request={\"EntityId\":0,\"I_strCcyPair\":\"EURUSD\",\"I_strUserMode\":\"\",\"I_strvolset\":\"\",\"_Expirydays\":" + expiryDays + "}");
            Assert.Equal("{\"I_strInterpolationMethod\":\"LINEAR\",\"I_strSourceDeltaCcy\":\"EUR\",\"I_strSoureATMInputTerm\":\"A" + delta.Substring(1) + "\",\"I_strSoureDeltaInputTerm\":\""
                + delta + "\",\"I_strSoureSmileInputTerm\":\"Prem Adj\"}", body);
            Assert.Contains("@UserMode=TRADERS", _b.SqlOutput);
        }

        [Fact]
        public void Volatility_GetAuditTrailOfVolatilitySurface_AnswersThePairsAuditRows()
        {
            _b.Rows("VolatilitySurface_Audit", "ScreenType,Pair,Tenor,AuditData1ATMOld,AuditData1ATMNew", "VOLSURF,EURUSD,1M,10,10.5");
            string body = GetWithJson("Volatility", "GetAuditTrailOfVolatilitySurface", "VolAuditTrailRequest={\"FromDate\":\"01-Dec-2026\",\"Pair\":\"EURUSD\",\"ToDate\":\"15-Dec-2026\"}");
            Assert.StartsWith("[{\"ScreenType\":\"VOLSURF\",\"Pair\":\"EURUSD\",\"Tenor\":\"1M\",\"AuditData1ATMOld\":\"10\",\"AuditData1ATMNew\":\"10.5\",", body);
            Assert.Contains("@Pair=EURUSD @FromDate=01-Dec-2026 @ToDate=15-Dec-2026", _b.SqlOutput);
        }

        // The saves and deletes, a job a case: the rows as a JSON array (with the other parameters by name), the answer, and what one row's statement sent.
        [Theory]
        [InlineData("DeleteRatesVolTenor", "true", "RatesVolTenorCode WHERE TenorCode = @TenorCode @TenorCode=2W", "Request=[{\"TenorCode\":\"1W\"},{\"TenorCode\":\"2W\"}]")]
        [InlineData("SaveRatesVolTenorCode", "true", "SET TenorCode = @TenorCode, SrNo = @SrNo WHERE id = @ID @TenorCode=2W @SrNo=1 @ID=7", "Request=[{\"ID\":7,\"SrNo\":1,\"TenorCode\":\"2W\"}]")]
        [InlineData("SaveRatesVolTenorDetails", "true", "@TenorCode=3W @TenorDays=21", "Request=[{\"TenorCode\":\"3W\",\"TenorDays\":21}]")]
        [InlineData("SavePremiumSpreadInVolatitlitySurface", "\"SUCCESS\"", "@Bid=0.25 @Ask=0.5 @SelectedOption=BID @Pair=EURUSD @SoftMaturity=1M",
            "Request=[{\"Pair\":\"EURUSD\",\"Premium_Spread_PC_Ask\":0.5,\"Premium_Spread_PC_Bid\":0.25,\"SoftMaturity\":\"1M\"}]", "SelectedOption=BID")]
        [InlineData("SaveVolatilitySurfaceData", "true", "@Maturity=30 @s10dP=1.5 @s25dP=0.5 @ATM=10 @s25dC=0.75 @s10dC=2 @Misc1=X @UserID=alice @Pair=EURUSD @SoftMaturity=1M",
            "Request=[{\"ATM\":10,\"Maturity\":30,\"Misc1\":\"X\",\"SoftMaturity\":\"1M\",\"s10DCall\":2,\"s10DPut\":1.5,\"s25DCall\":0.75,\"s25DPut\":0.5}]", "Request1={\"Pair\":\"EURUSD\",\"UserID\":\"alice\"}")]
        [InlineData("SaveVolatilityFavourites", "true", "@CallPut=Call @CcyPair=EURUSD @FixingCode=1M",
            "I_strUserCalculatingVolsLocal=alice", "Volatilityfavouries=[{\"CallPut\":\"Call\",\"CcyPair\":\"EURUSD\",\"FixingCode\":\"1M\"}]", "Login=alice", "FavouriteName=Mine")]
        public void Volatility_SavesAndDeletes_SendTheRowsOfTheJsonArray(string operation, string expected, string sql, params string[] parameters)
        {
            Assert.Equal(expected, GetWithJson("Volatility", operation, parameters));
            Assert.Contains(sql, _b.SqlOutput);
        }
    }
}
