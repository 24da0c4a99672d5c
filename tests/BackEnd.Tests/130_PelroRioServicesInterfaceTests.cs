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
        private const string Part = "130_PelroRioServicesInterface";
        private const string IP = "xmlns:a=\"http://PelroRio.com/DataContracts/InterfaceParams\"";
        private const string Dto = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.Interface.DataContracts\"";
        private const string CallerDc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.InterfaceCaller.DataContracts\"";
        private readonly BackEndFixture _b;

        public InterfaceDriverTests(BackEndFixture b)
        {
            _b = b;
        }

        private (HttpStatusCode Status, string Body) Driver(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "PelroRio_Interface_Driver"), "IPelroRio_Interface_Driver", operation, body);
        }

        private (HttpStatusCode Status, string Body) Caller(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "ICaller"), "IICaller", operation, body);
        }

        /// <summary>An InterfaceParams element with its required members; mid holds members of orders 7 to 11 (deals, event), tail those past 14.</summary>
        private static string Params(string name, string product, string template, int entity, string method, string mid = "", string tail = "")
        {
            return "<" + name + " " + IP + "><a:App_ID>ops</a:App_ID><a:Template_Code>" + template + "</a:Template_Code><a:Product_Code>" + product
                + "</a:Product_Code><a:Home_Entity_ID>" + entity + "</a:Home_Entity_ID><a:CSVMappedEntityIDs>" + entity + "</a:CSVMappedEntityIDs><a:InterfaceType>EXPORT</a:InterfaceType>" + mid
                + "<a:Interface_Method>" + method + "</a:Interface_Method><a:BusinessDate>05-Mar-2027</a:BusinessDate><a:IsAllEntityFlag>N</a:IsAllEntityFlag>" + tail + "</" + name + ">";
        }

        private static string Deals(params string[] deals)
        {
            return "<a:Deal_No xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\">" + string.Concat(deals.Select(d => "<b:string>" + d + "</b:string>")) + "</a:Deal_No>";
        }

        /// <summary>An API request (PelroRioAsyncRequestDTO, members in data contract order).</summary>
        private static string Request(string product, string template, string evt, int entity, string content, string txn)
        {
            return "<requestDTO " + Dto + "><a:EntityId>" + entity + "</a:EntityId><a:EventCode>" + evt + "</a:EventCode><a:LoginID>ops</a:LoginID><a:ProductCode>" + product
                + "</a:ProductCode><a:RequestContent>" + System.Security.SecurityElement.Escape(content) + "</a:RequestContent><a:RequestId>R-" + txn + "</a:RequestId><a:TemplateCode>" + template
                + "</a:TemplateCode><a:TransactionNo>" + txn + "</a:TransactionNo><a:UseDbToExtractDealData>false</a:UseDbToExtractDealData></requestDTO>";
        }

        /// <summary>The interface mapping row (usp_Get_Interface_GetEvent_Template_Message) of a template, with more columns.</summary>
        private void Map(string template, string product, int entity, string evt, string channel, params (string Col, string Val)[] more)
        {
            var cols = new List<string> { "FTDP_Id:int", "Template_Id:int", "Template_Code", "Product_Code", "Product_Id:int", "Entity_Id:int", "Event_Code", "Event_Id:int", "UCP_Template_Id:int", "FTDP_Misc6:int", "Export_Channel_Id" };
            var vals = new List<string> { "7", "70", template, product, "5", entity.ToString(), evt, "3", "0", "1", channel };
            foreach (var m in more)
            {
                cols.Add(m.Col);
                vals.Add("\"" + m.Val.Replace("\"", "\"\"") + "\"");
            }
            _b.Rows("usp_Get_Interface_GetEvent_Template_Message", string.Join(",", cols), string.Join(",", vals));
        }

        private static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "stp130-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void HostOpensTheInterfaceServices()
        {
            foreach (string service in new[] { "PelroRio_Interface_Driver", "FinIQSTPAPI", "WFLToSTP", "ICaller" })
            {
                Assert.Contains(_b.Address(Part, service), _b.HostOutput);
            }
        }

        [Fact]
        public void Get_Business_Date_IsTheEntitysDateFromTheProcedure()
        {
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
            _b.Settings("EQO_INTERFACE_METHOD,EVENT_DRIVEN,132,", "EQO_NEW_TRADE_CARRIAGE_RETURN_CHARACTER,lf,132,", "UseProductWiseStoredProcedure, yes ,132,");

            var (status, body) = Driver("Get_Config_Data", Params("I_InterfaceParams", "eqo", "new_trade", 132, "EVENT_DRIVEN"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("CONFIG_INTERFACE_METHOD>EVENT_DRIVEN<", body);
            Assert.Contains("CONFIG_MASTER_DATE_FORMAT>dd-MMM-yyyy<", body);
            Assert.Contains("CONFIG_CARRIAGE_RETURN_CHARACTER>\n<", body);
            Assert.Contains("Config_UseProductWiseStoredProcedure>true<", body);
        }

        [Fact]
        public void Get_INTMAP_Settings_KeepsTheValidMappingsWithTheirQueueSettings()
        {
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
            Map("NEW_TRADE", "EQO", 134, "BOOK", "MQSERIES", ("Export_Queue_Manager", "QM1"), ("Export_Channel_Name", "CH1"), ("Export_Queue_Name", ""));

            var (status, body) = Driver("Get_INTMAP_Settings", Params("I_InterfaceParams", "EQO", "NEW_TRADE", 134, "EVENT_DRIVEN"));

            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("NEW_TRADE", body);
        }

        [Fact]
        public void HeartBeat_CallerStatusIsRecordedAndTheServiceStatusReadUnderTheProductTemplateKey()
        {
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
            Assert.Matches("ReadTemplateContentFromSTPResult ?/>|ReadTemplateContentFromSTPResult><", missing);
            Assert.Equal("<a>[X]</a>", File.ReadAllText(Directory.GetFiles(dir, "NEW_TRADE_BKP_*.xml").Single()));
        }

        [Fact]
        public void Caller_TemplatesGoToTheLocalDriverUnlessTheRemoteServiceIsSet()
        {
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
    }
}
