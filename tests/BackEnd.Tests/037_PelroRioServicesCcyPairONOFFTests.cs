/*
 * Tests that call the currency pair on/off service over SOAP through BackEndFixture, following the
 * same pattern: seed rows, call an operation, and check the status, a fragment of the answer and
 * the recorded SQL. Table reads seed rows under a table name. Procedure reads seed them under the
 * procedure name taken from the expected call. The writes check which flag column Update_PairInfo
 * sets for each pair control, and that Insert_Share_Price hands its values to one procedure.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>037_PelroRioServicesCcyPairONOFF: the currency pair on/off service (CcyPairONOFF), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CcyPairONOFFTests
    {
        private const string Part = "037_PelroRioServicesCcyPairONOFF";
        private readonly BackEndFixture _b;

        public CcyPairONOFFTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // Every operation goes to the same address under the ICcyPairONOFF contract.
            return _b.Soap(_b.Address(Part, "CcyPairONOFF"), "ICcyPairONOFF", operation, body);
        }

        /// <summary>
        /// The reads that select from their table: GetHeaderName (the FX pairs' names of a product), AllFunds (the pairs of a
        /// product and entity with their flags), AllProducts (the tradable products), DB_GetDealDetails (a pair's deals a day),
        /// GetExchangeName (the exchanges' long names), GetHolidayList (the holidays to date), GetDealCount (the notes on an
        /// index), pricegraph (the spot rate audit).
        /// </summary>
        [Theory]
        [InlineData("GetHeaderName", "<ProductID>7</ProductID>", "assetdef", "LongName", "Euro", "LongName>Euro<", "POS.Product_Id = @productID @productID=7")]
        [InlineData("AllFunds", "<ProductID>7</ProductID><EntityID>2</EntityID>", "CrossDef", "code,LongName,Online_YN_Flag,Delta_Hedge_YN,Option_Export_YN",
            "EURUSD,Euro,Y,N,", "Delta_Hedge_YN>N<", "@productID=7 @EntityID=2")]
        [InlineData("AllProducts", "", "Product_Class", "Product_ID,Product_Name,Internal_Product_Class", "7,FX Spot,FXC", "Product_Name>FX Spot<", "where Tradable_Product = 'Y'")]
        [InlineData("DB_GetDealDetails", "<CcyPair>EURUSD</CcyPair>", "DealsFX", "Trade_Date,Pair,COUNT", "05-Mar-2026,EURUSD,4", "COUNT>4<", "UNION")]
        [InlineData("GetExchangeName", "", "Index_Master", "SettlementMode,LongName", "NSE,National Stock Exchange", "LongName>National Stock Exchange<", "Long_Name as LongName")]
        [InlineData("GetHolidayList", "", "HolidayCalendar", "HolidayDate", "2026-01-01", "HolidayDate>2026-01-01<", "order by HolidayDate desc")]
        [InlineData("GetDealCount", "<Im_Id>12</Im_Id>", "UDF_Attributes", "ua_link_id,Deal_Count", "12,3", "Deal_Count>3<", "UA_Action_Type='INDEX' and ua_link_id= @Im_Id")]
        [InlineData("pricegraph", "", "blb_EQspotrates_Audit", "id,paircode_Audit,spotbidquote_Audit", "1,INFY,1520.5", "spotbidquote_Audit>1520.5<", "blb_EQspotrates_Audit")]
        public void Reads_AnswerTheRowsOfTheirTable(string operation, string args, string table, string header, string row, string expected, string sql)
        {
            // AllFunds' row ends with an empty value, so Option_Export_YN is seeded blank.
            _b.Rows(table, header, row);

            var (status, body) = Call(operation, args);

            Assert.True(200 == (int)status, body);
            Assert.Contains(expected, body);
            // Parameter names may differ from the argument names; GetHeaderName's ProductID goes
            // in as @productID. DB_GetDealDetails only checks that its query has a UNION.
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>
        /// The reads that pass their argument to one procedure and answer its rows: GetShareName, GetDistinctShares,
        /// Get_ProductInformation_Share, AllExchanges, Sector_filterTypes, Sector_filterExpand.
        /// </summary>
        [Theory]
        [InlineData("GetShareName", "<strExchange>NSE</strExchange>", "USP_Get_Closing_Price_Index @AD_Exchange=NSE", "IM_Index_Code,Deal_Count", "INFY,2", "Deal_Count>2<")]
        [InlineData("GetDistinctShares", "<strExchange>INFY</strExchange>", "USP_Get_Exchange_ShareDetails @AD_Exchange=INFY", "IM_Index_Code,IM_Fixing_Current", "INFY,1500", "IM_Fixing_Current>1500<")]
        [InlineData("Get_ProductInformation_Share", "<strShare>INFY</strShare>", "USP_Get_ProductInformation_ShareDetails @AD_Share=INFY",
            "note_master_id:int,Product_Name,Maturity_Date:datetime,TokenID:int", "41,Note A,2027-01-15,6", "Maturity_Date>2027-01-15T00:00:00<")]
        [InlineData("AllExchanges", "", "USP_ExpandAll_Exchanges", "SettlementMode,IM_Index_Code,industry_sector", "NSE,INFY,IT", "industry_sector>IT<")]
        [InlineData("Sector_filterTypes", "", "USP_ExpandSector_Filter_Types", "industry_sector", "Banks", "industry_sector>Banks<")]
        [InlineData("Sector_filterExpand", "", "USP_ExpandSector_Filter", "IM_Index_Code,spotaskquote", "HDFC,1601", "spotaskquote>1601<")]
        public void ProcedureReads_AnswerTheProcedureRows(string operation, string args, string call, string header, string row, string expected)
        {
            // The procedure name is the call text up to the first space, e.g.
            // "USP_Get_Closing_Price_Index @AD_Exchange=NSE" gives USP_Get_Closing_Price_Index; a
            // call with no arguments, like USP_ExpandAll_Exchanges, is returned whole.
            string procedure = call.Split(' ')[0];
            _b.Rows(procedure, header, row);

            var (status, body) = Call(operation, args);

            Assert.True(200 == (int)status, body);
            Assert.Contains(expected, body);
            // The whole call text is checked, so each argument must arrive under its procedure
            // parameter, e.g. GetDistinctShares' strExchange of INFY as @AD_Exchange=INFY.
            Assert.Contains(call, _b.SqlOutput);
        }

        /// <summary>The pair control names the flag that takes the status: PAIR, DELTA, OPTION (in any case), the online flag else.</summary>
        [Theory]
        [InlineData("PAIR", "SET Online_YN_Flag = @strPairStatus")]
        [InlineData("delta", "SET Delta_Hedge_YN = @strPairStatus")]
        [InlineData("Option", "SET Option_Export_YN = @strPairStatus")]
        [InlineData("OTHER", "SET Online_YN_Flag = @strPairStatus")]
        public void Update_PairInfo_SetsTheFlagThatThePairControlNames(string control, string set)
        {
            // Only strPairControl varies between cases; "delta" and "Option" show the match
            // ignores case, and OTHER falls back to the online flag.
            var (status, body) = Call("Update_PairInfo", "<strPairStatus>N</strPairStatus><strUpdatedBy>ops</strUpdatedBy><strProductID>7</strProductID>"
                + "<strEntityID>2</strEntityID><strCcyPair>EURUSD</strCcyPair><strPairControl>" + control + "</strPairControl>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Update_PairInfoResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(set, sql);
            // The trace order differs from the request order: @strEntityID comes after
            // @strCcyPair.
            Assert.Contains("@strPairStatus=N @strUpdatedBy=ops @strProductID=7 @strCcyPair=EURUSD @strEntityID=2", sql);
        }

        [Fact]
        public void Insert_Share_Price_SendsThePriceToTheClosingPriceProcedure()
        {
            var (status, body) = Call("Insert_Share_Price", "<strExchange>NSE</strExchange><strShare>INFY</strShare><strPrice>1510.25</strPrice><date>05-Mar-2026</date>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_Share_PriceResult>true<", body);
            // The arguments arrive renamed and reordered: strShare as @StrIndexCode, date as
            // @Date, and the exchange last.
            Assert.Contains("UCP_Insert_Update_Closing_Price_Index @StrIndexCode=INFY @Date=05-Mar-2026 @strPrice=1510.25 @StrExchange=NSE", _b.SqlOutput);
        }
    }
}
