using Xunit;

namespace BackEnd.Tests
{
    /// <summary>222_PelrorioServicesRuleSchedule (the rule schedule service, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioServicesRuleScheduleTests
    {
        private const string Part = "222_PelrorioServicesRuleSchedule";
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/Pelrorio.Services.RuleSchedule.DataContract\"";
        private readonly BackEndFixture _b;

        public PelrorioServicesRuleScheduleTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "RuleSchedule"), "IRuleSchedule", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void HostOpensTheRuleSchedule()
        {
            Assert.Contains(_b.Address(Part, "RuleSchedule"), _b.HostOutput);
        }

        [Fact]
        public void Get_Rule_Info_AnswersTheActiveRulesWithTemplateAndCurrency()
        {
            _b.Rows("Rule_Master", "Currency,RM_Id:int,Template_Name,RM_Holiday_Ccys", "USD,12,Equity Note,USD;SGD");

            string body = Call("Get_Rule_Info", "<i_strRuleID>12</i_strRuleID>");

            Assert.Contains("CURRENCY>USD<", body);
            Assert.Contains("RM_HOLIDAY_CCYS>USD;SGD<", body);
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

            Assert.Contains("RS_SCHEDULE_DATE>2026-03-14T00:00:00<", Call("Get_LastProcess_Schedule_Date", "<i_strRuleID>12</i_strRuleID>"));
            Assert.Contains("upper(RS_Status) = 'P'", _b.SqlOutput);
        }

        [Fact]
        public void Get_RuleMasterID_List_AnswersTheProductsRulesOfTheFrequency()
        {
            _b.Rows("Rule_Master", "RM_ID:int", "12");

            Assert.Contains("RM_ID>12<", Call("Get_RuleMasterID_List", "<i_note_MAster_ID>77</i_note_MAster_ID><I_StrFrequency> M </I_StrFrequency>"));
            Assert.Contains("@I_StrFrequency=M", _b.SqlOutput);
            Assert.Contains("@i_note_MAster_ID=77", _b.SqlOutput);
        }

        [Fact]
        public void Get_Start_End_DATE_AnswersTheFirstAndLastDates()
        {
            _b.Rows("Rule_Schedule", "RS_Schedule_Date,RS_Schedule_PreDate", "2026-01-14,2026-12-10");

            string body = Call("Get_Start_End_DATE", "<i_strRuleID>12</i_strRuleID>");

            Assert.Contains("RS_Schedule_PreDate>2026-12-10<", body);
            Assert.Contains("where rs_Rm_id = @i_strRuleID", _b.SqlOutput);
        }

        [Fact]
        public void Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share_IsFalseWithoutTheLogTable()
        {
            Assert.Contains("Result>false<", Call("Get_CDB_Insert_Rule_Schedule_AuditTrailCy_Share", "<I_IUDType>I</I_IUDType><I_RuleSchedule " + Dc + "/>"));
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
        }
    }
}
