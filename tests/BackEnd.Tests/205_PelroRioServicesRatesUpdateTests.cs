using Xunit;

namespace BackEnd.Tests
{
    /// <summary>205_PelroRioServicesRatesUpdate: the rates board update service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class RatesUpdateTests
    {
        private const string Board = "RBR_Id:int,CurrencyPairMnemonic,RBR_Bid:decimal,RBR_Ask:decimal,RBR_Mid:decimal,RBR_Decimal:int,Quote_Unit,RBR_Updated_By";
        private readonly BackEndFixture _b;

        public RatesUpdateTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("205_PelroRioServicesRatesUpdate", "RatesUpdate"), "IRatesUpdate", operation, body);
            return ((int)status, answer);
        }

        // One pair reads the rates board of the rates database for that pair only; ALL reads it whole, with no filter.
        [Fact]
        public void Get_RatesUpdate_ReadsThePairOrAllOfTheBoard()
        {
            _b.Rows("ratesboardrates", Board, "1,EURUSD,1.1,1.2,1.15,4,1,ops", "2,USDJPY,150,151,150.5,2,100,ops");

            var (status, one) = Call("Get_RatesUpdate", "<CcyPair>EURUSD</CcyPair>");
            var (_, all) = Call("Get_RatesUpdate", "<CcyPair>ALL</CcyPair>");

            Assert.True(status == 200, one);
            Assert.Contains("RBR_Bid>1.1<", one);
            Assert.Contains("RBR_Id>1<", one);
            Assert.DoesNotContain("USDJPY", one);
            Assert.Contains("CurrencyPairMnemonic>EURUSD<", all);
            Assert.Contains("Quote_Unit>100<", all);
            string sql = _b.SqlOutput;
            Assert.Contains("FROM PelroRioRates..ratesboardrates WITH (NOLOCK)  where CurrencyPairMnemonic = @CcyPair", sql.Replace("\r", "").Replace("\n", " "));
            Assert.Contains("@CcyPair=EURUSD", sql);
        }

        // The pairs of the board, for the pick list.
        [Fact]
        public void DB_Get_ddlCCY_ListsThePairsOfTheBoard()
        {
            _b.Rows("ratesboardrates", "CurrencyPairMnemonic", "EURUSD", "USDJPY");

            var (status, body) = Call("DB_Get_ddlCCY", "");

            Assert.True(status == 200, body);
            Assert.Contains("CurrencyPairMnemonic>EURUSD<", body);
            Assert.Contains("CurrencyPairMnemonic>USDJPY<", body);
            Assert.Contains("select distinct(CurrencyPairMnemonic)", _b.SqlOutput);
        }

        // A rate's bid, ask, mid, decimals, unit and user go to UCP_UpdateFxRates under the row's id.
        [Fact]
        public void UpdateRates_SendsTheRateToItsProcedure()
        {
            var (status, body) = Call("UpdateRates", "<RBR_Bid>1.1</RBR_Bid><RBR_Ask>1.2</RBR_Ask><RBR_Mid>1.15</RBR_Mid><RBR_Id>7</RBR_Id>"
                + "<strDecimal>4</strDecimal><Unit>1</Unit><RBR_Updated_By>ops</RBR_Updated_By>");

            Assert.True(status == 200, body);
            Assert.Contains("UpdateRatesResult>true<", body);
            Assert.Contains("UCP_UpdateFxRates @RBR_Bid=1.1 @RBR_Ask=1.2 @RBR_Mid=1.15 @RBR_Id=7 @RBR_Decimal=4 @Quote_Unit=1 @RBR_Updated_By=ops", _b.SqlOutput);
        }

        // The sync of all data runs USP_Update_Sync_Data as the user.
        [Fact]
        public void DB_UpdateAllData_RunsTheSyncAsTheUser()
        {
            var (status, body) = Call("DB_UpdateAllData", "<RBR_Updated_By>ops</RBR_Updated_By>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_UpdateAllDataResult>true<", body);
            Assert.Contains("USP_Update_Sync_Data @Updated_By=ops", _b.SqlOutput);
        }

        // An import hands all its rates to USP_RatesUpdate at once, a row a rate with the contract's columns.
        [Fact]
        public void ImportUpdate_SendsTheRatesAsOneTable()
        {
            const string d = " xmlns=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.RatesUpdate\"";
            var (status, body) = Call("ImportUpdate", "<rates><DC_RatesUpdate" + d + "><CurrencyPairMnemonic>EURUSD</CurrencyPairMnemonic><RBR_Bid>1.1</RBR_Bid><RBR_Id>1</RBR_Id></DC_RatesUpdate>"
                + "<DC_RatesUpdate" + d + "><CurrencyPairMnemonic>USDJPY</CurrencyPairMnemonic><RBR_Id>2</RBR_Id></DC_RatesUpdate></rates>");

            Assert.True(status == 200, body);
            Assert.Contains("ImportUpdateResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_RatesUpdate @udt_RatesUpdate=[TVP", sql);
            Assert.Contains("EURUSD", sql);
            Assert.Contains("USDJPY", sql);
        }

        // A procedure that fails comes back as a fault, not as false.
        [Fact]
        public void AFailingProcedure_IsAFault()
        {
            _b.Rows("UCP_UpdateFxRates", "Id:int", "x");

            var (_, body) = Call("UpdateRates", "<RBR_Id>7</RBR_Id>");

            Assert.Contains("s:Fault", body);
        }
    }
}
