/*
 * Tests the volsurf date operations over SOAP against one fixed market: a Friday trade, T+2
 * settlement, a JPY holiday and a EUR - USD / USD - JPY cross. The constructor stages the settings
 * and tables that every test shares, and some tests stage more rows on top of them. Settings,
 * Request and Batch build the request XML, with members kept in alphabetical order and the tenor
 * and ID spliced in at their places. Call sends the request and rewrites midnight times so that
 * the date assertions match.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 273_PelroRioServiceVolsurfDateCalcul's VolsurfDateCalculation, as the host hosts it. The rows: T+2/M-2 settlement,
    /// weekends and deposit/alternate currency holidays roll forward, a JPY holiday on Tue 15-Dec-2026; trade Fri 11-Dec-2026.
    /// So USD - JPY spots on Wed 16-Dec; a 2W tenor matures on Wed 30-Dec and fixes two days before, on Mon 28-Dec.
    /// </summary>
    [Collection("BackEnd")]
    public class VolsurfDateCalculationTests
    {
        /// <summary>
        /// Namespace of the service's data contracts, bound to the a: prefix in every request
        /// element built below.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.Service.VolsurfDateCalculation";
        /// <summary>
        /// Namespace of serialized string arrays; Batch uses it for the list-valued CurrencyPair,
        /// TenorCode and ID members.
        /// </summary>
        private const string Arr = "http://schemas.microsoft.com/2003/10/Serialization/Arrays";
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit builds a new instance for each test, so these stagings run before every test in
        /// the class.
        /// </summary>
        public VolsurfDateCalculationTests(BackEndFixture b)
        {
            _b = b;
            // The only setting these jobs need: dates from the volsurf rows below.
            _b.Settings("UseVolSurfServiceForDateCalculation,N,7,N");
            // The VOLSURF product row, with Product_Id 99.
            _b.Rows("Product_Class", "Product_Id,Product_Code,Product_Name", "99,VOLSURF,Volatility surface");
            // Two settlement days on each side give the T+2 spot: from Fri 11-Dec, Mon 14 is day
            // one, and Tue 15 is a JPY holiday, so day two is Wed 16.
            _b.Rows("Entity_Tradable_Settlement_Days", "DrSettlementDays,CrSettlementDays", "2,2");
            // Places EUR - USD as the left USD leg and USD - JPY as the right one;
            // CrossPair_TakesTheLaterSpotOfItsUsdLegs relies on this.
            _b.Rows("CrossDef", "Left_USD_Pair,Right_USD_Pair", "EUR - USD,USD - JPY");
            // DateCount answers the count of date modes, which the same table serves.
            _b.Rows("NetQEN_HolidaySettings", "DateCount:int,DCY_HOL,ACY_HOL,LCY_HOL,HCY_HOL,LCY_WeekEnd_HOL,WeekEnd_Direction,Direction,GCY_HOL,USD_HOL,MonthEnd_direction,GCY_IN_Deal_Pair_HOL,DCD_HOL,VOL_HOL,DCY_NDF_HOL,ACY_NDF_HOL,OptionCut_Ccy_HOL",
                "0,Y,Y,N,N,Y,FORWARD,FORWARD,N,N,FORWARD,Y,N,N,N,N,N");
            // The only holiday: JPY on Tue 15-Dec-2026. It moves the USD - JPY spot and leaves EUR
            // - USD alone.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime", "JPY,2026-12-15");
            // Only the count column, with no rows, so no lookup dates exist unless
            // DateLookUp_TakesTheDatesFromTheLookupTable stages one.
            _b.Rows("Date_Lookup", "DateLookUpCount:int");
        }

        // The request's settings after the pair (members in the serializer's order); the tenor goes in before TodayDate.
        private static string Settings(string logic, string lookUp, string pair)
        {
            // Members are in ordinal alphabetical order, as the data-contract serializer reads
            // them: CurrencyPair falls between CheckHomeLocalCcyHoliday and DCDDEN_..., TenorCode
            // before TodayDate, and ID before IsRollOverMode. Every splice in Request, Batch and
            // the tests keeps that order.
            return "<a:BankLocalCurrency>USD</a:BankLocalCurrency><a:CheckHomeLocalCcyHoliday>N</a:CheckHomeLocalCcyHoliday>" + pair
                + "<a:DCDDEN_CheckValueDateHolidayForTPlus0Deal>Y</a:DCDDEN_CheckValueDateHolidayForTPlus0Deal><a:DateCalculationLogic>" + logic + "</a:DateCalculationLogic>"
                + "<a:EnableDynamicWeekendCheck>N</a:EnableDynamicWeekendCheck><a:EnableMonthEndConceptForFixingFirst>N</a:EnableMonthEndConceptForFixingFirst><a:EntityId>1</a:EntityId>"
                + "<a:IsRollOverMode>0</a:IsRollOverMode><a:Product_Id>3</a:Product_Id><a:RollOver_ValueDate></a:RollOver_ValueDate><a:RollOver_ValueDays>0</a:RollOver_ValueDays>"
                + "<a:TodayDate>11-Dec-2026</a:TodayDate><a:UseDateLookUp>" + lookUp + "</a:UseDateLookUp><a:UseSoftTenorForCalc>N</a:UseSoftTenorForCalc>";
        }

        // A DC_DateCalculationRequest for one pair and tenor.
        private static string Request(string name, string pair, string tenor, string logic = "LONGDATED", string lookUp = "N")
        {
            // The name is the operation's parameter element: objRequest for calculateSpotDate,
            // Request for the rest. The tenor is spliced in by replacing the TodayDate start tag.
            return "<" + name + " xmlns:a=\"" + Dc + "\">" + Settings(logic, lookUp, "<a:CurrencyPair>" + pair + "</a:CurrencyPair>")
                .Replace("<a:TodayDate>", "<a:TenorCode>" + tenor + "</a:TenorCode><a:TodayDate>") + "</" + name + ">";
        }

        // A DC_DateCalculationRequestForYieldCurveDayCount (or ..ForPublishMatrix, which has no ID) for USD - JPY 2W.
        private static string Batch(bool withId = true)
        {
            // The batch contract takes lists, so the pair, and below the tenor and ID, are each
            // one-item string arrays.
            string pair = "<a:CurrencyPair xmlns:b=\"" + Arr + "\"><b:string>USD - JPY</b:string></a:CurrencyPair>";
            string s = Settings("LONGDATED", "N", pair).Replace("<a:TodayDate>", "<a:TenorCode xmlns:b=\"" + Arr + "\"><b:string>2W</b:string></a:TenorCode><a:TodayDate>");
            // Only the yield-curve-day-count contract carries ID, so Batch(false) leaves it out
            // for the publish-matrix operation.
            if (withId) s = s.Replace("<a:IsRollOverMode>", "<a:ID xmlns:b=\"" + Arr + "\"><b:string>5</b:string></a:ID><a:IsRollOverMode>");
            return "<Request xmlns:a=\"" + Dc + "\">" + s + "</Request>";
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // The status is returned rather than asserted, so
            // PublishMatrix_PairWithoutSeparatorIsAFault can expect a 500.
            var (status, answer) = _b.Soap(_b.Address("273_PelroRioServiceVolsurfDateCalcul", "VolsurfDateCalculation"), "IVolsurfDateCalculation", operation, body);
            // Dates are formatted by the pool thread's culture, which 024's and 137's jobs set to "en": its midnight read as the host's.
            return ((int)status, System.Text.RegularExpressions.Regex.Replace(answer, "(/20[0-9][0-9]) 12:00:00 AM<", "$1 00:00:00<"));
        }

        [Fact]
        public void GetProductDetails_AnswersTheProductRows()
        {
            _b.Rows("Product_Class", "Product_Id,Product_Code,Product_Name", "7,FXO,FX Option");
            var (status, body) = Call("getProductDetails", "<ProductCode>FXO</ProductCode><user>u</user><pageImplemented>p</pageImplemented><currencyPair>USDJPY</currencyPair>");
            Assert.True(200 == status, body);
            Assert.Contains("Product_Code>FXO<", body);
            Assert.Contains("Product_Id>7<", body);
            Assert.Contains("Product_Name>FX Option<", body);
            Assert.Contains("@ProductCode=FXO", _b.SqlOutput);
        }

        /// <summary>
        /// The two good days after Fri 11-Dec are Mon 14-Dec and Wed 16-Dec, because Tue 15-Dec is
        /// the JPY holiday.
        /// </summary>
        [Fact]
        public void CalculateSpotDate_StepsTwoGoodDaysPastTheWeekendAndTheHoliday()
        {
            var (status, body) = Call("calculateSpotDate", Request("objRequest", "USD - JPY", "SPOT") + "<pageImplemented>p</pageImplemented><user>u</user>");
            Assert.True(200 == status, body);
            Assert.Contains("<calculateSpotDateResult>16-Dec-2026<", body);
        }

        /// <summary>
        /// Spot 16-Dec plus 2W gives 30-Dec. Stepping two good days back, Tue 29 and then Mon 28,
        /// gives the fixing. Maturity counts days from trade to fixing, 11-Dec to 28-Dec, so 17.
        /// </summary>
        [Fact]
        public void GetDatesThroughTenor_LongDatedMaturesFromSpotAndFixesBeforeIt()
        {
            var (status, body) = Call("getDatesThroughTenor", Request("Request", "USD - JPY", "2W") + "<OptionCut></OptionCut>");
            Assert.True(200 == status, body);
            Assert.Contains("Spot_Date>12/16/2026 00:00:00<", body);
            Assert.Contains("Maturity_Date>12/30/2026 00:00:00<", body);
            Assert.Contains("Fixing_Date>12/28/2026 00:00:00<", body);
            Assert.Contains("Maturity>17<", body);
        }

        /// <summary>
        /// Fixing Mon 11-Jan-2027 plus two good days, Tue 12 and Wed 13, matures on 13-Jan-2027.
        /// </summary>
        [Fact]
        public void GetMaturityFixingDate_MaturesTwoGoodDaysAfterTheFixing()
        {
            var (status, body) = Call("getMaturityFixingDate", Request("Request", "USD - JPY", "1M")
                + "<FixingMaturityDate>11-Jan-2027</FixingMaturityDate><OptionCut></OptionCut><getMaturity>true</getMaturity><pageImplemented>p</pageImplemented><user>u</user>");
            Assert.True(200 == status, body);
            Assert.Contains("<getMaturityFixingDateResult>13-Jan-2027<", body);
        }

        /// <summary>
        /// YCTenorDays is 17 (11-Dec to fixing 28-Dec). YCTenorStartPoint is 5 (11-Dec to spot
        /// 16-Dec). The staged ID 5 is echoed back.
        /// </summary>
        [Fact]
        public void GetDatesCountForVolatiltySurface_CountsFromTodayToFixingAndToSpot()
        {
            var (status, body) = Call("getDatesCountForVolatiltySurface", Batch() + "<strDebugOnOff>N</strDebugOnOff>");
            Assert.True(200 == status, body);
            Assert.Contains("ID>5<", body);
            Assert.Contains("YCTenorDays>17<", body);
            Assert.Contains("YCTenorStartPoint>5<", body);
        }

        /// <summary>
        /// 14 is spot 16-Dec to maturity 30-Dec.
        /// </summary>
        [Fact]
        public void GetDatesCountForBoardRate_CountsFromSpotToMaturity()
        {
            var (status, body) = Call("getDatesCountForBoardRate", Batch() + "<strDebugOnOff>N</strDebugOnOff>");
            Assert.True(200 == status, body);
            Assert.Contains("RMY_Tenor_Days>14<", body);
        }

        /// <summary>
        /// The same 14 days, counted from the value date, which is the spot 16-Dec here, to the
        /// 30-Dec maturity. The start point is again 5.
        /// </summary>
        [Fact]
        public void GetDatesCountForYieldCurve_CountsFromValueDateToMaturity()
        {
            var (status, body) = Call("getDatesCountForYieldCurve", Batch() + "<strDebugOnOff>N</strDebugOnOff>");
            Assert.True(200 == status, body);
            Assert.Contains("YCTenorDays>14<", body);
            Assert.Contains("YCTenorStartPoint>5<", body);
        }

        /// <summary>
        /// The empty tenor element is removed entirely. UseUDTOnPublishVolEditor goes after
        /// UseSoftTenorForCalc to keep alphabetical order. The 2W expiry is filled with the 17 days
        /// to its fixing, 28-Dec.
        /// </summary>
        [Fact]
        public void GetDaysCountForMonthlyVol_FillsEachExpiry()
        {
            string request = Request("Request", "USD - JPY", "").Replace("<a:TenorCode></a:TenorCode>", "").Replace("</a:UseSoftTenorForCalc>", "</a:UseSoftTenorForCalc><a:UseUDTOnPublishVolEditor>N</a:UseUDTOnPublishVolEditor>");
            var (status, body) = Call("getDaysCountForMonthlyVol", request
                + "<respRequest xmlns:a=\"" + Dc + "\"><a:DC_MonthlyVolResponse><a:ExpiryCode>2W</a:ExpiryCode></a:DC_MonthlyVolResponse></respRequest><User>u</User><strDebugOnOff>N</strDebugOnOff>");
            Assert.True(200 == status, body);
            Assert.Contains("ExpiryDays>17<", body);
            Assert.Contains("ExpiryDate>28-Dec-2026<", body);
        }

        /// <summary>
        /// The reverse pair's dates come from a SQL call that carries JPY - USD.
        /// </summary>
        [Fact]
        public void GetDatesForPublishMatrix_DatesThePairAndItsReverse()
        {
            var (status, body) = Call("getDatesForPublishMatrix", Batch(false));
            Assert.True(200 == status, body);
            Assert.Contains("SpotDate>16-Dec-2026<", body);
            Assert.Contains("FixingDays>17<", body);
            Assert.Contains("Rev_MaturityDate>30-Dec-2026<", body);
            Assert.Contains("@CurrencyPair=JPY - USD", _b.SqlOutput);
        }

        /// <summary>
        /// Same splice as the monthly vol test, but UseUDTOnPublishVolEditor is Y. The surface
        /// row's 2W soft maturity gets the 16-Dec spot, the 28-Dec fixing and 17 days.
        /// </summary>
        [Fact]
        public void VolsurfDateCalculationData_FillsTheSurfaceRowsDates()
        {
            string request = Request("Request", "USD - JPY", "").Replace("<a:TenorCode></a:TenorCode>", "").Replace("</a:UseSoftTenorForCalc>", "</a:UseSoftTenorForCalc><a:UseUDTOnPublishVolEditor>Y</a:UseUDTOnPublishVolEditor>");
            var (status, body) = Call("VolsurfDateCalculationData", request
                + "<Request1 xmlns:a=\"" + Dc + "\"><a:DC_VolatilitySurfaceDataResponse><a:SoftMaturity>2W</a:SoftMaturity><a:pair>USD - JPY</a:pair></a:DC_VolatilitySurfaceDataResponse></Request1><user>u</user>");
            Assert.True(200 == status, body);
            Assert.Contains("Maturity>17<", body);
            Assert.Contains("Spot_Date>16-Dec-2026<", body);
            Assert.Contains("Fixing_Date>28-Dec-2026<", body);
        }

        /// <summary>
        /// The EUR - USD leg has no JPY holiday, so its spot is Tue 15-Dec; the USD - JPY leg's is
        /// 16-Dec. The d4p1: prefix picks the pair's own Spot_Date, which a bare "Spot_Date&gt;"
        /// would also find inside LHS_Spot_Date and RHS_Spot_Date.
        /// </summary>
        [Fact]
        public void CrossPair_TakesTheLaterSpotOfItsUsdLegs()
        {
            var (status, body) = Call("getDatesThroughTenor", Request("Request", "EUR - JPY", "2W") + "<OptionCut></OptionCut>");
            Assert.True(200 == status, body);
            Assert.Contains("LHS_Spot_Date>12/15/2026 00:00:00<", body);
            Assert.Contains("RHS_Spot_Date>12/16/2026 00:00:00<", body);
            Assert.Contains("<d4p1:Spot_Date>12/16/2026 00:00:00<", body);
        }

        /// <summary>
        /// SOFT: 1W from Fri 11-Dec fixes on Fri 18-Dec. Two good days on, Mon 21 and Tue 22, give
        /// the 22-Dec maturity.
        /// </summary>
        [Fact]
        public void SoftLogic_FixesWeekTenorsFromTheTradeDate()
        {
            var (status, body) = Call("getDatesThroughTenor", Request("Request", "USD - JPY", "1W", "SOFT") + "<OptionCut></OptionCut>");
            Assert.True(200 == status, body);
            Assert.Contains("Fixing_Date>12/18/2026 00:00:00<", body);
            Assert.Contains("Maturity_Date>12/22/2026 00:00:00<", body);
        }

        [Fact]
        public void RollOver_CountsTheGoodDaysFromTheTradeDateToALaterValueDate()
        {
            // Mon 14-Dec, Wed 16-Dec (spot, past the JPY holiday), Thu 17-Dec: the third good day after the trade date.
            var (status, body) = Call("getDatesThroughTenor", Request("Request", "USD - JPY", "2W")
                .Replace("<a:IsRollOverMode>0<", "<a:IsRollOverMode>1<").Replace("<a:RollOver_ValueDate></a:RollOver_ValueDate>", "<a:RollOver_ValueDate>17-Dec-2026</a:RollOver_ValueDate>")
                + "<OptionCut></OptionCut>");
            // The roll-over value date is echoed as Value_Date.
            Assert.True(200 == status, body);
            Assert.Contains("Value_Date>12/17/2026 00:00:00<", body);
            Assert.Contains("RollOver_ValueDays>3<", body);
        }

        [Fact]
        public void DateLookUp_TakesTheDatesFromTheLookupTable()
        {
            // The lookup row's 17-Dec spot differs from the computed 16-Dec, so matching it proves
            // the dates came from the table and not from the calculation.
            _b.Rows("Date_Lookup", "DateLookUpCount:int,Deposit_Date,Spot_Date,Fixing_Date,Maturity_Date", "1,2026-12-17,2026-12-17,2027-01-05,2027-01-07");
            var (status, body) = Call("getDatesThroughTenor", Request("Request", "USD - JPY", "2W", "LONGDATED", "Y") + "<OptionCut></OptionCut>");
            Assert.True(200 == status, body);
            Assert.Contains("DateLookUpUsedYN>Y<", body);
            Assert.Contains("Spot_Date>12/17/2026 00:00:00<", body);
            Assert.Contains("Fixing_Date>01/05/2027 00:00:00<", body);
        }

        /// <summary>
        /// The pair without its " - " separator makes the operation answer a SOAP fault with status
        /// 500.
        /// </summary>
        [Fact]
        public void PublishMatrix_PairWithoutSeparatorIsAFault()
        {
            var (status, body) = Call("getDatesForPublishMatrix", Batch(false).Replace("USD - JPY", "USDJPY"));
            Assert.Equal(500, status);
            Assert.Contains("Fault", body);
        }
    }
}
