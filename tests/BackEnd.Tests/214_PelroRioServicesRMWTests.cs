/*
 * Runs the RMW SOAP endpoint and the RMW_JSON webHttp endpoint of the 214 service through the
 * shared BackEndFixture. Each test seeds rows under a table, procedure or function name, calls one
 * operation, and then checks three things: the status, text in the answer body, and the SQL text
 * the fixture records in SqlOutput. SOAP calls go through the Call helper and JSON posts through
 * the Json helper, and both build the endpoint address with the fixture's Address. The SQL checks
 * are substring matches, so a parameter list must match exactly, down to the order of the
 * name=value pairs and the single spaces between them.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 214_PelroRioServicesRMW: the workbench services as the host hosts them: RMW (SOAP: look-ups, product lists, likes,
    /// folders, filters, metadata) and RMW_JSON (webHttp). 215's bond screener, built in the same project, has its own file.
    /// </summary>
    [Collection("BackEnd")]
    public class RMWTests
    {
        /// <summary>
        /// The fixture of the "BackEnd" collection. Every test here reaches the services through
        /// it: it builds addresses, sends SOAP and JSON requests, seeds rows with Rows, drops them
        /// with ClearRows, and exposes the recorded SQL as SqlOutput.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit passes the collection's fixture in through this constructor, so every test of this
        /// class works against the same instance and its seeded rows.
        /// </summary>
        public RMWTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one SOAP operation of contract IRMW to the RMW endpoint. The body is the inner XML
        /// of the operation's parameters, or "" for an operation that takes none. The status is
        /// turned into an int so the tests can compare it with 200 and 500 directly.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            // The service folder name and the endpoint name together pick the address. The
            // contract name and the operation name go to the fixture's Soap sender with the body.
            var (status, answer) = _b.Soap(_b.Address("214_PelroRioServicesRMW", "RMW"), "IRMW", operation, body);
            // The answer text is handed back unchanged, so the assertions can look for fragments
            // such as "Member>value<" in the raw envelope.
            return ((int)status, answer);
        }

        // The reads that hand one procedure's rows on: getWBTGroupsForLogin, getWBTgroupMembers, GetRMWLayoutCodes,
        // GetFolderInfo_Reco, GetFolderInfo_Popular, GetRMWFiltersMetadataFields, GetRMWSortingMetadataFields,
        // GetRMWAdditionalDataTypeInfo (the template id trimmed), GetDocumentDetails, GetRMWTemplatesList, GetCustomerRiskRating.
        [Theory]
        [InlineData("GetRMWTemplatesList", "<RiskProfile> R3 </RiskProfile><InvObj>Growth</InvObj>", "USP_GetRMWTemplatesList @riskprofile=R3 @Invobj=Growth", "Template_Id")]
        [InlineData("GetCustomerRiskRating", "<RiskProfile>R3</RiskProfile>", "USP_GetRMWCustomerRiskRating @riskprofile=R3", "RiskRating")]
        [InlineData("getWBTGroupsForLogin", "<login>L1</login>", "usp_Get_WBTGroupsFromLoginGroup @login=L1", "Group_Code")]
        [InlineData("getWBTgroupMembers", "<groupCode>G1</groupCode><login>L1</login>", "usp_Get_WBTGroupMembers @groupCode=G1", "Template_Code")]
        [InlineData("GetRMWLayoutCodes", "", "USP_GetRMWLayoutCodes", "LayoutCode")]
        [InlineData("GetFolderInfo_Reco", "", "USP_GetFolder_Reco", "Folder_Name_Type")]
        [InlineData("GetFolderInfo_Popular", "", "USP_GetFolder_Popular", "Folder_Name_Type")]
        [InlineData("GetRMWFiltersMetadataFields", "<TemplateId> 7 </TemplateId>", "USP_GetRMWFiltersMetadataFields @TemplateId=7", "RFM_Target_Field")]
        [InlineData("GetRMWSortingMetadataFields", "<TemplateId> 7 </TemplateId>", "USP_GetRMWSortingMetadataFields @TemplateId=7", "RSM_Target_Field")]
        [InlineData("GetRMWAdditionalDataTypeInfo", "<TemplateId> 7 </TemplateId>", "USP_GetRMWAdditionalDataTypeInfo @TemplateId=7", "RADT_DataType")]
        [InlineData("GetDocumentDetails", "<NoteMasterID>N1</NoteMasterID><DocType>TS</DocType>", "USP_GetWorkbenchDocuments @NoteMasterID=N1 @DocType=TS", "DGT_ID")]
        [InlineData("GetPRRAllocationData", "<custId>7</custId><BankBaseCcy>USD</BankBaseCcy>", "WB_Get_AUM_PRR @CustomerID=7 @BankBaseCurrency=USD", "XAxisMember")]
        [InlineData("GetRMWActionLinksMetadataFields", "<TemplateId> 7 </TemplateId>", "USP_GetRMWActionLinksMetadataFields @TemplateId=7 @ExcludeLikeButtonAndInfoFields=N", "RAM_FieldName")]
        public void ProcedureReads_HandTheRowsOn(string operation, string args, string sql, string member)
        {
            // Takes the procedure name from the expected SQL, the text before the first space, and
            // seeds one row with "42" in the member column. For example, "USP_GetRMWTemplatesList
            // @riskprofile=R3 @Invobj=Growth" gives USP_GetRMWTemplatesList with Template_Id=42.
            _b.Rows(sql.Split(' ')[0], member, "42");

            // Some arguments are padded, such as " R3 " and " 7 ". The expected SQL holds R3 and
            // 7, so the operation must trim them before they become parameters.
            var (status, body) = Call(operation, args);

            // Passing the body as the message shows the fault text when the status is not 200.
            Assert.True(status == 200, body);
            // The form member + ">42<" requires 42 as the content of the member's element. For
            // GetCustomerRiskRating that means "RiskRating>42<", which proves the procedure's row
            // reached the answer.
            Assert.Contains(member + ">42<", body);
            // Pins both the procedure and its parameters. GetRMWActionLinksMetadataFields, for
            // instance, must also send @ExcludeLikeButtonAndInfoFields=N although its request
            // carries only the template id.
            Assert.Contains(sql, _b.SqlOutput);
        }

        // The look-ups of plain tables: FillCustomerTiers and FillAssetClasses (their Common_Data type's values), FillCcy (AssetDef's FX assets),
        // FillExchange (the exchanges), GetNotionalBands (the notional bands), Get_Max_Values (the sliders' ranges) and the filter maps
        // (Get_FilterTemplateMap, Get_FilterFieldsMap, Get_FilterTemplateFieldsMap).
        [Theory]
        [InlineData("FillExchange", "Note_Exchange", "Exchange_Name,Long_Name", "HKEX,Hong Kong", "Long_Name>Hong Kong<")]
        [InlineData("GetNotionalBands", "BandNotional", "BandCode", "B1", "BandCode>B1<")]
        [InlineData("Get_FilterTemplateMap", "Workbench_Template_Map_for_filter", "WTM_ID,WTM_Template_Code", "1,Bonds", "WTM_Template_Code>Bonds<")]
        [InlineData("Get_FilterFieldsMap", "Workbench_Filter_Fields_Map_for_filter", "ID,Filter_Name", "2,Coupon", "Filter_Name>Coupon<")]
        [InlineData("Get_FilterTemplateFieldsMap", "Workbench_Template_And_Filter_Fields_Map_for_filter", "ID,Template_code", "3,ELN", "Template_code>ELN<")]
        [InlineData("Get_Max_Values", "Note_Master", "Min_Customer_Yield:decimal,Max_Customer_Yield:decimal", "1.5,7.25", "Max_Customer_Yield>7.25<")]
        [InlineData("FillCustomerTiers", "Common_Data", "Data_Type,Data_Value", "Customer_Tier,Gold", "Data_Value>Gold<")]
        [InlineData("FillAssetClasses", "Common_Data", "Data_Type,Data_Value", "Market_Type,Equity", "Data_Value>Equity<")]
        [InlineData("FillCcy", "AssetDef", "ID:bigint,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "Code>EUR<")]
        public void TableLookups_ReadTheirRows(string operation, string table, string header, string row, string expected)
        {
            // The header lists comma-separated columns, and some carry a type suffix (":decimal",
            // ":bigint"). Each following string is one row in the same column order.
            _b.Rows(table, header, row);

            // Every operation in this theory is called with an empty body, so its rows come from
            // the table alone and no argument filters them.
            var (status, body) = Call(operation, "");

            Assert.True(status == 200, body);
            // Get_Max_Values must answer the decimal 7.25 as the text "7.25". FillCcy must answer
            // the Code of an AssetDef row whose TypeMarket and TypeAsset are FX.
            Assert.Contains(expected, body);
        }

        // FillCcy answers null, not an empty table, when there is no currency: the service faults.
        [Fact]
        public void FillCcy_NoCurrency_Faults()
        {
            // No AssetDef row is seeded in this test, so FillCcy finds no currency.
            var (status, _) = Call("FillCcy", "");

            // The status is a 500 fault rather than a 200 with an empty table.
            Assert.Equal(500, status);
        }

        // The schemes (215's copy of DB_FillSchemes, with the favourites filter): "N" lists every scheme, else only the login's favourites.
        [Fact]
        public void FillSchemes_FavouritesFilterTheLoginsSchemes()
        {
            // One scheme row with a bigint code. With favourites off, the "N" call must list it.
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias", "3,ELN,ELN");

            // The "N" call, whose answer and SQL are the ones checked for the unfiltered list.
            var (status, all) = Call("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>");
            // The SQL of the "N" call is captured before the second call, so the DoesNotContain
            // check sees only the unfiltered statement.
            string allSql = _b.SqlOutput;
            // The seeded rows are dropped before the "Y" call. That call is only checked for its
            // SQL, not for its rows.
            _b.ClearRows();
            // The "Y" call, whose answer is discarded because only its SQL matters.
            Call("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>Y</strLoginFavourite>");

            Assert.True(status == 200, all);
            Assert.Contains("Scheme_Name>ELN<", all);
            // With "N" the statement never refers to Login_Favourites.
            Assert.DoesNotContain("Login_Favourites", allSql);
            // With "Y" the statement filters the login's favourites of type 'Scheme'.
            Assert.Contains("LF_Filter_Type = 'Scheme'", _b.SqlOutput);
            // The login id is sent as the @strLoginID parameter rather than inlined into the text.
            Assert.Contains("@strLoginID=U1", _b.SqlOutput);
        }

        // A filter name is a duplicate where a saved filter has it (the name trimmed).
        [Fact]
        public void Check_Duplicate_Filters_ByTheTrimmedName()
        {
            // One saved filter named "Mine", in the Get_Filters source with an int id.
            _b.Rows("Get_Filters", "GF_ID:int,GF_Filter_Name", "1,Mine");

            // " Mine " still counts as a duplicate, so the name is trimmed before it is compared
            // with GF_Filter_Name.
            Assert.Contains(">true<", Call("Check_Duplicate_Filters", "<I_strFileName> Mine </I_strFileName>").Body);
            // A name with no saved row answers false.
            Assert.Contains(">false<", Call("Check_Duplicate_Filters", "<I_strFileName>Other</I_strFileName>").Body);
        }

        // RMW_JSON (webHttp): a template's metadata fields from its procedure, the two per-field columns added empty.
        [Fact]
        public void Json_GetRMWMetadataFields_ReadsTheTemplatesFields()
        {
            // Seeds the procedure's rows for the JSON endpoint. The answer is JSON, so the check
            // below looks for "FieldDisplayName":"Coupon" instead of an XML element.
            _b.Rows("USP_GetRMWMetadataFields", "FieldDisplayName,FieldVisibleYN", "Coupon,Y");

            // The TemplateId arrives as the JSON string " 7 ", with spaces.
            var (status, body) = _b.PostJson(_b.Address("214_PelroRioServicesRMW", "RMW_JSON") + "/GetRMWMetadataFields", "{\"TemplateId\":\" 7 \"}");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            Assert.Contains("\"FieldDisplayName\":\"Coupon\"", body);
            // The procedure gets @TemplateId=7, so the JSON value is trimmed just as the SOAP
            // values are.
            Assert.Contains("USP_GetRMWMetadataFields @TemplateId=7", _b.SqlOutput);
        }

        // The reads whose WHERE keeps the rows of their arguments: FillProductID (the scheme's products), GetSelfLikes,
        // Get_Visit_Likes_Count, ChkLike_Dislike_Products (L: already liked), Get_Saved_Filters, Get_Folders (the login's private folders of the entity),
        // Get_CustomerDetails and GetCustomerAccountDetails (the id trimmed), GetProductRemark, GetRatingCodes (ALL: the
        // agency's every rank), Check_Notes_Present_For_Customer, GetPublicList, GetChartFields, FillTemplates (the scheme's) and
        // FillIssuerDetails (the active issuers), GetActiveBooks (the dealer's of the entity), GetBusinessDate,
        // ProductWatch_GetNMDetails (the note's price), Get_QueueStatus (the group's tranche queues), Get_CustomerFacilityType and Get_CustomerAccountNo (the customer's SSIs of the
        // facility, currency and rule) and GetAmountValidationFields (the note's minimums).
        [Theory]
        [InlineData("Get_CustomerFacilityType", "<I_strCustomerId>7</I_strCustomerId><I_FacilityDesc>Margin</I_FacilityDesc><I_Currency> HKD </I_Currency>", "ssidefinition", "CustomerId,Facility_Description,SICurrency,SIRule", "7,Margin,HKD,DVP", "7,Margin,USD,FOP", "SIRule>DVP<", "FOP")]
        [InlineData("Get_CustomerAccountNo", "<I_strCustomerId>7</I_strCustomerId><I_FacilityDesc>Margin</I_FacilityDesc><I_Currency>HKD</I_Currency><I_Rule>DVP</I_Rule>", "ssidefinition", "CustomerId,Facility_Description,SICurrency,SIRule,AccountNo", "7,Margin,HKD,DVP,ACC1", "7,Margin,HKD,FOP,ACC2", "AccountNo>ACC1<", "ACC2")]
        [InlineData("GetAmountValidationFields", "<NoteMasterID> N1 </NoteMasterID>", "Note_Master", "Note_Master_ID,MinimumSIPInstallment", "N1,100", "N2,200", "MinimumSIPInstallment>100<", ">200<")]
        [InlineData("ProductWatch_GetNMDetails", "<NoteMasterId>N1</NoteMasterId>", "Note_Master", "Note_Master_Id,Product_Name,CurrentPrice", "N1,ELN,101.5", "N2,FCN,99", "CurrentPrice>101.5<", "FCN")]
        [InlineData("Get_QueueStatus", "<UserGroup>G1</UserGroup><QueueName></QueueName>", "Workflow_Type_Master", "WTM_Code,QUG_Group_ID,QueueName", "Retail ELI Tranche Workflow,G1,Pending", "Retail ELI Tranche Workflow,G2,Done", "QueueName>Pending<", "Done")]
        [InlineData("GetActiveBooks", "<DealerId>D1</DealerId><Entity_Id>3</Entity_Id>", "DealerDetails", "Dealer_Entity_Id,DealerId,BookName,BookId", "3,D1,BK1,11", "3,D2,BK2,12", "BookName>BK1<", "BK2")]
        [InlineData("GetBusinessDate", "<EntityId> 3 </EntityId>", "pelrorio_trade_date", "FTD_Entity_ID,BusinessDate", "3,15-Dec-2026", "4,14-Dec-2026", "BusinessDate>15-Dec-2026<", "14-Dec")]
        [InlineData("FillTemplates", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite><strSchemeID>5</strSchemeID>", "Template_Master", "ST_Scheme_Code,Template_ID:bigint,Template_Code,Template_Name", "5,1,T1,Std", "6,2,T2,Alt", "Template_Code>T1<", "T2")]
        [InlineData("FillIssuerDetails", "<strLoginFav>N</strLoginFav><strLoginID>U1</strLoginID>", "Issuer_Master", "Issuer_ID:bigint,Issuer_Name,Issuer_Code,Active_YN", "1,HSBC,HS,Y", "2,Old Bank,OB,N", "Issuer_Name>HSBC<", "Old Bank")]
        [InlineData("FillProductID", "<strSchemeCode>ELN</strSchemeCode>", "Scheme_Codes", "Scheme_Alias,Product_Code,Product_Id:bigint", "ELN,PC1,1", "FCN,PC2,2", "Product_Code>PC1<", "PC2")]
        [InlineData("ChkLike_Dislike_Products", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>", "Product_Likes", "Type_VL,Note_Master_Id,Login_ID", "L,N1,U1", "DL,N2,U1", "Already Liked", "Not Liked")]
        [InlineData("GetSelfLikes", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>", "Product_Likes", "Note_Master_ID,Login_ID,Number_Of_Likes:bigint", "N1,U1,5", "N1,U2,7", "Number_Of_Likes>5<", "U2")]
        [InlineData("Get_Visit_Likes_Count", "<strnotemasterid>N1</strnotemasterid>", "Product_Likes", "Note_Master_Id,Total_Visits:bigint,Total_Likes:bigint", "N1,10,3", "N2,20,4", "Total_Visits>10<", ">20<")]
        [InlineData("Get_Saved_Filters", "<I_strLoginID> U1 </I_strLoginID><I_strFileName></I_strFileName>", "Get_Filters", "GF_Login_ID,GF_Filter_Name,GF_Filter_Cotent", "U1,F1,C1", "U2,F2,C2", "GF_Filter_Name>F1<", "F2")]
        [InlineData("Get_Folders", "<I_strEntityID>3</I_strEntityID><I_strLoginId>U1</I_strLoginId>", "Product_Folders", "PF_Entity_ID,PFD_Created_By,PF_Folder_Name", "3,U1,Mine", "3,U2,Theirs", "PF_Folder_Name>Mine<", "Theirs")]
        [InlineData("Get_CustomerDetails", "<I_strCustomerId> 7 </I_strCustomerId>", "CustomerDetails", "CustomerId,AccountNo,CIFNumber,CustomerName", "7,A7,C7,Ann", "8,A8,C8,Bob", "CIFNumber>C7<", "A8")]
        [InlineData("GetCustomerAccountDetails", "<I_strCustomerId> 7 </I_strCustomerId>", "CustomerDetails", "CustomerId,AccountNo", "7,A7", "8,A8", "AccountNo>A7<", "A8")]
        [InlineData("GetProductRemark", "<strNoteMasterId>N1</strNoteMasterId>", "Note_Master", "Note_Master_Id,Remarks", "N1,Good", "N2,Bad", "Remarks>Good<", "Bad")]
        [InlineData("GetRatingCodes", "<I_strRatingCombination>ALL</I_strRatingCombination><I_strAgencyCode>SP</I_strAgencyCode>", "Bond_Rating_Master", "Agency_Code,Rating_Code,Rating_Rank", "SP,AAA,1", "MD,Aaa,1", "Rating_Code>AAA<", "Aaa")]
        [InlineData("Check_Notes_Present_For_Customer", "<CustID>7</CustID><strNoteMasterID>N1</strNoteMasterID>", "Call_History", "CH_Misc1,CH_Misc2", "7,N1", "7,N2", "CH_Misc2>N1<", "N2")]
        [InlineData("GetPublicList", "<I_strListName>L1</I_strListName><I_strLoginId></I_strLoginId>", "Note_Master", "PF_Folder_Name,Product_Name,Note_Master_Id", "L1,ELN,N1", "L2,FCN,N2", "Product_Name>ELN<", "FCN")]
        [InlineData("FillBranch", "<strLoginID>U1</strLoginID><check>N</check>", "User_Group_Booking_Center_Mapping", "User_group,BookingBranch,CentreCode,Entity_id:int", "U1,Hong Kong,HK,3", "U2,Singapore,SG,4", "BookingBranch>Hong Kong<", "Singapore")]
        [InlineData("GetChartFields", "<TemplateId> 7 </TemplateId><ChartType>PIE</ChartType>", "RMW_Fields_Metadata", "RFMD_TemplateId,RFMD_Field_DataType,ChartType,TargetFunction", "7,PIE,PIE,fnA", "7,BAR,BAR,fnB", "TargetFunction>fnA<", "fnB")]
        public void ArgumentReads_KeepTheRowsOfTheArguments(string operation, string args, string table, string header, string kept, string dropped, string expected, string notExpected)
        {
            // Seeds two rows: one that matches the arguments and one that must be filtered out.
            // For Get_CustomerFacilityType, customer 7 with Margin and " HKD " keeps the HKD/DVP
            // row and must drop the USD/FOP row.
            _b.Rows(table, header, kept, dropped);

            // The WHERE clause is built from these arguments. Several of them are padded (" N1 ",
            // " 7 ", " U1 ") while the seeded keys are not, so the operation must trim them for
            // the kept row to match.
            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            // For example, GetRatingCodes with ALL and agency SP must answer Rating_Code AAA.
            Assert.Contains(expected, body);
            // The dropped row's value must not appear anywhere in the body. Where a bare number
            // could turn up elsewhere in the envelope, the bracketed form (">200<", ">20<") limits
            // the check to element content.
            Assert.DoesNotContain(notExpected, body);
        }

        // The reads that answer one value: Get_NAV (the pair's previous close), DB_GetCellNoFromCallHistoy (the customer's
        // number), GetSchemeName ("scheme:template" of the template code), GetCutOffTimeFromCommonData (the timeout row),
        // GetMinimumHoldingCriteria (the note's settlement amount), BranchEntity (the booking centre's entity) and GetBranches
        // (the entity's booking centres, joined by commas); Get_CustomerFacilityDesc (the rows of the customer portfolio function) and
        // GetSourceData (the rows of the named source).
        [Theory]
        [InlineData("Get_CustomerFacilityDesc", "<I_strCustomerId>7</I_strCustomerId><I_strCcy>HKD</I_strCcy>", "Get_CustomerPortfolio", "FacDesc", "Margin", "Cash", ">Cash<")]
        [InlineData("GetSourceData", "<FunctionName>Fn_Chart</FunctionName>", "Fn_Chart", "XCoordinate,YCoordinate", "1,2", "3,4", "YCoordinate>4<")]
        [InlineData("GetMinimumHoldingCriteria", "<NoteMasterID>N1</NoteMasterID>", "Note_Master", "Settlement_Amount,Note_Master_ID", "1000,N2", "500,N1", ">500<")]
        [InlineData("BranchEntity", "<Branch>SG</Branch>", "User_Group_Booking_Center_Mapping", "Entity_ID,Booking_center", "3,HK", "4,SG", ">4<")]
        [InlineData("GetBranches", "<strEntity>3</strEntity>", "Common_Data", "Misc1,Data_Type,entity_id", "HK1,EQC_LORVIRA_BookingCenters,3\nHK2,EQC_LORVIRA_BookingCenters,3", "SG1,EQC_LORVIRA_BookingCenters,4", ">HK1,HK2<")]
        [InlineData("Get_NAV", "<I_strFundCurrencyPair>USDHKD</I_strFundCurrencyPair>", "ratesspotbidask", "PairCode,PreviousClose", "EURUSD,1.1", "USDHKD,7.8", ">7.8<")]
        [InlineData("DB_GetCellNoFromCallHistoy", "<CustID>7</CustID>", "Call_History", "CH_Phone_Number,CH_Misc1", "555,8", "999,7", ">999<")]
        [InlineData("GetSchemeName", "<TemplateCode> T2 </TemplateCode>", "Template_Master", "Template_Code,Scheme_Name,Template_Name", "T1,ELN,Std", "T2,FCN,Alt", ">FCN:Alt<")]
        [InlineData("GetCutOffTimeFromCommonData", "", "Common_Data", "Data_Value,Data_Type", "1,other", "17:00,timeout", ">17:00<")]
        [InlineData("GetPath", "<strentity>3</strentity><currency>USD</currency><type>PDF</type><code>TS</code>", "Template_Document_Map", "Template_Document_Path,TDP_Entity_Id,TDP_Misc2", "/t/b.docx,4,PDF", "/t/a.docx,3,PDF", ">/t/a.docx<")]
        [InlineData("Get_ActionLink_MappedUserGroups", "<LinkId>9</LinkId>", "RMW_Actions_Metadata", "RAM_Id,UserGroup", "8,G8", "9,G1;G2", ">G1;G2<")]
        [InlineData("Get_ActionLink_MappedQueueStatus", "<LinkId>9</LinkId>", "RMW_Actions_Metadata", "RAM_Id,QueueStatus", "8,Done", "9,Pending", ">Pending<")]
        [InlineData("GenericSQLToFillDropdown", "<FunctionName>Fn_Tiers</FunctionName>", "Fn_Tiers", "ValueField,DisplayField", "1,Silver", "2,Gold", "DisplayField>Gold<")]
        [InlineData("GetFundsDetails", "<inputFundName>Gro</inputFundName>", "Fund_Setup", "fundName,fundCode,fundCcy", "Income,I1,HKD", "Growth,G1,USD", "fundName>Growth<")]
        [InlineData("GetFundsDetailsGeneric", "<inputFundName>Gro</inputFundName><templatecode>Bond_Setup</templatecode>", "Bond_Setup", "fundName,fundCode,fundCcy", "Income,I1,HKD", "Growth,G1,USD", "fundName>Growth<")]
        [InlineData("Get_DocGen_PDFFiles", "<I_strNoteMasterID>N1</I_strNoteMasterID>", "DocGen_Tracking", "DOC_TYPE,Document_Output_Path", "DOCX,a.docx", "PDF,b.pdf", "b.pdf")]
        public void ValueReads_AnswerTheValueOfTheArguments(string operation, string args, string table, string header, string other, string row, string expected)
        {
            // Builds the row list in this order: the header, then each '\n'-separated line of
            // `other`, then `row`. One InlineData can therefore seed several rows. GetBranches
            // seeds HK1 and HK2 for entity 3 and SG1 for entity 4, and must answer ">HK1,HK2<".
            // Its expected value comes from `other`, not `row`, so `row` is not always the answer.
            _b.Rows(table, new[] { header }.Concat(other.Split('\n')).Concat(new[] { row }).ToArray());

            // Padded arguments such as " T2 " must be trimmed. GetSchemeName with " T2 " picks the
            // T2 row and answers ">FCN:Alt<", that is scheme:template.
            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            // Get_DocGen_PDFFiles answers b.pdf, the path of the PDF row, not the DOCX one.
            // GetFundsDetails matches "Gro" against Growth rather than Income.
            Assert.Contains(expected, body);
        }

        /// <summary>A like or dislike of a note the login has a detail row for marks that row (L, DL).</summary>
        [Fact]
        public void LikeProduct_AndDisLikeProduct_MarkTheLoginsDetailRow()
        {
            // U1 has like rows for N1 (PL_Id 9) and N2 (PL_Id 8). Only N1's row has a detail row
            // below.
            _b.Rows("Product_Likes", "PL_Id:int,Note_Master_ID,Login_Id", "9,N1,U1", "8,N2,U1");
            // The detail row for PL_Id 9 and U1 is the one the like and the dislike are to mark.
            _b.Rows("Product_Like_Details", "PL_Id:int,Login_ID", "9,U1");

            // The isin is sent along with the note and the login. Success is answered as the
            // boolean true.
            Assert.Contains(">true<", Call("LikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId><isin>XS1</isin>").Body);
            // The dislike runs after the like on the same detail row.
            Assert.Contains(">true<", Call("DisLikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId><isin>XS1</isin>").Body);
            string sql = _b.SqlOutput;
            Assert.Contains("set Type_VL='L'", sql);
            // The update binds the login and @PL_Id=9, the id of N1's like row, not 8 from N2's.
            Assert.Contains("Login_ID=@I_strLoginId @I_strLoginId=U1 @PL_Id=9", sql);
            // The dislike sets Type_VL to 'DL' where the like set 'L'.
            Assert.Contains("set Type_VL='DL'", sql);
        }

        /// <summary>A product is in a folder where a row of its note and the folder's name stands; a save inserts the trimmed values.</summary>
        [Fact]
        public void ProductFolders_CheckTheDuplicateAndSaveTheProduct()
        {
            // Note N1 is already in the folder "Mine".
            _b.Rows("Product_Folders", "PFD_Note_Master_ID,PF_Folder_Name", "N1,Mine");

            // " N1 " is trimmed and then matches the N1 row, so this is a duplicate.
            Assert.Contains(">true<", Call("Check_Duplicate_Product_Folders", "<I_strNoteMasterID> N1 </I_strNoteMasterID><I_strFolderName>Mine</I_strFolderName>").Body);
            // N2 has no row in "Mine", so it is not a duplicate.
            Assert.Contains(">false<", Call("Check_Duplicate_Product_Folders", "<I_strNoteMasterID>N2</I_strNoteMasterID><I_strFolderName>Mine</I_strFolderName>").Body);
            // The save is called with " Mine " padded. Its answer must be true.
            Assert.Contains(">true<", Call("Save_ProductToFolders", "<I_strFolderName> Mine </I_strFolderName><I_strNoteMasterID>N2</I_strNoteMasterID><I_strCustomerID>7</I_strCustomerID><I_strEntityID>3</I_strEntityID><I_strUser>U1</I_strUser>").Body);
            // The parameters are bound in the order FolderName, NoteMasterID, CustomerID, User,
            // EntityID. The request sends EntityID before User, so the order comes from the
            // statement and not from the request. The folder name arrives trimmed.
            Assert.Contains("@FolderName=Mine @NoteMasterID=N2 @CustomerID=7 @User=U1 @EntityID=3", _b.SqlOutput);
        }

        /// <summary>
        /// Checks that a saved filter is inserted with its XML and deleted by its name.
        /// </summary>
        [Fact]
        public void SavedFilters_FillInsertsAndDeleteRemovesTheNamedFilter()
        {
            // The filter XML travels escaped inside the SOAP body as &lt;f/&gt;.
            Assert.Contains(">true<", Call("Fill_Filters_XML", "<I_strLoginID>U1</I_strLoginID><I_strXMLFilters>&lt;f/&gt;</I_strXMLFilters><I_strFilterName>Mine</I_strFilterName>").Body);
            Assert.Contains(">true<", Call("Delete_Saved_Filters", "<I_strFilterName>Mine</I_strFilterName>").Body);
            string sql = _b.SqlOutput;
            // The insert's @XMLFilters parameter holds the unescaped <f/>, after the login and
            // before the filter name.
            Assert.Contains("@LoginId=U1 @XMLFilters=<f/> @FileName=Mine", sql);
            // The delete binds the filter name as @FileName in its WHERE clause.
            Assert.Contains("GF_Filter_Name = @FileName @FileName=Mine", sql);
        }

        /// <summary>The rollover flag by its procedure; the NAV, type and units (commas dropped) of the note's fund set.</summary>
        [Fact]
        public void UpdateRolloverflag_AndUpdateNAV_SendTheTrimmedValues()
        {
            // " D1 " must reach the rollover procedure as @RolloveredDealId=D1.
            Assert.Contains(">true<", Call("UpdateRolloverflag", "<strRolloveredDealId> D1 </strRolloveredDealId>").Body);
            // The units "1,000" must arrive as 1000, and the serial number " N1 " as N1.
            Assert.Contains(">true<", Call("UpdateNAV", "<strNAV>10.5</strNAV><TranType>BUY</TranType><strSRNO> N1 </strSRNO><strUnits>1,000</strUnits>").Body);
            string sql = _b.SqlOutput;
            // The rollover flag is set by executing its procedure with the trimmed deal id.
            Assert.Contains("EXEC USP_UpdateRolloverFlag_RMW @RolloveredDealId=D1", sql);
            // Worked case: NAV 10.5 and type BUY pass through unchanged, strSRNO " N1 " becomes
            // @sr_no=N1, and strUnits "1,000" loses its comma to become @Units=1000.
            Assert.Contains("@NAV=10.5 @TranType=BUY @sr_no=N1 @Units=1000", sql);
        }

        /// <summary>The ids of the named templates, each name a parameter of its own, joined by commas.</summary>
        [Fact]
        public void GetTemplateIdsFromNames_JoinsTheIdsOfTheNames()
        {
            // Two template ids, 4 and 9, are seeded as the rows the name look-up answers.
            _b.Rows("Template_Master", "Template_ID:int", "4", "9");

            // "Std, 'Alt'" is split on the comma, and spaces and single quotes are stripped from
            // each name. The ids of the rows are then joined with a comma into ">4,9<".
            Assert.Contains(">4,9<", Call("GetTemplateIdsFromNames", "<TemplateList>Std, 'Alt'</TemplateList>").Body);
            // Each name gets its own numbered parameter: TemplateName0=Std and TemplateName1=Alt
            // inside IN (...). The names are never inlined into the SQL.
            Assert.Contains("IN (@TemplateName0,@TemplateName1) @TemplateName0=Std @TemplateName1=Alt", _b.SqlOutput);
        }

        /// <summary>
        /// Checks that map_type "FilterMap" makes Delete_FilterMap delete the given id from the
        /// filter fields map.
        /// </summary>
        [Fact]
        public void Delete_FilterMap_DeletesTheIdFromTheMapOfTheType()
        {
            // The map type selects which map table is used. The id is the row to remove.
            Assert.Contains(">true<", Call("Delete_FilterMap", "<map_type>FilterMap</map_type><id>4</id>").Body);

            // The delete uses a rowlock hint and binds the id as @id=4.
            Assert.Contains("Workbench_Filter_Fields_Map_for_filter with(rowlock) where ID = @id @id=4", _b.SqlOutput);
        }

        // The rollover and timeline reads, a procedure's rows answered as a table or as its XML: GetDealRolloverFlag,
        // GetNoteMasterDetails, GetWflNoteDealDetails (the ids trimmed) and GetTimeLineDateData.
        [Theory]
        [InlineData("GetDealRolloverFlag", "<strRolloverDealId> D1 </strRolloverDealId>", "USP_Get_DealRolloverFlag_RMW @RolloveredDealId=D1")]
        [InlineData("GetNoteMasterDetails", "<strNoteMasterId> N1 </strNoteMasterId>", "USP_Get_NOteMasterDataForRollover_RMW @NoteMasterId=N1")]
        [InlineData("GetWflNoteDealDetails", "<strNoteDealId> W1 </strNoteDealId>", "USP_Get_DealDetailsForRollover_RMW @WflNoteDealId=W1")]
        [InlineData("GetTimeLineDateData", "<strNoteMasterId> N1 </strNoteMasterId>", "Get_TimeLineDates @Note_Master_ID=N1")]
        public void RolloverAndTimelineReads_AnswerTheProceduresRows(string operation, string args, string sql)
        {
            // Seeds a Flag column with "ROLLED42" under the procedure or function name, taken from
            // the expected SQL before its first space.
            _b.Rows(sql.Split(' ')[0], "Flag", "ROLLED42");

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            // The check uses the bare value rather than a ">value<" form, so it holds whether the
            // operation answers a table or the rows as XML text.
            Assert.Contains("ROLLED42", body);
            // Each id is trimmed: " D1 ", " N1 " and " W1 " become D1, N1 and W1 in the
            // parameters.
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>
        /// Checks that insert_update " u " takes the update path of the filter template map, keyed
        /// by WTM_ID.
        /// </summary>
        [Fact]
        public void Insert_update_FilterTemplateMap_UpdatesTheMapOfTheId()
        {
            // The keywords "eln~note" are sent as one string.
            Assert.Contains(">true<", Call("Insert_update_FilterTemplateMap", "<template_name>Std</template_name><template_code>ELN</template_code><template_keywords>eln~note</template_keywords><insert_update> u </insert_update><WTM_ID>3</WTM_ID>").Body);

            // The update's WHERE binds WTM_ID. Its parameters run template_name, template_code,
            // template_keywords, then WTM_ID=3.
            Assert.Contains("where WTM_ID = @WTM_ID @template_name=Std @template_code=ELN @template_keywords=eln~note @WTM_ID=3", _b.SqlOutput);
        }

        /// <summary>
        /// Posts a JSON body to one operation of the RMW_JSON endpoint, with the operation name as
        /// the last path segment. Unlike Call, it keeps the HttpStatusCode as it is.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Json(string operation, string json)
        {
            return _b.PostJson(_b.Address("214_PelroRioServicesRMW", "RMW_JSON") + "/" + operation, json);
        }

        /// <summary>The server's date (FORMAT of GETDATE), and a fund's cash balance and holding from their two functions (the holding
        /// stored under Current_Holdings).</summary>
        [Fact]
        public void GetCurrentServerDate_AndGetFundBalanceAndHolding_ReadTheirFunctions()
        {
            // The server date is read through FORMAT, which is seeded as a source with one column
            // D holding the date text.
            _b.Rows("FORMAT", "D", "12/15/2026 06:30:00");
            // get_cash_balance gives the cash balance in its Cash_Bal column.
            _b.Rows("get_cash_balance", "Cash_Bal", "1500");
            // Get_Cash_Balance_Qty also returns a Cash_Bal column. Its value 20 must reappear as
            // Current_Holdings in the answer.
            _b.Rows("Get_Cash_Balance_Qty", "Cash_Bal", "20");

            var (status, date) = Call("GetCurrentServerDate", "");
            // Currency " USD " is padded. The account, facility and fund code identify the
            // holding.
            var (_, fund) = Call("GetFundBalanceAndHolding", "<strCurrency> USD </strCurrency><I_strAccountNo>A1</I_strAccountNo><I_strFacilityCode>FC</I_strFacilityCode><strFundCode>F1</strFundCode>");

            Assert.True(status == 200, date);
            // The date text comes back as the element content.
            Assert.Contains(">12/15/2026 06:30:00<", date);
            // The regex requires Cash_Bal>1500< to appear before Current_Holdings>20< in the body.
            Assert.Matches("Cash_Bal>1500<.*Current_Holdings>20<", fund);
            // The balance function gets the account and the trimmed currency.
            Assert.Contains("@AccountNumber=A1 @currency=USD", _b.SqlOutput);
            // The holding function gets the facility and fund codes.
            Assert.Contains("@FacilityCode=FC @FundCode=F1", _b.SqlOutput);
        }

        // A filter text naming a template's keyword narrows the workbench to that template.
        [Fact]
        public void GetWorkbenchfilter_details_NarrowsToTheTemplateOfTheKeyword()
        {
            // Two templates are mapped to ~-separated keywords: ELN to "eln~note" and FCN to
            // "fcn".
            _b.Rows("Workbench_Template_Map_for_filter", "WTM_Template_Code,WTM_Template_Keywords", "ELN,eln~note", "FCN,fcn");

            // The filter text is the single word "ELN", in upper case.
            var (status, body) = Call("GetWorkbenchfilter_details", "<filter_text>ELN</filter_text>");

            Assert.True(status == 200, body);
            // Upper-case ELN selects the ELN template even though its keywords are lower case. The
            // answer's where_condition element holds " where Template_Code in ( 'ELN' )",
            // including its leading space.
            Assert.Contains("where_condition> where Template_Code in ( 'ELN' )<", body);
            // The answer also restricts the fields metadata to the 'Default' layout code.
            Assert.Contains("RFM.RFMD_Layout_Code = 'Default'", body);
        }

        // A text field's filter written with "is" takes the words after it, whatever other "is" the field's name holds.
        [Fact]
        public void GetWorkbenchfilter_details_TakesTheValueAfterIs()
        {
            // The template map gives the Issuer column the value "Y~NM.Issuer". The part after "~"
            // is the column name that ends up in the condition.
            _b.Rows("Workbench_Template_And_Filter_Fields_Map_for_filter", "Template_code,Issuer", "Bonds,Y~NM.Issuer");
            // Issuer is a STRING filter with the keyword "issuer". The text filter's like
            // condition comes from this type.
            _b.Rows("workbench_filter_fields_map_for_filter", "Filter_Name,Filter_Keywords,Filter_Type", "Issuer,issuer,STRING");

            // The text has the shape keyword, "is", value.
            var (status, body) = Call("GetWorkbenchfilter_details", "<filter_text>issuer is hsbc</filter_text>");

            Assert.True(status == 200, body);
            // The word after "is" becomes a like '%...%' on NM.Issuer, wrapped in parentheses.
            Assert.Contains("( NM.Issuer like '%hsbc%' )", body);
        }

        /// <summary>A fund's name from the table that the template of its note names.</summary>
        [Fact]
        public void GetFundName_ReadsTheTableOfTheNotesTemplate()
        {
            // The note_master row names Fund_Setup as its template code, and that decides which
            // table the fund name is read from.
            _b.Rows("note_master", "template_code,asset,strategy_code", "Fund_Setup,F1,F1");
            // Only F1's row must be answered. F2's name must not appear.
            _b.Rows("Fund_Setup", "FundCode,FundName,ISIN", "F1,Growth,XS1", "F2,Income,XS2");

            // The fund code F1 selects both the note row and the fund row.
            var (status, body) = Call("GetFundName", "<sFundCode>F1</sFundCode>");

            Assert.True(status == 200, body);
            Assert.Contains("FundName>Growth<", body);
            Assert.DoesNotContain("Income", body);
        }

        /// <summary>The product lists of their procedures: ELN/RELN best prices (template "0" and tier "all" sent as ALL) and CALDANO's (likes "Y").</summary>
        [Fact]
        public void ProductLists_ReadTheirProcedures()
        {
            // Seeds the ELN/RELN best-prices procedure with one product row.
            _b.Rows("usp_Get_ELN_RELN_Best_Prices_For_RM_Version", "ISIN,Product_Name", "XS1,ELN 1");
            // Seeds the CALDANO procedure with one product row.
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_CALDANO", "ISIN,Product_Name", "XS2,FCN 2");

            // TemplateID "0" and Customer_Tier "all" are the two values that the SQL check below
            // expects to go out as ALL.
            var (status, eln) = Call("Get_New_Product_Details_ELNRELN", "<strDate>15-Dec-2026</strDate><strSchemeName>ELN</strSchemeName><strEntityId>3</strEntityId><I_strYieldfrom>1</I_strYieldfrom><I_strYieldTo>9</I_strYieldTo><I_strPriceFrom>90</I_strPriceFrom><I_strPriceTo>100</I_strPriceTo><I_strTenorDays>30</I_strTenorDays><strIncludeUpsizedProducts_YN>N</strIncludeUpsizedProducts_YN><I_strTemplateID>0</I_strTemplateID><I_str_Customer_Tier>all</I_str_Customer_Tier><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage><strFilterCriteria>X</strFilterCriteria>");
            // Show-my-likes is "Y" and matured products are excluded.
            var (_, caldano) = Call("Get_Product_Details_CALDANO", "<strEntityID>3</strEntityID><strLogin>U1</strLogin><strShowMyLikes>Y</strShowMyLikes><strCustomerID>7</strCustomerID><strProductFolder>F</strProductFolder><strFilterCriteria>X</strFilterCriteria><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage><str_ShowMaturedProducts_YN>N</str_ShowMaturedProducts_YN>");

            Assert.True(status == 200, eln);
            Assert.Contains("Product_Name>ELN 1<", eln);
            Assert.Contains("Product_Name>FCN 2<", caldano);
            string sql = _b.SqlOutput;
            // Worked mapping: TemplateID 0 becomes ALL and tier "all" becomes ALL. The tenor,
            // paging, page and filter criteria pass through in this order.
            Assert.Contains("@TemplateID=ALL @Tenor=30 @PagingValue=10 @CurrentPage=1 @FilterCriteria=X @CustomerTier=ALL", sql);
            // The CALDANO procedure gets the login as @Misc4 and the likes flag as @Misc5.
            Assert.Contains("@Misc4=U1 @Misc5=Y", sql);
        }

        /// <summary>The generic product list as XML: its procedure gets the template's data fields and the info links' targets as its
        /// columns, and the total that it gives back is added to the first row.</summary>
        [Fact]
        public void Get_Product_Details_Generic_AsksForTheTemplatesColumns()
        {
            // Only fields of type DATA are to give columns. Coupon is kept and the LABEL field
            // Tenor is left out. Empty image fields add nothing.
            _b.Rows("USP_GetRMWMetadataFields", "FieldType,ImageDataField,TargetField", "DATA,,Coupon", "LABEL,,Tenor");
            // The action link named Info gives its target field Isin as a column. Buy does not.
            _b.Rows("USP_GetRMWActionLinksMetadataFields", "RAM_TargetField,RAM_FieldName", "Isin,Info", "Buy,Buy");
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic", "Product_Name", "ELN 1");

            // Template 7 and the where clause "1=1" are the inputs that shape the procedure's
            // columns and filter.
            var (status, body) = Call("Get_Product_Details_Generic", "<strEntityID>3</strEntityID><strLogin>U1</strLogin><strShowMyLikes>N</strShowMyLikes><strCustomerID>7</strCustomerID><strProductFolder>F</strProductFolder><strFilterCriteria>X</strFilterCriteria><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage><str_ShowMaturedProducts_YN>N</str_ShowMaturedProducts_YN><I_strWorkflowType>W</I_strWorkflowType><strView>N</strView><TemplateID>7</TemplateID><WhereClause>1=1</WhereClause><strrollover></strrollover><strDealNo></strDealNo>");

            Assert.True(status == 200, body);
            // The rows come back as escaped XML inside the SOAP answer, hence
            // &lt;Product_Name&gt;.
            Assert.Contains("&lt;Product_Name&gt;ELN 1&lt;/Product_Name&gt;", body);
            // The trailing space pins @Misc1 to exactly the customer id 7.
            Assert.Contains("@Misc1=7 ", _b.SqlOutput);
            // The columns are the DATA targets followed by the info links' targets, joined by
            // commas: "Coupon,Isin".
            Assert.Contains("@I_WhereClause=1=1 @TargetColumns=Coupon,Isin @PortfolioViewYN=N", _b.SqlOutput);

            // A data field whose image field is part of one gathered before ("A" after "AB") still gives its column and its image field.
            _b.Rows("USP_GetRMWMetadataFields", "FieldType,ImageDataField,TargetField", "DATA,AB,Coupon", "DATA,A,Yield");
            (status, body) = Call("Get_Product_Details_Generic", "<strEntityID>3</strEntityID><strLogin>U1</strLogin><strShowMyLikes>N</strShowMyLikes><strCustomerID>7</strCustomerID><strProductFolder>F</strProductFolder><strFilterCriteria>X</strFilterCriteria><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage><str_ShowMaturedProducts_YN>N</str_ShowMaturedProducts_YN><I_strWorkflowType>W</I_strWorkflowType><strView>N</strView><TemplateID>7</TemplateID><WhereClause>1=1</WhereClause><strrollover></strrollover><strDealNo></strDealNo>");

            // The second call uses the same request. Only the seeded metadata rows differ.
            Assert.True(status == 200, body);
            // The order is data targets (Coupon, Yield), then image fields (AB, A), then info
            // targets (Isin). "A" is still added although it is contained in "AB".
            Assert.Contains("@TargetColumns=Coupon,Yield,AB,A,Isin @PortfolioViewYN=N", _b.SqlOutput);
        }

        /// <summary>A call's notes are inserted with the note in CH_Misc2's parameter and the customer in CH_Misc1's, trimmed.</summary>
        [Fact]
        public void DB_Update_Notes_Remarks_InsertsTheCall()
        {
            // The request carries both CallDirection "In" and I_CallDirection "Out". The note id "
            // N1 " is padded.
            Assert.Contains(">true<", Call("DB_Update_Notes_Remarks", "<I_strNoteMasterID> N1 </I_strNoteMasterID><I_Notes_Remarks>Hi</I_Notes_Remarks><I_Customer_Name>Ann</I_Customer_Name><I_LoginID>U1</I_LoginID><I_strCallDuration>5</I_strCallDuration><FollowUp>F</FollowUp><CallPriority>H</CallPriority><CallDirection>In</CallDirection><I_strPhoneNumber>555</I_strPhoneNumber><I_CustID>7</I_CustID><I_CallDirection>Out</I_CallDirection>").Body);

            // The insert's direction parameter gets In, from CallDirection. The note id arrives
            // trimmed as N1.
            Assert.Contains("@NOTE_MASTER_ID_FOR_Update_Remarks=N1 @Notes_Remarks=Hi @Customer_Name=Ann @strLoginID=U1 @FollowUp=F @CallPriority=H @CallDirection=In", _b.SqlOutput);
        }

        /// <summary>The filter maps: a new filter field is inserted (with a valid table hint), a template's fields map updated by its id.</summary>
        [Fact]
        public void FilterMaps_InsertTheFieldAndUpdateTheTemplatesFields()
        {
            // insert_update "I" with an empty ID takes the insert path for a new filter field.
            Assert.Contains(">true<", Call("Insert_update_FilterFieldsMap", "<filter_name>Coupon</filter_name><filter_keywords>cpn~coupon</filter_keywords><filter_type>N</filter_type><insert_update>I</insert_update><ID></ID>").Body);
            // The template fields map travels as a data contract in the
            // PelroRio.Services.RMW.DataContract namespace. " u " selects the update path for ID
            // 3.
            Assert.Contains(">true<", Call("Insert_update_FilterTemplateFieldsMap", "<input xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.RMW.DataContract\"><a:ID>3</a:ID><a:Template_code>ELN</a:Template_code><a:Template_name>Std</a:Template_name></input><insert_update> u </insert_update>").Body);
            string sql = _b.SqlOutput;
            // The insert into the filter fields map carries the with(rowlock) hint.
            Assert.Contains("Workbench_Filter_Fields_Map_for_filter with(rowlock)", sql);
            // The new field's name, keywords and type are bound in that order.
            Assert.Contains("@filter_name=Coupon @filter_keywords=cpn~coupon @filter_type=N", sql);
            // The update binds Template_name before Template_code, the reverse of their order in
            // the request.
            Assert.Matches("update .*Workbench_Template_And_Filter_Fields_Map_for_filter.*@Template_name=Std @Template_code=ELN", sql);
            // The row to update is bound by its id, @ID=3.
            Assert.Contains("@ID=3", sql);
        }

        /// <summary>A new watch of a note for a customer is inserted; a LOSS alert's percentage is sent negative.</summary>
        [Fact]
        public void Insert_Update_Product_Watch_Record_InsertsANewWatch()
        {
            // The direction is "Loss", the alert percentage is 5, and the current P&L percentage
            // is "1,000".
            Assert.Contains(">true<", Call("Insert_Update_Product_Watch_Record", "<I_strNoteMasterID>N1</I_strNoteMasterID><I_strCustomerID>7</I_strCustomerID><I_AlertDirection>Loss</I_AlertDirection><I_AlertPC>5</I_AlertPC><I_strPNL_Current_PC>1,000</I_strPNL_Current_PC><I_strUser>U1</I_strUser><I_strMktPrice>101</I_strMktPrice><I_strAvgPrice>100</I_strAvgPrice><I_strRemark>R</I_strRemark><I_strAlertMessage>M</I_strAlertMessage><I_strActiveYN>Y</I_strActiveYN><I_strProduct>ELN</I_strProduct><I_strCustomer>Ann</I_strCustomer>").Body);

            // A Loss alert stores -5 for 5, and "1,000" becomes 1000. The statement is an insert
            // into the Alert_PnL table.
            Assert.Matches("Insert into .*Alert_PnL.*@I_strAlertDirection=Loss @I_strAlertPC=-5 @I_strPNL_Current_PC=1000", _b.SqlOutput);
        }

        /// <summary>A link's groups are unmapped and, with the flag, mapped again by the creator.</summary>
        [Fact]
        public void Insert_ActionLink_UsersMap_RemapsTheGroups()
        {
            // One user group G1 is sent inside the data contract. MappingFlag true asks for the
            // mapping to be written again.
            Assert.Contains(">true<", Call("Insert_ActionLink_UsersMap", "<CreatedBy>U1</CreatedBy><UserGrpId xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.RMW.DataContract\"><a:UserGrpID><a:Group_ID>G1</a:Group_ID></a:UserGrpID></UserGrpId><LinkId>4</LinkId><MappingFlag>true</MappingFlag>").Body);

            string sql = _b.SqlOutput;
            // The unmapping binds @LinkID and @GroupID.
            Assert.Contains("@LinkID=4 @GroupID=G1", sql);
            // The new mapping binds the link, the group and @CreatedBy=U1.
            Assert.Contains("@LinkId=4 @GroupId=G1 @CreatedBy=U1", sql);
        }

        // RMW_JSON: the reads of a procedure or a function: GetRMWActionsData (the request's function), GetRMWActionLinksMetadataFields,
        // GetDates (the rows as XML), GenericSQLToFillDropdown, FetchFolderList and Get_FoldersAPI (the login's folders of the entity).
        [Theory]
        [InlineData("GetRMWActionsData", "{\"functionName\":\"Fn_Actions\",\"noteMasterId\":\" N1 \",\"entityID\":\"3\",\"userID\":\"U1\",\"customerId\":\"7\"}", "Fn_Actions", "ExeName", "[Fn_Actions](@NoteMasterId,@UserID,@EntityID,@CustomerId) @NoteMasterId=N1 @UserID=U1 @EntityID=3 @CustomerId=7")]
        [InlineData("GetRMWActionLinksMetadataFields", "{\"TemplateId\":\"7\",\"ExcludeLikeButtonAndInfoFields\":\"Y\",\"LayoutCode\":\"GRID\",\"QueueAccess\":\"Q\",\"UserAccess\":\"U\"}", "USP_GetRMWActionLinksMetadataFields", "RAM_FieldName", "@TemplateId=7 @ExcludeLikeButtonAndInfoFields=Y @LayoutCode=GRID @UserAccess=U @QueueAccess=Q")]
        [InlineData("GetDates", "{\"TemplateId\":\" 7 \",\"NoteMasterId\":\"N1\"}", "USP_RMW_GetDates", "Trade_Date", "USP_RMW_GetDates @TemplateId=7 @NoteMasterId=N1")]
        [InlineData("GenericSQLToFillDropdown", "{\"FunctionName\":\"Fn_Tiers\"}", "Fn_Tiers", "DisplayField", "[Fn_Tiers]()")]
        [InlineData("FetchFolderList", "{\"user_id\":\"U1\"}", "usp_fetch_folder_data", "PF_Folder_Name", "usp_fetch_folder_data @User_Id=U1")]
        [InlineData("Get_FoldersAPI", "{\"EntityID\":\"3\",\"LoginID\":\"U1\"}", "Product_Folders", "PF_Folder_Name", "@LoginId=U1")]
        public void Json_Reads_HandTheRowsOn(string operation, string json, string source, string member, string sql)
        {
            // Seeds one row with "Mine42" under the procedure, table or function name the
            // operation reads.
            _b.Rows(source, member, "Mine42");

            // The JSON field names differ per operation (functionName, TemplateId, user_id,
            // EntityID). Each one must match what its operation reads.
            var (status, body) = Json(operation, json);

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            // A bare substring check, because the value may sit in JSON or in XML text, as
            // GetDates answers its rows as XML.
            Assert.Contains("Mine42", body);
            // Worked cases: GetRMWActionsData calls [Fn_Actions] with four parameters, and
            // noteMasterId " N1 " is trimmed. GetRMWActionLinksMetadataFields binds @UserAccess
            // before @QueueAccess, the reverse of the JSON order. GenericSQLToFillDropdown calls
            // [Fn_Tiers]() with no arguments.
            Assert.Contains(sql, _b.SqlOutput);
        }

        /// <summary>RMW_JSON's likes: a like or unlike of a note the login has a detail row for marks that row (L, DL).</summary>
        [Fact]
        public void Json_LikeAndUnLike_MarkTheLoginsDetailRow()
        {
            // N1 has like row 9 for U1.
            _b.Rows("Product_Likes", "PL_Id:int,Note_Master_ID,Login_Id", "9,N1,U1");
            // The detail row that both the like and the unlike mark.
            _b.Rows("Product_Like_Details", "PL_Id:int,Login_ID", "9,U1");

            // The webHttp answer is exactly the bare JSON boolean "true".
            Assert.Equal("true", Json("Like_Product", "{\"NoteMasterId\":\"N1\",\"LoginId\":\"U1\",\"isin\":\"XS1\"}").Body);
            Assert.Equal("true", Json("UnLike_Product", "{\"NoteMasterId\":\"N1\",\"LoginId\":\"U1\",\"isin\":\"XS1\"}").Body);
            string sql = _b.SqlOutput;
            // As on the SOAP endpoint, the like sets 'L'.
            Assert.Contains("set Type_VL='L'", sql);
            // The unlike sets 'DL' on the same row.
            Assert.Contains("set Type_VL='DL'", sql);
        }

        /// <summary>RMW_JSON's folders: a product already in the folder is refused, another saved; a folder the login lacks is created by
        /// its procedure.</summary>
        [Fact]
        public void Json_Folders_SaveTheProductAndCreateTheFolder()
        {
            // N1 is already in "Mine", and that row was created by U2, not by U1.
            _b.Rows("Product_Folders", "PFD_Note_Master_ID,PF_Folder_Name,PFD_Created_By", "N1,Mine,U2");

            // U1 saving N1 to "Mine" is refused although the existing row belongs to U2. The
            // refusal is still a 200 answer.
            var (status, dup) = Json("Save_ProductToFoldersAPI", "{\"FolderName\":\"Mine\",\"NoteMasterID\":\"N1\",\"CustomerID\":\"7\",\"EntityID\":\"3\",\"User\":\"U1\",\"ListType\":\"Private\"}");
            // U1 saving N2 to "Mine" has no existing row, so it is saved.
            var (_, saved) = Json("Save_ProductToFoldersAPI", "{\"FolderName\":\"Mine\",\"NoteMasterID\":\"N2\",\"CustomerID\":\"7\",\"EntityID\":\"3\",\"User\":\"U1\",\"ListType\":\"Private\"}");
            // The mode "create" asks for a new folder holding N2.
            var (_, created) = Json("Create_Folder", "{\"user_id\":\"U1\",\"folder_name\":\"Mine\",\"nm_id\":\"N2\",\"mode\":\"create\"}");

            Assert.True(status == System.Net.HttpStatusCode.OK, dup);
            // The refusal names the folder.
            Assert.Contains("Product already exists under folder Mine", dup);
            // The saved product's answer carries the Remark Success.
            Assert.Contains("\"Remark\":\"Success\"", saved);
            Assert.Contains("Folder created successfully", created);
            // The folder is created through its procedure, with the user, folder name and note id.
            Assert.Contains("usp_insert_folder_data @User_Id=U1 @Folder_name=Mine @NM_ID=N2", _b.SqlOutput);
        }

        /// <summary>RMW_JSON's uploads: a note's uploaded documents (DocGen_Tracking rows of the note).</summary>
        [Fact]
        public void Json_Get_Uploaded_Bond_Data_API_ReadsTheNotesDocuments()
        {
            // Two tracking rows: N1 with UPLOAD and N2 with OTHER.
            _b.Rows("DocGen_Tracking", "DGT_ID:bigint,Note_Ref_ID,Event_Code", "5,N1,UPLOAD", "6,N2,OTHER");

            // An empty isin leaves the note id as the only key.
            var (status, body) = Json("Get_Uploaded_Bond_Data_API", "{\"NoteMasterID\":\"N1\",\"isin\":\"\"}");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            // The UPLOAD row of N1 is answered as a JSON member.
            Assert.Contains("\"Event_Code\":\"UPLOAD\"", body);
            // N2's OTHER row is left out.
            Assert.DoesNotContain("OTHER", body);
        }

        // RMW_JSON's document download (GET): the image of the note's document, named and typed by its rows.
        [Fact]
        public void Json_Get_Uploaded_Documents_API_SendsTheDocumentsImage()
        {
            // The tracking row gives the file name ts.pdf and the extension pdf for DGT_ID 5.
            _b.Rows("DocGen_Tracking", "Note_Ref_ID,Document_Output_Path,DGT_ID,DGT_File_Extension", "N1,ts.pdf,5,pdf");
            // The image row holds the document's bytes in a varbinary DGI_Image column.
            _b.Rows("DocGen_Tracking_Image", "Note_Ref_ID,Document_Output_Path,DGT_ID,DGI_Image:varbinary,DOC_Type", "N1,ts.pdf,5,0x255044463F,pdf");

            var client = new System.Net.WebClient();
            // A GET with the note ref id N1 and the DGT id 5 as path segments downloads the raw
            // bytes.
            byte[] file = client.DownloadData(_b.Address("214_PelroRioServicesRMW", "RMW_JSON") + "/Get_Uploaded_Documents_API/N1/5");

            // The body must be exactly the seeded DGI_Image bytes, compared as ASCII text, with no
            // wrapper around them.
            Assert.Equal("%PDF?", System.Text.Encoding.ASCII.GetString(file));
            // The download's Content-Disposition header names the file from Document_Output_Path.
            Assert.Contains("filename = ts.pdf", client.ResponseHeaders["Content-Disposition"]);
            // Both path segments reach the SQL as parameters, in note-then-id order.
            Assert.Contains("@Note_Ref_Id=N1 @Dgt_id=5", _b.SqlOutput);
        }

        // RMW_JSON's generic product lists answer a request whose header lacks the entity with that failure.
        [Theory]
        [InlineData("GetRMWProductDetails_Generic")]
        [InlineData("GetRMWProductDetails_Generic_v2")]
        [InlineData("GetRMWProductDetails_Generic_Filter")]
        [InlineData("GetRMWProductDetails_Generic_Filter_v2")]
        public void Json_GenericProductLists_RefuseAHeaderWithoutEntity(string operation)
        {
            // The request header carries a LoginID but no entity.
            var (status, body) = Json(operation, "{\"PelroRioRequestHeader\":{\"LoginID\":\"U1\"}}");

            // A missing entity is not an HTTP error. Each operation answers 200 with the failure
            // text.
            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            // All four operations give the same failure text, INVALID_REQUEST_HEADER with "Entity
            // Code is missing".
            Assert.Contains("Failed : INVALID_REQUEST_HEADER, Entity Code is missing", body);
        }
    }
}
