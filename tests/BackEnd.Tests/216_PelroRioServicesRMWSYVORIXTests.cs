using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 216_PelroRioServicesRMWSYVORIX: the SYVORIX workbench service (RMW, SOAP) as the host hosts it: underlyings,
    /// document paths, the booking entities of a login, the sliders' ranges.
    /// </summary>
    [Collection("BackEnd")]
    public class RMWSYVORIXTests
    {
        private readonly BackEndFixture _b;

        public RMWSYVORIXTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("216_PelroRioServicesRMWSYVORIX", "RMW"), "IRMW", operation, body);
            return ((int)status, answer);
        }

        // The underlyings: the assets settled in HKG.
        [Fact]
        public void GetUnderlyings_ReadsTheHKGAssets()
        {
            _b.Rows("AssetDef", "Code,SettlementMode", "0005.HK,HKG", "AAPL,USA");

            var (status, body) = Call("GetUnderlyings", "");

            Assert.True(status == 200, body);
            Assert.Contains("Code>0005.HK<", body);
            Assert.DoesNotContain("AAPL", body);
        }

        // A note's generated documents' paths.
        [Fact]
        public void GetDocumentOutputPath_ReadsTheNotesDocuments()
        {
            _b.Rows("Docgen_Tracking", "Note_Ref_Id,Document_Output_Path", "N1,/docs/n1.pdf", "N2,/docs/n2.pdf");

            var (status, body) = Call("GetDocumentOutputPath", "<I_strNoteMasterId> N1 </I_strNoteMasterId>");

            Assert.True(status == 200, body);
            Assert.Contains("Document_Output_Path>/docs/n1.pdf<", body);
            Assert.DoesNotContain("n2.pdf", body);
        }

        // A login's booking entities, joined by commas.
        [Fact]
        public void GetEntities_JoinsTheEntitiesWithCommas()
        {
            _b.Rows("Common_data", "entity_Id,Data_Type", "E1,EQC_SCB_BookingCenters", "E2,EQC_SCB_BookingCenters", "E3,Other");

            var (status, body) = Call("GetEntities", "<strLogin> U1 </strLogin>");

            Assert.True(status == 200, body);
            Assert.Contains("GetEntitiesResult>E1,E2<", body);
            Assert.Contains("@login=U1", _b.SqlOutput);
        }

        // The sliders' ranges, as the query computes them.
        [Fact]
        public void GetMinMaxValuesForRMWSliderFilters_ReadsTheRanges()
        {
            _b.Rows("Note_Master", "MinTenor,MaxTenor,MinKI,MaxKI", "3,24,60,90");

            var (status, body) = Call("GetMinMaxValuesForRMWSliderFilters", "");

            Assert.True(status == 200, body);
            Assert.Matches("MaxKI>90<.*MaxTenor>24<.*MinKI>60<.*MinTenor>3<", body);
        }

        // The reads whose WHERE keeps the rows of their arguments: FillCcy (the FX assets), FillCustomerTiers, FillIssuerDetails
        // (the willing issuers), FillSchemes (N: the active tranche schemes), FillTemplates (the
        // scheme alias's), GetSelfLikes, Get_Visit_Likes_Count, ChkLike_Dislike_Products, Get_Saved_Filters, Get_Folders (the entity's), GetProductRemark,
        // FillBranch ("N": the login group's booking centres), GetProductsShowInList (the group's queues), GetPath (the entity's template path of the type).
        [Theory]
        [InlineData("FillSchemes", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>", "Scheme_Codes", "Scheme_Code:bigint,Scheme_Name,Scheme_Alias,Active_YN,Strategy_Prefix", "1,ELN,ELN,Y,Tranche", "2,FCN,FCN,Y,Other", "Scheme_Name>ELN<", "FCN")]
        [InlineData("FillTemplates", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite><strSchemeID>ELN</strSchemeID><strRMWMode>X</strRMWMode>", "Template_Master", "Scheme_Alias,Template_ID:bigint,Template_Code,Template_Name", "ELN,1,T1,Std", "FCN,2,T2,Alt", "Template_Code>T1<", "T2")]
        [InlineData("FillCcy", "", "AssetDef", "ID:bigint,Code,TypeMarket,TypeAsset", "1,EUR,FX,FX", "2,AAPL,EQ,EQ", "Code>EUR<", "AAPL")]
        [InlineData("FillCustomerTiers", "", "Common_Data", "Data_Type,Data_Value", "Customer_Tier,Gold", "Market_Type,Equity", "Data_Value>Gold<", "Equity")]
        [InlineData("FillIssuerDetails", "<strProd></strProd>", "Two_Way_Map", "Issuer_Willing_YN,Buyer_Willing_YN,Issuer_Name", "YES,YES,HSBC", "NO,YES,Old Bank", "Issuer_Name>HSBC<", "Old Bank")]
        [InlineData("ChkLike_Dislike_Products", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>", "Product_Likes", "Type_VL,Note_Master_Id,Login_ID", "L,N1,U1", "DL,N2,U1", "Already Liked", "Not Liked")]
        [InlineData("GetSelfLikes", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>", "Product_Likes", "Note_Master_ID,Login_ID,Number_Of_Likes:bigint", "N1,U1,5", "N1,U2,7", "Number_Of_Likes>5<", "U2")]
        [InlineData("Get_Visit_Likes_Count", "<strnotemasterid>N1</strnotemasterid>", "Product_Likes", "Note_Master_Id,Total_Visits:bigint,Total_Likes:bigint", "N1,10,3", "N2,20,4", "Total_Visits>10<", ">20<")]
        [InlineData("Get_Saved_Filters", "<I_strLoginID> U1 </I_strLoginID><I_strFileName>F1</I_strFileName>", "Get_Filters", "GF_Login_ID,GF_Filter_Name,GF_Filter_Cotent", "U1,F1,C1", "U1,F2,C2", "GF_Filter_Name>F1<", "F2")]
        [InlineData("Get_Folders", "<I_strEntityID> 3 </I_strEntityID>", "Product_Folders", "PF_Entity_ID,PF_Folder_Name", "3,Mine", "4,Theirs", "PF_Folder_Name>Mine<", "Theirs")]
        [InlineData("GetProductRemark", "<strNoteMasterId>N1</strNoteMasterId>", "Note_Master", "Note_Master_Id,Remarks", "N1,Good", "N2,Bad", "Remarks>Good<", "Bad")]
        [InlineData("FillBranch", "<strLoginID> U1 </strLoginID><check>N</check>", "User_Group_Booking_Center_Mapping", "User_group,BookingBranch,CentreCode,Entity_id:int", "U1,Hong Kong,HK,3", "U2,Singapore,SG,4", "BookingBranch>Hong Kong<", "Singapore")]
        [InlineData("GetProductsShowInList", "<strGroup> G1 </strGroup><I_strWorkflowType>TRNWFL</I_strWorkflowType>", "QueueMaster", "QUG_Group_ID,QM_Name,QM_Id", "G1,Pending,1", "G2,Done,2", "QM_Name>Pending<", "Done")]
        [InlineData("GetPath", "<strentity>3</strentity><currency>USD</currency><type>PDF</type><code>TS</code>", "Template_Document_Map", "Template_Document_Path,TDP_Entity_Id,TDP_Misc2", "/t/a.docx,3,PDF", "/t/b.docx,4,PDF", "GetPathResult>/t/a.docx<", "b.docx")]
        public void ArgumentReads_KeepTheRowsOfTheArguments(string operation, string args, string table, string header, string kept, string dropped, string expected, string notExpected)
        {
            _b.Rows(table, header, kept, dropped);

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
            Assert.DoesNotContain(notExpected, body);
        }

        // The look-ups and values: FillExchange, GetNotionalBands, FillAssetClasses, BranchEntity (the booking centre's entity), GetBranches (the
        // entity's centres joined by commas), DB_GetTemplateName (the note's template) and GetCDMisc2 (a booking centres' entity).
        [Theory]
        [InlineData("FillExchange", "<strLoginID>U1</strLoginID><strLoginFavourite>N</strLoginFavourite>", "Note_Exchange", "Exchange_Name,Long_Name\nHKEX,Hong Kong", "Long_Name>Hong Kong<")]
        [InlineData("GetNotionalBands", "", "BandNotional", "BandCode\nB1", "BandCode>B1<")]
        [InlineData("FillAssetClasses", "", "Common_Data", "Data_Type,Data_Value\nMarket_Type,Equity", "Data_Value>Equity<")]
        [InlineData("BranchEntity", "<Branch>SG</Branch>", "User_Group_Booking_Center_Mapping", "Entity_ID,Booking_center\n3,HK\n4,SG", ">4<")]
        [InlineData("GetBranches", "<strEntity> 3 </strEntity>", "Common_Data", "Misc1,Data_Type,entity_id\nHK1,EQC_SCB_BookingCenters,3\nHK2,EQC_SCB_BookingCenters,3\nSG1,EQC_SCB_BookingCenters,4", ">HK1,HK2<")]
        [InlineData("DB_GetTemplateName", "<strNoteMasterId>N1</strNoteMasterId>", "Template_Master", "Template,Note_Master_Id\nELN,N2\nKOELN,N1", ">KOELN<")]
        [InlineData("GetCDMisc2", "<entityid>3</entityid>", "Common_Data", "entity_id,Data_Type\n9,Other\n5,EQC_SCB_BookingCenters", ">5<")]
        public void Lookups_AnswerTheRowsValue(string operation, string args, string table, string rows, string expected)
        {
            _b.Rows(table, rows.Split('\n'));

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
        }

        /// <summary>A product is in a folder where a row of its note and the folder's name stands; a save inserts the trimmed values.</summary>
        [Fact]
        public void ProductFolders_CheckTheDuplicateAndSaveTheProduct()
        {
            _b.Rows("Product_Folders", "PFD_Note_Master_ID,PF_Folder_Name", "N1,Mine");

            Assert.Contains(">true<", Call("Check_Duplicate_Product_Folders", "<I_strNoteMasterID> N1 </I_strNoteMasterID><I_strFolderName>Mine</I_strFolderName>").Body);
            Assert.Contains(">false<", Call("Check_Duplicate_Product_Folders", "<I_strNoteMasterID>N2</I_strNoteMasterID><I_strFolderName>Mine</I_strFolderName>").Body);
            Assert.Contains(">true<", Call("Save_ProductToFolders", "<I_strFolderName> Mine </I_strFolderName><I_strNoteMasterID>N2</I_strNoteMasterID><I_strCustomerID>7</I_strCustomerID><I_strEntityID>3</I_strEntityID><I_strUser>U1</I_strUser>").Body);
            Assert.Contains("@FolderName=Mine", _b.SqlOutput);
        }

        /// <summary>A like or dislike of a note the login has a detail row for marks that row (L, DL); a filter is saved under its name.</summary>
        [Fact]
        public void LikesAndFilters_WriteTheLoginsRows()
        {
            _b.Rows("Product_Likes", "PL_Id:int,Note_Master_ID,Login_Id", "9,N1,U1");
            _b.Rows("Product_Like_Details", "PL_Id:int,Login_ID", "9,U1");

            Assert.Contains(">true<", Call("LikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>").Body);
            Assert.Contains(">true<", Call("DisLikeProduct", "<strnotemasterid>N1</strnotemasterid><strLoginId>U1</strLoginId>").Body);
            Assert.Contains(">true<", Call("Fill_Filters_XML", "<I_strLoginID>U1</I_strLoginID><I_strXMLFilters>x</I_strXMLFilters><I_strFilterName>Mine</I_strFilterName>").Body);
            string sql = _b.SqlOutput;
            Assert.Contains("set Type_VL='L'", sql);
            Assert.Contains("set Type_VL='DL'", sql);
            Assert.Contains("@LoginId=U1 @XMLFilters=x @FileName=Mine", sql);
        }

        // The ELN/RELN best prices from their procedure, a template "0" and tier "all" sent as ALL.
        [Fact]
        public void Get_New_Product_Details_ELNRELN_ReadsItsProcedure()
        {
            _b.Rows("usp_Get_ELN_RELN_Best_Prices_For_RM_Version", "ISIN,Product_Name", "XS1,ELN 1");

            var (status, body) = Call("Get_New_Product_Details_ELNRELN", "<strDate>15-Dec-2026</strDate><strSchemeName>ELN</strSchemeName><strEntityId>3</strEntityId><I_strYieldfrom>1</I_strYieldfrom><I_strYieldTo>9</I_strYieldTo><I_strPriceFrom>90</I_strPriceFrom><I_strPriceTo>100</I_strPriceTo><I_strTenorDays>30</I_strTenorDays><strIncludeUpsizedProducts_YN>N</strIncludeUpsizedProducts_YN><I_strTemplateID>0</I_strTemplateID><I_str_Customer_Tier>all</I_str_Customer_Tier><strPagingValue>10</strPagingValue><strCurrentPage>1</strCurrentPage><strFilterCriteria>X</strFilterCriteria>");

            Assert.True(status == 200, body);
            Assert.Contains("Product_Name>ELN 1<", body);
            Assert.Contains("@TemplateID=ALL @Tenor=30 @PagingValue=10 @CurrentPage=1 @FilterCriteria=X @CustomerTier=ALL", _b.SqlOutput);
        }

        // A note's documents: a caption other than "View Final" asks for the indicative events of the note.
        [Fact]
        public void Get_DocGen_PDFFiles_AsksForTheIndicativeDocumentsOfTheNote()
        {
            _b.Rows("Event_Master", "DOC_TYPE,File_Name", "PDF,n1.pdf");

            var (status, body) = Call("Get_DocGen_PDFFiles", "<I_strNoteMasterID> N1 </I_strNoteMasterID><strBtnCaption>View</strBtnCaption>");

            Assert.True(status == 200, body);
            Assert.Contains("n1.pdf", body);
            Assert.Contains("'CUECARD','APPLICATIONFORM'", _b.SqlOutput);
            Assert.Contains("@NoteMasterID=N1", _b.SqlOutput);
        }

        /// <summary>The app tables as XML: a template's own table (GetAppTableRecords) and the ELI tables, the DD one under its name
        /// (GetELIAppTableRecords).</summary>
        [Fact]
        public void AppTableRecords_AnswerTheTablesAsXml()
        {
            _b.Rows("ELN", "Sr_No,Strike", "1,95");
            _b.Rows("ELIDD", "Product,Sr_No", "DD1,2");

            var (status, eln) = Call("GetAppTableRecords", "<strTemplateCode>ELN</strTemplateCode>");
            var (_, eli) = Call("GetELIAppTableRecords", "");

            Assert.True(status == 200, eln);
            Assert.Contains("&lt;Strike&gt;95&lt;/Strike&gt;", eln);
            Assert.Contains("&lt;DD&gt;", eli);
            Assert.Contains("&lt;Product&gt;DD1&lt;/Product&gt;", eli);
        }

        // An order's booking branch: mode 'N' joins the note of that id.
        [Fact]
        public void GetBranch_NM_JoinsTheNoteOfTheId()
        {
            _b.Rows("Common_Data", "BookingBranch,CentreCode,Entity_id:int", "Hong Kong,HK,3");

            var (status, body) = Call("GetBranch_NM", "<Order_Id> N1 </Order_Id><mode>78</mode>");

            Assert.True(status == 200, body);
            Assert.Matches("BookingBranch>Hong Kong<.*CentreCode>HK<", body);
            Assert.Contains("NM.Note_Master_Id= @Order_Id @Order_Id=N1", _b.SqlOutput);
        }

        // All schemes of a chosen template: the template's id is sent as its filter.
        [Fact]
        public void Get_Product_Details_ForAllScheme_SendsTheChosenTemplate()
        {
            _b.Rows("usp_Get_Product_Details_MultiOrderEntry_NEW_Version", "ISIN,Product_Name", "XS2,Bond B");

            var (status, body) = Call("Get_Product_Details_ForAllScheme", "<strSchemeName>all</strSchemeName><strEntityId>E1</strEntityId><I_strLogin>U1</I_strLogin><I_strYieldfrom>1</I_strYieldfrom><I_strYieldTo>9</I_strYieldTo><I_strPriceFrom></I_strPriceFrom><I_strPriceTo></I_strPriceTo><I_strTenorDays></I_strTenorDays><strIncludeUpsizedProducts_YN>N</strIncludeUpsizedProducts_YN><I_strTemplateID>7</I_strTemplateID><I_str_Customer_Tier>all</I_str_Customer_Tier><str_ShowMaturedProducts_YN>N</str_ShowMaturedProducts_YN><strFilterCriteria></strFilterCriteria><strFrom>ALL</strFrom><strTo>ALL</strTo>");

            Assert.True(status == 200, body);
            Assert.Contains("@Misc1=7 ", _b.SqlOutput);
        }
    }
}
