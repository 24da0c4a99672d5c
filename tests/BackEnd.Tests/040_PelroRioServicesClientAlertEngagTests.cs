/*
 * Exercises the client alert engagement service by posting JSON to its operations through the
 * shared fixture. Each test checks the answer text together with the procedure calls recorded in
 * SqlOutput. Read operations stage rows for their procedure first. Insert and delete operations
 * answer "true" or "false", and the tests check how each posted field, or its absence, appears
 * among the parameters.
 */
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>040_PelroRioServicesClientAlertEngag: the client alert engagement service (ClientAlertEngagement, REST), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ClientAlertEngagementTests
    {
        private const string Part = "040_PelroRioServicesClientAlertEngag";
        private readonly BackEndFixture _b;

        public ClientAlertEngagementTests(BackEndFixture b)
        {
            _b = b;
        }

        private (HttpStatusCode Status, string Body) Call(string operation, string json)
        {
            // Posts the JSON body to "base/operation" on this service and returns the status with
            // the body text.
            return _b.PostJson(_b.Address(Part, "ClientAlertEngagement") + "/" + operation, json);
        }

        [Fact]
        public void Get_ClientAlertEngagementDetails_AnswersTheProcedureRows()
        {
            _b.Rows("USP_Get_ClientAlertEngagementDetails", "CAE_ID,CAE_Customer_ID,CAE_Subject", "11,C7,Coupon due");

            var (status, body) = Call("Get_ClientAlertEngagementDetails", "{\"RMID\":\"RM1\",\"customerId\":\"C7\",\"Misc1\":\"a\",\"Misc2\":\"b\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"CAE_Subject\":\"Coupon due\"", body);
            // Each posted field arrives as the parameter of the same name, in the order RMID,
            // customerId, Misc1, Misc2.
            Assert.Contains("USP_Get_ClientAlertEngagementDetails @RMID=RM1 @customerId=C7 @Misc1=a @Misc2=b", _b.SqlOutput);
        }

        [Fact]
        public void Insert_ClientAlertEngagementDetails_SendsTheAlertToItsProcedure()
        {
            // CAE_Created_At is posted as plain text "x", and it is not checked as a date on the
            // way to the procedure.
            var (status, body) = Call("Insert_ClientAlertEngagementDetails", "{\"CAE_Customer_ID\":\"C7\",\"CAE_RM_ID\":\"RM1\",\"CAE_Subject\":\"Review\","
                + "\"CAE_Start_Datetime\":\"2026-03-05\",\"CAE_End_Datetime\":\"2026-04-05\",\"CAE_Frequency\":\"W\",\"CAE_Created_At\":\"x\",\"CAE_LastEmail_Sent_At\":\"y\"}");

            Assert.True(200 == (int)status, body);
            Assert.Equal("true", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Insert_ClientAlertEngagementDetails @CAE_Customer_ID=C7 @CAE_RM_ID=RM1 @CAE_Subject=Review", sql);
            Assert.Contains("@CAE_Start_Datetime=2026-03-05 @CAE_End_Datetime=2026-04-05 @CAE_Frequency=W", sql);
        }

        /// <summary>A new alert not yet e-mailed and a new note not yet changed send their empty times, id and changer as nulls (they threw, and
        /// true was answered); a note that fails to save answers false.</summary>
        [Fact]
        public void Inserts_OfNewAlertsAndNotes_SendTheirEmptyValuesAndReportAFailure()
        {
            // This alert leaves out the RM, subject, frequency, creator and last e-mail time.
            // CAE_Created_By and CAE_LastEmail_Sent_At must then go out as NULL, not fail the
            // call.
            var (_, alert) = Call("Insert_ClientAlertEngagementDetails", "{\"CAE_Customer_ID\":\"C8\",\"CAE_Start_Datetime\":\"2026-03-05\",\"CAE_End_Datetime\":\"2026-04-05\",\"CAE_Created_At\":\"x\"}");
            // This note has no RMR_ID and no modified time or modifier, so those three go out as
            // NULL while the call answers true.
            var (_, note) = Call("Insert_RM_ReminderNotesDetails", "{\"RMR_Login\":\"ann\",\"RMR_RM_ID\":\"RM1\",\"RMR_Title\":\"Call\",\"RMR_Description\":\"d\",\"RMR_Active_YN\":\"Y\","
                + "\"RMR_Created_At\":\"c\",\"RMR_Created_By\":\"ann\",\"RMR_Mode\":\"ADD\",\"RMR_IsNotes\":\"N\",\"RMR_TaskDone_YN\":\"N\"}");
            // A note carrying only a title must answer false rather than true.
            var (_, failed) = Call("Insert_RM_ReminderNotesDetails", "{\"RMR_Title\":\"Call\"}");

            Assert.Equal("true", alert);
            Assert.Equal("true", note);
            Assert.Equal("false", failed);
            string sql = _b.SqlOutput;
            Assert.Contains("@CAE_Created_At=x @CAE_Created_By=NULL @CAE_LastEmail_Sent_At=NULL", sql);
            Assert.Contains("USP_Insert_ReminderNotesDetails @RMR_ID=NULL @RMR_Login=ann", sql);
            Assert.Contains("@RMR_Modified_At=NULL @RMR_Modified_By=NULL @Mode=ADD", sql);
        }

        [Fact]
        public void Get_RM_ReminderNotesDetails_AnswersTheProcedureRows()
        {
            _b.Rows("USP_Get_RM_ReminderNotesDetails", "RMR_ID,RMR_Title,RMR_TaskDone_YN", "21,Call client,N");

            var (status, body) = Call("Get_RM_ReminderNotesDetails", "{\"LoginID\":\"ops\",\"RMID\":\"RM1\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"RMR_Title\":\"Call client\"", body);
            Assert.Contains("USP_Get_RM_ReminderNotesDetails @LoginID=ops @RMID=RM1", _b.SqlOutput);
        }

        [Fact]
        public void Insert_RM_ReminderNotesDetails_SendsTheNoteWithItsMode()
        {
            // An edit carries its RMR_ID, and the insert procedure is told what to do through
            // @Mode.
            var (status, body) = Call("Insert_RM_ReminderNotesDetails", "{\"RMR_ID\":\"21\",\"RMR_Login\":\"ops\",\"RMR_RM_ID\":\"RM1\",\"RMR_Title\":\"Call\","
                + "\"RMR_Description\":\"d\",\"RMR_Active_YN\":\"Y\",\"RMR_Created_At\":\"c\",\"RMR_Created_By\":\"ops\",\"RMR_Modified_At\":\"m\",\"RMR_Modified_By\":\"ops\","
                + "\"RMR_Mode\":\"EDIT\",\"RMR_IsNotes\":\"N\",\"RMR_TaskDone_YN\":\"Y\"}");

            Assert.True(200 == (int)status, body);
            Assert.Equal("true", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Insert_ReminderNotesDetails @RMR_ID=21 @RMR_Login=ops", sql);
            // The posted RMR_Mode goes out under the parameter name @Mode.
            Assert.Contains("@Mode=EDIT", sql);
            Assert.Contains("@RMR_IsNotes=N @RMR_TaskDone_YN=Y", sql);
        }

        [Fact]
        public void Delete_RM_ReminderNotesDetails_DeletesANumericIdOnly()
        {
            var (_, deleted) = Call("Delete_RM_ReminderNotesDetails", "\"21\"");
            // The id must be numeric, so this text is refused with false.
            var (_, refused) = Call("Delete_RM_ReminderNotesDetails", "\"21 OR 1=1\"");

            Assert.Equal("true", deleted);
            Assert.Equal("false", refused);
            string sql = _b.SqlOutput;
            Assert.Contains("RM_ReminderNotes", sql);
            // The id shows up as "RMR_ID = 21" in a statement on RM_ReminderNotes rather than as a
            // procedure parameter.
            Assert.Contains("RMR_ID = 21", sql);
            // None of the refused text may reach SQL.
            Assert.DoesNotContain("1=1", sql);
        }
    }
}
