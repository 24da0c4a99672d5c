/*
 * Drives the market data viewer service over SOAP and checks its replies against rows handed to
 * the fixture. Each test first gives the fixture table rows with Rows and then calls an operation
 * through Call or Header, which add the user element and require status 200. It then looks for
 * expected elements in the reply, or for arguments in the fixture's SQL output.
 */
using System;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>162_PelroRioServicesMarketDataViewer: the market data viewer service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MarketDataViewerTests
    {
        private readonly BackEndFixture _b;

        public MarketDataViewerTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Builds the viewer's address and contract for every operation and appends the user
        /// element after the caller's body. It fails the test with the reply text unless the status
        /// is 200, so callers only ever get a successful answer.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("162_PelroRioServicesMarketDataViewer", "MarketDataViewer"), "IMarketDataViewer", operation, body + "<user>tester</user>");
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// The reads that hand their arguments to one query and answer its rows: getcurrencyCode (AssetDef),
        /// getcurrencyPairCode (CrossDef), getHolidayDetails (HolidayCalendar), getCurrencyMMRate (RatesYieldCurve),
        /// getSalesSpreadDetails (RateSet_SalesSpread), getOptionSpreadDetails (RateSet_OptionSpread),
        /// getCurrencyListHolidayCalendarDate (HolidayCalendar), getCurrencyPairHeader (CrossDef).
        /// </summary>
        [Fact]
        public void TheReads_AnswerTheRowsOfTheirQueries()
        {
            _b.Rows("AssetDef", "Code,ActivationFlag", "EUR,1", "GBP,0");
            Assert.Contains("<d4p1:Code>EUR</d4p1:Code>", Call("getcurrencyCode", ""));
            // The GBP row carries ActivationFlag 0, and the assertion expects it to be left out of
            // the answer.
            Assert.DoesNotContain("GBP", Call("getcurrencyCode", ""));

            _b.Rows("CrossDef", "Code,AssetOrder,currencyspotrate", "EUR - USD,Standard,1.1016");
            Assert.Contains("<d4p1:Code>EUR - USD</d4p1:Code>", Call("getcurrencyPairCode", "<Code>EUR</Code>"));
            Assert.Contains("<d4p1:currencyspotrate>1.1016</d4p1:currencyspotrate>", Call("getCurrencyPairHeader", "<CcyPairCode>EUR - USD</CcyPairCode>"));

            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate,HolidayName", "EUR,2027-01-01,New Year", "USD,2027-07-04,Independence");
            // Both holiday rows are present, but the EUR code should narrow the answer to the New
            // Year row.
            string holidays = Call("getHolidayDetails", "<Code>EUR</Code><getfromTodayOrlastMonth>Y</getfromTodayOrlastMonth>");
            Assert.Contains("<d4p1:HolidayName>New Year</d4p1:HolidayName>", holidays);
            Assert.DoesNotContain("Independence", holidays);
            // This looks up by date instead of code: 2027-07-04 matches the USD row only.
            Assert.Contains("<d4p1:HolidayCcy>USD</d4p1:HolidayCcy>", Call("getCurrencyListHolidayCalendarDate", "<strDate>2027-07-04T00:00:00</strDate>"));

            _b.Rows("RatesYieldCurve", "YCCurrency,YCTenorCode,YCRateMid", "EUR,1M  (30),3.15");
            Assert.Contains("<d4p1:YCRateMid>3.15</d4p1:YCRateMid>", Call("getCurrencyMMRate", "<Code>EUR</Code>"));

            _b.Rows("RateSet_SalesSpread", "CurrencyPairMnemonic,RSS_Entity_Id,SalesMaturity,SalesSpread", "EUR - USD,3,1W,0.5", "EUR - USD,4,1W,0.9");
            // Two rows share the pair and maturity, so entity 3 should select the 0.5 spread and
            // drop the entity 4 row.
            string sales = Call("getSalesSpreadDetails", "<ccy>EUR - USD</ccy><strEntityId>3</strEntityId>");
            Assert.Contains("<d4p1:SalesSpread>0.5</d4p1:SalesSpread>", sales);
            Assert.DoesNotContain("0.9", sales);
            _b.Rows("RateSet_OptionSpread", "CurrencyPairMnemonic,Ros_Entity_Id,OptionMaturity,OptionSpread", "EUR - USD,3,1M,0.25");
            Assert.Contains("<d4p1:OptionSpread>0.25</d4p1:OptionSpread>", Call("getOptionSpreadDetails", "<ccy>EUR - USD</ccy><strEntityId>3</strEntityId>"));
        }

        /// <summary>
        /// Returns the first day after the given one that is neither a weekend day nor the holiday;
        /// with DateTime.MinValue as the holiday, only weekends are skipped.
        /// </summary>
        private static DateTime Next(DateTime day, DateTime holiday)
        {
            do day = day.AddDays(1); while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday || day == holiday);
            return day;
        }

        private string Header(string useEntityBasis)
        {
            return Call("getMDCurrencyHeader", "<Code>EUR</Code><Entity>3</Entity><strUseEntityCurrencyBasis>" + useEntityBasis
                + "</strUseEntityCurrencyBasis><getfromTodayOrlastMonth>N</getfromTodayOrlastMonth>");
        }

        [Fact]
        public void getMDCurrencyHeader_PairsTheHeaderColumns_DatesSkipWeekendsAndHolidays_BasisFromTheEntity()
        {
            // The holiday is put on the next working day after today, so first and second must
            // step over it. For example, a Friday today gives a Monday holiday, a Tuesday first
            // and a Wednesday second, and Dates is expected as the three day-of-month numbers
            // joined by commas.
            DateTime today = DateTime.Today, holiday = Next(today, DateTime.MinValue);
            DateTime first = Next(today, holiday), second = Next(first, holiday);
            _b.Rows("AssetDef", "Day Basis,Amt Round", "365,2");
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime,HolidayName", "EUR," + holiday.ToString("yyyy-MM-dd") + ",Feast");
            // The entity basis 366 differs from the asset's 365, so the assertions show which
            // table the Day Basis value came from.
            _b.Rows("Entity_CCY_Basis", "Basis:float", "366");

            string entity = Header("Yes");
            Assert.Contains("<d4p1:RowItemText>Day Basis</d4p1:RowItemText><d4p1:RowItemValue>366</d4p1:RowItemValue>", entity);
            Assert.Contains("<d4p1:RowItemText>Amt Round</d4p1:RowItemText><d4p1:RowItemValue>2</d4p1:RowItemValue>", entity);
            Assert.Contains("<d4p1:RowItemText>Dates</d4p1:RowItemText><d4p1:RowItemValue>" + today.Day + "," + first.Day + "," + second.Day + "</d4p1:RowItemValue>", entity);
            // With the basis flag N, the asset's 365 is expected instead of the entity's 366.
            Assert.Contains("<d4p1:RowItemText>Day Basis</d4p1:RowItemText><d4p1:RowItemValue>365</d4p1:RowItemValue>", Header("N"));

            // With no entity basis row left, flag Y is expected to fall back to 360.
            _b.Rows("Entity_CCY_Basis", "Basis:float");
            Assert.Contains("<d4p1:RowItemText>Day Basis</d4p1:RowItemText><d4p1:RowItemValue>360</d4p1:RowItemValue>", Header("Y"));

            // With no asset row the header cannot be built. The raw Soap call is used because Call
            // would fail the test on the non-200 fault reply.
            _b.Rows("AssetDef", "Day Basis,Amt Round");
            var (_, none) = _b.Soap(_b.Address("162_PelroRioServicesMarketDataViewer", "MarketDataViewer"), "IMarketDataViewer", "getMDCurrencyHeader",
                "<Code>EUR</Code><Entity>3</Entity><strUseEntityCurrencyBasis>N</strUseEntityCurrencyBasis><getfromTodayOrlastMonth>N</getfromTodayOrlastMonth><user>tester</user>");
            Assert.Contains("s:Fault", none);
        }

        [Fact]
        public void getCurrencyBoardRate_ReadsTheRatesOfTheEntitysRateSet()
        {
            // The entity master maps to rate set BOARD1; the OTHER row belongs to a different rate
            // set and must be excluded.
            _b.Rows("Entity_Master", "RateSet_Name,Map_Type", "BOARD1,M");
            _b.Rows("RateSet_RatesMoney", "CurrencyMnemonic,RMY_Entity_Name,MoneyMaturity,MoneyYield,MoneySpread", "EUR,BOARD1,1M,3.1,0.2", "EUR,OTHER,1M,9.9,0.9");

            string body = Call("getCurrencyBoardRate", "<Code>EUR</Code><EntityName>Bank One</EntityName>");

            Assert.Contains("<d4p1:MoneyYield>3.1</d4p1:MoneyYield>", body);
            Assert.DoesNotContain("9.9", body);
            // The SQL output should show the entity name upper-cased on its way into the
            // procedure, and the rate set name coming back as an output parameter.
            string sql = _b.SqlOutput;
            Assert.Contains("@I_strEntityName=BANK ONE", sql);
            Assert.Contains("@O_strRateSetName=BOARD1", sql);
        }

        [Fact]
        public void getPairVolatilityDetails_TheMethodAndSourceChooseTheSurface()
        {
            _b.Rows("RatesVolatilitySmile", "Pair,SoftMaturity,ATM", "EUR - USD,1M,11");
            _b.Rows("VolatilitySurface", "Pair,SoftMaturity,ATM", "EUR - USD,1M,12");
            _b.Rows("VolatilitySurface_Sales", "Pair,SoftMaturity,ATM", "EUR - USD,1M,13");
            _b.Rows("Volatility_Surface_Details", "SoftMaturity,ATM", "30D,14");

            // Each method and source pair should pick one table, told apart by its ATM value. 2005
            // with no source reads RatesVolatilitySmile (11), and CubicSpline with Trader reads
            // VolatilitySurface (12). LINEAR with SALES and SalesVolQuery with DCD both read
            // VolatilitySurface_Sales (13), and 2006 with DCD reads Volatility_Surface_Details
            // (14).
            Func<string, string, string> vol = (method, source) => Call("getPairVolatilityDetails",
                "<ccy>EUR - USD</ccy><strMethod>" + method + "</strMethod><strGetVolSourceMode>" + source + "</strGetVolSourceMode>");
            Assert.Contains("<d4p1:ATM>11</d4p1:ATM>", vol("2005", ""));
            Assert.Contains("<d4p1:ATM>12</d4p1:ATM>", vol("CubicSpline", "Trader"));
            Assert.Contains("<d4p1:ATM>13</d4p1:ATM>", vol("LINEAR", "SALES"));
            Assert.Contains("<d4p1:ATM>13</d4p1:ATM>", vol("SalesVolQuery", "DCD"));
            Assert.Contains("<d4p1:ATM>14</d4p1:ATM>", vol("2006", "DCD"));
        }
    }
}
