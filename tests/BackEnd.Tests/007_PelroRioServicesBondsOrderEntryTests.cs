/*
 * Drives the bond order entry service through the shared BackEndFixture and checks both what each
 * operation answers and the SQL text it sends. Most tests first seed result rows for a procedure
 * or table with Rows, post JSON through Post (which fails the test on any non-200 status), then
 * look for "Column>value<" fragments in the XML-style body and for the expected statement and
 * parameters in SqlOutput. Tests that expect a fault call PostJson directly so they can read the
 * 500 status. Settings changes are undone in a finally block, so tests that follow run with the
 * defaults.
 */
using System;
using System.Net;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>007_PelroRioServicesBondsOrderEntry: the bond order entry service (webHttp), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BondsOrderEntryTests
    {
        private readonly BackEndFixture _b;

        public BondsOrderEntryTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Url(string operation)
        {
            // The operation name is appended as the last path segment of the service address.
            return _b.Address("007_PelroRioServicesBondsOrderEntry", "PelroRio_Bonds_OrderEntry") + "/" + operation;
        }

        private string Post(string operation, string json)
        {
            var (status, body) = _b.PostJson(Url(operation), json);
            // The body is the failure message, so a fault text is shown when a call does not
            // answer 200.
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The look-ups that pass their arguments to one procedure and answer its rows: DB_Get_Bond_Order_Details, GET_Prod_Details,
        // Get_DefaultSpreads, Get_Min_MaxSpread, Check_Allow_Show_ORD_Ind, GET_RFQ_Response_Details, get_SuitabilityStatus,
        // Get_Callback_FO_Details, Get_Note_Master_Data, DB_Get_Request_Order_Details.
        [Theory]
        [InlineData("DB_Get_Bond_Order_Details", "\"R1\"", "usp_Get_Bond_Order_Details", "@strOrderNO=R1", "Exotic_type", "Limit")]
        [InlineData("GET_Prod_Details", "{\"search_by\":\"ISIN\",\"search_Text\":\"XS1\"}", "usp_GET_Prod_Details", "@search_by=ISIN @search_Text=XS1", "ISIN", "XS1")]
        [InlineData("Get_DefaultSpreads", "\"ops\"", "usp_GetTierBasedSpread", "@LoginName=ops", "Bid_Spread", "0.25")]
        [InlineData("Get_Min_MaxSpread", "\"ops\"", "usp_GetTierBasedSpread", "@LoginName=ops", "Max_Spread_Percentage", "3")]
        [InlineData("Check_Allow_Show_ORD_Ind", "\"ops\"", "USP_GetWorkflowTypeByLogin", "@LoginID=ops", "WTM_Code", "BOND")]
        [InlineData("GET_RFQ_Response_Details", "\"Q1\"", "usp_Get_RFQ_Response_Details", "@RFQ_Response_ID=Q1", "RFQ_OrdStatus", "Filled")]
        [InlineData("get_SuitabilityStatus", "\"R1\"", "Usp_Suitabilty_status_fetch_failedrules", "@RefID=R1", "Status", "Failed")]
        [InlineData("Get_Callback_FO_Details", "\"F1\"", "Usp_Callback_FO_ContactNo", "@RefID=F1", "Placement_mode", "Phone")]
        [InlineData("Get_Note_Master_Data", "\"12\"", "usp_Get_Note_Master_Data", "@I_strNoteMasterID=12", "ISIN", "XS2")]
        [InlineData("DB_Get_Request_Order_Details", "\"R1\"", "usp_Get_Request_Order_Details", "@OrderNO=R1", "Exotic_type", "Market")]
        public void ProcedureLookups_AnswerTheRowsOfTheirProcedure(string operation, string json, string procedure, string args, string column, string value)
        {
            // The rows are seeded under the procedure's name, so the answer can only hold the
            // seeded value if the operation really called that procedure.
            _b.Rows(procedure, column, value);

            // Matching "column>value<" checks the value inside the element of that column, not
            // just anywhere in the body.
            Assert.Contains(column + ">" + value + "<", Post(operation, json));
            // The parameter text checks that each argument reaches the named parameter, for
            // example "R1" as @strOrderNO.
            Assert.Contains("EXEC " + procedure + " " + args, _b.SqlOutput);
        }

        // The look-ups that read one table and answer its rows: Get_CCY_Data, DB_Get_CCY_Rounding, Get_Product_Class_ID,
        // Get_Entity_Details, Get_Customer_Tier, DB_Get_Party_ID_Of_SGX, Get_Selected_TemplateName, Get_CounterPartyDetails,
        // Get_Callback_Common_Data, Get_Caller_LoginDetails, Get_LockProduct_Details, Get_FilledAmt_LeavesQty, Get_Common_Data_Val,
        // Get_Callback_Ord_Details, DB_Get_DeletionReason, DB_Get_YieldBand, DB_Get_MaturityBand, DB_Get_NotionalBand, DB_Get_DeltaBand,
        // DB_ValidateCustomerStatus, Get_Active_Books, FillInputBy, Get_NMID_BSDirection, Get_Total_Remaining_Inventory_Bond, Get_Note_Master_Data_EQ2,
        // GET_Prod_Details_For_Pricer, Get_Visit_Likes_Count, GET_RM, GetPersonalSettings, Get_Customer_Rules, Get_Customer_Accounts,
        // Get_CustomerRules_for_Custodian, Get_Fill_Dealer_Details, Get_Deal_Details, Get_Note_Amount_Sell_Bond, Get_Bank_Sum_Inventory,
        // Get_Note_Remaining_Issue_Size, Get_Template_Data, Get_App_Tbl_Values (both from the template's own table), Get_Cust_Portfolio_DefaultAccountNumbers,
        // Get_Cust_Portfolio_AccountNumbers_CCY, FillInputByUsingCustomer, Get_MinNominalAndIncrementAmount, DB_Get_DefaultPersonalSettingsInfo,
        // DB_Get_SpecialSpread, Get_Dealers_Reassign, Get_Loan_Order_Details (a table function), Get_Callback_Cust_Details (an order's customer).
        [Theory]
        [InlineData("Get_CCY_Data", "{}", "assetdef", "Id:bigint,Code,DecimalAmount,TypeMarket", "1,USD,2,FX", "Code>USD<")]
        [InlineData("DB_Get_CCY_Rounding", "\"JPY\"", "assetdef", "DecimalAmount:bigint,DecimalRate:bigint,Code,TypeMarket", "0,3,JPY,FX", "DecimalRate>3<")]
        [InlineData("Get_Product_Class_ID", "\"BOND\"", "Product_Class", "Product_Id,Product_Name,Product_Code", "9,Bonds,BOND", "Product_Name>Bonds<")]
        [InlineData("Get_Entity_Details", "\"1\"", "Entity_Master", "entity_code,entity_id", "SG,1", "Entity_Code>SG<")]
        [InlineData("Get_Customer_Tier", "{}", "Common_Data", "Data_Value,Misc1,Data_Type", "Gold,1,Customer_Tier", "Data_Value>Gold<")]
        [InlineData("DB_Get_Party_ID_Of_SGX", "{}", "Bond_Dealers", "bd_PartyCode,bd_partyID,bd_PartyName", "SGX1,P1,Party One", "bd_PartyName>Party One<")]
        [InlineData("Get_Selected_TemplateName", "\"5\"", "Template_Master", "template_Name,Template_Code,Template_Id", "Bond,BND,5", "template_Name>Bond<")]
        [InlineData("Get_CounterPartyDetails", "\"1\"", "Counterparty_Master", "CM_ID,CM_Code,CM_Name,CM_Active_YN,CM_Entity_Id", "3,BRK,Broker,Y,1", "CM_Name>Broker<")]
        [InlineData("Get_Callback_Common_Data", "\"BOND\"", "Common_data", "product,workflow_code,button", "BOND,WF1,B2", "workflow_code>WF1<")]
        [InlineData("Get_Caller_LoginDetails", "\"ops\"", "Login", "userID,userName,ExtensionNo,L_ID", "ops,Ops Desk,123,ops", "ExtensionNo>123<")]
        [InlineData("Get_LockProduct_Details", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"B\"}", "LockStatus", "ObjectID,ObjectCode,LockedBy", "R1,B,ann", "LockedBy>ann<")]
        [InlineData("Get_FilledAmt_LeavesQty", "\"R1\"", "note_order_rm", "RO_id,TSOX_Filled_Amount:float,TSOX_Leaves_Amount:float", "R1,600,400", "TSOX_Leaves_Amount>400<")]
        [InlineData("Get_Common_Data_Val", "\"Region\"", "Common_Data", "Data_Value,Data_Type,Misc1", "Asia,Region,1", "Data_Value>Asia<")]
        [InlineData("Get_Callback_Ord_Details", "\"R1\"", "Callback_verification_Details", "call_staff_Id,caller_name", "S1,Ann", "caller_name>Ann<")]
        [InlineData("DB_Get_DeletionReason", "{}", "Fxo_Deletion_Reason", "FXO_Reason_Code,FXO_External_Reason_Code,FXO_Reason_Long_Name", "Financial Amendment,FA1,Price changed", "FXO_Reason_Long_Name>Price changed<")]
        [InlineData("DB_Get_YieldBand", "{\"I_DepoCcy\":\"USD\",\"I_EntityID\":\"1\"}", "bandyield", "ID:bigint,BandCode", "1,Y1", "BandCode>Y1<")]
        [InlineData("DB_Get_MaturityBand", "{\"I_DepoCcy\":\"USD\",\"I_EntityID\":\"1\",\"I_ProductCode\":\"BOND\"}", "BandMaturity", "ID:bigint,BandCode", "2,M1", "BandCode>M1<")]
        [InlineData("DB_Get_NotionalBand", "{\"I_Ccy\":\"USD\",\"I_EntityID\":\"1\",\"I_ProductCode\":\"BOND\"}", "BandNotional", "ID:bigint,BandCode", "3,N1", "BandCode>N1<")]
        [InlineData("DB_Get_DeltaBand", "{\"I_CcyPair\":\"USDSGD\",\"I_EntityID\":\"1\",\"ProductCode\":\"BOND\",\"ProductID\":\"9\"}", "banddelta", "ID:bigint,BandCode", "4,D1", "BandCode>D1<")]
        [InlineData("DB_ValidateCustomerStatus", "\"C7\"", "CustomerDetails", "CustomerActivationFlag,DisabledFlag", "Y,0", "CustomerActivationFlag>Y<")]
        [InlineData("Get_Active_Books", "{\"DealerId\":\"D1\",\"Entity_Id\":\"1\"}", "DealerDetails", "BookName,BookId", "Gov,B9", "BookId>B9<")]
        [InlineData("FillInputBy", "\"ops\"", "Login_RM_Map", "dealername,dealerid", "Ann,D2", "dealername>Ann<")]
        [InlineData("Get_NMID_BSDirection", "\"Q1\"", "Note_Master", "Note_Master_Id,RFQ_BuySell", "12,SELL", "RFQ_BuySell>SELL<")]
        [InlineData("Get_Total_Remaining_Inventory_Bond", "{\"I_strNoteMasterID\":\"12\",\"CustID\":\"C7\"}", "customer_holding_Details", "Net_Nominal_Amount", "7000", "Net_Nominal_Amount>7000<")]
        [InlineData("Get_Note_Master_Data_EQ2", "{\"Ticker\":\"D05\",\"exchange\":\"SGX\"}", "Note_Master", "ISIN,Feedcode", "SG9,D05", "ISIN>SG9<")]
        [InlineData("GET_Prod_Details_For_Pricer", "{\"yieldfrom\":\"\",\"yieldTo\":\"\",\"couponfrom\":\"1\",\"couponTo\":\"5\",\"strMaturiyfrom\":\"\",\"strMaturiyTo\":\"\",\"strOrderby\":\"YIELD\"}",
            "note_master", "Product_Name,Note_Master_Id", "Gov 2030,12", "Product_Name>Gov 2030<")]
        [InlineData("Get_Visit_Likes_Count", "\"12\"", "Product_Likes", "Number_Of_Visits,Note_Master_Id", "40,12", "Number_Of_Visits>40<")]
        [InlineData("GET_RM", "{\"I_vntEntity_Id\":\"1\",\"I_User\":\"ops\",\"I_vntEntity_Name\":\"SG\"}", "Login_RM_Map", "dealername,dealerid", "Ann,D2", "dealername>Ann<")]
        [InlineData("GetPersonalSettings", "{\"strdcdqen\":\"BOND\",\"strloginid\":\"ops\",\"strentityid\":\"\"}", "PersonalSettings", "Login,Book,BookID", "ops,Gov,B9", "BookID>B9<")]
        [InlineData("Get_Customer_Rules", Cust, "customerdetails", "SIRule,CustomerID", "DVP,C7", "SIRule>DVP<")]
        [InlineData("Get_Customer_Accounts", Cust, "customerdetails", "AccountNo,SICurrency,CustomerID", "A-1,USD,C7", "AccountNo>A-1<")]
        [InlineData("Get_CustomerRules_for_Custodian", Cust, "customerdetails", "SIRule,CustomerID", "Custody,C7", "SIRule>Custody<")]
        [InlineData("Get_Fill_Dealer_Details", "{\"I_Entity_id\":\"1\",\"I_User\":\"ops\",\"I_CustomerID\":\"C7\"}", "customerdetails", "dealername,DealerId,BookId,CustomerID", "Ann,D2,B9,C7", "DealerId>D2<")]
        [InlineData("Get_Deal_Details", "\"ND1\"", "Note_deals", "Customer_Name,Nominal_Amount,Note_Deal_Id", "Jane,1000,ND1", "Customer_Name>Jane<")]
        [InlineData("Get_Note_Amount_Sell_Bond", "{\"I_strNoteMasterID\":\"12\",\"CustID\":\"C7\"}", "customer_holding_Details", "Net_Nominal_Amount", "6000", "Net_Nominal_Amount>6000<")]
        [InlineData("Get_Bank_Sum_Inventory", "{\"Note_Master_Id\":\"12\",\"BS_Direction\":\"SELL\"}", "Note_Order_RM", "Total_Limit_Inventory,BS_Direction", "9000,SELL", "Total_Limit_Inventory>9000<")]
        [InlineData("Get_Note_Remaining_Issue_Size", "\"12\"", "note_deals", "Remaining_Issue,Maximum_Issue_Size", "4000,10000", "Remaining_Issue>4000<")]
        [InlineData("Get_Template_Data", "{\"template_Id\":\"5\",\"TemplateName\":\"BondT\",\"Template_SrNo\":\"1\"}", "BondT", "Face_Value,Sr_No", "100,1", "Face_Value>100<")]
        [InlineData("Get_App_Tbl_Values", "{\"template_Code\":\"BondT\",\"sr_no\":\"1\"}", "BondT", "REDEMP_CRNCY,Sr_No", "USD,1", "REDEMP_CRNCY>USD<")]
        [InlineData("Get_Cust_Portfolio_DefaultAccountNumbers", "{\"Portfolio\":\"P1\",\"customerId\":\"C7\",\"SICurrency\":\"USD\"}", "ssidefinition", "AccountNo,SIDefault", "A-2,Y", "AccountNo>A-2<")]
        [InlineData("Get_Cust_Portfolio_AccountNumbers_CCY", "{\"Portfolio\":\"P1\",\"customerId\":\"C7\",\"AccountNo\":\"A-2\"}", "Get_Customers_SSI_By_Portfolio", "SICurrency,AccountNo", "EUR,A-2", "SICurrency>EUR<")]
        [InlineData("FillInputByUsingCustomer", "{\"I_strLoginID\":\"ops\",\"CustomerId\":\"C7\",\"CustomerName\":\"Jane\"}", "CustomerDetails", "dealername,dealerid", "Bob,D3", "dealername>Bob<")]
        [InlineData("Get_MinNominalAndIncrementAmount", "{\"entity_id\":\"1\",\"ccy\":\"USD\",\"ISIN\":\"XS1\",\"BBG_ID\":\"B1\",\"IndustrySector\":\"GOV\",\"LadderedYN\":\"N\",\"AuctionYN\":\"N\"}",
            "Min_NominalIncrement_SetUp", "Min_Nominal,Min_Increment", "200000,1000", "Min_Increment>1000<")]
        [InlineData("DB_Get_DefaultPersonalSettingsInfo", "{\"sObjectName\":\"BOND\",\"I_UserID\":\"ops\",\"I_EntityID\":\"1\"}", "PersonalSettings", "DepoCcy,Book,LoginName", "USD,Gov,ops", "DepoCcy>USD<")]
        [InlineData("DB_Get_SpecialSpread", "{\"I_EntityID\":\"1\",\"I_NotionalBand\":\"N1\",\"I_MaturityBand\":\"M1\",\"I_YieldBand\":\"Y1\",\"I_DeltaBand\":\"D1\",\"I_CustomerGroup\":\"G\","
            + "\"I_CustomerType\":\"T\",\"I_CustomerName\":\"Jane\",\"I_DealerName\":\"Ann\",\"I_BookName\":\"Gov\",\"bCaptureSpreadsByProduct\":false,\"bCaptureSpreadsByValidDateRange\":false,"
            + "\"TradeDate\":\"05-Mar-2026\",\"I_ProductCode\":\"BOND\",\"I_DepoCcy\":\"USD\",\"I_AltCcy\":\"SGD\",\"I_DealerGroup\":\"\",\"I_CustomerIdType\":\"\",\"I_CustomerRelPckCode\":\"\","
            + "\"I_CustomerStaffIndicator\":\"N\",\"I_Location\":\"SG\"}", "SpecialSpread", "SalesSpread,Remarks", "0.5,tier", "Remarks>tier<")]
        [InlineData("Get_Dealers_Reassign", "{\"L_ID\":\"ops\",\"tokenid\":\"T1\"}", "Login", "Dealers", "bob", "Dealers>bob<")]
        [InlineData("Get_Loan_Order_Details", "\"R1\"", "GetFundLoanDetails", "PARAM1,PARAM2", "L5,500", "PARAM1>L5<")]
        [InlineData("Get_Callback_Cust_Details", "\"R1\"", "note_order_rm", "CustomerName,ro_id", "Jane,R1", "CustomerName>Jane<")]
        public void TableLookups_AnswerTheRowsOfTheirTable(string operation, string json, string table, string header, string row, string answer)
        {
            // The header marks typed columns with ":type", for example "DecimalRate:bigint";
            // untyped columns are given as text.
            _b.Rows(table, header, row);

            Assert.Contains(answer, Post(operation, json));
            // Only the table name is checked in the SQL, so these cases cover which table is read,
            // not how it is filtered.
            Assert.Contains(table, _b.SqlOutput);
        }

        /// <summary>
        /// Used by the three customerdetails cases above; the same customer and currency drive
        /// rules, accounts and custodian rules.
        /// </summary>
        private const string Cust = "{\"cust_id\":\"C7\",\"ccy\":\"USD\",\"accType\":\"\",\"Note_Master_ID\":\"\"}";

        // The personal settings of an entity are those of its rows only.
        [Fact]
        public void GetPersonalSettings_OfAnEntity_AnswersItsRows()
        {
            // Two rows for the same login in entities 1 and 2; only the entity 1 book B9 may come
            // back.
            _b.Rows("PersonalSettings", "Login,Book,BookID,PS_Entity_Id", "ops,Gov,B9,1", "ops,Corp,B8,2");

            string body = Post("GetPersonalSettings", "{\"strdcdqen\":\"BOND\",\"strloginid\":\"ops\",\"strentityid\":\"1\"}");
            Assert.Contains("BookID>B9<", body);
            Assert.DoesNotContain("B8", body);
            Assert.Contains("@strentityid=1", _b.SqlOutput);
        }

        [Fact]
        public void CustomerLookups_AnswerTheNameOfTheIdAndTheIdOfTheName()
        {
            // The stand-in answers a file's columns in its order: the asked column first.
            _b.Rows("CustomerDetails", "CustomerName,CustomerID", "Jane Tan,C7");
            Assert.Contains(">Jane Tan<", Post("Get_Customer_Name", "\"C7\""));
            // The table is reseeded with the columns reversed, so the ID is first for the look-up
            // that goes from name to ID.
            _b.Rows("CustomerDetails", "CustomerID,CustomerName", "C7,Jane Tan");
            Assert.Contains(">C7<", Post("Get_Customer_Id", "\"Jane Tan\""));
            // The name goes in as a parameter, spaces included, rather than being spliced into the
            // statement.
            Assert.Contains("Where CustomerName=@strCustomer_Name @strCustomer_Name=Jane Tan", _b.SqlOutput);
        }

        [Fact]
        public void Get_Currency_Order_Level_AnswersTheOrdersCurrency()
        {
            // It was read as an integer, which no currency code is.
            _b.Rows("Note_Order_RM", "Currency,RO_ID", "USD,R1", "EUR,R2");

            // R2 has EUR, so USD shows the filter on RO_ID picked the right order.
            Assert.Contains(">USD<", Post("Get_Currency_Order_Level", "\"R1\""));
            Assert.Contains("Where  RO_ID = @RO_ID @RO_ID=R1", _b.SqlOutput);
        }

        // The writers that pass their arguments to one procedure or statement and answer whether it ran: TokenInsertion_Inventory,
        // pushToken (the procedure it is given), Update_Queue_After_API_Response_Fail, UnlockUserAfterLogOut, update_IPOOrderSuit_Flag,
        // IPO_Suita_status_Deal_details_update, OnScreenNotification_ClearNotification, ReassignDealer, fun_Update_NORM_LoanID, Insert_Collateral_Data.
        [Theory]
        [InlineData("TokenInsertion_Inventory", "{\"Order_id\":\"R1\",\"login_id\":\"ops\"}", "EXEC USP_TokenInsertion_Order_RM_Bonds_Inventory @Order_id=R1 @login_id=ops")]
        [InlineData("pushToken", "{\"strButtonId\":\"B1\",\"strTokenId\":\"T1\",\"sQueuePushSPName\":\"USP_PUSH_NEXT\",\"intNoteMasterID\":\"12\",\"UserID\":\"ops\",\"strRemark\":\"ok\",\"strMessage\":\"m\"}",
            "EXEC USP_PUSH_NEXT @tokenid=T1 @button_id=B1 @Remark=ok @login_ID=ops")]
        [InlineData("Update_Queue_After_API_Response_Fail", "{\"TokenID\":\"R1\",\"Dealer\":\"TIMEOUT\"}", "EXEC SP_CHECK_ORDER_EXCEPTION_QUEUE @RO_ID=R1 @EVENT=TIMEOUT")]
        [InlineData("UnlockUserAfterLogOut", "\"ops\"", "LockStatus   Where LockedBy = @userName @userName=ops")]
        [InlineData("update_IPOOrderSuit_Flag", "{\"flag\":\"Y\",\"ro_id\":\"R1\"}", "set Exotic_Misc5 = @flag where ro_id = @ro_id @flag=Y @ro_id=R1")]
        [InlineData("IPO_Suita_status_Deal_details_update", "{\"NoteMasterId\":\"12\",\"EntityId\":\"1\",\"OrderID\":\"R1\"}", "EXEC Usp_Bond_IPOStatus_DealDetailsUpdate @NoteMasterId=12 @EntityId=1 @OrderID=R1")]
        [InlineData("OnScreenNotification_ClearNotification", "{\"L_ID\":\"ops\",\"WTM_ID\":\"3\"}", "EXEC USP_OnScreenNotification_ClearNotification @Workflow_ID=3 @L_ID=ops")]
        [InlineData("ReassignDealer", "{\"TokenID\":\"T1\",\"Dealer\":\"ann\"}", "set  LockedBy = @Dealer where  ObjectID = @TokenID @TokenID=T1 @Dealer=ann")]
        [InlineData("fun_Update_NORM_LoanID", "{\"Loan_ID\":\"L5\",\"RO_ID\":\"R1\"}", "set  PREM_PAYABLE_PC = @Loan_ID where  RO_ID = @RO_ID @Loan_ID=L5 @RO_ID=R1")]
        [InlineData("Insert_Collateral_Data", "{\"RO_ID\":\"D1\",\"Template_Id\":\"5\",\"Filled_by\":\"ops\"}", "EXEC USP_Insert_CollateralDeals @Note_Deal_Id=D1 @Template_id=5 @Filled_by=ops @RecordExists=N @Mode=SIMULATION")]
        public void Writers_PassTheirArguments(string operation, string json, string sql)
        {
            // A writer answers true once its statement has run; no rows need to be seeded.
            Assert.Contains(">true<", Post(operation, json));
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void SpotRates_AreTheProceduresOutputs()
        {
            // One row serves both look-ups: the ask rate is the second column (1.35) and the bid
            // the first (1.34).
            _b.Rows("Get_Bid_Ask_Rate", "Bid_Rate:float,Ask_Rate:float", "1.34,1.35");
            const string Pair = "{\"I_StandardPair\":\"USDSGD\",\"I_ProductCode\":\"BOND\",\"I_Mode\":\"X\"}";

            Assert.Contains(">1.35<", Post("DB_Get_Spot_Ask_Rate", Pair));
            Assert.Contains(">1.34<", Post("DB_Get_Spot_Bid_Rate", Pair));
            // Both rate look-ups pass the pair and two fixed database names to the same procedure.
            Assert.Contains("EXEC Get_Bid_Ask_Rate @Ccy_Pair=USDSGD @DBDefinition=PelroRioDefinition @DBRates=PelroRioRates", _b.SqlOutput);
        }

        [Fact]
        public void ValidateEuropenCountry_IsTrueWhenTheProcedureFindsTheNationality()
        {
            const string Json = "{\"Nationality_Code\":\"DE\",\"Dealer\":\"x\"}";
            // With no row for the nationality, the answer is false; seeding one row turns it true.
            Assert.Contains(">false<", Post("Validate_Europen_Country_YN", Json));
            _b.Rows("GetEuropeanCountry", "Country_Code", "DE");
            Assert.Contains(">true<", Post("Validate_Europen_Country_YN", Json));
            Assert.Contains("EXEC GetEuropeanCountry @Nationality_Code=DE", _b.SqlOutput);
        }

        [Fact]
        public void UpdateInventoryAmtBonds_AnswersTheBranchInventoryLeft()
        {
            _b.Rows("Update_Remaining_Inventory_Bonds", "Branch_Inventory:float", "2500");

            // CurrentDate in the request reaches the procedure as @I_Date, and Book_ID as
            // @book_ID.
            Assert.Contains(">2500<", Post("UpdateInventoryAmt_Bonds", "{\"NoteMaster_Id\":\"12\",\"Entity_ID\":\"1\",\"CurrentDate\":\"05-Mar-2026\",\"Book_ID\":\"B1\",\"BS_Direction\":\"SELL\"}"));
            Assert.Contains("EXEC Update_Remaining_Inventory_Bonds @NoteMaster_Id=12 @Entity_ID=1 @I_Date=05-Mar-2026 @book_ID=B1 @BS_Direction=SELL", _b.SqlOutput);
        }

        [Fact]
        public void IsOrderExistForProduct_IsTrueWhenTheProductHasOrders()
        {
            // Before any row exists the product has no orders; after a row with Order_Count 2 it
            // has.
            Assert.Contains(">false<", Post("Is_Order_Exist_For_Product", "\"12\""));
            _b.Rows("Note_Order_Product", "Order_Count:int,Note_Master_ID", "2,12");
            Assert.Contains(">true<", Post("Is_Order_Exist_For_Product", "\"12\""));
        }

        // The look-ups that answer one value of their table's first row, or nothing: Get_WFLButtonId_for_callback, DB_Get_BookId,
        // DB_Get_DealerId, DB_Get_CustomerGroup, checkBond_NotEnrichedBBG, Get_Quanto_YN, Get_Issuer_Name, get_IPOFilledAmount,
        // DB_Get_CustomerTaxStatus, DB_Get_CustomerType, Get_Customer_GroupId, Get_Product_Orders_SUM, Get_AverageCost_for_Bond.
        [Theory]
        [InlineData("Get_WFLButtonId_for_callback", "{\"wb_caption\":\"Confirm\",\"product\":\"BOND\"}", "Workflow_Type_Master", "WB_ID,WTM_Code,WB_Caption", "77,BOND,Confirm")]
        [InlineData("DB_Get_BookId", "\"B1\"", "BookDetails", "BookId,BookName", "77,B1")]
        [InlineData("DB_Get_DealerId", "\"D1\"", "DealerDetails", "DealerID,DealerName", "77,D1")]
        [InlineData("DB_Get_CustomerGroup", "\"C7\"", "CustomerGroup", "CustomerGroup,CustomerId", "77,C7")]
        [InlineData("checkBond_NotEnrichedBBG", "\"12\"", "note_master", "prematured_YN,note_master_ID", "77,12")]
        [InlineData("Get_Quanto_YN", "\"5\"", "Template_Master", "misc2,Template_Id", "77,5")]
        [InlineData("Get_Issuer_Name", "\"4\"", "Issuer_master", "issuer_Name,Issuer_id", "77,4")]
        [InlineData("get_IPOFilledAmount", "\"R1\"", "note_order_rm", "TSOX_Filled_Amount,ro_id", "77,R1")]
        [InlineData("DB_Get_CustomerTaxStatus", "\"C7\"", "CustomerDetails", "CustomerStatus,CustomerID", "77,C7")]
        [InlineData("DB_Get_CustomerType", "\"Jane\"", "CustomerDetails", "CustomerType,CustomerName", "77,Jane")]
        [InlineData("Get_Customer_GroupId", "\"C7\"", "CustomerDetails", "Grpid,CustomerID", "77,C7")]
        [InlineData("Get_Product_Orders_SUM", "{\"strNoteMasterId\":\"12\",\"BS_Direction\":\"BUY\"}", "Note_Order_RM", "Utilized_Amount:float", "77")]
        // The stand-in names a SELECT without FROM after the first function it calls: isnull(dbo.Get_AverageCost_for_Security(...), 0).
        [InlineData("Get_AverageCost_for_Bond", "{\"Customer_id\":\"C7\",\"Portfolio\":\"P1\",\"ISIN\":\"XS1\"}", "isnull", "AvgCost:float", "77")]
        public void ValueLookups_AnswerTheFirstRowsValue(string operation, string json, string table, string header, string row)
        {
            // 77 is absent before seeding and present after, so the value comes from the seeded
            // first row and not from the request.
            Assert.DoesNotContain(">77<", Post(operation, json));
            _b.Rows(table, header, row);
            Assert.Contains(">77<", Post(operation, json));
        }

        [Fact]
        public void CheckDealer_IsTrueWhenAnotherDealerHoldsTheToken()
        {
            // ann holds the token: ops asking gets true (someone else holds it), ann asking gets
            // false.
            _b.Rows("lockstatus", "LockedBy", "ann");
            Assert.Contains(">true<", Post("CheckDealer", "{\"TokenID\":\"T1\",\"Dealer\":\"ops\"}"));
            Assert.Contains(">false<", Post("CheckDealer", "{\"TokenID\":\"T1\",\"Dealer\":\"ann\"}"));
        }

        [Fact]
        public void CheckCaptureMarketTradeForIPO_IsTrueWhenTheRetapHasACounterpartyDeal()
        {
            const string Json = "{\"NoteMasterID\":\"12\",\"RetapId\":\"2\"}";
            // No deal row means false; any Note_deals row for the retap turns it true.
            Assert.Contains(">false<", Post("CheckCaptureMarketTradeForIPO", Json));
            _b.Rows("Note_deals", "Note_Deal_Id", "ND1");
            Assert.Contains(">true<", Post("CheckCaptureMarketTradeForIPO", Json));
            Assert.Contains("@NoteMasterID=12 @RetapID=2", _b.SqlOutput);
        }

        [Fact]
        public void ChkLockProduct_TakesAFreeOrderAndNamesAnotherHolder()
        {
            // With no lock row, the order is free: the call answers True and inserts a lock for
            // the caller.
            Assert.Contains(">True<", Post("Chk_LockProduct", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ops\"}"));
            Assert.Contains("Insert into PelroRioCommon..LockStatus", _b.SqlOutput);
            Assert.Contains("@ObjCode=BONDORD @Ro_Id=R1 @strLogin=ops", _b.SqlOutput);

            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,LockedAt:datetime", "BONDORD,R1,ann,2026-03-05 10:15:00");
            // The holder asking again still gets True; any other login gets a message naming the
            // holder and the lock time.
            Assert.Contains(">True<", Post("Chk_LockProduct", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ann\"}"));
            Assert.Contains(">Order is Locked by different User ann At ", Post("Chk_LockProduct", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ops\"}"));
        }

        [Fact]
        public void UnLockOrder_RemovesOnlyTheHoldersLock()
        {
            // The holder is stored as "Ann" and the second call logs in as "ann"; the test expects
            // the match to ignore case.
            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,LockedAt", "BONDORD,R1,Ann,05-Mar-2026");

            Assert.Contains(">Order is Locked for different operation by user Ann At 05-Mar-2026<", Post("UnLock_Order", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ops\"}"));
            // A refused unlock must not delete the lock.
            Assert.DoesNotContain("Delete From", _b.SqlOutput);
            Assert.Contains(">True<", Post("UnLock_Order", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ann\"}"));
            Assert.Contains("Delete From PelroRioCommon..LockStatus  Where ObjectCode = @ObjCode And ObjectID = @Ro_Id @ObjCode=BONDORD @Ro_Id=R1", _b.SqlOutput);
        }

        [Fact]
        public void CheckIfHoliday_IsTrueOnACurrencysWeekendOrHoliday()
        {
            const string Day = "{\"dat\":\"\\/Date(1772668800000)\\/\",\"curr\":\"USD,EUR\"}";
            // No holiday or weekend rows, so the day is a working day.
            Assert.Contains(">false<", Post("checkIfHoliday", Day));
            // The currencies reach the procedures as one quoted-list body (the list reshaped once).
            Assert.Contains("EXEC [Get_HolidayCcyDetails] @HolidayDate=05-Mar-2026 @HolidayCurrencyCsv=USD','EUR", _b.SqlOutput);

            _b.Rows("Get_HolidayCcyDetails", "Holiday_Date", "05-Mar-2026");
            Assert.Contains(">true<", Post("checkIfHoliday", Day));
            // A header with no rows clears the holiday result, so the next true can come only from
            // the weekend rule.
            _b.Rows("Get_HolidayCcyDetails", "Holiday_Date");
            _b.Rows("Get_CcyWeekendDetails", "Weekend_Day", "Thursday");
            Assert.Contains(">true<", Post("checkIfHoliday", Day));
            // The weekend check passes the weekday name, here Thursday, with the same currency
            // list.
            Assert.Contains("EXEC [Get_CcyWeekendDetails] @HolidayDay=Thursday @HolidayCurrencyCsv=USD','EUR", _b.SqlOutput);
        }

        /// <summary>
        /// Nominal_Amount is written with a thousands separator, "1,000", so tests can check it
        /// arrives as 1000.
        /// </summary>
        private const string Order = "{\"Order_Type\":\"Secondary\",\"Product_Name\":\"Gov 2030\",\"No_Of_Shares\":\"10\",\"Nominal_Amount\":\"1,000\",\"Settlement_Amt\":\"995\","
            + "\"Dealer_Cost_PA\":\"0\",\"Dealer_Name\":\"D\",\"Customer_Name\":\"Jane\",\"RM_Name\":\"R\",\"Book_Name\":\"B\",\"Note_Type\":\"BOND\",\"Hard_Margin\":\"0\","
            + "\"Created_By\":\"ops\",\"TSM_Employee_Name\":\"T\",\"Customer_Price_NR\":\"99.5\",\"Minimum_Issue_Size\":\"0\",\"Maximum_Issue_Size\":\"0\","
            + "\"Minimum_Investment_Amount\":\"0\",\"Trigger_Amount_Warning\":\"0\",\"Minimum_Tolerence_Amount\":\"0\",\"Maximum_Tolerence_Amount\":\"0\","
            + "\"TSOX_Partial_YN\":\"NO\",\"Total_Proceeds\":\"995\",\"Exotic_Type\":\"Market\",\"Customer_Yield\":\"\"}";

        /// <summary>
        /// Wraps Order as objSaveXML; directDeal "Y" turns on the direct deal path that also
        /// creates the hedge deal.
        /// </summary>
        private static string SaveOrder(string directDeal)
        {
            return "{\"strCreationMode\":\"NEW\",\"customerID\":\"C7\",\"TemplateId\":\"5\",\"template_SR_No\":\"1\",\"AssetType\":\"BOND\",\"Order_Entry_By\":\"ops\","
                + "\"NOTE_MASTER_ID_FOR_NEW_SP_ADDON\":\"12\",\"TokenInsertionOrderLevelYN\":\"Y\",\"objSaveXML\":" + Order + ",\"O_errOut\":\"\",\"enableDirectDeal\":\"" + directDeal + "\"}";
        }

        [Fact]
        public void SaveOrder_SendsTheOrderXmlAndAnswersTheNewOrderId()
        {
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "R42,");

            Assert.Contains(">R42<", Post("Save_Order", SaveOrder("N")));
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_MultiProductOrderEntry_Save @OrderCreationMode=NEW @xmlNote_Order_Details=<ROOT>", sql);
            // The separator is stripped: "1,000" becomes 1000 in the order XML.
            Assert.Contains("Nominal_Amount =\"1000\"", sql);
            Assert.Contains("@Customer_ID=C7 @Template_ID=5 @Template_SR_No=1 @AssetType=BOND @Order_Entry_By=ops @NOTE_MASTER_ID_FOR_NEW_SP_ADDON=12", sql);

            // A product name holding quotes stays one attribute value.
            Assert.Contains(">R42<", Post("Save_Order", SaveOrder("N").Replace("Gov 2030", "Gov \\\"Green\\\" 2030")));
            // The request's \" is a JSON escape for a plain quote, which the XML must hold as
            // &quot; to keep one attribute value.
            Assert.Contains("Product_Name = \"Gov &quot;Green&quot; 2030\"", _b.SqlOutput);
        }

        [Fact]
        public void SaveOrder_DirectDealSendsTheHedgeXmlWithTheStoredValuesEscaped()
        {
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "R42,");
            _b.Rows("usp_Get_Bond_Order_Details", "RO_ID,BS_Direction,Note_Master_ID,Product_Name,Parent_PO_ID,Nominal_Amount,Created_By,Dealer_Price,Tenor,Currency,Created_At,Issuer_Id,Maturity_Date",
                "R42,BUY,12,AT&T 2030,P1,1000,ops,99.5,5Y,USD,05-Mar-2026,4,05-Mar-2030");
            // The direct deal answers the deal ID D7 from this procedure, not the order ID R42.
            _b.Rows("USP_SP_Generate_Deal_RSP", "O_errOut,DealsCreatedString", ",D7");

            Assert.Contains(">D7<", Post("Save_Order", SaveOrder("Y")));
            Assert.Contains("NH_Product_Name= \"AT&amp;T 2030\"", _b.SqlOutput);
        }

        // A new order has all its shares pending (10 shares for a nominal of 1,000), as it has all its nominal: secondary and
        // primary, one order and bulk.
        [Theory]
        [InlineData("Save_Order", "USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "Secondary", "")]
        [InlineData("Save_Order", "USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "Primary", "")]
        [InlineData("Save_Order_Bulk", "USP_MultiProductOrderEntry_Save_Bulk", "O_strOrderIDBulk,O_errOut", "Secondary", ",\"objStaicBulk\":[]")]
        [InlineData("Save_Order_Bulk", "USP_MultiProductOrderEntry_Save_Bulk", "O_strOrderIDBulk,O_errOut", "Primary", ",\"objStaicBulk\":[]")]
        public void SaveOrder_LeavesAllTheSharesPending(string operation, string procedure, string header, string orderType, string more)
        {
            _b.Rows(procedure, header, "R42,");

            // Only the order type and, for bulk, an empty static list change; the nominal 1,000
            // and 10 shares stay the same in all four cases.
            Assert.Contains(">R42<", Post(operation, SaveOrder("N").Replace("Secondary", orderType).TrimEnd('}') + more + "}"));
            string sql = _b.SqlOutput;
            Assert.Contains("NominalAmt_Pending=\"1000\"", sql);
            Assert.Contains("NoOfShares_Pending =\"10\"", sql);
        }

        [Fact]
        public void SaveOrder_FailsWithTheProceduresError()
        {
            // A non-empty O_errOut, "Limit breached", marks the save as failed even though an
            // order ID came back.
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "R42,Limit breached");

            var (status, body) = _b.PostJson(Url("Save_Order"), SaveOrder("N"));

            // The data layer's fault is wrapped again by the service, so the caller gets WCF's internal fault.
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            // The order ID from the failed save must not leak into the fault body.
            Assert.DoesNotContain("R42", body);
        }

        [Fact]
        public void SaveOrder_EscapesTheIssuerInTheOrderXml()
        {
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "R42,");

            // Note_Issuer is inserted as the first field of the order JSON.
            Assert.Contains(">R42<", Post("Save_Order", SaveOrder("N").Replace("\"Order_Type\"", "\"Note_Issuer\":\"AT&T\",\"Order_Type\"")));
            Assert.Contains("Note_Issuer = \"AT&amp;T\"", _b.SqlOutput);
        }

        [Fact]
        public void SubmitToOrder_SendsTheAmendRequestInATransaction()
        {
            // strOrderNo is padded with spaces; the SQL shows it trimmed to R1.
            Assert.Contains(">true<", Post("Submit_to_Order", "{\"strXML\":" + Order + ",\"sMode\":\"AMEND\",\"strIP\":\"10.0.0.1\",\"strTemplateID\":\"5\","
                + "\"strTemplate_SR_No\":\"1\",\"Order_Entered_By\":\"ops\",\"strOrderNo\":\" R1 \",\"ButtonId\":\"B1\"}"));
            string sql = _b.SqlOutput;
            Assert.Contains("BEGIN TRANSACTION", sql);
            Assert.Contains("EXEC USP_OrderSubmitToAmend @OrderCreationMode=AMEND @xmlNote_Order_Details=<ROOT>", sql);
            // O_errOut goes in as NULL, and the button ID ends the parameter list.
            Assert.Contains("@IP=10.0.0.1 @Template_ID=5 @Template_SR_No=1 @Order_Entry_By=ops @RO_ID=R1 @O_errOut=NULL @ButtonId=B1", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void AmendOrder_RollsBackOnTheProceduresError()
        {
            _b.Rows("USP_OrderAmendAccept", "O_errOut", "Locked");

            // The call is expected to fail with 500 once the procedure reports "Locked".
            var (status, _) = _b.PostJson(Url("Amend_Order"), "{\"strCreationMode\":\"AMEND\",\"strXML\":" + Order + ",\"Login_ID\":\"ops\",\"Ro_ID\":\" R1 \","
                + "\"Reference_Note\":\"n\",\"HoldFundExpiryDate\":\"09-Mar-2026\",\"Verify_At\":\"\",\"ButtonId\":\"B1\"}");

            Assert.Equal(HttpStatusCode.InternalServerError, status);
            string sql = _b.SqlOutput;
            Assert.Contains("@Order_Entry_By=ops @RO_ID=R1 @Reference_Note=n @HoldFundExpiryDate=09-Mar-2026", sql);
            // The procedure's error rolls the transaction back, so no COMMIT may appear.
            Assert.Contains("ROLLBACK TRANSACTION", sql);
            Assert.DoesNotContain("COMMIT", sql);
        }

        [Fact]
        public void GetOnscreenNotificationActionDetails_IsAGetWithItsArgumentsInTheQuery()
        {
            _b.Rows("USP_Get_Onscreen_Notification_Action_Details_NEW", "ONA_Action_Name,Product_Name", "Approve,Gov 2030");

            // Arguments travel in the query string of a GET; the answer is JSON rather than the
            // XML-style body of the posts.
            string body = new WebClient().DownloadString(Url("Get_Onscreen_Notification_Action_Details") + "?count=5&dealType=BOND&LoginID=ops");

            Assert.Contains("\"ONA_Action_Name\":\"Approve\"", body);
            Assert.Contains("EXEC USP_Get_Onscreen_Notification_Action_Details_NEW @Count=5 @DealType=BOND @LoginID=ops", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderAlertJsonOnScreenNotification_IsAGetAnsweringTheUsersCounts()
        {
            _b.Rows("OnScreenNotification_Master", "L_Id,Order_Blotter_NotificationCount", "ops,4");

            // The user's notification counts come back as JSON strings, "4" here.
            Assert.Contains("\"Order_Blotter_NotificationCount\":\"4\"", new WebClient().DownloadString(Url("Get_Order_Alert_JSON_OnScreenNotification") + "?L_ID=ops"));
            Assert.Contains("@L_ID=ops", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderAlertJson_IsAGetAnsweringTheTopOrder()
        {
            _b.Rows("Get_top_orderNumber_For_Bonds", "RO_Id", "R77");

            // The whole body is the top order number as one JSON string.
            Assert.Equal("\"R77\"", new WebClient().DownloadString(Url("Get_Order_Alert_JSON")));
        }
            [Fact]
        public void NextLastCouponDate_TakesTheScheduleDatesUnlessTheStatusIsN()
        {
            const string Json = "{\"settlmentDate\":\"09-Mar-2026\",\"Note_master_Id\":\"12\"}";
            const string Header = "O_Last_Coupon_Date:datetime,O_Next_Coupon_Date:datetime,O_Last_Call_Date:datetime,O_Next_Call_Date:datetime,O_Next_Par_Date:datetime,"
                + "O_Last_Call_Price,O_Next_Call_Price,O_ExDiv_Date:datetime,record_date:datetime,O_Status";
            // O_Status Y marks the schedule dates as valid, so they appear in the answer.
            _b.Rows("USP_GET_Bond_Schedule_Dates_New", Header, "2025-12-01,2026-06-01,2025-01-01,2027-01-01,2030-01-01,100,101,2026-05-25,2026-05-24,Y");

            string body = Post("Bonds_Get_Next_Last_CouponDate", Json);
            // Dates come back in ISO form with a zero time.
            Assert.Contains("Next_Coupon_Date>2026-06-01T00:00:00<", body);
            Assert.Contains("Next_Call_Price>101<", body);
            Assert.Contains("EXEC USP_GET_Bond_Schedule_Dates_New @Note_ID=12 @Settlement_Date=09-Mar-2026", _b.SqlOutput);

            // Same dates with status N: the status is answered but the dates are left out.
            _b.Rows("USP_GET_Bond_Schedule_Dates_New", Header, "2025-12-01,2026-06-01,2025-01-01,2027-01-01,2030-01-01,100,101,2026-05-25,2026-05-24,N");
            body = Post("Bonds_Get_Next_Last_CouponDate", Json);
            Assert.Contains("O_Status>N<", body);
            Assert.DoesNotContain("2026-06-01", body);
        }

        [Fact]
        public void AvgWeightedPrice_TakesTheBuyAndTheSellDealsAverages()
        {
            // With no deals, each average is 0.
            Assert.Contains("Buy_Avg_Price>0<", Post("Get_Avg_Weighted_Price_Buy_Sell", "\"12\""));
            // Each direction comes from its own row: BUY gives 99.5 and SELL gives 98.25, each
            // leaving the other column empty.
            _b.Rows("Note_Deals", "BS_Direction,Weighted_Avg_Price_Buy:float,Weighted_Avg_Price_sell:float", "BUY,99.5,", "SELL,,98.25");

            string body = Post("Get_Avg_Weighted_Price_Buy_Sell", "\"12\"");
            Assert.Contains("Buy_Avg_Price>99.5<", body);
            Assert.Contains("Sell_Avg_Price>98.25<", body);
        }

        [Fact]
        public void BranchAvailAmt_IsTheBooksAllocationLessItsNetOrders()
        {
            // The book's allocation is 1000 and its orders use 300, so 1000 - 300 = 700 is
            // available.
            _b.Rows("Note_Order_RM", "Utilized_Amount:float", "300");
            _b.Rows("Bond_Security_Group_Mapping", "BND_Amount:float", "1000");

            string body = Post("GetBranchAvailAmt", "{\"strBookName\":\"Gov\",\"strNoteMasterId\":\"12\",\"BS_Direction\":\"BUY\",\"strEntityId\":\"1\"}");
            Assert.Contains("dblAvailAmt>700<", body);
            // blnExist is true because the book has an allocation row.
            Assert.Contains("blnExist>true<", body);
            Assert.Contains("@strEntityId=1 @strNoteMasterId=12 @strBookName=Gov", _b.SqlOutput);
        }

        [Fact]
        public void CustPortfolio_ReadsTheSsiOrThePortfolioMappingByTheCustomersFlag()
        {
            // Both sources are seeded at once, so the flag alone decides which one the answer
            // comes from.
            _b.Rows("limit_deals", "portfolio,Facility_Description", "P1,Facility one");
            _b.Rows("ssidefinition", "AccountNo", "A-1");
            _b.Rows("portfolio_account_mapping", "AccountNo", "A-9");
            const string Accounts = "{\"Portfolio\":\"P1\",\"customerId\":\"C7\",\"SICurrency\":\"USD\"}";

            // Flag N: the facility comes from limit_deals and accounts from the SSI definition
            // filtered by currency (A-1).
            _b.Rows("customerdetails_misc", "CDM_PortFolioAccMap", "N");
            Assert.Contains("Facility_Description>Facility one<", Post("Get_Cust_Portfolio", "{\"customerId\":\"C7\",\"SICurrency\":\"USD\"}"));
            Assert.Contains("AccountNo>A-1<", Post("Get_Cust_Portfolio_AccountNumbers", Accounts));
            Assert.Contains("ssd.SICurrency=@SICurrency", _b.SqlOutput);

            // Flag Y: the portfolio and the mapped account A-9 come from the portfolio mapping
            // instead.
            _b.Rows("customerdetails_misc", "CDM_PortFolioAccMap", "Y");
            Assert.Contains("portfolio>P1<", Post("Get_Cust_Portfolio", "{\"customerId\":\"C7\",\"SICurrency\":\"USD\"}"));
            Assert.Contains("AccountNo>A-9<", Post("Get_Cust_Portfolio_AccountNumbers", Accounts));
            Assert.Contains("select FacDesc as Facility_Description", _b.SqlOutput);
        }

        [Fact]
        public void InsertCollateralDetails_AnswersTheNewCollateralDeal()
        {
            // The answer is the CD_ID of the first result row; Message is empty, so the insert
            // succeeded.
            _b.Rows("USP_Insert_CollateralDeals_Bonds", "CD_ID,Message", "CD9,");

            Assert.Contains(">CD9<", Post("Insert_Collateral_Details", "{\"Note_Deal_Id\":\"ND1\",\"ROID\":\"R1\",\"NoteMasterID\":\"12\",\"TemplateId\":\"5\",\"User\":\"ops\","
                + "\"Customer_ID\":\"C7\",\"NominalAmt\":\"1000\",\"ExchRate\":\"1\",\"M_D\":\"M\",\"CD_ID\":\"\",\"Order_LTV\":\"50\",\"Fund_Type\":\"FULLY FUNDED\",\"NoOfUnits\":\"10\",\"bsdirection\":\"BUY\"}"));
            Assert.Contains("EXEC USP_Insert_CollateralDeals_Bonds @NoteDealID=ND1 @ROID=R1 @NoteMasterID=12", _b.SqlOutput);
        }

        [Fact]
        public void InsertCallbackOrdDetails_InsertsANewCallbackAndUpdatesAKnownOne()
        {
            const string Json = "{\"ro_id\":\"R1\",\"callbackdetails\":{\"call_staff_Id\":\"S1\",\"caller_name\":\"Ann\",\"comments\":\"ok\"}}";

            // No callback row exists for R1, so the first call inserts one.
            Assert.Contains(">true<", Post("Insert_Callback_Ord_Details", Json));
            Assert.Contains("Insert into PelroRioCommon..Callback_verification_Details", _b.SqlOutput);
            Assert.Contains("@ref_id=R1 @clbk_staffID=S1", _b.SqlOutput);

            // Once a row for R1 exists, the same request updates it instead.
            _b.Rows("Callback_verification_Details", "CVD_Ref_ID", "R1");
            Assert.Contains(">true<", Post("Insert_Callback_Ord_Details", Json));
            Assert.Contains("CVD_caller_name = @Clbk_Caller", _b.SqlOutput);
        }

        [Fact]
        public void SaveOrderBulk_SendsTheOrderAndItsStaticDataAndAnswersTheBulkId()
        {
            _b.Rows("USP_MultiProductOrderEntry_Save_Bulk", "O_strOrderIDBulk,O_errOut", "B42,");
            // The static data is deliberately untidy: padded name, "NA" rate, "1,000" amounts and
            // "YES" for partial fill.
            const string Static = "{\"RM_Name\":\"R\",\"Customer_Name\":\" Jane \",\"CCY\":\"USD\",\"FX_Rate\":\"NA\",\"Settlement_Amt\":\"1,000\",\"Customer_ID\":\"C7\","
                + "\"Nominal_Amt\":\"1,000\",\"Total_Proceeds\":\"995\",\"TSOX_PartialFill_YN\":\"YES\",\"Accrued_Interest\":\"5\",\"Profit_PNL\":\"0\"}";

            // Two static entries go in the list, the second renamed to Last, so both must appear
            // in the XML.
            string body = Post("Save_Order_Bulk", SaveOrder("N").TrimEnd('}') + ",\"objStaicBulk\":[" + Static + "," + Static.Replace("Jane", "Last") + "]}");
            Assert.Contains(">B42<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_MultiProductOrderEntry_Save_Bulk @OrderCreationMode=NEW @xmlNote_Order_Details=<ROOT>", sql);
            // The padded " Jane " is stored trimmed.
            Assert.Contains("<Customer_Name>Jane</Customer_Name>", sql);
            Assert.Contains("<Customer_Name>Last</Customer_Name>", sql);
            // "NA" becomes an empty FX_Rate and "1,000" becomes 1000.
            Assert.Contains("<FX_Rate></FX_Rate><Settlement_Amt>1000</Settlement_Amt>", sql);
            // "YES" becomes Y.
            Assert.Contains("<TSOX_Partial_YN>Y</TSOX_Partial_YN>", sql);
        }

        [Fact]
        public void SaveOrderBulk_DirectDealOfANewRmCodeInsertsItsCounterpartyWithThePortfoliosUnderTheirColumns()
        {
            // The settings are changed for this test only; the finally block below puts the
            // defaults back even when an assertion fails.
            _b.Settings("capturesalesandtraderportfolioatcounterpartysetup,NY,3,N");
            try
            {
                _b.Rows("USP_MultiProductOrderEntry_Save_Bulk", "O_strOrderIDBulk,O_errOut", "B42,");
                // The order read back lacks ISIN, so the save stops right after the counterparty insert (no trade report).
                _b.Rows("usp_Get_Bond_Order_Details_Bulk", "RO_ID", "B42");
                // A SysColumns row adds Bloomberg_Code, which must be appended to the counterparty
                // insert's columns.
                _b.Rows("SysColumns", "COLUMN_NAME", "Bloomberg_Code");

                // The status is not checked; only the SQL sent up to the counterparty insert
                // matters here.
                _b.PostJson(Url("Save_Order_Bulk"), SaveOrder("Y").TrimEnd('}').Replace("\"Order_Type\"", "\"RM_Addon_Info\":\"RM7\",\"Entity_ID\":\"3\",\"Order_Type\"")
                    + ",\"objStaicBulk\":[]}");

                string sql = _b.SqlOutput;
                Assert.Contains("@Cpty=RM7", sql);
                // The portfolios sit between Misc5 and the extra column, each under its own column
                // name.
                Assert.Contains("Misc1,Misc5  ,CM_Portfolio_Sales, CM_Portfolio_Trader  ,Bloomberg_Code", sql);
                Assert.Matches("@Misc1, @Misc5\\s+, @CM_Portfolio_Sales, @CM_Portfolio_Trader\\s+,@Bloomberg_Code", sql);
            }
            finally
            {
                _b.Settings();
            }
        }

        [Fact]
        public void SaveOrderBulkEq_SavesAnOrderOfTheKnownTicker()
        {
            // The ticker D05 is found in Note_Master, so its ID 12 is placed in the order XML.
            _b.Rows("Note_Master", "Note_Master_id,Template_id,Template_Sr_No,FeedCode", "12,5,1,D05");
            _b.Rows("USP_Equities_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "R77,");

            Assert.Contains(">R77<", Post("Save_Order_Bulk_EQ", "{\"Product_Name\":\"D05\",\"Exchange\":\"SGX\",\"Currency\":\"SGD\",\"Nominal_Amount\":\"1,000\","
                + "\"Settlement_Amt\":\"995\",\"Created_By\":\"ops\",\"Order_Type\":\"Market\"}"));
            string sql = _b.SqlOutput;
            // The ticker goes to the look-up as @securityid, along with its exchange and currency.
            Assert.Contains("@securityid=D05 @Exchange=SGX @currency=SGD", sql);
            Assert.Contains("EXEC USP_Equities_MultiProductOrderEntry_Save @OrderCreationMode=NEW_SP @xmlNote_Order_Details=<ROOT> <Note_Order_Details  Note_Master_Id = \"12\"", sql);
        }

        [Fact]
        public void SubmitToAmmendCancelOrderDirect_SubmitsThenAcceptsTheAmendInATransaction()
        {
            Assert.Contains(">true<", Post("Submit_To_Ammend_Cancel_Order_Direct", "{\"strXML\":" + Order + ",\"sMode\":\"AMEND\",\"strIP\":\"10.0.0.1\",\"strTemplateID\":\"5\","
                + "\"strTemplate_SR_No\":\"1\",\"Order_Entered_By\":\"ops\",\"strOrderNo\":\" R1 \",\"Reference_Note\":\"n\",\"HoldFundExpiryDate\":\"09-Mar-2026\",\"Verify_At\":\"\","
                + "\"sModeDirect\":\"DIRECT\",\"strButtonId\":\"B1\",\"strTokenId\":\"T1\",\"sQueuePushSPName\":\"\",\"intNoteMasterID\":\"12\",\"strRemark\":\"\",\"strMessage\":\"\"}"));
            string sql = _b.SqlOutput;
            // The submit runs first with the request mode AMEND, then the accept with sModeDirect.
            Assert.Contains("EXEC USP_OrderSubmitToAmend @OrderCreationMode=AMEND", sql);
            Assert.Contains("EXEC USP_OrderAmendAccept @OrderCreationMode=DIRECT", sql);
            // The padded order number again reaches the accept as R1.
            Assert.Contains("@Order_Entry_By=ops @RO_ID=R1 @Reference_Note=n @HoldFundExpiryDate=09-Mar-2026", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }
    }
}
