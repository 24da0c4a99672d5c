/*
 * Exercises the EQC interface driver service as the host serves it, by calling its SOAP operations
 * through the shared BackEnd fixture and checking three things: the answers, the SQL the fixture
 * logs in SqlOutput, and the files written to temporary folders. Each test seeds the fixture
 * before it calls Driver. Seeding uses settings, plus procedure rows from Map (the template
 * mapping and tag types) and Deals (the pending deals and their data). Requests come from Params,
 * optionally with Bulk spliced into it. File generation calls also append FileGenTail. The xUnit
 * collection gives every test in the class the same fixture instance.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>131_PelroRioServicesInterfaceEQC: the EQC interface driver (on 130's data layer and contracts), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class InterfaceEQCDriverTests
    {
        /// <summary>
        /// Passed with the service name to _b.Address to form the endpoint that Driver posts to and
        /// that HostOpensTheDriver looks for in the host's output.
        /// </summary>
        private const string Part = "131_PelroRioServicesInterfaceEQC";
        /// <summary>
        /// Declares the a: prefix on the I_InterfaceParams element, which every member element
        /// written by Params and Bulk uses.
        /// </summary>
        private const string IP = "xmlns:a=\"http://PelroRio.com/DataContracts/InterfaceParams\"";
        /// <summary>
        /// Appended after the I_InterfaceParams element on FileGenService and AsyncFileGenService
        /// calls as their further parameters: a nil config data element and an empty INTMAP
        /// settings element.
        /// </summary>
        private const string FileGenTail = "<I_ConfigData i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/><I_INTMAP_SETTINGS/>";
        private readonly BackEndFixture _b;

        public InterfaceEQCDriverTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Driver(string operation, string body)
        {
            // Sends the body as the named operation of the IPelroRio_Interface_Driver_EQC contract
            // at the EQC driver's address, getting back the HTTP status and the answer text.
            var (status, answer) = _b.Soap(_b.Address(Part, "PelroRio_Interface_Driver_EQC"), "IPelroRio_Interface_Driver_EQC", operation, body);
            // Passing the answer as the failure message makes a fault's text appear when the
            // status is not 200.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>An I_InterfaceParams element: mid holds members of orders 7 to 11 (deals, pending flag, event, generation type), the entity's code goes last.</summary>
        private static string Params(string product, string template, int entity, string method, string mid = "", string entityCode = "")
        {
            // Members are written in a fixed order, with mid spliced between InterfaceType and
            // Interface_Method and EntityCode last. CSVMappedEntityIDs repeats the entity id. The
            // business date, the cut-off of 1730 with UseCutOffTime N and the DEAL deal type are
            // the same for every test. For example, Params("EQC:EQO", "T1", 1310, "HEART_BEAT")
            // sends Product_Code EQC:EQO.
            return "<I_InterfaceParams " + IP + "><a:App_ID>ops</a:App_ID><a:Template_Code>" + template + "</a:Template_Code><a:Product_Code>" + product
                + "</a:Product_Code><a:Home_Entity_ID>" + entity + "</a:Home_Entity_ID><a:CSVMappedEntityIDs>" + entity + "</a:CSVMappedEntityIDs><a:InterfaceType>EXPORT</a:InterfaceType>"
                + mid + "<a:Interface_Method>" + method + "</a:Interface_Method><a:BusinessDate>05-Mar-2027</a:BusinessDate><a:IsAllEntityFlag>N</a:IsAllEntityFlag>"
                + "<a:CutOffTime>1730</a:CutOffTime><a:UseCutOffTime>N</a:UseCutOffTime><a:InterfaceDealType>DEAL</a:InterfaceDealType><a:EntityCode>" + entityCode + "</a:EntityCode></I_InterfaceParams>";
        }

        private static string Bulk(string type)
        {
            // Export_Pending_Flag is always N; the tests pass "Y" as the generation type for one
            // bulk file and "N" for a file per deal.
            return "<a:Export_Pending_Flag>N</a:Export_Pending_Flag><a:Documnet_Generation_Type>" + type + "</a:Documnet_Generation_Type>";
        }

        /// <summary>
        /// A template file with output, export and archive folders, the mapping row (usp_Get_Interface_GetEvent_Template_Message) of
        /// entity 1310's EQC template T1 on the channel, with more columns, and the types of the deal's columns.
        /// </summary>
        private (string Out, string Export, string Archive) Map(string channel, string template, params (string Col, string Val)[] more)
        {
            // Every call makes a new GUID-named folder tree, so the tests' Single and Empty checks
            // on these folders see only this call's files, even when a test calls Map twice.
            string dir = Path.Combine(Path.GetTempPath(), "eqc131-" + Guid.NewGuid().ToString("N")), output = Path.Combine(dir, "out"), export = Path.Combine(dir, "exp"), archive = Path.Combine(dir, "arc");
            Directory.CreateDirectory(output);
            Directory.CreateDirectory(export);
            Directory.CreateDirectory(archive);
            // A null template leaves tpl.txt unwritten while Source_File_Path still names it,
            // which is how the theory's HARDDRIVE case gets a missing template.
            if (template != null) File.WriteAllText(Path.Combine(dir, "tpl.txt"), template);
            // FTDP_Id 7 matches the FTDP_ID that Deals hands out. Template_Id 70, Product_Id 5,
            // Event_Id 3 and Entity_Id 1310 are the ids that
            // FileGenService_WritesEachDealsMessage... expects in the status call. The extra
            // columns in more come after these.
            var cols = new[] { ("FTDP_Id", "7"), ("Template_Id", "70"), ("Template_Code", "T1"), ("Product_Code", "EQC"), ("Product_Id", "5"), ("Entity_Code", "EQ1"), ("Entity_Id", "1310"),
                ("Event_Code", "BOOK"), ("Event_Id", "3"), ("Export_Channel_Id", channel), ("Source_File_Path", Path.Combine(dir, "tpl.txt")), ("Output_Directory_Path", output),
                ("Output_File_Extension", "txt"), ("Export_File_Path", export), ("Archive_Path", archive), ("Auto_Export_YN", "Y") }.Concat(more).ToArray();
            // Registers a single row for the procedure, its header being the joined column names
            // and its one data row the joined values.
            _b.Rows("usp_Get_Interface_GetEvent_Template_Message", string.Join(",", cols.Select(c => c.Item1)), string.Join(",", cols.Select(c => c.Item2)));
            // EQC_AMT is DECIMAL with precision 2, which the formatting test sees as 1,234.50.
            // EQC_TRADE_DATE is DATETIME and comes out as 05-Mar-2027. EQC_RATE has no entry,
            // which makes it the unknown tag in the skipping test.
            _b.Rows("USP_Interface_Get_Tags_Info", "COLUMN_NAME,DTI_DATA_TYPE,DTI_PRECISION", "EQC_DEAL_NO,VARCHAR,", "EQC_CCY,VARCHAR,", "EQC_AMT,DECIMAL,2", "EQC_TRADE_DATE,DATETIME,");
            // Gives back the folders so tests can read what was written, exported or archived.
            return (output, export, archive);
        }

        /// <summary>The deals that USP_GET_STP_Message_Generation hands out for the mapping, with their data, and the file monitor's id.</summary>
        private void Deals(params (string Deal, string Ccy)[] deals)
        {
            // Interface id 901 is the one the FTP test expects in each deal's monitor row.
            _b.Rows("USP_Interface_STP_File_Monitor", "Interface_ID:int", "901");
            // One pending row per deal, all with FTDP_ID 7 and entity EQ1/1310, so each deal
            // belongs to the mapping Map registered.
            _b.Rows("USP_GET_STP_Message_Generation", new[] { "FTDP_ID:int,STP_Deal_No,Entity_Code,Deal_Entity_ID" }.Concat(deals.Select(d => "7," + d.Deal + ",EQ1,1310")).ToArray());
            // Each deal's data row has the fixed amount 1234.5 and trade date 2027-03-05, with the
            // given currency in any case the test chooses.
            _b.Rows("USP_INTERFACE_GET_STP_DEAL_INFO_FILGEN", new[] { "EQC_DEAL_NO,EQC_CCY,EQC_AMT,EQC_TRADE_DATE" }.Concat(deals.Select(d => d.Deal + "," + d.Ccy + ",1234.5,2027-03-05")).ToArray());
        }

        [Fact]
        public void HostOpensTheDriver()
        {
            // The host is expected to print each endpoint it opens.
            Assert.Contains(_b.Address(Part, "PelroRio_Interface_Driver_EQC"), _b.HostOutput);
        }

        [Fact]
        public void Get_Business_Date_IsTheEntitysDateFromTheProcedure()
        {
            // Switches time zone handling on for entity 1311 and asks for it to come from a
            // procedure, so the business date is read from USP_GetEntityBusinessDate.
            _b.Settings("EnableTimeZone,Y,1311,N", "UseStoredProcedureForTimezone,Yes,1311,N");
            _b.Rows("USP_GetEntityBusinessDate", "Business_Date,Local_Time", "17-Jan-2027,17-Jan-2027 09:00:00");

            // The answer is the procedure's Business_Date, not the Local_Time column.
            Assert.Contains("Get_Business_DateResult>17-Jan-2027<", Driver("Get_Business_Date", "<entity_Id>1311</entity_Id>"));
            Assert.Contains("USP_GetEntityBusinessDate @EntityId=1311", _b.SqlOutput);
        }

        [Fact]
        public void Get_Config_Data_ReadsTheProductsAndTemplatesSettingsAndDefaultsTheRest()
        {
            // Entity 1312 gets lower-case values to show normalising; 1313 gets values the driver
            // does not know, to show the fallbacks.
            _b.Settings("EQC_INTERFACE_METHOD,queue_table,1312,", "EQC_T1_CARRIAGE_RETURN_CHARACTER,lf,1312,", "EQC_UseTriStateOptionExport,yes,1312,", "EQC_T1_TRADING_END_TIME,16:00,1312,",
                "EQC_INTERFACE_METHOD,POLL,1313,", "EQC_T1_CARRIAGE_RETURN_CHARACTER,pipe,1313,");

            // The product and template codes are lower case here, yet the EQC_T1 settings still
            // apply, as the assertions below show.
            string body = Driver("Get_Config_Data", Params("eqc", "t1", 1312, ""));
            string other = Driver("Get_Config_Data", Params("EQC", "T1", 1313, ""));

            // The value queue_table comes back upper-cased, lf becomes a real newline character,
            // and yes becomes Y.
            Assert.Contains("CONFIG_INTERFACE_METHOD>QUEUE_TABLE<", body);
            Assert.Contains("CONFIG_CARRIAGE_RETURN_CHARACTER>\n<", body);
            Assert.Contains("CONFIG_USETRISTATEOPTIONEXPORT>Y<", body);
            Assert.Contains("CONFIG_TRADING_END_TIME>16:00<", body);
            // Keys with no setting fall back to fixed defaults: date format dd-MMM-yyyy, heartbeat
            // interval 300 and three MiFID attempts.
            Assert.Contains("CONFIG_MASTER_DATE_FORMAT>dd-MMM-yyyy<", body);
            Assert.Contains("CONFIG_HEART_BEAT_EXE_INTERVAL>300<", body);
            Assert.Contains("CONFIG_MIFID_AttemptCount>3<", body);
            // An unknown method is DEFAULT, an unknown separator the word NEWLINE; a blank log path flag is on, the cut-off time 17:30.
            Assert.Contains("CONFIG_INTERFACE_METHOD>DEFAULT<", other);
            Assert.Contains("CONFIG_CARRIAGE_RETURN_CHARACTER>NEWLINE<", other);
            Assert.Contains("CONFIG_INTERFACE_LOGPATH_FROM_INTMAP>Y<", other);
            Assert.Contains("CONFIG_TRADING_END_TIME>17:30<", other);
        }

        [Fact]
        public void Get_INTMAP_Settings_ReadsTheMappingsOfTheEntityNamedByItsCodeWithTheTemplatesTags()
        {
            Map("HARDDRIVE", "[EQC_DEAL_NO]|[EQC_CCY]");
            // The request carries entity id 0 and only the code EQ1, so the 1310 in the mapping
            // query can only come from this Entity_master lookup.
            _b.Rows("Entity_master", "Entity_ID:int,Entity_Code", "1310,EQ1");

            string body = Driver("Get_INTMAP_Settings", Params("EQC", "T1", 0, "", entityCode: "EQ1"));

            Assert.Contains("Template_Code>T1<", body);
            Assert.Contains("IsValid>true<", body);
            // Tags are read from the template file with their brackets stripped, then typed from
            // the tags info rows, so EQC_CCY is VARCHAR.
            Assert.Contains("TAGS_WITHOUT_BRACKETS>EQC_CCY<", body);
            Assert.Contains("TAGS_DATATYPE>VARCHAR<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@EntityCode=EQ1", sql);
            Assert.Contains("usp_Get_Interface_GetEvent_Template_Message @EntityIds=1310 @ProductCode=EQC @Template_Code=T1", sql);
        }

        [Theory]
        [InlineData("HARDDRIVE", null, null)]
        [InlineData("MQSERIES", "Export_Port_Number", "1414")]
        [InlineData("DRADANOR", "Server_Name", "127.0.0.1:6849")]
        [InlineData("PIGEON", "Server_Name", "127.0.0.1")]
        public void Get_INTMAP_Settings_LeavesOutAMappingWithoutItsTemplateOrChannelSettings(string channel, string column, string value)
        {
            // The template file is missing, or the channel (MQ without its channel and queue, DradaNor without its topic, an unknown one) lacks what it needs.
            Map(channel, column == null ? null : "[EQC_CCY]", (column ?? "Server_Name", value ?? ""));

            string body = Driver("Get_INTMAP_Settings", Params("EQC", "T1", 1310, ""));

            // The mapping is still queried, but the answer leaves it out.
            Assert.DoesNotContain("Template_Code>T1<", body);
            Assert.Contains("usp_Get_Interface_GetEvent_Template_Message @EntityIds=1310", _b.SqlOutput);
        }

        [Fact]
        public void HeartBeat_IsReadAndWrittenUnderTheProductsAndTemplatesName()
        {
            // The heartbeat name joins the products with _ in place of : and then adds the
            // template, so EQC:EQO with T1 becomes EQC_EQO_T1.
            _b.Rows("Interface_HeartBeat", "Seconds:int,IHB_Interface_Name", "42,EQC_EQO_T1");

            string status = Driver("Get_HeartBeat_SRV_Status", Params("EQC:EQO", "T1", 1310, "HEART_BEAT"));
            // With EQC alone the name is EQC_T1, which has no row, so the answer is -1.
            string none = Driver("Get_HeartBeat_SRV_Status", Params("EQC", "T1", 1310, "HEART_BEAT"));
            Driver("Update_HeartBeat_Caller_Status", Params("EQC:EQO", "T1", 1310, "HEART_BEAT"));

            Assert.Contains("Get_HeartBeat_SRV_StatusResult>42<", status);
            Assert.Contains("Get_HeartBeat_SRV_StatusResult>-1<", none);
            string sql = _b.SqlOutput;
            // The update stamps the last execution time and records the request's App_ID ops as
            // the updater.
            Assert.Contains("SET IHB_Last_EXE_Updated_At = GETDATE()", sql);
            Assert.Contains("@Interface_Name=EQC_EQO_T1 @Last_Updated_By=ops", sql);
        }

        [Fact]
        public void Get_Deals_For_Message_Generation_AnswersThePendingDealsOfEachProduct()
        {
            // A single row is registered, yet the request names two products.
            _b.Rows("USP_GET_STP_Message_Generation", "STP_DEAL_NO,OPTION_DEAL_NO,FTDP_ID", "D-1314,O-1314,7");

            string body = Driver("Get_Deals_For_Message_Generation", Params("EQC:EQO", "T1", 1314, "QUEUE_TABLE", Bulk("N")));

            // The deal appears twice, once for each product in EQC:EQO.
            Assert.Equal(2, Regex.Matches(body, "STP_DEAL_NO>D-1314<").Count);
            Assert.Contains("OPTION_DEAL_NO>O-1314<", body);
            string sql = _b.SqlOutput;
            // Read on its own, the call takes the configuration of the request's products (none set here: DEFAULT).
            Assert.Contains("@Template_Code=T1 @Product_Code=EQC", sql);
            // No EQC_INTERFACE_METHOD setting exists for 1314, so the method sent is DEFAULT and
            // not the request's QUEUE_TABLE.
            Assert.Contains("@Interface_Method=DEFAULT", sql);
            Assert.Contains("@Product_Code=EQO", sql);
            // The default cut-off of 17:30 is passed, while the request's UseCutOffTime of N
            // becomes CutOfTimeYN=N.
            Assert.Contains("@CutOfTimeYN=N @CutOfTime=17:30", sql);
        }

        [Fact]
        public void FileGenService_WritesEachDealsMessageFromTheTemplateAndExportsItToTheFolder()
        {
            var (output, export, _) = Map("HARDDRIVE", "<T>[EQC_DEAL_NO]|[EQC_CCY]</T>");
            Deals(("D-1", "usd"));
            // The entity's offset (hours) moves the time in the file's name.
            _b.Rows("CBLocalTimeZone", "CT_TimeZone_Difference:int", "48");
            // The regex below also takes the date computed again after the call, in case midnight
            // passes during the test.
            string day = DateTime.Now.AddHours(48).ToString("ddMMyyyy");

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);

            // Deal values are upper-cased; the file in the export folder is the message, the output one ends with the separator.
            string file = Directory.GetFiles(export).Single();
            // The currency usd is written as USD.
            Assert.Equal("<T>D-1|USD</T>", File.ReadAllText(file));
            Assert.Matches("^EQC_T1_BOOK_D-1_(" + day + "|" + DateTime.Now.AddHours(48).ToString("ddMMyyyy") + ")_\\d{6}\\.txt$", Path.GetFileName(file));
            Assert.StartsWith("<T>D-1|USD</T>", File.ReadAllText(Path.Combine(output, Path.GetFileName(file))));
            string sql = _b.SqlOutput;
            // The entity is passed by its id under the @Entity_Code name.
            Assert.Contains("@Entity_Code=1310", sql);
            // Each tag becomes a column expression, with the EQC_ prefix turned into the EQC.
            // table qualifier and the tag name kept as its alias.
            Assert.Contains("USP_INTERFACE_GET_STP_DEAL_INFO_FILGEN @DEAL_NO=D-1 @COLUMN_NAMES=EQC.DEAL_NO AS [EQC_DEAL_NO] ,EQC.CCY AS [EQC_CCY]", sql);
            Assert.Contains("USP_Get_STP_Message_Generation_Status @Deal_No=D-1 @TemplateID=70 @EntityID=1310 @ProductID=5 @EventID=3 @InterfaceDealType=DEAL", sql);
            // The export is logged after the generation.
            Assert.True(sql.IndexOf("@OperationType=FILEEXPORT") > sql.IndexOf("@OperationType=FILEGENERATED"), sql);
        }

        [Fact]
        public void AsyncFileGenService_RunsAnEventDrivenGenerationOfTheDeal()
        {
            // Turns event-based export on for 1310; without it an EVENT_DRIVEN call reads no
            // deals, as the next test shows.
            _b.Settings("EQC_Interface_Export_Event_Based_Message,Y,1310,");
            var (_, export, _) = Map("HARDDRIVE", "[EQC_DEAL_NO]:[EQC_CCY]");
            Deals(("D-2", "EUR"));

            // Mono answers a Task-returning operation with the task itself, not its result: only the work is checked.
            Driver("AsyncFileGenService", Params("EQC", "T1", 1310, "EVENT_DRIVEN",
                "<a:Deal_No xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><b:string>D-2</b:string></a:Deal_No>" + Bulk("N")) + FileGenTail);

            // The deal number comes from the Deal_No string array, serialized in the Arrays
            // namespace; the file is written from that deal's data.
            Assert.Equal("D-2:EUR", File.ReadAllText(Directory.GetFiles(export).Single()));
            Assert.Contains("@DEAL_NO=D-2", _b.SqlOutput);
        }

        [Fact]
        public void FileGenService_SkipsAnEventDrivenCallWhileEventBasedExportIsOff()
        {
            Map("HARDDRIVE", "[EQC_CCY]");
            Deals(("D-3", "USD"));

            Driver("FileGenService", Params("EQC", "T1", 1310, "EVENT_DRIVEN", Bulk("N")) + FileGenTail);

            string sql = _b.SqlOutput;
            Assert.Contains("usp_Get_Interface_GetEvent_Template_Message", sql);
            // The mapping is read, but the pending deals are never asked for.
            Assert.DoesNotContain("USP_GET_STP_Message_Generation", sql);
        }

        [Fact]
        public void FileGenService_FormatsTheDealsValuesAndEvaluatesTheTemplatesFunctionTags()
        {
            // An IF tag compares a tag's value with E for equal or G for greater than, then picks
            // the first or second word. CLIENTDATE formats the current date.
            var (_, export, _) = Map("HARDDRIVE", "[EQC_CCY]|[EQC_AMT]|[EQC_TRADE_DATE]|[IF:EQC_CCY:E:USD:DOLLAR:OTHER]|[IF:EQC_AMT:G:5000:BIG:SMALL]|[CLIENTDATE:yyyy]");
            Deals(("D-4", "USD"));

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);

            // For example, 1234.5 with precision 2 gives 1,234.50. IF:EQC_AMT:G:5000 fails because
            // 1234.5 is not above 5000, so SMALL is written. CLIENTDATE:yyyy gives the current
            // year.
            Assert.Equal("USD|1,234.50|05-Mar-2027|DOLLAR|SMALL|" + DateTime.Now.Year, File.ReadAllText(Directory.GetFiles(export).Single()));
        }

        [Fact]
        public void FileGenService_FillsAViewTagFromTheViewsRowOfEachDeal()
        {
            var (_, export, _) = Map("HARDDRIVE", "[EQC_CCY]|[VIEW:VW_EQ_ALLOC:ALLOC_ACCOUNT]");
            Deals(("EQ-1001", "USD"), ("EQ-1002", "EUR"));
            // The view's rows are keyed by DEAL_NO, one account per deal.
            _b.Rows("VW_EQ_ALLOC", "DEAL_NO,ALLOC_ACCOUNT", "EQ-1001,NO-7781", "EQ-1002,NO-7782");

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);

            // The stand-in answers each deal's data with the same row; the view's row is the deal's own.
            var files = Directory.GetFiles(export);
            // Files are told apart by the deal number in their names.
            Assert.Equal("USD|NO-7781", File.ReadAllText(files.Single(f => Path.GetFileName(f).Contains("_EQ-1001_"))));
            Assert.Equal("USD|NO-7782", File.ReadAllText(files.Single(f => Path.GetFileName(f).Contains("_EQ-1002_"))));
        }

        [Fact]
        public void FileGenService_SkipsADealWhoseMessageWasGeneratedOrWhoseTagIsUnknown()
        {
            // EQC_RATE has no tags info row, so the deal gets no file.
            var (_, export, _) = Map("HARDDRIVE", "[EQC_DEAL_NO][EQC_RATE]");
            Deals(("D-5", "USD"));
            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);
            Assert.Empty(Directory.GetFiles(export));

            Map("HARDDRIVE", "[EQC_DEAL_NO]");
            // A status row for D-5 marks its message as already generated, so no generation is
            // logged.
            _b.Rows("USP_Get_STP_Message_Generation_Status", "Deal_No", "D-5");
            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_Get_STP_Message_Generation_Status @Deal_No=D-5", sql);
            Assert.DoesNotContain("FILEGENERATED", sql);
        }

        [Fact]
        public void FileGenService_Bulk_WritesTheHeaderEachDealsRecordAndTheCountThenExportsArchivesAndRecordsTheMailAudit()
        {
            // LF makes the lines end in newlines; the e-mail flag leads to the mail audit call
            // checked below.
            _b.Settings("EQC_T1_CARRIAGE_RETURN_CHARACTER,LF,1310,", "EQC_T1_Email_Service_Call_From_Interface,Y,1310,");
            // The record line repeats once per deal, and FOOTER_ROW_COUNT becomes the deal count,
            // here 2.
            var (_, export, archive) = Map("HARDDRIVE", "HDR\nR|[EQC_CCY]\nFOOTER_ROW_COUNT");
            Deals(("D-6", "USD"), ("D-7", "EUR"));
            _b.Rows("USP_Interface_STP_File_Monitor", "Interface_ID:int"); // the bulk monitor gives the rows' ids back as rows: none here

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("Y")) + FileGenTail);

            string file = Directory.GetFiles(export).Single();
            // A bulk file is named after the product and fourteen digits, not after a deal.
            Assert.Matches("^EQC_\\d{14}\\.txt$", Path.GetFileName(file));
            // The stand-in answers each deal's data with the same row.
            Assert.Equal("HDR\nR|USD\nR|USD\n2\n", File.ReadAllText(file));
            // The archived copy matches the exported file byte for byte.
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Path.Combine(archive, Path.GetFileName(file))));
            string sql = _b.SqlOutput;
            Assert.Contains("@OperationType=FILEGENERATED", sql);
            Assert.Contains("@OperationType=FILEEXPORT", sql);
            // The audit records the archived file's path, joined with a backslash.
            Assert.Contains("USP_Interface_STP_File_Monitor_Email @InterfaceType=EXPORT @UserID=ops @OutputFile_Path=" + archive + "\\" + Path.GetFileName(file), sql);
        }

        [Fact]
        public void FileGenService_Bulk_WithoutDealsWritesTheBlankFileWhereTheSettingAsksForIt()
        {
            _b.Settings("EQC_T1_CARRIAGE_RETURN_CHARACTER,LF,1310,", "EQC_T1_GENERATE_INTERFACE_BLANK_FILE,Y,1310,");
            // Deals is not called, so no deals are pending.
            var (output, _, _) = Map("HARDDRIVE", "HDR\nR|[EQC_DEAL_NO]");

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("Y")) + FileGenTail);

            string file = Directory.GetFiles(output).Single();
            // With no deals, only the header and a count of 0 are written, to the output folder.
            Assert.Equal("HDR\n0\n", File.ReadAllText(file));
            // Here the audit records the output folder's path, since nothing is archived.
            Assert.Contains("USP_Interface_STP_File_Monitor_Email @InterfaceType=EXPORT @UserID=ops @OutputFile_Path=" + output + "\\" + Path.GetFileName(file), _b.SqlOutput);
        }

        [Fact]
        public void FileGenService_EMail_SendsTheMessageFromTheMappingsSender()
        {
            SmtpServer.Settings("1310"); // fails the test when no SMTP server answers
            // A unique token in the template lets SmtpServer.Mail find this test's message.
            string run = Guid.NewGuid().ToString("N");
            // The sender's password is stored in encrypted form, made with the library's own
            // processor from the sender address and password.
            string password = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(PelroRio.SVCLib.Core.Cryptography.PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("eqc@bank.test", "secret",
                PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other)).Get_Encrypted_Val();
            Map("E-MAIL", "<M>[EQC_DEAL_NO]|[EQC_CCY]|" + run + "</M>", ("Outgoing_Mail_Server_Name", "127.0.0.1"), ("Outgoing_Mail_Server_Port", "2525"),
                ("Default_Mail_Sender_Address", "eqc@bank.test"), ("Default_Mail_Sender_Password", password), ("Default_Mail_To_Address", "ops@bank.test"));
            Deals(("D-9", "USD"));

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);

            string mail = SmtpServer.Mail(run);
            Assert.Contains("X-MailFrom: eqc@bank.test", mail);
            Assert.Contains("X-RcptTo: ops@bank.test", mail);
            // The application's footer text follows the generated message.
            Assert.Contains("<M>D-9|USD|" + run + "</M>This is an automated message from the PelroRio Application.", mail);
            Assert.Contains("@OperationType=FILEEXPORT", _b.SqlOutput);
        }

        [Fact]
        public void FileGenService_Ftp_UploadsEachDealsFileToTheMappingsFolder()
        {
            // A unique remote folder keeps other runs' uploads out of the comparison; remote is
            // the local path of that folder.
            string folder = "eqc131-" + Guid.NewGuid().ToString("N"), remote = FtpServer.MakeFolder(folder); // fails the test when no FTP server answers
            var (output, _, _) = Map("FTP", "<M>[EQC_CCY]</M>", ("Server_Name", "127.0.0.1:2121"), ("UserName", FtpServer.User), ("Password", FtpServer.Cipher()),
                ("FTP_Remote_Folder", folder), ("FTP_Remote_File", "EQC.txt"));
            Deals(("EQ-1005", "USD"), ("EQ-1006", "EUR"));

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);

            // The uploads are read before their folder is deleted, so the assertions below do not
            // depend on the folder still existing.
            var sent = Directory.GetFiles(remote).OrderBy(f => f).Select(f => (Path.GetFileName(f), File.ReadAllText(f))).ToArray();
            Directory.Delete(remote, true);
            // Each deal's file goes up under its own name (the stand-in answers each deal's data with the same row).
            Assert.Equal(Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(f => f), sent.Select(f => f.Item1));
            // Each file is named from the product, template, event, deal, an eight-digit date and
            // a six-digit time.
            Assert.Matches("^EQC_T1_BOOK_EQ-1005_\\d{8}_\\d{6}\\.txt,EQC_T1_BOOK_EQ-1006_", string.Join(",", sent.Select(f => f.Item1)));
            Assert.All(sent, f => Assert.Equal("<M>USD</M>", f.Item2));
            string sql = _b.SqlOutput;
            // Each deal's monitor row is written exported (I).
            Assert.Matches("\\(901, EQ-1005, .*, ops, NULL, I, .*@OperationType=FILEEXPORT", sql);
            Assert.Matches("\\(901, EQ-1006, .*, ops, NULL, I, .*@OperationType=FILEEXPORT", sql);
        }

        [Fact]
        public void FileGenService_WithTriStateExportFlagsTheMonitorRowBeforeTheSendAndAFailedSendAsNotExported()
        {
            _b.Settings("EQC_UseTriStateOptionExport,Y,1310,");
            // A free port with nothing listening makes the mail send fail.
            var (output, _, _) = Map("E-MAIL", "[EQC_DEAL_NO]", ("Outgoing_Mail_Server_Name", "127.0.0.1"), ("Outgoing_Mail_Server_Port", BackEndFixture.FreePort().ToString()),
                ("Default_Mail_Sender_Address", "eqc@bank.test"), ("Default_Mail_To_Address", "ops@bank.test"));
            Deals(("D-8", "USD"));

            Driver("FileGenService", Params("EQC", "T1", 1310, "DEFAULT", Bulk("N")) + FileGenTail);

            string sql = _b.SqlOutput;
            // The file is still written to the output folder even though sending fails.
            Assert.Single(Directory.GetFiles(output));
            // Two TRI-STATE updates are logged, one before the send and one for the failed send,
            // and no export is logged at all.
            Assert.Equal(2, Regex.Matches(sql, "@OperationType=TRI-STATE").Count);
            Assert.DoesNotContain("@OperationType=FILEEXPORT", sql);
        }
    }
}
