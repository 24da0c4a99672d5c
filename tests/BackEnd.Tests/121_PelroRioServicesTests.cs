/*
 * Runs the FIX services of 121_PelroRioServices through SOAP calls and checks what reaches two
 * loopback FIX acceptors that these tests run. The constructor does a one-time setup for the whole
 * process. It writes three initiator session files, starts the acceptors, sets the session rows
 * and calls InitializeFIXConnection. Each accepted connection gets its own reader thread, which
 * appends what it reads to the shared Received buffer under that buffer's lock, with SOH shown as
 * '|'. Each test sets the procedure rows and settings a call will read, makes the call, then uses
 * Sent to poll the buffer for the message that carries an RFQ id, and reads the fixture's SQL
 * output for the procedure calls that followed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 121_PelroRioServices (built in 106's project), as the host hosts it: its FIX services send over
    /// stubs/QuickFIXn to a FIX acceptor on 127.0.0.1 that these tests run, and which keeps what it got.
    /// </summary>
    [Collection("BackEnd")]
    public class PelroRioServicesFIXTests
    {
        /// <summary>
        /// Project part whose address every service call here is sent to.
        /// </summary>
        private const string Part = "106_PelroRioServicesELNRFQ";
        /// <summary>
        /// Declaration binding the prefix a to the data-contract namespace; it is spliced into the
        /// opening tag of each request element whose children use a:.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DataContracts\"";
        /// <summary>
        /// Fixed loopback ports: sessions 1, 3, 4 and 5 connect to the first, and session 7 alone
        /// connects to the second, as written in the config files below.
        /// </summary>
        private const int AcceptorPort = 19121;
        private const int AnsweringPort = 19122;
        /// <summary>
        /// Holds the config files and also serves as the file-store and log path given to every
        /// session.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "x121-fix");
        /// <summary>
        /// Everything any acceptor connection has read, in arrival order and never cleared, so RFQ
        /// ids must differ across tests; it is also the lock for the static setup and for
        /// _answered.
        /// </summary>
        private static readonly StringBuilder Received = new StringBuilder();
        /// <summary>
        /// A non-null value marks the one-time setup as done.
        /// </summary>
        private static TcpListener _acceptor;
        /// <summary>
        /// The latest connection accepted on the answering port; a test closes it so that session 7
        /// drops.
        /// </summary>
        private static TcpClient _answered;
        private readonly BackEndFixture _b;

        public PelroRioServicesFIXTests(BackEndFixture b)
        {
            _b = b;
            // xUnit builds a new instance for each test, so this block runs per test; the lock and
            // the null check let only the first instance do the setup, which then lasts for the
            // process.
            lock (Received)
            {
                if (_acceptor != null) return;
                Directory.CreateDirectory(Folder);
                string config = Path.Combine(Folder, "lp.cfg");
                // Initiator settings shared by sessions 1, 3, 4 and 5, all pointing at the
                // acceptor port.
                File.WriteAllLines(config, new[] { "[DEFAULT]", "ConnectionType=initiator", "SocketConnectHost=127.0.0.1", "SocketConnectPort=" + AcceptorPort,
                    "FileStorePath=" + Folder, "FileLogPath=" + Folder, "[SESSION]", "BeginString=FIX.4.4", "SenderCompID=PELRORIO", "TargetCompID=LP121" });
                _acceptor = new TcpListener(IPAddress.Loopback, AcceptorPort);
                _acceptor.Start();
                // A background thread, so the endless accept loop does not keep the process alive.
                new Thread(() => Accept(_acceptor, false)) { IsBackground = true }.Start();
                // A second acceptor, for session 7 alone, answers the Logon, so that session logs on (and out when it drops).
                string answering = Path.Combine(Folder, "lp7.cfg");
                File.WriteAllLines(answering, new[] { "[DEFAULT]", "ConnectionType=initiator", "SocketConnectHost=127.0.0.1", "SocketConnectPort=" + AnsweringPort,
                    "FileStorePath=" + Folder, "FileLogPath=" + Folder, "[SESSION]", "BeginString=FIX.4.4", "SenderCompID=PRLOGOUT", "TargetCompID=LPOUT" });
                var listener = new TcpListener(IPAddress.Loopback, AnsweringPort);
                listener.Start();
                new Thread(() => Accept(listener, true)) { IsBackground = true }.Start();
                // Session 8's provider listens nowhere: its session opens but can send nothing.
                string down = Path.Combine(Folder, "lpdown.cfg");
                File.WriteAllLines(down, new[] { "[DEFAULT]", "ConnectionType=initiator", "SocketConnectHost=127.0.0.1", "SocketConnectPort=" + BackEndFixture.FreePort(),
                    "FileStorePath=" + Folder, "FileLogPath=" + Folder, "[SESSION]", "BeginString=FIX.4.4", "SenderCompID=PRDOWN", "TargetCompID=LPDOWN" });
                // The sessions are read once a process, when the first FIX service opens them: the FIX heartbeat job.
                _b.Rows("usp_Get_Internal_FIX_Session_details", "ID,PP_ID,Asset,Sender,Target,DeliverTo,PriceOrder,PayOff,Config,Entity,Mode",
                    "1,PPEQ,EQ,PELRORIO,LP121,,BOTH,," + config + ",7,FF",
                    "2,PPSIM,EQ,PELRORIO,LP121,,BOTH,,,7,SIM",
                    "3,PPFXD,FXD,PELRORIO,LP121,,BOTH,," + config + ",7,FF",
                    "4,PPEM,EQC,PELRORIO,LP121,,BOTH,," + config + ",7,EM",
                    "5,PPFXC,FXC,PELRORIO,LP121,,BOTH,," + config + ",7,FF",
                    "6,PPFXI,FXC,PELRORIO,LP121,,BOTH,,,7,INT",
                    "7,PPLO,EQC,PRLOGOUT,LPOUT,,BOTH,," + answering + ",7,EM",
                    "8,PPFXDOWN,FXC,PRDOWN,LPDOWN,,BOTH,," + down + ",7,FF");
                _b.Settings();
                // Opening the sessions during setup puts their Logon messages into Received before
                // any test looks for them.
                Call("FIXRFS", "IFIXRFS", "InitializeFIXConnection", "");
            }
        }

        /// <summary>Takes the sessions' connections and keeps what they send; the answering acceptor also answers a Logon.</summary>
        private static void Accept(TcpListener listener, bool answerLogon)
        {
            // Runs for the life of the process; AcceptTcpClient blocks until a session connects,
            // and that includes reconnects after a drop.
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                // Only the answering listener records its client, under the same lock that the
                // test closing it takes.
                if (answerLogon) lock (Received) _answered = client;
                // One reader thread per connection, so several sessions can send at the same time.
                new Thread(() =>
                {
                    var buffer = new byte[8192];
                    int read;
                    try
                    {
                        // A zero-byte read means the peer closed, and the thread then ends.
                        while ((read = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                        {
                            string text = Encoding.UTF8.GetString(buffer, 0, read);
                            // SOH (0x01) separators become '|' so that tests can write fields as
                            // '35=R|'.
                            lock (Received) Received.Append(text.Replace('\x01', '|'));
                            // Only a chunk holding MsgType 35=A, framed by SOH on both sides, gets
                            // a reply; the leading SOH keeps a field such as 135=A from matching.
                            if (answerLogon && text.Contains("\u000135=A\u0001"))
                            {
                                // The reply Logon swaps the compIDs of session 7's file and sends
                                // MsgSeqNum 1, EncryptMethod 0 and HeartBtInt 30.
                                byte[] logon = Fix("35=A|49=LPOUT|56=PRLOGOUT|34=1|98=0|108=30|");
                                client.GetStream().Write(logon, 0, logon.Length);
                            }
                        }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>The FIX message of the fields given ('|' between them, from 35 on) with BeginString, BodyLength and CheckSum.</summary>
        private static byte[] Fix(string fields)
        {
            // BodyLength counts the bytes from 35= through the last SOH before the checksum, which
            // is exactly the converted body.
            string body = fields.Replace('|', '\x01');
            string message = "8=FIX.4.4\x01" + "9=" + Encoding.UTF8.GetByteCount(body) + "\x01" + body;
            // CheckSum is the byte sum of everything before 10=, modulo 256; for example, a sum of
            // 1234 gives 210, and the format pads to three digits, so 7 becomes 007.
            int sum = Encoding.UTF8.GetBytes(message).Sum(b => (int)b) % 256;
            return Encoding.UTF8.GetBytes(message + "10=" + sum.ToString("000") + "\x01");
        }

        /// <summary>The FIX message the acceptor got that holds the text, waiting for it a while; null if none came.</summary>
        internal static string Sent(string text, int waitMs = 15000)
        {
            // Polls every 100 ms and checks the elapsed time only after each look, so a match that
            // arrives late still wins; a message that never comes costs the full wait, 15 s by
            // default.
            for (var watch = Stopwatch.StartNew(); ; Thread.Sleep(100))
            {
                lock (Received)
                {
                    string all = Received.ToString();
                    // An ordinal search for the first occurrence, so when several messages hold
                    // the same text the earliest one is returned.
                    int at = all.IndexOf(text, StringComparison.Ordinal);
                    if (at >= 0)
                    {
                        // Backs up to the BeginString of the message holding the match and cuts
                        // before its checksum field; for example, with
                        // '8=FIX.4.4|9=20|35=R|131=E121A|10=123|' and the text '131=E121A|', it
                        // returns '8=FIX.4.4|9=20|35=R|131=E121A'.
                        int start = all.LastIndexOf("8=FIX", at, StringComparison.Ordinal);
                        int end = all.IndexOf("|10=", at, StringComparison.Ordinal);
                        // If no checksum field follows yet, as when a message is still arriving,
                        // the rest of the buffer is returned.
                        return all.Substring(start, (end < 0 ? all.Length : end) - start);
                    }
                }
                if (watch.ElapsedMilliseconds >= waitMs) return null;
            }
        }

        /// <summary>
        /// Every service call goes to the address of the Part project and returns the status and
        /// the response body as a tuple; tests that need only one of them discard the other.
        /// </summary>
        private (HttpStatusCode Status, string Body) Call(string service, string contract, string operation, string body)
        {
            return _b.Soap(_b.Address(Part, service), contract, operation, body);
        }

        [Fact]
        public void InitializeFIXConnection_LogsOnToTheMappedAcceptor()
        {
            // Each Sent call searches from the start of the buffer, so all three checks read the
            // same earliest Logon.
            Assert.NotNull(Sent("35=A|"));
            Assert.Contains("49=PELRORIO|", Sent("35=A|"));
            Assert.Contains("56=LP121|", Sent("35=A|"));
        }

        [Fact]
        public void EQCRFQRequest_FIXToFIXSession_SendsTheRFQAsQuoteRequest()
        {
            // The router setting and one pending row for PPEQ, which is session 1, feed the RFQID
            // form of the call.
            _b.Settings("EQC_ROUTER_Setup,Y,0,Y");
            _b.Rows("usp_Get_All_Pending_RFQ_To_XML_fixtofix", "ER_QuoteRequestId,ER_PP_ID,ER_Entity_ID,ER_Type", "E121A,PPEQ,7,ELN");

            var (status, body) = Call("FIXEQC", "IFIXEQC", "EQCRFQRequest2", "<RFQID>E121A</RFQID><product>eln</product>");

            Assert.True(200 == (int)status, body);
            string sent = Sent("131=E121A|");
            Assert.NotNull(sent);
            Assert.Contains("35=R|", sent);
            // The row's columns travel as JSON text inside the message, so the row's type column
            // shows up word for word.
            Assert.Contains("\"ER_Type\":\"ELN\"", sent);
            // The procedure gets the RFQ id from the request as its csv parameter.
            Assert.Contains("usp_Get_All_Pending_RFQ_To_XML_fixtofix @csvRFQId=E121A", _b.SqlOutput);
        }

        [Fact]
        public void EQCRFQRequest_Bulk_SimulatorSessionWaitsForTheSimulatedPrice()
        {
            _b.Settings();
            // PPSIM is session 2, mode SIM with no config file; the price-response row is the one
            // the SQL check below looks for.
            _b.Rows("usp_Get_ELN_RFQ_Data_fixtofix", "ER_QuoteRequestId,ER_PP_ID,ER_Entity_ID,ER_Type", "E121B,PPSIM,7,ELN");
            _b.Rows("ELN_Price_Response_Details", "EP_ER_QuoteRequestId,EP_Quote_Response_at:datetime", "E121B,2026-03-02");

            var (status, body) = Call("FIXEQC", "IFIXEQC", "EQCRFQRequest1",
                "<BulkRFQRequest " + Dc + "><a:EQCBulkRFQRequest><a:PPIDS>PPSIM</a:PPIDS><a:Product>ELN</a:Product><a:RFQIDS>E121B</a:RFQIDS></a:EQCBulkRFQRequest></BulkRFQRequest><product>eln</product>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("ELN_Price_Response_Details", _b.WaitSql("EP_ER_QuoteRequestId"));
            // For the SIM session, no message for E121B may reach the acceptor.
            Assert.Null(Sent("131=E121B|"));
        }

        [Fact]
        public void EQCRFQRequest_Bulk_FIXToFIXSession_SendsTheFirstRowOfEachEntryOnly()
        {
            // The bulk form is the one 106's ELN RFQ calls: unlike the RFQID form, it sends only row 0 of each entry's rows.
            _b.Settings();
            // Two rows for the same provider, of which only E121I, row 0, may go out.
            _b.Rows("usp_Get_ELN_RFQ_Data_fixtofix", "ER_QuoteRequestId,ER_PP_ID,ER_Entity_ID,ER_Type", "E121I,PPEQ,7,KOELN", "E121J,PPEQ,7,KOELN");

            var (status, body) = Call("FIXEQC", "IFIXEQC", "EQCRFQRequest1",
                "<BulkRFQRequest " + Dc + "><a:EQCBulkRFQRequest><a:PPIDS>PPEQ</a:PPIDS><a:Product>ELN</a:Product><a:RFQIDS>E121I</a:RFQIDS></a:EQCBulkRFQRequest></BulkRFQRequest><product>eln</product>");

            Assert.True(200 == (int)status, body);
            string sent = Sent("131=E121I|");
            Assert.NotNull(sent);
            Assert.Contains("35=R|", sent);
            Assert.Contains("349=PPEQ|", sent);
            Assert.Contains("351=KOELN|", sent);
            Assert.Contains("\"ER_Entity_ID\":\"7\"", sent);
            Assert.Contains("usp_Get_ELN_RFQ_Data_fixtofix @csvRFQId=E121I", _b.SqlOutput);
            // E121I has already arrived, so this negative check waits 2 s instead of 15.
            Assert.Null(Sent("131=E121J|", 2000));
        }

        [Fact]
        public void EQCOrderRequest_SendsTheOrderAndQueuesTheSellSideEmail()
        {
            // With sell-side order notification on, the email procedure gets the order id, a
            // disabled database-emailer flag and the status 'Order Placed'.
            _b.Settings("EQC_EnableSellSideOrderNotification,Y,0,Y");
            _b.Rows("usp_Get_Pending_Order_Details_With_LP_ID_FixtoFix", "ER_QuoteRequestId,ER_PP_ID,ER_Entity_ID,ER_Type", "E121C,PPEQ,7,ELN");

            var (status, body) = Call("FIXEQC", "IFIXEQC", "EQCOrderRequest", "<RFQIDs>E121C</RFQIDs>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("35=D|", Sent("131=E121C|"));
            Assert.Contains("usp_Send_Order_Notification_Email @RFQID=E121C @isDatabaseEmailerEnabled=0 @ExternalOrderStatus=Order Placed", _b.SqlOutput);
        }

        [Fact]
        public void EQCOrderCancelRequest_UnmappedProvider_SendsNothing_MappedSendsTheCancel()
        {
            _b.Settings();
            // PPNONE matches no session row, so this first cancel has no session to go out on; its
            // result is not read.
            _b.Rows("usp_Get_EQ_Pending_Order_Cancel_Details_With_LP_ID_FixToFix", "ER_QuoteRequestId,ER_PP_ID,ER_Entity_ID,ER_Type", "E121D,PPNONE,7,ELN");
            Call("FIXEQC", "IFIXEQC", "EQCOrderCancelRequest", "<RFQIDs>E121D</RFQIDs>");
            _b.Rows("usp_Get_EQ_Pending_Order_Cancel_Details_With_LP_ID_FixToFix", "ER_QuoteRequestId,ER_PP_ID,ER_Entity_ID,ER_Type", "E121E,PPEQ,7,ELN");

            var (status, body) = Call("FIXEQC", "IFIXEQC", "EQCOrderCancelRequest", "<RFQIDs>E121E</RFQIDs>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("35=F|", Sent("131=E121E|"));
            // The first call returned before the second began, so its absence after the full wait
            // shows it was never sent.
            Assert.Null(Sent("131=E121D|"));
        }

        [Fact]
        public void SendSuitabilityRequestToLP_AndSendOrderAckToLP_SendThePendingRequest_NoneFails()
        {
            _b.Settings();
            // The same pending row is in place for both the E121F call and the E121G call.
            _b.Rows("usp_Get_EQC_Pending_Suitability_Request_Details_WithRFQId", "DownStream_PP_ID,ER_Entity_ID", "PPEQ,7");

            var (_, suitability) = Call("FIXEQC", "IFIXEQC", "SendSuitabilityRequestToLP", "<RFQID>E121F</RFQID><userID>u1</userID>");
            var (_, ack) = Call("FIXEQC", "IFIXEQC", "SendOrderAckToLP", "<RFQID>E121G</RFQID>");
            // A header with no rows, so the third call finds nothing pending and must return
            // false.
            _b.Rows("usp_Get_EQC_Pending_Suitability_Request_Details_WithRFQId", "DownStream_PP_ID,ER_Entity_ID");
            var (_, none) = Call("FIXEQC", "IFIXEQC", "SendSuitabilityRequestToLP", "<RFQID>E121H</RFQID><userID>u1</userID>");

            Assert.Contains("<SendSuitabilityRequestToLPResult>true</SendSuitabilityRequestToLPResult>", suitability);
            Assert.Contains("35=AJ|", Sent("131=E121F|"));
            Assert.Contains("<SendOrderAckToLPResult>true</SendOrderAckToLPResult>", ack);
            Assert.Contains("35=8|", Sent("131=E121G|"));
            Assert.Contains("<SendSuitabilityRequestToLPResult>false</SendSuitabilityRequestToLPResult>", none);
        }

        [Fact]
        public void SendSuitabilityRequestToLP_AndSendOrderAckToLP_ProviderWithoutASession_Fail()
        {
            _b.Settings();
            // PPNONE has no session row, so both calls must report false.
            _b.Rows("usp_Get_EQC_Pending_Suitability_Request_Details_WithRFQId", "DownStream_PP_ID,ER_Entity_ID", "PPNONE,7");

            var (_, suitability) = Call("FIXEQC", "IFIXEQC", "SendSuitabilityRequestToLP", "<RFQID>E121K</RFQID><userID>u1</userID>");
            var (_, ack) = Call("FIXEQC", "IFIXEQC", "SendOrderAckToLP", "<RFQID>E121M</RFQID>");

            Assert.Contains("<SendSuitabilityRequestToLPResult>false</SendSuitabilityRequestToLPResult>", suitability);
            Assert.Contains("<SendOrderAckToLPResult>false</SendOrderAckToLPResult>", ack);
        }

        [Fact]
        public void FXDRFSRequest_SendsTheRowsOfTheSessionsProvider_NoRowsFails()
        {
            _b.Settings();
            // Two rows for one RFQ; the PPOTHER row must stay out of the message sent on the PPFXD
            // session, which is session 3.
            _b.Rows("usp_Get_FXO_Pending_Price_RFQ_Details_WithRFQId", "FR_RFQ_ID,FPRD_GFPRD_ID,FR_Entity_ID,FR_Product_Type", "D121A,PPFXD,7,FXOPT", "D121A,PPOTHER,7,FXOPT");

            var (_, body) = Call("FIXFXD", "IFIXFXD", "FXDRFSRequest", "<RFQID>D121A</RFQID><userID>u1</userID>");
            // A header with no rows makes the second RFQ find nothing.
            _b.Rows("usp_Get_FXO_Pending_Price_RFQ_Details_WithRFQId", "FR_RFQ_ID,FPRD_GFPRD_ID,FR_Entity_ID,FR_Product_Type");
            var (_, none) = Call("FIXFXD", "IFIXFXD", "FXDRFSRequest", "<RFQID>D121B</RFQID><userID>u1</userID>");

            Assert.Contains("<FXDRFSRequestResult>true</FXDRFSRequestResult>", body);
            string sent = Sent("131=D121A|");
            Assert.Contains("35=R|", sent);
            Assert.DoesNotContain("PPOTHER", sent);
            Assert.Contains("<FXDRFSRequestResult>false</FXDRFSRequestResult>", none);
        }

        [Fact]
        public void FXDOrderRequest_SendsTheOrder_NoPendingOrderSucceedsWithNothingToSend()
        {
            _b.Settings();
            // One pending order on PPFXD; the second call then finds none.
            _b.Rows("usp_Get_FXO_Pending_Price_Order_Details_WithRFQId", "FR_RFQ_ID,FPRD_GFPRD_ID,FR_Entity_ID,FR_Product_Type", "D121C,PPFXD,7,FXOPT");

            var (_, body) = Call("FIXFXD", "IFIXFXD", "FXDOrderRequest", "<OrderID>D121C</OrderID><userID>u1</userID>");
            _b.Rows("usp_Get_FXO_Pending_Price_Order_Details_WithRFQId", "FR_RFQ_ID,FPRD_GFPRD_ID,FR_Entity_ID,FR_Product_Type");
            var (_, none) = Call("FIXFXD", "IFIXFXD", "FXDOrderRequest", "<OrderID>D121D</OrderID><userID>u1</userID>");

            Assert.Contains("ResultFlag>true</", body);
            Assert.Contains("35=D|", Sent("131=D121C|"));
            // Even with no pending order the call reports ResultFlag true and carries the
            // not-found text naming the order id.
            Assert.Contains("Order Details not found for DCDRFQID : D121D", none);
            Assert.Contains("ResultFlag>true</", none);
        }

        [Fact]
        public void SendOrderExecAckToLP_SendsTheExecutionAcknowledgement()
        {
            _b.Settings();
            // Execution-ack row for the PPFXD session; the ack must go out as 35=BN.
            _b.Rows("usp_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId", "FR_RFQ_ID,FPRD_GFPRD_ID,FR_Entity_ID,FR_Product_Type", "D121E,PPFXD,7,FXOPT");

            var (_, body) = Call("FIXFXD", "IFIXFXD", "SendOrderExecAckToLP", "<OrderID>D121E</OrderID><userID>u1</userID>");

            Assert.Contains("<SendOrderExecAckToLPResult>true</SendOrderExecAckToLPResult>", body);
            Assert.Contains("35=BN|", Sent("131=D121E|"));
        }

        [Fact]
        public void SendQuoteCancelToLP_SendsEachCancelOnItsOwn()
        {
            _b.Settings();
            // Template for one cancel item, filled with each RFQ id; two items in one call must
            // give two separate messages.
            const string item = "<a:DC_FXO_QuoteCancel_Data><a:FPRD_GFPRD_ID>PPFXD</a:FPRD_GFPRD_ID><a:FR_Entity_ID>7</a:FR_Entity_ID><a:FR_Product_Type>FXOPT</a:FR_Product_Type><a:FR_RFQ_ID>{0}</a:FR_RFQ_ID></a:DC_FXO_QuoteCancel_Data>";

            var (_, body) = Call("FIXFXD", "IFIXFXD", "SendQuoteCancelToLP", "<DC_FXO_QuoteCancel_Data xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.FIXFXD\">"
                + string.Format(item, "D121F") + string.Format(item, "D121G") + "</DC_FXO_QuoteCancel_Data><userID>u1</userID>");

            Assert.Contains("<SendQuoteCancelToLPResult>true</SendQuoteCancelToLPResult>", body);
            string first = Sent("131=D121F|");
            Assert.Contains("35=Z|", first);
            // The first message holds only its own RFQ.
            Assert.DoesNotContain("D121G", first);
            Assert.Contains("35=Z|", Sent("131=D121G|"));
        }

        [Fact]
        public void RFQRequest_AndOrderRequest_EmailSession_SendAndRecordTheFlags()
        {
            // PPEM is session 4, mode EM, on the first acceptor; the quote XML is escaped so that
            // it travels as text inside PPXML.
            var (status, body) = Call("FIXRFS", "IFIXRFS", "RFQRequest", "<RFQRequestDetails " + Dc + "><a:AssetClass>EQC</a:AssetClass><a:EntityID>7</a:EntityID>"
                + "<a:Payoff>ELN</a:Payoff><a:PriceProviderDetails><a:PriceProviderDetails><a:PPCode>EM1</a:PPCode><a:PPID>PPEM</a:PPID><a:PPXML>&lt;q/&gt;</a:PPXML>"
                + "<a:RFQID>R121A</a:RFQID><a:SubtemplateCode>ELN</a:SubtemplateCode></a:PriceProviderDetails></a:PriceProviderDetails></RFQRequestDetails>");
            Call("FIXRFS", "IFIXRFS", "OrderRequest", "<OrderRequestDetails " + Dc + "><a:AssetClass>EQC</a:AssetClass><a:EntityID>7</a:EntityID><a:OrderDetails>&lt;o/&gt;</a:OrderDetails>"
                + "<a:PPID>PPEM</a:PPID><a:Payoff>eln</a:Payoff><a:RFQID>R121B</a:RFQID><a:SubTemplateCode>ELN</a:SubTemplateCode></OrderRequestDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("35=R|", Sent("131=R121A|"));
            Assert.Contains("35=D|", Sent("131=R121B|"));
            // The SQL text returned once R121B's update shows is checked for both updates; keeping
            // only the lines that name R121 makes the failure message readable.
            string sql = _b.WaitSql("@RFQ_Request_ID=R121B");
            string lines = string.Join("\n", sql.Split('\n').Where(l => l.Contains("R121")));
            // The request flag for the RFQ goes to N and the order flag to Y; the two spaces after
            // each procedure name are part of the expected text.
            Assert.True(sql.Contains("usp_Update_ELN_RFQ_Quote_Request_YN  @RFQ_Request_ID=R121A @QuoteRequest_YN=N"), lines);
            Assert.True(sql.Contains("usp_Update_ELN_Order_Requested_YN  @RFQ_Request_ID=R121B @Order_Requested_YN=Y"), lines);
        }

        [Fact]
        public void RFQRequest_EmailSession_AfterTheProviderLoggedOut_ReconnectsAndSends()
        {
            string body = "<RFQRequestDetails " + Dc + "><a:AssetClass>EQC</a:AssetClass><a:EntityID>7</a:EntityID><a:Payoff>ELN</a:Payoff><a:PriceProviderDetails>"
                + "<a:PriceProviderDetails><a:PPCode>LO1</a:PPCode><a:PPID>PPLO</a:PPID><a:PPXML>&lt;q/&gt;</a:PPXML><a:RFQID>R121L</a:RFQID><a:SubtemplateCode>ELN</a:SubtemplateCode>"
                + "</a:PriceProviderDetails></a:PriceProviderDetails></RFQRequestDetails>";
            // Session 7's Logon must have reached the answering acceptor before its connection is
            // dropped.
            Assert.NotNull(Sent("49=PRLOGOUT|"));
            Thread.Sleep(1000);
            // The provider drops the logged-on session: its entry must be emptied, so the next send opens a new one.
            lock (Received) _answered.Close();
            // The drop must be recorded for session ID 7 with status DOWN before the next request
            // is made.
            Assert.Contains("usp_Update_Internal_FIX_SeesionID_And_Status @ID=7 ", _b.WaitSql("@SessionStatus=DOWN"));

            // This request has to open a new connection to the answering port, which the accept
            // loop takes and answers again.
            Call("FIXRFS", "IFIXRFS", "RFQRequest", body);

            // The ?? "" turns a missing message into an empty string, so the failure comes from
            // Contains.
            Assert.Contains("35=R|", Sent("131=R121L|") ?? "");
            Assert.Contains("usp_Update_ELN_RFQ_Quote_Request_YN  @RFQ_Request_ID=R121L @QuoteRequest_YN=N", _b.WaitSql("@RFQ_Request_ID=R121L"));
        }

        [Fact]
        public void SendResponse_AndSendEmailNotification_EmailSession_SendTheQuoteAndTheEmail()
        {
            // A QUOTE response row for R121C with quote id Q9 on PPEM, plus an email row for R121D
            // on the same provider.
            _b.Rows("usp_Get_AppTable_RFQ_ResponseDetails_SellSide", "PayOff,AssetClass,EntityID,PP_ID,PP_CODE,QuoteXML,ResponseType,RFQID,SubTemplateCode,TemplateID,UserID,QuoteID,ExtOrderID",
                "ELN,EQC,7,PPEM,EM1,<quote/>,QUOTE,R121C,ELN,T1,u1,Q9,");
            _b.Rows("usp_Get_Email_Notitication_Details_SellSide", "PayOff,AssetClass,EntityID,PP_ID,PP_CODE,RFQID,SubTemplateCode,TemplateID,UserID",
                "ELN,EQC,7,PPEM,EM1,R121D,ELN,T1,u1");

            Call("FIXResponseAndNotification", "IFIXResponseAndNotification", "SendResponse", "<NoteMasterID>N1</NoteMasterID><RFQID>R121C</RFQID><UserID>u1</UserID>");
            Call("FIXResponseAndNotification", "IFIXResponseAndNotification", "SendEmailNotification",
                "<EmailNotificationDetails " + Dc + "><a:EmailSubject>Order placed</a:EmailSubject><a:NoteMasterID>N2</a:NoteMasterID></EmailNotificationDetails>");

            string quote = Sent("131=R121C|");
            Assert.Contains("35=S|", quote);
            Assert.Contains("117=Q9|", quote);
            // The email message is found by R121D under tag 164, where the quote used 131.
            string email = Sent("164=R121D|");
            Assert.Contains("35=C|", email);
            Assert.Contains("147=Order placed|", email);
        }

        /// <summary>
        /// Shared header for the FX pending rows; the rows give the settlement date as dd-MMM-yyyy.
        /// </summary>
        private const string FXRow = "FR_RFQ_ID,RFQ_ID,FR_Entity_ID:bigint,FR_Deal_Product,FR_Future_Settlement_Date1";

        /// <summary>
        /// Inner elements of an FX request; RFQ_Request_ID is the RFQ id with Q appended, so C121A
        /// gives C121AQ, and the provider defaults to PPFXC, which is session 5.
        /// </summary>
        private string FXRequest(string rfq, string provider = "PPFXC")
        {
            return "<a:External_Quote_ID>X1</a:External_Quote_ID><a:Price_Provider_ID>" + provider + "</a:Price_Provider_ID><a:RFQ_ID>" + rfq + "</a:RFQ_ID><a:RFQ_Request_ID>" + rfq + "Q</a:RFQ_Request_ID>";
        }

        [Fact]
        public void FXRFSRequest_FIXToFIXProvider_SendsTheRFQWithItsSettlementDate()
        {
            _b.Settings();
            _b.Rows("usp_Get_FX_Pending_Price_RFQ_Details_WithLP_ID_RFS", FXRow, "C121A,C121A,7,FXC,02-Mar-2026");

            var (status, body) = Call("FIXFXRFS", "IFIXFXRFS", "FXRFSRequest", "<RequestFromClient " + Dc + ">" + FXRequest("C121A") + "</RequestFromClient>");

            Assert.True(200 == (int)status, body);
            string sent = Sent("131=C121A|");
            Assert.Contains("35=R|", sent);
            // The row's 02-Mar-2026 is sent as 2026-03-02.
            Assert.Contains("\"FR_Future_Settlement_Date1\":\"2026-03-02\"", sent);
        }

        [Fact]
        public void FXOrderRequest_FIXToFIXProvider_SendsTheOrderAndMarksItRequested()
        {
            _b.Settings();
            _b.Rows("usp_Get_FX_Pending_Price_Order_Details_WithLP_ID_RFS", FXRow, "C121B,C121B,7,FXC,02-Mar-2026");

            var (status, body) = Call("FIXFXRFS", "IFIXFXRFS", "FXOrderRequest", "<PriceProviderOrderBooking " + Dc + ">" + FXRequest("C121B") + "</PriceProviderOrderBooking>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("35=D|", Sent("131=C121B|"));
            // Sending marks the order as requested with the RFQ, provider and external quote id
            // taken from the request.
            Assert.Contains("usp_Update_PriceRequestedAt_Order_Details_WithLP @RFQ_ID=C121B @PriceProvider_ID=PPFXC @ExternalQuoteID=X1", _b.WaitSql("usp_Update_PriceRequestedAt_Order_Details_WithLP"));
        }

        [Fact]
        public void FXOrderRequest_FIXToFIXProviderDown_DoesNotMarkTheOrderRequested()
        {
            _b.Settings();
            _b.Rows("usp_Get_FX_Pending_Price_Order_Details_WithLP_ID_RFS", FXRow, "C121D,C121D,7,FXC,02-Mar-2026");

            // PPFXDOWN is session 8, whose provider port has no listener.
            var (status, body) = Call("FIXFXRFS", "IFIXFXRFS", "FXOrderRequest", "<PriceProviderOrderBooking " + Dc + ">" + FXRequest("C121D", "PPFXDOWN") + "</PriceProviderOrderBooking>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_Get_FX_Pending_Price_Order_Details_WithLP_ID_RFS @RFQ_ID=C121D @PriceProvider_ID=PPFXDOWN", _b.SqlOutput);
            // The order is read, but with nothing sent it is never marked as requested.
            Assert.DoesNotContain("usp_Update_PriceRequestedAt_Order_Details_WithLP @RFQ_ID=C121D", _b.SqlOutput);
        }

        [Fact]
        public void FXQuoteCancelRequest_ReadsTheOrder_NoEntityGivenSendsNoCancel()
        {
            _b.Settings();
            _b.Rows("usp_Get_FX_Pending_Price_Order_Details_WithLP_ID_RFS", FXRow, "C121C,C121C,7,FXC,02-Mar-2026");

            // The request carries no entity element; the order is still read with the request's
            // ids, yet no cancel reaches the acceptor.
            var (status, body) = Call("FIXFXRFS", "IFIXFXRFS", "FXQuoteCancelRequest", "<PriceProviderQuoteCancel " + Dc + ">" + FXRequest("C121C") + "</PriceProviderQuoteCancel>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_Get_FX_Pending_Price_Order_Details_WithLP_ID_RFS @RFQ_ID=C121C @PriceProvider_ID=PPFXC @ExternalQuoteID=X1", _b.SqlOutput);
            Assert.Null(Sent("131=C121C|"));
        }

        // EURUSD spot bid as given, swap points 20/25 at 30 days and 40/50 at 60 days (point shift 4): what 122's rates library prices from.
        private void FXMarket(string bid)
        {
            _b.Rows("CrossDef", "PairID:bigint,PairCode,RateDecimalPlaces:decimal,PointShift:decimal,Asset1,Asset2,Left_USD_Pair,Right_USD_Pair,Bid_Calculation_Method,Ask_Calculation_Method,FX_Swap_DecimalRate:decimal",
                "1,EURUSD,4,4,EUR,USD,EURUSD,GBPUSD,LBDRA,LADRB,4");
            // The ask is the bid text with a 2 appended, so a bid of 1.1 gives an ask of 1.12.
            _b.Rows("VW_FXSpotBidAskRate", "BidSpot:decimal,AskSpot:decimal", bid + "," + bid + "2");
            _b.Rows("RatesSwapPoints", "CurrencyPair,TenorDays:int,BidSwapPoints:decimal,AskSwapPoints:decimal,PointShift:decimal,TenorCode", "EURUSD,30,20,25,4,1M", "EURUSD,60,40,50,4,2M");
        }

        [Fact]
        public void PublishSpotRate_AndPublishSwapPoints_RepriceTheInternallyPricedRFQ()
        {
            _b.Settings();
            FXMarket("1.1");
            // One pending RFQ for the INT session PPFXI, which is session 6 with no config file: a
            // 1M EURUSD buy.
            _b.Rows("usp_Get_FX_Pending_Price_RFQ_Details_WithLP_ID_RFS", "FR_RFQ_ID,FR_Entity_ID:bigint,FR_Deal_Product,FR_Deal_Pair,FR_Ccy1,FR_Quoted_Ccy,FR_Deal_Dir,FR_Login_ID,"
                + "FX_opt_Soft_Tenor,FR_Trade_Date,FR_Spot_Date,FR_Value_Date,FR_Fixing_Date,FR_Future_Settlement_Date1,FR_QuoteExpiryTime",
                "I121A,7,FXC,EURUSD,EUR,USD,BUY,u1,1M,2024-01-01,2024-01-03,2024-02-17,2024-02-15,2024-02-17,120");
            // The INT session's RFQ is kept for the rebroadcasts, priced by the rates library and stored.
            Call("FIXFXRFS", "IFIXFXRFS", "FXRFSRequest", "<RequestFromClient " + Dc + "><a:Direction>BUY</a:Direction><a:External_Quote_ID>X1</a:External_Quote_ID>"
                + "<a:Price_Provider_ID>PPFXI</a:Price_Provider_ID><a:RFQ_ID>I121A</a:RFQ_ID><a:RFQ_Request_ID>I121AQ</a:RFQ_Request_ID></RequestFromClient>");
            // The first price is stored from spot bid 1.1.
            Assert.Contains("usp_FX_Internal_Price_Response_Details_RFS @RFQ_ID=I121A @Quote_Request_ID=I121A", _b.WaitSql("@NearSpotRate=1.1"));

            // Changing the market rows before each publish shows that the stored price was
            // recomputed from the new rows: 1.2 after the spot publish and 1.3 after the swap
            // publish.
            FXMarket("1.2");
            var (status, body) = Call("FIXFXRFS", "IFIXFXRFS", "PublishSpotRate", "<RSpotRate " + Dc + "><a:Pair>EURUSD</a:Pair></RSpotRate>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("@NearSpotRate=1.2", _b.WaitSql("@NearSpotRate=1.2"));

            FXMarket("1.3");
            Call("FIXFXRFS", "IFIXFXRFS", "PublishSwapPoints", "<RSwapPoints " + Dc + "><a:Currency>EUR</a:Currency></RSwapPoints>");
            Assert.Contains("@NearSpotRate=1.3", _b.WaitSql("@NearSpotRate=1.3"));
        }
    }
}
