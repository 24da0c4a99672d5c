/*
 * Covers the NOP holiday setup SOAP service: insert or update, verify and reject, the listing
 * queries by holiday kind and mode, the maximum priority and the audit log report. The constructor
 * clears the fixture's rows, so each test seeds only what it needs, often the four rows from
 * Holidays. Param and Params build the data contract records that the write operations take. Each
 * test checks the answer, then the SQL text and the bound parameters that the fixture recorded.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>181_PelroRioServicesNOPHolidaySetup: the NOP holiday setup service (NOP_Holiday_Setup, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class NOPHolidaySetupTests
    {
        /// <summary>
        /// Every parameter record declares this namespace, so its members are read as the service's
        /// DC_NOP_Holiday_Setup_parameter contract.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.Services.NOP_Holiday_Setup.DataContract";
        private const string Table = "NOP_Holiday_Setup";
        private readonly BackEndFixture _b;

        public NOPHolidaySetupTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds a new instance for each test, so this runs before every test and drops
            // rows that earlier tests seeded through the shared fixture.
            _b.ClearRows();
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("181_PelroRioServicesNOPHolidaySetup", "NOP_Holiday_Setup"), "INOP_Holiday_Setup", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // One parameter record (its members in the contract's order), Holiday "Date" from 9:00AM, with the priority and ID given.
        private static string Param(long id, string priority, string startTime = "9:00AM")
        {
            var v = new[]
            {
                "Active", "Yes", "EntityID", "1", "Holiday", "Date", "Holiday_ID", id.ToString(), "Holiday_Priority", priority,
                "NOP_End_Date", "2026-12-25", "NOP_End_Date_Local", "2026-12-25", "NOP_End_Day", "", "NOP_End_Time", "5:00PM",
                "NOP_End_TimeZone", "SGT", "NOP_End_Time_Local", "5:00PM", "NOP_Start_Date", "2026-12-24", "NOP_Start_Date_Local", "2026-12-24",
                "NOP_Start_Time", startTime, "NOP_Start_TimeZone", "SGT", "NOP_Start_Time_Local", startTime, "Rejected_At", "", "Rejected_By", "",
                "Rejected_YN", "N", "Type", "", "UserID", "maker", "Verified_At", "2026-12-20", "Verified_By", "checker", "Verify_YN", "Y"
            };
            // Pair i becomes one element built from v[2*i] and v[2*i+1]; for i = 3 that is
            // Holiday_ID holding id, and an id of 0 is sent for a new record.
            return "<DC_NOP_Holiday_Setup_parameter xmlns=\"" + Dc + "\">"
                + string.Concat(Enumerable.Range(0, v.Length / 2).Select(i => "<" + v[2 * i] + ">" + v[2 * i + 1] + "</" + v[2 * i] + ">"))
                + "</DC_NOP_Holiday_Setup_parameter>";
        }

        private static string Params(params string[] records)
        {
            return "<oNOPHoliday_Setup_Paramter>" + string.Concat(records) + "</oNOPHoliday_Setup_Paramter>";
        }

        private void Holidays()
        {
            // Four active rows: 1 is Day of Week at priority 3, 2 is Weekend at 2, 3 is Date at 5
            // starting 9:00AM, and 4 is Day of Week at 6.
            _b.Rows(Table, "Holiday_ID,Holiday,Holiday_Priority,Type,NOP_End_Day,NOP_Start_Time,Active",
                "1,Day of Week,3,Monday,Friday,9:00AM,Yes", "2,Weekend,2,Saturday,Sunday,,Yes", "3,Date,5,,,9:00AM,Yes", "4,Day of Week,6,Tuesday,Friday,,Yes");
        }

        [Fact]
        public void Insert_Update_Data_InsertsANewRecord()
        {
            // With no rows seeded, priority 9 is free and ID 0 takes the insert path, which
            // answers with the code I.
            Assert.Contains(">I</Insert_Update_DataResult>", Call("Insert_Update_Data", Params(Param(0, "9"))));

            string sql = _b.SqlOutput;
            Assert.Contains("insert into", sql);
            Assert.Contains("values(@Holiday_Priority,@Holiday,@NOP_Start_Date,", sql);
            Assert.Contains("@Holiday_Priority=9", sql);
        }

        [Fact]
        public void Insert_Update_Data_RefusesATakenPriorityOrADuplicate_UpdatesOtherwise()
        {
            Holidays();

            // A new record on an active row's priority; an edit moving row 3 onto row 4's priority.
            Assert.Contains(">Exists<", Call("Insert_Update_Data", Params(Param(0, "5"))));
            Assert.Contains(">Exists<", Call("Insert_Update_Data", Params(Param(3, "6"))));
            // Row 3 keeping its priority: the same window again is a duplicate; another start time updates it.
            Assert.Contains(">Record duplicate<", Call("Insert_Update_Data", Params(Param(3, "5"))));
            _b.ClearRows();
            Holidays();
            // The reseeded row 3 starts at 9:00AM, so asking for 10:00AM changes the window and
            // the answer is U.
            Assert.Contains(">U</Insert_Update_DataResult>", Call("Insert_Update_Data", Params(Param(3, "5", "10:00AM"))));

            string sql = _b.SqlOutput;
            // The recorded SQL holds no insert statement: the accepted edit went through the
            // update, which writes Rejected_At as a literal null and binds the other columns.
            Assert.DoesNotContain("insert into", sql);
            Assert.Contains(", Verified_At = @Verified_At, Verified_By = @Verified_By , Rejected_At = null, Rejected_By = @Rejected_By  where Holiday_ID = @Holiday_ID", sql);
            Assert.Contains("@Holiday_ID=3", sql);
        }

        [Fact]
        public void verify_data_VerifiesEachRecord()
        {
            // Two records produce one update each, told apart by their bound Holiday_ID values 3
            // and 4.
            Assert.Contains(">true<", Call("verify_data", Params(Param(3, "5"), Param(4, "6"))));

            string sql = _b.SqlOutput;
            Assert.Contains("set Verify_YN = @Verify_YN ,Verified_At = @Verified_At ,Verified_By = @Verified_By  where Holiday_ID = @Holiday_ID", sql);
            Assert.Contains("@Holiday_ID=3", sql);
            Assert.Contains("@Holiday_ID=4", sql);
        }

        [Fact]
        public void Reject_data_RejectsEachRecord()
        {
            // Rejecting writes Rejected_YN, Rejected_At and Rejected_By for the one record, keyed
            // by its Holiday_ID.
            Assert.Contains(">true<", Call("Reject_data", Params(Param(4, "6"))));

            string sql = _b.SqlOutput;
            Assert.Contains("set Rejected_YN = @Rejected_YN ,Rejected_At = @Rejected_At ,Rejected_By = @Rejected_By  where Holiday_ID = @Holiday_ID", sql);
            Assert.Contains("@Holiday_ID=4", sql);
        }

        /// <summary>
        /// Each row opens and closes a Holiday_ID element, so n rows give 2n matches and 2n + 1
        /// pieces, and integer halving yields n: 4 rows give 9 pieces, and 9 / 2 = 4.
        /// </summary>
        private static int RowCount(string body) => body.Split(new[] { "Holiday_ID>" }, System.StringSplitOptions.None).Length / 2;

        [Fact]
        public void get_NOP_Holiday_Setup_allrecords_AndGetAllHolidayTypes_ListTheRows()
        {
            Holidays();

            Assert.Equal(4, RowCount(Call("get_NOP_Holiday_Setup_allrecords", "")));
            // Both operations answer all four seeded rows; the SQL below shows that the first
            // orders by priority, highest first, and the second asks only for unverified rows of
            // the three kinds.
            Assert.Equal(4, RowCount(Call("GetAllHolidayTypes", "")));

            string sql = _b.SqlOutput;
            Assert.Contains("..NOP_Holiday_Setup order by Holiday_Priority desc", sql);
            Assert.Contains("where Holiday in ('Date','Day of Week','Weekend')  AND (Verify_YN = 'N' OR Verify_YN is null)", sql);
        }

        [Fact]
        public void get_max_holiday_priority_AnswersZeroWhenNoneIsSet()
        {
            _b.Rows(Table, "MaxPriority,Holiday", ",Weekend");

            Assert.Contains(">0</get_max_holiday_priorityResult>", Call("get_max_holiday_priority", ""));
            Assert.Contains("select MAX(holiday_priority) from", _b.SqlOutput);
        }

        // Checker mode lists only the pending rows; any other mode every matching row.
        [Fact]
        public void get_NOP_Holiday_Setup_weekday_InCheckerMode_AsksForThePendingRowsOfTheDays()
        {
            Holidays();

            // Row 1 matches Monday to Friday, while row 4, Tuesday to Friday, does not, and the
            // answer must hold a Monday row.
            Assert.Contains("Type>Monday<", Call("get_NOP_Holiday_Setup_weekday", "<startday>Monday</startday><endday>Friday</endday><strMode>checker</strMode>"));

            string sql = _b.SqlOutput;
            Assert.Contains("where Holiday = 'Day of Week' and Type = @startday and NOP_End_day = @endday AND (Verify_YN = 'N' OR Verify_YN is null)", sql);
            Assert.Contains("@startday=Monday @endday=Friday", sql);
        }

        [Fact]
        public void get_NOP_Holiday_Setup_weekend_InMakerMode_AsksForEveryRowOfTheDays()
        {
            Holidays();

            Assert.Contains("Type>Saturday<", Call("get_NOP_Holiday_Setup_weekend", "<startdayweekend>Saturday</startdayweekend><enddayweekend>Sunday</enddayweekend><strMode>maker</strMode>"));

            string sql = _b.SqlOutput;
            // The maker query has no Verify_YN clause and runs straight into its order by.
            Assert.Contains("where Holiday = 'Weekend' and Type = @startdayweekend and NOP_End_day = @enddayweekend  order by", sql);
            Assert.Contains("@startdayweekend=Saturday @enddayweekend=Sunday", sql);
        }

        [Fact]
        public void get_NOP_Holiday_Setup_AsksForTheDateHolidaysInTheWindow_NullWhenNone()
        {
            // No rows are seeded, so the result element comes back nil rather than as an empty
            // list.
            Assert.Contains("i:nil=\"true\"", Call("get_NOP_Holiday_Setup", "<fromdate>2026-12-01</fromdate><enddate>2026-12-31</enddate><strMode>checker</strMode>"));

            string sql = _b.SqlOutput;
            Assert.Contains("where Holiday = 'Date'  and NOP_Start_Date >= @fromdate  and  NOP_End_Date <= @enddate AND (Verify_YN = 'N'", sql);
            Assert.Contains("@fromdate=2026-12-01 @enddate=2026-12-31", sql);
        }

        // The chosen actions become the IUDType + Old_New_Flag codes; the login "All" and an unset date flag filter nothing.
        [Fact]
        public void NOP_Holiday_Setup_Rpt_FiltersTheLogByTheChosenActions()
        {
            _b.Rows("NOP_Holiday_Setup_log", "AuditID:int,Holiday,Action,AuditActionBy", "7,Weekend,Insert,maker");

            // Login All with the insert and update-new flags set: the action codes are IN and UN,
            // and with the date flag off the query has no BETWEEN and no login clause.
            Assert.Contains("AuditActionBy>maker<", Call("NOP_Holiday_Setup_Rpt", Rpt("All", false, false)));
            // Login maker with the delete and update-old flags and the date flag set: the codes
            // are DO and UO, with a date range and an AuditActionBy filter.
            Call("NOP_Holiday_Setup_Rpt", Rpt("maker", true, true));

            // Keeps only the statements on the log table, in call order, so sql[0] is the first
            // report and sql[1] the second.
            string[] sql = _b.SqlOutput.Split('\n').Where(l => l.Contains("NOP_Holiday_Setup_log")).ToArray();
            Assert.Contains("in  (' ', 'IN','UN', ' ')", sql[0]);
            Assert.DoesNotContain("BETWEEN", sql[0]);
            Assert.DoesNotContain("AuditActionBy = @I_strLogin", sql[0]);
            Assert.Contains("in  (' ', 'DO','UO', ' ')", sql[1]);
            Assert.Contains("BETWEEN CONVERT(smalldatetime,@I_From_Date ,106)", sql[1]);
            Assert.Contains("AND  AuditActionBy = @I_strLogin", sql[1]);
        }

        /// <summary>
        /// deleteAndOld sets two flag pairs against each other, so each call picks exactly two
        /// actions; the dates are written as day, month abbreviation, year to suit CONVERT style
        /// 106.
        /// </summary>
        private static string Rpt(string login, bool date, bool deleteAndOld)
        {
            return "<I_lngEntity>1</I_lngEntity><I_strLogin>" + login + "</I_strLogin><I_From_Date>01 Dec 2026</I_From_Date><I_To_Date>31 Dec 2026</I_To_Date>"
                + "<I_blnDateFlag>" + B(date) + "</I_blnDateFlag><I_blnInsertFlag>" + B(!deleteAndOld) + "</I_blnInsertFlag><I_blnDeleteFlag>" + B(deleteAndOld)
                + "</I_blnDeleteFlag><I_blnUpdateOldFlag>" + B(deleteAndOld) + "</I_blnUpdateOldFlag><I_blnUpdateNewFlag>" + B(!deleteAndOld) + "</I_blnUpdateNewFlag>";
        }

        /// <summary>
        /// Writes lowercase text because xs:boolean accepts true and false, while bool.ToString
        /// gives True and False.
        /// </summary>
        private static string B(bool b)
        {
            return b ? "true" : "false";
        }

    }
}
