using Xunit;

namespace BackEnd.Tests
{
    /// <summary>084_PelroRio: the FX deal entry services (SOAP), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class PelroRioFXDealEntryTests
    {
        private const string Part = "084_PelroRio";
        private readonly BackEndFixture _b;

        public PelroRioFXDealEntryTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string service, string contract, string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, service), contract, operation, body);
            return ((int)status, answer);
        }

        private static string Dc(string ns) => "xmlns:d='http://schemas.datacontract.org/2004/07/" + ns + "'";

        // PelroRio_DealEntry: the product list, a product's code and its currency (LIKE on the description).
        [Fact]
        public void ProductMaintenance_ListCodeAndCurrency()
        {
            _b.Rows("Product_Maintenance", "Product_Description,Product_Code,Currency_Code", "FX Forward,FXF,USD");

            var (s1, list) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetProductname", "");
            _b.Rows("Product_Maintenance", "Product_Code", "FXF");
            var (s2, code) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetProductCode", "<Product_Description>Forward</Product_Description>");
            _b.Rows("Product_Maintenance", "Currency_Code", "USD");
            var (s3, ccy) = Call("PelroRio_DealEntry", "IPelroRio_DealEntry", "GetCurrency", "<Product_Description>50%_x</Product_Description>");

            Assert.True(s1 == 200 && s2 == 200 && s3 == 200, list + code + ccy);
            Assert.Contains("FX Forward", list);
            Assert.Contains("GetProductCodeResult>FXF<", code);
            Assert.Contains("GetCurrencyResult>USD<", ccy);
            Assert.Contains("Product_Description like '%Forward%'", _b.SqlOutput);
            Assert.Contains("like '%50[%][_]x%'", _b.SqlOutput);
        }

        // PFESTDCCF: the grid by type (pair "ALL" adds no filter), insert, duplicate and update, delete.
        [Fact]
        public void PFESTDGrid_FiltersByTypeAndOptionalPairAndDirection()
        {
            _b.Rows("PFESTD", "ID:bigint,ccyPair,Direction,Tenor_Days,CCF,CCF_Type", "4,USD - THB,BUY,30,1.5,PFE", "5,EUR - USD,BUY,30,2,PFE");

            var (status, body) = Call("PFESTDCCF", "IFXPFESTDCCF", "web_FillPFESTDGrid", "<CCFType>PFE</CCFType><CCYPair>all</CCYPair><Direction>BUY</Direction>");

            Assert.True(status == 200, body);
            Assert.Contains("ccyPair>EUR - USD<", body);
            Assert.Contains("where CCF_Type=@StrCCFType AND Direction=@Direction order by  id asc", _b.SqlOutput);
        }

        private (int, string) InsertPFE(string id) => Call("PFESTDCCF", "IFXPFESTDCCF", "web_InsertPFESTD",
            "<PFEData " + Dc("PelroRio.DataContracts.PFESTD") + "><d:BankDirection>SELL</d:BankDirection><d:CCF>1.2</d:CCF><d:CCFType>STD</d:CCFType>"
            + "<d:CurrencyPair>USD - JPY</d:CurrencyPair><d:ID>" + id + "</d:ID><d:TenorInDays>90</d:TenorInDays></PFEData>");

        [Fact]
        public void InsertPFESTD_InsertsWhenNoDuplicate_UpdatesById_RefusesADuplicate()
        {
            var (s1, inserted) = InsertPFE(" ");
            Assert.True(s1 == 200, inserted);
            Assert.Contains("DBResponse>Successful<", inserted);
            Assert.Contains("..PFESTD (CCYPair,Direction,CCF_Type ,Tenor_Days ,CCF )", _b.SqlOutput);
            Assert.Contains("@strPFESTDCCF=1.2", _b.SqlOutput);

            var (_, updated) = InsertPFE("7");
            Assert.Contains("DBResponse>Successful<", updated);
            Assert.Contains("set ccyPair=@strCurrencyPair", _b.SqlOutput);

            _b.Rows("PFESTD", "ID,ccyPair,Direction,Tenor_Days,CCF,CCF_Type", "8,USD - JPY,SELL,90,1,STD");
            var (_, duplicate) = InsertPFE("");
            Assert.Contains("DBResponse>Duplicate<", duplicate);
        }

        [Fact]
        public void DeletePFESTD_DeletesTheRowOfIdAndKey()
        {
            var (status, body) = Call("PFESTDCCF", "IFXPFESTDCCF", "web_DeletePFESTD",
                "<PFEDataDelete " + Dc("PelroRio.DataContracts.PFESTD") + "><d:BankDirection>BUY</d:BankDirection><d:CCFType>PFE</d:CCFType>"
                + "<d:CurrencyPair>USD - THB</d:CurrencyPair><d:ID>4</d:ID><d:TenorInDays>30</d:TenorInDays></PFEDataDelete>");

            Assert.True(status == 200, body);
            Assert.Contains("web_DeletePFESTDResult>true<", body);
            Assert.Contains("@strID=4", _b.SqlOutput);
        }

        // FXPromotionCode: the promotion log of a trade date range.
        [Fact]
        public void GetPromotionLogData_ReadsThePromotionViewOfTheRange()
        {
            _b.Rows("VW_Promotion_Code", "BCFX_Deal_NO:bigint,Promotion_Code,Customer_Name", "901,SUMMER,Acme");

            var (status, body) = Call("FXPromotionCode", "IFXPromotionCode", "GetPromotionLogData", "<FromDate>2026-01-01</FromDate><ToDate>2026-01-31</ToDate>");

            Assert.True(status == 200, body);
            Assert.Contains("Promotion_Code>SUMMER<", body);
            Assert.Contains("NOT LIKE '%SYSTEM GENERATED%'", _b.SqlOutput);
        }

        // FXCommonData: notional shorthand (K, M, B, L, P); a number stays as it is; a trailing digit of a non-number is refused.
        [Theory]
        [InlineData("2.5M", "2500000", "")]
        [InlineData(".5K", "500", "")]
        [InlineData("3L", "300000", "")]
        [InlineData("150", "150", "")]
        [InlineData("1K5", "0", "Please enter valid amount")]
        public void FormatNotional_ReadsTheShorthand(string amount, string result, string error)
        {
            var (status, body) = Call("FXCommonData", "IFXCommonMethods", "PELRORIO_CLSFUN_FormatNotional", "<Amount>" + amount + "</Amount><errMsg></errMsg>");

            Assert.True(status == 200, body);
            Assert.Contains("FormatNotionalResult>" + result + "<", body);
            Assert.Contains(error, body);
        }

        // FXOTP: the one-time password is stored, then sent by the notification method.
        [Fact]
        public void GetlimitOTP_StoresThePasswordAndRefusesNoNotificationMethod()
        {
            var (status, body) = Call("FXOTP", "IFXOTP", "GetlimitOTP", "<OTPRequestIN " + Dc("PelroRio.Services.OTP")
                + "><d:EntityID>3</d:EntityID><d:LoginID>ann</d:LoginID><d:OTPMethod>NONE</d:OTPMethod><d:OTPValidityPeriod>60</d:OTPValidityPeriod></OTPRequestIN>");

            Assert.True(status == 200, body);
            Assert.Contains("Invalid notification method", body);
            Assert.Contains("Success>false<", body);
            Assert.Matches("OneTimePassword>[0-9]{4}<", body);
            Assert.Contains("..OneTimePasswords", _b.SqlOutput);
            Assert.Contains("@I_LoginId=ann", _b.SqlOutput);
        }

        [Fact]
        public void GetlimitOTP_ByMailNeedsTheLoginsPrimaryEmail()
        {
            _b.Rows("Login", "Primary_Email_Address,Primary_Phone_Number,L_Id", ",555,bob");

            var (status, body) = Call("FXOTP", "IFXOTP", "GetlimitOTP", "<OTPRequestIN " + Dc("PelroRio.Services.OTP")
                + "><d:EntityID>3</d:EntityID><d:LoginID>bob</d:LoginID><d:OTPMethod>MAIL</d:OTPMethod><d:OTPValidityPeriod>60</d:OTPValidityPeriod></OTPRequestIN>");

            Assert.True(status == 200, body);
            Assert.Contains("Primary email address not set for bob", body);
        }
            // FXDealSplit: a parent's child deals (active only on "Y").
        [Fact]
        public void GetChildDeals_ReadsTheParentsChildren()
        {
            _b.Rows("DealsFX", "Deal_No:bigint,Parent_Ref_DealsFX", "1201,1200");

            var (status, body) = Call("FXDealSplit", "IFXSplit", "GetChildDeals", "<ParentDealNumber>1200</ParentDealNumber><ActiveYN>Y</ActiveYN>");

            Assert.True(status == 200, body);
            Assert.Contains("Deal_No>1201<", body);
            Assert.Contains("where Parent_Ref_DealsFX =@ParentDealNo  and ActiveYN_Flag= 'Y'", _b.SqlOutput);
        }

        // CheckSaveSend sends a split deal only from the queues SPLIT PENDING SEND and VERIFY REJECTED.
        [Theory]
        [InlineData("Split Pending Send", "true")]
        [InlineData("To Verify", "false")]
        public void CheckSaveSend_SendsOnlyFromItsQueues(string queue, string result)
        {
            _b.Rows("TokenInstance", "QM_Name,TI_DealNo", queue + ",1300");

            var (status, body) = Call("FXDealSplit", "IFXSplit", "CheckSaveSend", "<DealNo>1300</DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("CheckSaveSendResult>" + result + "<", body);
            Assert.Equal(result == "true", _b.SqlOutput.Contains("set FX_Deal_Type = 'To Verify'"));
        }

        // MoveSplitTransactions and UpdateParentDetails: the procedure and the parent's split columns.
        [Fact]
        public void MoveSplitTransactions_AndUpdateParentDetails()
        {
            var (s1, moved) = Call("FXDealSplit", "IFXSplit", "MoveSplitTransactions", "<strdealno>1400</strdealno><strloginID>ann</strloginID><strbtname>Send</strbtname><strTokenID>77</strTokenID>");
            var (s2, updated) = Call("FXDealSplit", "IFXSplit", "UpdateParentDetails", "<ParentDealNo>1400</ParentDealNo><Splitted_By>ann</Splitted_By><Splitted_YN>Y</Splitted_YN><Data_Input>web</Data_Input>");

            Assert.True(s1 == 200 && s2 == 200, moved + updated);
            Assert.Contains("MoveSplitTransactionsResult>true<", moved);
            Assert.Contains("UpdateParentDetailsResult>true<", updated);
            Assert.Contains("USP_MoveSplitTransactions @CS_dealNo=1400 @login_Id=ann @Action_Button_Name=Send @CS_TokenID=77", _b.SqlOutput);
            Assert.Contains("@Splitted_YN=Y @Data_Input=web", _b.SqlOutput);
        }

        // GetSplitDealData, GetSchemeforTemplate, GetVerifiedYN: reads of a deal, a template's scheme and the verified flag.
        [Fact]
        public void SplitReads_DealDataSchemeAndVerifiedFlag()
        {
            _b.Rows("DealsFX", "BO_Verified_YN,Deal_No:bigint,Deal_Pair", "Y,1500,USD - THB");
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Template_id:bigint,Template_Code", "61,8,TPL8");

            var (_, deal) = Call("FXDealSplit", "IFXSplit", "GetSplitDealData", "<DealNo>1500</DealNo>");
            var (_, scheme) = Call("FXDealSplit", "IFXSplit", "GetSchemeforTemplate", "<TemplateID>8</TemplateID>");
            var (_, verified) = Call("FXDealSplit", "IFXSplit", "GetVerifiedYN", "<DealNo>1500</DealNo>");

            Assert.Contains("Deal_Pair>USD - THB<", deal);
            Assert.Contains("Template_Code>TPL8<", scheme);
            Assert.Contains("GetVerifiedYNResult>true<", verified);
            Assert.Contains("ParmsToList(@Deal_No,','))", _b.SqlOutput);
        }

        // VerifyCodeNotification: FX products, the notification rows of an event (all for ALL), save (insert for id 0, else update), delete.
        [Fact]
        public void VerifyCode_ProductsAndDetailsOfAnEvent()
        {
            _b.Rows("PRODUCT_CLASS", "PRODUCT_CODE,PRODUCT_NAME", "FXF,FX Forward");
            _b.Rows("VerifyCodeNotificationDetails", "ID:bigint,Product_Type,Event,BS_Direction", "3,FXF,BOOK,Buy");

            var (_, products) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_Product_Name", "");
            var (_, all) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_VerifyCodeNotification_Details", "<Event>ALL</Event>");

            Assert.Contains("Product_Name>FX Forward<", products);
            Assert.Contains("Event>BOOK<", all);
            Assert.Contains("WHERE Internal_Product_Class = 'FX'", _b.SqlOutput);
            Assert.DoesNotContain("WHERE Event =@Event", _b.SqlOutput);
            Call("VerifyCodeNotification", "IVerifyCodeNotification", "Read_VerifyCodeNotification_Details", "<Event>BOOK</Event>");
            Assert.Contains("WHERE Event =@Event", _b.SqlOutput);
        }

        [Fact]
        public void VerifyCode_SaveInsertsNewRowsAndUpdatesOthers_DeleteById()
        {
            string Row(int id, string ev) => "<d:VerifyCodeNotificationDetails><d:BS_Direction>B</d:BS_Direction><d:Created_By>ann</d:Created_By><d:Event>" + ev
                + "</d:Event><d:ID>" + id + "</d:ID><d:Product_Type>FXF</d:Product_Type></d:VerifyCodeNotificationDetails>";

            var (status, saved) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Save_VerifyCodeNotification_Details",
                "<objDetails " + Dc("PelroRio.DataContract.VerifyCode") + ">" + Row(0, "O'NEW") + Row(5, "OLD") + "</objDetails>");
            var (_, deleted) = Call("VerifyCodeNotification", "IVerifyCodeNotification", "Delete_VerifyCodeNotificationDtls", "<Verifyid>5</Verifyid>");

            Assert.True(status == 200, saved);
            Assert.Contains("Save_VerifyCodeNotification_DetailsResult>true<", saved);
            Assert.Contains("Delete_VerifyCodeNotificationDtlsResult>true<", deleted);
            string sql = _b.SqlOutput;
            Assert.Contains("'FXF', '', '', 'O''NEW',", sql);
            Assert.Contains("WHERE ID = '5'", sql);
        }

        // FXTakeup reads that pass their argument to one query and map its rows: Get_SchemaID (Scheme_Template),
        // Get_SubDealNo (dealsfx_drawdown), GetBookDetailsfromEntityID (BookDetails), Get_UDFSchemeName and
        // Get_UDFTemplates (scheme_codes), GenerateSrNoForWorkflow (USP_generateDuplicateSr_No).
        [Fact]
        public void TakeupReads_PassTheirArgumentAndMapTheRows()
        {
            _b.Rows("Scheme_Template", "ST_Scheme_Code", "SC9");
            _b.Rows("dealsfx_drawdown", "DFD_Sub_Deal_No", "1601");
            _b.Rows("BookDetails", "BookName", "FX Book");
            _b.Rows("scheme_codes", "Scheme_Code:bigint,Scheme_Name,st_Template_id:bigint,template_name", "12,Flexi,44,Flexi T");
            _b.Rows("USP_generateDuplicateSr_No", "primary_key:bigint", "88");
            string T(string op, string body) => Call("FXTakeup", "IFXTakeup", op, body).Body;

            Assert.Contains("Get_SchemaIDResult>SC9<", T("Get_SchemaID", "<TemplateID>44</TemplateID>"));
            Assert.Contains("Get_SubDealNoResult>1601<", T("Get_SubDealNo", "<TkupDate>2026-02-01</TkupDate><DFD_DealNo>1600</DFD_DealNo>"));
            Assert.Contains("BookName>FX Book<", T("GetBookDetailsfromEntityID", "<EntityID>3</EntityID>"));
            Assert.Contains("Scheme_Name>Flexi<", T("Get_UDFSchemeName", "<ProductCode>FXF</ProductCode>"));
            Assert.Contains("template_name>Flexi T<", T("Get_UDFTemplates", "<SchemeCode>12</SchemeCode>"));
            Assert.Contains("primary_key>88<", T("GenerateSrNoForWorkflow", "<TemplateID>44</TemplateID><sr_no>5</sr_no>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@TemplateID=44", sql);
            Assert.Contains("@DFD_DealNo=1600 @TkupDate=2026-02-01", sql);
            Assert.Contains("@EntityID=3", sql);
            Assert.Contains("@productCode=FXF", sql);
            Assert.Contains("@Scheme_Code=12", sql);
            Assert.Contains("USP_generateDuplicateSr_No @template_id=44 @sr_no=5", sql);
        }

        // Save_FXFlexiFWDTakeup and Release_Credit_Limit: their procedures with the request's values.
        [Fact]
        public void TakeupSaveAndCreditLimitRelease_CallTheirProcedures()
        {
            var (s1, saved) = Call("FXTakeup", "IFXTakeup", "Save_FXFlexiFWDTakeup", "<TakeupDetailsReq " + Dc("PelroRio.Services.TakeUp.DataContract")
                + "><d:DealNo>1700</d:DealNo><d:Mode>SAVE</d:Mode><d:SubDealNo>1701</d:SubDealNo><d:TakeUpAmt>5000</d:TakeUpAmt></TakeupDetailsReq>");
            var (s2, released) = Call("FXTakeup", "IFXTakeup", "Release_Credit_Limit", "<Deal_no>1700</Deal_no><TakeupAmt>5000</TakeupAmt><L_ID>ann</L_ID><Mode>TAKEUP</Mode>");

            Assert.True(s1 == 200 && s2 == 200, saved + released);
            Assert.Contains("Save_FXFlexiFWDTakeupResult>true<", saved);
            Assert.Contains("Release_Credit_LimitResult>true<", released);
            Assert.Contains("usp_Save_FXFlexiFWDTakeup @Deal_No=1700 @Sub_Deal_No=1701 @Takeup_Amount=5000", _b.SqlOutput);
            Assert.Contains("USP_Release_Credit_Limit @TransactionId=1700 @Notional=5000 @Login_Id=ann @Mode=TAKEUP", _b.SqlOutput);
        }
            // FXDealMerge: the merge procedure; the child's amounts and its audit row; the deals check (each deal one row in a merge queue).
        [Fact]
        public void MoveMergeTransactions_CallsTheProcedure()
        {
            var (status, body) = Call("FXDealMerge", "IFXMerge", "MoveMergeTransactions", "<DealNo>1800</DealNo><LoginID>ann</LoginID><ButtonName>Merge</ButtonName><TokenID>9</TokenID>");

            Assert.True(status == 200, body);
            Assert.Contains("MoveMergeTransactionsResult>true<", body);
            Assert.Contains("USP_MoveMergeTransactions @CS_dealNo=1800 @login_Id=ann @Action_Button_Name=Merge @CS_TokenID=9", _b.SqlOutput);
        }

        [Fact]
        public void UpdateChildMerge_SetsTheChildsAmountsAndWritesTheAudit()
        {
            var (status, body) = Call("FXDealMerge", "IFXMerge", "UpdateChildMerge", "<Request " + Dc("PelroRio.DataContracts.Merge") + " xmlns:f='http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.DealEntry.FX'>"
                + "<d:CCYAmt1>100</d:CCYAmt1><d:CCYAmt2>3500</d:CCYAmt2><d:ChildDealNo>1801</d:ChildDealNo><d:MergedBy>ann</d:MergedBy><d:Mode>MERGE</d:Mode></Request>");

            Assert.True(status == 200, body);
            Assert.Contains("UpdateChildMergeResult>true<", body);
            Assert.Contains("set Ccy1_Amt=@CCYAmt1", _b.SqlOutput);
            Assert.Contains("@strChldID=1801", _b.SqlOutput);
            Assert.Contains("usp_InsertFXAuditTransactionDeals @Mode=MERGE @DealNos=1801", _b.SqlOutput);
        }

        [Fact]
        public void CheckDeals_PassesOnlyWhenEachDealHasItsRow()
        {
            _b.Rows("dealsfx", "QM_Name", "Pending Merge", "Split Outstanding");
            var (_, both) = Call("FXDealMerge", "IFXMerge", "CheckDeals", "<strDealNos>'1901', 1902</strDealNos>");
            _b.Rows("dealsfx", "QM_Name", "Pending Merge");
            var (_, one) = Call("FXDealMerge", "IFXMerge", "CheckDeals", "<strDealNos>1901,1902</strDealNos>");

            Assert.Contains("CheckDealsResult>true<", both);
            Assert.Contains("CheckDealsResult>false<", one);
            Assert.Contains("Deal_No IN (@InDealNo0,@InDealNo1)", _b.SqlOutput);
            Assert.Contains("@InDealNo0=1901 @InDealNo1=1902", _b.SqlOutput);
        }

        [Fact]
        public void Get_EarlyTakeup_ReverseDeal_ReadsTheDealsAmountsAndMargins()
        {
            _b.Rows("dealsfx", "Ccy1_Amt:decimal,Ccy2_Amt:decimal", "250,8750");

            var (status, body) = Call("FXDealMerge", "IFXMerge", "Get_EarlyTakeup_ReverseDeal", "<Parent_Ref_DealNo>2000</Parent_Ref_DealNo>");

            Assert.True(status == 200, body);
            Assert.Contains("Ccy2_Amt>8750<", body);
            Assert.Contains("@DealNo=2000", _b.SqlOutput);
        }
            // FXDealEntry: the deal save by table-valued rows (DealDetails: 008's DealDetailsDTO), the verify-code state (ref values).
        [Fact]
        public void InsertUpdateFXDeal_SendsTheDealsAsTableRows()
        {
            _b.Rows("usp_FXDeal_Insert_Update", "DealNo:bigint,EnteredBy", "2200,ann");

            var (status, body) = Call("FXDealEntry", "IFXDealEntry", "InsertUpdateFXDeal", "<DealDetails xmlns:d='http://PelroRio/DataContracts/09/MAR/2018/DealDetailsDTO'>"
                + "<d:DealDetailsDTO><d:Deal_No>0</d:Deal_No><d:Deal_Pair>EUR - USD</d:Deal_Pair></d:DealDetailsDTO></DealDetails><InsertUpdateMode>NEWTRADE</InsertUpdateMode>");

            Assert.True(status == 200, body);
            Assert.Contains("DealNo>2200<", body);
            Assert.Contains("EUR - USD", _b.SqlOutput);
            Assert.Contains("@Mode=NEWTRADE", _b.SqlOutput);
        }

        [Fact]
        public void Get_VerCodeStatus_AnswersTheDealsPendingStateInItsRefValues()
        {
            _b.Rows("DealsFX", "Pending_VerCode_YN,Pending_VerCode_Reason", "Y,AMOUNT");

            var (status, body) = Call("FXDealEntry", "IFXDealEntry", "Get_VerCodeStatus", "<DealNo>2300</DealNo><Pending_VerCode_YN/><Pending_VerCode_Reason/>");

            Assert.True(status == 200, body);
            Assert.Contains("Get_VerCodeStatusResult>true<", body);
            Assert.Contains("Pending_VerCode_YN>Y<", body);
            Assert.Contains("Pending_VerCode_Reason>AMOUNT<", body);
        }
            // LimitSetup: a customer's facility has a limit (other than the one being edited).
        [Fact]
        public void LimitExistsWithCustomerAndFacility_LooksForAnotherLimitOfTheFacility()
        {
            _b.Rows("Settlement_Limits", "LimitID,Limit_CustomerID,Facility_ID", "5,C1,F1");
            string Exists(string customer, string limit) => Call("LimitSetup", "ILimit", "LimitExistsWithCustomerAndFacility",
                "<Limit_CustomerID>" + customer + "</Limit_CustomerID><Facility_ID>F1</Facility_ID><LimitID>" + limit + "</LimitID>").Body;

            Assert.Contains("Result>true<", Exists("C1", "0"));
            Assert.DoesNotContain("LimitID <>", _b.SqlOutput);
            Assert.Contains("Result>false<", Exists("C2", "9"));
            Assert.Contains("Limit_CustomerID = 'C2' AND Facility_ID = 'F1' AND LimitID <> '9'", _b.SqlOutput);
        }
            // SrvUCPQEN: a template's scheme rows come back only when the read reports Success; none gives no table.
        [Fact]
        public void Get_Scheme_Code_From_Template_ID_AnswersTheRowsOnlyWhenFound()
        {
            _b.Rows("Scheme_Template", "Scheme_Code,Template_Name", "SC1,Forward T");
            var (status, found) = Call("SrvUCPQEN", "ISrvUCPQEN", "Get_Scheme_Code_From_Template_ID", "<Template_ID>31</Template_ID>");
            _b.Rows("Scheme_Template", "Scheme_Code,Template_Name");
            var (_, none) = Call("SrvUCPQEN", "ISrvUCPQEN", "Get_Scheme_Code_From_Template_ID", "<Template_ID>32</Template_ID>");

            Assert.True(status == 200, found);
            Assert.Contains("Forward T", found);
            Assert.DoesNotContain("Template_Name", none);
            Assert.Contains("@Template_ID=31", _b.SqlOutput);
        }
            // FXScheduleGeneration: a deal's drawdown schedule read, deleted and saved (table-valued rows).
        [Fact]
        public void Schedule_ReadDeleteAndSaveOfADealsDrawdowns()
        {
            _b.Rows("DealsFX_DrawDown", "DFD_Deal_No:bigint,DFD_Sub_Deal_No:bigint,DFD_Method", "2400,2401,FLEXI");
            string S(string op, string body) => Call("FXScheduleGeneration", "IFXScheduleGeneration", op, body).Body;

            Assert.Contains("DFD_Sub_Deal_No>2401<", S("GetScheduleFromDeal", "<DealNo>2400</DealNo>"));
            Assert.Contains("DeleteScheduleResult>true<", S("DeleteSchedule", "<DealNo>2400</DealNo>"));
            Assert.Contains("USP_Save_DealsFX_DrawdownResult>true<", S("USP_Save_DealsFX_Drawdown", "<SCH " + Dc("PelroRio.DataContracts.DealEntry.Schedule")
                + "><d:ScheduleDetails><d:DFD_Deal_No>2400</d:DFD_Deal_No><d:DFD_Method>FLEXI</d:DFD_Method></d:ScheduleDetails></SCH><DealNo>2400</DealNo>"));
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE DFD_Deal_No = '2400'", sql);
            Assert.Contains("dealsfx_drawdown", sql);
            Assert.Contains("USP_DealsFX_DrawDown", sql);
            Assert.Contains("FLEXI", sql.Substring(sql.IndexOf("USP_DealsFX_DrawDown")));
        }
            // FXDealEntry reads that pass their argument to one query and answer its value: Get_RM_Name (DealerDetails),
        // Get_Login_Name (Login's Host), GetCustName (CustomerDetails), Get_Template_Name (Template_Master),
        // Get_UnderlyingYN (Purpose_Code), Get_Verified_At (DealsFX).
        [Fact]
        public void DealEntryScalarReads_PassTheirArgumentAndAnswerTheValue()
        {
            _b.Rows("DealerDetails", "DealerName", "Rita");
            _b.Rows("Login", "Host", "desk7");
            _b.Rows("CustomerDetails", "CustomerName", "Acme");
            _b.Rows("Template_Master", "Template_Name", "FX Fwd");
            _b.Rows("Purpose_Code", "Underlying_YN", "Y");
            _b.Rows("DealsFX", "BO_Verified_At", "2026-03-01");
            string D(string op, string body) => Call("FXDealEntry", "IFXDealEntry", op, body).Body;

            Assert.Contains("Get_RM_NameResult>Rita<", D("Get_RM_Name", "<RM_ID>4</RM_ID>"));
            Assert.Contains("Get_Login_NameResult>desk7<", D("Get_Login_Name", "<Login_ID>ann</Login_ID>"));
            Assert.Contains("GetCustNameResult>Acme<", D("GetCustName", "<CustID>77</CustID>"));
            Assert.Contains("Get_Template_NameResult>FX Fwd<", D("Get_Template_Name", "<Template_ID>31</Template_ID>"));
            Assert.Contains("Get_UnderlyingYNResult>Y<", D("Get_UnderlyingYN", "<Purpose_Code>P1</Purpose_Code>"));
            Assert.Contains("Get_Verified_AtResult>2026-03-01<", D("Get_Verified_At", "<Deal_No>2500</Deal_No>"));
            string sql = _b.SqlOutput;
            Assert.Contains("@RM_ID=4", sql);
            Assert.Contains("@Login_ID=ann", sql);
            Assert.Contains("@CustID=77", sql);
            Assert.Contains("@Template_ID=31", sql);
            Assert.Contains("@Purpose_code=P1", sql);
            Assert.Contains("@Deal_No=2500", sql);
        }
            // GetTkupPurposeBy_DealDirOrPurposeCode: by direction (with "BS" purposes; sells in descending order) or by purpose code.
        [Fact]
        public void TakeupPurposes_ByDirectionOrByCode()
        {
            _b.Rows("purpose_code", "Purpose_Code:bigint,Description,Misc2", "12,Import,T1");

            var (status, body) = Call("FXTakeup", "IFXTakeup", "GetTkupPurposeBy_DealDirOrPurposeCode", "<Purpose_Code></Purpose_Code><Deal_Dir>S</Deal_Dir>");
            Call("FXTakeup", "IFXTakeup", "GetTkupPurposeBy_DealDirOrPurposeCode", "<Purpose_Code>12</Purpose_Code><Deal_Dir></Deal_Dir>");

            Assert.True(status == 200, body);
            Assert.Contains("Description>Import<", body);
            Assert.Contains("PC.Buy_sell_Purpose IN (@Deal_Dir ,'BS')   order by Buy_sell_Purpose DESC", _b.SqlOutput);
            Assert.Contains("AND PC.Purpose_Code = @Purpose_Code order by Purpose_Code", _b.SqlOutput);
        }
    }
}
