using Xunit;

namespace BackEnd.Tests
{
    /// <summary>236_PelroRio's CustomerAccount service and CustomerRMSetup's operations with no web attribute (POSTed with a wrapped JSON body).</summary>
    [Collection("BackEnd")]
    public class CustomerAccountTests
    {
        private const string Part = "236_PelroRio";
        private readonly BackEndFixture _b;

        public CustomerAccountTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Post(string service, string operation, string json)
        {
            return _b.PostJson(_b.Address(Part, service) + "/" + operation, json);
        }

        [Fact]
        public void DB_Get_Cust_Type_TrimsAndUpperCasesTheDocTypeAndAnswersTheRows()
        {
            // Family: CustomerAccount lookups that run one SELECT and return its rows (DB_Get_LOV_Mapping, Get_Issuer_Names, Read_Product_Name, ...).
            // Same path: Get_KYC_LinkRule Get_ProductCode Get_SchemeCode_Mapped Get_EntityTaxMapping_Data Get_Tax_Underlinded_Type_Data DB_Read_SI_Details_ELI FetchFacility FetchFacilityDetails Check_Customer_Activation GetAssetDeatils GetPortfolioDeatils GetAssetDetails_ELI Read_RM_Mapped_BookName GetFieldLength Get_CommonDatacollateralValue Get_DealerName Get_RiskProfile DB_Get_Limit_Details Read_User_Name DB_Get_Customer_Group_Details DB_Get_Diff_Address DB_Get_PelroRio_Mapping Get_AhClassificationFields Read_Language_For_Entity Read_Customer_Issuer_Data
            _b.Rows("Identity_Document_Types", "Misc1", "INDIVIDUAL");

            var (status, body) = Post("CustomerAccount", "DB_Get_Cust_Type", "{\"I_DocType\":\" pp \",\"strEntityId\":\"3\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("INDIVIDUAL", body);
            Assert.Contains("@I_DocType=PP @strEntityId=3", _b.SqlOutput);
        }

        [Fact]
        public void FetchCIF_AnswersTheFirstCellOrZero()
        {
            // Family: lookups answering the first cell of one SELECT, or a default (GetCustomerBookName, Get_CommonDataMiscValue, Get_FacilityLinkNo).
            _b.Rows("CustomerDetails_Misc", "CDM_External_Id_1,CDM_customer_Id", "CIF9,501");
            var (status, body) = Post("CustomerAccount", "FetchCIF", "\"501\"");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">CIF9<", body);

            _b.Rows("CustomerDetails_Misc", "CDM_External_Id_1,CDM_customer_Id");
            (status, body) = Post("CustomerAccount", "FetchCIF", "\"502\"");
            Assert.Contains(">0<", body);
        }

        [Fact]
        public void CifAndAccountChecks_AnswerWhetherARowMatches()
        {
            // CheckSingleCustomerByCIFNo and CheckDuplicateAccountNumberForCustomer: a row means true; CHECK_DUPLICATE_ELIACCNO: a row means taken (false).
            _b.Rows("CustomerDetails", "CustomerID,CDM_External_Id_1", "501,CIF9");
            _b.Rows("SSIDefinition", "AccountNo", "AC-1");
            _b.Rows("CustomerDetails_Misc", "CDM_AIO_Account_No", "ELI-1");

            Assert.Contains(">true<", Post("CustomerAccount", "CheckSingleCustomerByCIFNo", "\"CIF9\"").Item2);
            Assert.Contains(">true<", Post("CustomerAccount", "CheckDuplicateAccountNumberForCustomer", "{\"AccountNo\":\"AC-1\",\"EntityID\":\"3\"}").Item2);
            Assert.Contains(">false<", Post("CustomerAccount", "CHECK_DUPLICATE_ELIACCNO", "\"ELI-1\"").Item2);
            Assert.Contains("@eliaccno=ELI-1", _b.SqlOutput);
        }

