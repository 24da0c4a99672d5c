using Xunit;

namespace BackEnd.Tests
{
    /// <summary>134_PelroRioServicesInterfaceTraffic: the interface traffic monitor service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class InterfaceTrafficTests
    {
        private readonly BackEndFixture _b;

        public InterfaceTrafficTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("134_PelroRioServicesInterfaceTraffic", "EQDInterfaceTrafficMonitor"), "IEQDInterfaceTrafficMonitor", operation, body);
        }

        private static string Filter(string iface, string product)
        {
            return "<DateType>TRADE</DateType><intEntityID>5</intEntityID><fromDate>2026-01-01</fromDate><toDate>2026-01-31</toDate><Interface_ID>" + iface
                + "</Interface_ID><intProductID>" + product + "</intProductID><strStatus>ALL</strStatus><sDealFilter>x</sDealFilter><sDealNo>D'1</sDealNo><RejectionFilter>N</RejectionFilter>";
        }

        [Fact]
        public void GetTemplateDetails_MapsTheTradeTemplates()
        {
            _b.Rows("TELVODEX_Template_Master", "TELVODEX_Template_Id,TELVODEX_Template_Code,TELVODEX_Template_Name", "3,NEW_TRADE,New trade");

            var (status, body) = Call("GetTemplateDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TELVODEX_Template_Code>NEW_TRADE<", body);
            Assert.Contains("TELVODEX_Template_Name>New trade<", body);
            Assert.Contains("where TELVODEX_Template_Code in ('NEW_TRADE','ADDON_TRADE'", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_EQOTrafficMonitor_Data_Instrument_SendsZeroIdsAsAll()
        {
            _b.Rows("USP_EQD_Traffic_Monitor", "FIM_Leg_Deal_No", "D1");

            var (status, body) = Call("DB_Get_EQOTrafficMonitor_Data_Instrument", Filter("0", "0"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("FIM_Leg_Deal_No>D1<", body);
            Assert.Contains("EXEC USP_EQD_Traffic_Monitor @DateType=TRADE @intEntityID=5 @FromDt=2026-01-01 @ToDt=2026-01-31 @Interface_ID= @intProductID= @strStatus=ALL", _b.SqlOutput);
        }

        [Fact]
        public void GetSingleEntityDetails_AsksForTheEntityByParameter()
        {
            _b.Rows("Entity_Master", "Entity_Id,entity_name,entity_code", "9,Main entity,MAIN");

            var (status, body) = Call("GetSingleEntityDetails", "<entityID>9</entityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("entity_code>MAIN<", body);
            Assert.Contains("WHERE EM.Entity_Id = @entityID", _b.SqlOutput);
        }
    }
}
