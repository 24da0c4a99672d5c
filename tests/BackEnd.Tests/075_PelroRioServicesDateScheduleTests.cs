/*
 * Checks the date schedule SOAP service through the shared BackEndFixture. Rows sets the rows a
 * procedure or table type answers with. Soap sends an operation to the hosted address. Each test
 * then checks the XML reply and the statements that the fixture records in SqlOutput.
 */
using System;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>075_PelroRioServicesDateSchedule: the date schedule service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DateScheduleTests
    {
        private readonly BackEndFixture _b;

        public DateScheduleTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetDateSchedule_Records_ReadsTheSchedulesFromTheDate()
        {
            // TradeDate is typed datetime and Exch_B_Days int, so the reply carries them as
            // 2026-03-02T00:00:00 and 2, not as the text given.
            _b.Rows("USP_GetDateSchedule", "Id:int,Freq_Type,Country,TradeDate:datetime,Tenor,Exch_B_Days:int", "3,M,SG,2026-03-02,1M,2");
            var (status, body) = _b.Soap(_b.Address("075_PelroRioServicesDateSchedule", "DateSchedule"), "IDateSchedule", "GetDateSchedule_Records", "<strFromDate>01-Mar-2026</strFromDate>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Id>3</", body);
            Assert.Contains("TradeDate>2026-03-02T00:00:00</", body);
            Assert.Contains("Exch_B_Days>2</", body);
            // The procedure receives the date string exactly as sent (01-Mar-2026), not converted
            // to another format.
            Assert.Contains("EXEC USP_GetDateSchedule @FromDate=01-Mar-2026", _b.SqlOutput);
        }

        // ImportPartialDataFromExcel: on today's trade date the rows go to usp_InsertCSDateSchedule_Web in a udtDateSchedule;
        // another day's import answers false.
        [Fact]
        public void ImportPartialDataFromExcel_TodaysRowsGoToTheProcedure_AnotherDaysAreRefused()
        {
            // Both objDateSchedule and dschedule declare this data-contract namespace, and their
            // children carry the a: prefix so the service binds them.
            const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DateSchedule.DataContracts\"";
            _b.Rows("udtDateSchedule", "Id:int,Freq_Type,Country,Tenor");
            // Sends one import for the given trade date. HTTP 200 is required either way, so a
            // refused day must show up as false in the body rather than as a fault.
            string Import(DateTime day)
            {
                var (status, body) = _b.Soap(_b.Address("075_PelroRioServicesDateSchedule", "DateSchedule"), "IDateSchedule", "ImportPartialDataFromExcel",
                    "<objDateSchedule " + Dc + "><a:TradeDate>" + day.ToString("yyyy-MM-dd") + "</a:TradeDate></objDateSchedule><AppUser>ops</AppUser><dschedule " + Dc
                    + "><a:DC_DateSchedule><a:Country>SG</a:Country><a:Freq_Type>M</a:Freq_Type><a:Id>3</a:Id><a:Tenor>1M</a:Tenor></a:DC_DateSchedule></dschedule>");
                Assert.True(200 == (int)status, body);
                return body;
            }

            Assert.Contains("ImportPartialDataFromExcelResult>true<", Import(DateTime.Today));
            // The table-valued parameter lists the row's values in Id, Freq_Type, Country, Tenor
            // order, the column order given to Rows for udtDateSchedule, not the alphabetical
            // order of the XML elements.
            Assert.Contains("usp_InsertCSDateSchedule_Web @udtFileData=[TVP: (3, M, SG, 1M)] @UserID=ops", _b.SqlOutput);
            // Yesterday's date gets false back.
            Assert.Contains("ImportPartialDataFromExcelResult>false<", Import(DateTime.Today.AddDays(-1)));
        }
    }
}
