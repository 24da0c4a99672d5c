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

        // A read job a case: the table the query reads (first after FROM), its rows, and the JSON they become.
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
            _b.Rows("CrossDef", "Missing:int", "4");
            Assert.Equal("4", Get("CurrencyPair", "GetMissingPairsCountOfPairFamily"));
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

        // A value of the matching row, or 0 without one.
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
            _b.Rows("RatesSpotRates", "CurrencySpotRate:decimal", "1.25");
            Assert.Equal("1.25", Get("Rates", "FxRate?strCCY1=EUR&strCCY2=USD"));
            Assert.Contains("@Ccy2=USD", _b.SqlOutput);
            Assert.Equal("1", Get("Rates", "FxRate?strCCY1=USD&strCCY2=USD"));
        }
    }
}
