/*
 * Checks the multi-blotter hedge entry SOAP service one operation at a time. Each test gives the
 * tables or procedures it needs their rows, calls an operation with an XML body, and then checks
 * both the answer and the SQL text the back end recorded in SqlOutput. Send builds the call, and
 * Call also requires HTTP 200 and returns the body. Theories group the operations that follow one
 * pattern: procedure writers, procedure look-ups, table look-ups and single-row updates. Single
 * facts cover operations with branches, such as product locking, customer-deal re-pricing,
 * time-zone conversion and the hedge interface export requests.
 */
using System;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>177_PelroRioServicesMultiBlotterHedg: the multi-blotter hedge entry service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MultiBlotterHedgeEntryTests
    {
        private readonly BackEndFixture _b;

        public MultiBlotterHedgeEntryTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Send(string operation, string body)
        {
            // Within this class only Call uses Send; it returns the status without checking it.
            return _b.Soap(_b.Address("177_PelroRioServicesMultiBlotterHedg", "MultiBlotterHedgeEntry"), "IMultiBlotterHedgeEntry", operation, body);
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            // The answer is passed as the assertion message, so the fault text shows when a call
            // fails.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The writers that pass their arguments to one procedure and answer whether it ran: Assign_And_Lock_Orders,
        // TSOXRepairOrderUpdate, TSOXRepairCancelOrder, TSOXRepairOrderQueueMovements, Insert_NoteDeal_AuditTrail,
        // Cancel_Customer_Trades, ExpiredUnblockFailed_Bonds/_CD/_TBill, BlockUnblockSuccess_CD/_TBill, Update_SpotPrice,
        // Update_Counterparty_Order_And_Rst_Customer_Deal (the deal's figures as one XML);
        // and the end-of-day jobs that answer nothing: ResumePartFillCustomerOrder, AutoTradeConfirmation,
        // MidAutoTradeConfirmation, ExpireIndPriceRequest.
        [Theory]
        [InlineData("Assign_And_Lock_Orders", "<loginID>ops</loginID><DealNo>D1</DealNo>", "EXEC usp_TokenMovement_And_Locking_Of_Orders_TSOX @LoginID=ops @DealNo=D1", "Result>true<")]
        [InlineData("TSOXRepairOrderUpdate", "<MO_ID>M1</MO_ID>", "EXEC USP_TSOXRepair_Update_OrderNominals @RO_ID=M1", "Result>true<")]
        [InlineData("TSOXRepairCancelOrder", "<MO_ID>M1</MO_ID><PartialCancelFlag>Y</PartialCancelFlag><Remark>late</Remark><FilledBy>ops</FilledBy>",
            "EXEC usp_TSOXRepair_Update_Cancel @RO_ID=M1 @PartialCancelFlag=Y @Remark=late @FilledBy=ops", "Result>true<")]
        [InlineData("TSOXRepairOrderQueueMovements", "<MO_ID>M1</MO_ID><Userid>ops</Userid>", "EXEC USP_PUSH_NEXT_TSOXRepair_Nominal_WRAPPER @RO_ID=M1 @UserID=ops", "Result>true<")]
        [InlineData("Insert_NoteDeal_AuditTrail", "<DealID>D1</DealID><OldNewValue>a|b</OldNewValue><UserID>ops</UserID><auditID>5</auditID>",
            "EXEC UCP_NoteDeals_AuditTrail @NoteDealID=D1 @OldNewValue=a|b @LoginID=ops @AuditID=5", "Result>true<")]
        [InlineData("Cancel_Customer_Trades", "<strCSVROID>R1,R2</strCSVROID><strUserID>ops</strUserID>", "EXEC usp_Bond_Cancel_CustomerTrade @strCSVROID=R1,R2 @login_ID=ops", "Result>true<")]
        [InlineData("ExpiredUnblockFailed_Bonds", "<RefNo>F1</RefNo>", "EXEC USP_FundReleaseFailed_Bonds @RefNo=F1", "Result>true<")]
        [InlineData("ExpiredUnblockFailed_CD", "<RefNo>F2</RefNo><OrdType>B</OrdType>", "EXEC USP_FundReleaseFailed_CD @RefNo=F2 @OrdType=B", "Result>true<")]
        [InlineData("ExpiredUnblockFailed_TBill", "<RefNo>F3</RefNo><OrdType>S</OrdType>", "EXEC USP_FundReleaseFailed_TBill @RefNo=F3 @OrdType=S", "Result>true<")]
        [InlineData("BlockUnblockSuccess_CD", "<RefNo>F4</RefNo><ButtonID>BLK</ButtonID>", "EXEC USP_FundBlockUnblockSuccess_CD @RefNo=F4 @ButtonID=BLK", "Result>true<")]
        [InlineData("BlockUnblockSuccess_TBill", "<RefNo>F5</RefNo><ButtonID>UBL</ButtonID>", "EXEC USP_FundBlockUnblockSuccess_TBill @RefNo=F5 @ButtonID=UBL", "Result>true<")]
        [InlineData("Update_SpotPrice", "<strROID>R1</strROID><strupdatespotPrice>101.5</strupdatespotPrice><dblCloseRate>MID</dblCloseRate>",
            "EXEC USP_SP_UPDATE_SPOTLIMIT_PRICES @CommonDBName=PelroRioCommon @RatesDBName=PelroRioCommon @RO_ID=R1 @ClosingPriceType=MID @CloseRate=101.5", "Result>true<")]
        [InlineData("ResumePartFillCustomerOrder", "<Entity_Code>SG</Entity_Code>", "EXEC USP_Get_PartFillCustomerOrders @Entity_Code=SG", "ResumePartFillCustomerOrderResponse")]
        [InlineData("AutoTradeConfirmation", "<Entity_Code>SG</Entity_Code>", "EXEC USP_Get_DoneTrades @Entity_Code=SG", "AutoTradeConfirmationResponse")]
        [InlineData("MidAutoTradeConfirmation", "<Entity_Code>SG</Entity_Code><CutOffTime>12:00</CutOffTime>", "EXEC USP_Get_MidDayDoneTrades @Entity_Code=SG @Time=12:00", "MidAutoTradeConfirmationResponse")]
        [InlineData("ExpireIndPriceRequest", "<Entity_Code>SG</Entity_Code>", "EXEC USP_EndOfDay_Ind_Price_Expiry @Entity_Code=SG", "ExpireIndPriceRequestResponse")]
        [InlineData("Update_Counterparty_Order_And_Rst_Customer_Deal", "<MO_ID>M1</MO_ID><cptyNominalAmount>1000</cptyNominalAmount><cptyNoOfShares>10</cptyNoOfShares>"
            + "<strExecutionPrice>99.5</strExecutionPrice><strSettlementAmt>995</strSettlementAmt><strInterestAmt>5</strInterestAmt><strCustDealIDcsv>D1,D2</strCustDealIDcsv>"
            + "<strCPTYNominal>1000</strCPTYNominal><strCPTYNoteDeal_IDDeleteCSV>D3</strCPTYNoteDeal_IDDeleteCSV><SettlDate>09-Mar-2026</SettlDate>",
            "EXEC USP_TSOX_Update_Counterparty_Order_And_Reset_Customer_Deal @MO_ID=M1 @DealDetails_XML=<ROOT><DealDetails><NominalAmt>1000</NominalAmt><NoOfShares>10</NoOfShares>"
            + "<ExecutionPrice>99.5</ExecutionPrice><SettlementAmt>995</SettlementAmt><InterestAmt>5</InterestAmt><SettlementDate>09-Mar-2026</SettlementDate></DealDetails></ROOT>"
            + " @Cust_Deal_ID_csv=D1,D2 @CPTYNominal=1000 @CPTYNoteDeal_IDDeleteCSV=D3", "Result>true<")]
        public void ProcedureWriters_PassTheirArguments(string operation, string body, string sql, string answer)
        {
            // "Result>true<" matches the tail of any element whose name ends in Result, so a
            // single expected answer serves every writer. The end-of-day jobs answer nothing, so
            // for them only the response element's name is checked.
            Assert.Contains(answer, Call(operation, body));
            // SqlOutput is read after the call, so it includes the statement this operation
            // issued. For Update_SpotPrice the expected text maps strupdatespotPrice to @CloseRate
            // and dblCloseRate to @ClosingPriceType.
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The look-ups that pass their arguments to one procedure and answer its rows: GetUnitedTradedBondDetails,
        // FreezeCustomerOrder, FreezeCustomerOrder_CD, FreezeCustomerOrder_TBill, Get_Sorted_Counterparty_DealsDetails,
        // GetUpdateTicketDealDetails, Get_Aggregated_Orders, Get_Aggregated_Counter_Orders, Get_Aggregated_Other_Orders.
        [Theory]
        [InlineData("GetUnitedTradedBondDetails", "<MO_ID>M1</MO_ID>", "USP_TSOX_Get_AppTableData", "@MO_ID=M1", "Is_PctTraded", "Y")]
        [InlineData("FreezeCustomerOrder", "<Entity_Code>SG</Entity_Code><ExpiryMode>1</ExpiryMode>", "USP_Customer_Get_ExpiredOrders", "@Entity_Code=SG @ExpiryMode=1", "RO_ID", "R7")]
        [InlineData("FreezeCustomerOrder_CD", "<Entity_Code>SG</Entity_Code>", "USP_EndOfDay_Order_Expiry_CD", "@Entity_Code=SG", "RO_ID", "R8")]
        [InlineData("FreezeCustomerOrder_TBill", "<Entity_Code>SG</Entity_Code>", "USP_EndOfDay_Order_Expiry_TBill", "@Entity_Code=SG", "RO_ID", "R9")]
        [InlineData("Get_Sorted_Counterparty_DealsDetails", "<strLadderID>L1</strLadderID>", "usp_TSOX_Get_Counterparty_Deals_Details", "@LadderID=L1", "Note_Deal_Id", "ND1")]
        [InlineData("GetUpdateTicketDealDetails", "<MO_ID>M2</MO_ID>", "USP_Get_Bonds_Counterparty_Order_Details", "@MO_ID=M2", "CounterPartyName", "BRK")]
        [InlineData("Get_Aggregated_Orders", Agg, "Get_Aggregated_Orders", AggSql, "Order_No", "O1")]
        [InlineData("Get_Aggregated_Counter_Orders", Agg, "Get_Aggregated_Counter_Orders", AggSql, "Order_No", "O2")]
        [InlineData("Get_Aggregated_Other_Orders", Agg, "Get_Aggregated_Mapped_Other_Orders", AggSql, "Order_No", "O3")]
        public void ProcedureLookups_AnswerTheRowsOfTheirProcedure(string operation, string body, string procedure, string args, string column, string value)
        {
            // The single row is seeded under the procedure's own name, one column holding one
            // value.
            _b.Rows(procedure, column, value);

            // The answer must carry the row as an element named after its column, so
            // "column>value<" has to appear.
            Assert.Contains(column + ">" + value + "<", Call(operation, body));
            // The arguments must appear in exactly this order and with these names;
            // Get_Aggregated_Other_Orders is expected to run Get_Aggregated_Mapped_Other_Orders
            // and not a procedure of its own name.
            Assert.Contains("EXEC " + procedure + " " + args, _b.SqlOutput);
        }

        /// <summary>
        /// These are consts because attribute arguments must be compile-time constants; Grid
        /// carries the note id 12 and mode OPEN that the grid look-ups share.
        /// </summary>
        private const string Grid = "<I_strNoteMasterID>12</I_strNoteMasterID><Mode>OPEN</Mode>";
        private const string Agg = "<noteMasterID>12</noteMasterID><BuySellDirection>B</BuySellDirection><EntityID>1</EntityID><LoginID>ops</LoginID><RO_ID>R1</RO_ID>";
        private const string AggSql = "@NoteMasterID=12 @BSDirection=B @EntityID=1 @LoginID=ops @ROID=R1";

        // The look-ups that read one table and answer its rows: Get_SchemeCodes, Get_CounterPartyDetails, Get_IssuerDetails,
        // Get_UDFMETADATADetails, Chk_DB_HedgePrice, Chk_DB_LockProduct, Get_Note_Issuer_Date_Offset, Get_ddlSubInvestmentCodeDetails,
        // Get_CombinedDeals, Get_POID_GrdFill_Details_Assigned, Get_POID_GrdFill_Details(_SELL, _SingleROID), Get_BuyOrders_Counterparty,
        // Get_SellOrders_Counterparty, Get_CombinedOrders, Update_OrderDetails_After_Assigned, Get_ProductDetails, GetBondDetails,
        // Get_Note_Master_Data, Get_RFQ_Details.
        [Theory]
        [InlineData("Get_SchemeCodes", "<HomeEntityEntityID>1</HomeEntityEntityID><UserId>ops</UserId><blnLoginFav>false</blnLoginFav>", "Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias", "7,Gold,GLD", "Scheme_Name>Gold<")]
        [InlineData("Get_CounterPartyDetails", "<I_strMode>HEDGE</I_strMode><HomeEntityEntityID>1</HomeEntityEntityID><UserID>ops</UserID><blnLoginFav>true</blnLoginFav>",
            "Counterparty_Master", "CM_ID:bigint,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN", "3,BRK,Broker,B,Y", "CM_Name>Broker<")]
        [InlineData("Get_IssuerDetails", "<HomeEntityEntityID>1</HomeEntityEntityID><UserId>ops</UserId><blnLoginFav>false</blnLoginFav>", "Issuer_Master", "Issuer_ID:bigint,Issuer_Name,Issuer_Code", "4,Bank,BK", "Issuer_Name>Bank<")]
        [InlineData("Get_UDFMETADATADetails", "<I_strTemplate_ID>9</I_strTemplate_ID>", "UDF_META_DATA", "Field_Name,Field_Display_Name", "F1,Field one", "Field_Display_Name>Field one<")]
        [InlineData("Chk_DB_HedgePrice", "<Note_Master_Id>12</Note_Master_Id>", "Note_MTM_Price", "NMP_Ask_Price:float", "99.5", "NMP_Ask_Price>99.5<")]
        [InlineData("Chk_DB_LockProduct", "<Note_Master_Id>12</Note_Master_Id><ObjCode>NOTE</ObjCode>", "LockStatus", "ObjectCode,ObjectID,LockedBy", "NOTE,12,ops", "LockedBy>ops<")]
        [InlineData("Get_Note_Issuer_Date_Offset", "<Note_Master_Id>12</Note_Master_Id>", "note_Master", "Note_Master_Id,Note_Issuer_Date_Offset,Currency", "12,2,USD", "Note_Issuer_Date_Offset>2<")]
        [InlineData("Get_ddlSubInvestmentCodeDetails", "<NH_Investment_Code>IC1</NH_Investment_Code>", "note_master", "Investment_Code,Series_No", "IC1,IC1", "Investment_Code>IC1<")]
        [InlineData("Get_CombinedDeals", "<I_strNoteMasterID>12</I_strNoteMasterID>", "note_deals", "Note_Deal_Id,Customer_Name", "ND7,Jane", "Customer_Name>Jane<")]
        [InlineData("Get_POID_GrdFill_Details_Assigned", "<I_strNoteMasterID>12</I_strNoteMasterID><Mode>A</Mode><UserMode>U</UserMode>", "NOTE_ORDER_RM", "Order_No,Customer_Name", "O5,Jane", "Order_No>O5<")]
        [InlineData("Get_POID_GrdFill_Details", Grid + "<Ro_Id>R6</Ro_Id>", "NOTE_ORDER_RM", "Order_No,Lockedby", "R6,ann", "Lockedby>ann<")]
        [InlineData("Get_POID_GrdFill_Details_SELL", Grid, "NOTE_ORDER_RM", "Order_No,BS_Direction", "R7,SELL", "Order_No>R7<")]
        [InlineData("Get_POID_GrdFill_Details_SingleROID", Grid + "<Ro_Id>R8</Ro_Id>", "CustomerDetails_Misc", "Order_No,OrderType", "R8,LIMIT ORDER", "OrderType>LIMIT ORDER<")]
        [InlineData("Get_BuyOrders_Counterparty", Grid + "<Ro_Id></Ro_Id>", "NOTE_ORDER_RM", "Order_No,Customer_Name", "R9,Bank", "Customer_Name>Bank<")]
        [InlineData("Get_SellOrders_Counterparty", Grid + "<Ro_Id></Ro_Id>", "NOTE_ORDER_RM", "Order_No,Customer_Name", "R10,Fund", "Customer_Name>Fund<")]
        [InlineData("Get_CombinedOrders", Grid + "<Ro_Id></Ro_Id>", "NOTE_ORDER_RM", "Order_No,BS_Direction", "R11,BUY", "BS_Direction>BUY<")]
        [InlineData("Update_OrderDetails_After_Assigned", "<Note_Master_Id>12</Note_Master_Id>", "NOTE_ORDER_RM", "Sub_Investment_Code,Total_Assigned_Amount:float", "IC2,5000", "Total_Assigned_Amount>5000<")]
        [InlineData("Get_ProductDetails", "<I_strNoteMasterID>12</I_strNoteMasterID>", "Note_Master", "Template_Code:bigint,C_Fixing_Frequency", "31,M", "Template_Code>31<")]
        [InlineData("GetBondDetails", "<RO_ID>R1</RO_ID>", "Note_Order_RM", "Entity_ID,Product_ID,Currency", "1,12,SGD", "Currency>SGD<")]
        [InlineData("Get_Note_Master_Data", "<I_strNoteMasterID>12</I_strNoteMasterID>", "Note_Master", "ISIN,Currency", "SG123,SGD", "ISIN>SG123<")]
        [InlineData("Get_RFQ_Details", "<strRfqId>41</strRfqId>", "BOND_Price_Response_Details", "BPRD_OfferPrice,BPRD_BidPrice", "99.6,99.4", "BPRD_BidPrice>99.4<")]
        public void TableLookups_AnswerTheRowsOfTheirTable(string operation, string body, string table, string header, string row, string answer)
        {
            // The header lists column names; a suffix such as ":bigint" or ":float" declares the
            // column's type.
            _b.Rows(table, header, row);

            Assert.Contains(answer, Call(operation, body));
            // Only the table's name is checked in the SQL, so these cases don't pin down the shape
            // of the query.
            Assert.Contains(table, _b.SqlOutput);
        }

        [Fact]
        public void ListLookups_AnswerNothingWhenTheTableHasNoRows()
        {
            // Nothing is seeded for Scheme_Codes in this test, so the answer must not contain a
            // single Scheme_Name element.
            Assert.DoesNotContain("Scheme_Name", Call("Get_SchemeCodes", "<HomeEntityEntityID>1</HomeEntityEntityID><UserId>ops</UserId><blnLoginFav>false</blnLoginFav>"));
        }

        [Fact]
        public void OrderLookups_AnswerTheOrdersFirstValue()
        {
            // The stand-in answers the file's columns: Get_POID reads its alias Product_ID.
            _b.Rows("NOTE_ORDER_RM", "RO_Id,BS_Direction,Product_ID", "R1,S,P9");
            // One lock row keyed by ObjectID R1 answers both CheckOrderLock and
            // GetOrderAssignedToUser with its LockedBy value.
            _b.Rows("LockStatus", "ObjectID,LockedBy", "R1,dealer1");
            // The mapping row links market order M1 to customer order R1, which getCustomerOrderID
            // must return.
            _b.Rows("tsox_order_mapping", "tsox_id,RO_ID", "M1,R1");
            // Get_PP_ID_Details takes no arguments, so with one row its answer is that row's
            // PP_ID, 7.
            _b.Rows("Price_provider", "PP_ID,PP_Code", "7,SGX");

            // Each look-up answers one value from the order's first row: the direction S for R1.
            Assert.Contains("Get_BSDirectionResult>S<", Call("Get_BSDirection", "<OrderNo>R1</OrderNo>"));
            Assert.Contains("Get_POIDResult>P9<", Call("Get_POID", "<Ro_Id>R1</Ro_Id>"));
            Assert.Contains("CheckOrderLockResult>dealer1<", Call("CheckOrderLock", "<RO_ID>R1</RO_ID>"));
            Assert.Contains("GetOrderAssignedToUserResult>dealer1<", Call("GetOrderAssignedToUser", "<ROID>R1</ROID><UserId>ops</UserId>"));
            Assert.Contains("getCustomerOrderIDResult>R1<", Call("getCustomerOrderID", "<MO_ID>M1</MO_ID>"));
            Assert.Contains("Get_PP_ID_DetailsResult>7<", Call("Get_PP_ID_Details", ""));
        }

        [Fact]
        public void GetAmtDecimalRounding_TakesEachCurrencysDecimalsElseTwo()
        {
            // Only JPY has a row, with 0 decimals; USD has none and must fall back to 2.
            _b.Rows("AssetDef", "Code,DecimalAmount", "JPY,0");

            string body = Call("GetAmtDecimalRounding", "<BaseCcy>JPY</BaseCcy><AltCcy>USD</AltCcy>");

            Assert.Contains("BaseCcyRounding>0<", body);
            Assert.Contains("AltCcyRounding>2<", body);
        }

        // The writers that update one row by their arguments: Update_OrderDetails (Approve stamps, Reject clears),
        // Update_OrderDetailsByAssignee, Update_LaunchedByAt, Update_Approved_At_Approved_By, Update_NoteOrderRMDataOrder;
        // and the lapsing of a note's orders, which write the next table once the first is done:
        // Update_NoteOrderRMDataByNoteMasterId, Update_NoteDealsByNoteMasterId.
        [Theory]
        [InlineData("Update_OrderDetails", "<Mode>Approve</Mode><Order_No>R1</Order_No><ConfirmedDate>05-Mar-2026</ConfirmedDate><UserId>ops</UserId>",
            "SET Order_Confirmed_At =@ConfirmedDate  ,Order_Confirmed_By =@UserId WHERE RO_Id =@Order_No @UserId=ops @Order_No=R1 @ConfirmedDate=05-Mar-2026")]
        [InlineData("Update_OrderDetails", "<Mode>Reject</Mode><Order_No>R1</Order_No><ConfirmedDate>05-Mar-2026</ConfirmedDate><UserId>ops</UserId>",
            "SET Order_Confirmed_At =NULL  ,Order_Confirmed_By =NULL WHERE RO_Id =@Order_No")]
        [InlineData("Update_OrderDetailsByAssignee", "<Mode>Approve</Mode><Order_No>R1</Order_No><ConfirmedDate>05-Mar-2026</ConfirmedDate><UserId>ops</UserId><InvestmentCode>IC1</InvestmentCode>",
            "Funding_Verified_By=@UserId,Funding_Verified_At=@ConfirmedDate,Campaign_Code=@InvestmentCode WHERE RO_Id =@Order_No @UserId=ops @ConfirmedDate=05-Mar-2026 @InvestmentCode=IC1 @Order_No=R1")]
        [InlineData("Update_LaunchedByAt", "<Note_Master_Id>12</Note_Master_Id><ServerDateTime>05-Mar-2026</ServerDateTime><UserId>ops</UserId>",
            "set  Launched_By=@UserId  ,Launch_Date=@ServerDateTime Where Note_Master_Id=@Note_Master_Id @Note_Master_Id=12 @UserId=ops @ServerDateTime=05-Mar-2026")]
        [InlineData("Update_Approved_At_Approved_By", "<I_strROID>R1</I_strROID><I_strLogin>ops</I_strLogin>", "set Approved_At=getdate(),Approved_By=@I_strLogin  where RO_ID=@I_strROID @I_strROID=R1 @I_strLogin=ops")]
        [InlineData("Update_NoteOrderRMDataOrder", "<Note_Master_Id>12</Note_Master_Id>", "Filled_Status = 'LAPSED' where  RO_Id =@Note_Master_Id @Note_Master_Id=12")]
        [InlineData("Update_NoteOrderRMDataByNoteMasterId", "<Note_Master_Id>12</Note_Master_Id>", "set  Verify_YN_Flag='N' where Note_Master_Id=@Note_Master_Id @Note_Master_Id=12")]
        [InlineData("Update_NoteDealsByNoteMasterId", "<Note_Master_Id>12</Note_Master_Id><CreatedAt>05-Mar-2026</CreatedAt><CreatedBy>ops</CreatedBy>",
            "NH_Cancelled_At=@CreatedAt  WHERE  NH_Active_YN='Y' And NH_Note_Master_ID=@Note_Master_Id @CreatedAt=05-Mar-2026 @Note_Master_Id=12")]
        public void RowWriters_UpdateByTheirArguments(string operation, string body, string sql)
        {
            // The expected fragments include the statement's own spacing, so any change to the SQL
            // text breaks these matches. In the Reject case the two columns are set to NULL, and
            // only the text up to the WHERE clause is checked.
            Assert.Contains("Result>true<", Call(operation, body));
            // Each fragment ends with the parameters and their values as the statement binds them,
            // for example @UserId=ops @Order_No=R1.
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void ChkLaunchedByAt_IsTrueOnlyWhenLauncherAndDateAreSet()
        {
            // Nothing seeded yet: with no row the check answers false.
            Assert.Contains("Result>false<", Call("Chk_DB_LaunchedByAt", "<Note_Master_Id>12</Note_Master_Id>"));
            // The launcher is set but the launch date is empty, which is still false.
            _b.Rows("Note_Master", "Note_Master_Id,Launched_By,Launch_Date", "12,ops,");
            Assert.Contains("Result>false<", Call("Chk_DB_LaunchedByAt", "<Note_Master_Id>12</Note_Master_Id>"));
            _b.Rows("Note_Master", "Note_Master_Id,Launched_By,Launch_Date", "12,ops,05-Mar-2026");
            // It is true only once both columns hold values.
            Assert.Contains("Result>true<", Call("Chk_DB_LaunchedByAt", "<Note_Master_Id>12</Note_Master_Id>"));
        }

        [Fact]
        public void CheckConfirmAtBy_IsTrueOnlyWhenTheOrderIsConfirmedAtAndBy()
        {
            // ServerDateTime is given as "x"; the answer here is driven only by the stored row.
            const string Args = "<Order_No>R1</Order_No><ServerDateTime>x</ServerDateTime><UserId>ops</UserId>";
            // Confirmed-at is set but confirmed-by is empty, so the order doesn't yet count as
            // confirmed.
            _b.Rows("Note_Order_RM", "Order_Confirmed_At,Order_Confirmed_By", "05-Mar-2026,");
            Assert.Contains("Result>false<", Call("Check_ConfirmAt_By", Args));
            _b.Rows("Note_Order_RM", "Order_Confirmed_At,Order_Confirmed_By", "05-Mar-2026,ops");
            Assert.Contains("Result>true<", Call("Check_ConfirmAt_By", Args));
        }

        [Fact]
        public void UpdateConfirmAtBy_ClearsTheConfirmationOfEachOrderOfTheList()
        {
            // The RO_ID list "R1,R2" is one request value that must become one parameter per item.
            Assert.Contains("Result>true<", Call("Update_ConfirmAt_By", "<Confirm_At>x</Confirm_At><Confirm_By>ops</Confirm_By><RO_ID>R1,R2</RO_ID>"));
            Assert.Contains("Order_Confirmed_At = NULL", _b.SqlOutput);
            // Two items give two placeholders, @P0 and @P1, in the IN list.
            Assert.Contains("Where RO_Id IN (@P0,@P1)", _b.SqlOutput);
            Assert.Contains("@P0=R1 @P1=R2", _b.SqlOutput);
        }

        [Fact]
        public void DealerPriceAndDeactivation_WriteTheirValuesQuoted()
        {
            // The order id holds a single quote on purpose.
            Assert.Contains("Result>true<", Call("UpdateDealerPrice_FFI", "<ROID>R'1</ROID><Price>99.5</Price>"));
            Assert.Contains("Result>true<", Call("DeactivateCounterpartyDeal", "<DealID>R2</DealID>"));
            // These two statements carry inlined literals rather than parameters; the quote in R'1
            // is doubled to R''1 inside the quoted value.
            Assert.Contains("SET Dealer_Price = '99.5' where RO_Id = 'R''1'", _b.SqlOutput);
            Assert.Contains("SET Active_YNFlag = 'N' where Parent_RO_ID = 'R2'", _b.SqlOutput);
        }

        [Fact]
        public void CheckClientDeal_AnswersTheUnverifiedDealOfTheTradeDate()
        {
            // One deal row links ND4 to parent order R1, which the check must answer.
            _b.Rows("Note_Deals", "Note_Deal_Id,Parent_RO_ID", "ND4,R1");

            Assert.Contains("CheckClientDealResult>ND4<", Call("CheckClientDeal", "<RO_ID>R1</RO_ID><TradeDate>05-Mar-2026</TradeDate>"));
            Assert.Contains("@RO_ID=R1 @TradeDate=05-Mar-2026", _b.SqlOutput);
        }

        [Fact]
        public void CheckSettlementDate_ComparesTheBookedCounterpartyDealsDate()
        {
            // Settlement_Date is typed datetime, so the requested date is compared as a date with
            // the stored one.
            _b.Rows("note_Deals", "Settlement_Date:datetime,Parent_RO_ID", "2026-03-09,R1");
            const string Args = "<Customer_ID>R1</Customer_ID><mode>UPDATE</mode><tradeDate>05-Mar-2026</tradeDate>";

            // The same date as stored answers true, and a day later answers false.
            Assert.Contains("Result>true<", Call("Check_SettlementDate", "<SettlementDate>09-Mar-2026</SettlementDate>" + Args));
            Assert.Contains("Result>false<", Call("Check_SettlementDate", "<SettlementDate>10-Mar-2026</SettlementDate>" + Args));
            // Customer_ID goes into an IN list as a quoted literal in lower-case SQL.
            Assert.Contains("parent_ro_id in ('R1')", _b.SqlOutput);
        }

        [Fact]
        public void GetMaxCounterpartyOrderAmount_AnswersTheFirstValueOrNothing()
        {
            // Before any row is seeded, the result element is empty: "AmountResult></" is its
            // opening tag followed directly by the closing tag.
            Assert.Contains("AmountResult></", Call("Get_Max_Counterparty_Order_Amount", "<strLadderID>L1</strLadderID><strMO_ID>M1</strMO_ID>"));
            _b.Rows("usp_TSOX_Get_Max_Counterparty_Order_Amount", "Amount:decimal", "250000");

            // With one row, the first value 250000 is answered.
            Assert.Contains("Result>250000<", Call("Get_Max_Counterparty_Order_Amount", "<strLadderID>L1</strLadderID><strMO_ID>M1</strMO_ID>"));
            Assert.Contains("EXEC usp_TSOX_Get_Max_Counterparty_Order_Amount @LadderID=L1 @MO_ID=M1", _b.SqlOutput);
        }

        [Fact]
        public void SaveRfqDetails_AnswersTheNewRfqId()
        {
            // The procedure's output O_strRFQID, 41, becomes the answer; O_errOut is 0.
            _b.Rows("usp_Insert_BOND_RFQ_Details", "O_strRFQID:bigint,O_errOut:bigint", "41,0");

            // strXML is escaped in the SOAP body and must reach the procedure unescaped as <RFQ/>.
            Assert.Contains("Save_RFQ_DetailsResult>41<", Call("Save_RFQ_Details", "<strXML>&lt;RFQ/&gt;</strXML>"));
            Assert.Contains("EXEC usp_Insert_BOND_RFQ_Details @xmlRFQDetails=<RFQ/>", _b.SqlOutput);
        }

        [Fact]
        public void UpdateCptyOrderAndDeal_HandsTheExecutionToTheMarketOrder()
        {
            // The execution details are data-contract members, so each element carries the a:
            // prefix bound by Dc.
            string details = "<objExecutionDetails " + Dc + ">"
                + "<a:CPTYDealID>CD1</a:CPTYDealID><a:ExOrderID>EX1</a:ExOrderID><a:Price>99.5</a:Price><a:SettlDate>09-Mar-2026</a:SettlDate>"
                + "<a:SettleAMt>995000</a:SettleAMt><a:TradeDate>05-Mar-2026</a:TradeDate></objExecutionDetails>";

            // The answer is the market order id given in the request, M1.
            Assert.Contains("Result>M1<", Call("UpdateCpty_OrderAndDeal", details + "<Mode>U</Mode><MarketOrderID>M1</MarketOrderID><cptyDealID>CD1</cptyDealID>"));
            // The members are renamed on the way in: CPTYDealID to @noteDealID, Price to
            // @execPrice, SettleAMt to @SettlementAmt and ExOrderID to @ExecID.
            Assert.Contains("EXEC updateNORM_NoteDeal_Bonds_Cpty @noteDealID=CD1 @MOID=M1 @execPrice=99.5 @tradedate=05-Mar-2026 @settlementDate=09-Mar-2026 @SettlementAmt=995000 @ExecID=EX1", _b.SqlOutput);
        }

        /// <summary>
        /// This declares the a: prefix as the data-contract namespace, which is needed for the
        /// service to bind the prefixed elements to the contract's members.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.MultiBlotterHedgeEntry.DataContract\"";

        [Fact]
        public void InsertHedgeDetails_AnswersTheDealsTheProcedureCreated()
        {
            // The empty O_errOut and the DealsCreatedString value D100 make up the procedure's
            // answer row.
            _b.Rows("USP_Generate_Customer_Deal_DORVIMEX", "O_errOut,DealsCreatedString", ",D100");

            string body = Call("Insert_HedgeDetails_StoreProc", "<objHedgeSP_details " + Dc + "><a:I_strBankBaseCcy>USD</a:I_strBankBaseCcy><a:I_strFilled>1000</a:I_strFilled>"
                + "<a:I_strNoteMasterID>12</a:I_strNoteMasterID><a:I_strOrderEntryType>M</a:I_strOrderEntryType><a:I_strPOID>P9</a:I_strPOID><a:I_strXML>&lt;ROOT/&gt;</a:I_strXML>"
                + "<a:RO_ID>R1</a:RO_ID><a:TradeDAte>05-Mar-2026</a:TradeDAte><a:UserID>ops</a:UserID></objHedgeSP_details>");

            // DealsCreatedString is answered as O_strDealNo.
            Assert.Contains("O_strDealNo>D100<", body);
            // DealCreationMode=NEW and the two database names are not in the request, so the
            // service supplies them itself.
            Assert.Contains("EXEC USP_Generate_Customer_Deal_DORVIMEX @DealCreationMode=NEW @xmlNote_Order_Details=<ROOT/> @DCDdbName=PelroRioDCD @CommonDBName=PelroRioCommon "
                + "@Note_Master_ID=12 @productid=P9 @Order_Entry_Type=M @filled=1000 @RO_ID=R1 @filled_By=ops @BankBaseCcy=USD", _b.SqlOutput);
        }

        [Fact]
        public void CreateManualCounterpartyDeal_BooksTheDealThenAllocatesItsLadder()
        {
            // O_errOut carries "Deal 55"; the allocation below is expected to get only 55, the
            // part after the space, as @DEAL_ID_Final.
            _b.Rows("USP_TSOX_Generate_CounterParty_Deal_DORVIMEX", "O_errOut", "Deal 55");
            // The allocation's OutLadderID, L9, is answered as LadderID.
            _b.Rows("usp_TSOX_Insert_Bond_Order_Allocation_Details", "OutLadderID", "L9");

            // strLadder 0 is passed through unchanged as @LadderID=0, and strRO_ID_CSV becomes the
            // allocation's @RO_ID list.
            string body = Call("CreateManualCounterpartyDeal", "<Amount>1000</Amount><OrderNo>M1</OrderNo><User>ops</User><Counterparty>BRK</Counterparty><AccIntrst>5</AccIntrst>"
                + "<SettleAMt>1005</SettleAMt><External_Order_Id>X1</External_Order_Id><ExecutionTime>10:00</ExecutionTime><YTM>4.1</YTM><FXRate>1</FXRate><M_D>M</M_D>"
                + "<SettlAmtInAltCcy>1005</SettlAmtInAltCcy><SettlementDate>09-Mar-2026</SettlementDate><TradeDate>05-Mar-2026</TradeDate><Units>10</Units><Price>99.5</Price>"
                + "<i_floatingVariable>false</i_floatingVariable><strLadder>0</strLadder><strRO_ID_CSV>R1,R2</strRO_ID_CSV><strUserID>ops</strUserID>"
                + "<CreateManualCounterpartyDeal>R1,R2</CreateManualCounterpartyDeal><DealerPortfolio>PF</DealerPortfolio>");

            // No customer deal of the order to re-price: the deal and the ladder stand, the customer side is not done.
            Assert.Contains("CPTYDealID>Deal 55<", body);
            Assert.Contains("LadderID>L9<", body);
            Assert.Contains("blnDealCreationSuccessfull>false<", body);
            string sql = _b.SqlOutput;
            // The counterparty code becomes FilledBy, the price becomes DealerPrice and
            // External_Order_Id becomes ExecutionID in the order XML.
            Assert.Contains("<FilledBy>BRK</FilledBy><DealerPrice>99.5</DealerPrice><ExecutionID>X1</ExecutionID>", sql);
            Assert.Contains("EXEC usp_TSOX_Insert_Bond_Order_Allocation_Details @RO_ID=R1,R2 @DEAL_ID_Final=55 @Trade_Date=05-Mar-2026 @LadderID=0 @Login_ID=ops", sql);
            // The look-up of the order's customer deals still runs after allocation, but it gets
            // no rows here.
            Assert.Contains("EXEC USP_TSOX_Get_Customer_Deal_Details_New @Mo_ID=M1 @FXRate_M_D=M @TradeDAte=05-Mar-2026", sql);
        }

        [Fact]
        public void UpdateCustomerDealCptyUpdate_TakesTheCancelProceduresForACancelledDeal()
        {
            // DealCancelYN Y routes the call to the _ForCancel procedures, and strCPTYDealID
            // serves as the deal id.
            string body = Call("Update_Customer_Deal_CPTY_Update", "<OrderNo>M1</OrderNo><Counterparty>BRK</Counterparty><ExecutionTime>10:00</ExecutionTime><M_D>M</M_D>"
                + "<SettlementDate>09-Mar-2026</SettlementDate><TradeDate>05-Mar-2026</TradeDate><i_floatingVariable>false</i_floatingVariable><strLadder>L1</strLadder>"
                + "<strUserID>ops</strUserID><strAllRO_IDinLadder>R1</strAllRO_IDinLadder><strCPTYDealID>CD1</strCPTYDealID><DealCancelYN>Y</DealCancelYN>");

            // Allocated, but no customer deal to update: the trade is not cancelled.
            Assert.Contains("blnAllocationSuccessfull>true<", body);
            Assert.Contains("blnDealCreationSuccessfull>false<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC usp_TSOX_Insert_Bond_Order_Allocation_Details_ForCancel @RO_ID=R1 @DEAL_ID_Final=CD1 @Trade_Date=05-Mar-2026 @LadderID=L1 @Login_ID=ops", sql);
            // The cancel look-up adds @CPTYNote_Deal_ID beside the same order, rate flag and trade
            // date as the normal look-up.
            Assert.Contains("EXEC USP_TSOX_Get_Customer_Deal_Details_New_ForCancel @Mo_ID=M1 @FXRate_M_D=M @TradeDAte=05-Mar-2026 @CPTYNote_Deal_ID=CD1", sql);
            // With no customer deal, the trade-cancel procedure must not run.
            Assert.DoesNotContain("usp_Bond_Cancel_trade", sql);
        }

        [Fact]
        public void TSOXRepairCustomerDeal_IsFalseWithoutCustomerDealsOfTheOrder()
        {
            // No customer-deal rows are seeded, so the repair answers false.
            Assert.Contains("Result>false<", Call("TSOXRepairCustomerDeal", "<OrderNo>M1</OrderNo><Amount>1</Amount><AccIntrst>0</AccIntrst><I_strLogin>ops</I_strLogin>"
                + "<Counterparty>BRK</Counterparty><settlDate>09-Mar-2026</settlDate><TradeDAte>05-Mar-2026</TradeDAte><ExecutionTime>10:00</ExecutionTime>"
                + "<i_floatingVariable>false</i_floatingVariable><M_D>M</M_D>"));
            // The customer-deal look-up is still issued with the order, the rate flag and the
            // trade date.
            Assert.Contains("EXEC USP_TSOX_Get_Customer_Deal_Details_New @Mo_ID=M1 @FXRate_M_D=M @TradeDAte=05-Mar-2026", _b.SqlOutput);
        }

        /// <summary>
        /// The order's customer deal is re-priced by 033's TSOX calculation on 033's stored bond (5% semiannual 30/360, settled
        /// 15-Apr-2024: 90 days accrued, flows 2.5, 2.5 and 102.5 at 0.5, 1.5 and 2.5 periods): the execution price 98.803552 is
        /// a 6% yield; the client pays 50 cents more, 99.3036, a 5.577281% yield; the margin is 0.50 of 1,000,000 = 5000.00, the
        /// client's cost the bank's 1,000,535.52 (988,035.52 + 12,500 accrued) plus it.
        /// </summary>
        [Fact]
        public void TSOXRepairCustomerDeal_RepricesTheOrdersDealsOnTheStoredBond()
        {
            new BondCalculationTests(_b).Bond();
            // The row gives the execution price 98.803552 and a spread of 50 (cents): 98.803552 +
            // 0.50 = 99.303552, which shows as 99.3036.
            _b.Rows("USP_TSOX_Get_Customer_Deal_Details_New", "RO_Id,Product_ID,Template_ID,Entity_ID,TotalNominalAmount,Currency,BS_Direction,OrderType,WeightedAvgPrice,"
                + "TotalAccruedInt,Spread,WeightedAvgFXRate,FXRAte_M_D,TotalSettlAmt", "R1,B1,7,1,1000000,USD,BUY,MARKET ORDER,98.803552,12500,50,1,M,1000535.52");

            Assert.Contains("Result>true<", Call("TSOXRepairCustomerDeal", "<OrderNo>M1</OrderNo><Amount>1000000</Amount><AccIntrst>12500</AccIntrst><I_strLogin>ops</I_strLogin>"
                + "<Counterparty>BRK</Counterparty><settlDate>15-Apr-2024</settlDate><TradeDAte>11-Apr-2024</TradeDAte><ExecutionTime>10:00</ExecutionTime>"
                + "<i_floatingVariable>false</i_floatingVariable><M_D>M</M_D>"));
            string sql = _b.SqlOutput;
            // The execution price is rounded to four decimals for @WeightedAvgPrice: 98.803552
            // gives 98.8036.
            Assert.Contains("EXEC USP_TSOX_Update_Customer_Order_And_Deal_DORVIMEX @MO_ID=M1 @WeightedAvgPrice=98.8036 @OrdStatus=Fully Filled @PartyID=BRK "
                + "@DealDetails_XML=<ROOT><DealDetails><customerCleanPrice>99.3036</customerCleanPrice>", sql);
            Assert.Contains("<marketYield>6.000000</marketYield>", sql);
            // The margin 0.50 × 1,000,000 / 100 = 5,000.00 is added to the stored settlement
            // 1,000,535.52, giving 1,005,535.52, with amounts shown to two decimals.
            Assert.Contains("<MarginAmount>5000.00</MarginAmount><customerYield>5.577281</customerYield><customerCost>1005535.52</customerCost>"
                + "<accruedInterest>12500.00</accruedInterest>", sql);
            // With WeightedAvgFXRate 1 the alternate-currency cost equals the cost.
            Assert.Contains("<customerCostInAltCcy>1005535.52</customerCostInAltCcy><SettlDate>15-Apr-2024</SettlDate>", sql);
            // The request carries no ladder order list, so @AllRO_IDinLadder is empty and the
            // row's RO_Id is passed as @ROID.
            Assert.Contains("@WeightedAvgFXRate=1 @TradeDate=11-Apr-2024 @AllRO_IDinLadder= @ROID=R1", sql);
            Assert.Contains("EXEC usp_TSOX_Update_Ladder_ID @RO_ID=M1", sql);
        }

        [Fact]
        public void LockProductForHedging_LocksAFreeProductAndNamesTheHolderOfALockedOne()
        {
            // The COLUMNPROPERTY query gets one row with IsIdentity 1.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");
            string req = "<objReq " + Dc + "><a:CurrentHostIPAddress>10.0.0.5</a:CurrentHostIPAddress><a:Global_Server_Date>05-Mar-2026</a:Global_Server_Date>"
                + "<a:I_lngNote_Master_ID>12</a:I_lngNote_Master_ID><a:I_strObjectType>NOTE</a:I_strObjectType><a:UserID>ops</a:UserID></objReq>";

            // With no lock row the product is free, so it is locked.
            Assert.Contains("I_blnProductAlreadyLocked>false<", Call("Lock_Product_For_Hedging", req));
            // The object code repeats the object type NOTE, LockedIP comes from
            // CurrentHostIPAddress, and the mode 'TRNHEDGE' is a literal in the statement.
            Assert.Contains("Values ( @ObjectType, @ObjectCode, @ObjectID, @LockedAt, @LockedBy, @LockedIP, 'TRNHEDGE',NULL, NULL, NULL) "
                + "@ObjectType=NOTE @ObjectCode=NOTE @ObjectID=12 @LockedAt=05-Mar-2026 @LockedBy=ops @LockedIP=10.0.0.5", _b.SqlOutput);

            // Now another user holds the lock, so the answer flags it and names the holder.
            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,LockedAt", "NOTE,12,ann,05-Mar-2026");
            string body = Call("Lock_Product_For_Hedging", req);
            Assert.Contains("I_blnProductAlreadyLocked>true<", body);
            Assert.Contains("I_strProductAlreadyLocked_By>ann<", body);
        }

        [Fact]
        public void UnLockProductForHedging_DropsTheUsersOwnLockAndNamesAnotherHolder()
        {
            // The request's user is OPS while the lock is held by ops, so the match is expected to
            // ignore case.
            string req = "<objUnLockProd_Details_Req " + Dc + "><a:I_lngNote_Master_ID>12</a:I_lngNote_Master_ID><a:I_strObjectType>NOTE</a:I_strObjectType>"
                + "<a:I_strUser>OPS</a:I_strUser></objUnLockProd_Details_Req><blnCloseConn>true</blnCloseConn>";
            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,LockedAt", "NOTE,12,ops,05-Mar-2026");

            // The user's own lock is dropped without naming a holder.
            Assert.DoesNotContain("O_strLockedBy>ops<", Call("UnLock_Product_For_Hedging", req));
            // The delete is keyed by object code and id only.
            Assert.Contains("Where ObjectCode = @ObjectCode    And ObjectID = @ObjectID @ObjectCode=NOTE @ObjectID=12", _b.SqlOutput);

            _b.Rows("LockStatus", "ObjectCode,ObjectID,LockedBy,LockedAt", "NOTE,12,ann,05-Mar-2026");
            // A lock held by someone else is not the caller's, and its holder is answered.
            Assert.Contains("O_strLockedBy>ann<", Call("UnLock_Product_For_Hedging", req));
        }

        [Fact]
        public void TSOXRepairReinitializeCustomerDeal_HandsTheOrderToAllItsDealsDealers()
        {
            // Two deal rows give two dealers, one value each.
            _b.Rows("Note_Deals", "filled_by", "ann", "bob");

            Assert.Contains("Result>true<", Call("TSOXRepairReinitializeCustomerDeal", "<RO_ID>R1</RO_ID><TradeDate>05-Mar-2026</TradeDate>"));
            Assert.Contains("SET Filled_By = @FilledBy", _b.SqlOutput);
            // The dealers are joined with a comma into one @FilledBy value.
            Assert.Contains("@RO_ID=R1 @TradeDate=05-Mar-2026 @FilledBy=ann,bob", _b.SqlOutput);
        }

        [Fact]
        public void GetSortedRoIdToUpdateMarketOrder_AnswersTheLaddersAggregatedOrders()
        {
            // Rows are seeded under Get_Aggregated_Orders because this operation reads the same
            // procedure for the ladder.
            _b.Rows("Get_Aggregated_Orders", "Order_No,Order_Amount", "R4,1000");

            Assert.Contains("Order_No>R4<", Call("Get_Sorted_RO_ID_To_Update_Market_Order", "<strLadderID>L1</strLadderID><strEntityID>1</strEntityID>"));
            // The ladder id goes in as @LadderedID.
            Assert.Contains("@LadderedID=L1", _b.SqlOutput);
        }

        [Fact]
        public void PartialHedging_AnswersTheOrdersTheAllocationFilled()
        {
            // Pending_Amt_After_Filling is typed float so that its value comes back as the number
            // 400.
            _b.Rows("USP_SP_OrderAllocation", "RO_ID,Filled_Amt,Pending_Amt_After_Filling:float", "R1,600,400");

            string body = Call("Partial_Hedging", "<objReq " + Dc + "><a:I_AllocationMethod>PRO</a:I_AllocationMethod><a:I_Note_Master_ID>12</a:I_Note_Master_ID>"
                + "<a:I_PO_ID>P9</a:I_PO_ID><a:I_RO_ID>R1</a:I_RO_ID><a:I_UpdateYN>Y</a:I_UpdateYN><a:I_filled>600</a:I_filled><a:PerUnitEquivalentAmount>1</a:PerUnitEquivalentAmount>"
                + "<a:UserID>ops</a:UserID></objReq>");

            Assert.Contains("Pending_Amt_After_Filling>400<", body);
            // OrderEntryBy=N is set by the service; I_RO_ID and PerUnitEquivalentAmount don't
            // appear in the checked text.
            Assert.Contains("EXEC USP_SP_OrderAllocation @Note_Master_ID=12 @PO_ID=P9 @OrderEntryBy=N @filled=600 @filled_By=ops @AllocationMethod=PRO @UpdateYN=Y", _b.SqlOutput);
        }

        [Fact]
        public void GetBusinessDateTime_GivesTheExecutionTimeInTheEntitysZone()
        {
            // Entity 1 maps to the IANA zone Asia/Tokyo.
            _b.Rows("Entity_TimeZone_Map", "TimeZone,EntityID", "Asia/Tokyo,1");
            // The time carries no offset.
            const string Time = "<ExecTime>2026-03-05T10:15:00</ExecTime>";

            // The execution time is the machine's (UTC here): Tokyo is 9 hours ahead; in UTC mode it stays.
            Assert.Contains("Result>05-Mar-2026 07:15:00 PM<", Call("GetBusinessDateTime", "<I_lngEntityId>1</I_lngEntityId><NeedTimeInUTCMode>false</NeedTimeInUTCMode>" + Time));
            // 10:15 plus 9 hours is 19:15, which the answer writes in 12-hour form as 07:15:00 PM;
            // in UTC mode it stays 10:15:00 AM.
            Assert.Contains("Result>05-Mar-2026 10:15:00 AM<", Call("GetBusinessDateTime", "<I_lngEntityId>1</I_lngEntityId><NeedTimeInUTCMode>true</NeedTimeInUTCMode>" + Time));
        }
            [Fact]
        public void GetSubSchemeDetails_ReadsTheColumnsOfTheTemplatesTableForTheRow()
        {
            // The table is named by the template code, and only the row with SR_NO 1 is wanted.
            _b.Rows("T31", "SR_NO,Field_Name,Field_Display_Name", "1,F1,Field one", "2,F2,Field two");

            string body = Call("Get_SubSchemeDetails", "<I_strTemplateCode>T31</I_strTemplateCode><I_strColumns>Field_Name, Field_Display_Name</I_strColumns><I_strSR_NO>1</I_strSR_NO>");
            Assert.Contains("Field_Display_Name>Field one<", body);
            Assert.DoesNotContain("Field two", body);
            // The column list is split at commas, trimmed and bracketed, so "Field_Name,
            // Field_Display_Name" becomes [Field_Name], [Field_Display_Name].
            Assert.Contains("[Field_Name], [Field_Display_Name]", _b.SqlOutput);
        }

        [Fact]
        public void NoteHedgeInterfaceExport_CopiesTheActiveInsertRequestAsADeleteRequest()
        {
            // SQL Server answers COLUMNPROPERTY with one row (NULL when unknown); the stand-in only with a served one.
            // It answers MAX(NHIE_ID) from the table's file: its MAXVAL column.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // An active insert request (id 5) and a delete request (id 6); MAXVAL 6 is the highest
            // id, so the copy takes 6 + 1 = 7.
            _b.Rows("Note_Hedge_Interface_Export", "NHIE_ID:int,NHIE_Request_Type,MAXVAL:int", "5,INS,6", "6,DEL,6");
            Assert.Contains("Result>true<", Call("Get_Note_Hedge_Interface_Export", "<I_strNote_Master_ID>12</I_strNote_Master_ID>"));
            string sql = _b.SqlOutput;
            Assert.Contains("'7',", sql);
            // The note's active insert requests are deactivated once the delete copy is written.
            Assert.Contains("Set NHIE_Request_Active_Status = 'N'  Where NHIE_Note_Master_ID = '12'  And NHIE_Request_Active_Status = 'Y' And NHIE_Request_Type = 'INS'", sql);

            // No active delete request after the copy: false.
            _b.Rows("Note_Hedge_Interface_Export", "NHIE_ID:int,NHIE_Request_Type,MAXVAL:int", "5,INS,5");
            // Only the insert request remains, so after the copy no active delete request is found
            // and the answer is false.
            Assert.Contains("Result>false<", Call("Get_Note_Hedge_Interface_Export", "<I_strNote_Master_ID>12</I_strNote_Master_ID>"));
        }

        [Fact]
        public void InsertNoteHedgeInterfaceExport_ExportsTheHedgesThenMarksThem()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");
            // MAXVAL 3 is the highest existing id.
            _b.Rows("Note_Hedge_Interface_Export", "NHIE_ID:int,MAXVAL:int", "3,3");

            Assert.Contains("Result>true<", Call("INSERT_Note_Hedge_Interface_Export", "<I_strNote_Master_ID>12</I_strNote_Master_ID><Global_Server_Date>05-Mar-2026</Global_Server_Date><UserId>ops</UserId>"));
            string sql = _b.SqlOutput;
            // The fixed literal 'FIQSWP4' is part of the inserted values.
            Assert.Contains("'FIQSWP4'", sql);
            Assert.Contains("@I_strNote_Master_ID=12 @Global_Server_Date=05-Mar-2026 @UserId=ops", sql);
            // The hedges' interface reference is reset once they are exported.
            Assert.Contains("Set NH_Current_Interface_Ref_No= ''", sql);
            // The export writes a request of type DEL.
            Assert.Contains("NHIE_Request_Type = 'DEL'", sql);
        }

        [Fact]
        public void UpdateNoteOrderRMData_LapsesTheNotesOrdersAndProducts()
        {
            Assert.Contains("Result>true<", Call("Update_NoteOrderRMData", "<Note_Master_Id>12</Note_Master_Id><UserId>ops</UserId>"));
            string sql = _b.SqlOutput;
            // The first update lapses the note's orders by note id.
            Assert.Contains("Filled_Status = 'LAPSED' where  Note_Master_ID =@Note_Master_Id @Note_Master_Id=12", sql);
            // A second statement, with its own spacing, lapses by the same note id.
            Assert.Contains("SET  Filled_Status ='LAPSED' where  Note_Master_ID =@Note_Master_Id", sql);
        }

        /// <summary>
        /// Both branches of the repair share this body; each call puts is_New in front.
        /// </summary>
        private const string Repair = "<Amount>1000</Amount><OrderNo>M1</OrderNo><User>ops</User><Counterparty>BRK</Counterparty><AccIntrst>5</AccIntrst><SettleAMt>1005</SettleAMt>"
            + "<External_Order_Id>X1</External_Order_Id><ExecutionTime>10:00</ExecutionTime><YTM>4.1</YTM><FXRate>1</FXRate><M_D>M</M_D><SettlAmtInAltCcy>1005</SettlAmtInAltCcy>"
            + "<SettlementDate>09-Mar-2026</SettlementDate><TradeDate>05-Mar-2026</TradeDate><Units>10</Units><Price>99.5</Price><Filled_Status>F</Filled_Status>"
            + "<i_floatingVariable>false</i_floatingVariable><DealerPortfolio>PF</DealerPortfolio>";

        [Fact]
        public void TSOXRepairCounterpartyDeal_BooksANewDealOrUpdatesTheOrdersDeal()
        {
            // DEAL_ID_Final, CD9, is the id of the newly booked deal.
            _b.Rows("USP_TSOX_Generate_CounterParty_Deal", "DEAL_ID_Final", "CD9");

            // A new deal answers the booked deal's id, while an update answers the market order
            // id, M1.
            Assert.Contains("Result>CD9<", Call("TSOXRepairCounterpartyDeal", "<is_New>true</is_New>" + Repair));
            Assert.Contains("Result>M1<", Call("TSOXRepairCounterpartyDeal", "<is_New>false</is_New>" + Repair));
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_TSOX_Generate_CounterParty_Deal @RO_ID=M1 @filled_By=ops @xmlOrderResponse=", sql);
            Assert.Contains("EXEC USP_TSOXRepair_Update_CounterParty_Deal @RO_ID=M1 @filled_By=ops", sql);
            // Both procedures get the order XML with the dealer price and the execution id.
            Assert.Contains("<DealerPrice>99.5</DealerPrice><ExecutionID>X1</ExecutionID>", sql);
        }

        [Fact]
        public void GetAggregationMonitor_AnswersTheProductsOfTheFilters()
        {
            // Note_Master_Id is typed int.
            _b.Rows("usp_Get_Product_Details_SPLITEDITOR_NEW", "Note_Master_Id:int,ISIN", "12,SG123");

            string body = Call("DB_Get_Aggregation_Monitor", "<oParam " + Dc + "><a:FilterCriteria> x </a:FilterCriteria><a:I_strCounterPartyCSV>BRK</a:I_strCounterPartyCSV>"
                + "<a:I_strDatetype>TRADE</a:I_strDatetype><a:I_strEntityId>1</a:I_strEntityId><a:I_strExchangeCSV>SGX</a:I_strExchangeCSV><a:I_strFromDate>01-Mar-2026</a:I_strFromDate>"
                + "<a:I_strLogin>ops</a:I_strLogin><a:I_strNote_Master_Id>12</a:I_strNote_Master_Id><a:I_strTemplateId>31</a:I_strTemplateId><a:I_strToDate>05-Mar-2026</a:I_strToDate>"
                + "<a:PageNo>1</a:PageNo><a:RowsPerPage>50</a:RowsPerPage></oParam>");

            Assert.Contains("ISIN>SG123<", body);
            // The request has no note type, so ALL is supplied for @Filter_NoteType and for
            // @Misc2.
            Assert.Contains("@Filter_Internal_Counterparty=BRK @Filter_NoteType=ALL @Filter_Exchange=SGX", _b.SqlOutput);
            Assert.Contains("@Entity_ID=1 @Misc1=31 @Misc2=ALL @Misc3=12 @Misc4=ops", _b.SqlOutput);
            // The filter " x " is trimmed to x before it is passed.
            Assert.Contains("@RowsPerPage=50 @PageNo=1 @FilterCriteria=x", _b.SqlOutput);
        }

        [Fact]
        public void TSOXRepairOutstandingCustomerDeal_RepricesTheDealsOfTheMarketOrder()
        {
            // One deal row, whose trade date and rate flag feed the later calls.
            _b.Rows("Note_Deals", "note_deal_id,Nominal_Amt,Interest_Amount,Filled_By,Settlement_Date,ExecutionTime,Ind_Fx_Rate_MD,trade_date",
                "ND1,1000,5,ann,09-Mar-2026,10:00,M,05-Mar-2026");

            Assert.Contains("Result>true<", Call("TSOXRepairOutstandingCustomerDeal", "<OrderNo>R1</OrderNo><MO_ID>M1</MO_ID><USerID>ops</USerID><i_FloatingVariable>false</i_FloatingVariable>"));
            string sql = _b.SqlOutput;
            // The deals are read by trade date and customer order R1.
            Assert.Contains("@TradeDate=05-Mar-2026 @Ro_ID=R1", sql);
            // The customer-deal look-up uses the market order M1 with the deal's rate flag M and
            // trade date.
            Assert.Contains("EXEC USP_TSOX_Get_Customer_Deal_Details_New @Mo_ID=M1 @FXRate_M_D=M @TradeDAte=05-Mar-2026", sql);
            // The deals' dealers are then written back to the order.
            Assert.Contains("SET Filled_By = @FilledBy", sql);
        }

        [Fact]
        public void AddNormOrder_ResumesTheLaddersPartlyFilledOrders()
        {
            // R5 is the ladder's partly filled order that should be resumed.
            _b.Rows("Note_Order_RM", "RO_Id", "R5");

            Assert.Contains("Result>true<", Call("Add_NORM_Order", "<RO_ID>R'1</RO_ID><LoginID>ops</LoginID>"));
            string sql = _b.SqlOutput;
            // The order id is inlined into the IN list with its quote doubled.
            Assert.Contains("where RO_ID in ( 'R''1')", sql);
            // The resume saves in ADDON mode for order R5.
            Assert.Contains("EXEC USP_MultiProductOrderEntry_Save_Partially @OrderCreationMode=ADDON @O_strOrderID_Partially=R5", sql);
        }
    }
}
