/*
 * Tests the rule schedule SOAP service through the shared BackEnd fixture. Each test hands the
 * fixture table rows, calls one IRuleSchedule operation through Call, then checks the XML answer
 * and the SQL text the fixture records. Call fails the test on any status but 200 and puts the
 * answer in the failure message. The two save tests share the Rules and Schedules request
 * fragments, which declare the data-contract namespace held in Dc.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>222_PelrorioServicesRuleSchedule (the rule schedule service, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioServicesRuleScheduleTests
    {
        /// <summary>
        /// Call and HostOpensTheRuleSchedule both pass Part with "RuleSchedule" to Address, so the
        /// endpoint they check is the endpoint they call.
        /// </summary>
        private const string Part = "222_PelrorioServicesRuleSchedule";
        /// <summary>
        /// Each complex argument element declares prefix a with this namespace, and its members are
        /// written as a:Name.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/Pelrorio.Services.RuleSchedule.DataContract\"";
        private readonly BackEndFixture _b;

        public PelrorioServicesRuleScheduleTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one IRuleSchedule operation with the given inner XML as its body and returns the
        /// raw answer text, which the tests search with Contains rather than parse.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "RuleSchedule"), "IRuleSchedule", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void HostOpensTheRuleSchedule()
        {
            // The test takes the endpoint address appearing in the host's output as the sign that
            // the service opened.
            Assert.Contains(_b.Address(Part, "RuleSchedule"), _b.HostOutput);
        }

        [Fact]
        public void Get_Rule_Info_AnswersTheActiveRulesWithTemplateAndCurrency()
        {
            // The column list takes name or name:type entries. The semicolon-joined currencies
            // make up a single value in this comma-separated row.
            _b.Rows("Rule_Master", "Currency,RM_Id:int,Template_Name,RM_Holiday_Ccys", "USD,12,Equity Note,USD;SGD");

            string body = Call("Get_Rule_Info", "<i_strRuleID>12</i_strRuleID>");

            Assert.Contains("CURRENCY>USD<", body);
            Assert.Contains("RM_HOLIDAY_CCYS>USD;SGD<", body);
            // The rule id reaches the query as parameter @i_strRuleID inside an IN clause, and the
            // SQL log records the value 12.
            Assert.Contains("RM.RM_Id IN (@i_strRuleID)", _b.SqlOutput);
            Assert.Contains("@i_strRuleID=12", _b.SqlOutput);
        }

        [Fact]
        public void Get_Rule_Schedule_AnswersTheRulesActiveSchedulesInDateOrder()
        {
            _b.Rows("Rule_Schedule", "RS_Id:int,RS_RM_Id:int,RS_Status", "5,12,P");

            string body = Call("Get_Rule_Schedule", "<i_strRuleID>12</i_strRuleID>");

            Assert.Contains("RS_ID>5<", body);
            Assert.Contains("RS_STATUS>P<", body);
            Assert.Contains("RS.RS_RM_Id IN(@i_strRuleID)", _b.SqlOutput);
        }

        [Fact]
        public void Get_LastProcess_Schedule_Date_AnswersTheLastProcessedDate()
        {
            _b.Rows("Rule_Schedule", "RS_Schedule_date:datetime", "2026-03-14");

            // The row is typed datetime and gives only a date, and the answer carries it with a
            // midnight time part.
            Assert.Contains("RS_SCHEDULE_DATE>2026-03-14T00:00:00<", Call("Get_LastProcess_Schedule_Date", "<i_strRuleID>12</i_strRuleID>"));
            Assert.Contains("upper(RS_Status) = 'P'", _b.SqlOutput);
        }

        [Fact]
        public void Get_RuleMasterID_List_AnswersTheProductsRulesOfTheFrequency()
        {
            _b.Rows("Rule_Master", "RM_ID:int", "12");

            // The frequency is sent with spaces around it but is expected in the log as
            // "@I_StrFrequency=M", so it is trimmed before it is bound.
            Assert.Contains("RM_ID>12<", Call("Get_RuleMasterID_List", "<i_note_MAster_ID>77</i_note_MAster_ID><I_StrFrequency> M </I_StrFrequency>"));
            Assert.Contains("@I_StrFrequency=M", _b.SqlOutput);
            Assert.Contains("@i_note_MAster_ID=77", _b.SqlOutput);
        }

        [Fact]
        public void Get_Start_End_DATE_AnswersTheFirstAndLastDates()
        {
            _b.Rows("Rule_Schedule", "RS_Schedule_Date,RS_Schedule_PreDate", "2026-01-14,2026-12-10");

            string body = Call("Get_Start_End_DATE", "<i_strRuleID>12</i_strRuleID>");

            // Both columns are given without a type suffix, and the pre-date is expected back as
            // the same text with no time part.
            Assert.Contains("RS_Schedule_PreDate>2026-12-10<", body);
            Assert.Contains("where rs_Rm_id = @i_strRuleID", _b.SqlOutput);
        }

        /// <summary>
        /// One rule-schedule contract whose RS_RM_ID lists two rule ids, 11 and 12, in a single
        /// comma-joined string. The save and import tests both expect SQL for each id.
        /// </summary>
        private const string Rules = "<i_arr_Rule_Schedule " + Dc + "><a:RM_HOLIDAY_CHECK_YN>Y</a:RM_HOLIDAY_CHECK_YN><a:RM_SCHEDULE_DATE_ADJUSTMENT>MF</a:RM_SCHEDULE_DATE_ADJUSTMENT><a:RS_RM_ID>11,12</a:RS_RM_ID></i_arr_Rule_Schedule>";
        /// <summary>
        /// A single schedule detail with an empty accrual end date and an accrual start in
        /// dd/mm/yyyy form.
        /// </summary>
        private const string Schedules = "<objSchedule_Details " + Dc + "><a:DC_Schedule_Details><a:ACTIVE_YN>Y</a:ACTIVE_YN><a:RS_ACCRUAL_ENDDATE></a:RS_ACCRUAL_ENDDATE><a:RS_ACCRUAL_STARTDATE>01/03/2026</a:RS_ACCRUAL_STARTDATE><a:RS_RM_ID>901</a:RS_RM_ID><a:RS_STATUS>U</a:RS_STATUS><a:SCHEDULE_DATE>2026-03-15T00:00:00</a:SCHEDULE_DATE></a:DC_Schedule_Details></objSchedule_Details>";

        // The save: each rule's adjustments, its unprocessed schedules dropped, and each schedule inserted for each rule
        // (an empty accrual date as null).
        [Fact]
        public void Save_Rule_Schedule_ReplacesTheRulesUnprocessedSchedules()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            Assert.Contains("Save_Rule_ScheduleResult>true<", Call("Save_Rule_Schedule", Rules + Schedules));
            string sql = _b.SqlOutput;
            Assert.Contains("RM_Schedule_Date_Adjustment = 'MF'", sql);
            // The adjustment update is expected once per rule id, quoted as a string. This test
            // checks 12 and the import test checks 11.
            Assert.Contains("WHERE RM_ID = '12'", sql);
            // After the comma-joined RS_RM_ID is split, both ids land quoted in one IN list, and
            // only schedules that are not processed are removed.
            Assert.Contains("WHERE RS_RM_ID IN ('11','12')   And RS_Status <> 'p'", sql);
            // The regex fixes the order for rule 11: status U, an empty string, active Y, then the
            // accrual start as sent and null after it.
            Assert.Matches("VALUES \\(.*'11', .*'U', *'', *'Y',.*'01/03/2026', *null", sql);
            // A second VALUES row for rule 12 shows that the one schedule is inserted once for
            // each rule.
            Assert.Matches("VALUES \\(.*'12', .*'U'", sql);
        }

        // The import: the rules' adjustments, and each schedule updated by its own id, accrual dates as dd/mm/yyyy.
        [Fact]
        public void Import_Save_Rule_Schedule_UpdatesEachScheduleByItsId()
        {
            Assert.Contains("Import_Save_Rule_ScheduleResult>true<", Call("Import_Save_Rule_Schedule", Rules + Schedules));
            string sql = _b.SqlOutput;
            Assert.Contains("RM_Holiday_Check_YN = 'Y'", sql);
            Assert.Contains("WHERE RM_ID = '11'", sql);
            // The import converts the accrual start with CONVERT style 103, the dd/mm/yyyy form,
            // so 01/03/2026 is read day first.
            Assert.Contains("RS_Accrual_StartDate=CONVERT(datetime,'01/03/2026',103)", sql);
            // The schedule's RS_RM_ID value 901 is matched against RS_Id in the update's WHERE
            // clause.
            Assert.Contains("WHERE RS_Id = '901'", sql);
        }

        [Fact]
        public void Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share_IsFalseWithoutTheLogTable()
        {
            Assert.Contains("Result>false<", Call("Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share", "<I_IUDType>I</I_IUDType><I_RuleSchedule " + Dc + "/>"));
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }
    }
}
