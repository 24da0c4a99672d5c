/*
 * Tests the DateCalculation SOAP service in 262_PelroRioServicesDateCalculation for one fixed USD
 * - JPY trade. The constructor seeds the shared fixture with settings, settlement days, pair
 * definitions, holiday rules and a single JPY holiday. Each test then sends a request through Call
 * and checks the date in the SOAP answer, or the SQL that the fixture logged.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 262_PelroRioServicesDateCalculation's DateCalculation, as the host hosts it, on 273's date engine. The rows (as 273's
    /// tests): T+2 settlement, weekends and currency holidays roll forward, a JPY holiday on Tue 15-Dec-2026; trade Fri 11-Dec-2026.
    /// </summary>
    [Collection("BackEnd")]
    public class ServicesDateCalculationTests
    {
        private readonly BackEndFixture _b;

        public ServicesDateCalculationTests(BackEndFixture b)
        {
            _b = b;
            // The flag string is passed as given; these tests only depend on the dates that result
            // from it.
            _b.Settings("UseVolSurfServiceForDateCalculation,N,7,N");
            _b.Rows("Product_Class", "Product_Id,Product_Code,Product_Name", "99,VOLSURF,Volatility surface");
            // Two settlement days in each direction give the T+2 spot. From Fri 11-Dec-2026, two
            // business days land on Tue 15-Dec. That is the JPY holiday, so rolling forward gives
            // the Wed 16-Dec spot and value dates asserted below.
            _b.Rows("Entity_Tradable_Settlement_Days", "DrSettlementDays,CrSettlementDays", "2,2");
            _b.Rows("CrossDef", "Left_USD_Pair,Right_USD_Pair", "EUR - USD,USD - JPY");
            _b.Rows("NetQEN_HolidaySettings", "DateCount:int,DCY_HOL,ACY_HOL,LCY_HOL,HCY_HOL,LCY_WeekEnd_HOL,WeekEnd_Direction,Direction,GCY_HOL,USD_HOL,MonthEnd_direction,GCY_IN_Deal_Pair_HOL,DCD_HOL,VOL_HOL,DCY_NDF_HOL,ACY_NDF_HOL,OptionCut_Ccy_HOL",
                "0,Y,Y,N,N,Y,FORWARD,FORWARD,N,N,FORWARD,Y,N,N,N,N,N");
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime", "JPY,2026-12-15");
            // The lookup table is declared with its column but given no rows.
            _b.Rows("Date_Lookup", "DateLookUpCount:int");
        }

        private (int Status, string Body) Call(string operation, string pair, string tenor, string mode = null)
        {
            // Tenor and pair go into the XML unescaped, so test values must not contain markup.
            // The mode element is added only when a mode is given, so the single-date operations
            // are sent without one.
            string body = "<User>u</User><TenorCode>" + tenor + "</TenorCode><TradeDate>11-Dec-2026</TradeDate><CurrencyPair>" + pair
                + "</CurrencyPair><ProductID>3</ProductID><EntityId>1</EntityId><bnkLocalCurrency>USD</bnkLocalCurrency><DatecalculationLogicparam>LONGDATED</DatecalculationLogicparam>"
                + (mode == null ? "" : "<mode>" + mode + "</mode>");
            var (status, answer) = _b.Soap(_b.Address("262_PelroRioServicesDateCalculation", "DateCalculation"), "IDateCalculation", operation, body);
            // The status is cast to int so that tests can compare it with the literal 200.
            return ((int)status, answer);
        }

        [Fact]
        public void GetExpiryDate_AnswersTheFixingDate()
        {
            // A lower-case pair and tenor expect the same 28-Dec expiry as the upper-case calls.
            // The test therefore checks that case does not change the result.
            var (status, body) = Call("getExpiryDate", "usd - jpy", "2w");
            Assert.True(200 == status, body);
            Assert.Contains("<getExpiryDateResult>28-Dec-2026<", body);
        }

        [Fact]
        public void GetMaturityDate_AnswersTheMaturityDate()
        {
            var (status, body) = Call("getMaturityDate", "USD - JPY", "2W");
            Assert.True(200 == status, body);
            // Spot Wed 16-Dec plus two weeks gives Wed 30-Dec. The 28-Dec expiry in the test above
            // is two business days before it (Mon 28, Tue 29).
            Assert.Contains("<getMaturityDateResult>30-Dec-2026<", body);
        }

        [Fact]
        public void GetSpotDate_AnswersTheSpotDate()
        {
            var (status, body) = Call("getSpotDate", "USD - JPY", "2W");
            Assert.True(200 == status, body);
            Assert.Contains("<getSpotDateResult>16-Dec-2026<", body);
        }

        [Fact]
        public void GetValueDate_AnswersTheValueDate()
        {
            var (status, body) = Call("getValueDate", "USD - JPY", "2W");
            Assert.True(200 == status, body);
            Assert.Contains("<getValueDateResult>16-Dec-2026<", body);
        }

        [Fact]
        public void CalculateDates_OtherModeJoinsSpotValueFixingAndMaturity()
        {
            var (status, body) = Call("calculateDatesWithProductIDEntityID", "USD - JPY", "2W", "ALL");
            Assert.True(200 == status, body);
            // Mode ALL returns one comma-joined string in the order spot, value, fixing, maturity.
            Assert.Contains(">16-Dec-2026,16-Dec-2026,28-Dec-2026,30-Dec-2026<", body);
        }

        [Fact]
        public void OneCurrency_IsPairedWithItself()
        {
            var (status, body) = Call("getSpotDate", " jpy ", "2W");
            Assert.True(200 == status, body);
            // The padded, lower-case single currency is checked only through the logged SQL
            // parameter. It must arrive trimmed, upper-cased and paired with itself.
            Assert.Contains("@CurrencyPair=JPY - JPY", _b.SqlOutput);
        }
    }
}
