/*
 * Exercises the MIFID order-management SOAP service through the shared BackEnd fixture. Each test
 * seeds the rows or mail settings that the service's queries will meet, then calls one operation
 * through Call. It then checks the HTTP status, fragments of the SOAP answer and the SQL the
 * fixture gathers in SqlOutput. The mail tests also need the SMTP test server, and they put the
 * per-run Run tag in the subject so that the captured message can be found.
 */
using System;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>173_PelroRioServicesMIFIDOrderManage: the MIFID order report service (OrderManagement, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MIFIDOrderManagementTests
    {
        private readonly BackEndFixture _b;
        /// <summary>
        /// Eight hex characters of a new Guid, set once per run because the field is static.
        /// Putting them in the subject lets SmtpServer.Mail pick out this run's message from other
        /// mail on the test server.
        /// </summary>
        private static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// xUnit passes in the single BackEndFixture of the BackEnd collection, so every class in
        /// that collection works on the same fixture instance.
        /// </summary>
        public MIFIDOrderManagementTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one IOrderManagement operation to the OrderManagement service of this part and
        /// returns the status with the raw answer. body holds only the parameter elements.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("173_PelroRioServicesMIFIDOrderManage", "OrderManagement"), "IOrderManagement", operation, body);
        }

        [Fact]
        public void Get_OrderDetails_MapsTheRowsAndAnswersTheFileDateOfTheProcedure()
        {
            // The first string names the columns. Each later string is one comma-separated row, so
            // two orders come back from the procedure.
            _b.Rows("MIFID_Order_Management", "BS_indicator,Instrument_identification,Price,Order_id,FileGenerateDate",
                "B,EURUSD,1.0845,ORD-17,2026-12-11 18:30:00", "S,USDJPY,151.2,ORD-18,2026-12-11 18:30:00");

            var (status, body) = Call("Get_OrderDetails", "<strProduct>FXO</strProduct><strEntityID>4</strEntityID><fromdate>01-Dec-2026</fromdate>"
                + "<todate>11-Dec-2026</todate><DateDiff>10</DateDiff>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Order_id>ORD-17<", body);
            Assert.Contains("Price>151.2<", body);
            // The space-separated FileGenerateDate is parsed and answered in the T-separated form
            // of a serialized DateTime.
            Assert.Contains("FileGenerated>2026-12-11T18:30:00<", body);
            // Each argument shows in the recorded EXEC as @Name=value, and the parameter is
            // spelled @TODate, so the expected text must keep that casing.
            Assert.Contains("EXEC MIFID_Order_Management @Product=FXO @EntityID=4 @FromDate=01-Dec-2026 @TODate=11-Dec-2026 @DateDiff=10", _b.SqlOutput);
        }

        // The procedure's file date is parsed: a run that set none fails the call.
        [Fact]
        public void Get_OrderDetails_WithoutAFileDate_Faults()
        {
            // Only Order_id is seeded, so the row has no FileGenerateDate to parse.
            _b.Rows("MIFID_Order_Management", "Order_id", "ORD-19");

            var (status, body) = Call("Get_OrderDetails", "<strProduct>FXO</strProduct><strEntityID>4</strEntityID><fromdate/><todate/><DateDiff>0</DateDiff>");

            Assert.Equal(500, (int)status);
            // The fault body must not carry the order that was read before the failure.
            Assert.DoesNotContain("ORD-19", body);
        }

        [Fact]
        public void Get_TemplateDetails_AnswersTheProductsOfTheEventAndTemplate()
        {
            _b.Rows("TELVODEX_Template_Document_Map", "Product_Code", "FXO", "DCI");

            var (status, body) = Call("Get_TemplateDetails", "<strEvent>TRADE</strEvent><strTemplate>MIFID_RPT</strTemplate><strEntityID>4</strEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Product_Code>FXO<", body);
            Assert.Contains("Product_Code>DCI<", body);
            // The event reaches the join filter as the bound parameter @Event, not as text written
            // into the query.
            Assert.Contains("EM.TELVODEX_Event_Code=@Event", _b.SqlOutput);
            Assert.Contains("@Event=TRADE @Template=MIFID_RPT @EntityID=4", _b.SqlOutput);
        }

        [Fact]
        public void Get_DB_EntityCode_AnswersTheEntityOfTheId()
        {
            _b.Rows("entity_master", "entity_id,entity_code,entity_name", "4,LDN,London Branch", "5,SGP,Singapore Branch");

            var (status, body) = Call("Get_DB_EntityCode", "<entityID>5</entityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("entity_code>SGP<", body);
            // LDN belongs to entity 4, so its absence shows the answer is limited to id 5.
            Assert.DoesNotContain("LDN", body);
        }

        [Fact]
        public void Get_DB_CSVPath_AnswersTheDefaultValueOfTheSetting()
        {
            _b.Rows("Config_Settings", "Setting_Name,Default_Value", "MIFID_CSV_Path,/data/mifid", "Other_Path,/data/other");

            var (status, body) = Call("Get_DB_CSVPath", "<Setting_Name>MIFID_CSV_Path</Setting_Name>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Default_Value>/data/mifid<", body);
            Assert.DoesNotContain("/data/other", body);
        }

        /// <summary>
        /// Builds the mail rows in the form the fixture's Settings takes. SmtpServer.Settings runs
        /// first, so nothing is seeded when the SMTP test server is not there.
        /// </summary>
        private static string[] MailSettings(string entity)
        {
            SmtpServer.Settings(entity); // fails the test when no SMTP server answers
            // The server settings point at the local test server on port 2525 with SSL and
            // anonymous login both N, and the CC value is empty. The Select turns a row such as
            // name,value for entity 8 into name,value,8, with a trailing empty field.
            return new[] { "MIFID_SMTP_Mail_Server,127.0.0.1", "MIFID_SMTP_Mail_Port,2525", "MIFID_SMTP_Mail_User,desk@bank.test", "MIFID_SMTP_Mail_Password,secret",
                "MIFID_SMTP_Enable_SSL,N", "MIFID_SMTP_Anonymous_Authentication_YN,N", "EQC_MIFID_FromEmailID,mifid@bank.test", "EQC_MIFID_ToEmailID,ops@bank.test",
                "EQC_MIFID_CCEmailID,", "EQC_MIFIDOrderManagement_EmailSubject,MIFID " + Run, "EQC_MIFIDOrderManagement_EmailBody,No orders today" }
                .Select(row => row + "," + entity + ",").ToArray();
        }

        /// <summary>
        /// Declares prefix a for the System.Collections.Generic data-contract namespace, so the
        /// a:KeyValuePairOfstringstring elements bind to the content parameter's pairs.
        /// </summary>
        private const string Kv = "xmlns:a=\"http://schemas.datacontract.org/2004/07/System.Collections.Generic\"";

        // The mail from the entity's MIFID settings: its subject names the file date and entity, its body one line a pair.
        [Fact]
        public void SendEmail_MailsThePairsToTheEntitysDesk()
        {
            _b.Settings(MailSettings("8"));

            var (status, body) = Call("sendEmail", "<content " + Kv + "><a:KeyValuePairOfstringstring><a:key>File</a:key><a:value>orders_1211.csv</a:value></a:KeyValuePairOfstringstring>"
                + "<a:KeyValuePairOfstringstring><a:key>Rows</a:key><a:value>42</a:value></a:KeyValuePairOfstringstring></content>"
                + "<home_entity_id>8</home_entity_id><UserName>ops1</UserName><FileGenerated>11-Dec-2026</FileGenerated><entity_name>LDN</entity_name>");

            Assert.True(200 == (int)status, body);
            // The subject is the configured subject, then the literal text with FileGenerated,
            // then " for " and entity_name. The expected text keeps its two spaces and must match
            // exactly.
            string mail = SmtpServer.Mail("MIFID " + Run + " file generated for  11-Dec-2026 for LDN");
            Assert.Contains("X-MailFrom: mifid@bank.test", mail);
            Assert.Contains("X-RcptTo: ops@bank.test", mail);
            // Each pair becomes "key value " and a line break, File first, then Rows. The two
            // Replace calls bring LF or CRLF endings to CRLF, so the check holds for either ending
            // in the captured mail.
            Assert.Contains("File orders_1211.csv \r\nRows 42 \r\n", mail.Replace("\r\n", "\n").Replace("\n", "\r\n"));
        }

        // No pairs: the configured default body goes instead.
        [Fact]
        public void SendEmail_WithoutPairs_SendsTheDefaultBody()
        {
            _b.Settings(MailSettings("9"));

            var (status, body) = Call("sendEmail", "<content " + Kv + "/><home_entity_id>9</home_entity_id><UserName>ops1</UserName><FileGenerated>12-Dec-2026</FileGenerated><entity_name>SGP</entity_name>");

            Assert.True(200 == (int)status, body);
            // With no pairs, the EmailBody setting of entity 9 becomes the body.
            Assert.Contains("No orders today", SmtpServer.Mail("MIFID " + Run + " file generated for  12-Dec-2026 for SGP"));
        }
    }
}
