using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>219_PelroRio: the rule engine service (RuleEngine), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RuleEngineTests
    {
        private readonly BackEndFixture _b;

        public RuleEngineTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
            // The login's home entity (3), whose settings the engine reads.
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "3,Singapore,SG,ops,H,Dealer,g1");
        }

        private (int Status, string Body) Call(string operation, string request)
        {
            var (status, answer) = _b.Soap(_b.Address("219_PelroRio", "RuleEngine"), "IRuleEngine", operation, request);
            return ((int)status, answer);
        }

        private static string Request(string notes, string from = "2026-05-01T00:00:00", string mode = "")
        {
            return "<RuleRequest xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.RuleEngine\" xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">"
                + (notes == null ? "" : "<d:NoteMasterID>" + string.Concat(notes.Split(',').Select(n => "<a:long>" + n + "</a:long>")) + "</d:NoteMasterID>")
                + (from == null ? "" : "<d:FromDate>" + from + "</d:FromDate>") + "<d:ToDate>2026-05-31T00:00:00</d:ToDate><d:RuleLevel></d:RuleLevel><d:LoginID>ops</d:LoginID><d:Mode>" + mode + "</d:Mode></RuleRequest>";
        }

        // What the service faults wrote to their log (Mono answers a fault of PelroRioServiceException as an internal one).
        private static string FaultLog()
        {
            const string log = "/tmp/PelroRioLogs/PelroRioServiceException.log";
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        // A note master with one rule whose schedule (7) is still open.
        private void OneRule()
        {
            _b.Rows("Note_Master", "Note_Master_ID:bigint,TM_AppUserName", "42,");
            _b.Rows("UDF_Attributes", "RM_ID:bigint,RS_ID:bigint,RM_Rule_Level,Note_Master_ID:bigint,RS_Schedule_Date:datetime,RM_Action_Class,Template_Sr_No:bigint,UA_Template_ID:bigint",
                "3,7,NOTICE,42,2026-05-15,NONE,1,5");
            _b.Rows("Rule_Schedule", "RS_Id:bigint", "7");
        }

        // The rule's open schedule is marked processed, then the note's payment tokens are inserted.
        [Fact]
        public void ExecuteAllRules_ProcessesTheOpenSchedule()
        {
            OneRule();

            var (status, body) = Call("ExecuteAllRules", Request("42"));

            Assert.True(status == 200, body);
            Assert.Contains("ExecuteAllRulesResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET RS_Status = 'P'", sql);
            Assert.Contains("@Schedule_ID=7", sql);
            Assert.Contains("UCP_Insert_Payment_Child_Token_EB @NoteMasterId=42", sql);
        }

        // A group holding rule and a deal rule with no otherwise text: each CASE of their inserts is closed by END.
        [Fact]
        public void ExecuteAllRules_RulesWithoutOtherwiseTextCloseTheirCases()
        {
            OneRule();
            string rule = ",7,42,2026-05-15,NONE,1,5,ELN,\"\",TC,2,F,Rule,N,GL,'CASH',DEAL";
            _b.Rows("UDF_Attributes", "RM_ID:bigint,RM_Rule_Level,RS_ID:bigint,Note_Master_ID:bigint,RS_Schedule_Date:datetime,RM_Action_Class,Template_Sr_No:bigint,UA_Template_ID:bigint,Template_Code,RM_Otherwise_Text,Transaction_Code,RM_Default_Rounding,RM_Message_Format,RM_Description,User_Facing_Event,RM_Misc1,RM_Payment_Type,UA_Field_Name",
                "3,GROUPHOLDING" + rule, "4,DEAL" + rule);

            var (status, body) = Call("ExecuteAllRules", Request("42"));

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Matches("Insert into crpact_transaction_master[^\n]*RH_Formula = Case +WHEN 1=2 THEN 'Not Possible' +END ", sql);
            Assert.Matches("Rule_Output_History[^\n]*RH_Rule_Result= Case +WHEN 1=2 THEN 'Not Possible' +END ", sql);
        }

        // One-way: a preview marks the schedule viewed ('V'); with the entity setting, aggregate tokens come before the child tokens.
        [Fact]
        public void ExecuteRules_PreviewWithAggregateTokens()
        {
            OneRule();
            _b.Rows("UCP_Insert_Aggregate_Payment_Token_EB", "Done:int", "1");
            _b.Settings("InsertAggregateTokenFromRULENG,Y,3,");
            try
            {
                var (status, body) = Call("ExecuteRules", Request("42", mode: "PREVIEW"));

                Assert.True(status == 202 || status == 200, body);
                string sql = _b.WaitSql("UCP_Insert_Payment_Child_Token_EB");
                Assert.Contains("SET RS_Status = 'V'", sql);
                Assert.Contains("UCP_Insert_Aggregate_Payment_Token_EB @NoteMasterId=42", sql);
                Assert.Contains("UCP_Insert_Payment_Child_Token_EB @NoteMasterId=42", sql);
            }
            finally
            {
                _b.Settings();
            }
        }

        // A note master that does not stand is skipped: no rules are read and no tokens inserted.
        [Fact]
        public void ExecuteAllRules_SkipsAnUnknownNote()
        {
            var (status, body) = Call("ExecuteAllRules", Request("43"));

            Assert.True(status == 200, body);
            Assert.Contains("ExecuteAllRulesResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@NoteMasterID=43", sql);
            Assert.DoesNotContain("UDF_Attributes", sql);
            Assert.DoesNotContain("Token_EB", sql);
        }

        // The dates and login are required.
        [Fact]
        public void ExecuteAllRules_FromDateRequired()
        {
            int logged = FaultLog().Length;
            var (status, body) = Call("ExecuteAllRules", Request("42", from: null));

            Assert.Equal(500, status);
            Assert.Contains("From Date cannot be blank.", FaultLog().Substring(logged));
        }

        // Today's run takes the note masters scheduled in the range; one that names its notes is refused.
        [Fact]
        public void ExecuteAllRulesForToday_TakesTheScheduledNotes()
        {
            OneRule();
            _b.Rows("Rule_Master", "Note_Master_ID:bigint", "42");

            var (status, body) = Call("ExecuteAllRulesForToday", Request(null));
            int logged = FaultLog().Length;
            var (refused, _) = Call("ExecuteAllRulesForToday", Request("42"));

            Assert.True(status == 200, body);
            Assert.Contains("ExecuteAllRulesForTodayResult>true<", body);
            Assert.Contains("UCP_Insert_Payment_Child_Token_EB @NoteMasterId=42", _b.SqlOutput);
            Assert.Equal(500, refused);
            Assert.Contains("Note master has to be null", FaultLog().Substring(logged));
        }

        // The log operations write to the service's log at the INI's level (ERROR): a critical message is written, a warning is not.
        // (LogInfoMessage, LogDebugMessage, LogInformationMessage and LogWarningMessage take the same path.)
        [Fact]
        public void LogMessages_ByTheLogLevel()
        {
            string critical = "critical-" + System.Guid.NewGuid().ToString("N"), warning = "warning-" + System.Guid.NewGuid().ToString("N");
            Call("LogWarningMessage", "<LogMessage>" + warning + "</LogMessage>");
            Call("LogCriticalMessage", "<LogMessage>" + critical + "</LogMessage>");

            // The log folder is the parent of the INI's ServiceLogPath (/tmp/PelroRioLogs).
            string text = "";
            for (var watch = Stopwatch.StartNew(); !text.Contains(critical) && watch.ElapsedMilliseconds < 15000; Thread.Sleep(200))
            {
                text = string.Concat(Directory.GetFiles("/tmp", "PelroRio_SERVICE_RuleEngine_AUTO_" + Process.GetCurrentProcess().Id + "_*.Log").Select(File.ReadAllText));
            }
            Assert.Contains(critical, text);
            Assert.DoesNotContain(warning, text);
        }
    }
}