        [Fact]
        public void DB_Read_ALL_Acc_Nos_FiltersOnlyOnTheGivenCurrencyAndType()
        {
            _b.Rows("SSI_Info", "AccNo", "ACC-7", "ACC-8");

            var (status, body) = Post("CustomerAccount", "DB_Read_ALL_Acc_Nos", "{\"I_CustomerID\":\"501\",\"I_strCcy\":\"USD\",\"I_strAccType\":\"\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACC-7<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("and SI.Ccy = @I_strCcy", sql);
            Assert.DoesNotContain("SI.AccCode = @I_strAccType", sql);
        }

        [Fact]
        public void DB_Bulk_Insert_CustomerSSI_WritesEveryElementUnderItsOwnNewId()
        {
            _b.Rows("SSIDefinition", "InstructionID:int", "41");
            const string ssi = "{{\"CustomerId\":{0},\"SICurrency\":\"{1}\",\"SIRule\":\"R\",\"ActivationFlag\":\"1\",\"StartDate\":\"\\/Date(1767225600000)\\/\",\"EndDate\":\"\\/Date(1767225600000)\\/\"}}";
            string json = "{\"IUOption\":{0},\"SSIDetailsResponse\":[" + string.Format(ssi, 501, "USD") + "," + string.Format(ssi, 502, "EUR")
                + "],\"UserID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\",\"CustomerDetails\":{}}";

            var (status, body) = Post("CustomerAccount", "DB_Bulk_Insert_CustomerSSI", json.Replace("{0}", "0"));

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@InstructionID=42 @CustomerId=501 @SICurrency=USD", sql);
            Assert.Contains("@InstructionID=42 @CustomerId=502 @SICurrency=EUR", sql);

            (status, body) = Post("CustomerAccount", "DB_Bulk_Insert_CustomerSSI", json.Replace("{0}", "1"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("@SICurrency=EUR", _b.SqlOutput);
        }

        [Fact]
        public void CustomerRMSetup_Get_RM_FiltersOnAPositiveEntity()
        {
            // Family: CustomerRMSetup reads that return the rows of one query (Find_RMGroups, Read_RM_Names_FOR_Mapping, Get_Mapped_Customer_RM_Groups, ...).
            _b.Rows("DealerDetails", "DealerId:int,DealerName", "3,Ravi");

            var (status, body) = Post("CustomerRMSetup", "Get_RM", "5");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Ravi", body);
            Assert.Contains("AND Dealer_Entity_Id=5", _b.SqlOutput);
        }

        [Fact]
        public void CustomerRMSetup_Get_Identity_AnswersWhetherOneIdentityColumnMatches()
        {
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            var (status, body) = Post("CustomerRMSetup", "Get_Identity", "{\"Tablename\":\"RM_Group_Master\",\"ColumnName\":\"RM_Group_Key\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("COLUMNPROPERTY( OBJECT_ID(@TableName),@FieldName,'IsIdentity') @TableName=RM_Group_Master @FieldName=RM_Group_Key", _b.SqlOutput);
        }

        [Fact]
        public void GetColumns_FlagsTheOptionalCustomerColumnsTheTableHas()
        {
            _b.Rows("SysColumns", "COLUMN_NAME", "Customer_Residency_YN", "Verification_Status");

            var (status, body) = Post("CustomerAccount", "GetColumns", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Customer_Residency_YN>true<", body);
            Assert.Contains("<Customer_Tax_Status>false<", body);
            Assert.Contains("@TableName=CustomerDetails", _b.SqlOutput);
        }

        [Fact]
        public void getNextvalue_AnswersOnePastTheLargestValueOfTheNamedColumn()
        {
            _b.Rows("Online_CIF_Tracking", "MAXVAL:int", "41");

            var (status, body) = Post("CustomerAccount", "getNextvalue", "{\"tableName\":\" Online_CIF_Tracking \",\"ColumnName\":\"Track_Id\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">42<", body);
            Assert.Contains("MAX(Track_Id)", _b.SqlOutput);
        }

        [Fact]
        public void DB_UpdateFacilityTypeAndFacilityLinkNo_UpdatesTheFirstInstruction()
        {
            _b.Rows("SSIDefinition", "instructionid:int", "7");

            var (status, body) = Post("CustomerAccount", "DB_UpdateFacilityTypeAndFacilityLinkNo",
                "[{\"FacilityType\":\"FT\",\"FacilityLinkNo\":\"L1\",\"FacilityDesc\":\"Cash\",\"InsructionID\":\"7\"}]");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("@FacilityType=FT @FacilityLinkNo=L1 @FacilityDesc=Cash @InsructionID=7", _b.SqlOutput);
        }

        [Fact]
        public void DB_GetPortfolioBalance_AnswersWhetherAHoldingIsOpen()
        {
            // The stand-in answers a count(*) with the number of csv rows.
            _b.Rows("EQCash_Holding_Details_Cash", "CEHDC_Account_No", "AC-1");
            Assert.Contains(">true<", Post("CustomerAccount", "DB_GetPortfolioBalance", "\"7\"").Item2);
            Assert.Contains("@strInstructionId=7", _b.SqlOutput);

            _b.Rows("EQCash_Holding_Details_Cash", "CEHDC_Account_No");
            Assert.Contains(">false<", Post("CustomerAccount", "DB_GetPortfolioBalance", "\"7\"").Item2);
        }

        private const string Ssi = "[{\"InstructionID\":7,\"CustomerId\":501,\"SICurrency\":\"USD\",\"SIRule\":\"R\",\"ActivationFlag\":\"1\",\"Verified_YN\":\"N\",\"StartDate\":\"\\/Date(1767225600000)\\/\",\"EndDate\":\"\\/Date(1767225600000)\\/\"}]";
        private const string SsiTail = ",\"UserID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\",\"CustomerDetails\":{}";

        [Fact]
        public void SsiStatusWrites_AuditAndChangeTheInstruction()
        {
            // Delete_CustomerSSI deletes, Activate_SSI(false) deactivates, Verify_SSI verifies: each after its audit row.
            _b.Rows("SSIDefinition", "InstructionID:int", "7");

            var (status, body) = Post("CustomerAccount", "Delete_CustomerSSI", "{\"SSIDefn\":" + Ssi + SsiTail + "}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("DELETE FROM", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Activate_SSI", "{\"BlnActivate\":false,\"SSIInput\":" + Ssi + SsiTail + "}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("SET ActivationFlag = 0", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Verify_SSI", "{\"BlnActivate\":true,\"SSIInput\":" + Ssi + SsiTail + "}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("@InstructionID=7", _b.SqlOutput);
        }

        [Fact]
        public void Insert_Update_CustomerSSI_WritesTheInstructionUnderANewId()
        {
            // Insert_Update_CustomerSSI_ELI takes the same path with its ELI columns.
            _b.Rows("SSIDefinition", "InstructionID:int", "41");
            string json = "{\"IUOption\":0,\"SSIDefn\":" + Ssi + ",\"ParentSSId\":0" + SsiTail + ",\"EntityID\":3}";

            var (status, body) = Post("CustomerAccount", "Insert_Update_CustomerSSI", json.Replace("SSIDefn", "objInstructionCommonData"));
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("@InstructionID=42", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Insert_Update_CustomerSSI_ELI", json);
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
        }

        private const string Cust = "{\"CustomerID\":501,\"CustomerName\":\"ACME\",\"Customer_Entity_Id\":3,\"CustomerActivationFlag\":\"0\",\"CustomerType\":\"INDIVIDUAL\",\"InsertMode\":\"M\",\"Edited_By\":\"U1\",\"Deactivated_By\":\"U1\",\"ExternalKey\":\"PP\",\"ExternalId\":\"X1\",\"ContactPerson\":\"\"}";

        [Fact]
        public void DeleteCustomer_AuditsAndSetsTheActivationFlag()
        {
            _b.Rows("CustomerDetails", "CustomerID:int", "501");

            var (status, body) = Post("CustomerAccount", "DeleteCustomer", "{\"customManager\":" + Cust
                + ",\"EditedFields\":false,\"blnVerifiedDeactivatedFields\":false,\"LoginID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("Deactivated_At=NULL", _b.SqlOutput);
        }

        [Fact]
        public void Verify_Customer_UpdatesTheCustomerRow()
        {
            _b.Settings("SaveAdditionalCustomerDetails,N,3,N");
            _b.Rows("CustomerDetails", "CustomerID:int", "501");

            var (status, body) = Post("CustomerAccount", "Verify_Customer", "{\"CustManager\":" + Cust
                + ",\"EditedFields\":false,\"VerifiedDeactivatedFields\":false,\"LoginID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("Verified_At=NULL", _b.SqlOutput);
        }

        [Fact]
        public void Update_CustomerInfo_UpdatesTheCustomerInEachDatabase()
        {
            _b.Rows("CustomerDetails", "CustomerId:int", "501");

            var (status, body) = Post("CustomerAccount", "Update_CustomerInfo", Cust);

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("@custid=501 @custname=ACME", _b.SqlOutput);
        }

        [Fact]
        public void InsertCustomers_WritesUnderTheNextIdAndAnswersTheRow()
        {
            _b.Rows("CustomerDetails", "MAXVAL:int,CustomerID:int,CustomerName", "41,42,ACME");

            var (status, body) = Post("CustomerAccount", "InsertCustomers", Cust);

            Assert.True(200 == (int)status, body);
            Assert.Contains("ACME", body);
            Assert.Contains("@lngNextID=42", _b.SqlOutput);
        }

        [Fact]
        public void InsertCustomer_TakesTheNextNumberAndWritesTheCustomer()
        {
            _b.Rows("LatestDealNumber", "DealNumber:bigint", "42");

            var (status, body) = Post("CustomerAccount", "InsertCustomer", "{\"CustManager\":" + Cust
                + ",\"BlnAllowNotesACNo\":true,\"AllowCCYAcNo\":false,\"EditedFields\":false,\"BlnAutoRCMapping\":false,\"blnVerifiedDeactivatedFields\":false,\"GlobalServerDate\":\"02-Jan-2026\",\"LoginID\":\"U1\",\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<CustomerID>42<", body);
            Assert.Contains("N000042I", _b.SqlOutput);
        }

        [Fact]
        public void UpdateCustomer_UpdatesTheCustomer()
        {
            _b.Rows("CustomerDetails", "CustomerID:int", "501");

            var (status, body) = Post("CustomerAccount", "UpdateCustomer", "{\"CustomManager\":" + Cust
                + ",\"BlnAllowNotesACNo\":false,\"AllowCCYAcNo\":false,\"EditedFields\":false,\"BlnReMapRM\":false,\"BlnARMChanged\":false,\"blnVerifiedDeactivatedFields\":false,\"I_blnUpdateDealsOnCustomerNameChange\":false,\"GlobalServerDate\":\"02-Jan-2026\",\"LoginID\":\"U1\",\"blnCustomerNameChanged\":false,\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("@CustomerName=ACME", _b.SqlOutput);
        }

        [Fact]
        public void ContactPersonInfo_ReplacesTheCustomersContactsAndDeletesThem()
        {
            var (status, body) = Post("CustomerAccount", "InsertContactPersonInfo", "{\"CustomerID\":\"501\",\"ProfileContactFields\":[{\"Name\":\"Ann\"},{\"Name\":\"Bob\"}]}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE CustomerId=@CustomerID", sql);
            Assert.Contains("@Name=Bob", sql);

            Assert.Contains(">false<", Post("CustomerAccount", "InsertContactPersonInfo", "{\"CustomerID\":\"501\",\"ProfileContactFields\":null}").Item2);
            Assert.Contains(">true<", Post("CustomerAccount", "DeleteContactPersonInfo", "\"501\"").Item2);
        }

        private (System.Net.HttpStatusCode, string) Soap(string service, string contract, string operation, string body)
        {
            return _b.Soap(_b.Address(Part, service), contract, operation, body);
        }

        [Fact]
        public void MetaDataSetup_Delete_Account_Master_Details_DeletesEachIdOfTheListAndFaultsOnABadOne()
        {
            // Family: comma-list deletes (Delete_Account_Master_Details Delete_Customer_Definition_Master_Details).
            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "Delete_Account_Master_Details", "<ID>3,7</ID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("@ID=3", sql);
            Assert.Contains("@ID=7", sql);

            (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "Delete_Customer_Definition_Master_Details", "<IDS>3,x</IDS>");
            Assert.Equal(500, (int)status);
        }

        [Fact]
        public void MetaDataSetup_InsertUpdate_Customer_Definition_Master_UpdatesAnExistingId()
        {
            // InsertUpdate_Account_Holder_Definition_Master takes the same path on the account holder table.
            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "InsertUpdate_Customer_Definition_Master",
                "<oCustomer_Definition_Master_Parameters><a:Customer_Definition_Master_Parameters xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.MetaDataSetup\"><a:ID>5</a:ID><a:Field_Name>JAH_Name3</a:Field_Name></a:Customer_Definition_Master_Parameters></oCustomer_Definition_Master_Parameters>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            Assert.Contains("where CDM_Id=@ID", _b.SqlOutput);
            Assert.Contains("@ID=5", _b.SqlOutput);
        }

        [Fact]
        public void StaticDataView_Get_StaticDataView_For_BookDetails_SearchesTheEntitysBooks()
        {
            // Family: StaticDataView searches of one table (Get_StaticDataView_For_BookDetails Get_StaticDataView_ForCustomerGroup).
            _b.Rows("BookDetails", "ID:bigint,Dept_Name", "5,Treasury");

            var (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_For_BookDetails", "<EntityID>4</EntityID><Search>Tre</Search>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Dept_Name>Treasury<", body);
            Assert.Contains("@sSearchString=%Tre%", _b.SqlOutput);
        }

        [Fact]
        public void StaticDataView_SsiSearches_KeepOrDropInterbankCustomers()
        {
            _b.Rows("SSIDefinition", "SSI_Id:bigint,Customer_Name", "7,ACME");

            var (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_ForCustomerSSI", "<ssearchString></ssearchString><applyCounterpartyFilter>true</applyCounterpartyFilter><EnityID>4</EnityID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>ACME<", body);
            Assert.Contains("<> 'INTERBANK'", _b.SqlOutput);

            (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_ForCounterPartySSI", "<ssearchString>AC</ssearchString><EnityID>4</EnityID>");
            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("Customer_Entity_Id=4", sql);
            Assert.Contains("= 'INTERBANK'", sql);
        }

        [Fact]
        public void CustomerProfile_DB_Get_Common_Data_Map_AnswersTheValuesMappedToTheGivenOne()
        {
            // Family: CustomerProfile reads of one SELECT (DB_Get_Common_Data_Map DB_Get_Common_Data_Education_level DB_Get_Profile_Optional_field_Details Get_Industry_RMOfficer_Name DB_Get_Account_NamesALL).
            _b.Rows("Common_Data", "Data_Value,Misc1,Misc2", "Platinum,P,");

            var (status, body) = Soap("CustomerProfile", "ICustomerProfile", "DB_Get_Common_Data_Map", "<I_strWhereCond>Gold</I_strWhereCond>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>Platinum<", body);
            Assert.Contains("@I_strWhereCond=Gold", _b.SqlOutput);
        }

        [Fact]
        public void OptionalFilterReads_AddTheirFilterOnlyForAValue()
        {
            // DB_Read_Customer_Types filters on the upper-cased account type; ReadBookName on the entity unless it is blank.
            _b.Rows("Entity_Member_Map", "Entity_Membermap_Id:bigint,Member_Id,Misc1", "4,CORPORATE,corp");
            var (status, body) = Post("CustomerAccount", "DB_Read_Customer_Types", "{\"I_intEntityId\":\"3\",\"I_blnCloseConn\":true,\"i_strACType\":\"corp\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">CORPORATE<", body);
            Assert.Contains("upper(CT.Misc1)= @i_strACType", _b.SqlOutput);
            Assert.Contains("@i_strACType=CORP", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "ReadBookName", "\"\"");
            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("AND Book_Entity_Id", _b.SqlOutput);
        }

        [Fact]
        public void Get_TaxTypeData_ReadsTheFullTaxRowsAndTheDateFilterOnlyWhenMultiPeriodIsOn()
        {
            _b.Rows("Entity_Tax_Master", "Tax_Type", "VAT");
            var (status, body) = Post("CustomerAccount", "Get_TaxTypeData", "{\"EntityID\":\"3\",\"CustomerCreationDate\":\"01-Jan-2026\",\"EnableMultiPeriodTaxSetupAtAccountLevel\":\" n \",\"DCDMOD_EnableMultiPeriodTaxSetup\":\"Y\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">VAT<", body);
            Assert.DoesNotContain("Tax_FreeSlab_Amt", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Get_TaxTypeData", "{\"EntityID\":\"3\",\"CustomerCreationDate\":\"01-Jan-2026\",\"EnableMultiPeriodTaxSetupAtAccountLevel\":\"Y\",\"DCDMOD_EnableMultiPeriodTaxSetup\":\"y\"}");
            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            Assert.Contains("Tax_FreeSlab_Amt", sql);
            Assert.Contains("@CustomerCreationDate=01-Jan-2026", sql);
        }

        [Fact]
        public void OnlineCifTracking_WritesTheRequestAndTheResponseLessItsCode()
        {
            // DB_Insert_SIBS_Online_CIF_Tracking_Response takes the response's path.
            var (status, body) = Post("CustomerAccount", "DB_Insert_Online_CIF_Tracking", "{\"strValuesString\":\"'0200','B1',\",\"I_strCIF_Req_Response\":\"REQ\",\"I_strID_Type\":\"PP\",\"I_strID_No\":\"X1\",\"g_EntityId\":\"3\",\"UserName\":\"U1\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("'0200','B1',", sql);
            Assert.Contains("'PP', 'X1')", sql);

            (status, body) = Post("CustomerAccount", "DB_Insert_Online_CIF_Tracking_Response", "{\"strValuesString\":\"\",\"I_strResponse_String\":\"00 it's\",\"I_strSysTrcAudNo\":\"T1\",\"I_strRetrivalRefNo\":\"R1\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("'T1','R1','I', 'it''s')", _b.SqlOutput);
        }

        [Fact]
        public void MetaDataSetup_DB_Get_Customer_Definition_Master_Data_FiltersOnTheUpperCasedCriteriaOnlyWhenGiven()
        {
            // DB_Get_Account_Holder_Definition_MasterData takes the same path on the account holder table.
            _b.Rows("Customer_Definition_Master", "Id:bigint,FieldName", "8,JAH_Name3 ( Third )");
            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Get_Customer_Definition_Master_Data", "<I_strCriteria></I_strCriteria><objrecnt/>");
            Assert.True(200 == (int)status, body);
            Assert.DoesNotContain("like @I_strCriteria", _b.SqlOutput);

            (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Get_Customer_Definition_Master_Data", "<I_strCriteria>jah</I_strCriteria><objrecnt/>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Id>8<", body);
            Assert.Contains("like @I_strCriteria", _b.SqlOutput);
            Assert.Contains("@I_strCriteria=%JAH%", _b.SqlOutput);
        }
    }
}
