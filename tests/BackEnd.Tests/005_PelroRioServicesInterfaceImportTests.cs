/*
 * Tests the interface import SOAP service against the shared BackEnd fixture. Each test first
 * seeds a template mapping with Map, then puts a message on that mapping's queue through the MQ
 * service with Put, and then calls ImportInterfaceFile through Import. It checks the HTTP status,
 * the response body and the SQL the host logged. Every test uses its own entity id and queue name,
 * so rows and messages seeded on the shared fixture don't reach another test's import.
 */
using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>005_PelroRioServicesInterfaceImport: the interface import service (Import.svc), with the queue fed through 015's MQ service, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class InterfaceImportTests
    {
        /// <summary>
        /// Binds the prefix "a" to the data contract namespace, so the a: elements in Import's
        /// request resolve to the service's contract members.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.InterfaceImport.DataContract\"";
        private readonly BackEndFixture _b;

        public InterfaceImportTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>The template's MQ mapping: its import queue on 127.0.0.1 and an archive folder (answered).</summary>
        private string Map(string template, int entity, string queue)
        {
            // A fresh GUID-named folder per call, so each test finds only its own archived files
            // when it lists the folder.
            string archive = Path.Combine(Path.GetTempPath(), "imp005-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(archive);
            // Seeds the receive timeout setting for this entity only, with the value 1.
            _b.Settings("Import_Receive_Time_Out_In_Seconds,1," + entity + ",");
            // The third argument is one row whose comma-separated values line up with the typed
            // column list. For example, queue lands in Import_Queue_Name and archive in
            // Archive_Path. The server, port, queue manager and channel match the values Put
            // sends, so the import reads the queue Put filled.
            _b.Rows("usp_Get_Interface_GetEvent_Template_Message",
                "FTDP_Id:int,Template_Id:int,Template_Code,Product_Code,Product_Id:int,Entity_Id:int,Event_Code,Event_Id:int,Export_Channel_Id,MQ_SERVER_IP,Export_Port_Number,Import_Queue_Manager,Import_Channel_Name,Import_Queue_Name,Archive_Path",
                "9,90," + template + ",FXO,5," + entity + ",ACK,3,MQSERIES,127.0.0.1,1414,QM5,CH5," + queue + "," + archive);
            return archive;
        }

        /// <summary>
        /// Pushes one message through service 015 and asserts it returned true.
        /// SecurityElement.Escape makes the XML message travel as text inside SendMessage rather
        /// than as child elements.
        /// </summary>
        private void Put(string queue, string message)
        {
            var (_, body) = _b.Soap(_b.Address("015_MQService", "IBMMQService"), "IIBMMQService", "ASynchronousMessagePush",
                "<PropertyData xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.NDLib.MQService.DataContracts\"><a:SenderQueueChannelName>CH5</a:SenderQueueChannelName>"
                + "<a:SenderQueueManagerName>QM5</a:SenderQueueManagerName><a:SenderQueueName>" + queue + "</a:SenderQueueName><a:ServerIP>127.0.0.1</a:ServerIP><a:ServerPortNumber>1414</a:ServerPortNumber></PropertyData>"
                + "<SendMessage>" + System.Security.SecurityElement.Escape(message) + "</SendMessage>");
            Assert.Contains("ASynchronousMessagePushResult>true<", body);
        }

        /// <summary>
        /// Sends entity as both EntityId and CSVMappedEntity, with login ops and event ACK. The
        /// status is returned unasserted so callers can check both success and failure.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Import(string template, int entity, string product = "FXO")
        {
            return _b.Soap(_b.Address("005_PelroRioServicesInterfaceImport", "Import"), "IImport", "ImportInterfaceFile",
                "<RequestPrameter " + Dc + "><a:LoginId>ops</a:LoginId><a:EntityId>" + entity + "</a:EntityId><a:CSVMappedEntity>" + entity + "</a:CSVMappedEntity><a:ProductCode>" + product + "</a:ProductCode>"
                + "<a:TemplateCode>" + template + "</a:TemplateCode><a:EvenCode>ACK</a:EvenCode><a:IsAllEntityFlag>N</a:IsAllEntityFlag></RequestPrameter>");
        }

        [Fact]
        public void HostOpensTheImportService()
        {
            Assert.Contains(_b.Address("005_PelroRioServicesInterfaceImport", "Import"), _b.HostOutput);
        }

        [Fact]
        public void ImportInterfaceFile_AuditsAndAppliesTheQueuedKPlusAckAndArchivesIt()
        {
            string archive = Map("KPLUS_IMPORT", 151, "Q.IMP151");
            // PRIMARY "FXO123_B L1" is logged below as reference FXO123 with leg suffix _B, and
            // K77 as TradeID1.
            string ack = "<KPLUSFEED><HEADER PRIMARY=\"FXO123_B L1\" OPERATION=\"INSERT\"><KONDORTABLEID>K77</KONDORTABLEID></HEADER></KPLUSFEED>";
            Put("Q.IMP151", ack);

            var (status, body) = Import("KPLUS_IMPORT", 151);

            Assert.True(200 == (int)status, body);
            // Zero once the single queued message has been taken.
            Assert.Contains("CurrentQueueDepth>0<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_OPTPOS_DealResponseMessage", sql);
            Assert.Contains("@InterfaceName=KPLUS", sql);
            Assert.Contains("usp_OPTPOS_ACKNACK @PelroRioRef=FXO123 @MsgReceiptSuccessfulFlag=ACK @LegDealIDSuffix=_B @UserName=ops", sql);
            Assert.Contains("@TradeID1=K77", sql);
            // The archived file name carries the event ACK and the template code, and its content
            // is the message exactly as queued.
            Assert.Equal(ack, File.ReadAllText(Directory.GetFiles(archive, "PELRORIO_IMPORT_*_ACK_KPLUS_IMPORT_*.xml")[0]));
        }

        [Fact]
        public void ImportInterfaceFile_KPlusErrorIsANack()
        {
            Map("KPLUS_IMPORT", 152, "Q.IMP152");
            // With ERRORCLASS and ERRORMESSAGE in the header, the receipt flag becomes NACK and
            // both values are passed to the procedure.
            Put("Q.IMP152", "<KPLUSFEED><HEADER PRIMARY=\"FXO124_S L1\" OPERATION=\"INSERT\"><ERRORCLASS>E1</ERRORCLASS><ERRORMESSAGE>bad ccy</ERRORMESSAGE></HEADER></KPLUSFEED>");

            var (status, body) = Import("KPLUS_IMPORT", 152);

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_OPTPOS_ACKNACK @PelroRioRef=FXO124 @MsgReceiptSuccessfulFlag=NACK @LegDealIDSuffix=_S", _b.SqlOutput);
            Assert.Contains("@ProcessingMessage=bad ccy", _b.SqlOutput);
            Assert.Contains("@ErrorClass=E1", _b.SqlOutput);
        }

        [Fact]
        public void ImportInterfaceFile_KPlusKeyWithoutALegPrefixIsAcked()
        {
            Map("KPLUS_IMPORT", 155, "Q.IMP155");
            // "FXO125_B" has no trailing " L1", yet it still splits into FXO125 and _B.
            Put("Q.IMP155", "<KPLUSFEED><HEADER PRIMARY=\"FXO125_B\" OPERATION=\"INSERT\"><KONDORTABLEID>K78</KONDORTABLEID></HEADER></KPLUSFEED>");

            var (status, body) = Import("KPLUS_IMPORT", 155);

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_OPTPOS_ACKNACK @PelroRioRef=FXO125 @MsgReceiptSuccessfulFlag=ACK @LegDealIDSuffix=_B @UserName=ops", _b.SqlOutput);
        }

        [Fact]
        public void ImportInterfaceFile_FindsTheMappingOfOneOfSeveralProducts()
        {
            Map("KPLUS_IMPORT", 156, "Q.IMP156");
            Put("Q.IMP156", "<KPLUSFEED><HEADER PRIMARY=\"FXO126_B L1\" OPERATION=\"INSERT\"><KONDORTABLEID>K79</KONDORTABLEID></HEADER></KPLUSFEED>");

            // A colon-joined product list; the mapping row's FXO is among them, so the message is
            // still applied.
            var (status, body) = Import("KPLUS_IMPORT", 156, "FXO:MM");

            Assert.True(200 == (int)status, body);
            Assert.Contains("usp_OPTPOS_ACKNACK @PelroRioRef=FXO126 @MsgReceiptSuccessfulFlag=ACK", _b.SqlOutput);
        }

        [Fact]
        public void ImportInterfaceFile_SibsReplyWithADeclarationIsParsedAndAFailedSaveIsAnError()
        {
            Map("EARMARK", 157, "Q.IMP157");
            // The deal and leg deal numbers match the reply's RqUID and AsyncRqUID.
            _b.Rows("FXO_FI_Interface_File_Initial", "FIM_ID:int,FIM_Deal_No,FIM_Leg_Deal_No,FIM_Active_YN", "7,D157,D157_EM_1,Y");
            Put("Q.IMP157", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><IFX><RsHdr><RqUID>D157</RqUID><AsyncRqUID>D157_EM_1</AsyncRqUID><Status><StatusCode>0</StatusCode>"
                + "<Severity>Info</Severity><AdditionalStatus><StatusCode>0</StatusCode></AdditionalStatus></Status></RsHdr></IFX>");

            var (status, body) = Import("EARMARK", 157);

            // The stand-in knows no DealsFX column EM_ACK, so DealsFX is not updated and each of the three saves fails.
            Assert.True(500 == (int)status, body);
            // The acknowledgement update by the login is still issued before the failure.
            Assert.Contains("FIF_Acknowledge_By='ops'", _b.SqlOutput);
        }

        [Fact]
        public void ImportInterfaceFile_AnEmptyQueueAnswersNothing()
        {
            Map("KPLUS_IMPORT", 153, "Q.IMP153");

            var (status, body) = Import("KPLUS_IMPORT", 153);

            Assert.True(200 == (int)status, body);
            // With nothing queued, the body has no queue depth and no acknowledgement procedure is
            // called.
            Assert.DoesNotContain("CurrentQueueDepth", body);
            Assert.DoesNotContain("usp_OPTPOS", _b.SqlOutput);
        }

        [Fact]
        public void ImportInterfaceFile_FailsWithoutAMappingForTheTemplate()
        {
            // Columns with no data row, so the mapping lookup finds nothing and the import answers
            // 500.
            _b.Rows("usp_Get_Interface_GetEvent_Template_Message", "FTDP_Id:int,Template_Code");

            var (status, body) = Import("NO_SUCH_IMPORT", 154);

            Assert.Equal(500, (int)status);
            // The logged lookup shows the parameters Import sends, with the product left at its
            // default FXO.
            Assert.Contains("usp_Get_Interface_GetEvent_Template_Message @EntityIds=154 @ProductCode=FXO @Template_Code=NO_SUCH_IMPORT @Event_Code=ACK", _b.SqlOutput);
        }
    }
}
