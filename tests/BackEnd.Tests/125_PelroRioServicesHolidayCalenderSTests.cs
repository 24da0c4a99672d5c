/*
 * Drives the hosted holiday calendar SOAP service one operation at a time and checks three things
 * after each call: the HTTP status, the reply body and the SQL text gathered in the fixture's
 * SqlOutput. Before a call, tests give the fixture table rows: a table name, a column list with
 * optional :int or :datetime markers, then comma-separated values. The helpers Save and Strings
 * build request bodies, with Strings writing the serialized string arrays that Save needs for
 * currencies and dates. Save and import tests also check the order and shape of the SQL, such as a
 * delete coming before an insert or an audit row carrying a row's old values.
 */
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>125_PelroRioServicesHolidayCalenderS: the holiday calendar service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class HolidayCalenderTests
    {
        /// <summary>
        /// Namespace of the service's data contract types; bodies using it prefix each member with
        /// a: so the elements bind to the request objects.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.HolidayCalenderSetup.DataContract\"";
        /// <summary>
        /// Namespace for serialized string arrays, used by Strings for each a:string item.
        /// </summary>
        private const string Arr = "xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"";
        /// <summary>
        /// Column list for holidaycalendar seeds: Id is typed int and HolidayDate datetime, while
        /// the other columns stay as text.
        /// </summary>
        private const string Holidays = "Id:int,HolidayCcy,HolidayDate:datetime,HolidayName,Misc,HolidayType";
        private readonly BackEndFixture _b;

        public HolidayCalenderTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one operation to the IHolidayCalender contract at the hosted address and returns
        /// the raw HttpStatusCode, which is why the tests cast it to int before comparing with 200.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("125_PelroRioServicesHolidayCalenderS", "HolidayCalender"), "IHolidayCalender", operation, body);
        }

        /// <summary>
        /// Wraps each item as an array element under the given name. For example, Strings("holccy",
        /// "USD", "EUR") yields a holccy element holding two a:string items, USD then EUR, and no
        /// items give an empty element.
        /// </summary>
        private static string Strings(string name, params string[] items)
        {
            return "<" + name + " " + Arr + ">" + string.Concat(System.Array.ConvertAll(items, i => "<a:string>" + i + "</a:string>")) + "</" + name + ">";
        }

        /// <summary>
        /// Builds the SaveHolidayCalender parameters. The id, currencies, type, dates, IUorD action
        /// and strCCYAllOrNot vary per test, while the holiday name, misc, user and IP stay fixed.
        /// </summary>
        private static string Save(string id, string[] ccys, string type, string[] dates, string iud, string all)
        {
            return "<idd>" + id + "</idd>" + Strings("holccy", ccys) + "<holtype>" + type + "</holtype>" + Strings("holdate", dates)
                + "<holname>New Year</holname><misc>EVT</misc><IUorD>" + iud + "</IUorD><strCCYAllOrNot>" + all + "</strCCYAllOrNot><AppUser>ops</AppUser><I_StrIPAddress>10.0.0.9</I_StrIPAddress>";
        }

        /// <summary>The look-ups (GetHolidayType, GetCurrencyOrAsset, GetExchange, GetOptionCut, GetCustomCalendarCurrencyDropdown): each its table's codes.</summary>
        [Fact]
        public void LookUps_AnswerTheCodesOfTheirTables()
        {
            _b.Rows("assetdef", "code", "EUR");
            // XLON is marked N and must not come back from GetExchange, while the active XNYS
            // must.
            _b.Rows("Note_Exchange", "code,IsActiveYN", "XNYS,Y", "XLON,N");
            _b.Rows("Option_cut", "code,Active_YN_Flag", "NY10,Y");

            // GetHolidayType, GetCurrencyOrAsset and GetCustomCalendarCurrencyDropdown are all
            // checked against the single assetdef row, since no other table is seeded for them.
            Assert.Contains("code>EUR<", Call("GetHolidayType", "").Body);
            Assert.Contains("code>EUR<", Call("GetCurrencyOrAsset", "").Body);
            Assert.Contains("code>EUR<", Call("GetCustomCalendarCurrencyDropdown", "").Body);
            string exchanges = Call("GetExchange", "").Body;
            Assert.Contains("code>XNYS<", exchanges);
            Assert.DoesNotContain("XLON", exchanges);
            Assert.Contains("code>NY10<", Call("GetOptionCut", "").Body);
            // These SQL checks pin each look-up's filter: the exchange query unions in
            // Note_Exchange names, the holiday-type query limits TypeMarket and TypeAsset, and the
            // option cut query keeps only active rows.
            string sql = _b.SqlOutput;
            Assert.Contains("union select Exchange_Name from PelroRioCommon..Note_Exchange", sql);
            Assert.Contains("where TypeMarket = 'HC' AND TypeAsset = 'HC'", sql);
            Assert.Contains("WHERE Active_YN_Flag = 'Y'", sql);
        }

        [Fact]
        public void SaveHolidayCalender_Insert_WritesEachCurrencyAndItsAuditRow()
        {
            var (status, body) = Call("SaveHolidayCalender", Save("0", new[] { "USD", "EUR" }, "PUBLIC", new[] { "01-Jan-2027" }, "i", ""));

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveHolidayCalenderResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioDefinition..HolidayCalendar (", sql);
            Assert.Contains("@holccy10=USD", sql);
            Assert.Contains("@holccy81=EUR", sql);
            Assert.Contains("@IDD7=2", sql);
            Assert.Contains("INSERT INTO PelroRioDefinition..holidaycalendar_log", sql);
            Assert.Contains("@IUDType7=I", sql);
            Assert.DoesNotContain("DELETE FROM", sql);
        }

        [Fact]
        public void SaveHolidayCalender_Insert_RefusesAHolidayAlreadyThere()
        {
            // A USD PUBLIC holiday on that same day already exists, so inserting the same
            // currency, type and date must answer false and write nothing.
            _b.Rows("holidaycalendar", Holidays, "4,USD,2027-01-01,New Year,,PUBLIC");

            var (status, body) = Call("SaveHolidayCalender", Save("0", new[] { "USD" }, "PUBLIC", new[] { "2027-01-01" }, "I", ""));

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveHolidayCalenderResult>false<", body);
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }

        [Fact]
        public void SaveHolidayCalender_WeekendInsert_DeletesTheDaysOfItsTypeFirst()
        {
            // For a WEEKEND save with strCCYAllOrNot set to ALL, the rows matching the type, both
            // currencies and both dates are deleted before the new rows go in, which the index
            // comparison checks.
            var (status, body) = Call("SaveHolidayCalender", Save("0", new[] { "USD", "JPY" }, "WEEKEND", new[] { "02-Jan-2027", "03-Jan-2027" }, "I", "ALL"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveHolidayCalenderResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM PelroRioDefinition..holidaycalendar   WHERE HolidayType = @HolidayType  AND HolidayCCY IN (  @holccy2, @holccy3 ) AND HolidayDate IN (  @HoliDate0, @HoliDate1 )", sql);
            Assert.True(sql.IndexOf("DELETE FROM") < sql.IndexOf("INSERT INTO PelroRioDefinition..HolidayCalendar"));
        }

        [Fact]
        public void SaveHolidayCalender_Update_UpdatesTheRowAndAuditsItsOldValues()
        {
            // Row 9 holds the old name, misc and type. The log count seeded as 2 is expected to
            // come back as sequence id 3 in the audit write.
            _b.Rows("holidaycalendar", Holidays, "9,SGD,2027-02-10,Lunar,OLD,PUBLIC");
            _b.Rows("holidaycalendar_log", "Cnt:int", "2");

            // The update keeps id 9 but changes the type to BANK and the date. The UPDATE takes
            // the new type and date, while the audit parameters carry the old name, misc and
            // PUBLIC type read from the stored row.
            var (status, body) = Call("SaveHolidayCalender", Save("9", new[] { "SGD" }, "BANK", new[] { "11-Feb-2027" }, "U", ""));

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveHolidayCalenderResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("UPDATE PelroRioDefinition..holidaycalendar", sql);
            Assert.Contains("@HolidayType=BANK @HolidayDate=11-Feb-2027", sql);
            Assert.Contains("@idd=9", sql);
            Assert.Contains("@holname=Lunar @misc=OLD @holtype=PUBLIC", sql);
            Assert.Contains("@strSequenceId1=3", sql);
        }

        [Fact]
        public void GetHolidayCalender_Records_FiltersAndMapsTheRows()
        {
            // This seed calls the currency column Currency, the member the reply maps, unlike the
            // HolidayCcy column used for saves.
            _b.Rows("holidaycalendar", "Id,Currency,HolidayDate:datetime,HolidayName,Misc,HolidayType", "5,GBP,2027-12-25,Christmas,EVT,PUBLIC");

            // A strType of ALL must drop the type filter. GBP and the partial name Chr add an
            // equality filter and a LIKE filter, the empty event adds none, and both dates pass
            // through as given. The query is also expected to carry the fixed currency-list clause
            // asserted last.
            var (status, body) = Call("GetHolidayCalender_Records",
                "<strCCY>GBP</strCCY><strType>ALL</strType><strFromDate>01-12-2027</strFromDate><strToDate>31-12-2027</strToDate><strHolName>Chr</strHolName><strEvent></strEvent>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Currency>GBP<", body);
            // The datetime column comes back in serialized form with a zero time.
            Assert.Contains("HolidayDate>2027-12-25T00:00:00<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND HC.HolidayCcy =  @HolidayCcy", sql);
            Assert.DoesNotContain("HC.HolidayType = @HolidayType", sql);
            Assert.Contains("AND HC.HolidayName LIKE '%' + @HolidayName + '%'", sql);
            Assert.Contains("@FromDate=01-12-2027 @ToDate=31-12-2027", sql);
            Assert.Contains("AND HC.HolidayCcy in ('DCD','VOL')", sql);
        }

        [Fact]
        public void GetHolidayCalender_Records_API_GivesTheDatesAsText()
        {
            // HolidayDate is seeded without the :datetime marker, and the API variant must return
            // it as the same text rather than as a serialized date.
            _b.Rows("holidaycalendar", "Id,Currency,HolidayDate,HolidayName", "6,DCD,25-Dec-2027,Christmas");

            // Here the filters are reversed: currency ALL, type PUBLIC and event EV, so the type
            // equality and the Misc LIKE filter are expected instead.
            var (status, body) = Call("GetHolidayCalender_Records_API",
                "<strCCY>ALL</strCCY><strType>PUBLIC</strType><strFromDate></strFromDate><strToDate></strToDate><strHolName></strHolName><strEvent>EV</strEvent>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("HolidayDate>25-Dec-2027<", body);
            Assert.Contains("AND HC.HolidayType = @HolidayType", _b.SqlOutput);
            Assert.Contains("AND HC.Misc LIKE '%' + @HolidayEvent + '%'", _b.SqlOutput);
        }

        /// <summary>GetCurrencyHolidayCalenderDetails and GetHolidayDetails (its request-object form) read the same holidays of active assets.</summary>
        [Fact]
        public void CurrencyHolidayDetails_ReadTheHolidaysOfActiveAssets()
        {
            _b.Rows("holidaycalendar", "Id,Currency,HolidayDate:datetime,HolidayName", "7,CHF,2027-08-01,National Day");

            // The same holiday is read twice. The first read uses plain parameters and an empty
            // type, and the second uses a currencyHolidayDetails request object in the data
            // contract namespace with type ALL and no dates.
            var (status, body) = Call("GetCurrencyHolidayCalenderDetails", "<strCCY>CHF</strCCY><strType></strType><strFromDate>01-08-2027</strFromDate><strToDate>02-08-2027</strToDate>");
            var (status2, body2) = Call("GetHolidayDetails", "<currencyHolidayDetails " + Dc + "><a:strCCY>CHF</a:strCCY><a:strFromDate></a:strFromDate><a:strToDate></a:strToDate><a:strType>ALL</a:strType></currencyHolidayDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("HolidayName>National Day<", body);
            Assert.True(200 == (int)status2, body2);
            Assert.Contains("HolidayName>National Day<", body2);
            // Both reads are expected to join to active assets and to compare dates after
            // converting them to text with style 106.
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE AD.activationflag = 1", sql);
            Assert.Contains("AND convert(char(20),HC.HolidayDate,106) BETWEEN", sql);
        }

        [Fact]
        public void DeleteRecords_DeletesTheRowAndAuditsWhatItHeld()
        {
            _b.Rows("holidaycalendar", Holidays, "12,HKD,2027-10-01,National Day,EVT,PUBLIC");

            // DeleteRecords gets only the id. The audit is expected to carry the currency, date
            // and name read from row 12, with action D.
            var (status, body) = Call("DeleteRecords", "<strid>12</strid><AppUserName>ops</AppUserName><I_StrIPAddress>10.0.0.9</I_StrIPAddress>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteRecordsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Delete from PelroRioDefinition..holidaycalendar where ID= @ID", sql);
            // The datetime seed reappears in the audit parameter as day, month name and year with
            // a midnight time.
            Assert.Contains("@idd1=12 @holccy=HKD @holdate=01-Oct-2027 12:00:00 AM @holname=National Day", sql);
            Assert.Contains("@strIUDType=D", sql);
        }

        [Fact]
        public void ImportPartialDataFromExcel_SendsTheRowsWithACurrency()
        {
            // Only the column list of udtHolidayCalender is given, with no rows.
            _b.Rows("udtHolidayCalender", "Currency,HolidayDate,HolidayName,HolidayType,Event");

            // The first DTO has a currency and is sent in the table-valued parameter. The second
            // has an empty currency and must be left out, so Anzac never appears.
            var (status, body) = Call("ImportPartialDataFromExcel", "<AppUser>ops</AppUser><ds " + Dc + ">"
                + "<a:UDTSchema_DTO><a:Currency>NZD</a:Currency><a:Event>E1</a:Event><a:HolidayDate>2027-02-06T00:00:00</a:HolidayDate><a:HolidayName>Waitangi</a:HolidayName><a:HolidayType>PUBLIC</a:HolidayType></a:UDTSchema_DTO>"
                + "<a:UDTSchema_DTO><a:Currency></a:Currency><a:Event>E2</a:Event><a:HolidayDate>2027-04-25T00:00:00</a:HolidayDate><a:HolidayName>Anzac</a:HolidayName><a:HolidayType>PUBLIC</a:HolidayType></a:UDTSchema_DTO></ds>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ImportPartialDataFromExcelResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("PelroRioDefinition..uspHolidayImport @udtFileData=[TVP", sql);
            Assert.Contains("(NZD, ", sql);
            Assert.Contains("Waitangi, PUBLIC, E1)", sql);
            Assert.DoesNotContain("Anzac", sql);
        }

        [Fact]
        public void ImportPartialDataFromExcel_WithNoRowToImport_CallsNothing()
        {
            _b.Rows("udtHolidayCalender", "Currency,HolidayDate,HolidayName,HolidayType,Event");

            // The only row lacks a currency, so nothing is left to import: the result is false and
            // the import procedure is not called.
            var (status, body) = Call("ImportPartialDataFromExcel", "<AppUser>ops</AppUser><ds " + Dc + "><a:UDTSchema_DTO><a:Currency></a:Currency>"
                + "<a:HolidayDate>2027-04-25T00:00:00</a:HolidayDate></a:UDTSchema_DTO></ds>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ImportPartialDataFromExcelResult>false<", body);
            Assert.DoesNotContain("uspHolidayImport", _b.SqlOutput);
        }

        [Fact]
        public void GenerateFilesFromByte_WritesTheUploadThenStopsWithoutAnOleDbProvider()
        {
            // The upload folder sits under the fixture's data folder, and the setting row ties
            // DOCGEN_TEMP_PATH to entity 31, which is the ientity sent in both calls.
            string folder = Path.Combine(_b.DataFolder, "upload125");
            Directory.CreateDirectory(folder);
            _b.Settings("DOCGEN_TEMP_PATH," + folder + ",31,");

            var (status, body) = Call("GenerateFilesFromByte", "<FileData>AQID</FileData><ientity>31</ientity><name>hol</name><LoginID>ops</LoginID>");
            // This name climbs out of the folder with ../ and must not create escape.xlsx in the
            // data folder above it.
            var (status2, _) = Call("GenerateFilesFromByte", "<FileData>AQID</FileData><ientity>31</ientity><name>../escape</name><LoginID>ops</LoginID>");

            // Both calls answer 500. The good upload is still written as hol.xlsx holding exactly
            // the three bytes sent, and the call then stops at the step that needs an OLE DB
            // provider.
            Assert.Equal(500, (int)status);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "hol.xlsx")));
            Assert.Equal(500, (int)status2);
            Assert.False(File.Exists(Path.Combine(_b.DataFolder, "escape.xlsx")));
        }

        [Fact]
        public void SaveImportData_UpdatesTheHolidaysThereAndInsertsTheOthers()
        {
            // AUD already has a holiday on that day with id 21, while the request's ID is 0, so
            // the update must take its id from the stored row. CAD has no match and is inserted.
            _b.Rows("holidaycalendar", Holidays, "21,AUD,2027-01-26,Australia Day,,PUBLIC");

            var (status, body) = Call("SaveImportData", "<list " + Dc + ">"
                + "<a:HolidayCalendarImport_All><a:Currency>AUD</a:Currency><a:HolidayDate>2027-01-26T00:00:00</a:HolidayDate><a:HolidayName>Oz Day</a:HolidayName><a:HolidayType>PUBLIC</a:HolidayType><a:ID>0</a:ID><a:Misc>M</a:Misc><a:Updated_At>2027-01-01T00:00:00</a:Updated_At><a:Updated_By>x</a:Updated_By></a:HolidayCalendarImport_All>"
                + "<a:HolidayCalendarImport_All><a:Currency>CAD</a:Currency><a:HolidayDate>2027-07-01T00:00:00</a:HolidayDate><a:HolidayName>Canada Day</a:HolidayName><a:HolidayType>PUBLIC</a:HolidayType><a:ID>0</a:ID><a:Misc>M</a:Misc><a:Updated_At>2027-01-01T00:00:00</a:Updated_At><a:Updated_By>x</a:Updated_By></a:HolidayCalendarImport_All>"
                + "</list><Updated_By>ops</Updated_By><Updated_At>2027-01-02T00:00:00</Updated_At>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveImportDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@HolidayName=Oz Day @Misc=M @LoginId=ops @idd=21", sql);
            Assert.Contains("INSERT INTO PelroRioDefinition..HolidayCalendar (", sql);
            Assert.Contains("@HolidayCcy=CAD", sql);
        }

        [Fact]
        public void SaveImportData_IntoAnEmptyCalendar_InsertsEachRow()
        {
            // With nothing seeded, the single INR row is inserted, and its date is written as day,
            // month name and year with a midnight time.
            var (status, body) = Call("SaveImportData", "<list " + Dc + ">"
                + "<a:HolidayCalendarImport_All><a:Currency>INR</a:Currency><a:HolidayDate>2027-01-26T00:00:00</a:HolidayDate><a:HolidayName>Republic Day</a:HolidayName><a:HolidayType>PUBLIC</a:HolidayType><a:ID>0</a:ID><a:Misc>M</a:Misc><a:Updated_At>2027-01-01T00:00:00</a:Updated_At><a:Updated_By>x</a:Updated_By></a:HolidayCalendarImport_All>"
                + "</list><Updated_By>ops</Updated_By><Updated_At>2027-01-02T00:00:00</Updated_At>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveImportDataResult>true<", body);
            Assert.Contains("@Currency=INR @HolidayType=PUBLIC @HolidayDate=26-Jan-2027 12:00:00 AM", _b.SqlOutput);
        }

        [Fact]
        public void SaveImportDataForWeb_SendsTheRowsToTheWebImport()
        {
            // Rows go as UDTSchema_WebDTO items, whose currency member is HolidayCcy. They must
            // reach the web import procedure as a table-valued parameter, with Updated_By passed
            // as LoginID.
            var (status, body) = Call("SaveImportDataForWeb", "<list " + Dc + "><a:UDTSchema_WebDTO><a:HolidayCcy>MYR</a:HolidayCcy><a:HolidayDate>2027-08-31T00:00:00</a:HolidayDate>"
                + "<a:HolidayName>Merdeka</a:HolidayName><a:HolidayType>PUBLIC</a:HolidayType><a:Misc>M</a:Misc></a:UDTSchema_WebDTO></list><Updated_By>ops</Updated_By><Updated_At>2027-01-02T00:00:00</Updated_At>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveImportDataForWebResult>true<", body);
            Assert.Contains("USP_Holiday_WebImport @UDT_Holiday_Import=[TVP", _b.SqlOutput);
            Assert.Contains("MYR", _b.SqlOutput);
            Assert.Contains("@LoginID=ops", _b.SqlOutput);
        }

        [Fact]
        public void getCurrencyListHolidayCalendarDate_ListsTheCalendarsWithAHolidayThatDay()
        {
            // The stored date is text with a month name, while the request sends a serialized
            // datetime. The query compares both through FORMAT with dd-MM-yyyy, so any time part
            // is ignored.
            _b.Rows("holidaycalendar", "HolidayCcy,HolidayDate", "VOL,15-Aug-2027");

            var (status, body) = Call("getCurrencyListHolidayCalendarDate", "<strDate>2027-08-15T00:00:00</strDate><user>ops</user>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("HolidayCcy>VOL<", body);
            Assert.Contains("FORMAT(HolidayDate,'dd-MM-yyyy')=FORMAT(@strdate,'dd-MM-yyyy')", _b.SqlOutput);
        }

        [Fact]
        public void CalculateSwapDays_RunsTheDayCountChosenBySettingAndRegistersTheJob()
        {
            // The monitor procedure answers SUCCESSFUL, which the job registration is then
            // expected to record as Successful with mode COMPLETE.
            _b.Rows("usp_SystemMonitorJobDetails", "RequestResult,Reason", "SUCCESSFUL,");

            // The two calls differ in the swap-points setting (a padded yes against N) and in
            // ExternalJobCode (empty against X). Between them, both day-count procedures and both
            // job codes must appear, though the asserts don't tie either to one call.
            var (status, body) = Call("CalculateSwapDays", "<UserID>ops</UserID><ConfigCalculateSwapPointsFromIR> yes </ConfigCalculateSwapPointsFromIR><ConfigDayCountComandTimeout>60</ConfigDayCountComandTimeout><EntityID>31</EntityID><ExternalJobCode></ExternalJobCode>");
            var (status2, body2) = Call("CalculateSwapDays", "<UserID>ops</UserID><ConfigCalculateSwapPointsFromIR>N</ConfigCalculateSwapPointsFromIR><ConfigDayCountComandTimeout>60</ConfigDayCountComandTimeout><EntityID>31</EntityID><ExternalJobCode>X</ExternalJobCode>");

            Assert.True(200 == (int)status, body);
            Assert.True(200 == (int)status2, body2);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_PelroRio_Day_Count_FXCash @AppUser=ops", sql);
            Assert.Contains("usp_PelroRio_Day_Count_RatesSwapPoints @AppUser=ops", sql);
            Assert.Contains("@JobCode=Swap DayCount Interface", sql);
            Assert.Contains("@JobCode=Swap DayCount WebApp", sql);
            Assert.Contains("@Status=Successful @Mode=COMPLETE", sql);
        }

        [Fact]
        public void testex_JoinsItsArguments()
        {
            // testex returns its two arguments joined with nothing between them: USD and 31 give
            // USD31.
            Assert.Contains("testexResult>USD31<", Call("testex", "<ccy>USD</ccy><entityID>31</entityID>").Body);
        }
    }
}
