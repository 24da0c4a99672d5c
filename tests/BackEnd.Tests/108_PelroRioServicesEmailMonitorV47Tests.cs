/*
 * Checks the e-mail monitor service end to end through the shared BackEndFixture. Each test gives
 * a table or procedure its rows with Rows, sends one SOAP operation, and then asserts on the HTTP
 * status, on substrings of the answer XML and on the SQL text gathered in SqlOutput. Call fixes
 * the service address and contract for the monitor operations and turns the status into an int.
 * Ids builds the list argument that GetReSendData reads. The xUnit "BackEnd" collection shares one
 * fixture, so its rows and recorded SQL are common state across these tests.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>108_PelroRioServicesEmailMonitorV47: the e-mail monitor service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class EmailMonitorTests
    {
        private const string Part = "108_PelroRioServicesEmailMonitorV47";
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.EmailMonitor.V47.DataContract\"";
        private readonly BackEndFixture _b;

        public EmailMonitorTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "EmailMonitor"), "IEmailMonitor", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// Ids("a","b") gives &lt;dealnum
        /// …&gt;&lt;d:DC_UpdateID&gt;a&lt;/d:DC_UpdateID&gt;&lt;d:DC_UpdateID&gt;b&lt;/d:DC_UpdateID&gt;&lt;/dealnum&gt;,
        /// with D declared on the wrapper so every d: item resolves. With no items the wrapper is
        /// empty, which is what the no-ids test sends.
        /// </summary>
        private static string Ids(params string[] items)
        {
            string list = "";
            foreach (string item in items) list += "<d:DC_UpdateID>" + item + "</d:DC_UpdateID>";
            return "<dealnum " + D + ">" + list + "</dealnum>";
        }

        // The dropdowns' reads: GetEvent (the confirmation e-mail event only), GetTemplate.
        [Fact]
        public void Reads_AnswerTheConfirmationEventsAndTheTemplates()
        {
            // Two events are served but only the one coded Confirmation_email is expected back, so
            // the row with id 4 tests that filter.
            _b.Rows("Event_Master", "Event_Id:int,Event_Code,Event_Name", "3,Confirmation_email,Confirmation", "4,Other,Other");
            _b.Rows("Template_Master", "Template_Id:int,Template_Name", "12,ELN");

            var (status, events) = Call("GetEvent", "");
            var (_, templates) = Call("GetTemplate", "");

            Assert.True(status == 200, events);
            Assert.Contains("Event_Id>3<", events);
            Assert.DoesNotContain("Event_Id>4<", events);
            Assert.Contains("Template_Name>ELN<", templates);
            Assert.Contains("template_id>12<", templates);
        }

        // The procedure's rows, or none (nil) when it reports an error text.
        [Fact]
        public void GetEmailMonitorData_MapsTheProcedureRowsUnlessItReportsAnError()
        {
            _b.Rows("USP_GET_Email_Monitor", "ENS_ID:int,ENS_Deal_Ref,Email_Status,ENS_Action_Done_At:datetime,ENS_Processed_At:datetime",
                "71,DL-9,SENT,2026-03-02,2026-03-03");
            var (status, body) = Call("GetEmailMonitorData", "<xmlParam>&lt;f/&gt;</xmlParam>");
            // Re-seeding the procedure with an O_errOut column makes its row an error report, so
            // the second call must answer a nil result carrying none of the first call's data.
            _b.Rows("USP_GET_Email_Monitor", "ENS_ID:int,O_errOut", "71,bad filter");
            var (_, failed) = Call("GetEmailMonitorData", "<xmlParam>&lt;f/&gt;</xmlParam>");

            Assert.True(status == 200, body);
            Assert.Contains("ENS_Deal_Ref>DL-9<", body);
            Assert.Contains("ENS_Processed_At>2026-03-03T00:00:00<", body);
            Assert.Contains("GetEmailMonitorDataResult", failed);
            Assert.Contains("i:nil=\"true\"", failed);
            Assert.DoesNotContain("DL-9", failed);
            Assert.Contains("EXEC USP_GET_Email_Monitor @xmlParams=<f/>", _b.SqlOutput);
        }

        // The first element's mode goes for every id; the ids go as one list parameter.
        [Fact]
        public void GetReSendData_UpdatesEveryIdByTheFirstMode()
        {
            // Only the first element carries a mode. Ids 7 and 9 carry none, yet they are
            // deactivated together with 5 in one UPDATE whose @ID is the joined list fed to
            // ToList.
            var (status, body) = Call("GetReSendData", Ids("<d:ENS_ID>5</d:ENS_ID><d:EmailMode>Deactivate</d:EmailMode>", "<d:ENS_ID>7</d:ENS_ID>", "<d:ENS_ID>9</d:ENS_ID>"));
            // A list whose first element has no mode takes the resend path: the status is set back
            // to DUE and the processing fields are nulled.
            var (_, resent) = Call("GetReSendData", Ids("<d:ENS_ID>6</d:ENS_ID>"));

            Assert.True(status == 200, body);
            Assert.Contains("GetReSendDataResult>true<", body);
            Assert.Contains("GetReSendDataResult>true<", resent);
            string sql = _b.SqlOutput;
            Assert.Contains("SET  ENS_Active_YN = 'N'  WHERE ENS_ID IN ( SELECT * FROM ToList( @ID, ',')) @ID= 5, 7,9", sql);
            Assert.Contains("ENS_Email_Status = 'DUE',  ENS_Misc3 = null, ENS_Processed_At = null, ENS_Processed_by = null  WHERE ENS_ID IN ( SELECT * FROM ToList( @ID, ',')) @ID=6", sql);
        }

        [Fact]
        public void GetReSendData_OfNoIdsFailsBeforeTheDatabase()
        {
            // An empty list must fault with HTTP 500, and no update of Email_Notification_Status
            // may reach the SQL log.
            var (status, body) = Call("GetReSendData", Ids());

            Assert.Equal(500, status);
            Assert.Contains("Fault", body);
            Assert.DoesNotContain("Email_Notification_Status", _b.SqlOutput);
        }

        [Fact]
        public void Service1_EchoesTheValueAndSuffixesTheComposite()
        {
            // Service1 is a second contract in the same part. GetData answers the number inside a
            // fixed sentence. GetDataUsingDataContract, given BoolValue true, appends Suffix to
            // StringValue, so "Hi " becomes "Hi Suffix".
            var (_, data) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetData", "<value>42</value>");
            var (_, composite) = _b.Soap(_b.Address(Part, "Service1"), "IService1", "GetDataUsingDataContract",
                "<composite xmlns:c=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.EmailMonitor.V47\"><c:BoolValue>true</c:BoolValue><c:StringValue>Hi </c:StringValue></composite>");

            Assert.Contains("GetDataResult>You entered: 42<", data);
            Assert.Contains("StringValue>Hi Suffix<", composite);
        }
    }
}
