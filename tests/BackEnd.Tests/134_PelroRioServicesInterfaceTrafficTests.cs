/*
 * Calls the interface traffic monitor's SOAP operations through the shared fixture, staging table
 * or procedure rows with _b.Rows before each call. Each test then checks the response body and the
 * SQL text recorded in _b.SqlOutput. Call returns the status with the body and asserts nothing, so
 * each test checks the status itself, and one test expects a 500. Filter and Resend build the
 * request fragments that several operations share.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>134_PelroRioServicesInterfaceTraffic: the interface traffic monitor service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class InterfaceTrafficTests
    {
        /// <summary>
        /// Shared through the "BackEnd" collection, as the other driver tests are.
        /// </summary>
        private readonly BackEndFixture _b;

        public InterfaceTrafficTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Unlike a wrapper that asserts, this returns the raw status so a test can expect a
        /// failure.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("134_PelroRioServicesInterfaceTraffic", "EQDInterfaceTrafficMonitor"), "IEQDInterfaceTrafficMonitor", operation, body);
        }

        private static string Filter(string iface, string product)
        {
            // The deal number D'1 holds an apostrophe, so the tests can check how it is quoted in
            // the SQL.
            return "<DateType>TRADE</DateType><intEntityID>5</intEntityID><fromDate>2026-01-01</fromDate><toDate>2026-01-31</toDate><Interface_ID>" + iface
                + "</Interface_ID><intProductID>" + product + "</intProductID><strStatus>ALL</strStatus><sDealFilter>x</sDealFilter><sDealNo>D'1</sDealNo><RejectionFilter>N</RejectionFilter>";
        }

        [Fact]
        public void GetTemplateDetails_MapsTheTradeTemplates()
        {
            // Stages one template row for the query to map.
            _b.Rows("TELVODEX_Template_Master", "TELVODEX_Template_Id,TELVODEX_Template_Code,TELVODEX_Template_Name", "3,NEW_TRADE,New trade");

            var (status, body) = Call("GetTemplateDetails", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TELVODEX_Template_Code>NEW_TRADE<", body);
            Assert.Contains("TELVODEX_Template_Name>New trade<", body);
            // The template query limits itself to a fixed list of trade template codes.
            Assert.Contains("where TELVODEX_Template_Code in ('NEW_TRADE','ADDON_TRADE'", _b.SqlOutput);
        }

        [Fact]
        public void DB_Get_EQOTrafficMonitor_Data_Instrument_SendsZeroIdsAsAll()
        {
            _b.Rows("USP_EQD_Traffic_Monitor", "FIM_Leg_Deal_No", "D1");

            // Passes "0" for both the interface and the product id.
            var (status, body) = Call("DB_Get_EQOTrafficMonitor_Data_Instrument", Filter("0", "0"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("FIM_Leg_Deal_No>D1<", body);
            // Zero ids reach the procedure as empty parameters, for example "@Interface_ID= ",
            // which the test name reads as "all".
            Assert.Contains("EXEC USP_EQD_Traffic_Monitor @DateType=TRADE @intEntityID=5 @FromDt=2026-01-01 @ToDt=2026-01-31 @Interface_ID= @intProductID= @strStatus=ALL", _b.SqlOutput);
        }

        [Fact]
        public void GetSingleEntityDetails_AsksForTheEntityByParameter()
        {
            _b.Rows("Entity_Master", "Entity_Id,entity_name,entity_code", "9,Main entity,MAIN");

            var (status, body) = Call("GetSingleEntityDetails", "<entityID>9</entityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("entity_code>MAIN<", body);
            // The entity id is bound as @entityID rather than written into the query text.
            Assert.Contains("WHERE EM.Entity_Id = @entityID", _b.SqlOutput);
        }

        [Fact]
        public void TheListReads_MapTheirRows()
        {
            // GetTemplateDetailsBond, GetTemplateDeatils_Mifid, GetProductDetails, GetEntityDetails, GetAllEntityDetails: one query each.
            _b.Rows("TELVODEX_Template_Master", "TELVODEX_Template_Code", "NEW_TRADE", "NEW_TRADE_MIFID");
            _b.Rows("Template_Master", "Template_Code", "TPL1");
            _b.Rows("Entity_Member_Map", "entity_code,Login_Id", "MAIN,u1", "SIDE,u2");
            _b.Rows("Entity_Master", "entity_code", "ALL1");

            Assert.Contains("TELVODEX_Template_Code>NEW_TRADE<", Call("GetTemplateDetailsBond", "").Item2);
            Assert.Contains(">NEW_TRADE_MIFID<", Call("GetTemplateDeatils_Mifid", "").Item2);
            Assert.Contains("Template_Code>TPL1<", Call("GetProductDetails", "").Item2);
            // GetEntityDetails filters by login, so "u1" must find MAIN.
            Assert.Contains("entity_code>MAIN<", Call("GetEntityDetails", "<loginid>u1</loginid>").Item2);
            Assert.Contains("entity_code>ALL1<", Call("GetAllEntityDetails", "").Item2);
            string sql = _b.SqlOutput;
            // Each of these strings comes from a different read's query, checked against the SQL
            // recorded for all five.
            Assert.Contains("('NEW_TRADE','INSTRUMENT_STATIC_DATA')", sql);
            Assert.Contains("TELVODEX_Template_Code ='NEW_TRADE_MIFID'", sql);
            Assert.Contains("@loginid=u1", sql);
            Assert.Contains("Not In ('SysAdm','SysAut','SysReg')", sql);
        }

        [Fact]
        public void DB_Get_MIFIDTrafficMonitor_Data_SendsThePage()
        {
            // Stages one monitor row for the paged read.
            _b.Rows("USP_EQD_Traffic_Monitor", "FIM_ID", "F1");

            // Page 3 of size 50 is appended after the shared filter fields.
            var (status, body) = Call("DB_Get_MIFIDTrafficMonitor_Data", Filter("4", "2") + "<PageNumber>3</PageNumber><PageSize>50</PageSize>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FIM_ID>F1<", body);
            // The apostrophe in D'1 arrives doubled as D''1, and the page fields follow the filter
            // parameters in order.
            Assert.Contains("@Interface_ID=4 @intProductID=2 @strStatus=ALL @DealFilter=x @DealNo=D''1 @RejectedDeals=N @PageNumber=3 @PageSize=50", _b.SqlOutput);
        }

        private static string Resend(string fimId, string template)
        {
            // Product, user, entity and dates are fixed; only the monitor row id and the template
            // code vary between calls.
            return "<FIMID>" + fimId + "</FIMID><noteDealId>ND1</noteDealId><vardate>d</vardate><product_id>1</product_id><template_code>" + template
                + "</template_code><userid>u1</userid><businessdate>d</businessdate><entityid>5</entityid>";
        }

        [Fact]
        public void DB_Update_Resend_Flag_TouchesActiveRowsOnly_AndClearsTheLeadForAddOns()
        {
            // Row 11 is active and row 12 is not, so only 11 may be updated.
            _b.Rows("EQD_TELVODEX_INTERFACE_FILE_MONITOR", "FIM_ID,FIM_Active_YN", "11,Y", "12,N");

            // An inactive row answers false and must cause no update at all.
            Assert.Contains(">false<", Call("DB_Update_Resend_Flag", Resend("12", "ADDON_TRADE")).Item2);
            Assert.DoesNotContain("Update", _b.SqlOutput);
            // A NEW_TRADE resend must leave the note deals alone.
            Assert.Contains(">true<", Call("DB_Update_Resend_Flag", Resend("11", "NEW_TRADE")).Item2);
            Assert.DoesNotContain("Note_Deals", _b.SqlOutput);
            // A lower-case "addon_trade" still clears the lead, so the template comparison ignores
            // case.
            Assert.Contains(">true<", Call("DB_Update_Resend_Flag", Resend("11", "addon_trade")).Item2);
            Assert.Contains("SET Lead_Generator_Name = NULL", _b.SqlOutput);
            Assert.Contains("@noteDealId=ND1", _b.SqlOutput);
        }

        [Fact]
        public void DB_Update_ProcessTrade_StoresTheBookingOnTheMonitorAndTheDeal()
        {
            // The booking id BK9 goes to both the monitor row and the deal.
            var (status, body) = Call("DB_Update_ProcessTrade", "<FIMID>11</FIMID><remark>done</remark><UserID>u1</UserID><DealBookID>BK9</DealBookID>");

            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("FIM_Manual_Remark = @remark", sql);
            Assert.Contains("SET External_Ref_No = @FIM_Deal_Book_ID", sql);
            // The booking id is bound as @FIM_Deal_Book_ID next to the monitor id.
            Assert.Contains("@FIM_Deal_Book_ID=BK9 @FIMID=11", sql);
        }

        [Fact]
        public void Check_Deal_Booking_CountsTheNoteMastersBookedDeals_AndRefusesABlankId()
        {
            // The note deal row carries master id 7, which the booking count must use.
            _b.Rows("Note_Deals", "Note_Master_ID:int,Note_Deal_Id", "7,ND1");

            // A FIMID of a single space is treated as blank; the call fails with 500 before any
            // note deal query runs.
            Assert.Equal(500, (int)Call("Check_Deal_Booking", "<FIMID> </FIMID>").Item1);
            Assert.DoesNotContain("Note_Deals", _b.SqlOutput);
            Assert.Contains(">true<", Call("Check_Deal_Booking", "<FIMID>11</FIMID>").Item2);
            Assert.Contains("@NoteMasterID=7", _b.SqlOutput);
        }

        [Fact]
        public void ValidateBulkDeal_FiltersByTheTemplatesDealStatus()
        {
            // The staged deal has status UNWIND, which decides the answer for each template below.
            _b.Rows("Note_Deals", "Note_Master_ID:int,Deal_Customer_Type,deal_status", "7,CUSTOMER,UNWIND");

            // ADDON_TRADE does not match an UNWIND deal, so the answer is false.
            Assert.Contains(">false<", Call("ValidateBulkDeal", "<FIMID>11</FIMID><templateCode>ADDON_TRADE</templateCode>").Item2);
            // UNWIND_TRADE matches, and its query also requires the prematured flag Y.
            Assert.Contains(">true<", Call("ValidateBulkDeal", "<FIMID>11</FIMID><templateCode>UNWIND_TRADE</templateCode>").Item2);
            Assert.Contains("AND ISNULL(ND.Prematured_YN_Flag,'') = 'Y'", _b.SqlOutput);
            // Only the SQL of a NEW_TRADE call is checked; it must exclude deals with status ADD
            // ON.
            Call("ValidateBulkDeal", "<FIMID>11</FIMID><templateCode>NEW_TRADE</templateCode>");
            Assert.Contains("AND ND.deal_status <> 'ADD ON'", _b.SqlOutput);
        }
    }
}
