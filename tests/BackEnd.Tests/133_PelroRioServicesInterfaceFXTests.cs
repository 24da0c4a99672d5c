/*
 * Exercises the FX interface driver's SOAP operations through the shared BackEnd fixture, checking
 * both the response body and the SQL text the fixture records. Each test first stages result rows
 * with _b.Rows or settings with _b.Settings, then calls Driver, so staging must come before the
 * call it is meant to answer. Map builds a template file in fresh temp folders and stages the
 * mapping row and tag metadata, Deal stages the deal handed out for that mapping, and Params
 * builds the request element. The file generation tests then look for the message in the output
 * and export folders, an FTP folder, an SMTP mailbox or an MQ queue, depending on the mapping's
 * channel.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using IBM.WMQ;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>133_PelroRioServicesInterfaceFX: the FX interface driver (file generation, INTMAP settings, heart beat), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class InterfaceFXDriverTests
    {
        /// <summary>
        /// Service part name that _b.Address combines with the endpoint name to reach the driver.
        /// </summary>
        private const string Part = "133_PelroRioServicesInterfaceFX";
        /// <summary>
        /// Declares the "a" prefix that every I_InterfaceParams member in Params is written under.
        /// </summary>
        private const string IP = "xmlns:a=\"http://PelroRio.com/DataContracts/InterfaceParams\"";
        /// <summary>
        /// The fixture comes from the xUnit "BackEnd" collection, so every test class in that
        /// collection shares this one instance.
        /// </summary>
        private readonly BackEndFixture _b;

        public InterfaceFXDriverTests(BackEndFixture b)
        {
            _b = b;
        }

        private (HttpStatusCode Status, string Body) Driver(string operation, string body)
        {
            var r = _b.Soap(_b.Address(Part, "PelroRio_Interface_Driver"), "IPelroRio_Interface_Driver", operation, body);
            // Passes the body as the failure message, so a SOAP fault shows its text instead of
            // only a status code.
            Assert.True(200 == (int)r.Status, r.Body);
            return r;
        }

        /// <summary>An I_InterfaceParams element; mid holds members of orders 7 to 11 (deals, pending flag, event, generation type, interval).</summary>
        private static string Params(string product, string template, int entity, string method, string mid = "")
        {
            // CSVMappedEntityIDs repeats the home entity, so one entity is both home and mapped;
            // App_ID "ops" is the value the heart beat test later expects as @Last_Updated_By.
            return "<I_InterfaceParams " + IP + "><a:App_ID>ops</a:App_ID><a:Template_Code>" + template + "</a:Template_Code><a:Product_Code>" + product
                + "</a:Product_Code><a:Home_Entity_ID>" + entity + "</a:Home_Entity_ID><a:CSVMappedEntityIDs>" + entity + "</a:CSVMappedEntityIDs><a:InterfaceType>EXPORT</a:InterfaceType>"
                + mid + "<a:Interface_Method>" + method + "</a:Interface_Method></I_InterfaceParams>";
        }

        /// <summary>A template file and output/export folders; the INTMAP row (usp_Interface_GetEvent_Template_Message) of the channel, with more columns.</summary>
        private (string Out, string Export) Map(string channel, string template, params string[] more)
        {
            // A GUID in "N" format gives each Map call its own folder, so no test sees files
            // written by another.
            string dir = Path.Combine(Path.GetTempPath(), "fx133-" + Guid.NewGuid().ToString("N")), output = Path.Combine(dir, "out"), export = Path.Combine(dir, "exp");
            Directory.CreateDirectory(output);
            Directory.CreateDirectory(export);
            // A null template still writes a template file; what makes the mapping unusable is the
            // output path chosen in the row below.
            File.WriteAllText(Path.Combine(dir, "tpl.txt"), template ?? "[DFX_CCY]");
            // The extra name/value pairs in more are split by position: even entries are appended
            // to the header and odd entries to the row. For example, ("Export_Port_Number",
            // "1414") adds ",Export_Port_Number" to the header and ",1414" to the row. The fixed
            // ids FTDP 7, template 70, product 5, entity 133 and event 3 are the ones the status
            // check expects later. CONF, FXC and BOOK make up the FXC_CONF_BOOK_ file name prefix.
            // With a null template, Output_Directory_Path becomes a "none" folder that was never
            // created.
            _b.Rows("usp_Interface_GetEvent_Template_Message",
                "FTDP_Id:int,Template_Id:int,Template_Code,Product_Code,Product_Id:int,Entity_Id:int,Event_Code,Event_Id:int,Export_Channel_Id,Source_File_Path,Output_Directory_Path,Output_File_Extension,Export_File_Path,Auto_Export_YN"
                + string.Concat(more.Where((m, i) => i % 2 == 0).Select(m => "," + m)),
                "7,70,CONF,FXC,5,133,BOOK,3," + channel + "," + Path.Combine(dir, "tpl.txt") + "," + (template == null ? dir + "/none" : output) + ",txt," + export + ",Y"
                + string.Concat(more.Where((m, i) => i % 2 == 1).Select(m => "," + m)));
            // Only DFX_DEAL_NO and DFX_CCY are known tags, so any other bracketed tag in a
            // template, such as DFX_RATE, counts as unknown.
            _b.Rows("USP_Interface_Get_Tags_Info", "COLUMN_NAME,DTI_DATA_TYPE,DTI_PRECISION", "DFX_DEAL_NO,VARCHAR,", "DFX_CCY,VARCHAR,");
            return (output, export);
        }

        /// <summary>The deal that USP_FXC_GET_Message_Generation hands out for the mapping, its data, and the monitor's id.</summary>
        private void Deal(string deal, string ccy)
        {
            // FTDP_ID 7 ties the deal to the mapping row staged by Map, and Leg_Deal_No is left
            // blank.
            _b.Rows("USP_FXC_GET_Message_Generation", "FTDP_ID:int,STP_Deal_No,Entity_Code,Leg_Deal_No", "7," + deal + ",E133,");
            // The data columns carry the same names as the known tags, so each template tag finds
            // its value in this row.
            _b.Rows("USP_FXC_INTERFACE_GET_DEAL_INFO_FILGEN", "DFX_DEAL_NO,DFX_CCY", deal + "," + ccy);
            // Interface id 901 is the value the FTP test expects at the head of each monitor row.
            _b.Rows("USP_FXC_Interface_File_Monitor", "Interface_ID:int", "901");
        }

        /// <summary>
        /// A nil config block and an empty settings list; the test at the "WithoutASettingsList"
        /// case leaves the settings element out entirely.
        /// </summary>
        private const string FileGenTail = "<I_ConfigData i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/><I_INTMAP_SETTINGS/>";

        [Fact]
        public void HostOpensTheDriver()
        {
            // The address appears in the host's console output only if the host opened this
            // endpoint.
            Assert.Contains(_b.Address(Part, "PelroRio_Interface_Driver"), _b.HostOutput);
        }

        [Fact]
        public void Get_Config_Data_NormalisesTheEntitysSettingsAndDefaultsTheRest()
        {
            // Each setting is "name,value,entity,". Entity 1336 gets three values written in mixed
            // forms, and entity 1337 gets only a method the driver does not know.
            _b.Settings("FXC_INTERFACE_METHOD,heart_beat,1336,", "USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP,no,1336,", "FXC_UseTriStateOptionExport,Yes,1336,",
                "FXC_INTERFACE_METHOD,POLL,1337,");

            string body = Driver("Get_Config_Data", Params("FXC", "CONF", 1336, "")).Body;
            string other = Driver("Get_Config_Data", Params("FXC", "CONF", 1337, "")).Body;

            // Shows the normalisation: "heart_beat" is upper-cased, "no" becomes N and "Yes"
            // becomes Y.
            Assert.Contains("FXC_INTERFACE_METHOD>HEART_BEAT<", body);
            Assert.Contains("FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP>N<", body);
            Assert.Contains("FXC_USETRISTATEOPTIONEXPORT>Y<", body);
            // These three settings were never staged, so the body must carry their defaults.
            Assert.Contains("FXC_MASTER_DATE_FORMAT>dd-MMM-yyyy<", body);
            Assert.Contains("FXC_HEART_BEAT_EXE_INTERVAL>300<", body);
            Assert.Contains("FXC_Interface_Export_Event_Based_Message>N<", body);
            // An unknown method is DEFAULT; a blank log path flag is on.
            Assert.Contains("FXC_INTERFACE_METHOD>DEFAULT<", other);
            Assert.Contains("FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP>Y<", other);
        }

        [Fact]
        public void HeartBeat_IsReadAndWrittenUnderTheProductsAndTemplatesName()
        {
            // Stages one heart beat row of 42 seconds for the status read.
            _b.Rows("Interface_HeartBeat", "Seconds:int", "42");

            // Product "FX:MM" with template CONF yields the interface name FX_MM_CONF: the colon
            // becomes an underscore and the template is joined on.
            Assert.Contains("Get_HeartBeat_SRV_StatusResult>42<", Driver("Get_HeartBeat_SRV_Status", Params("FX:MM", "CONF", 133, "")).Body);
            Driver("Update_HeartBeat_Caller_Status", Params("FX:MM", "CONF", 133, ""));

            string sql = _b.SqlOutput;
            Assert.Contains("IHB_Last_Updated_At", sql);
            Assert.Contains("SET IHB_Last_EXE_Updated_At = GETDATE()", sql);
            // Exactly two matches are expected, one from the status read and one from the caller
            // update, so both use the same name.
            Assert.Equal(2, Regex.Matches(sql, "@Interface_Name=FX_MM_CONF").Count);
            Assert.Contains("@Last_Updated_By=ops", sql);
            // A header with no data rows stages an empty result, which the status read must answer
            // with -1.
            _b.Rows("Interface_HeartBeat", "Seconds:int");
            Assert.Contains("Get_HeartBeat_SRV_StatusResult>-1<", Driver("Get_HeartBeat_SRV_Status", Params("FX", "CONF", 133, "")).Body);
        }

        [Fact]
        public void Get_INTMAP_Settings_ReadsTheMappingItsChannelAndTheTemplatesTags()
        {
            // An MQSERIES mapping with its queue columns added through Map's name/value pairs.
            Map("MQSERIES", "<Trade>[DFX_DEAL_NO]/[DFX_CCY]</Trade>", "Export_Port_Number", "1414", "Export_Channel_Name", "FX.SVRCONN/TCP", "Export_Queue_Manager", "QM1",
                "Export_Queue_Name", "FX.OUT", "MQ_SERVER_IP", "127.0.0.1");

            string body = Driver("Get_INTMAP_Settings", Params("FXC", "CONF", 133, "")).Body;

            Assert.Contains("Export_Queue_Name>FX.OUT<", body);
            Assert.Contains("Export_Port_Number>1414<", body);
            Assert.Contains("IsValid>true<", body);
            // The template holds [DFX_DEAL_NO] and [DFX_CCY], and the settings list them with
            // their brackets stripped.
            Assert.Contains("TAGS_WITHOUT_BRACKETS>DFX_CCY<", body);
            Assert.Contains("TAGS_DATATYPE>VARCHAR<", body);
            // Shows the entity, product and template codes from Params being passed as the mapping
            // query's parameters.
            Assert.Contains("usp_Interface_GetEvent_Template_Message @EntityIds=133 @ProductCode=FXC @Template_Code=CONF", _b.SqlOutput);
        }

        [Fact]
        public void Get_INTMAP_Settings_MarksAMappingWithoutOutputFolderOrWithAnUnknownChannelInvalid()
        {
            // A null template points the mapping at a missing output folder, which must make it
            // invalid.
            Map("HARDDRIVE", null);
            Assert.Contains("IsValid>false<", Driver("Get_INTMAP_Settings", Params("FXC", "CONF", 133, "")).Body);
            // An unknown channel is invalid even when the template and folders exist.
            Map("PIGEON", "[DFX_CCY]");
            string body = Driver("Get_INTMAP_Settings", Params("FXC", "CONF", 133, "")).Body;
            Assert.Contains("IsValid>false<", body);
            // An invalid mapping must not reach the tag lookup, so no tag list appears in the
            // body.
            Assert.DoesNotContain("TAGS_WITHOUT_BRACKETS", body);
        }

        [Fact]
        public void Get_Deals_For_Message_Generation_ListsTheDealsOfEachProduct()
        {
            // Two deal rows, 1001 BOOK and 1002 AMEND, staged for the message generation query.
            _b.Rows("USP_FXC_GET_Message_Generation", "STP_DEAL_NO,FTDP_ID,Event_Code", "1001,7,BOOK", "1002,7,AMEND");

            // "FXC:FXO" names two products, and the deal numbers are sent as a serialized string
            // array in the Arrays namespace.
            string body = Driver("Get_Deals_For_Message_Generation", Params("FXC:FXO", "CONF", 133, "DEFAULT",
                "<a:Deal_No xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><b:string>1001</b:string><b:string>1002</b:string></a:Deal_No><a:Export_Pending_Flag>N</a:Export_Pending_Flag>")).Body;

            // Each of the two products is expected to list the staged rows, so 1001 appears twice:
            // one row times two products.
            Assert.Equal(2, Regex.Matches(body, "STP_DEAL_NO>1001<").Count);
            Assert.Equal(2, Regex.Matches(body, "Event_Code>AMEND<").Count);
            string sql = _b.SqlOutput;
            // The deal array reaches the procedure as one comma-joined parameter, "1001,1002".
            Assert.Contains("@Product_Code=FXC @Entity_Ids=133 @Export_Pending_Flag=N @DEAL_NO=1001,1002", sql);
            Assert.Contains("@Product_Code=FXO", sql);
        }

        [Fact]
        public void FileGenService_WritesTheDealsMessageFromTheTemplateAndExportsItToTheFolder()
        {
            // Output and export folders are returned so the test can read both after the call.
            var (output, export) = Map("HARDDRIVE", "<Trade><Id>[DFX_DEAL_NO]</Id><Ccy>[DFX_CCY]</Ccy></Trade>");
            Deal("1330", "USD");

            Driver("FileGenService", Params("FXC", "CONF", 133, "DEFAULT") + FileGenTail);

            // Single requires exactly one file, so one deal must produce one message.
            string file = Directory.GetFiles(output).Single();
            // File names start with product, template, event and deal joined by underscores; the
            // remainder is not checked.
            Assert.StartsWith("FXC_CONF_BOOK_1330_", Path.GetFileName(file));
            Assert.Equal("<Trade><Id>1330</Id><Ccy>USD</Ccy></Trade>", File.ReadAllText(file));
            // The export folder must hold an identical copy, because the mapping's Auto_Export_YN
            // is Y.
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(Directory.GetFiles(export).Single()));
            string sql = _b.SqlOutput;
            // Each tag becomes a column alias by turning its first underscore into a dot; for
            // example, DFX_CCY becomes "DFX.CCY AS [DFX_CCY]".
            Assert.Contains("USP_FXC_INTERFACE_GET_DEAL_INFO_FILGEN @DEAL_NO=1330 @COLUMN_NAMES=DFX.DEAL_NO AS [DFX_DEAL_NO] ,DFX.CCY AS [DFX_CCY]", sql);
            // Generation and export are each recorded as a separate monitor operation.
            Assert.Contains("@OperationType=FILEGENERATED", sql);
            Assert.Contains("@OperationType=FILEEXPORT", sql);
        }

        [Fact]
        public void FileGenService_WithoutASettingsListReadsTheMappingsItself()
        {
            var (output, _) = Map("HARDDRIVE", "<Id>[DFX_DEAL_NO]</Id>");
            Deal("1337", "USD");

            // The I_INTMAP_SETTINGS element is left out here, so the driver must fetch the mapping
            // itself to produce the file.
            Driver("FileGenService", Params("FXC", "CONF", 133, "DEFAULT") + "<I_ConfigData i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>");

            Assert.Equal("<Id>1337</Id>", File.ReadAllText(Directory.GetFiles(output).Single()));
        }

        [Fact]
        public void FileGenService_Ftp_UploadsEachDealsFileToTheMappingsFolder()
        {
            string folder = "fx133-" + Guid.NewGuid().ToString("N"), remote = FtpServer.MakeFolder(folder); // fails the test when no FTP server answers
            // FtpServer supplies the user name and an encrypted password; the remote folder and
            // file name come from the mapping.
            var (output, _) = Map("FTP", "<T>[DFX_DEAL_NO]:[DFX_CCY]</T>", "Server_Name", "127.0.0.1:2121", "UserName", FtpServer.User, "Password", FtpServer.Cipher(),
                "FTP_Remote_Folder", folder, "FTP_Remote_File", "FXC.txt");
            Deal("1005", "USD"); // an FX deal's number is a whole number
            // Stages two deals, 1005 and 1006, both under FTDP 7, so the run uploads two files.
            _b.Rows("USP_FXC_GET_Message_Generation", "FTDP_ID:int,STP_Deal_No,Entity_Code,Leg_Deal_No", "7,1005,E133,", "7,1006,E133,");

            Driver("FileGenService", Params("FXC", "CONF", 133, "DEFAULT") + FileGenTail);

            // Reads the uploaded files sorted by name, then deletes the remote folder before any
            // assert can fail and skip the cleanup.
            var sent = Directory.GetFiles(remote).OrderBy(f => f).Select(f => (Path.GetFileName(f), File.ReadAllText(f))).ToArray();
            Directory.Delete(remote, true);
            // Each deal's file goes up under its own name (the stand-in answers each deal's data with the same row).
            Assert.Equal(Directory.GetFiles(output).OrderBy(f => f).Select(f => (Path.GetFileName(f), File.ReadAllText(f))).ToArray(), sent);
            // Sorted names place 1005's file before 1006's.
            Assert.Matches("^FXC_CONF_BOOK_1005_.*,FXC_CONF_BOOK_1006_", string.Join(",", sent.Select(f => f.Item1)));
            // Both files carry 1005 because the only staged deal data row is "1005,USD".
            Assert.All(sent, f => Assert.Equal("<T>1005:USD</T>", f.Item2));
            string sql = _b.SqlOutput;
            // Each deal's monitor row is written exported (I).
            Assert.Matches("\\(901, 1005, .*, ops, NULL, I, .*@OperationType=FILEEXPORT", sql);
            Assert.Matches("\\(901, 1006, .*, ops, NULL, I, .*@OperationType=FILEEXPORT", sql);
        }

        [Fact]
        public void FileGenService_EMail_SendsTheMessageWhenTheMappingHasNoCcAddress()
        {
            SmtpServer.Settings("133"); // fails the test when no SMTP server answers
            // A unique run id is written into the message body, so SmtpServer.Mail can find this
            // test's mail among others.
            string run = Guid.NewGuid().ToString("N");
            // The sender password is encrypted with the library's processor, so the mapping stores
            // only the encrypted form the driver must decrypt.
            string password = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ED_PROCESSOR(PelroRio.SVCLib.Core.Cryptography.PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject("fx@bank.test", "secret",
                PelroRio.SVCLib.Core.Cryptography.PelroRioCyptoContext.Other)).Get_Encrypted_Val();
            // The mapping sets only a To address and has no CC column, which is the case this test
            // covers.
            Map("E-MAIL", "<T>[DFX_DEAL_NO]|" + run + "</T>", "Outgoing_Mail_Server_Name", "127.0.0.1", "Outgoing_Mail_Server_Port", "2525",
                "Default_Mail_Sender_Address", "fx@bank.test", "Default_Mail_Sender_Password", password, "Default_Mail_To_Address", "ops@bank.test");
            Deal("1338", "USD");

            Driver("FileGenService", Params("FXC", "CONF", 133, "DEFAULT") + FileGenTail);

            // The recipient is read from the X-RcptTo header the SMTP server records.
            Assert.Contains("X-RcptTo: ops@bank.test", SmtpServer.Mail(run));
        }

        [Fact]
        public void FileGenService_FillsAViewTagFromTheViewsRowOfEachDeal()
        {
            // FX deal numbers are numbers (the message status check reads them as such).
            var (output, _) = Map("HARDDRIVE", "<Acc>[VIEW:VW_EQ_ALLOC:ALLOC_ACCOUNT]</Acc>");
            Deal("1001", "USD");
            // Two deals are staged, so the view row must be chosen per deal number.
            _b.Rows("USP_FXC_GET_Message_Generation", "FTDP_ID:int,STP_Deal_No,Entity_Code,Leg_Deal_No", "7,1001,E133,", "7,1002,E133,");
            // The view rows are keyed by DEAL_NO, one account per deal.
            _b.Rows("VW_EQ_ALLOC", "DEAL_NO,ALLOC_ACCOUNT", "1001,NO-7781", "1002,NO-7782");

            Driver("FileGenService", Params("FXC", "CONF", 133, "DEFAULT") + FileGenTail);

            var files = Directory.GetFiles(output);
            // Files are told apart by the deal number between underscores in their names.
            Assert.Equal("<Acc>NO-7781</Acc>", File.ReadAllText(files.Single(f => Path.GetFileName(f).Contains("_1001_"))));
            Assert.Equal("<Acc>NO-7782</Acc>", File.ReadAllText(files.Single(f => Path.GetFileName(f).Contains("_1002_"))));
        }

        [Fact]
        public void AsyncFileGenService_PutsTheDealsMessageOnTheMappingsQueue()
        {
            // A fresh queue name per run keeps messages left over from other runs off this queue.
            string queue = "FX.OUT." + Guid.NewGuid().ToString("N");
            Map("MQSERIES", "<T>[DFX_DEAL_NO]:[DFX_CCY]</T>", "Export_Port_Number", "1415", "Export_Channel_Name", "FX.SVRCONN/TCP", "Export_Queue_Manager", "QM133",
                "Export_Queue_Name", queue, "MQ_SERVER_IP", "127.0.0.1");
            Deal("1331", "EUR");

            // Mono answers a Task-returning operation with the task itself, not its result: only the put is checked.
            Driver("AsyncFileGenService", Params("FXC", "CONF", 133, "DEFAULT") + FileGenTail);

            // Connects to the queue manager as a client through the host and port in the
            // hashtable, which must match the mapping's IP and port.
            var manager = new MQQueueManager("QM133", new Hashtable { { "hostname", "127.0.0.1" }, { "port", 1415 } });
            var message = new MQMessage();
            // The get takes the first message from the queue and throws if the queue is empty, so
            // the put must already have happened.
            manager.AccessQueue(queue, MQConstants.MQOO_INPUT_AS_Q_DEF).Get(message, new MQGetMessageOptions());
            // Reads exactly DataLength characters, the whole message.
            Assert.Equal("<T>1331:EUR</T>", message.ReadString(message.DataLength));
        }

        [Fact]
        public void FileGenService_SkipsAnEventDrivenCallWhileEventBasedExportIsOff()
        {
            Map("HARDDRIVE", "[DFX_CCY]");
            Deal("1332", "USD");

            // EVENT_DRIVEN is refused because event based export defaults to N, as Get_Config_Data
            // reports.
            Driver("FileGenService", Params("FXC", "CONF", 133, "EVENT_DRIVEN") + FileGenTail);

            // The skip happens before any deal is asked for, so the message generation query never
            // runs.
            Assert.DoesNotContain("USP_FXC_GET_Message_Generation", _b.SqlOutput);
        }

        [Fact]
        public void FileGenService_SkipsADealWhoseMessageWasGeneratedOrWhoseTagIsUnknown()
        {
            // DFX_RATE is not among the staged tags, so the deal's message cannot be filled and no
            // file is written.
            var (output, _) = Map("HARDDRIVE", "<T>[DFX_DEAL_NO][DFX_RATE]</T>");
            Deal("1333", "USD");
            Driver("FileGenService", Params("FXC", "CONF", 133, "DEFAULT") + FileGenTail);
            Assert.Empty(Directory.GetFiles(output));

            Map("HARDDRIVE", "<T>[DFX_DEAL_NO]</T>");
            // A status row for deal 1333 marks its message as already generated.
            _b.Rows("USP_FXC_Get_Message_Generation_Status", "Deal_No", "1333");
            Driver("FileGenService", Params("FXC", "CONF", 133, "DEFAULT") + FileGenTail);
            string sql = _b.SqlOutput;
            // The status check uses the template, entity, product and event ids from the mapping
            // row staged by Map.
            Assert.Contains("USP_FXC_Get_Message_Generation_Status @Deal_No=1333 @TemplateID=70 @EntityID=133 @ProductID=5 @EventID=3", sql);
            Assert.DoesNotContain("FILEGENERATED", sql);
        }

        [Fact]
        public void FileGenService_WithTriStateExportFlagsTheMonitorRowBeforeAndAfterTheSend()
        {
            // Turns tri-state export on for entity 1335 only; the call below uses that entity.
            _b.Settings("FXC_UseTriStateOptionExport,Y,1335,");
            Map("HARDDRIVE", "[DFX_CCY]");
            Deal("1334", "JPY");

            Driver("FileGenService", Params("FXC", "CONF", 1335, "DEFAULT") + FileGenTail);

            string sql = _b.SqlOutput;
            // Two tri-state updates are expected: one before the send and one after it.
            Assert.Equal(2, Regex.Matches(sql, "@OperationType=TRI-STATE").Count);
            // IndexOf finds first occurrences, so the first tri-state update must come before the
            // export record.
            Assert.True(sql.IndexOf("@OperationType=FILEEXPORT") > sql.IndexOf("@OperationType=TRI-STATE"), sql);
        }
    }
}
