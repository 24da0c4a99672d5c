/*
 * Exercises the workflow auto-process service: queue lookup, token listing, procedure metadata,
 * token processing with optional status alerts, background action buttons and the execution trail.
 * The constructor switches status alerts and trail insertion off, and the tests that need them
 * switch them back on. Ok posts a call, requires HTTP 200 and strips the namespace prefixes so
 * assertions can match plain tags. Call is used directly where a SOAP fault is expected. Tests
 * seed tables and procedure results through the fixture and check both the reply and the SQL text
 * it captured.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>029_PelroRioServicesAutoProcess: the workflow auto-process service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class AutoProcessTests
    {
        private readonly BackEndFixture _b;

        public AutoProcessTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds this class anew for each test while the collection fixture persists.
            // Two tests here switch these settings on, so resetting them here keeps every other
            // test on the off path.
            _b.Settings("WF_StatusAlertEnable,N,0,N", "WF_AUTPRC_InsertQBAExecutionTrail,N,0,N");
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("029_PelroRioServicesAutoProcess", "Autoprocess"), "IAutoprocess", operation, body);
        }

        private string Ok(string operation, string body)
        {
            var (status, answer) = Call(operation, body);
            Assert.True(200 == (int)status, answer);
            // For example, <a:Id>12</a:Id> becomes <Id>12</Id>. Attributes such as i:nil and
            // xmlns:i keep their prefix, and the nil checks rely on that.
            return Regex.Replace(answer, @"<(/?)\w+:", "<$1"); // without the elements' prefixes

        }

        [Fact]
        public void GetQueueDetail_AnswersTheQueueOfTheNameAndFaultsForAnUnknownOne()
        {
            _b.Rows("QueueMaster", "Id:bigint,spName", "12,USP_Check");

            // The padded queue name and the quote in the workflow type check that the name is
            // trimmed and the quote doubled in the SQL.
            string body = Ok("GetQueueDetail", "<queuename> Trade Q </queuename><workflowType>FX'W</workflowType>");

            Assert.Contains("<Id>12</Id><spName>USP_Check</spName>", body);
            Assert.Contains("WHERE UPPER(QM_Name) = UPPER('Trade Q') AND QM_Workflow_Type_ID = (Select WTM_ID", _b.SqlOutput);
            Assert.Contains("WHERE UPPER(WTM_Code) = UPPER('FX''W'))", _b.SqlOutput);
            // Columns with no rows leave the queue table empty; an unknown queue then comes back
            // as a SOAP fault, not as an empty result.
            _b.Rows("QueueMaster", "Id:bigint,spName");
            Assert.Contains("s:Fault", Call("GetQueueDetail", "<queuename>None</queuename><workflowType>FX</workflowType>").Body);
        }

        [Fact]
        public void GetTradeTokenDetails_AnswersTheTokensOfTheCurrentQueueOrNil()
        {
            // The two tokens sit in different current queues, so only queue 5's token may come
            // back.
            _b.Rows("TokenInstance", "QI_ID_Current,TI_ID:bigint,TI_Name,TI_Workflow_type,TI_DealNo", "5,41,Tok41,FX,D41", "6,42,Tok42,FX,D42");

            string body = Ok("getTradeTokenDetails", "<currentQId>5</currentQId><workflowType>FX</workflowType>");

            Assert.Contains("<TI_DealNo>D41</TI_DealNo><TI_ID>41</TI_ID><TI_Name>Tok41</TI_Name>", body);
            Assert.DoesNotContain("D42", body);
            Assert.Contains("ORDER BY TI_ID ASC", _b.SqlOutput);
            // A queue with no tokens is answered as nil, not as an empty list.
            Assert.Contains("i:nil=\"true\" xmlns:i", Ok("getTradeTokenDetails", "<currentQId>7</currentQId><workflowType>FX</workflowType>"));
        }

        /// <summary>GetAutoProcessMetaData (USP_GetAutoProcessMetaData) and GetAutoProcessData (USP_GetAutoProcessData): the procedures' rows, nil for none.</summary>
        [Fact]
        public void AutoProcessMetaDataAndData_AnswerTheProceduresRows()
        {
            // Procedure results are seeded under the procedure's name, the same way table rows
            // are.
            _b.Rows("USP_GetAutoProcessMetaData", "QM_ID:bigint,QM_Name,CS_ID:bigint,CS_SPName", "3,Verify,9,USP_Rule");
            _b.Rows("USP_GetAutoProcessData", "TI_ID:bigint,TI_Name", "51,Tok51");

            Assert.Contains("<CS_ID>9</CS_ID><CS_SPName>USP_Rule</CS_SPName>", Ok("GetAutoProcessMetaData", "<loginID>ops</loginID><strBatchRunAt>EOD</strBatchRunAt>"));
            Assert.Contains("<TI_ID>51</TI_ID><TI_Name>Tok51</TI_Name>", Ok("GetAutoProcessData", "<queueID>3</queueID><loginID>ops</loginID><workflowQname>Verify Q</workflowQname>"));
            // The logged EXEC shows how request fields map to parameters: loginID goes to
            // @login_id, strBatchRunAt to @BatchRunAt, and queueID to @Qm_id.
            Assert.Contains("EXEC USP_GetAutoProcessMetaData @login_id=ops @BatchRunAt=EOD", _b.SqlOutput);
            Assert.Contains("EXEC USP_GetAutoProcessData @login_id=ops @Qm_id=3", _b.SqlOutput);
            // With no rows from the metadata procedure, the answer is nil.
            _b.Rows("USP_GetAutoProcessMetaData", "QM_ID:bigint");
            Assert.Contains("i:nil=\"true\" xmlns:i", Ok("GetAutoProcessMetaData", "<loginID>ops</loginID><strBatchRunAt>EOD</strBatchRunAt>"));
        }

        /// <summary>
        /// The request names USP_Other in spName. The tests below still find USP_AutoProcessToken
        /// executed in the SQL.
        /// </summary>
        private string ProcessToken()
        {
            return Ok("processToken", "<spName>USP_Other</spName><tokenId>5</tokenId><loginID>ops</loginID><workflowQname>Verify Q</workflowQname>");
        }

        [Fact]
        public void ProcessToken_RunsTheAutoProcessProcedureAndTellsWhereTheTokenWent()
        {
            // The procedure's return_queue_name names the queue quoted in the success message.
            _b.Rows("USP_AutoProcessToken", "return_queue_name", "Settle");

            Assert.Contains("processTokenResult>Token: 5 is successfully executed and sent to Settle queue<", ProcessToken());
            Assert.Contains("EXEC USP_AutoProcessToken @tokenid=5 @login_ID=ops @button_name=PROCESS", _b.SqlOutput);
            // A failing procedure is answered as the message, not as a fault.
            _b.Rows("USP_AutoProcessToken", "return_queue_name:int", "x");
            // An int column holding x cannot be read, which is how this test makes the procedure
            // fail.
            Assert.Contains("processTokenResult>Executing Stored Procedure with parameters failed!.<", ProcessToken());
        }

        [Fact]
        public void ProcessToken_WithAlertsOn_NotifiesOnlyAStatusChangeThatNoFlagSkips()
        {
            // Alerts stay on for this test only; the constructor turns them off again for the next
            // one.
            _b.Settings("WF_StatusAlertEnable,Y,0,Y");
            _b.Rows("USP_AutoProcessToken", "return_queue_name", "Settle");
            _b.Rows("TokenInstance", "QM_ID:int,QM_Name", "3,Verify");
            // The last two columns are the stop flags, and the tests vary them together with the
            // queue id and name.
            string after = "QM_ID:int,QM_Name,QI,Caption,DealNo,Title,Linked,StopWTM,StopQM";

            // The queue moved from 3 to 4, but StopQM is y, so no alert is sent and the call
            // succeeds; the lowercase y still counts as set.
            _b.Rows("WF_AUTPRC_GetTokenDataAfterQueueMovement", after, "4,Settle,4,rulecheck,D5,Trades,L5,N,y");
            Assert.Contains("sent to Settle queue<", ProcessToken());
            // The queue id after the movement equals the one before (3), so there is no status
            // change to notify.
            _b.Rows("WF_AUTPRC_GetTokenDataAfterQueueMovement", after, "3,Verify,3,rulecheck,D5,Trades,L5,N,N");
            Assert.Contains("sent to Settle queue<", ProcessToken());
            Assert.Contains("SELECT *  FROM PelroRioCommon.dbo.WF_AUTPRC_GetTokenDataAfterQueueMovement(5,'ops',0)", _b.SqlOutput);
            // A change that no flag skips is notified: the callback client has no endpoint here, so the call faults.
            _b.Rows("WF_AUTPRC_GetTokenDataAfterQueueMovement", after, "4,Settle,4,rulecheck,D5,Trades,L5,N,N");
            // Call is used because Ok would fail the test on the fault's status.
            Assert.Contains("s:Fault", Call("processToken", "<spName/><tokenId>5</tokenId><loginID>ops</loginID><workflowQname>Q</workflowQname>").Body);
        }

        [Fact]
        public void GetQueueBackGroundActionButtonIds_AnswersTheQueuesButtonsInPriorityOrder()
        {
            // Buttons are seeded for two queues, so only queue 8's button 71 may appear.
            _b.Rows("Queue_Background_Actions", "QBA_QM_ID:int,ButtonId", "8,71", "9,72");

            string body = Ok("getQueueBackGroundActionButtonIds", "<Queueid>8</Queueid><loginID>ops</loginID><workflowQname>Q</workflowQname>");

            Assert.Contains("<ButtonIds><ButtonId>71</ButtonId></ButtonIds></getQueueBackGroundActionButtonIdsResult>", body);
            Assert.Contains("WHERE QBA_QM_ID=8 order by QBA_Execution_Priority ASC", _b.SqlOutput);
        }

        [Theory]
        [InlineData(4, "fn_Exe]('T5',3,7,'ops')")]
        [InlineData(3, "fn_Exe]('T5',3,7)")]
        [InlineData(1, "fn_Exe]('T5',3)")]
        public void GetModeButtonDetails_CallsTheButtonsFunctionWithAsManyArgumentsAsItTakes(int parameters, string call)
        {
            _b.Rows("Workflow_Buttons", "WB_execution_object_subtype,WB_ID:int", "[fn_Exe],7", "[fn_No],8");
            // The fn_No row is there so that the count fits only if rows are matched to the
            // function's own name.
            _b.Rows("PARAMETERS", new[] { "SPECIFIC_SCHEMA,SPECIFIC_NAME", "dbo,fn_No" }.Concat(Enumerable.Repeat("dbo,fn_Exe", parameters)).ToArray());
            _b.Rows("fn_Exe", "EXE_Name,first,WaitForExeToexit", "calc.exe,-x,Y");

            string body = Ok("getModeButtonDetails_queueBackGroundActions", "<tokenid>T5</tokenid><entityid>3</entityid><buttonid>7</buttonid><loginID>ops</loginID><workflowQname>Q</workflowQname>");

            Assert.Contains("<EXE_Name>calc.exe</EXE_Name>", body);
            Assert.Contains("<WaitForExeToexit>Y</WaitForExeToexit>", body);
            // The subtype is stored with its brackets, so the call reads dbo.[fn_Exe](...).
            Assert.Contains("SELECT *  FROM PelroRioCommon.dbo.[" + call, _b.SqlOutput);
        }

        [Fact]
        public void InsertActionExecutionTrail_WritesTheTrailOnlyWhenTheSettingIsOn()
        {
            // The executor's name contains an apostrophe, which the insert must double.
            string trail = "<tokenid>5</tokenid><queueid>6</queueid><buttonid>7</buttonid><executedat>2026-03-05T14:30:00</executedat>"
                + "<executedBy>O'Hara</executedBy><successful_YN>Y</successful_YN><workflowQname>Q</workflowQname>";

            Ok("insertActionExecutionTrail", trail);
            // The constructor left the setting off, so nothing is written to the trail table.
            Assert.DoesNotContain("Queue_Background_Actions_Execution_trail", _b.SqlOutput);

            // The value here is Yes rather than Y, and the insert that follows shows the service
            // takes it as on.
            _b.Settings("WF_AUTPRC_InsertQBAExecutionTrail,Yes,0,Yes");
            Ok("insertActionExecutionTrail", trail);
            // The ISO time from the request is written as day, abbreviated month and year with a
            // 12-hour clock, and the apostrophe is doubled.
            Assert.Contains("..Queue_Background_Actions_Execution_trail (AET_TI_ID,AET_QM_ID,AET_WB_ID,AET_Executed_At,AET_Executed_By,AET_successful_YN) VALUES(5,6,7,'05-Mar-2026 02:30:00 PM','O''Hara','Y')", _b.SqlOutput);
        }
    }
}
