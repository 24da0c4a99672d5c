/*
 * Tests the date calculation part, whose host opens three services: Service1 with simple SOAP
 * operations, PelroRio_DateCalculations over SOAP, and DateCalculationWrapper, reached by posting
 * JSON to an operation path under its address. Most date tests seed configuration through Settings
 * and the single row that usp_PelroRio_Date_Calculation_Metadata_Based answers with. They then
 * check both the formatted dates and day counts in the answer and the procedure's parameters in
 * SqlOutput. LibraryDates takes the other route: with no settings, the dates come from the date
 * library, driven by seeded holiday settings, tradable settlement days and a holiday calendar.
 * Requests and answers write dates as day, short month name and year.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>073_PelroRioServicesDateCalculation, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DateCalculationTests
    {
        /// <summary>
        /// Part name that Address combines with each service name to give its endpoint.
        /// </summary>
        private const string Part = "073_PelroRioServicesDateCalculation";
        private readonly BackEndFixture _b;

        public DateCalculationTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void HostOpensEveryServiceOfThePart()
        {
            // Every service must appear by address in the host's output, so one that fails to open
            // fails this test even when the others work.
            foreach (var service in new[] { "DateCalculationWrapper", "PelroRio_DateCalculations", "Service1" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }

        [Fact]
        public void Service1_GetData_EchoesTheValue()
        {
            // GetData formats the integer into a fixed sentence, and the whole element text is
            // compared.
            var (status, body) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetData", "<value>42</value>");
            Assert.Equal(200, (int)status);
            Assert.Contains("<GetDataResult>You entered: 42</GetDataResult>", body);
        }

        [Fact]
        public void Service1_GetDataUsingDataContract_AppendsSuffixOnlyWhenAsked()
        {
            // Prefix for the composite's data contract namespace; BoolValue and StringValue must
            // carry it to bind to the members.
            const string dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Date_Calculation\"";
            var (_, on) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetDataUsingDataContract",
                "<composite " + dc + "><a:BoolValue>true</a:BoolValue><a:StringValue>x</a:StringValue></composite>");
            var (_, off) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetDataUsingDataContract",
                "<composite " + dc + "><a:BoolValue>false</a:BoolValue><a:StringValue>x</a:StringValue></composite>");
            // BoolValue true appends Suffix to the string and false leaves it unchanged, so x and
            // xSuffix tell the two branches apart.
            Assert.Contains("StringValue>xSuffix<", on);
            Assert.Contains("StringValue>x<", off);
        }

        [Fact]
        public void PelroRio_CalculateDates_BuildsTheDatesFromTheProcedure()
        {
            // UseVolSurfServiceForDateCalculation is N for entity 7, the request's iEntityID, and
            // the EXEC asserted below shows that the dates then come from the stored procedure.
            _b.Settings("UseVolSurfServiceForDateCalculation,N,7,N");
            // The procedure row writes dates year first, so the answer's day, month-name and year
            // form proves the service reformats them.
            _b.Rows("usp_PelroRio_Date_Calculation_Metadata_Based", "Spot_Date,Value_Date,Fixing_Date,Maturity_Date,DateLookUpUsedYN",
                "2026-12-15,2026-12-15,2027-01-13,2027-01-15,Y");

            var (status, body) = _b.Soap(_b.Address(Part, "PelroRio_DateCalculations"), "IPelroRio_DateCalculations", "PelroRio_CalculateDates",
                "<DepoCcy>USD</DepoCcy><AltCcy>JPY</AltCcy><TradeDate>13-Dec-2026</TradeDate><Tenor>30</Tenor>"
                + "<DR_Settlement_Days>2</DR_Settlement_Days><CR_Settlement_Days>2</CR_Settlement_Days><CheckHomeLocalCcyHoliday>N</CheckHomeLocalCcyHoliday>"
                + "<IsRollOverMode>N</IsRollOverMode><RollOver_ValueDate></RollOver_ValueDate><iEntityID>7</iEntityID><Tenor_Code>1M</Tenor_Code>"
                + "<Prem_Settlement_Days>2</Prem_Settlement_Days><iProductId>3</iProductId><I_ProductCode>FXO</I_ProductCode><I_Mode>FXODEN</I_Mode><optioncut></optioncut>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SpotDate>15-Dec-2026<", body);
            Assert.Contains("MaturityDate>15-Jan-2027<", body);
            // Spot to maturity and trade to fixing are both 31 days apart in this row, so
            // ExpiryDays and FwdDays agree.
            Assert.Contains("ExpiryDays>31<", body);
            Assert.Contains("FwdDays>31<", body);
            // DateLookUpUsedYN from the procedure row is passed through as IsDateLookUpUsed.
            Assert.Contains("IsDateLookUpUsed>Y<", body);
            // The request's deposit and alternate currencies lead the procedure's parameters.
            Assert.Contains("EXEC usp_PelroRio_Date_Calculation_Metadata_Based @Deposit_Currency=USD @Alternate_Currency=JPY", _b.SqlOutput);
        }

        [Fact]
        public void PelroRio_CalculateDatesWithoutStubbing_BuildsTheDatesFromTheProcedure()
        {
            _b.Settings("UseVolSurfServiceForDateCalculation,N,11,N");
            // Here the value date is one day after spot, so the answer's value date must come from
            // Value_Date rather than Spot_Date.
            _b.Rows("usp_PelroRio_Date_Calculation_Metadata_Based", "Spot_Date,Value_Date,Fixing_Date,Maturity_Date,DateLookUpUsedYN",
                "2026-12-15,2026-12-16,2027-01-13,2027-01-15,N");

            var (status, body) = _b.Soap(_b.Address(Part, "PelroRio_DateCalculations"), "IPelroRio_DateCalculations", "PelroRio_CalculateDatesWithoutStubbing",
                "<DepoCcy>EUR</DepoCcy><AltCcy>USD</AltCcy><TradeDate>13-Dec-2026</TradeDate><Tenor>30</Tenor>"
                + "<DR_Settlement_Days>2</DR_Settlement_Days><CR_Settlement_Days>2</CR_Settlement_Days><CheckHomeLocalCcyHoliday>N</CheckHomeLocalCcyHoliday>"
                + "<IsRollOverMode>N</IsRollOverMode><RollOver_ValueDate></RollOver_ValueDate><iEntityID>11</iEntityID><Tenor_Code>1M</Tenor_Code>"
                + "<Prem_Settlement_Days>2</Prem_Settlement_Days><iProductId>3</iProductId><I_ProductCode>FXO</I_ProductCode><I_Mode>FXODEN</I_Mode><optioncut></optioncut>"
                + "<Fixing_Frequency></Fixing_Frequency><Settlement_Frequency></Settlement_Frequency><firstFixingChange>false</firstFixingChange>"
                + "<firstFixingDate></firstFixingDate><FinalFixingDateOnLoad></FinalFixingDateOnLoad><FinalSettlementDateOnLoad></FinalSettlementDateOnLoad>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ValueDate>16-Dec-2026<", body);
            Assert.Contains("FixingDate>13-Jan-2027<", body);
            Assert.Contains("ExpiryDays>31<", body);
            // Value date to maturity is 30 days, one fewer than the 31 of the expiry count,
            // because the value date falls a day after spot.
            Assert.Contains("DepositDays>30<", body);
            Assert.Contains("EXEC usp_PelroRio_Date_Calculation_Metadata_Based @Deposit_Currency=EUR @Alternate_Currency=USD", _b.SqlOutput);
        }

        [Fact]
        public void Get_PelroRio_CalculateDatesWrapper_AnswersTheDatesAsJson()
        {
            _b.Settings("UseVolSurfServiceForDateCalculation,N,8,N");
            // A single Config_Value of N is seeded for the wrapper to read.
            _b.Rows("Best_Price_Product_Config", "Config_Value", "N");
            _b.Rows("usp_PelroRio_Date_Calculation_Metadata_Based", "Spot_Date,Value_Date,Fixing_Date,Maturity_Date,DateLookUpUsedYN",
                "2026-12-15,2026-12-15,2027-01-13,2027-01-15,N");

            // The JSON request carries no settlement days; the wrapper supplies them itself, and
            // SqlOutput shows the values it sent.
            var (status, body) = _b.PostJson(_b.Address(Part, "DateCalculationWrapper") + "/Get_PelroRio_CalculateDatesWrapper",
                "{\"DepoCcy\":\"CAD\",\"AltCcy\":\"JPY\",\"CurrencyPair\":\"CADJPY\",\"TradeDate\":\"13-Dec-2026\",\"Tenor\":\"30\",\"iEntityID\":8,"
                + "\"Tenor_Code\":\"1M\",\"iProductId\":3,\"I_ProductCode\":\"FXO\",\"I_Mode\":\"FXODEN\",\"optioncut\":\"\",\"Fixing_Frequency\":\"\","
                + "\"Settlement_Frequency\":\"\",\"FirstFixingChangeYN\":\"N\",\"FirstFixingDate\":\"\",\"DefaultFixingDate\":\"\",\"DefaultSettDate\":\"\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"SpotDate\":\"15-Dec-2026\"", body);
            // DepositDays is a JSON string, 31 here because the value date equals spot and the
            // maturity is 31 days later.
            Assert.Contains("\"DepositDays\":\"31\"", body);
            // A CAD deal settles in one day.
            Assert.Contains("@DR_Settlement_Days=1 @CR_Settlement_Days=1", _b.SqlOutput);
        }

        // An entity that takes its settlement days from the pair's row sends that row's days to the procedure.
        [Fact]
        public void Get_PelroRio_CalculateDatesWrapper_SendsThePairsSettlementDaysOfTheEntity()
        {
            // The second setting, Y for entity 12, is what this test adds over the CAD one, which
            // also seeds no Entity_Tradable_Settlement_Days rows.
            _b.Settings("UseVolSurfServiceForDateCalculation,N,12,N", "UseEntityTradablePairSettlementDays,Y,12,N");
            _b.Rows("Best_Price_Product_Config", "Config_Value", "N");
            // Debit 1 and credit 3 differ, so the asserted parameters show that each side is taken
            // from its own column; the premium days of 0 are not checked.
            _b.Rows("Entity_Tradable_Settlement_Days", "DrSettlementDays,CrSettlementDays,PremSettlementDays", "1,3,0");
            _b.Rows("usp_PelroRio_Date_Calculation_Metadata_Based", "Spot_Date,Value_Date,Fixing_Date,Maturity_Date,DateLookUpUsedYN",
                "2026-12-15,2026-12-15,2027-01-13,2027-01-15,N");

            var (status, body) = _b.PostJson(_b.Address(Part, "DateCalculationWrapper") + "/Get_PelroRio_CalculateDatesWrapper",
                "{\"DepoCcy\":\"EUR\",\"AltCcy\":\"USD\",\"CurrencyPair\":\"EURUSD\",\"TradeDate\":\"13-Dec-2026\",\"Tenor\":\"30\",\"iEntityID\":12,"
                + "\"Tenor_Code\":\"1M\",\"iProductId\":3,\"I_ProductCode\":\"FXO\",\"I_Mode\":\"FXODEN\",\"optioncut\":\"\",\"Fixing_Frequency\":\"\","
                + "\"Settlement_Frequency\":\"\",\"FirstFixingChangeYN\":\"N\",\"FirstFixingDate\":\"\",\"DefaultFixingDate\":\"\",\"DefaultSettDate\":\"\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("@DR_Settlement_Days=1 @CR_Settlement_Days=3", _b.SqlOutput);
        }

        [Fact]
        public void Get_PelroRio_FixingMaturityDatesWrapper_FixesTheSettlementDaysBeforeTheMaturityPastHolidays()
        {
            // The configuration is read once for all tests: the same rows as the tests above.
            _b.Settings("UseVolSurfServiceForDateCalculation,N,9,N");
            // The pair settles M-1, and a JPY holiday on the day before the maturity rolls the fixing back one more day.
            _b.Rows("Entity_Tradable_Settlement_Days", "DrSettlementDays,CrSettlementDays", "2,1");
            // Only ACY_HOL and GCY_IN_Deal_Pair_HOL are Y, and every direction is BACKWARD, so
            // holidays of the alternate currency, JPY, move dates earlier.
            _b.Rows("NetQEN_HolidaySettings", "DateCount:int,DCY_HOL,ACY_HOL,LCY_HOL,HCY_HOL,LCY_WeekEnd_HOL,WeekEnd_Direction,Direction,GCY_HOL,USD_HOL,MonthEnd_direction,GCY_IN_Deal_Pair_HOL,DCD_HOL,VOL_HOL,DCY_NDF_HOL,ACY_NDF_HOL,OptionCut_Ccy_HOL",
                "0,N,Y,N,N,N,BACKWARD,BACKWARD,N,N,BACKWARD,Y,N,N,N,N,N");
            // A single JPY holiday, on the day before the given maturity date.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime", "JPY,2027-01-12");

            // With I_Mode FIXING, FixingOrMaturityDate is the date the settlement days are counted
            // back from, and the answer holds the resulting date as a JSON string.
            var (status, body) = _b.PostJson(_b.Address(Part, "DateCalculationWrapper") + "/Get_PelroRio_FixingMaturityDatesWrapper",
                "{\"DepoCcy\":\"USD\",\"AltCcy\":\"JPY\",\"TradeDate\":\"11-Dec-2026\",\"iEntityID\":9,\"Tenor_Code\":\"1M\",\"iProductId\":3,"
                + "\"I_Mode\":\"FIXING\",\"optioncut\":\"\",\"FixingOrMaturityDate\":\"13-Jan-2027\",\"pageImplemented\":\"p\",\"user\":\"u\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"11-Jan-2027\"", body);
            // The pair reaches SQL as the two codes joined by a spaced dash, followed by the
            // entity id.
            Assert.Contains("@CurrencyPair=USD - JPY @EntityId=9", _b.SqlOutput);
        }

        // PelroRio_CalculateDates with no settings, so the dates come from 273's library, on its rows: T+2, weekends and
        // both currencies' holidays rolled forward, and the UK's Good Friday and Easter Monday 2027.
        private string LibraryDates(string tradeDate, string tenor)
        {
            // An empty Settings call removes the switch to the stored procedure, and no procedure
            // rows are seeded for this path.
            _b.Settings();
            _b.Rows("Entity_Tradable_Settlement_Days", "DrSettlementDays,CrSettlementDays", "2,2");
            // DCY_HOL, ACY_HOL and LCY_WeekEnd_HOL are Y, and every direction is FORWARD, so
            // holidays of both currencies and weekends move dates later.
            _b.Rows("NetQEN_HolidaySettings", "DateCount:int,DCY_HOL,ACY_HOL,LCY_HOL,HCY_HOL,LCY_WeekEnd_HOL,WeekEnd_Direction,Direction,GCY_HOL,USD_HOL,MonthEnd_direction,GCY_IN_Deal_Pair_HOL,DCD_HOL,VOL_HOL,DCY_NDF_HOL,ACY_NDF_HOL,OptionCut_Ccy_HOL",
                "0,Y,Y,N,N,Y,FORWARD,FORWARD,N,N,FORWARD,Y,N,N,N,N,N");
            // GBP is the only currency with holidays, so USD never moves a date here.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate:datetime", "GBP,2027-03-26", "GBP,2027-03-29");
            // Tenor is empty, so Tenor_Code alone gives the term.
            var (status, body) = _b.Soap(_b.Address(Part, "PelroRio_DateCalculations"), "IPelroRio_DateCalculations", "PelroRio_CalculateDates",
                "<DepoCcy>GBP</DepoCcy><AltCcy>USD</AltCcy><TradeDate>" + tradeDate + "</TradeDate><Tenor></Tenor><DR_Settlement_Days>2</DR_Settlement_Days><CR_Settlement_Days>2</CR_Settlement_Days>"
                + "<CheckHomeLocalCcyHoliday>N</CheckHomeLocalCcyHoliday><IsRollOverMode>N</IsRollOverMode><RollOver_ValueDate></RollOver_ValueDate><iEntityID>10</iEntityID><Tenor_Code>" + tenor
                + "</Tenor_Code><Prem_Settlement_Days>2</Prem_Settlement_Days><iProductId>3</iProductId><I_ProductCode>FXO</I_ProductCode><I_Mode>FXODEN</I_Mode><optioncut></optioncut>");
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void PelroRio_CalculateDates_FromTheLibrary_CountsTheForwardAndDepositDaysToTheMaturity()
        {
            // A Tuesday trade gives spot two good days later, a Thursday; the one-week maturity
            // falls seven days after spot and the fixing two days before that, so trade to fixing,
            // spot to maturity and the deposit span each count 7.
            string body = LibraryDates("06-Apr-2027", "1W");
            Assert.Contains("SpotDate>08-Apr-2027<", body);
            Assert.Contains("FixingDate>13-Apr-2027<", body);
            Assert.Contains("MaturityDate>15-Apr-2027<", body);
            Assert.Contains("ExpiryDays>7<", body);
            Assert.Contains("FwdDays>7<", body);
            Assert.Contains("DepositDays>7<", body);
        }

        /// <summary>
        /// No dynamic weekend setting is among the seeded rows, yet Saturday and Sunday are still
        /// skipped alongside the two GBP holidays.
        /// </summary>
        [Fact]
        public void PelroRio_CalculateDates_FromTheLibrary_SkipsWeekendsWhenTheDynamicWeekendSettingIsAbsent()
        {
            // Thu 25-Mar is the first good day; Good Friday, the weekend and Easter Monday pass.
            Assert.Contains("SpotDate>30-Mar-2027<", LibraryDates("24-Mar-2027", "2M"));
        }
    }
}
