using Xunit;

namespace BackEnd.Tests
{
    /// <summary>055_PelroRio: the spreads view, max FX watch order limit, transaction limit and currency limit services, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRio055Tests
    {
        private const string Part = "055_PelroRio";
        private const string Save = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CurrencyLimit\"";
        private const string Tl = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.TransactionLimitV45.DataContract\"";
        private const string Checker = "xmlns:a=\"http://PelroRio.example/DataContract/CurrencyLimit_V45.DataContract/CheckerMaxOrderLimit_DTO\"";
        private readonly BackEndFixture _b;

        public PelroRio055Tests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        private const string Report = "<I_lngEntity>4</I_lngEntity><I_strLogin>All</I_strLogin><I_From_Date>01-Jan-2024</I_From_Date><I_To_Date>31-Jan-2024</I_To_Date>"
            + "<I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>false</I_blnUpdateNewFlag>";

        [Fact]
        public void HostOpensTheFourServices()
        {
            foreach (string s in new[] { "SpreadsView", "MaxFXWatchOrderLimitMaintenance", "PelroRioTransactionLimit", "CurrencyLimit" })
                Assert.Contains(_b.Address(Part, s), _b.HostOutput);
        }

        // SpreadsView

        [Fact]
        public void DisplayGridData_FiltersOnlyTheFiltersNotAll()
        {
            _b.Rows("FX_Tier_Spread", "Spread_ID:bigint,Product_Code,CustomerSegment,Ccy1,Ccy2,BidSpread:float", "9,FXSPOT,GOLD,USD,SGD,1.5");

            string body = Call("SpreadsView", "ISpreadsView", "DisplayGridData", "<DataGridFilters xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.SpreadsView\">"
                + "<a:Ccy1>USD</a:Ccy1><a:Ccy2>ALL</a:Ccy2><a:Channel>WEB</a:Channel><a:CustomerSegment>ALL</a:CustomerSegment><a:EntityID>4</a:EntityID>"
                + "<a:Event>all</a:Event><a:Instrument>FXSPOT</a:Instrument><a:Product>ALL</a:Product></DataGridFilters>");

            Assert.Contains("Spread_ID>9<", body);
            Assert.Contains("BidSpread>1.5<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("and CustomerSegment <> ' '", sql);
            Assert.Contains("and Ccy1 = @Ccy1", sql);
            Assert.Contains("and Ccy2 <> ' '", sql);
            Assert.Contains("and Event <> ' '", sql);
            Assert.Contains("and Product_Code = @Instrument", sql);
        }

        /// <summary>Get_SourceSystem, Get_CustomerSegment and Get_Product answer their table's rows.</summary>
        [Fact]
        public void Lookups_AnswerTheirRows()
        {
            _b.Rows("Source_System_Master", "SSM_Code,SSM_Name", "WEB,Web channel");
            _b.Rows("FX_Tier_Spread", "CustomerSegment", "GOLD");
            _b.Rows("Product_Class", "Product_Code,Product_Name", "FXSPOT,Spot");

            Assert.Contains("SSM_Name>Web channel<", Call("SpreadsView", "ISpreadsView", "Get_SourceSystem", "<EntityId>4</EntityId>"));
            Assert.Contains("CustomerSegment>GOLD<", Call("SpreadsView", "ISpreadsView", "Get_CustomerSegment", "<EntityId>4</EntityId>"));
            Assert.Contains("Product_Name>Spot<", Call("SpreadsView", "ISpreadsView", "Get_Product", ""));
            Assert.Contains("SSM_Entity_ID = @EntityId", _b.SqlOutput);
        }

        // MaxFXWatchOrderLimitMaintenance

        /// <summary>setDefaultMaxOrderLimit reads the limit, viewerRecord its last verified log row.</summary>
        [Fact]
        public void MaxOrderLimit_ReadsTheLimitAndItsVerifiedLog()
        {
            _b.Rows("MaxFXWatchOrderLimitMaintenance", "LimitID:int,OrderType,MaxOrderCount:int,EntityId:int", "3,LIMIT,25,4");
            _b.Rows("MaxFXWatchOrderLimitMaintenance_Log", "LimitID:int,OrderType,MaxOrderCount:int,VerifiedYN", "3,LIMIT,20,Y");

            Assert.Contains("MaxOrderCount>25<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "setDefaultMaxOrderLimit", ""));
            Assert.Contains("MaxOrderCount>20<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "viewerRecord", ""));
            Assert.Contains("AND VerifiedYN = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void UpdateMaxOrderLimit_InsertsTheFirstLimitAndUpdatesAnExistingOne()
        {
            const string args = "<VerifiedMaxOrderCount>30</VerifiedMaxOrderCount><LastModifiedBy>maker</LastModifiedBy><EntityId>4</EntityId>";
            Assert.Contains(">true<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "UpdateMaxOrderLimit", args));
            Assert.Contains("Insert into", _b.SqlOutput);

            _b.Rows("MaxFXWatchOrderLimitMaintenance", "MaxOrderCount:int", "25");
            Assert.Contains(">true<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "UpdateMaxOrderLimit", args));
            Assert.Contains("[VerifiedMaxOrderCount] = @VerifiedMaxOrderCount", _b.SqlOutput);
            Assert.Contains("@VerifiedMaxOrderCount=30", _b.SqlOutput);
        }

        [Fact]
        public void VerifyAndRejectMaxOrderLimit_MarkTheLatestLimit()
        {
            string dto = "<oVerifyMaxOrderLimit " + Checker + "><a:MaxOrderCount>30</a:MaxOrderCount><a:RejecteBy>chk</a:RejecteBy><a:VerifiedBy>chk</a:VerifiedBy><a:VerifiedYN>Y</a:VerifiedYN></oVerifyMaxOrderLimit>";

            Assert.Contains(">true<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "VerifyMaxOrderLimit", dto));
            Assert.Contains(">true<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "rejectMaxOrderLimit", dto));
            string sql = _b.SqlOutput;
            Assert.Contains("set MaxOrderCount =@MaxOrderCount", sql);
            Assert.Contains("set RejectedYN ='Y'", sql);
        }

        [Fact]
        public void MaxFXWatchOrderLimitMaintenance_Rpt_AnswersTheLogRows()
        {
            _b.Rows("MaxFXWatchOrderLimitMaintenance_Log", "AuditID:bigint,IUDType,Old_New_Flag,MaxOrderCount:bigint,AuditActionBy", "11,I,N,25,maker");

            string body = Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "MaxFXWatchOrderLimitMaintenance_Rpt", Report);

            Assert.Contains("AuditID>11<", body);
            Assert.DoesNotContain("AuditActionBy = @I_strLogin", _b.SqlOutput);
        }
    }
}
