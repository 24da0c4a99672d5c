/*
 * Tests the margin what-if simulator's SOAP operations one at a time through the shared BackEnd
 * fixture. Each test stages the table, procedure or function rows that an operation reads, calls
 * it, and checks two things. One is the answer XML, for values, flags and counts. The other is the
 * SQL text the fixture records, for the statements, filters and bound parameters the operation
 * produced. Several theories reuse one pattern: a single row whose value names the operation, so a
 * match shows the answer came from that staged source.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>275_PelroRioServicesWhatIfSimulator: the margin what-if simulator (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class WhatIfSimulatorTests
    {
        /// <summary>
        /// The fixture is shared by the "BackEnd" collection; SqlOutput builds up within a test, as
        /// the Substring checks below rely on.
        /// </summary>
        private readonly BackEndFixture _b;

        public WhatIfSimulatorTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Data-contract namespace for the a: prefixed elements of the list and structure
        /// arguments.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.Services.WhatIfSimulator";

        /// <summary>
        /// Asserts status 200 with the answer as its message, so every test here works only on
        /// successful answers.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("275_PelroRioServicesWhatIfSimulator", "WhatIiSimulator"), "IWhatIiSimulator", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void DB_Get_CustomerDetails_AnswersTheCustomer()
        {
            // DisabledFlag is typed bit, so the 1 is answered as true.
            _b.Rows("customerdetails", "DisabledFlag:bit,CustomerName", "1,Tan Ah Kow");

            string body = Call("DB_Get_CustomerDetails", "<strCustomerID>C7</strCustomerID>");

            Assert.Contains("DisabledFlag>true<", body);
            Assert.Contains("CustomerName>Tan Ah Kow<", body);
            // The customer id reaches the query as the @CustomerID parameter.
            Assert.Contains("WHERE customerid = @CustomerID", _b.SqlOutput);
        }

        // The collateral, exposure, deposit, balance, outstanding, third-party and simulation lists each answer the
        // rows of one procedure: DB_GetCollateralData, Get_Exposure_Data_PreDealCheck, DB_GetFDExposureData, DB_Get_FD_Data,
        // DB_Get_AccClosingBalance,
        // Get_Acc_Closing_BalanceandccyForReport, Get_FDExposure_Data, DB_Get_OutstandingDeals, DB_Get_ThirdPartyPledgeTransaction, DB_GetSimulationDeals, Get_Simulation.
        [Theory]
        [InlineData("DB_GetCollateralData", "<CustomerID>C7</CustomerID><user>u</user><Entity_ID>1</Entity_ID>", "USP_Cal_AdjustedCollateralVal", "FacilityType")]
        [InlineData("Get_Exposure_Data_PreDealCheck", "<CustomerID>C7</CustomerID><NoteMasterId>N</NoteMasterId><Entity_ID>1</Entity_ID>", "USP_Cal_PrePostDealMargin", "CustomerName")]
        [InlineData("DB_GetFDExposureData", "<CustomerID>C7</CustomerID><Entity_ID>1</Entity_ID>", "USP_GetFDandOtherCollateral_Sim", "CustomerName")]
        [InlineData("DB_Get_FD_Data", "<CustomerID>C7</CustomerID><user>u</user><Entity_ID>1</Entity_ID>", "USP_Get_FD_Data_Sim", "CustomerName")]
        [InlineData("DB_Get_AccClosingBalance", "<CustomerID>C7</CustomerID><Portfolio>P</Portfolio><user>u</user><Entity_ID>1</Entity_ID>", "USP_Get_AccClosingBalance_Sim", "Facility_Description")]
        [InlineData("Get_Acc_Closing_BalanceandccyForReport", "<CustomerID>C7</CustomerID><Portfolio>P</Portfolio><user>u</user><Entity_Id>1</Entity_Id>", "USP_Get_AccClosingBalance_Sim", "Facility_Description")]
        [InlineData("Get_FDExposure_Data", "<CustomerID>C7</CustomerID><Entity_ID>1</Entity_ID><User>u</User>", "USP_GetFDandOtherCollateral_Sim", "CustomerName")]
        [InlineData("DB_Get_OutstandingDeals", "<CustomerID>C7</CustomerID><Entity_ID>1</Entity_ID>", "USP_GETOutStandingDeals_sim", "Portfolio")]
        [InlineData("DB_Get_ThirdPartyPledgeTransaction", "<CustomerID>C7</CustomerID><Portfolio>P</Portfolio><Entity_ID>1</Entity_ID>", "USP_Get_ThirdPartyPledgeTransaction_Sim", "Customer_Name")]
        [InlineData("DB_GetSimulationDeals", "<CustomerID>C7</CustomerID><Portfolio>P</Portfolio><User>u</User><Entity_ID>1</Entity_ID>", "USP_Get_Simulation", "Portfolio")]
        [InlineData("Get_Simulation", "<strCustomerID>C7</strCustomerID><strUserID>u</strUserID><strPortfolio>P</strPortfolio><Entity_ID>1</Entity_ID>", "USP_Get_Simulation", "Portfolio")]
        public void Lists_AnswerTheRowsOfTheirProcedures(string operation, string args, string procedure, string column)
        {
            // One row whose value names the operation: finding "Seen-<operation>" under the given
            // column shows the answer carries that procedure's rows, and the SQL check shows the
            // procedure was called.
            _b.Rows(procedure, column, "Seen-" + operation);

            string body = Call(operation, args);

            Assert.Contains(column + ">Seen-" + operation + "<", body);
            Assert.Contains(procedure, _b.SqlOutput);
        }

        // The price records named by a comma list of ids are set inactive or active; ids that are no numbers change nothing.
        [Fact]
        public void DeactivateAndActivateRecords_UpdateTheListedIds()
        {
            // The first list mixes a bare and a quoted id; the expected "in ( 4,5)" shows the
            // quotes are stripped. The third call's "4;drop" must answer false.
            string off = Call("DeactivateRecords", "<UpdatedAt>2026-01-02</UpdatedAt><UserName>bob</UserName><EditedRows>4,'5'</EditedRows>");
            string on = Call("ActivateRecords", "<UpdatedAt>2026-01-02</UpdatedAt><UserName>bob</UserName><EditedRows>6</EditedRows>");
            string bad = Call("DeactivateRecords", "<UpdatedAt>x</UpdatedAt><UserName>bob</UserName><EditedRows>4;drop</EditedRows>");

            Assert.Contains("DeactivateRecordsResult>true<", off);
            Assert.Contains("ActivateRecordsResult>true<", on);
            Assert.Contains("DeactivateRecordsResult>false<", bad);
            string sql = _b.SqlOutput;
            // Only DeactivateRecords writes Active_YN='N', so this confirms the first call's
            // update; the spacing of the in-lists is matched as the statement text has it.
            Assert.Contains("Set Active_YN='N'", sql);
            Assert.Contains("PS_ID  in ( 4,5)", sql);
            Assert.Contains("PS_ID  in ( 6)", sql);
        }

        // The facility's limit is read from the verified, active limit deal, its remark and status from the limit deal
        // (an unknown one is "N"); the margin call type from the common data. A scalar is the rows' first column.
        [Fact]
        public void LimitRemarkStatusAndMarginCallType_ReadTheirTables()
        {
            // The same customer and facility arguments and matching row serve the limit and remark
            // calls; each re-staging of limit_deals supplies the column that the next operation
            // reads.
            const string args = "<CustomerID>C7</CustomerID><FacDesc>Margin</FacDesc>", cols = "customer_id,facDesc", row = "C7,Margin";
            // Typed decimal so the limit answers 250000.5.
            _b.Rows("limit_deals", "num2:decimal," + cols, "250000.5," + row);
            string limit = Call("DB_Get_Limit", args);
            _b.Rows("limit_deals", "char7," + cols, "Watch," + row);
            string remark = Call("DB_Get_Remark", args);
            _b.Rows("limit_deals", "Verified_YN,customer_id,FacDesc", "Y," + row);
            string status = Call("DB_GetPortfolioStatus", "<CustomerID>C7</CustomerID><Portfolioname>Margin</Portfolioname>");
            // No limit_deals row has FacDesc Gone, which is the "unknown" case answering N.
            string none = Call("DB_GetPortfolioStatus", "<CustomerID>C7</CustomerID><Portfolioname>Gone</Portfolioname>");
            // Two rows, and only the MCT row's value may come back, so the answer shows the lookup
            // filters on Data_Type.
            _b.Rows("Common_Data", "Data_Value,Data_Type", "Other,X", "Top-up,MCT");
            string type = Call("DB_Get_MarginCallType", "<DataType>MCT</DataType>");

            Assert.Contains("DB_Get_LimitResult>250000.5<", limit);
            Assert.Contains("DB_Get_RemarkResult>Watch<", remark);
            Assert.Contains("DB_GetPortfolioStatusResult>Y<", status);
            Assert.Contains("DB_GetPortfolioStatusResult>N<", none);
            Assert.Contains("DB_Get_MarginCallTypeResult>Top-up<", type);
            // The limit query filters on the facility and verified_yn = 'Y'.
            Assert.Contains("facDesc = @FacDesc AND verified_yn = 'Y'", _b.SqlOutput);
        }

        // The portfolio of a note is the Customer_FD_No of its deals.
        [Fact]
        public void DB_Get_PortfolioFromNoteMasterID_AnswersTheNotesPortfolio()
        {
            // Two notes; only N2's row, Margin-2, must be answered.
            _b.Rows("Note_Deals", "Customer_FD_No,Note_Master_Id", "Other,N1", "Margin-2,N2");

            string body = Call("DB_Get_PortfolioFromNoteMasterID", "<NoteMasterID>N2</NoteMasterID><CustomerID>C7</CustomerID>");

            Assert.Contains("DB_Get_PortfolioFromNoteMasterIDResult>Margin-2<", body);
        }

        // A note with deals of several customers: the portfolio is the given customer's.
        [Fact]
        public void DB_Get_PortfolioFromNoteMasterID_AnswersTheCustomersPortfolio()
        {
            // Both rows belong to note N2, so only the Customer_Id filter can choose C7's Margin-2
            // over C8's Other.
            _b.Rows("Note_Deals", "Customer_FD_No,Note_Master_Id,Customer_Id", "Other,N2,C8", "Margin-2,N2,C7");

            Assert.Contains("DB_Get_PortfolioFromNoteMasterIDResult>Margin-2<", Call("DB_Get_PortfolioFromNoteMasterID", "<NoteMasterID>N2</NoteMasterID><CustomerID>C7</CustomerID>"));
        }

        // In UCP mode replaced, inactive and unverified facilities are kept; in any other mode they are left out.
        [Fact]
        public void DB_Get_Facility_KeepsAllOnlyInUcpMode()
        {
            // C8's Other row must not appear in C7's answer.
            _b.Rows("limit_deals", "Customer_ID,FacDesc,PortfolioName", "C7,Margin,P1", "C8,Other,P2");

            string ucp = Call("DB_Get_Facility", "<CustomerID>C7</CustomerID><Mode>UCP</Mode>");
            // Taken before the DCS call, so it holds only the UCP call's SQL.
            string ucpSql = _b.SqlOutput;
            Call("DB_Get_Facility", "<CustomerID>C7</CustomerID><Mode>DCS</Mode>");

            Assert.Contains("FacDesc>Margin<", ucp);
            Assert.Contains("PortfolioName>P1<", ucp);
            Assert.DoesNotContain("Other", ucp);
            Assert.DoesNotContain("old_new <> 'R'", ucpSql);
            // ucpSql lacks the replaced-row filter, so finding it in the full output means the DCS
            // call added it.
            Assert.Contains("old_new <> 'R'", _b.SqlOutput);
        }

        // The counter of a client band is looked up at a negative amount's size, at 0 for a positive one; the SCL is
        // the collateral database's getSCL.
        [Fact]
        public void SclCounterAndScl_ReadTheirBands()
        {
            // Counters is the scalar answered, 3.
            _b.Rows("SCL_Master", "Counters:int,SCL_Level,SCL_Customer_ID", "3,Client,C7");
            _b.Rows("getSCL", "SCL:decimal", "0.65");

            // The negative amount -1,250.50 is bound as its size, @ExpoAmt=1250.5, with the group
            // separator and sign gone.
            string owed = Call("DB_Get_SCLCounter", "<Customer_ID>C7</Customer_ID><ExpoAmt>-1,250.50</ExpoAmt>");
            string owedSql = _b.SqlOutput;
            Call("DB_Get_SCLCounter", "<Customer_ID>C7</Customer_ID><ExpoAmt>300</ExpoAmt>");
            string scl = Call("DB_Get_SCL", "<Customer_ID>C7</Customer_ID><ExpoAmt>900</ExpoAmt>");

            Assert.Contains("DB_Get_SCLCounterResult>3<", owed);
            Assert.Contains("@ExpoAmt=1250.5", owedSql);
            // Substring skips the first call's SQL, so only the 300 call is searched, and it must
            // bind @ExpoAmt=0.
            Assert.Contains("@ExpoAmt=0", _b.SqlOutput.Substring(owedSql.Length));
            Assert.Contains("DB_Get_SCLResult>0.65<", scl);
        }

        // A draft note's deals and a user's simulated exposure and collateral deals are deleted.
        [Fact]
        public void DeleteDraftNoteDealsAndSimulatedDeals_DeleteTheirRows()
        {
            string draft = Call("DB_Delete_DraftNoteDeals", "<NoteMasterId>N9</NoteMasterId>");
            // The first id is padded with spaces; the expected @ID0=S1 shows it is trimmed. Each
            // list item gets its own numbered parameter, @ID0 and @ID1.
            string sim = Call("DB_Delete_Simulated_Deals", "<I_ListOfNoteId xmlns:a=\"" + Dc + "\"><a:DCDelete><a:ID> S1 </a:ID></a:DCDelete>"
                + "<a:DCDelete><a:ID>S2</a:ID></a:DCDelete></I_ListOfNoteId><user>bob</user>");

            Assert.Contains("DB_Delete_DraftNoteDealsResult>true<", draft);
            Assert.Contains("DB_Delete_Simulated_DealsResult>true<", sim);
            string sql = _b.SqlOutput;
            Assert.Contains("Note_master_Id in (@NoteMasterId)", sql);
            Assert.Contains("@NoteMasterId=N9", sql);
            Assert.Contains("@ID0=S1", sql);
            Assert.Contains("@ID1=S2", sql);
            // The simulated deals are also deleted from the Collateral_deals table, named with a
            // database-qualified ".." prefix.
            Assert.Contains("..Collateral_deals", sql);
        }

        // The next simulation id: the stored number is moved on and read back.
        [Fact]
        public void GetNextSimulation_Id_MovesTheNumberOn()
        {
            // The staged 41 is the number read back after the increment statement.
            _b.Rows("LatestSimulationDealNumber", "dealnumber:int", "41");

            string body = Call("GetNextSimulation_Id", "<Entity_ID>1</Entity_ID>");

            Assert.Contains("GetNextSimulation_IdResult>41<", body);
            Assert.Contains("SET DealNumber = DealNumber + 1", _b.SqlOutput);
        }

        // Each of these answers the first column of its table's or function's first row (a scalar): the pledged-out
        // shares, the margin of finance, the deposit's and the settlement account, the spot rate (to 4 places), the
        // market price, the lot size and the holding.
        [Theory]
        [InlineData("Get_PledgeOutShares", "<CustomerID>C7</CustomerID><TransCode>PLEDGEOUT-SHR</TransCode><Portfolio>P</Portfolio><shareCode>S</shareCode><Entity_ID>1</Entity_ID>", "Note_Deals", "Qty:decimal", "175", "175")]
        [InlineData("Get_MOF", "<customerID>C7</customerID><ccy>SGD</ccy><collateralCode>FD</collateralCode>", "Lending_Ratio_Master", "initial:decimal", "0.7", "0.7")]
        [InlineData("Get_FDAccNo", "<exchRate>1</exchRate><portfolio>P</portfolio><currency>SGD</currency><customerid>C7</customerid>", "SSIDefinition", "AccountNo", "A-1", "A-1")]
        [InlineData("Get_SettlementCcyPrice", "<Ccy1>USD</Ccy1><Ccy2>SGD</Ccy2><Direction>B</Direction>", "UCP_Fun_Get_Spot_Rate_ByDir", "Rate:decimal", "1.345678", "1.3457")]
        [InlineData("Get_AccountNo", "<I_CustID>C7</I_CustID><I_Ccy>SGD</I_Ccy><I_AccType>MA</I_AccType><I_Portfolio>P</I_Portfolio>", "SSIDefinition", "accountno", "A-2", "A-2")]
        [InlineData("Get_UnitPrice", "<strShareCode>S</strShareCode>", "GetMarketPrice", "Price:decimal", "12.5", "12.5")]
        [InlineData("GetOddLotSize", "<stockCode>S</stockCode>", "AssetDef", "LotSize:int", "100", "100")]
        [InlineData("GetAvailableHoldingQuantity", "<customerID>C7</customerID><stockCode>S</stockCode>", "EQCash_Holding_Details", "HoldingQty:int", "500", "500")]
        public void Scalars_AnswerTheFirstColumn(string operation, string args, string table, string column, string value, string expected)
        {
            // Get_SettlementCcyPrice shows the rounding: 1.345678 to four places is 1.3457. The
            // other rows are answered unchanged.
            _b.Rows(table, column, value);

            string body = Call(operation, args);

            Assert.Contains(operation + "Result>" + expected + "<", body);
        }

        // The simulated holding sums the user's exposure deals for a purchase or sale, else the collateral deals; a total
        // of none or less is 0.
        [Fact]
        public void GetAvailableHoldingQuantitySimulation_ReadsDealsByTransactionType()
        {
            // Exposure deals total 40 and collateral deals total -5.
            _b.Rows("Exposure_Deals", "HoldingQty:int", "40");
            _b.Rows("Collateral_deals", "HoldingQty:int", "-5");
            const string args = "<customerID>C7</customerID><stockCode>S</stockCode><transactionType>{0}</transactionType><portfolio>P</portfolio><UserID>u</UserID>";

            // "pur" reads the exposure deals and answers 40. PLEDGE reads the collateral deals,
            // whose -5 total answers 0.
            string pur = Call("GetAvailableHoldingQuantitySimulation", string.Format(args, "pur"));
            string other = Call("GetAvailableHoldingQuantitySimulation", string.Format(args, "PLEDGE"));

            Assert.Contains("GetAvailableHoldingQuantitySimulationResult>40<", pur);
            Assert.Contains("GetAvailableHoldingQuantitySimulationResult>0<", other);
        }

        // The lists that read a table answer its rows: the pledge-in and simulated collateral deals, the exchanges (all,
        // or the currencies in collateral mode), the share codes, account types, settlement currencies, collateral ids,
        // stocks, exchange names and the user's price changes.
        [Theory]
        [InlineData("Get_PledgeInDeals", "<customerID>C7</customerID><portfolio>P</portfolio><stockCode>S</stockCode><Entity_ID>1</Entity_ID>", "Collateral_Deals", "AccNo")]
        [InlineData("Get_Collateral_Simulation_deals", "<CustomerID>C7</CustomerID><Entity_ID>1</Entity_ID>", "COLLATERAL_DEALS", "AccNo")]
        [InlineData("Get_Exchange", "<DealMode>EQ</DealMode>", "Note_Exchange", "Exchange_Name")]
        [InlineData("Get_Exchange", "<DealMode>Collateral</DealMode>", "Note_Exchange", "CCY")]
        [InlineData("Get_ShareCode", "<strCcy>SGD</strCcy><strSettlementMode>CDP</strSettlementMode>", "AssetDef", "Code")]
        [InlineData("Get_AccountType", "<I_CustID>C7</I_CustID><I_strPortfolio>P</I_strPortfolio>", "SSIDefinition", "SIRule")]
        [InlineData("Get_SettlementCcy", "<CustID>C7</CustID><AccType>MA</AccType><portfolio>P</portfolio>", "SSIDefinition", "sicurrency")]
        [InlineData("Get_CollID", "<customerID>C7</customerID><coltype>FD</coltype><portfolio>P</portfolio><user>u</user>", "collateral_deals", "ID")]
        [InlineData("Get_Stock_Data", "", "AssetDef", "LongName")]
        [InlineData("Get_Exchange_Name", "", "Note_Exchange", "Exchange_Name")]
        [InlineData("DB_GetAll_PriceChange_Data", "<userID>u</userID>", "Simulation_Stock_Price", "Stock_Code")]
        public void TableLists_AnswerTheirRows(string operation, string args, string table, string column)
        {
            // Same single-row pattern as the procedure lists. Get_Exchange appears twice: the EQ
            // mode is matched on Exchange_Name and the Collateral mode on CCY from the same table.
            _b.Rows(table, column, "Seen-" + operation);

            string body = Call(operation, args);

            Assert.Contains(column + ">Seen-" + operation + "<", body);
        }

        // A third-party pledge writes its pledge-out row negative, under the next simulation id.
        [Fact]
        public void Save_ThirdPartyPledge_WritesThePledgeOutRow()
        {
            // The next simulation id, 41, must appear in the insert.
            _b.Rows("LatestSimulationDealNumber", "dealnumber:int", "41");

            string body = Call("Save_ThirdPartyPledge", "<structTpp xmlns:a=\"" + Dc + "\"><a:DC_CollateralDeals><a:AccNo>1001</a:AccNo><a:Char7>MA</a:Char7>"
                + "<a:ColAmt>250</a:ColAmt><a:Currency>SGD</a:Currency><a:Customer_ID>7</a:Customer_ID><a:Num1>500</a:Num1>"
                + "<a:PledgeOutTransCode>pledgeout-shr</a:PledgeOutTransCode><a:PledgeShareCode>S</a:PledgeShareCode><a:char5>P</a:char5>"
                + "</a:DC_CollateralDeals></structTpp><Entity_ID>1</Entity_ID>");

            Assert.Contains("Save_ThirdPartyPledgeResult>true<", body);
            string sql = _b.SqlOutput;
            // Quantity and amount are negated in the SQL, and the lower-case trans code is written
            // upper-case.
            Assert.Contains(",(-1) * @Num1  ,(-1) * @ColAmt  ,'PLEDGEOUT-SHR'", sql);
            Assert.Contains(",41 ,@Char7", sql);
        }

        // A withdrawn deposit is written negated, on the deposit account of its currency and its collateral's master id.
        [Fact]
        public void Save_FDAndOtherCollateral_WritesTheCollateral()
        {
            // Supplies the deposit account FD-9 and the collateral master id 10007 that the insert
            // uses.
            _b.Rows("SSIDefinition", "AccountNo", "FD-9");
            _b.Rows("COLLATERAL_MASTER", "CM_ID", "10007");

            string body = Call("Save_FDAndOtherCollateral", "<structTpp xmlns:a=\"" + Dc + "\"><a:Char2>WDR-COLL</a:Char2><a:Char4>x</a:Char4><a:Char9>8</a:Char9>"
                + "<a:ColAmt>250</a:ColAmt><a:ColType>fd</a:ColType><a:Currency>SGD</a:Currency><a:Customer_ID>7</a:Customer_ID><a:Inserted_By>bob</a:Inserted_By>"
                + "<a:Num1>500</a:Num1><a:Num2>3</a:Num2><a:char5>P</a:char5></structTpp><Entity_ID>1</Entity_ID><PledgeOutTransCode>WDR-COLL</PledgeOutTransCode>");

            Assert.Contains("Save_FDAndOtherCollateralResult>true<", body);
            string sql = _b.SqlOutput;
            // The lower-case fd type is written as 'FD'.
            Assert.Contains("'10007' ,'FD' ,'FD'", sql);
            // Num1 500 and ColAmt 250 are written as literals -500 and -250 for this WDR-COLL
            // deal.
            Assert.Contains(",'FD-9'  ,'SGD'  ,-500  ,-250", sql);
        }

        // A simulated sale writes its collateral deal and its exposure deal with the quantity negated.
        [Fact]
        public void Save_Exposure_Collateral_Stock_WritesBothDeals()
        {
            string body = Call("Save_Exposure_Collateral_Stock", "<Entity_ID>1</Entity_ID><dc_collDeals xmlns:a=\"" + Dc + "\"><a:AccNo>1001</a:AccNo><a:Char7>MA</a:Char7>"
                + "<a:ColRef>S</a:ColRef><a:CollateralDesc>d</a:CollateralDesc><a:Currency>SGD</a:Currency><a:Customer_ID>7</a:Customer_ID>"
                + "<a:Inserted_By>bob</a:Inserted_By><a:Updated_By>bob</a:Updated_By><a:char5>P</a:char5><a:quantity>10</a:quantity><a:unitPrice>2.5</a:unitPrice>"
                + "</dc_collDeals><direction>sell</direction>");

            Assert.Contains("Save_Exposure_Collateral_StockResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("..Collateral_Deals", sql);
            Assert.Contains("..Exposure_Deals", sql);
            // The sell writes quantity 10 as -10, with 25 being 10 × 2.5.
            Assert.Contains(",-10  ,'STK'  ,25", sql);
        }

        // The simulated sale's deals are committed by the transaction that the save began.
        [Fact]
        public void Save_Exposure_Collateral_Stock_CommitsBothDeals()
        {
            Call("Save_Exposure_Collateral_Stock", "<Entity_ID>1</Entity_ID><dc_collDeals xmlns:a=\"" + Dc + "\"><a:AccNo>1001</a:AccNo><a:Char7>MA</a:Char7>"
                + "<a:ColRef>S</a:ColRef><a:CollateralDesc>d</a:CollateralDesc><a:Currency>SGD</a:Currency><a:Customer_ID>7</a:Customer_ID>"
                + "<a:Inserted_By>bob</a:Inserted_By><a:Updated_By>bob</a:Updated_By><a:char5>P</a:char5><a:quantity>10</a:quantity><a:unitPrice>2.5</a:unitPrice>"
                + "</dc_collDeals><direction>sell</direction>");

            string sql = _b.SqlOutput;
            // Searching only after the first "..Exposure_Deals" requires the commit to follow the
            // exposure insert; if that insert is missing, IndexOf gives -1 and Substring throws,
            // failing the test.
            Assert.Contains("COMMIT TRANSACTION", sql.Substring(sql.IndexOf("..Exposure_Deals")));
        }

        // Simulated cash collateral is written as a CASH exposure deal.
        [Fact]
        public void Save_Cash_Collateral_WritesTheExposureDeal()
        {
            string body = Call("Save_Cash_Collateral", "<strCollCash xmlns:a=\"" + Dc + "\"><a:AccNo>A-1</a:AccNo><a:Currency>SGD</a:Currency><a:Customer_id>7</a:Customer_id>"
                + "<a:ExpoAmt>250.5</a:ExpoAmt><a:Num1>3</a:Num1><a:char5>P</a:char5><a:char7>MA</a:char7></strCollCash><entity>bob</entity>");

            Assert.Contains("Save_Cash_CollateralResult>true<", body);
            // Num1 3 and ExpoAmt 250.5 are written as literals with type 'CASH'.
            Assert.Contains(",'A-1'  ,'SGD'  ,3  ,250.5  ,'CASH'", _b.SqlOutput);
        }

        // Simulated prices: a new one (id 0) is inserted, a known one updated (alone too, answered true); deleted ones go by id.
        [Fact]
        public void SavePriceChangeAndDelete_WriteThePrices()
        {
            // {0} is the PS_ID, so one template gives both the known (7, 8) and the new (0)
            // prices.
            const string price = "<a:DC_SimulationPrice><a:Active_YN>Y</a:Active_YN><a:Created_At>d</a:Created_At><a:Created_By>bob</a:Created_By>"
                + "<a:ExchangeName>SGX</a:ExchangeName><a:PS_ID>{0}</a:PS_ID><a:Price>1.5</a:Price><a:Stock_Code>S</a:Stock_Code>"
                + "<a:Updated_At>d</a:Updated_At><a:Updated_By>bob</a:Updated_By></a:DC_SimulationPrice>";

            // One call carries an update (7) and an insert (0). The next call carries the single
            // known price 8.
            string save = Call("SavePriceChange", "<structTpp xmlns:a=\"" + Dc + "\">" + string.Format(price, 7) + string.Format(price, 0) + "</structTpp>");
            string update = Call("SavePriceChange", "<structTpp xmlns:a=\"" + Dc + "\">" + string.Format(price, 8) + "</structTpp>");
            string delete = Call("DB_Delete", "<price_details xmlns:a=\"" + Dc + "\"><a:DCDelete><a:ID>5</a:ID></a:DCDelete></price_details>");

            Assert.Contains("SavePriceChangeResult>true<", save);
            Assert.Contains("SavePriceChangeResult>true<", update);
            Assert.Contains("DB_DeleteResult>true<", delete);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE PS_ID  = 7", sql);
            Assert.Contains("WHERE PS_ID  = 8", sql);
            // The insert's values begin with the exchange name, 'SGX'.
            Assert.Contains("( 'SGX'", sql);
            // The deleted id is bound as @ID, not written into the statement.
            Assert.Contains("Where PS_ID =@ID @ID=5", sql);
        }

        // A customer's simulated pledged holding of a facility, by the entity's own rows; none held answers 0.
        [Fact]
        public void Get_PledgedHolding_AnswersZeroWithoutSimulatedPledges()
        {
            // Nothing is staged, so there is no pledged holding and the answer is 0.
            Assert.Contains("Get_PledgedHoldingResult>0<", Call("Get_PledgedHolding", "<I_CustID>C7</I_CustID><I_FacDesc>MARGIN</I_FacDesc><Entity_ID>E1</Entity_ID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("AND CD.CollateralDesc LIKE 'PLEDGE%'", sql);
            // The Entity_ID argument E1 is bound as @User, alongside the customer and facility
            // parameters.
            Assert.Contains("@User=E1 @CustID=C7 @FacDesc=MARGIN", sql);
        }
    }
}
