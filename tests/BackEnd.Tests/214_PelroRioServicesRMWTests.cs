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
        private readonly BackEndFixture _b;

        public RMWTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("214_PelroRioServicesRMW", "RMW"), "IRMW", operation, body);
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
        public void ProcedureReads_HandTheRowsOn(string operation, string args, string sql, string member)
        {
            _b.Rows(sql.Split(' ')[0], member, "42");

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(member + ">42<", body);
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
            _b.Rows(table, header, row);

            var (status, body) = Call(operation, "");

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
        }

        // FillCcy answers null, not an empty table, when there is no currency: the service faults.
        [Fact]
        public void FillCcy_NoCurrency_Faults()
        {
            var (status, _) = Call("FillCcy", "");

            Assert.Equal(500, status);
        }

        // The schemes (215's copy of DB_FillSchemes, with the favourites filter): "N" lists every scheme, else only the login's favourites.
        [Fact]
        public void FillSchemes_FavouritesFilterTheLoginsSchemes()
        {
            _b.Rows("Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias", "3,ELN,ELN");

            var (status, all) = Call("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>");
            string allSql = _b.SqlOutput;
            _b.ClearRows();
            Call("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>Y</strLoginFavourite>");

            Assert.True(status == 200, all);
            Assert.Contains("Scheme_Name>ELN<", all);
            Assert.DoesNotContain("Login_Favourites", allSql);
            Assert.Contains("LF_Filter_Type = 'Scheme'", _b.SqlOutput);
            Assert.Contains("@strLoginID=U1", _b.SqlOutput);
        }

        // A filter name is a duplicate where a saved filter has it (the name trimmed).
        [Fact]
        public void Check_Duplicate_Filters_ByTheTrimmedName()
        {
            _b.Rows("Get_Filters", "GF_ID:int,GF_Filter_Name", "1,Mine");

            Assert.Contains(">true<", Call("Check_Duplicate_Filters", "<I_strFileName> Mine </I_strFileName>").Body);
            Assert.Contains(">false<", Call("Check_Duplicate_Filters", "<I_strFileName>Other</I_strFileName>").Body);
        }

        // RMW_JSON (webHttp): a template's metadata fields from its procedure, the two per-field columns added empty.
        [Fact]
        public void Json_GetRMWMetadataFields_ReadsTheTemplatesFields()
        {
            _b.Rows("USP_GetRMWMetadataFields", "FieldDisplayName,FieldVisibleYN", "Coupon,Y");

            var (status, body) = _b.PostJson(_b.Address("214_PelroRioServicesRMW", "RMW_JSON") + "/GetRMWMetadataFields", "{\"TemplateId\":\" 7 \"}");

            Assert.True(status == System.Net.HttpStatusCode.OK, body);
            Assert.Contains("\"FieldDisplayName\":\"Coupon\"", body);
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
        [InlineData("GetChartFields", "<TemplateId> 7 </TemplateId><ChartType>PIE</ChartType>", "RMW_Fields_Metadata", "RFMD_TemplateId,RFMD_Field_DataType,ChartType,TargetFunction", "7,PIE,PIE,fnA", "7,BAR,BAR,fnB", "TargetFunction>fnA<", "fnB")]
        public void ArgumentReads_KeepTheRowsOfTheArguments(string operation, string args, string table, string header, string kept, string dropped, string expected, string notExpected)
        {
            _b.Rows(table, header, kept, dropped);

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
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
        public void ValueReads_AnswerTheValueOfTheArguments(string operation, string args, string table, string header, string other, string row, string expected)
        {
            _b.Rows(table, new[] { header }.Concat(other.Split('\n')).Concat(new[] { row }).ToArray());

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
        }

        /// <summary>A like or dislike of a note the login has a detail row for marks that row (L, DL).</summary>
        [Fact]
        public void LikeProduct_AndDisLikeProduct_MarkTheLoginsDetailRow()
        {
            _b.Rows("Product_Likes", "PL_Id:int,Note_Master_ID,Login_Id", "9,N1,U1", "8,N2,U1");
            _b.Rows("Product_Like_Details", "PL_Id:int,Login_ID", "9,U1");

            Assert.Contains(">true<", Call("LikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId><isin>XS1</isin>").Body);
            Assert.Contains(">true<", Call("DisLikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId><isin>XS1</isin>").Body);
            string sql = _b.SqlOutput;
            Assert.Contains("set Type_VL='L'", sql);
            Assert.Contains("Login_ID=@I_strLoginId @I_strLoginId=U1 @PL_Id=9", sql);
            Assert.Contains("set Type_VL='DL'", sql);
        }

        /// <summary>A product is in a folder where a row of its note and the folder's name stands; a save inserts the trimmed values.</summary>
        [Fact]
        public void ProductFolders_CheckTheDuplicateAndSaveTheProduct()
        {
            _b.Rows("Product_Folders", "PFD_Note_Master_ID,PF_Folder_Name", "N1,Mine");

            Assert.Contains(">true<", Call("Check_Duplicate_Product_Folders", "<I_strNoteMasterID> N1 </I_strNoteMasterID><I_strFolderName>Mine</I_strFolderName>").Body);
            Assert.Contains(">false<", Call("Check_Duplicate_Product_Folders", "<I_strNoteMasterID>N2</I_strNoteMasterID><I_strFolderName>Mine</I_strFolderName>").Body);
            Assert.Contains(">true<", Call("Save_ProductToFolders", "<I_strFolderName> Mine </I_strFolderName><I_strNoteMasterID>N2</I_strNoteMasterID><I_strCustomerID>7</I_strCustomerID><I_strEntityID>3</I_strEntityID><I_strUser>U1</I_strUser>").Body);
            Assert.Contains("@FolderName=Mine @NoteMasterID=N2 @CustomerID=7 @User=U1 @EntityID=3", _b.SqlOutput);
        }

        [Fact]
        public void SavedFilters_FillInsertsAndDeleteRemovesTheNamedFilter()
        {
            Assert.Contains(">true<", Call("Fill_Filters_XML", "<I_strLoginID>U1</I_strLoginID><I_strXMLFilters>&lt;f/&gt;</I_strXMLFilters><I_strFilterName>Mine</I_strFilterName>").Body);
            Assert.Contains(">true<", Call("Delete_Saved_Filters", "<I_strFilterName>Mine</I_strFilterName>").Body);
            string sql = _b.SqlOutput;
            Assert.Contains("@LoginId=U1 @XMLFilters=<f/> @FileName=Mine", sql);
            Assert.Contains("GF_Filter_Name = @FileName @FileName=Mine", sql);
        }

        /// <summary>The rollover flag by its procedure; the NAV, type and units (commas dropped) of the note's fund set.</summary>
        [Fact]
        public void UpdateRolloverflag_AndUpdateNAV_SendTheTrimmedValues()
        {
            Assert.Contains(">true<", Call("UpdateRolloverflag", "<strRolloveredDealId> D1 </strRolloveredDealId>").Body);
            Assert.Contains(">true<", Call("UpdateNAV", "<strNAV>10.5</strNAV><TranType>BUY</TranType><strSRNO> N1 </strSRNO><strUnits>1,000</strUnits>").Body);
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC USP_UpdateRolloverFlag_RMW @RolloveredDealId=D1", sql);
            Assert.Contains("@NAV=10.5 @TranType=BUY @sr_no=N1 @Units=1000", sql);
        }

        /// <summary>The ids of the named templates, each name a parameter of its own, joined by commas.</summary>
        [Fact]
        public void GetTemplateIdsFromNames_JoinsTheIdsOfTheNames()
        {
            _b.Rows("Template_Master", "Template_ID:int", "4", "9");

            Assert.Contains(">4,9<", Call("GetTemplateIdsFromNames", "<TemplateList>Std, 'Alt'</TemplateList>").Body);
            Assert.Contains("IN (@TemplateName0,@TemplateName1) @TemplateName0=Std @TemplateName1=Alt", _b.SqlOutput);
        }

        [Fact]
        public void Delete_FilterMap_DeletesTheIdFromTheMapOfTheType()
        {
            Assert.Contains(">true<", Call("Delete_FilterMap", "<map_type>FilterMap</map_type><id>4</id>").Body);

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
            _b.Rows(sql.Split(' ')[0], "Flag", "ROLLED42");

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains("ROLLED42", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void Insert_update_FilterTemplateMap_UpdatesTheMapOfTheId()
        {
            Assert.Contains(">true<", Call("Insert_update_FilterTemplateMap", "<template_name>Std</template_name><template_code>ELN</template_code><template_keywords>eln~note</template_keywords><insert_update> u </insert_update><WTM_ID>3</WTM_ID>").Body);

            Assert.Contains("where WTM_ID = @WTM_ID @template_name=Std @template_code=ELN @template_keywords=eln~note @WTM_ID=3", _b.SqlOutput);
        }
    }
}
