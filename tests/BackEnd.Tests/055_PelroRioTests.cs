/*
 * Checks four SOAP services hosted under the 055 part: spreads view, max FX watch order limit
 * maintenance, transaction limit and currency limit. Most tests seed rows, call an operation and
 * match fragments of the answer and of the recorded SQL. Every call goes through Call, which
 * asserts HTTP 200, so an error answer fails the test at the call itself. Shared XML fragments
 * keep the bodies short: Report for the report operations, LimitRow for the transaction limit and
 * SaveRow for the currency limit, each tied to prefix a by its own namespace constant. Several
 * tests call one operation twice around a seeding step, to reach both of its branches.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>055_PelroRio: the spreads view, max FX watch order limit, transaction limit and currency limit services, as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRio055Tests
    {
        private const string Part = "055_PelroRio";
        /// <summary>
        /// Save, Tl and Checker each bind prefix a to one contract's namespace; a body must use the
        /// one that belongs to its parameter's type.
        /// </summary>
        private const string Save = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CurrencyLimit\"";
        private const string Tl = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.TransactionLimitV45.DataContract\"";
        private const string Checker = "xmlns:a=\"http://PelroRio.example/DataContract/CurrencyLimit_V45.DataContract/CheckerMaxOrderLimit_DTO\"";
        private readonly BackEndFixture _b;

        public PelroRio055Tests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Unlike the raw Soap call, this asserts the 200 status, with the answer as the message,
        /// and returns only the body.
        /// </summary>
        private string Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Report filters on entity 4 and login All over a one-month date range given as text, with
        /// only the insert flag set.
        /// </summary>
        private const string Report = "<I_lngEntity>4</I_lngEntity><I_strLogin>All</I_strLogin><I_From_Date>01-Jan-2024</I_From_Date><I_To_Date>31-Jan-2024</I_To_Date>"
            + "<I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag><I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>false</I_blnUpdateNewFlag>";

        [Fact]
        public void HostOpensTheFourServices()
        {
            // Each service's address must appear in the host's output, which shows that the host
            // opened all four.
            foreach (string s in new[] { "SpreadsView", "MaxFXWatchOrderLimitMaintenance", "PelroRioTransactionLimit", "CurrencyLimit" })
                Assert.Contains(_b.Address(Part, s), _b.HostOutput);
        }

        // SpreadsView

        [Fact]
        public void DisplayGridData_FiltersOnlyTheFiltersNotAll()
        {
            _b.Rows("FX_Tier_Spread", "Spread_ID:bigint,Product_Code,CustomerSegment,Ccy1,Ccy2,BidSpread:float", "9,FXSPOT,GOLD,USD,SGD,1.5");

            // Ccy1 and Instrument carry values, Ccy2, CustomerSegment and Product carry ALL, and
            // Event carries the lower-case all.
            string body = Call("SpreadsView", "ISpreadsView", "DisplayGridData", "<DataGridFilters xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.SpreadsView\">"
                + "<a:Ccy1>USD</a:Ccy1><a:Ccy2>ALL</a:Ccy2><a:Channel>WEB</a:Channel><a:CustomerSegment>ALL</a:CustomerSegment><a:EntityID>4</a:EntityID>"
                + "<a:Event>all</a:Event><a:Instrument>FXSPOT</a:Instrument><a:Product>ALL</a:Product></DataGridFilters>");

            Assert.Contains("Spread_ID>9<", body);
            Assert.Contains("BidSpread>1.5<", body);
            string sql = _b.SqlOutput;
            // Traced: ALL or all turns a filter into a "<> ' '" clause, a value turns it into "=
            // @name", and Instrument filters on Product_Code.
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

            // Get_SourceSystem and Get_CustomerSegment take the entity and Get_Product takes no
            // argument; only the source system query's entity filter is asserted.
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
            // The main table answers 25 and the log answers 20, so each operation's answer shows
            // which table it read.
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

            // With no limit row seeded the first call inserts; seeding one existing limit of 25
            // turns the same call into an update that sets the verified count to 30 from the
            // arguments.
            _b.Rows("MaxFXWatchOrderLimitMaintenance", "MaxOrderCount:int", "25");
            Assert.Contains(">true<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "UpdateMaxOrderLimit", args));
            Assert.Contains("[VerifiedMaxOrderCount] = @VerifiedMaxOrderCount", _b.SqlOutput);
            Assert.Contains("@VerifiedMaxOrderCount=30", _b.SqlOutput);
        }

        [Fact]
        public void VerifyAndRejectMaxOrderLimit_MarkTheLatestLimit()
        {
            // One DTO carries both VerifiedBy and RejecteBy, so the same body serves both the
            // verify call and the reject call.
            string dto = "<oVerifyMaxOrderLimit " + Checker + "><a:MaxOrderCount>30</a:MaxOrderCount><a:RejecteBy>chk</a:RejecteBy><a:VerifiedBy>chk</a:VerifiedBy><a:VerifiedYN>Y</a:VerifiedYN></oVerifyMaxOrderLimit>";

            Assert.Contains(">true<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "VerifyMaxOrderLimit", dto));
            Assert.Contains(">true<", Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "rejectMaxOrderLimit", dto));
            string sql = _b.SqlOutput;
            // Verify writes the DTO's count into MaxOrderCount, while reject only sets RejectedYN.
            Assert.Contains("set MaxOrderCount =@MaxOrderCount", sql);
            Assert.Contains("set RejectedYN ='Y'", sql);
        }

        [Fact]
        public void MaxFXWatchOrderLimitMaintenance_Rpt_AnswersTheLogRows()
        {
            _b.Rows("MaxFXWatchOrderLimitMaintenance_Log", "AuditID:bigint,IUDType,Old_New_Flag,MaxOrderCount:bigint,AuditActionBy", "11,I,N,25,maker");

            string body = Call("MaxFXWatchOrderLimitMaintenance", "IMaxFXWatchOrderLimitMaintenance", "MaxFXWatchOrderLimitMaintenance_Rpt", Report);

            Assert.Contains("AuditID>11<", body);
            // Report's login is All, so the query gets no AuditActionBy filter.
            Assert.DoesNotContain("AuditActionBy = @I_strLogin", _b.SqlOutput);
        }
        // PelroRioTransactionLimit

        private string Limit(string operation, string rows)
        {
            // Wraps the rows in objTransactionLimitDC with the Tl namespace and sends them to the
            // transaction limit contract.
            return Call("PelroRioTransactionLimit", "IPelroRioTransactionLimit", operation, "<objTransactionLimitDC " + Tl + ">" + rows + "</objTransactionLimitDC>");
        }

        /// <summary>
        /// Row ID 8, for USD with a limit of 900, neither verified nor rejected.
        /// </summary>
        private const string LimitRow = "<a:TransactionLimitDC><a:Currency>USD</a:Currency><a:Delete_status>N</a:Delete_status><a:EntityId>4</a:EntityId><a:ID>8</a:ID>"
            + "<a:MaximumOrderLimit>900</a:MaximumOrderLimit><a:RejectedBy>chk</a:RejectedBy><a:Rejected_YN>N</a:Rejected_YN><a:VerifiedBy>chk</a:VerifiedBy><a:Verified_YN>N</a:Verified_YN></a:TransactionLimitDC>";

        /// <summary>GetCurrency (the FX currencies), GetTransactionLimitTable (the entity's limits) and GetTransactionLimitTable_viewer (the view's rows).</summary>
        [Fact]
        public void TransactionLimitReads_AnswerTheirRows()
        {
            _b.Rows("AssetDef", "Currency", "EUR");
            _b.Rows("FX_Order_Transaction_Limit", "ID,Currency,MaximumOrderLimit", "8,USD,900");
            _b.Rows("view_FX_Order_Transaction_Limit", "ID,Currency,MaximumOrderLimit", "9,JPY,100");

            Assert.Contains("Currency>EUR<", Call("PelroRioTransactionLimit", "IPelroRioTransactionLimit", "GetCurrency", ""));
            Assert.Contains("MaximumOrderLimit>900<", Call("PelroRioTransactionLimit", "IPelroRioTransactionLimit", "GetTransactionLimitTable", "<EntityId>4</EntityId>"));
            Assert.Contains("Currency>JPY<", Call("PelroRioTransactionLimit", "IPelroRioTransactionLimit", "GetTransactionLimitTable_viewer", "<EntityId>4</EntityId>"));
            // The currency list's query reads only FX assets.
            Assert.Contains("typeAsset = 'FX'", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateTrasactionLimit_UpdatesACurrencyThatHasALimit()
        {
            // An existing USD row with ID 8 makes the save take its update path, binding the row's
            // 900 as @strMaxLimit.
            _b.Rows("FX_Order_Transaction_Limit", "ID,Currency", "8,USD");

            Assert.Contains(">true<", Limit("InsertUpdateTrasactionLimit", LimitRow));
            Assert.Contains("MaximumOrderLimit = @strMaxLimit", _b.SqlOutput);
            Assert.Contains("@strMaxLimit=900", _b.SqlOutput);
        }

        /// <summary>CheckerUpdateTrasactionLimit, VerifyTransactionUpdateRecord, CheckerUpdateTrasactionLimit_reject and DeleteTrasactionLimitRecord each write the rows by ID.</summary>
        [Fact]
        public void CheckerStepsAndDelete_WriteEachRow()
        {
            foreach (string op in new[] { "CheckerUpdateTrasactionLimit", "VerifyTransactionUpdateRecord", "CheckerUpdateTrasactionLimit_reject", "DeleteTrasactionLimitRecord" })
                Assert.Contains(">true<", Limit(op, LimitRow));
            // The fragments are checked against the SQL of all four calls together, so none is
            // tied to one operation.
            string sql = _b.SqlOutput;
            Assert.Contains("VerifiedAt=getdate(), VerifiedBy=@strVerifiedBy", sql);
            Assert.Contains("RejectedAt=getdate(), RejectedBy=@strRejectedBy", sql);
            Assert.Contains("FX_Order_Transaction_Limit WHERE ID = @str_ID", sql);
        }

        // A maker's edit of a row that no checker has verified yet (no VerifiedBy) is saved too.
        [Fact]
        public void InsertUpdateTrasactionLimit_SavesAnEditOfARowNeverVerified()
        {
            _b.Rows("FX_Order_Transaction_Limit", "ID,Currency", "8,USD");

            // Removing the VerifiedBy element leaves that member unset while the rest of the row
            // stays the same.
            Assert.Contains(">true<", Limit("InsertUpdateTrasactionLimit", LimitRow.Replace("<a:VerifiedBy>chk</a:VerifiedBy>", "")));
            Assert.Contains("MaximumOrderLimit = @strMaxLimit", _b.SqlOutput);
        }

        [Fact]
        public void TransactionLimitlog_rdlc_AnswersTheLogRows()
        {
            _b.Rows("FX_Order_Transaction_Limit_Log", "AuditId,Currency,IUDType", "31,USD,I");

            // The log report takes the same Report filters as the other report operations.
            Assert.Contains("AuditId>31<", Call("PelroRioTransactionLimit", "IPelroRioTransactionLimit", "TransactionLimitlog_rdlc", Report));
        }

        // CurrencyLimit

        private string Currency(string operation, string body)
        {
            return Call("CurrencyLimit", "ICurrencyLimit", operation, body);
        }

        /// <summary>
        /// ID 6, USD, limit 1000, with Verify_YN and Rejected_YN both Y; the same row serves the
        /// save, delete, verify and reject calls.
        /// </summary>
        private const string SaveRow = "<strAddQueue " + Save + "><a:CurrencyLimitSave><a:ActiveYN>Y</a:ActiveYN><a:BankCcyEqvt>1</a:BankCcyEqvt><a:Buy_LimitRemaining>5</a:Buy_LimitRemaining>"
            + "<a:CreatedBy>maker</a:CreatedBy><a:Currency>USD</a:Currency><a:EntityID>4</a:EntityID><a:ID>6</a:ID><a:Limit>1000</a:Limit><a:LimitRemaining>10</a:LimitRemaining>"
            + "<a:Rejected_At>2024-01-02T00:00:00</a:Rejected_At><a:Rejected_By>chk</a:Rejected_By><a:Rejected_YN>Y</a:Rejected_YN><a:Sell_LimitRemaining>5</a:Sell_LimitRemaining>"
            + "<a:Verified_At>2024-01-02T00:00:00</a:Verified_At><a:Verified_By>chk</a:Verified_By><a:Verify_YN>Y</a:Verify_YN></a:CurrencyLimitSave></strAddQueue>";

        [Fact]
        public void DisplayGridData_ViewerShowsVerifiedLimitsAndCheckerThePending()
        {
            // One seeded row answers both modes and only the query differs: viewer mode keeps
            // verified or non-zero limits, and CHECKER mode also takes rows marked deleted.
            _b.Rows("Currencylimit", "ID:bigint,Currency,Limit,Verify_YN", "6,USD,1000,Y");

            Assert.Contains("Currency>USD<", Currency("DisplayGridData", "<EntityID>4</EntityID><strmode>viewer</strmode>"));
            Assert.Contains("AND (Verify_YN = 'Y' or Limit <> 0 )", _b.SqlOutput);
            Assert.Contains("Limit>1000<", Currency("DisplayGridData", "<EntityID>4</EntityID><strmode>CHECKER</strmode>"));
            Assert.Contains("or (DeletedYN ='Y'))", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateCurrencylimit_SavesEachRowByTheProcedure()
        {
            // The caller's IP address is a sibling of the queue; each row is saved through the
            // procedure with its fields bound by name.
            Assert.Contains(">true<", Currency("InsertUpdateCurrencylimit", "<ip_address>127.0.0.1</ip_address>" + SaveRow));
            Assert.Contains("USP_InsertUpdateCurrencylimit @ID=6 @Currency=USD @Limit=1000", _b.SqlOutput);
        }

        [Fact]
        public void DeleteCurrencyLimit_MarksTheRowDeletedForTheChecker()
        {
            Assert.Contains(">true<", Currency("DeleteCurrencyLimit", "<ip_address>127.0.0.1</ip_address>" + SaveRow));
            // The delete marks the row deleted and unverified rather than removing it, so the
            // DeletedYN clause of CHECKER mode finds it.
            Assert.Contains("Set [DeletedYN] ='Y', [Verify_YN]='N'", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicate_IsTrueOnlyWhenAnotherRowHasTheCurrency()
        {
            // With no Currencylimit row seeded the currency is free; seeding a USD row makes the
            // same call true, and the NOT IN clause keeps row 6 from matching itself.
            Assert.Contains(">false<", Currency("CheckDuplicate", "<strCurrency>USD</strCurrency><ID>6</ID>"));
            _b.Rows("Currencylimit", "Currency", "USD");
            Assert.Contains(">true<", Currency("CheckDuplicate", "<strCurrency>USD</strCurrency><ID>6</ID>"));
            Assert.Contains("AND ID NOT IN (@ID)", _b.SqlOutput);
        }

        [Fact]
        public void GetBankBaseCurrency_AnswersTheConfiguredCurrency()
        {
            _b.Rows("udf_GetConfigValue", "BankEqvtCcy", "HKD");

            Assert.Contains(">HKD<", Currency("GetBankBaseCurrency", "<UserID>o'neil</UserID>"));
            // The user ID is written into the query text inside the config-value call, with its
            // apostrophe doubled as SQL string quoting requires.
            Assert.Contains("('BankBaseCurrency','o''neil')", _b.SqlOutput);
        }

        /// <summary>DisplayGridData_Archive (the archive's rows) and Currencylimit_Rpt (the log's rows).</summary>
        [Fact]
        public void ArchiveAndReport_AnswerTheirRows()
        {
            _b.Rows("CurrencyLimit_Archive", "ID:bigint,Currency", "5,EUR");
            _b.Rows("CurrencyLimit_Log", "AuditID:bigint,Currency", "41,GBP");

            Assert.Contains("Currency>EUR<", Currency("DisplayGridData_Archive", "<EntityID>4</EntityID>"));
            Assert.Contains("Currency>GBP<", Currency("Currencylimit_Rpt", Report));
        }

        [Fact]
        public void VerifyData_DeletesARowMarkedDeletedElsePromotesItsPendingLimit()
        {
            // With no Currencylimit row seeded, the verify promotes the unverified limit; seeding
            // a row with SaveRow's ID 6 switches the same call to a delete.
            Assert.Contains(">true<", Currency("verify_Data", SaveRow));
            Assert.Contains("Limit = Unverfied_Limit", _b.SqlOutput);
            _b.Rows("Currencylimit", "ID", "6");
            Assert.Contains(">true<", Currency("verify_Data", SaveRow));
            Assert.Contains("Delete from", _b.SqlOutput);
        }

        // The rows are checked, written and committed in the one transaction that verify_Data begins.
        [Fact]
        public void VerifyData_CommitsTheTransactionThatItBegan()
        {
            Assert.Contains(">true<", Currency("verify_Data", SaveRow));
            // [\s\S]* spans line breaks, so the pattern needs BEGIN, the promoting update and
            // COMMIT in that order anywhere in the recorded SQL.
            Assert.Matches(@"BEGIN TRANSACTION[\s\S]*Limit = Unverfied_Limit[\s\S]*COMMIT TRANSACTION", _b.SqlOutput);
        }

        [Fact]
        public void RejectData_MarksTheRowRejected()
        {
            Assert.Contains(">true<", Currency("Reject_Data", SaveRow));
            // The reject binds Rejected_YN and Rejected_By from the row, so chk appears as the
            // bound rejecter.
            Assert.Contains("Rejected_YN = @Rejected_YN", _b.SqlOutput);
            Assert.Contains("@Rejected_By=chk", _b.SqlOutput);
        }
    }
}
