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
            return _b.Address("007_PelroRioServicesBondsOrderEntry", "PelroRio_Bonds_OrderEntry") + "/" + operation;
        }

        private string Post(string operation, string json)
        {
            var (status, body) = _b.PostJson(Url(operation), json);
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
            _b.Rows(procedure, column, value);

            Assert.Contains(column + ">" + value + "<", Post(operation, json));
            Assert.Contains("EXEC " + procedure + " " + args, _b.SqlOutput);
        }

        // The look-ups that read one table and answer its rows: Get_CCY_Data, DB_Get_CCY_Rounding, Get_Product_Class_ID,
        // Get_Entity_Details, Get_Customer_Tier, DB_Get_Party_ID_Of_SGX, Get_Selected_TemplateName, Get_CounterPartyDetails,
        // Get_Callback_Common_Data, Get_Caller_LoginDetails, Get_LockProduct_Details, Get_FilledAmt_LeavesQty, Get_Common_Data_Val,
        // Get_Callback_Ord_Details, DB_Get_DeletionReason, DB_Get_YieldBand, DB_Get_MaturityBand, DB_Get_NotionalBand, DB_Get_DeltaBand,
        // DB_ValidateCustomerStatus, Get_Active_Books, FillInputBy, Get_NMID_BSDirection, Get_Total_Remaining_Inventory_Bond, Get_Note_Master_Data_EQ2.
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
        public void TableLookups_AnswerTheRowsOfTheirTable(string operation, string json, string table, string header, string row, string answer)
        {
            _b.Rows(table, header, row);

            Assert.Contains(answer, Post(operation, json));
            Assert.Contains(table, _b.SqlOutput);
        }

        [Fact]
        public void CustomerLookups_AnswerTheNameOfTheIdAndTheIdOfTheName()
        {
            // The stand-in answers a file's columns in its order: the asked column first.
            _b.Rows("CustomerDetails", "CustomerName,CustomerID", "Jane Tan,C7");
            Assert.Contains(">Jane Tan<", Post("Get_Customer_Name", "\"C7\""));
            _b.Rows("CustomerDetails", "CustomerID,CustomerName", "C7,Jane Tan");
            Assert.Contains(">C7<", Post("Get_Customer_Id", "\"Jane Tan\""));
            Assert.Contains("Where CustomerName=@strCustomer_Name @strCustomer_Name=Jane Tan", _b.SqlOutput);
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
            Assert.Contains(">true<", Post(operation, json));
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void SpotRates_AreTheProceduresOutputs()
        {
            _b.Rows("Get_Bid_Ask_Rate", "Bid_Rate:float,Ask_Rate:float", "1.34,1.35");
            const string Pair = "{\"I_StandardPair\":\"USDSGD\",\"I_ProductCode\":\"BOND\",\"I_Mode\":\"X\"}";

            Assert.Contains(">1.35<", Post("DB_Get_Spot_Ask_Rate", Pair));
            Assert.Contains(">1.34<", Post("DB_Get_Spot_Bid_Rate", Pair));
            Assert.Contains("EXEC Get_Bid_Ask_Rate @Ccy_Pair=USDSGD @DBDefinition=PelroRioDefinition @DBRates=PelroRioRates", _b.SqlOutput);
        }

        [Fact]
        public void ValidateEuropenCountry_IsTrueWhenTheProcedureFindsTheNationality()
        {
            const string Json = "{\"Nationality_Code\":\"DE\",\"Dealer\":\"x\"}";
            Assert.Contains(">false<", Post("Validate_Europen_Country_YN", Json));
            _b.Rows("GetEuropeanCountry", "Country_Code", "DE");
            Assert.Contains(">true<", Post("Validate_Europen_Country_YN", Json));
            Assert.Contains("EXEC GetEuropeanCountry @Nationality_Code=DE", _b.SqlOutput);
        }

        [Fact]
        public void UpdateInventoryAmtBonds_AnswersTheBranchInventoryLeft()
        {
            _b.Rows("Update_Remaining_Inventory_Bonds", "Branch_Inventory:float", "2500");

            Assert.Contains(">2500<", Post("UpdateInventoryAmt_Bonds", "{\"NoteMaster_Id\":\"12\",\"Entity_ID\":\"1\",\"CurrentDate\":\"05-Mar-2026\",\"Book_ID\":\"B1\",\"BS_Direction\":\"SELL\"}"));
            Assert.Contains("EXEC Update_Remaining_Inventory_Bonds @NoteMaster_Id=12 @Entity_ID=1 @I_Date=05-Mar-2026 @book_ID=B1 @BS_Direction=SELL", _b.SqlOutput);
        }

        [Fact]
        public void IsOrderExistForProduct_IsTrueWhenTheProductHasOrders()
        {
            Assert.Contains(">false<", Post("Is_Order_Exist_For_Product", "\"12\""));
            _b.Rows("Note_Order_Product", "Order_Count:int,Note_Master_ID", "2,12");
            Assert.Contains(">true<", Post("Is_Order_Exist_For_Product", "\"12\""));
        }

        // The look-ups that answer one value of their table's first row, or nothing: Get_WFLButtonId_for_callback, DB_Get_BookId,
        // DB_Get_DealerId, DB_Get_CustomerGroup, checkBond_NotEnrichedBBG, Get_Quanto_YN, Get_Issuer_Name, get_IPOFilledAmount,
        // DB_Get_CustomerTaxStatus, DB_Get_CustomerType.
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
        public void ValueLookups_AnswerTheFirstRowsValue(string operation, string json, string table, string header, string row)
        {
            Assert.DoesNotContain(">77<", Post(operation, json));
            _b.Rows(table, header, row);
            Assert.Contains(">77<", Post(operation, json));
        }

        [Fact]
        public void CheckDealer_IsTrueWhenAnotherDealerHoldsTheToken()
        {
            _b.Rows("lockstatus", "LockedBy", "ann");
            Assert.Contains(">true<", Post("CheckDealer", "{\"TokenID\":\"T1\",\"Dealer\":\"ops\"}"));
            Assert.Contains(">false<", Post("CheckDealer", "{\"TokenID\":\"T1\",\"Dealer\":\"ann\"}"));
        }

        [Fact]
        public void CheckCaptureMarketTradeForIPO_IsTrueWhenTheRetapHasACounterpartyDeal()
        {
            const string Json = "{\"NoteMasterID\":\"12\",\"RetapId\":\"2\"}";
            Assert.Contains(">false<", Post("CheckCaptureMarketTradeForIPO", Json));
            _b.Rows("Note_deals", "Note_Deal_Id", "ND1");
            Assert.Contains(">true<", Post("CheckCaptureMarketTradeForIPO", Json));
            Assert.Contains("@NoteMasterID=12 @RetapID=2", _b.SqlOutput);
        }

        [Fact]
        public void ChkLockProduct_TakesAFreeOrderAndNamesAnotherHolder()
        {
            Assert.Contains(">True<", Post("Chk_LockProduct", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ops\"}"));
            Assert.Contains("Insert into PelroRioCommon..LockStatus", _b.SqlOutput);
            Assert.Contains("@ObjCode=BONDORD @Ro_Id=R1 @strLogin=ops", _b.SqlOutput);

            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,LockedAt:datetime", "BONDORD,R1,ann,2026-03-05 10:15:00");
            Assert.Contains(">True<", Post("Chk_LockProduct", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ann\"}"));
            Assert.Contains(">Order is Locked by different User ann At ", Post("Chk_LockProduct", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ops\"}"));
        }

        [Fact]
        public void UnLockOrder_RemovesOnlyTheHoldersLock()
        {
            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,LockedAt", "BONDORD,R1,Ann,05-Mar-2026");

            Assert.Contains(">Order is Locked for different operation by user Ann At 05-Mar-2026<", Post("UnLock_Order", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ops\"}"));
            Assert.DoesNotContain("Delete From", _b.SqlOutput);
            Assert.Contains(">True<", Post("UnLock_Order", "{\"Ro_Id\":\"R1\",\"ObjCode\":\"BONDORD\",\"Login\":\"ann\"}"));
            Assert.Contains("Delete From PelroRioCommon..LockStatus  Where ObjectCode = @ObjCode And ObjectID = @Ro_Id @ObjCode=BONDORD @Ro_Id=R1", _b.SqlOutput);
        }

        [Fact]
        public void CheckIfHoliday_IsTrueOnACurrencysWeekendOrHoliday()
        {
            const string Day = "{\"dat\":\"\\/Date(1772668800000)\\/\",\"curr\":\"USD,EUR\"}";
            Assert.Contains(">false<", Post("checkIfHoliday", Day));
            // The currencies reach the procedures as one quoted-list body (the list reshaped once).
            Assert.Contains("EXEC [Get_HolidayCcyDetails] @HolidayDate=05-Mar-2026 @HolidayCurrencyCsv=USD','EUR", _b.SqlOutput);

            _b.Rows("Get_HolidayCcyDetails", "Holiday_Date", "05-Mar-2026");
            Assert.Contains(">true<", Post("checkIfHoliday", Day));
            _b.Rows("Get_HolidayCcyDetails", "Holiday_Date");
            _b.Rows("Get_CcyWeekendDetails", "Weekend_Day", "Thursday");
            Assert.Contains(">true<", Post("checkIfHoliday", Day));
            Assert.Contains("EXEC [Get_CcyWeekendDetails] @HolidayDay=Thursday @HolidayCurrencyCsv=USD','EUR", _b.SqlOutput);
        }

        private const string Order = "{\"Order_Type\":\"Secondary\",\"Product_Name\":\"Gov 2030\",\"No_Of_Shares\":\"10\",\"Nominal_Amount\":\"1,000\",\"Settlement_Amt\":\"995\","
            + "\"Dealer_Cost_PA\":\"0\",\"Dealer_Name\":\"D\",\"Customer_Name\":\"Jane\",\"RM_Name\":\"R\",\"Book_Name\":\"B\",\"Note_Type\":\"BOND\",\"Hard_Margin\":\"0\","
            + "\"Created_By\":\"ops\",\"TSM_Employee_Name\":\"T\",\"Customer_Price_NR\":\"99.5\",\"Minimum_Issue_Size\":\"0\",\"Maximum_Issue_Size\":\"0\","
            + "\"Minimum_Investment_Amount\":\"0\",\"Trigger_Amount_Warning\":\"0\",\"Minimum_Tolerence_Amount\":\"0\",\"Maximum_Tolerence_Amount\":\"0\","
            + "\"TSOX_Partial_YN\":\"NO\",\"Total_Proceeds\":\"995\",\"Exotic_Type\":\"Market\",\"Customer_Yield\":\"\"}";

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
            Assert.Contains("Nominal_Amount =\"1000\"", sql);
            Assert.Contains("@Customer_ID=C7 @Template_ID=5 @Template_SR_No=1 @AssetType=BOND @Order_Entry_By=ops @NOTE_MASTER_ID_FOR_NEW_SP_ADDON=12", sql);
        }

        [Fact]
        public void SaveOrder_FailsWithTheProceduresError()
        {
            _b.Rows("USP_MultiProductOrderEntry_Save", "O_strOrderID,O_errOut", "R42,Limit breached");

            var (status, body) = _b.PostJson(Url("Save_Order"), SaveOrder("N"));

            // The data layer's fault is wrapped again by the service, so the caller gets WCF's internal fault.
            Assert.Equal(HttpStatusCode.InternalServerError, status);
            Assert.DoesNotContain("R42", body);
        }

        [Fact]
        public void SubmitToOrder_SendsTheAmendRequestInATransaction()
        {
            Assert.Contains(">true<", Post("Submit_to_Order", "{\"strXML\":" + Order + ",\"sMode\":\"AMEND\",\"strIP\":\"10.0.0.1\",\"strTemplateID\":\"5\","
                + "\"strTemplate_SR_No\":\"1\",\"Order_Entered_By\":\"ops\",\"strOrderNo\":\" R1 \",\"ButtonId\":\"B1\"}"));
            string sql = _b.SqlOutput;
            Assert.Contains("BEGIN TRANSACTION", sql);
            Assert.Contains("EXEC USP_OrderSubmitToAmend @OrderCreationMode=AMEND @xmlNote_Order_Details=<ROOT>", sql);
            Assert.Contains("@IP=10.0.0.1 @Template_ID=5 @Template_SR_No=1 @Order_Entry_By=ops @RO_ID=R1 @O_errOut=NULL @ButtonId=B1", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void AmendOrder_RollsBackOnTheProceduresError()
        {
            _b.Rows("USP_OrderAmendAccept", "O_errOut", "Locked");

            var (status, _) = _b.PostJson(Url("Amend_Order"), "{\"strCreationMode\":\"AMEND\",\"strXML\":" + Order + ",\"Login_ID\":\"ops\",\"Ro_ID\":\" R1 \","
                + "\"Reference_Note\":\"n\",\"HoldFundExpiryDate\":\"09-Mar-2026\",\"Verify_At\":\"\",\"ButtonId\":\"B1\"}");

            Assert.Equal(HttpStatusCode.InternalServerError, status);
            string sql = _b.SqlOutput;
            Assert.Contains("@Order_Entry_By=ops @RO_ID=R1 @Reference_Note=n @HoldFundExpiryDate=09-Mar-2026", sql);
            Assert.Contains("ROLLBACK TRANSACTION", sql);
            Assert.DoesNotContain("COMMIT", sql);
        }

        [Fact]
        public void GetOnscreenNotificationActionDetails_IsAGetWithItsArgumentsInTheQuery()
        {
            _b.Rows("USP_Get_Onscreen_Notification_Action_Details_NEW", "ONA_Action_Name,Product_Name", "Approve,Gov 2030");

            string body = new WebClient().DownloadString(Url("Get_Onscreen_Notification_Action_Details") + "?count=5&dealType=BOND&LoginID=ops");

            Assert.Contains("\"ONA_Action_Name\":\"Approve\"", body);
            Assert.Contains("EXEC USP_Get_Onscreen_Notification_Action_Details_NEW @Count=5 @DealType=BOND @LoginID=ops", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderAlertJsonOnScreenNotification_IsAGetAnsweringTheUsersCounts()
        {
            _b.Rows("OnScreenNotification_Master", "L_Id,Order_Blotter_NotificationCount", "ops,4");

            Assert.Contains("\"Order_Blotter_NotificationCount\":\"4\"", new WebClient().DownloadString(Url("Get_Order_Alert_JSON_OnScreenNotification") + "?L_ID=ops"));
            Assert.Contains("@L_ID=ops", _b.SqlOutput);
        }

        [Fact]
        public void GetOrderAlertJson_IsAGetAnsweringTheTopOrder()
        {
            _b.Rows("Get_top_orderNumber_For_Bonds", "RO_Id", "R77");

            Assert.Equal("\"R77\"", new WebClient().DownloadString(Url("Get_Order_Alert_JSON")));
        }
    }
}
