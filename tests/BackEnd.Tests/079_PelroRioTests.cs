using System;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>079_PelroRio: the DCI market data, static data and save services (SOAP), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class DciServicesTests
    {
        private const string Part = "079_PelroRio";
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.";
        private readonly BackEndFixture _b;

        public DciServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string service, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), "I" + service, operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        private string Market(string operation, string body) => Call("PelroRio_GetAll_Market_Data", operation, body);

        /// <summary>A request object: its members in the (ordinal) order the serializer reads them.</summary>
        private static string Req(string name, string contracts, params string[] members)
        {
            return "<" + name + " " + Ns + contracts + "\">" + string.Concat(members.Select(m => m.Split(new[] { '=' }, 2))
                .OrderBy(m => m[0], StringComparer.Ordinal).Select(m => "<a:" + m[0] + ">" + m[1] + "</a:" + m[0] + ">")) + "</" + name + ">";
        }

        [Fact]
        public void GetBankBaseCurrencyDecimalRate_ReadsThePrecisionOfTheEntitysBaseCurrency()
        {
            _b.Settings("BankBaseCurrency,SGD,4,SGD");
            _b.Rows("assetdef", "Code,BankBaseCurrencyDecimalRate:int", "SGD,4", "USD,2");

            string body = Market("GetBankBaseCurrencyDecimalRate", "<I_EntityID>4</I_EntityID><I_ProductCode>DCD</I_ProductCode><I_Mode>Q</I_Mode>");

            Assert.Contains("BankBaseCurrencyDecimalRate>4<", body);
            Assert.DoesNotContain("BankBaseCurrencyDecimalRate>2<", body);
            Assert.Contains("@I_BankBaseCurrency=SGD", _b.SqlOutput);
        }

        // The band reads, each the rows of its band table mapped onto its contract: DB_Get_YieldBand, DB_Get_MaturityBand, DB_Get_DeltaBand.
        [Theory]
        [InlineData("DB_Get_YieldBand", "<I_DepoCcy>USD</I_DepoCcy><I_EntityID>4</I_EntityID>", "bandyield", "FROM bandyield")]
        [InlineData("DB_Get_MaturityBand", "<I_DepoCcy>USD</I_DepoCcy><I_EntityID>4</I_EntityID><I_ProductCode>DCD</I_ProductCode>", "BandMaturity", "@I_ProductCode=DCD")]
        [InlineData("DB_Get_DeltaBand", "<I_CcyPair>USD/SGD</I_CcyPair><I_EntityID>4</I_EntityID><ProductCode>DCD</ProductCode><ProductID>7</ProductID>", "banddelta", "@I_CcyPair=USD/SGD")]
        public void BandReads_MapTheBandRows(string operation, string body, string table, string sql)
        {
            _b.Settings();
            _b.Rows(table, "ID:int,BandCode,BandDescription", "3,B3,Up to 1M");

            string answer = Market(operation, body);

            Assert.Contains("BandCode>B3<", answer);
            Assert.Contains("BandDescription>Up to 1M<", answer);
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Theory]
        [InlineData("Y", true)]
        [InlineData("N", false)]
        public void DB_Get_MaturityBand_FiltersByProductOnlyWithProductBasedTiers(string setting, bool filtered)
        {
            _b.Settings("UseProductBasedMaturityTier," + setting + ",4," + setting);

            Market("DB_Get_MaturityBand", "<I_DepoCcy>USD</I_DepoCcy><I_EntityID>4</I_EntityID><I_ProductCode>DCD</I_ProductCode>");

            Assert.Equal(filtered, _b.SqlOutput.Contains("AND Product_Code = @I_ProductCode"));
        }

        [Fact]
        public void GetProductInfoDetails_AnswersTheProductClassRow()
        {
            _b.Rows("Product_Class", "Internal_Product_Class,Product_Id,Product_Code,Product_Name", "DCD,12,DCD01,Dual Currency", "CLD,13,CLD01,Cash Linked");

            string body = Market("GetProductInfoDetails", Req("reqProdInfo", "PelroRio_GetAll_Market_Data", "InternalProductClass=CLD"));

            Assert.Contains("Product_Id>13<", body);
            Assert.Contains("Product_Name>Cash Linked<", body);
            Assert.Contains("ResponseStatus>true<", body);
            Assert.Contains("@InternalProductClass=CLD", _b.SqlOutput);
        }

        [Fact]
        public void GetProductInfoDetails_WithoutARow_AnswersNoStatus()
        {
            string body = Market("GetProductInfoDetails", Req("reqProdInfo", "PelroRio_GetAll_Market_Data", "InternalProductClass=XYZ"));

            Assert.Contains("ResponseStatus>false<", body);
        }

        // 6 March 2026 is a Friday: a working day on is the Monday, one back the Thursday, three on the Wednesday.
        [Theory]
        [InlineData(1, "09-Mar-2026")]
        [InlineData(-1, "05-Mar-2026")]
        [InlineData(3, "11-Mar-2026")]
        public void AddWorkingDays_ValueDate_SkipsWeekends(int days, string expected)
        {
            string body = Market("AddWorkingDays_ValueDate", Req("oReq", "PelroRio_GetAll_Market_Data",
                "DepoCcy=USD", "AltCcy=SGD", "LocalCcy=SGD", "sDate=2026-03-06", "iDaysToAdd=" + days, "EntityId=4", "ProductId=7"));

            Assert.Contains("sFinalDate>" + expected + "<", body);
            Assert.Contains("HolidayCalendar", _b.SqlOutput);
            Assert.Contains("@I_Currencies=USD,SGD,SGD", _b.SqlOutput);
        }

        [Fact]
        public void GetRolloverInfo_MapsTheDealOfTheNumber()
        {
            _b.Rows("Deals", "OptionId,CustomerId,DepositCurrency,AlternateCurrency", "D100,C7,USD,SGD");

            string body = Market("GetRolloverInfo", Req("Req", "DCI_Rollover_DataContract", "DealNumber=D100"));

            Assert.Contains("CustomerId>C7<", body);
            Assert.Contains("AlternateCurrency>SGD<", body);
            Assert.Contains("@DealNumber=D100", _b.SqlOutput);
        }

        [Fact]
        public void GET_DB_FindDealRootDetails_SendsTheRequestsDealNumber()
        {
            Market("GET_DB_FindDealRootDetails", Req("Req", "DCI_Rollover_DataContract", "DealNumber=R77"));

            Assert.Contains("@DealNo=R77", _b.SqlOutput);
        }

        // The stand-in answers a scalar with the first column of its file: Rollover_At stands first.
        [Theory]
        [InlineData(false, "")]
        [InlineData(true, "already Rolled over at 01-Mar-2026 12:00:00 AM")]
        public void Verify_RolloverDeal_FindsAnExistingRolloverChild(bool child, string message)
        {
            _b.Rows("Processing_Status", "Rollover_At,Deal_Num", "2026-03-01,P1");
            if (child) _b.Rows("dealsmisc", "optionid,parent_deal_num,optionactivationflag:int,misc5", "C9,P1,0,Rollover");

            string body = Market("Verify_RolloverDeal", Req("Req", "DCI_Rollover_DataContract", "ParentDealNumber=P1"));

            Assert.Contains("ResponseStatus>true<", body);
            Assert.Contains("isDuplicateRollloverDeal>" + child.ToString().ToLowerInvariant() + "<", body);
            Assert.Contains(message, body);
            Assert.Contains("@ParentDealNumber=P1", _b.SqlOutput);
        }

        [Theory]
        [InlineData("ALLRules", false)]
        [InlineData("DealerInterventionRules", true)]
        public void GET_Exception_Rules_KeepsDealerWarningsOnlyInDealerMode(string mode, bool dealerOnly)
        {
            _b.Settings();
            _b.Rows("Exception_Rules", "ExceptionType,ManualPriority:bigint,SystemPriority:bigint,Remarks", "W,1,2,Large notional");

            string body = Market("GET_Exception_Rules", Req("oRequestParam", "PelroRio_GetAll_Market_Data", "EntityID=4", "ReadExceptionRulesFor=" + mode,
                "ExceptionType=W", "DepoCcy=USD", "AltCcy=SGD", "Notional=1000000", "Tenor=1M", "CalculatedYield=5", "EnteredDelta=20", "CounterpartyCode=CP",
                "BookName=B", "BookGroup=BG", "DealerName=D", "DealerGroup=DG", "CustomerName=C", "CustomerGroup=CG", "CustomerType=CT", "ProductCode=DCD",
                "Accredited_Investor_YN=", "I_NotionalBand=N1", "I_MaturityBand=M1", "I_YieldBand=Y1", "I_DeltaBand=D1", "TradeDate=06-Mar-2026", "LoginID=u", "LoginUserGroup=g"));

            Assert.Contains("Remarks>Large notional<", body);
            Assert.Contains("ManualPriority>1<", body);
            Assert.Equal(dealerOnly, _b.SqlOutput.Contains("AND Root_to_Dealer ='Y'"));
        }

        [Fact]
        public void GetCustomers_MapsTheRMsCustomers()
        {
            _b.Rows("CustomerDetails", "CustomerID:int,CustomerName", "501,Tan Holdings");

            string body = Call("PelroRio_GetAll_Static_Data", "GetCustomers", "<I_EntityID>4</I_EntityID><I_strRM>rm1</I_strRM>");

            Assert.Contains("CustomerID>501<", body);
            Assert.Contains("CustomerName>Tan Holdings<", body);
            Assert.Contains("@EntityID=4 @RM=rm1", _b.SqlOutput);
        }

        // Static reads that pass their arguments to one query and map its rows: GetBooks, DB_GetCounterparties,
        // GetRateSetName_FromEntity, DB_ValidateCustomerStatus.
        [Theory]
        [InlineData("GetBooks", "<EntityID>4</EntityID>", "BookDetails", "BookId:int,BookName", "11,Treasury", "BookName>Treasury<", "@EntityID=4")]
        [InlineData("DB_GetCounterparties", "", "CounterParty_Master", "CounterParty_ID,CounterParty_Name", "2,Bank A", "CounterParty_Name>Bank A<", "CM_Active_YN = 'Y'")]
        [InlineData("GetRateSetName_FromEntity", "<EntityID>4</EntityID>", "Entity_Master", "Entity_Id,RateSet_Name", "4,Standard", "RateSet_Name>Standard<", "@I_EntityID=4")]
        [InlineData("DB_ValidateCustomerStatus", "<CustomerId>501</CustomerId>", "CustomerDetails", "CustomerId,CustomerActivationFlag,DisabledFlag", "501,0,1", "DisabledFlag>1<", "@CustomerId=501")]
        public void StaticReads_MapTheRows(string operation, string body, string table, string header, string row, string expected, string sql)
        {
            _b.Rows(table, header, row);

            Assert.Contains(expected, Call("PelroRio_GetAll_Static_Data", operation, body));
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Theory]
        [InlineData("DCDQEN", true)]
        [InlineData("DCDSOL", false)]
        public void GetDealers_NarrowsToTheLoginsDealersInQuickEntry(string mode, bool narrowed)
        {
            _b.Rows("DealerDetails", "DealerID,DealerName", "9,Lee");

            string body = Call("PelroRio_GetAll_Static_Data", "GetDealers", "<I_LoginID>u1</I_LoginID><EntityID>4</EntityID><I_strMode>" + mode + "</I_strMode>");

            Assert.Contains("DealerName>Lee<", body);
            Assert.Equal(narrowed, _b.SqlOutput.Contains("LRM.LoginID = @LoginID"));
        }

        [Fact]
        public void Update_DCDRFQ_STATUS_OnDealSave_SetsTheStatusDealAndNote()
        {
            Call("PelroRio_SaveAll_DCI_Data", "Update_DCDRFQ_STATUS_OnDealSave", Req("oReq_UpdateRFQStatus", "PelroRio_SaveAll_DCI_Data",
                "NewRFQStatus=DONE", "DCDRFQID=R5", "DCDDealNumber=D55", "NoteMasterId=N1"));

            string sql = _b.SqlOutput;
            Assert.Contains("SET RFQ_Status=@NewRFQStatus", sql);
            Assert.Contains(",Note_Master_Id =@NoteMasterId", sql);
            Assert.Contains("@NewRFQStatus=DONE @DCDRFQId=R5 @DealNum=D55 @NoteMasterId=N1", sql);
        }
    }
}
