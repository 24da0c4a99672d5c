/*
 * Exercises the TSOX SOAP service through the BackEnd fixture. Each test primes rows under a
 * procedure or table name with Rows, sends one operation through Call, and then checks two things:
 * the SOAP answer, and the SQL text the fixture records in SqlOutput. Call joins the service
 * address and the ITSOXService contract to Soap, and it fails the test on any status other than
 * 200. Theories take most operations as data rows, so one method body covers a whole group of
 * look-ups, writers or readers. The tests sit in the "BackEnd" collection, so xUnit runs them one
 * after another and never in parallel with the collection's other tests.
 */
using System;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>247_PelroRioDataContractTSOX: the TSOX service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class TSOXServiceTests
    {
        /// <summary>
        /// xUnit passes the fixture through the constructor, and every helper and test reaches the
        /// host and the recorded SQL through it.
        /// </summary>
        private readonly BackEndFixture _b;

        public TSOXServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the raw SOAP answer text. Callers look for fragments in it rather than parsing
        /// it.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("247_PelroRioDataContractTSOX", "TSOXService"), "ITSOXService", operation, body);
            // The answer is the assertion message, so a fault body shows up in the failure output
            // instead of a bare false.
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        private const string Dates = "<FBMId>9</FBMId><FromDate>01-Mar-2026</FromDate><ToDate>05-Mar-2026</ToDate>";
        private const string DatesSql = "@FBMID=9 @Fromdt=01-Mar-2026 @Todt=05-Mar-2026";

        // The look-ups that pass their arguments to one procedure and answer its rows: GetTSOXISINCode, GetTSOXISINDetails,
        // GetTSOXBondOrderDetails, GetTSOXBondCancelOrderDetails, GetTSOXSettlementType, GetTSOXPriceType, GetTSOXOrderType,
        // GetTSOXQuantityType, GetTSOXTimeInForce, GetTSOXMaxOrderID, GetTSOXCommonData, GetTSOXResponse, GetTSOXExtOrderID,
        // GetTSOXProductFilter, GetTSOXBondDetails, GetTSOXRespondedOrderDetails, GetTSOXCancelledBlotterOrderDetails,
        // GetTSOXRequestedOrderDetails, GetTSOXReplacedOrderDetails, GetTSOXCounterPartyID, GetSettleTypeOnDate,
        // GetTSOXExecutionTypeStatus, GetTSOXRepairDealDetails.
        [Theory]
        [InlineData("GetTSOXISINCode", "", "USP_TSOX_Get_ISIN_Code", "", "ISIN", "XS0001")]
        [InlineData("GetTSOXISINDetails", "<ISINCode>XS0002</ISINCode>", "USP_TSOX_Get_ISINCode_Details", " @ISINCode=XS0002", "ISIN", "XS0002")]
        [InlineData("GetTSOXBondOrderDetails", "", "usp_TSOX_Get_BOND_Order_Details_Grid", "", "CLIENT_ORDER_ID", "C3")]
        [InlineData("GetTSOXBondCancelOrderDetails", "", "usp_TSOX_Get_BOND_CancelOrder_Details_Grid", "", "FBOReq_Order_Cancel_Replace_YN", "Y")]
        [InlineData("GetTSOXSettlementType", "", "USP_TSOX_Get_SettlementType", "", "SettlType", "T+2")]
        [InlineData("GetTSOXPriceType", "", "USP_TSOX_Price_Type", "", "PriceType", "Yield")]
        [InlineData("GetTSOXOrderType", "", "USP_TSOX_Order_Type", "", "OrderType", "Limit")]
        [InlineData("GetTSOXQuantityType", "", "USP_TSOX_Quantity_Type", "", "OrderQtyType", "Nominal")]
        [InlineData("GetTSOXTimeInForce", "", "USP_TSOX_Time_In_Force", "", "TimeInForce", "GTD")]
        [InlineData("GetTSOXMaxOrderID", "", "USP_TSOX_Get_MaxOrderID", "", "Id", "77")]
        [InlineData("GetTSOXCommonData", "", "USP_TSOX_Get_CommonData", "", "FBOFIELD_ID", "F1")]
        [InlineData("GetTSOXResponse", "<OrderCancelID>O1</OrderCancelID>", "USP_TSOX_Get_Response", " @OrderCancelID=O1", "ExecType", "Fill")]
        [InlineData("GetTSOXExtOrderID", "<OrderCancelID>O2</OrderCancelID>", "USP_TSOX_Get_ExtOrderID", " @OrderCancelID=O2", "ExtOrderId", "E2")]
        [InlineData("GetTSOXProductFilter", "<ServerDate>05-Mar-2026</ServerDate><Search>gov</Search>", "USP_TSOX_Get_ProductFilter", " @ServerDate=05-Mar-2026 @Search=gov", "Bond_Description", "Gov 2030")]
        [InlineData("GetTSOXBondDetails", "<ServerDate>05-Mar-2026</ServerDate><FBMId>9</FBMId>", "USP_TSOX_Get_BondDetails", " @ServerDate=05-Mar-2026 @FBMID=9", "Bond_Description", "Gov 2031")]
        [InlineData("GetTSOXRespondedOrderDetails", Dates, "USP_TSOX_Get_Responded_OrderDetails", " " + DatesSql, "FBORes_BuySell", "B")]
        [InlineData("GetTSOXCancelledBlotterOrderDetails", Dates, "USP_TSOX_Get_Cancelled_OrderDetails", " " + DatesSql, "FBORes_BuySell", "S")]
        [InlineData("GetTSOXRequestedOrderDetails", Dates + "<ISINCode>XS3</ISINCode>", "USP_TSOX_Get_Requested_OrderDetails", " " + DatesSql + " @ISINCode=XS3", "FBOReq_BuySell", "B")]
        [InlineData("GetTSOXReplacedOrderDetails", Dates, "USP_TSOX_Get_Replaced_OrderDetails", " " + DatesSql, "FBORes_BuySell", "S")]
        [InlineData("GetTSOXCounterPartyID", "<DealNO>D1</DealNO>", "USP_TSOX_Get_CounterPartyID", " @DealNO=D1", "Fill_Reference_No", "FR1")]
        [InlineData("GetSettleTypeOnDate", "<NoteMasterId>12</NoteMasterId>", "USP_TSOX_Get_SettlementTypeOnDate", " @NoteMasterID=12", "Settle_Type", "2")]
        [InlineData("GetTSOXExecutionTypeStatus", "<OrderId>15</OrderId>", "USP_TSOX_Get_ExecutionReportStatus", " @OrderID=15", "CounterParty", "BRK")]
        [InlineData("GetTSOXRepairDealDetails", "<MO_ID>M1</MO_ID>", "USP_TSOX_Get_TSOXRepairDetails", " @MO_ID=M1", "CounterPartyName", "BRK")]
        public void ProcedureLookups_AnswerTheRowsOfTheirProcedure(string operation, string body, string procedure, string args, string column, string value)
        {
            // Primes one row with a single column under the procedure's name, for example ISIN =
            // XS0001 for USP_TSOX_Get_ISIN_Code.
            _b.Rows(procedure, column, value);

            // Matching "column>value<" catches the closing bracket of the opening tag and the
            // start of the closing tag, so it holds whatever namespace prefix the element has. An
            // example is "ISIN>XS0001<".
            Assert.Contains(column + ">" + value + "<", Call(operation, body));
            // Non-empty args start with a space, so an argument-less call must read "EXEC
            // USP_TSOX_Get_ISIN_Code =>". Because " =>" follows the last argument, an extra
            // parameter would break the match.
            Assert.Contains("EXEC " + procedure + args + " =>", _b.SqlOutput);
        }

        // The writers: each passes its arguments to its procedure or statement and answers whether it ran.
        [Theory]
        [InlineData("UpdateTSOXCancelOrder", "<OrderCancelID>O1</OrderCancelID>", "EXEC USP_TSOX_Update_CancelOrder @OrderCancelID=O1", "Record(s) Updated Successfully.")]
        [InlineData("UpdateTSOXReplaceOrder", "<OrderCancelID>O1</OrderCancelID><UserId>ops</UserId>", "EXEC USP_TSOX_Update_ReplaceOrder @OrderReplaceID=O1 @UserId=ops", "Record(s) Updated Successfully.")]
        [InlineData("UpdateTSOXNewReplaceOrderID", "<NewOrderCancelID>O1A1</NewOrderCancelID><OldOrderCancelID>O1</OldOrderCancelID><ExtOrderID>E1</ExtOrderID>",
            "EXEC USP_TSOX_Update_NewReplaceOrderID @NewOrderReplaceID=O1A1 @OldOrderReplaceID=O1 @ExternalOrdID=E1", "Record(s) Updated Successfully.")]
        [InlineData("UpdateTSOXActiveYN", "<ActiveYN>N</ActiveYN><FillRefNo>F1</FillRefNo>", "EXEC USP_TSOX_Update_ActiveYN @ActiveYN=N @FillRefNo=F1", "Record(s) Updated Successfully.")]
        [InlineData("InsertTSOXSplitOrderDetails", "<OrderDetailsInXMLFormat>&lt;ROOT/&gt;</OrderDetailsInXMLFormat>", "EXEC USP_TSOX_InsertNoteOrder @xmlReqOrderDetails=<ROOT/>", "Record(s) Inserted Successfully<")]
        [InlineData("InsertManualRFQResponseDetails", "<UserId>ops</UserId><BidPrice>99.5</BidPrice><OfferPrice>100.1</OfferPrice><Rfq_Id>R1</Rfq_Id><Ccy>USD</Ccy>",
            "EXEC usp_Insert_Manual_RFQ_Response_Details @User_Id=ops @Bid_Price=99.5 @Offer_Price=100.1 @RFQ_ID=R1 @Ccy=USD", "Result>true<")]
        [InlineData("SendOrderForReview", "<tokenId>T1</tokenId><remark>chk</remark><UserId>ops</UserId><ButtonID>B1</ButtonID>", "EXEC USP_PUSH_NEXT_Wrapper @tokenid=T1 @button_id=B1 @Remark=chk @login_ID=ops", "Result>true<")]
        [InlineData("RejectReviewRequest", "<tokenId>T1</tokenId><remark>chk</remark><UserId>ops</UserId><ButtonID>B1</ButtonID>", "EXEC USP_PUSH_BACK_TO_PREVIOUS_QUEUE @tokenid=T1 @button_id=B1 @Remark=chk @login_ID=ops", "Result>true<")]
        [InlineData("CancelOutStandingOrders", "<Entity_Code>SG</Entity_Code>", "EXEC USP_TSOX_Get_EndOfDayTSOXOrderDetails @Entity_Code=SG", "CancelOutStandingOrdersResponse")]
        [InlineData("InsertTrasactionMapping", "<RO_ID>R1</RO_ID><TransactionID>43</TransactionID><TsoxID>T1</TsoxID><UserID>o'neil</UserID>", "'o''neil','43','Sent','N')", "Result>true<")]
        [InlineData("Delete_DealerExecVenIdmap", "<UserId>o'neil</UserId>", "DELETE  FROM PelroRioCommon..Dealer_ExecVenueId_Mapping  WHERE User_Id = 'o''neil'", "Result>true<")]
        [InlineData("ActivateDeactivate_DealerExecVenIdmap", "<StrActiveDeactivate>N</StrActiveDeactivate><UserId>ops</UserId>", "Dealer_ExecVenueId_Mapping  set Active_YN = 'N'WHERE User_Id = 'ops'", "Result>true<")]
        public void Writers_PassTheirArguments(string operation, string body, string sql, string expected)
        {
            // The rows cover several details. Escaped XML in a body reaches the SQL unescaped as
            // <ROOT/>. A quote in o'neil is doubled to 'o''neil' inside the statement text. Some
            // element names map to other parameter names, such as OrderCancelID to
            // @OrderReplaceID. InsertTSOXSplitOrderDetails answers its message with no closing
            // period.
            Assert.Contains(expected, Call(operation, body));
            // The SQL is checked after the answer because SqlOutput is read only once the call has
            // returned.
            Assert.Contains(sql, _b.SqlOutput);
        }

        private static string Order(string units)
        {
            return "<OrderDetailsInXMLFormat>&lt;ROOT/&gt;</OrderDetailsInXMLFormat><Ro_ID>R1</Ro_ID><UserID>ops</UserID><ExecutionMode>tsox</ExecutionMode><Units>" + units + "</Units>";
        }

        [Fact]
        public void InsertTSOXDetails_AnswersTheOrderIdsWhenTheProcedureReportsNoErrorAndFailsOtherwise()
        {
            // Header and row split on commas and line up by position: ErrorMessage is empty,
            // InternalOrderID is 901, Link_Transaction_Out is L5 and Ladder_ID_Out is LD9. The
            // empty ErrorMessage is what makes this a success.
            _b.Rows("usp_TSOX_Insert_Bond_Order_Request_Details_DORVIMEX", "ErrorMessage,InternalOrderID,Link_Transaction_Out,Ladder_ID_Out", ",901,L5,LD9");

            string body = Call("InsertTSOXDetails", Order(""));
            Assert.Contains("InternalOrderID>901<", body);
            // The answer renames the procedure's out columns: Ladder_ID_Out comes back as
            // Ladder_ID and Link_Transaction_Out as Link_Transaction_ID.
            Assert.Contains("Ladder_ID>LD9<", body);
            Assert.Contains("Link_Transaction_ID>L5<", body);
            Assert.Contains("StatusFlag>true<", body);
            Assert.Contains("@RO_ID=R1 @UserID=ops @ExecMode=TSOX", _b.SqlOutput);
            // When Units is empty, @Units is left out of the call altogether rather than passed
            // empty.
            Assert.DoesNotContain("@Units=", _b.SqlOutput);

            // A non-empty ErrorMessage turns the same call into a failure, even though an
            // InternalOrderID (902) is still returned.
            _b.Rows("usp_TSOX_Insert_Bond_Order_Request_Details_DORVIMEX", "ErrorMessage,InternalOrderID", "Duplicate order,902");
            body = Call("InsertTSOXDetails", Order("FV"));
            // The failure text is fixed and ends in a space. It does not carry the procedure's
            // "Duplicate order".
            Assert.Contains("FailureMessage>Record(s) cannot be Inserted. <", body);
            Assert.Contains("StatusFlag>false<", body);
            Assert.Contains("@Units=FV", _b.SqlOutput);
        }

        /// <summary>
        /// Two RO ids joined by a comma and an amount with thousands separators and cents,
        /// 1,250,000.75. Only the mode and the bond price vary between calls.
        /// </summary>
        private string Blotter(string mode, string price)
        {
            return Call("InsertTSOXDetailsFromMultiBlotter", "<ISIN>XS9</ISIN><RO_ID>R1,R2</RO_ID><Amount>1,250,000.75</Amount><UserID>ops</UserID><ExecutionMode>" + mode
                + "</ExecutionMode><BondPrice>" + price + "</BondPrice><Counterparty>CP1</Counterparty><SettlDate>09-Mar-2026</SettlDate><DealerBloombergID>DB7</DealerBloombergID>"
                + "<TradeDate>05-Mar-2026</TradeDate><Units></Units>");
        }

        [Fact]
        public void InsertTSOXDetailsFromMultiBlotter_BuildsTheOrderFromTheParentOrderAndTheMode()
        {
            // The parent order row is read by a SELECT whose first FROM is its sub-query's (the dealer mapping): the stand-in answers from that file.
            const string header = "FBM_ID,BS_Direction,Currency,TSOX_settlement_type,TSOX_Price_type,Exotic_Type,TSOX_Order_QTY_type,TSOX_Time_in_Force,TSOX_Stage_order,TSOX_contract_qty,TSOX_Expiry_date";
            _b.Rows("usp_TSOX_Insert_Bond_Order_Request_Details_DORVIMEX", "ErrorMessage,InternalOrderID,Link_Transaction_Out", ",903,L6");
            // In this parent-order row, BS_Direction is B, Exotic_Type is "market order",
            // TSOX_Time_in_Force is GTD, TSOX_contract_qty is 1000 and TSOX_Expiry_date is
            // 20-Mar-2026.
            _b.Rows("Dealer_ExecVenueId_Mapping", header, "0,B,USD,3,1,market order,1,GTD,N,1000,20-Mar-2026");

            // The price "-" is not a number. The tsox mode with a market order must still produce
            // an order.
            Assert.Contains("InternalOrderID>903<", Blotter("tsox", "-"));
            string sql = _b.SqlOutput;
            // The order XML is built for the first RO id only, R1 followed by a space. The insert
            // call at the end still receives the whole list R1,R2.
            Assert.Contains("@RO_Id=R1 ", sql);
            // 1,250,000.75 becomes 1250000, so the separators go and the fraction is cut off
            // rather than rounded, which would give 1250001. The market order's price is 0
            // whatever BondPrice was sent.
            Assert.Contains("<FBOReq_OrderType>1</FBOReq_OrderType><FBOReq_CashOrderQuantity>1250000</FBOReq_CashOrderQuantity><FBOReq_Price>0</FBOReq_Price>", sql);
            // In tsox mode the settlement date is today plus two days, taken when the test runs.
            // The SettlDate sent, 09-Mar-2026, is ignored.
            Assert.Contains("<FBOReq_SettlmentDate>" + DateTime.Now.AddDays(2).ToString("dd-MMM-yyyy") + "<", sql);
            // In tsox mode the party is the DealerBloombergID, DB7. The contract multiplier comes
            // from TSOX_contract_qty, 1000, and Requested_YN is Y.
            Assert.Contains("<FBOReq_PartyID>DB7</FBOReq_PartyID><FBOReq_Contract_Multiplier>1000</FBOReq_Contract_Multiplier><FBOReq_Order_Requested_YN>Y<", sql);
            Assert.Contains("<FBOReq_ExpiryDate>20-Mar-2026<", sql);
            Assert.Contains("@RO_ID=R1,R2 @UserID=ops @ExecMode=TSOX", sql);

            // Replacing the row changes the direction to S, the exotic type to limit, the quantity
            // type to 2 and the time in force to GTC.
            _b.Rows("Dealer_ExecVenueId_Mapping", header, "0,S,USD,3,1,limit,2,GTC,N,1000,20-Mar-2026");
            Blotter("Manual", "99.5");
            sql = _b.SqlOutput;
            // With this row and Manual mode the order type is 2, and BondPrice 99.5 passes through
            // as the price.
            Assert.Contains("<FBOReq_OrderType>2</FBOReq_OrderType><FBOReq_CashOrderQuantity>1250000</FBOReq_CashOrderQuantity><FBOReq_Price>99.5<", sql);
            // Manual mode keeps the SettlDate given in the body.
            Assert.Contains("<FBOReq_SettlmentDate>09-Mar-2026<", sql);
            // Manual mode takes the Counterparty, CP1, as the party. It sets the multiplier to 0
            // and leaves Requested_YN empty.
            Assert.Contains("<FBOReq_PartyID>CP1</FBOReq_PartyID><FBOReq_Contract_Multiplier>0</FBOReq_Contract_Multiplier><FBOReq_Order_Requested_YN></FBOReq_Order_Requested_YN>", sql);
            // This time the expiry is empty, although the row still holds 20-Mar-2026.
            Assert.Contains("<FBOReq_ExpiryDate></FBOReq_ExpiryDate>", sql);
        }

        // The old order is marked replaced, then the new one starts under the next amend id (A1, then A2 ...) with the quantity as a number.
        [Theory]
        [InlineData("R100", "", "@OrderID=R100A1 @ParentOrderID=R100 @CashQty=1000.5 @UserId=ops =>")]
        [InlineData("R100A1", "FV", "@OrderID=R100A2 @ParentOrderID=R100A1 @CashQty=1000.5 @UserId=ops @Units=FV")]
        public void AmendTSOXorderWrapper_ReplacesTheOrderUnderTheNextAmendId(string order, string units, string sql)
        {
            // OrderQty 1000.50 reaches the SQL as @CashQty=1000.5, read as a number so the
            // trailing zero drops.
            Assert.Contains("Record(s) Updated Successfully.", Call("AmendTSOXorderWrapper", "<RO_ID>" + order + "</RO_ID><OrderQty>1000.50</OrderQty><UserId>ops</UserId><Units>" + units + "</Units>"));
            // The old order must be marked replaced under its own id before the new one is
            // started.
            Assert.Contains("EXEC USP_TSOX_Update_ReplaceOrder @OrderReplaceID=" + order + " @UserId=ops", _b.SqlOutput);
            // The next amend id counts up from the suffix: R100 gives R100A1 and R100A1 gives
            // R100A2. With empty units the line ends in " =>", so no @Units is passed. With FV,
            // @Units=FV is appended.
            Assert.Contains("EXEC USP_TSOX_Initialize_ReplaceOrder " + sql, _b.SqlOutput);
        }

        [Fact]
        public void GetMaxTransactionID_AnswersTheNextLinkId()
        {
            _b.Rows("TSOX_Order_Mapping", "Link_Transaction_Id:int", "43");

            // The answer is the primed 43 as it stands. The +1 lives in the recorded SQL, so the
            // fixture's row is what gets returned, not 44.
            Assert.Contains("GetMaxTransactionIDResult>43<", Call("GetMaxTransactionID", ""));
            Assert.Contains("SELECT COALESCE(MAX(Link_Transaction_Id), 0) + 1 As Link_Transaction_Id FROM PelroRioCommon..TSOX_Order_Mapping", _b.SqlOutput);
        }

        [Fact]
        public void InsertRFQDetails_AnswersTheInternalOrderId()
        {
            _b.Rows("usp_InsertRFQ_Details_For_Bonds", "ErrorMessage,InternalOrderID", ",904");

            string body = Call("InsertRFQDetails", "<RFQDetailsInXMLFormat>&lt;RFQ/&gt;</RFQDetailsInXMLFormat>");
            Assert.Contains("InternalOrderID>904<", body);
            Assert.Contains("StatusFlag>true<", body);
            // The escaped RFQ XML reaches the procedure unescaped as <RFQ/>.
            Assert.Contains("EXEC usp_InsertRFQ_Details_For_Bonds @xmlReqOrderDetails=<RFQ/>", _b.SqlOutput);
        }

        // The order, amend, market order and manual RFQ readers, and the dealer's active venue mapping and the order's placer.
        [Theory]
        [InlineData("GetROIDDetails", "<RO_Id>R1</RO_Id>", "note_order_rm", "RO_Id,Nominal_Amount", "R1,5000", "Nominal_Amount>5000<", "where cpty.RO_Id=@RO_Id")]
        [InlineData("GetMarketOrderDetails", "<RO_Id>R2</RO_Id>", "note_order_rm", "RO_Id,CustomerOrderNo", "R2,C9", "CustomerOrderNo>C9<", "SELECT TOP 1 cpty.No_of_Shares")]
        [InlineData("GetAmendDetails", "<RO_Id>R3</RO_Id>", "TSOX_Order_Request_Details", "FBOReq_OrigClOrdID,RO_Id", "R3,R3A1", "RO_Id>R3A1<", "where cpty.FBOReq_OrigClOrdID=@RO_Id")]
        [InlineData("GetManualRFQDetails", "<RFQ_Id>Q1</RFQ_Id>", "RFQ_FOR_BOND", "RFQ_ID,ISIN,Ccy", "Q1,XS5,EUR", "Ccy>EUR<", "WHERE RFQ_ID = @RFQ_ID @RFQ_ID=Q1")]
        [InlineData("CheckDealerBloombergIDMapping", "<UserId>ops</UserId>", "Dealer_ExecVenueId_Mapping", "User_Id,Execution_Venue_Id", "ops,BBG1", "Execution_Venue_Id>BBG1<", "where User_Id = @User_Id AND Active_YN = 'Y'")]
        [InlineData("GetOrderPlacedBy", "<RO_ID>R4</RO_ID>", "TokenInstance", "TI_Created_By,TI_DealNo", "dealer1,R4", "GetOrderPlacedByResult>dealer1<", "where TI_DealNo = @TI_DealNo @TI_DealNo=R4")]
        public void Readers_AnswerTheRowsOfTheOrder(string operation, string body, string table, string header, string row, string expected, string sql)
        {
            // Primes the table the reader's query selects from, with one row.
            _b.Rows(table, header, row);

            Assert.Contains(expected, Call(operation, body));
            // Where present, parameter values follow the statement text in the record, as in
            // "@RFQ_ID=Q1".
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The order's sums, and the list of its customer orders that the batch joins in a variable, less the last comma.
        [Fact]
        public void GetCustDetails_AnswersTheSumsAndTheCustomerOrdersMappedToTheTSOXOrder()
        {
            _b.Rows("note_order_rm", "CustomerAmount,FilledAmount", "7500,2500");
            // Three mapping rows are primed. Only R1 and R2 carry TSOX_Id T9, so R3 stays out of
            // the joined list and the list ends at R2 with no trailing comma.
            _b.Rows("tsox_order_mapping", "RO_Id,TSOX_Id", "R1,T9", "R2,T9", "R3,T8");

            string body = Call("GetCustDetails", "<RO_Id>T9</RO_Id>");

            Assert.Contains("CustomerAmount>7500<", body);
            Assert.Contains("CustomerOrderNo>R1,R2<", body);
            Assert.Contains("where cus.RO_Id in (select RO_Id from TSOX_Order_Mapping where TSOX_Id = @TSOX_Id) @TSOX_Id=T9", _b.SqlOutput);
        }

        [Fact]
        public void GetDealerExecVenueIdDetails_FiltersByTheValuesGiven()
        {
            Call("GetDealerExecVenueIdDetails", "<User_Id></User_Id><Execution_Venue>BBG</Execution_Venue><Execution_Venue_Id></Execution_Venue_Id>");
            // The empty User_Id and Execution_Venue_Id add no condition, so only Execution_Venue
            // filters here.
            Assert.Contains("WITH(NOLOCK) where Execution_Venue=@Execution_Venue order by User_Id asc @Execution_Venue=BBG", _b.SqlOutput);

            Call("GetDealerExecVenueIdDetails", "<User_Id>ops</User_Id><Execution_Venue></Execution_Venue><Execution_Venue_Id>V1</Execution_Venue_Id>");
            // With two values given, both conditions are joined by "and", and only their
            // parameters are recorded.
            Assert.Contains("where User_Id=@User_Id and  Execution_Venue_Id=@Execution_Venue_Id order by User_Id asc @User_Id=ops @Execution_Venue_Id=V1", _b.SqlOutput);
        }

        [Fact]
        public void Insert_DealerExecVenIdmap_InsertsANewUsersMappingAndUpdatesAnExistingOne()
        {
            string body = "<UserId>ops</UserId><Execution_Venue>BBG</Execution_Venue><Execution_Venue_Id>V1</Execution_Venue_Id><Active_YN>Y</Active_YN><Created_By>adm</Created_By>";

            // No mapping row exists yet, so the call inserts, marked @InsertUpdate=I, inside a
            // transaction that is committed.
            Assert.Contains("Result>true<", Call("Insert_DealerExecVenIdmap", body));
            Assert.Contains("@Created_By=adm @InsertUpdate=I @Active_YN=Y", _b.SqlOutput);
            Assert.Contains("COMMIT TRANSACTION", _b.SqlOutput);

            // Once a row for ops stands, the same body becomes an update with @InsertUpdate=U.
            _b.Rows("Dealer_ExecVenueId_Mapping", "User_Id", "ops");
            Call("Insert_DealerExecVenIdmap", body);
            Assert.Contains("@InsertUpdate=U", _b.SqlOutput);
        }

        // ValidateBrokerCode: true for a known broker; ValidateExecutionID: true for an id not used yet; CheckTSOXLinkStatus: up unless a DOWN row says otherwise.
        [Theory]
        [InlineData("ValidateBrokerCode", "<brokerCode>BRK</brokerCode>", "counterparty_master", "L_Id", "BRK", "true")]
        [InlineData("ValidateExecutionID", "<ExecutionID>X1</ExecutionID>", "note_deals", "External_Exec_Id", "X1", "false")]
        [InlineData("CheckTSOXLinkStatus", "", "FIX_Link_Status", "FIX_Link_Status,Link_Provider_Name", "DOWN,BBTSOX", "false")]
        public void Checks_AnswerByWhetherTheRowStands(string operation, string body, string table, string header, string row, string withRow)
        {
            // With the row present, ValidateBrokerCode answers true for the known broker.
            // ValidateExecutionID answers false because the id is already used, and
            // CheckTSOXLinkStatus answers false because the row reads DOWN.
            _b.Rows(table, header, row);
            Assert.Contains("Result>" + withRow + "<", Call(operation, body));

            // ClearRows removes every primed row, so the same call must now give the opposite
            // answer. For example, CheckTSOXLinkStatus with no rows counts as up.
            _b.ClearRows();
            Assert.Contains("Result>" + (withRow == "true" ? "false" : "true") + "<", Call(operation, body));
        }
    }
}
