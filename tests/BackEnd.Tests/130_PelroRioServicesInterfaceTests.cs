/*
 * Exercises the interface driver's SOAP operations, its JSON API and workflow endpoints, and the
 * caller service, each reached through an address from the shared back-end fixture. Each test
 * first seeds settings and the rows that named procedures, views or tables answer with. It then
 * sends one or more requests and checks the reply body, files written to temporary folders, what a
 * local HTTP listener or topic subscriber received, and the SQL text the fixture records. Private
 * builders assemble data-contract XML in member order. Map writes the interface mapping row that
 * the file, queue and API tests depend on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>130_PelroRioServicesInterface (with 132's interface caller): the interface driver, its API and workflow doors and the caller, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class InterfaceDriverTests
    {
        /// <summary>
        /// Part selects the hosted part whose services Address resolves. The three namespace
        /// constants bind the prefix "a" that the XML builders below use for data-contract members.
        /// </summary>
        private const string Part = "130_PelroRioServicesInterface";
        private const string IP = "xmlns:a=\"http://PelroRio.com/DataContracts/InterfaceParams\"";
        private const string Dto = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts\"";
        private const string CallerDc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.InterfaceCaller.DataContracts\"";
        private readonly BackEndFixture _b;

        public InterfaceDriverTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts a SOAP call to the driver under its contract name, with body as the operation's
        /// parameters. Assertions match the raw reply text with patterns such as
        /// "OperationResult&gt;value&lt;".
        /// </summary>
        private (HttpStatusCode Status, string Body) Driver(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "PelroRio_Interface_Driver"), "IPelroRio_Interface_Driver", operation, body);
        }

        /// <summary>
        /// Posts a SOAP call to the caller service under its contract name, returning the status
        /// and raw reply like Driver.
        /// </summary>
        private (HttpStatusCode Status, string Body) Caller(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "ICaller"), "IICaller", operation, body);
        }

        /// <summary>An InterfaceParams element with its required members; mid holds members of orders 7 to 11 (deals, event), tail those past 14.</summary>
        private static string Params(string name, string product, string template, int entity, string method, string mid = "", string tail = "")
        {
            // Data-contract deserialisation reads members in declared order, so mid is spliced
            // between InterfaceType and Interface_Method and tail goes after IsAllEntityFlag. The
            // entity is written twice, as home entity and as the CSV entity list. For example,
            // Params("I_InterfaceParams", "eqo", "new_trade", 132, "EVENT_DRIVEN") gives App_ID
            // ops, those codes as sent, 132 in both entity members and business date 05-Mar-2027.
            return "<" + name + " " + IP + "><a:App_ID>ops</a:App_ID><a:Template_Code>" + template + "</a:Template_Code><a:Product_Code>" + product
                + "</a:Product_Code><a:Home_Entity_ID>" + entity + "</a:Home_Entity_ID><a:CSVMappedEntityIDs>" + entity + "</a:CSVMappedEntityIDs><a:InterfaceType>EXPORT</a:InterfaceType>" + mid
                + "<a:Interface_Method>" + method + "</a:Interface_Method><a:BusinessDate>05-Mar-2027</a:BusinessDate><a:IsAllEntityFlag>N</a:IsAllEntityFlag>" + tail + "</" + name + ">";
        }

        private static string Deals(params string[] deals)
        {
            // Each deal becomes one b:string item in the order given, so Deals("D-1", "D-2") gives
            // two items. With no arguments it gives an empty array element.
            return "<a:Deal_No xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">" + string.Concat(deals.Select(d => "<b:string>" + d + "</b:string>")) + "</a:Deal_No>";
        }

        /// <summary>An API request (PelroRioAsyncRequestDTO, members in data contract order).</summary>
        private static string Request(string product, string template, string evt, int entity, string content, string txn)
        {
            // RequestContent is XML-escaped so JSON or markup travels as text. RequestId is the
            // transaction number with "R-" in front, so txn "D-144" gives "R-D-144", which the
            // response consumer test reads back.
            return "<requestDTO " + Dto + "><a:EntityId>" + entity + "</a:EntityId><a:EventCode>" + evt + "</a:EventCode><a:LoginID>ops</a:LoginID><a:ProductCode>" + product
                + "</a:ProductCode><a:RequestContent>" + System.Security.SecurityElement.Escape(content) + "</a:RequestContent><a:RequestId>R-" + txn + "</a:RequestId><a:TemplateCode>" + template
                + "</a:TemplateCode><a:TransactionNo>" + txn + "</a:TransactionNo><a:UseDbToExtractDealData>false</a:UseDbToExtractDealData></requestDTO>";
        }

        /// <summary>The interface mapping row (usp_Get_Interface_GetEvent_Template_Message) of a template, with more columns.</summary>
        private void Map(string template, string product, int entity, string evt, string channel, params (string Col, string Val)[] more)
        {
            // Column names may carry a ":int" type and stay parallel to vals by index. The fixed
            // ids are the ones assertions look for: Template_Id 70, Product_Id 5 and Event_Id 3
            // reach the status procedure, and FTDP_Id 7 equals the FTDP_ID of the seeded
            // pending-deal rows.
            var cols = new List<string> { "FTDP_Id:int", "Template_Id:int", "Template_Code", "Product_Code", "Product_Id:int", "Entity_Id:int", "Event_Code", "Event_Id:int", "UCP_Template_Id:int", "FTDP_Misc6:int", "FTDP_Misc7:int", "FTDP_Misc8:int", "FTDP_Misc9:int", "FTDP_Misc10:int", "Export_Channel_Id" };
            var vals = new List<string> { "7", "70", template, product, "5", entity.ToString(), evt, "3", "0", "1", "0", "0", "0", "0", channel };
            foreach (var m in more)
            {
                cols.Add(m.Col);
                // Only the extra values are quoted, with inner quotes doubled, so commas and
                // quotes in templates, JSON or paths survive the comma-joined row; a"b becomes
                // "a""b". The fixed values are unquoted and must not contain commas.
                vals.Add("\"" + m.Val.Replace("\"", "\"\"") + "\"");
            }
            _b.Rows("usp_Get_Interface_GetEvent_Template_Message", string.Join(",", cols), string.Join(",", vals));
        }

        private static string TempDir()
        {
            // A GUID-named folder per call keeps tests sharing the fixture from seeing each
            // other's files. Nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "stp130-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void HostOpensTheInterfaceServices()
        {
            // Passes when every service address appears somewhere in the host's startup output. No
            // request is sent.
            foreach (string service in new[] { "PelroRio_Interface_Driver", "FinIQSTPAPI", "WFLToSTP", "ICaller" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }

        [Fact]
        public void Get_Business_Date_IsTheEntitysDateFromTheProcedure()
        {
            // Turns on both timezone settings for entity 131 so the date comes from
            // USP_GetEntityBusinessDate. The reply must be its Business_Date unchanged, and the
            // SQL log must show the call with @EntityId=131.
            _b.Settings("EnableTimeZone,Y,131,N", "UseStoredProcedureForTimezone,Yes,131,N");
            _b.Rows("USP_GetEntityBusinessDate", "Business_Date,Local_Time", "16-Jan-2027,16-Jan-2027 09:00:00");

            var (status, body) = Driver("Get_Business_Date", "<entity_Id>131</entity_Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_Business_DateResult>16-Jan-2027<", body);
            Assert.Contains("USP_GetEntityBusinessDate @EntityId=131", _b.SqlOutput);
        }

        [Fact]
        public void Get_Config_Data_ReadsTheProductsSettingsAndDefaultsTheRest()
        {
            // The request sends lower-case codes ("eqo", "new_trade") against upper-case setting
            // keys, so the lookup must ignore case. "lf" must come back as a newline and " yes "
            // with spaces as true. The unset master date format must fall back to dd-MMM-yyyy.
            _b.Settings("EQO_INTERFACE_METHOD,EVENT_DRIVEN,132,", "EQO_NEW_TRADE_CARRIAGE_RETURN_CHARACTER,lf,132,", "UseProductWiseStoredProcedure, yes ,132,");

            var (status, body) = Driver("Get_Config_Data", Params("I_InterfaceParams", "eqo", "new_trade", 132, "EVENT_DRIVEN"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("CONFIG_INTERFACE_METHOD>EVENT_DRIVEN<", body);
            Assert.Contains("CONFIG_MASTER_DATE_FORMAT>dd-MMM-yyyy<", body);
            Assert.Contains("CONFIG_CARRIAGE_RETURN_CHARACTER>\n<", body);
            Assert.Contains("Config_UseProductWiseStoredProcedure>true<", body);
        }

        /// <summary>An event-driven file generation request for a deal (members that the SOAP request carries, as 132's caller sets them).</summary>
        private static string FileGen(string template, int entity, params string[] deals)
        {
            // Mid carries the deal list, pending flag N, event BOOK and generation type N, with
            // Documnet spelled as the contract spells it. Tail carries cut-off 1730 with
            // UseCutOffTime N, deal type DEAL and database extraction. The queue-table test shows
            // 1730 reaching SQL as 17:30.
            return Params("I_InterfaceParams", "EQO", template, entity, "EVENT_DRIVEN", Deals(deals) + "<a:Export_Pending_Flag>N</a:Export_Pending_Flag><a:Event_Code>BOOK</a:Event_Code><a:Documnet_Generation_Type>N</a:Documnet_Generation_Type>",
                "<a:CutOffTime>1730</a:CutOffTime><a:UseCutOffTime>N</a:UseCutOffTime><a:InterfaceDealType>DEAL</a:InterfaceDealType><a:UseDbToExtractDealData>true</a:UseDbToExtractDealData>");
        }

        /// <summary>A disk mapping whose template (in the mapping) takes the deal's number, currency and trade date (a date tag without
        /// a format: the master date format), and the rows of a deal.</summary>
        private (string Out, string Export) DiskDeal(string template, int entity, string deal, string ccy, string channel = "HARDDRIVE", params (string Col, string Val)[] more)
        {
            // Both folders sit under one temporary directory. With Auto_Export_YN Y, the message
            // written to out is copied to exp, and the first file test compares the two.
            string dir = TempDir(), output = Path.Combine(dir, "out"), export = Path.Combine(dir, "exp");
            Directory.CreateDirectory(output);
            Directory.CreateDirectory(export);
            // Use_Db_Template Y takes the template from FTDP_Template_Content, so the tpl.xml path
            // is never created. Entity_Code starts the output file name. Columns passed in more
            // come after these, which lets channel tests add server and credential columns.
            Map(template, "EQO", entity, "BOOK", channel, new[] { ("Entity_Code", "E" + entity), ("Source_File_Path", Path.Combine(dir, "tpl.xml")), ("Use_Db_Template", "Y"),
                ("FTDP_Template_Content", "<Trade><Id>[DFX_DEAL_NO]</Id><Ccy>[DFX_CCY]</Ccy><On>[DFX_TRADE_DATE]</On></Trade>"), ("Source_File_Extension", "XML"), ("Output_Directory_Path", output),
                ("Output_File_Extension", "xml"), ("Export_File_Path", export), ("Auto_Export_YN", "Y") }.Concat(more).ToArray());
            // DFX_TRADE_DATE is declared DATETIME with no precision, so its value is printed in
            // the master date format: 2026-12-16 becomes 16-Dec-2026 in the expected files.
            _b.Rows("USP_Interface_Get_Tags_Info", "COLUMN_NAME,DTI_DATA_TYPE,DTI_PRECISION", "DFX_DEAL_NO,VARCHAR,", "DFX_CCY,VARCHAR,", "DFX_TRADE_DATE,DATETIME,");
            // Seeds one pending deal whose FTDP_ID 7 matches the mapping; its option deal number
            // is "O" plus the deal. Tests with two deals register these rows again.
            _b.Rows("USP_GET_STP_Message_Generation", "FTDP_ID:int,STP_Deal_No,OPTION_DEAL_NO,Event_Code", "7," + deal + ",O" + deal + ",BOOK");
            // Only one data row is registered, so tests that generate two deals expect the first
            // deal's currency and number in both outputs.
            _b.Rows("USP_INTERFACE_GET_STP_DEAL_INFO_FILGEN", "DFX_DEAL_NO,DFX_CCY,DFX_TRADE_DATE:datetime", deal + "," + ccy + ",2026-12-16");
            // Interface_ID 901 from the monitor procedure becomes the first value of each monitor
            // row written back, which the FTP test matches.
            _b.Rows("USP_Interface_STP_File_Monitor", "Interface_ID:int", "901");
            return (output, export);
        }

        [Fact]
        public void FileGenService_WritesTheDealsMessageFromTheTemplateAndExportsIt()
        {
            var (output, export) = DiskDeal("NEW_TRADE", 150, "D-150", "USD");

            var (status, body) = Driver("FileGenService", FileGen("NEW_TRADE", 150, "D-150"));

            Assert.True(200 == (int)status, body);
            string file = Directory.GetFiles(output).Single();
            // The name joins Entity_Code E150, product EQO, template NEW_TRADE, event BOOK and
            // deal D-150 with underscores. StartsWith leaves the rest of the name open.
            Assert.StartsWith("E150_EQO_NEW_TRADE_BOOK_D-150", Path.GetFileName(file));
            Assert.Equal("<Trade><Id>D-150</Id><Ccy>USD</Ccy><On>16-Dec-2026</On></Trade>", File.ReadAllText(file));
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Directory.GetFiles(export).Single()));
            string sql = _b.SqlOutput;
            // Tag names map to DFX.column aliases in the deal-info call. The status lookup passes
            // the mapping's ids 70, 5 and 3 with deal type DEAL. The monitor write goes through a
            // table-valued parameter.
            Assert.Contains("USP_INTERFACE_GET_STP_DEAL_INFO_FILGEN @DEAL_NO=D-150 @COLUMN_NAMES=DFX.DEAL_NO AS [DFX_DEAL_NO] ,DFX.CCY AS [DFX_CCY]", sql);
            Assert.Contains("USP_Get_STP_Message_Generation_Status @Deal_No=D-150 @TemplateID=70 @EntityID=150 @ProductID=5 @EventID=3 @InterfaceDealType=DEAL", sql);
            Assert.Contains("USP_Interface_STP_File_Monitor @Udt=[TVP", sql);
        }

        [Fact]
        public void FileGenService_Ftp_UploadsEachDealsFileToTheMappingsFolder()
        {
            string folder = "stp130-" + Guid.NewGuid().ToString("N"), remote = FtpServer.MakeFolder(folder); // fails the test when no FTP server answers
            // Points the FTP channel at the local server on port 2121 with its user and enciphered
            // password, and at the folder just made. The uploads keep each deal's generated name
            // rather than the configured FTP_Remote_File.
            var (output, _) = DiskDeal("NEW_TRADE", 170, "EQ-1005", "USD", "FTP", ("Server_Name", "127.0.0.1:2121"), ("UserName", FtpServer.User), ("Password", FtpServer.Cipher()),
                ("FTP_Remote_Folder", folder), ("FTP_Remote_File", "EQO.xml"));
            // Replaces the one pending deal seeded by DiskDeal with two, so two files are
            // generated and uploaded.
            _b.Rows("USP_GET_STP_Message_Generation", "FTDP_ID:int,STP_Deal_No,OPTION_DEAL_NO,Event_Code", "7,EQ-1005,OEQ-1005,BOOK", "7,EQ-1006,OEQ-1006,BOOK");

            var (status, body) = Driver("FileGenService", FileGen("NEW_TRADE", 170, "EQ-1005", "EQ-1006"));

            // Reads the uploaded names and contents, sorted, before deleting the folder. The
            // delete comes before any assertion so a failing check does not leave the folder
            // behind.
            var sent = Directory.GetFiles(remote).OrderBy(f => f).Select(f => (Path.GetFileName(f), File.ReadAllText(f))).ToArray();
            Directory.Delete(remote, true);
            Assert.True(200 == (int)status, body);
            // Each deal's file goes up under its own name (the stand-in answers each deal's data with the same row).
            Assert.Equal(Directory.GetFiles(output).OrderBy(f => f).Select(f => (Path.GetFileName(f), File.ReadAllText(f))).ToArray(), sent);
            // Joined in sorted order, the names must show EQ-1005 first and EQ-1006 second, each
            // followed by an underscore and more name parts.
            Assert.Matches("^E170_EQO_NEW_TRADE_BOOK_EQ-1005_.*,E170_EQO_NEW_TRADE_BOOK_EQ-1006_", string.Join(",", sent.Select(f => f.Item1)));
            Assert.All(sent, f => Assert.Equal("<Trade><Id>EQ-1005</Id><Ccy>USD</Ccy><On>16-Dec-2026</On></Trade>", f.Item2));
            string sql = _b.SqlOutput;
            // Each deal's monitor row is written exported (E), as 130 marks a one-way export.
            Assert.Matches("\\(901, EQ-1005, .*, ops, NULL, E, .*@OperationType=FILEEXPORT", sql);
            Assert.Matches("\\(901, EQ-1006, .*, ops, NULL, E, .*@OperationType=FILEEXPORT", sql);
        }

        [Fact]
        public void FileGenService_FillsAViewTagFromTheViewsRowOfEachDeal()
        {
            var (output, _) = DiskDeal("NEW_TRADE", 151, "EQ-1001", "USD");
            // The mapping again, its template a view tag; both deals pending.
            Map("NEW_TRADE", "EQO", 151, "BOOK", "HARDDRIVE", ("Entity_Code", "E151"), ("Source_File_Path", output + ".xml"), ("Use_Db_Template", "Y"),
                ("FTDP_Template_Content", "<Acc>[VIEW:VW_EQ_ALLOC:ALLOC_ACCOUNT]</Acc>"), ("Output_Directory_Path", output), ("Output_File_Extension", "xml"));
            _b.Rows("USP_GET_STP_Message_Generation", "FTDP_ID:int,STP_Deal_No,OPTION_DEAL_NO,Event_Code", "7,EQ-1001,OEQ-1001,BOOK", "7,EQ-1002,OEQ-1002,BOOK");
            // The view rows are keyed by DEAL_NO. Unlike the single deal-info row, each deal's
            // file takes its own ALLOC_ACCOUNT: EQ-1001 gives NO-7781 and EQ-1002 gives NO-7782.
            _b.Rows("VW_EQ_ALLOC", "DEAL_NO,ALLOC_ACCOUNT", "EQ-1001,NO-7781", "EQ-1002,NO-7782");

            var (status, body) = Driver("FileGenService", FileGen("NEW_TRADE", 151, "EQ-1001", "EQ-1002"));

            Assert.True(200 == (int)status, body);
            var files = Directory.GetFiles(output);
            // Picks each file by "_EQ-1001_" or "_EQ-1002_" in its name, following the naming
            // checked in the first file test.
            Assert.Equal("<Acc>NO-7781</Acc>", File.ReadAllText(files.Single(f => Path.GetFileName(f).Contains("_EQ-1001_"))));
            Assert.Equal("<Acc>NO-7782</Acc>", File.ReadAllText(files.Single(f => Path.GetFileName(f).Contains("_EQ-1002_"))));
        }

        [Fact]
        public void FileGenService_InBulkModeWritesEachDealsRecordOnItsOwnLine()
        {
            _b.Settings("EQO_NEW_TRADE_CARRIAGE_RETURN_CHARACTER,lf,152,");
            var (output, _) = DiskDeal("NEW_TRADE", 152, "EQ-1003", "USD");
            // This mapping has Use_Db_Template N, so the template is read from this file at
            // Source_File_Path. Its first line, HDR, is the part written once in bulk output.
            string template = output + ".txt";
            File.WriteAllText(template, "HDR\r\n[DFX_DEAL_NO];[DFX_CCY]");
            Map("NEW_TRADE", "EQO", 152, "BOOK", "HARDDRIVE", ("Entity_Code", "E152"), ("Source_File_Path", template), ("Use_Db_Template", "N"),
                ("Output_Directory_Path", output), ("Output_File_Extension", "txt"));
            _b.Rows("USP_GET_STP_Message_Generation", "FTDP_ID:int,STP_Deal_No,OPTION_DEAL_NO,Event_Code", "7,EQ-1003,OEQ-1003,BOOK", "7,EQ-1004,OEQ-1004,BOOK");

            // Generation type Y switches to bulk mode, so both deals go into a single file, which
            // the Single call below requires.
            var (status, body) = Driver("FileGenService", FileGen("NEW_TRADE", 152, "EQ-1003", "EQ-1004").Replace("<a:Documnet_Generation_Type>N<", "<a:Documnet_Generation_Type>Y<"));

            Assert.True(200 == (int)status, body);
            // The stand-in answers each deal's data with the same row.
            Assert.StartsWith("HDR\r\nEQ-1003;USD\r\nEQ-1003;USD\r\n2", File.ReadAllText(Directory.GetFiles(output).Single()));
        }

        /// <summary>A DradaNor (WebMethod topic) mapping of the deal on 295's in-process broker, and a subscriber of its topic by 295's own client.</summary>
        private dradaNor.Msg.IMessageConsumer DradaNorDeal(int entity, string deal, string clientGroup, int attempts)
        {
            // Sets the attempt count for the entity and a zero interval between attempts, so a
            // refused push is retried without waiting.
            _b.Settings("EQO_MIFID_ATTEMPTCOUNT," + attempts + "," + entity + ",", "EQO_MIFID_INTERVALBTWATTEMPT,0," + entity + ",");
            // Uses the DRADANOR channel on the local broker at port 6849 with topic "Stp" plus the
            // entity. File_Sent_To and Default_Mail_CC_Address reappear as the sender and
            // countryCode properties of the published message.
            DiskDeal("NEW_TRADE", entity, deal, "EUR", "DRADANOR", ("Server_Name", "127.0.0.1:6849"), ("Export_Topic_Name", "Stp" + entity), ("ClientGroup", clientGroup),
                ("File_Sent_To", "STP"), ("Default_Mail_CC_Address", "SG"));
            // The subscriber is created and started before the driver publishes, because a plain
            // topic subscriber only gets messages published while it is listening.
            var connection = dradaNor.Msg.MsgFactory.GetConnectionFactory("127.0.0.1:6849").CreateConnection();
            var session = connection.CreateSession(false, dradaNor.Msg.AcknowledgeMode.Auto);
            var consumer = session.CreateConsumer(session.CreateTopic("Stp" + entity));
            connection.Start();
            return consumer;
        }

        [Fact]
        public void FileGenService_DradaNor_PublishesTheDealsMessageOnTheTopicAndMarksItExported()
        {
            var consumer = DradaNorDeal(160, "D-160", "JMSClient", 3);

            var (status, body) = Driver("FileGenService", FileGen("NEW_TRADE", 160, "D-160"));

            Assert.True(200 == (int)status, body);
            // Waits up to five seconds for the message. The body must be the filled template, with
            // contractId the deal and typeName TRADEDATA.
            var got = (dradaNor.Msg.ITextMessage)consumer.Receive(5000);
            Assert.Equal(new object[] { "<Trade><Id>D-160</Id><Ccy>EUR</Ccy><On>16-Dec-2026</On></Trade>", "D-160", "TRADEDATA", "STP", "SG" },
                new object[] { got.Text, got.GetStringProperty("contractId"), got.GetStringProperty("typeName"), got.GetStringProperty("sender"), got.GetStringProperty("countryCode") });
            // A second, immediate receive must find nothing, so exactly one message was published.
            Assert.Null(consumer.ReceiveNoWait());
            // triCount=1 records that the first attempt was accepted.
            Assert.Contains("@dealNo=D-160 @triCount=1", _b.SqlOutput);
        }

        [Fact]
        public void FileGenService_DradaNor_RefusedPushIsTriedTheConfiguredTimesAndNothingIsSent()
        {
            // Passes an empty client group, which this test expects the broker to refuse. With two
            // attempts configured, the log must show the second try and no third, and the
            // subscriber gets nothing.
            var consumer = DradaNorDeal(161, "D-161", "", 2);

            var (status, body) = Driver("FileGenService", FileGen("NEW_TRADE", 161, "D-161"));

            Assert.True(200 == (int)status, body);
            Assert.Null(consumer.ReceiveNoWait());
            Assert.Contains("@dealNo=D-161 @triCount=2", _b.SqlOutput);
            Assert.DoesNotContain("@dealNo=D-161 @triCount=3", _b.SqlOutput);
        }

        [Fact]
        public void Get_Deals_For_Message_Generation_AnswersThePendingDealsOfTheInterface()
        {
            // The lower-case setting value comes back upper-cased as
            // @Interface_Method=QUEUE_TABLE. The cut-off from FileGen reaches SQL as YN N and time
            // 17:30.
            _b.Settings("EQO_INTERFACE_METHOD,queue_table,155,");
            _b.Rows("USP_GET_STP_Message_Generation", "STP_DEAL_NO,OPTION_DEAL_NO,FTDP_ID", "D-155,O-155,7");

            var (status, body) = Driver("Get_Deals_For_Message_Generation", FileGen("NEW_TRADE", 155, "D-155"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("STP_DEAL_NO>D-155<", body);
            Assert.Contains("OPTION_DEAL_NO>O-155<", body);
            Assert.Contains("@Template_Code=NEW_TRADE @Product_Code=EQO @Event_Code=BOOK @Interface_Method=QUEUE_TABLE", _b.SqlOutput);
            Assert.Contains("@CutOfTimeYN=N @CutOfTime=17:30", _b.SqlOutput);
        }

        [Fact]
        public void Get_INTMAP_Settings_KeepsTheValidMappingsWithTheirQueueSettings()
        {
            // For a queue mapping, DeleveryMode "two way" must surface as REQUEST_SYNC and
            // Destination "MessageID_To_CorrelationID" as MessageIDToCorrelationID.
            // Export_Queue_Name is carried through unchanged.
            Map("NEW_TRADE", "EQO", 133, "BOOK", "MQSERIES", ("Export_Queue_Manager", "QM1"), ("Export_Channel_Name", "CH1"), ("Export_Queue_Name", "Q.OUT"),
                ("DeleveryMode", "two way"), ("Destination", "MessageID_To_CorrelationID"), ("MQ_SERVER_IP", "127.0.0.1"));

            var (status, body) = Driver("Get_INTMAP_Settings", Params("I_InterfaceParams", "EQO", "NEW_TRADE", 133, "EVENT_DRIVEN", "<a:Event_Code>BOOK</a:Event_Code>"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Template_Code>NEW_TRADE<", body);
            Assert.Contains("Export_Queue_Name>Q.OUT<", body);
            Assert.Contains("MQCommunicationWay>REQUEST_SYNC<", body);
            Assert.Contains("IBMMQCorrelationMethod>MessageIDToCorrelationID<", body);
            Assert.Contains("usp_Get_Interface_GetEvent_Template_Message @EntityIds=133 @ProductCode=EQO @Template_Code=NEW_TRADE @Event_Code=BOOK", _b.SqlOutput);
        }

        [Fact]
        public void Get_INTMAP_Settings_LeavesOutAQueueMappingWithoutItsQueueName()
        {
            // With Export_Queue_Name empty, the mapping must be dropped from the reply entirely,
            // so the template code does not appear anywhere in it.
            Map("NEW_TRADE", "EQO", 134, "BOOK", "MQSERIES", ("Export_Queue_Manager", "QM1"), ("Export_Channel_Name", "CH1"), ("Export_Queue_Name", ""));

            var (status, body) = Driver("Get_INTMAP_Settings", Params("I_InterfaceParams", "EQO", "NEW_TRADE", 134, "EVENT_DRIVEN"));

            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("NEW_TRADE", body);
        }

        [Fact]
        public void HeartBeat_CallerStatusIsRecordedAndTheServiceStatusReadUnderTheProductTemplateKey()
        {
            // The heartbeat key joins product and template with underscores after the colon
            // becomes one: "EQO:FXO" and "HB1" give EQO_FXO_HB1. HB2 has no row, so the status
            // read answers -1.
            _b.Rows("Interface_HeartBeat", "Seconds:int,IHB_Interface_Name", "42,EQO_FXO_HB1");

            var (status, body) = Driver("Get_HeartBeat_SRV_Status", Params("I_InterfaceParams", "EQO:FXO", "HB1", 135, "HEART_BEAT"));
            var (_, none) = Driver("Get_HeartBeat_SRV_Status", Params("I_InterfaceParams", "EQO", "HB2", 135, "HEART_BEAT"));
            var (updated, _) = Driver("Update_HeartBeat_Caller_Status", Params("I_InterfaceParams", "EQO:FXO", "HB1", 135, "HEART_BEAT"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Get_HeartBeat_SRV_StatusResult>42<", body);
            Assert.Contains("Get_HeartBeat_SRV_StatusResult>-1<", none);
            Assert.Equal(200, (int)updated);
            Assert.Contains("UPDATE Interface_HeartBeat", _b.SqlOutput);
            Assert.Contains("@Interface_Name=EQO_FXO_HB1 @Last_Updated_By=ops", _b.SqlOutput);
        }

        [Fact]
        public void Templates_AreWrittenWithABackupOfTheOldOneAndReadBack()
        {
            // The order of calls matters. The first write creates the file and the second replaces
            // it, backing up the old content. The blank write answers false and leaves "<b/>" in
            // place, so the read returns it. Only one backup may exist, so neither the first nor
            // the blank write made one.
            string dir = TempDir(), file = Path.Combine(dir, "NEW_TRADE.xml");
            var (_, created) = Driver("SyncTemplateContentOnSTP", "<SourceFilePath>" + file + "</SourceFilePath><SourceFileContent>&lt;a&gt;[X]&lt;/a&gt;</SourceFileContent><LoginID>ops</LoginID>");
            var (_, updated) = Driver("SyncTemplateContentOnSTP", "<SourceFilePath>" + file + "</SourceFilePath><SourceFileContent>&lt;b/&gt;</SourceFileContent><LoginID>ops</LoginID>");
            var (_, blank) = Driver("SyncTemplateContentOnSTP", "<SourceFilePath>" + file + "</SourceFilePath><SourceFileContent> </SourceFileContent><LoginID>ops</LoginID>");
            var (_, read) = Driver("ReadTemplateContentFromSTP", "<SourceFilePath>" + file + "</SourceFilePath><LoginID>ops</LoginID>");
            var (_, missing) = Driver("ReadTemplateContentFromSTP", "<SourceFilePath>" + file + ".none</SourceFilePath><LoginID>ops</LoginID>");

            Assert.Contains("SyncTemplateContentOnSTPResult>true<", created);
            Assert.Contains("SyncTemplateContentOnSTPResult>true<", updated);
            Assert.Contains("SyncTemplateContentOnSTPResult>false<", blank);
            Assert.Contains("ReadTemplateContentFromSTPResult>&lt;b/&gt;<", read);
            // For a missing file, the result element is empty, either self-closed or as an open
            // and close pair.
            Assert.Matches("ReadTemplateContentFromSTPResult ?/>|ReadTemplateContentFromSTPResult><", missing);
            Assert.Equal("<a>[X]</a>", File.ReadAllText(Directory.GetFiles(dir, "NEW_TRADE_BKP_*.xml").Single()));
        }

        [Fact]
        public void Caller_TemplatesGoToTheLocalDriverUnlessTheRemoteServiceIsSet()
        {
            // The remote-service setting N for entity 136, the request's HomeEntityId, keeps the
            // caller on the local driver. The test then checks the file written at SourceFilePath
            // and the content read back.
            _b.Settings("FXCash_UseRemoteInterfaceService,N,136,N");
            string dir = TempDir(), file = Path.Combine(dir, "T.txt");
            string request = "<RequestPrameter " + CallerDc + "><a:SourceFilePath>" + file + "</a:SourceFilePath><a:SourceFileContent>[DEAL]</a:SourceFileContent><a:LoginId>ops</a:LoginId>"
                + "<a:TemplateCode>T</a:TemplateCode><a:EventCode>E</a:EventCode><a:ProductCode>EQO</a:ProductCode><a:HomeEntityId>136</a:HomeEntityId></RequestPrameter>";

            var (status, synced) = Caller("SyncTemplateContentOnSTP", request);
            var (_, read) = Caller("ReadTemplateContentFromSTP", request);

            Assert.True(200 == (int)status, synced);
            Assert.Contains("SyncTemplateContentOnSTPResult>true<", synced);
            Assert.Contains("ReadTemplateContentFromSTPResult>[DEAL]<", read);
            Assert.Equal("[DEAL]", File.ReadAllText(file));
        }

        [Fact]
        public void Caller_GetXMLFile_ReadsTheMessageFromTheProductsMonitorTable()
        {
            // Both tables hold FIM_ID 41 with different messages, so the ProductCode sent decides
            // which table is read. FIMID 0 must return no message at all.
            _b.Rows("FXC_TELVODEX_Interface_File_Monitor", "FIM_Trade_Export_Message,FIM_ID:int", "<Trade>C1</Trade>,41");
            _b.Rows("FXO_TELVODEX_Interface_File_Monitor", "FIM_Trade_Export_Message,FIM_ID:int", "<Trade>O1</Trade>,41");

            var (status, fxc) = Caller("GetXMLFile", "<RequestParameter " + CallerDc + "><a:FIMID>41</a:FIMID><a:LoginId>ops</a:LoginId><a:ProductCode>FXC</a:ProductCode></RequestParameter>");
            var (_, fxo) = Caller("GetXMLFile", "<RequestParameter " + CallerDc + "><a:FIMID>41</a:FIMID><a:LoginId>ops</a:LoginId><a:ProductCode>FXO</a:ProductCode></RequestParameter>");
            var (_, none) = Caller("GetXMLFile", "<RequestParameter " + CallerDc + "><a:FIMID>0</a:FIMID><a:LoginId>ops</a:LoginId><a:ProductCode>FXC</a:ProductCode></RequestParameter>");

            Assert.True(200 == (int)status, fxc);
            Assert.Contains("GetXMLFileResult>&lt;Trade&gt;C1&lt;/Trade&gt;<", fxc);
            Assert.Contains("GetXMLFileResult>&lt;Trade&gt;O1&lt;/Trade&gt;<", fxo);
            Assert.DoesNotContain("Trade", none);
            Assert.Contains("@FIMID=41", _b.SqlOutput);
        }

        [Fact]
        public void Perform_Action_SCTRSC_Request_Deals_AnswersTheRequestedDeals()
        {
            // The reply must carry the procedure's deal row, and the call must receive deal D-77,
            // mode REQUEST and retry 2 from the request.
            _b.Rows("USP_EQD_GetUpdateDecativate_SCTRSC_Deals", "STP_DEAL_NO,SCTRSC_Ref_No,SCTRSC_Retry:int", "D-77,S-1,2");

            var (status, body) = Driver("Perform_Action_SCTRSC_Request_Deals", Params("I_InterfaceParams", "EQO", "SCTRSC", 137, "BATCH", Deals("D-77"),
                "<a:SCTRSCMode>REQUEST</a:SCTRSCMode><a:SCTRSCRetry>2</a:SCTRSCRetry>")
                + "<oConfigData xmlns:a=\"http://tradeinterface.example/DataContracts/Config_Data\"><a:Config_SCTRSCRequestProducts>EQO</a:Config_SCTRSCRequestProducts></oConfigData>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("STP_DEAL_NO>D-77<", body);
            Assert.Contains("SCTRSC_Retry>2<", body);
            Assert.Contains("USP_EQD_GetUpdateDecativate_SCTRSC_Deals @Deal_No=D-77 @Mode=REQUEST @Retry=2", _b.SqlOutput);
            Assert.Contains("@ConfigProduct=EQO", _b.SqlOutput);
        }
            /// <summary>A stand-in of the downstream API on 127.0.0.1: answers each request with the reply and keeps what it got.</summary>
        private sealed class Downstream : IDisposable
        {
            /// <summary>
            /// Binds a fixed port, so only one instance can listen at a time. The using blocks
            /// dispose each one before the next test creates another.
            /// </summary>
            private readonly HttpListener _listener = new HttpListener();
            /// <summary>
            /// Each entry is the HTTP method, a space and the request body. Entries are added under
            /// a lock before the reply is written, so once a call has its response, its request is
            /// already in the list.
            /// </summary>
            public readonly List<string> Got = new List<string>();

            public Downstream(string reply)
            {
                _listener.Prefixes.Add(Url);
                _listener.Start();
                // The accept loop runs on a pool thread. GetContext throws once Dispose closes the
                // listener, and the catch ends the loop.
                Task.Run(() =>
                {
                    while (_listener.IsListening)
                    {
                        HttpListenerContext ctx;
                        try { ctx = _listener.GetContext(); } catch (Exception) { return; }
                        lock (Got) Got.Add(ctx.Request.HttpMethod + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd());
                        // Every request gets the same reply, with a JSON content type and the
                        // default status.
                        byte[] bytes = Encoding.UTF8.GetBytes(reply);
                        ctx.Response.ContentType = "application/json";
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                });
            }

            public const string Url = "http://127.0.0.1:18133/stp/";

            public void Dispose()
            {
                // Closing stops listening, so later calls to Url cannot connect. The workflow test
                // relies on this for its false case.
                _listener.Close();
            }
        }

        /// <summary>An HTTP POST mapping to the downstream stand-in whose reply goes to a procedure (two way).</summary>
        private void ApiMap(string template, int entity, string method, params (string Col, string Val)[] more)
        {
            // Maps the template to an HTTP POST channel aimed at the listener. The HTTP method to
            // use goes in FTDP_Misc20, and in two-way mode the reply is passed to
            // usp_STP_API_Response.
            Map(template, "EQO", entity, "BOOK", "HTTP POST", new[] { ("Server_Name", Downstream.Url), ("FTDP_Misc20", method), ("FTDP_Misc19", "HTTPCLIENT"),
                ("CommunicationMode", "TWO WAY"), ("FunctionType", "STORED PROCEDURE"), ("FunctionMethodName", "usp_STP_API_Response"), ("Source_File_Extension", "TXT") }.Concat(more).ToArray());
        }

        [Fact]
        public void FinIQAPIRequestPublisher_PostsTheTemplateFilledFromTheRequestAndHandsTheReplyToTheProcedure()
        {
            // Placeholders are filled from the members of RequestContent. [TradeId] sits inside
            // quotes and gives "T9"; [Qty] has none and gives 5, so the posted body is
            // {"trade":"T9","qty":5}.
            ApiMap("NEW_TRADE", 141, "POST", ("Use_Db_Template", "Y"), ("FTDP_Template_Content", "{\"trade\":\"[TradeId]\",\"qty\":[Qty]}"));
            using (var api = new Downstream("{\"status\":\"booked\"}"))
            {
                var (status, body) = Driver("FinIQAPIRequestPublisher", Request("EQO", "NEW_TRADE", "BOOK", 141, "\"TradeId\":\"T9\",\"Qty\":\"5\"", "D-141"));

                Assert.True(200 == (int)status, body);
                Assert.Contains("Status>SUCCESS<", body);
                Assert.Contains("ResponseContent>{\"status\":\"booked\"}<", body);
                Assert.Equal("POST {\"trade\":\"T9\",\"qty\":5}", api.Got.Single());
            }
            // Checked after the listener is disposed. In this call the procedure gets the
            // transaction number D-141 as @RequestId, not the "R-D-141" RequestId, along with the
            // downstream reply as @ResponseJSON.
            Assert.Contains("usp_STP_API_Response @ProductCode=EQO @TemplateCode=NEW_TRADE @EventCode=BOOK @EntityId=141", _b.SqlOutput);
            Assert.Contains("@RequestId=D-141 @TokenId= @ButtonId= @ResponseJSON={\"status\":\"booked\"}", _b.SqlOutput);
        }

        [Fact]
        public void FinIQAPIRequestPublisher_PostsTheContentAsTheConfiguredContentType()
        {
            // The content type is set in mixed case in FTDP_Misc18. The call must still succeed
            // and post the filled body unchanged.
            ApiMap("NEW_TRADE", 140, "POST", ("Use_Db_Template", "Y"), ("FTDP_Template_Content", "{\"trade\":\"[TradeId]\"}"), ("FTDP_Misc18", "Application/Json"));
            using (var api = new Downstream("{}"))
            {
                var (_, body) = Driver("FinIQAPIRequestPublisher", Request("EQO", "NEW_TRADE", "BOOK", 140, "\"TradeId\":\"T8\"", "D-140"));

                Assert.Contains("Status>SUCCESS<", body);
                Assert.Equal("POST {\"trade\":\"T8\"}", api.Got.Single());
            }
        }

        [Fact]
        public void FinIQAPIRequestPublisher_FailsWhenTheMappingHasNoChannel()
        {
            // No mapping is seeded for NO_MAP, so the failure must come back as HTTP 200 with a
            // FAILED status and an error message, not as a fault.
            var (status, body) = Driver("FinIQAPIRequestPublisher", Request("EQO", "NO_MAP", "BOOK", 142, "", "D-142"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status>FAILED<", body);
            Assert.Contains("ErrorMessage>Export channel is blank.<", body);
        }

        [Fact]
        public void ApiDoor_FinIQSTPAPI_PublishesAndConsumesThroughTheDriver()
        {
            // A GET mapping with no template, reached through the JSON endpoint rather than SOAP.
            ApiMap("GET_STATUS", 143, "GET");
            string url = _b.Address(Part, "FinIQSTPAPI");
            // RequestContent is a JSON string holding escaped JSON, so the consumer call hands
            // {"state":"done"} to the procedure.
            string json = "{\"EntityId\":\"143\",\"EventCode\":\"BOOK\",\"LoginID\":\"ops\",\"ProductCode\":\"EQO\",\"RequestContent\":\"{\\\"state\\\":\\\"done\\\"}\",\"RequestId\":\"R-143\",\"TemplateCode\":\"GET_STATUS\",\"TransactionNo\":\"D-143\"}";
            using (var api = new Downstream("{\"state\":\"open\"}"))
            {
                // The publisher's reply must carry the listener's answer. The consumer makes no
                // outbound call, which Got.Single below confirms by allowing exactly one request.
                var (status, published) = _b.PostJson(url + "/FinIQAPIRequestPublisher", json);
                var (_, consumed) = _b.PostJson(url + "/FinIQAPIResponseConsumer", json);

                Assert.True(200 == (int)status, published);
                Assert.Contains("\"ResponseContent\":\"{\\\"state\\\":\\\"open\\\"}\"", published);
                Assert.Contains("\"Status\":\"SUCCESS\"", consumed);
                Assert.StartsWith("GET", api.Got.Single());
            }
            // This SQL comes from the consumer call: @RequestId is the request's own RequestId
            // R-143, and @ResponseJSON is its RequestContent.
            Assert.Contains("@RequestId=R-143 @TokenId= @ButtonId= @ResponseJSON={\"state\":\"done\"}", _b.SqlOutput);
        }

        [Fact]
        public void FinIQAPIResponseConsumer_HandsTheResponseToTheMappingsProcedure()
        {
            ApiMap("RESPONSE", 144, "GET");

            var (status, body) = Driver("FinIQAPIResponseConsumer", Request("EQO", "RESPONSE", "BOOK", 144, "{\"ack\":1}", "D-144"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("Status>SUCCESS<", body);
            Assert.Contains("RequestId>R-D-144<", body);
            Assert.Contains("EXEC usp_STP_API_Response @ProductCode=EQO @TemplateCode=RESPONSE @EventCode=BOOK @EntityId=144", _b.SqlOutput);
            Assert.Contains("@ResponseJSON={\"ack\":1}", _b.SqlOutput);
        }

        [Fact]
        public void Workflow_FinIQAPIRequestPublisherWFL_IsTrueOnlyWhenTheDownstreamCallSucceeds()
        {
            ApiMap("WFL_PUB", 145, "GET");
            string args = "<App_UID>ops</App_UID><Template_Code>WFL_PUB</Template_Code><Product_Code>EQO</Product_Code><Home_Entity_ID>145</Home_Entity_ID><Deal_No>D-145</Deal_No>"
                + "<UCPTemplateRef/><UCPTokenId/><UCPButtonId/><RequestContent/><EventCode>BOOK</EventCode><InterfaceDealType>DEAL</InterfaceDealType>";
            // The first reply and the request the listener recorded are kept outside the using
            // block, so they can be asserted after the listener is closed.
            string sent;
            (HttpStatusCode, string) ok;
            using (var api = new Downstream("{}"))
            {
                ok = _b.Soap(_b.Address(Part, "WFLToSTP"), "IWFLToSTP", "FinIQAPIRequestPublisherWFL", args);
                sent = api.Got.Single();
            }
            // This call repeats the same request with nothing listening, so the downstream call
            // fails and the result must be false.
            var (_, down) = _b.Soap(_b.Address(Part, "WFLToSTP"), "IWFLToSTP", "FinIQAPIRequestPublisherWFL", args);

            Assert.Contains("FinIQAPIRequestPublisherWFLResult>true<", ok.Item2);
            Assert.StartsWith("GET", sent);
            Assert.Contains("FinIQAPIRequestPublisherWFLResult>false<", down);
        }

        [Fact]
        public void Workflow_FileGenServiceWFL_AsksForTheDealsMessagesAsAnEventDrivenStpRun()
        {
            // No mapping is seeded. The operation must still answer true and ask for pending deals
            // as an EVENT_DRIVEN run with an empty event code and deal type DEAL.
            var (status, body) = _b.Soap(_b.Address(Part, "WFLToSTP"), "IWFLToSTP", "FileGenServiceWFL",
                "<App_UID>ops</App_UID><Template_Code>WFL_GEN</Template_Code><Product_Code>EQO</Product_Code><Home_Entity_ID>146</Home_Entity_ID><Deal_No>D-146</Deal_No><UCPTemplateRef/><UCPTokenId/><UCPButtonId/>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FileGenServiceWFLResult>true<", body);
            Assert.Contains("USP_GET_STP_Message_Generation @Template_Code=WFL_GEN @Product_Code=EQO @Event_Code= @Interface_Method=EVENT_DRIVEN", _b.SqlOutput);
            Assert.Contains("@InterfaceDealType=DEAL", _b.SqlOutput);
            Assert.Contains("@DEAL_NO=D-146", _b.SqlOutput);
        }

        private static string CallerRequest(string deals, int entity, string template, string evt, string mode = "", string tail = "")
        {
            // deals is raw b:string XML and may be empty. EvenCode and RequestPrameter are spelled
            // as the contract spells them. mode fills CallingMode and tail goes after it.
            return "<RequestPrameter " + CallerDc + "><a:DealNos xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">" + deals + "</a:DealNos><a:LoginId>ops</a:LoginId><a:EntityId>" + entity
                + "</a:EntityId><a:CSVMappedEntity>" + entity + "</a:CSVMappedEntity><a:Product_Code>EQO</a:Product_Code><a:BusinessDate>05-Mar-2027</a:BusinessDate><a:TemplateCode>" + template
                + "</a:TemplateCode><a:EvenCode>" + evt + "</a:EvenCode><a:CallingMode>" + mode + "</a:CallingMode>" + tail + "</RequestPrameter>";
        }

        [Fact]
        public void Caller_FileGeneration_RunsTheDriverForEachTemplateWithItsEvent()
        {
            _b.Settings("FXCash_UseRemoteInterfaceService,N,147,N");

            // Templates and events are colon-separated and paired by position: NEW_TRADE with
            // BOOK, and CONFIRM with the empty item after the colon.
            var (status, body) = Caller("FileGeneration", CallerRequest("<b:string>D-147</b:string>", 147, "NEW_TRADE:CONFIRM", "BOOK:"));

            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_GET_STP_Message_Generation @Template_Code=NEW_TRADE @Product_Code=EQO @Event_Code=BOOK", sql);
            Assert.Contains("USP_GET_STP_Message_Generation @Template_Code=CONFIRM @Product_Code=EQO @Event_Code= @", sql);
            // The runs started by the caller must use the OPENORDER interface type.
            Assert.Contains("@InterfaceType=OPENORDER", sql);
            Assert.Contains("@DEAL_NO=D-147", sql);
        }

        [Fact]
        public void Caller_SendDealsForFileGeneration_InBatchModeTakesTheDealsFromTheDatabaseAfterAnswering()
        {
            _b.Settings("FXCash_UseRemoteInterfaceService,N,148,N");
            // In batch mode the deals come from this procedure's rows, while the request itself
            // only lists "ALL".
            _b.Rows("usp_FXO_Message_Generation_SIBS", "STP_DEAL_NO", "D-148A", "D-148B");

            var (status, body) = Caller("SendDealsForFileGeneration", CallerRequest("<b:string>ALL</b:string>", 148, "SIBS_EXPORT", "", "BATCH"));

            Assert.True(200 == (int)status, body);
            // The caller answers before the run finishes, so WaitSql waits until the comma-joined
            // list of both deals appears in the log.
            string sql = _b.WaitSql("@DEAL_NO=D-148A,D-148B");
            Assert.Contains("usp_FXO_Message_Generation_SIBS @Template_Code=SIBS_EXPORT @Entity_Ids=148 @Export_Pending_Flag=N @Product_Code=FXO", sql);
            Assert.Contains("@DEAL_NO=D-148A,D-148B", sql);
        }

        [Fact]
        public void Caller_FileGeneration_InBatchModeWithoutADealListTakesTheDealsFromTheDatabase()
        {
            _b.Settings("FXCash_UseRemoteInterfaceService,N,1482,N");
            _b.Rows("usp_FXO_Message_Generation_SIBS", "STP_DEAL_NO", "D-1482A", "D-1482B");

            // An empty DealNos list in batch mode also takes the deals from the procedure. Here
            // the SQL is checked as soon as the call returns, without waiting.
            var (status, body) = Caller("FileGeneration", CallerRequest("", 1482, "SIBS_EXPORT", "", "BATCH"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("@DEAL_NO=D-1482A,D-1482B", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateBrarariaHighAck_SendsTheAckFieldsOfTheXmlAsASuccessAck()
        {
            // The mapping has no extra columns; only its channel and ACK event matter here.
            Map("SUCCESS_QUEUE", "EQO", 149, "ACK", "BRARARIA API");
            // Registers the table type's column header with no rows.
            _b.Rows("UDT_Trade_Booking_Response", "messageID,tradeId,ackStatus,acktype");
            // Escaped so the ack XML travels as the text of xmlstring.
            string xml = System.Security.SecurityElement.Escape("<TradeAck><messageID>M-149</messageID><tradeId>T-1</tradeId></TradeAck>");

            var (status, body) = Driver("InsertUpdateBrarariaHighAck", Params("I_InterfaceParams", "EQO", "SUCCESS_QUEUE", 149, "EVENT_DRIVEN", "<a:Event_Code>ACK</a:Event_Code>")
                + "<xmlstring>" + xml + "</xmlstring><ApplicationMessageID>M-149</ApplicationMessageID>");
            // An unclosed TradeAck element cannot be parsed, so this call must answer false.
            var (_, invalid) = Driver("InsertUpdateBrarariaHighAck", Params("I_InterfaceParams", "EQO", "SUCCESS_QUEUE", 149, "EVENT_DRIVEN", "<a:Event_Code>ACK</a:Event_Code>")
                + "<xmlstring>&lt;TradeAck&gt;</xmlstring><ApplicationMessageID>M-150</ApplicationMessageID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateBrarariaHighAckResult>true<", body);
            Assert.Contains("InsertUpdateBrarariaHighAckResult>false<", invalid);
            Assert.Contains("USP_Update_STP_Interface_Response", _b.SqlOutput);
            // The row sent to the update procedure takes messageID M-149 and tradeId T-1 from the
            // XML, with ackStatus 0 and ack type HIGH.
            Assert.Contains("(M-149, T-1, 0, HIGH)", _b.SqlOutput);
            Assert.Contains("@AckType=HIGH", _b.SqlOutput);
        }
    }
}
