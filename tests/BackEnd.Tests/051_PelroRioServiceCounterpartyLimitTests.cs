/*
 * Tests the counterparty limit SOAP service against seeded tables and the SQL the fixture logs.
 * Call returns the status and body unchecked, so each test asserts 200 itself where it matters.
 * Filters and Limits build the request bodies, and Line takes the last logged statement containing
 * a marker, with whitespace collapsed, so that multi-line SQL can be matched as single-spaced
 * text. The tests cover the filter clauses (including quote doubling and empty filters), the
 * update-or-insert of a customer's scheme row with commas stripped from numbers, the currency
 * decimals lookup with its default of 2, and the code/value lists.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>051_PelroRioServiceCounterpartyLimit: the counterparty limit service (Counterpartylimit), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CounterpartyLimitTests
    {
        private readonly BackEndFixture _b;

        public CounterpartyLimitTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Unlike the helpers in the other test classes, this one does not assert the status.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("051_PelroRioServiceCounterpartyLimit", "Counterpartylimit"), "ICounterpartyLimit", operation, body);
        }

        /// <summary>
        /// Entity id, counterparty id and account number, in that element order.
        /// </summary>
        private static string Filters(string entity, string id, string account)
        {
            return "<I_EntityID>" + entity + "</I_EntityID><strCust_CountptyID>" + id + "</strCust_CountptyID><strAIOAccNo>" + account + "</strAIOAccNo>";
        }

        /// <summary>The last request holding the text, its spaces collapsed (the statements are built a line a clause).</summary>
        private string Line(string text) => Regex.Replace(_b.SqlOutput.Split('\n').Last(l => l.Contains(text)), @"\s+", " ");

        [Fact]
        public void DB_BindDataGrid_ListsTheActivePriceProvidersFilteredOnlyByTheCounterparty()
        {
            // One active provider whose float limit of 2500000 must come back as 2500000.
            _b.Rows("Price_Provider", "CustomerID:int,CustomerName,LimitCurrency,SettlementLimitAmount:float", "5,BANKX,USD,2500000");

            var (status, body) = Call("DB_BindDataGrid", Filters("7", "5", "AC1"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>BANKX<", body);
            Assert.Contains("SettlementLimitAmount>2500000<", body);
            string sql = Line("..Price_Provider PP");
            // The provider query filters only on the active flag and the counterparty id, so the
            // account AC1 appears nowhere in it.
            Assert.Contains("PP.PP_ActiveYN = 'Y' AND PP.PP_ID='5'", sql);
            Assert.DoesNotContain("AC1", sql);
        }

        [Fact]
        public void DB_BindDataGridCust_ListsTheEnabledCustomersOtherThanInterbankByItsFilters()
        {
            // The account number contains a single quote, to show how it is escaped inside the SQL
            // literal.
            _b.Rows("CustomerDetails", "CustomerID:int,CustomerName,CustomerAIONo,CustomerType", "42,Acme,AC'1,CORPORATE");

            var (status, body) = Call("DB_BindDataGridCust", Filters("7", "42", "AC'1"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerName>Acme<", body);
            Assert.Contains("CustomerType>CORPORATE<", body);
            string sql = Line("..CustomerDetails CD");
            Assert.Contains("AND CD.Customer_Entity_ID='7' AND UPPER(CD.CustomerType) NOT IN ('INTERBANK') AND CD.DisabledFlag=0 AND CD.CustomerID='42'", sql);
            // The quote in AC'1 is doubled to AC''1 inside the literal.
            Assert.Contains("AND CDM.CDM_AIO_Account_No='AC''1'", sql);
        }

        [Fact]
        public void DB_BindDataGridCust_EmptyFiltersAddNoClause()
        {
            var (status, body) = Call("DB_BindDataGridCust", Filters("", "", ""));

            Assert.True(200 == (int)status, body);
            string sql = Line("..CustomerDetails CD");
            // Each check includes "='" so that it finds only a filter clause, not some other use
            // of the column.
            Assert.DoesNotContain("Customer_Entity_ID=", sql);
            Assert.DoesNotContain("CD.CustomerID='", sql);
            Assert.DoesNotContain("CDM_AIO_Account_No='", sql);
        }

        [Fact]
        public void DB_GetCounterpartyLimitData_MapsEverySettlementRow()
        {
            // Two settlement rows, for customers 42 and 43. Beta's row appears in the answer even
            // though the request names 42, so every returned row is mapped.
            _b.Rows("Counterparty_Settlement", "CustomerID:int,CustomerName,UsedLimitPercent:float,LimitExceeded,CSL_Settlement_Date:datetime,Entity_id:int",
                "42,Acme,120.5,Y,2026-03-05 00:00:00,7", "43,Beta,10,N,2026-03-06 00:00:00,7");

            var (status, body) = Call("DB_GetCounterpartyLimitData", "<strFromDate>01-Mar-2026</strFromDate><strtodate>31-Mar-2026</strtodate><I_lngCustID>42</I_lngCustID><I_lngEntityID>7</I_lngEntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UsedLimitPercent>120.5<", body);
            // The datetime column is serialised in ISO form, date then T then time.
            Assert.Contains("CSL_Settlement_Date>2026-03-05T00:00:00", body);
            Assert.Contains("CustomerName>Beta<", body);
        }

        /// <summary>
        /// The threshold "1,5" and the amount "1,000,000.50" carry commas. The derivative and FX
        /// exposure fields are all 9, so their absence from the SQL can be checked.
        /// </summary>
        private static string Limits(string customer) =>
            "<strCustomerId>" + customer + "</strCustomerId><strLimitCcy>USD</strLimitCcy><strCollThresholdPercentage>1,5</strCollThresholdPercentage>"
            + "<strDerivativeLimitperc>9</strDerivativeLimitperc><strDerivativeLimitAmount>9</strDerivativeLimitAmount><strFx_Exposore_Limit_per>9</strFx_Exposore_Limit_per>"
            + "<strFx_Exposore_Limit_Amount>9</strFx_Exposore_Limit_Amount><strSettlementCcy>EUR</strSettlementCcy><strSettlementLimitperc>80</strSettlementLimitperc>"
            + "<strSettlementLimitAmount>1,000,000.50</strSettlementLimitAmount><strUSerID>ops</strUSerID>";

        [Fact]
        public void DB_UpdatdeDatagrid_UpdatesTheCustomersSchemeRowWithoutTheCommas()
        {
            // A scheme row already exists for customer 42, so the service takes the update path.
            _b.Rows("FX_Customer_Scheme", "FCS_CustomerID", "42");

            var (status, body) = Call("DB_UpdatdeDatagrid", Limits("42"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdatdeDatagridResult>true<", body);
            // The marker keeps the two spaces before WITH, because Line matches against the raw
            // log line and collapses spaces only in the result.
            string sql = Line("..FX_Customer_Scheme  WITH (ROWLOCK)");
            // Commas are removed, not read as decimal separators: "1,5" becomes '15'.
            Assert.Contains("FCS_Misc1 = 'USD' ,FCS_Coll_Threshold_Percentage = '15' ,FCS_SettlementCcy = 'EUR'", sql);
            Assert.Contains("FCS_Settlement_Limit_Amount = '1000000.50' ,FCS_Updated_By = 'ops'", sql);
            Assert.Contains("WHERE FCS_CustomerID ='42'", sql);
            // None of the 9-valued derivative or FX exposure fields reaches the update.
            Assert.DoesNotContain("'9'", sql);
        }

        [Fact]
        public void DB_UpdatdeDatagrid_InsertsARowForACustomerWithoutOne()
        {
            // Only customer 41 has a row, so customer 42 is inserted instead of updated.
            _b.Rows("FX_Customer_Scheme", "FCS_CustomerID", "41");

            var (status, body) = Call("DB_UpdatdeDatagrid", Limits("42"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_UpdatdeDatagridResult>true<", body);
            // Insert values in column order: limit currency, threshold, settlement currency and
            // percentage, amount without commas, GETDATE(), user, then customer id.
            Assert.Contains("'USD', '15', 'EUR', '80', '1000000.50', GETDATE(), 'ops', '42' )", Line("INSERT INTO"));
        }

        [Fact]
        public void DecimalAmount_ReadsTheCurrencysDecimalsAndIsTwoForABlankOrMissingOne()
        {
            // Every AssetDef lookup answers 3 decimals.
            _b.Rows("AssetDef", "DecimalAmount:int", "3");

            // A lower-case code, a blank one and a missing Currency element.
            var (_, usd) = Call("DecimalAmount", "<Currency>usd</Currency>");
            var (_, blank) = Call("DecimalAmount", "<Currency> </Currency>");
            var (_, missing) = Call("DecimalAmount", "");

            Assert.Contains("DecimalAmountResult>3<", usd);
            // The code is passed as the parameter @ccy, and UPPER on both sides makes the match
            // case-insensitive.
            Assert.Contains("WHERE UPPER(Code) = UPPER(@ccy)", Line("@ccy=usd"));
            Assert.Contains("DecimalAmountResult>2<", blank);
            Assert.Contains("DecimalAmountResult>2<", missing);
            // Only the usd call queries AssetDef: the blank and missing currencies answer 2
            // without a query.
            Assert.Single(_b.SqlOutput.Split('\n').Where(l => l.Contains("..AssetDef")));
        }

        [Fact]
        public void GetCounterparty_PairsEachProvidersIdWithItsCode()
        {
            _b.Rows("Price_Provider", "PP_CODE,PP_ID:int", "BANKX,5");

            var (status, body) = Call("GetCounterparty", "");

            Assert.True(200 == (int)status, body);
            // For providers, Code holds the numeric id and Value holds the code, the reverse of
            // GetCurrencies below.
            Assert.Contains("Code>5</", body);
            Assert.Contains("Value>BANKX</", body);
            Assert.Contains("WHERE pp_activeYN = 'Y'", Line("..Price_Provider"));
        }

        [Fact]
        public void GetCurrencies_PairsEachCurrencysCodeWithItsId()
        {
            _b.Rows("AssetDef", "ID:int,Code", "5,USD");

            var (status, body) = Call("GetCurrencies", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>USD</", body);
            Assert.Contains("Value>5</", body);
            // Only FX, F and C asset types in the FX market are listed as currencies.
            Assert.Contains("WHERE TypeAsset IN ('FX','F','C')AND TypeMarket IN ('FX')", Line("..AssetDef"));
        }
    }
}
