/*
 * Runs the customer account, RM setup, metadata setup, static data view and customer profile
 * operations end to end over HTTP and checks what they answer and what SQL they log. Most tests
 * seed the shared fixture with table rows (Rows) and settings (Settings), make one or more calls
 * through Post (JSON body) or Soap (SOAP parameter elements), and then assert on the status, on
 * the response text and on the fixture's SqlOutput. The fixture is shared by the whole xUnit
 * "BackEnd" collection, so most tests seed every table their calls read before calling. Tests that
 * make several calls often re-seed between them, so each assertion sees only the data set just
 * before its call.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>236_PelroRio's CustomerAccount service and CustomerRMSetup's operations with no web attribute (POSTed with a wrapped JSON body).</summary>
    [Collection("BackEnd")]
    public class CustomerAccountTests
    {
        /// <summary>
        /// Deployment part that Address combines with a service name to build each endpoint; every
        /// Post and Soap call in this class is sent under it.
        /// </summary>
        private const string Part = "236_PelroRio";
        /// <summary>
        /// Shared fixture instance. It holds the seeded rows and settings and the logged SQL, and
        /// it provides the HTTP helpers, so state set early in a test is still there for its later
        /// calls.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit passes in the single fixture of the BackEnd collection. Tests in one collection
        /// run one at a time, so no concurrent test can change the fixture's rows or settings
        /// during a test.
        /// </summary>
        public CustomerAccountTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Builds the URL as the service address, then "/", then the operation name, and posts the
        /// JSON text unchanged. The result is the HTTP status and the response body, and tests
        /// search that body as text for element markers such as "&gt;true&lt;".
        /// </summary>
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

            // The document type arrives padded and in lower case (" pp "). The logged parameters
            // show it bound as PP, while the entity id is passed on unchanged as 3.
            var (status, body) = Post("CustomerAccount", "DB_Get_Cust_Type", "{\"I_DocType\":\" pp \",\"strEntityId\":\"3\"}");

            // The body is given as the assertion message, so a failing status shows what the
            // service answered.
            Assert.True(200 == (int)status, body);
            Assert.Contains("INDIVIDUAL", body);
            // The SQL log lists each bound parameter as @name=value after the query text. The test
            // relies on that format to see the trimmed, upper-cased value.
            Assert.Contains("@I_DocType=PP @strEntityId=3", _b.SqlOutput);
        }

        [Fact]
        public void FetchCIF_AnswersTheFirstCellOrZero()
        {
            // Family: lookups answering the first cell of one SELECT, or a default (GetCustomerBookName, Get_CommonDataMiscValue, Get_FacilityLinkNo).
            _b.Rows("CustomerDetails_Misc", "CDM_External_Id_1,CDM_customer_Id", "CIF9,501");
            // A single-argument operation takes its argument as a bare JSON string ("501") rather
            // than a wrapped object. With one seeded row, the first cell, CIF9, is the answer.
            var (status, body) = Post("CustomerAccount", "FetchCIF", "\"501\"");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">CIF9<", body);

            // Seeding with the header alone leaves the table empty, so the lookup finds no cell
            // and answers the default 0.
            _b.Rows("CustomerDetails_Misc", "CDM_External_Id_1,CDM_customer_Id");
            (status, body) = Post("CustomerAccount", "FetchCIF", "\"502\"");
            Assert.Contains(">0<", body);
        }

        [Fact]
        public void CifAndAccountChecks_AnswerWhetherARowMatches()
        {
            // CheckSingleCustomerByCIFNo and CheckDuplicateAccountNumberForCustomer: a row means true; CHECK_DUPLICATE_ELIACCNO: a row means taken (false).
            _b.Rows("CustomerDetails", "CustomerID,CDM_External_Id_1", "501,CIF9");
            // SSIDefinition holds AC-1 and CustomerDetails_Misc holds ELI-1, so each of the three
            // checks below finds a row and they differ only in what a found row means.
            _b.Rows("SSIDefinition", "AccountNo", "AC-1");
            _b.Rows("CustomerDetails_Misc", "CDM_AIO_Account_No", "ELI-1");

            Assert.Contains(">true<", Post("CustomerAccount", "CheckSingleCustomerByCIFNo", "\"CIF9\"").Item2);
            Assert.Contains(">true<", Post("CustomerAccount", "CheckDuplicateAccountNumberForCustomer", "{\"AccountNo\":\"AC-1\",\"EntityID\":\"3\"}").Item2);
            Assert.Contains(">false<", Post("CustomerAccount", "CHECK_DUPLICATE_ELIACCNO", "\"ELI-1\"").Item2);
            // The ELI account number is bound as @eliaccno.
            Assert.Contains("@eliaccno=ELI-1", _b.SqlOutput);
        }

        [Fact]
        public void fillelicustomeraccount_ChecksThenReadsTheCustomersOfTheAccount()
        {
            // The :bigint suffix in the header gives the seeded CustomerID column a type; the name
            // column has no suffix.
            _b.Rows("CustomerDetails", "CustomerID:bigint,CustomerName", "501,Ann Lee");

            var (status, body) = Post("CustomerAccount", "fillelicustomeraccount", "\"ELI-1\"");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Ann Lee", body);
            // (?s) lets .* cross line breaks. The pattern therefore needs the account condition
            // with its parameter ELI-1 logged twice and in order: once for the check and once for
            // the read of the account's customers.
            Assert.Matches("(?s)CDM_AIO_Account_No = @eliaccno.*@eliaccno=ELI-1.*CDM_AIO_Account_No = @eliaccno.*@eliaccno=ELI-1", _b.SqlOutput);
        }

        [Fact]
        public void DB_Read_ALL_Acc_Nos_FiltersOnlyOnTheGivenCurrencyAndType()
        {
            _b.Rows("SSI_Info", "AccNo", "ACC-7", "ACC-8");

            // The currency is USD and the account type is empty, so only the currency condition
            // should reach the query.
            var (status, body) = Post("CustomerAccount", "DB_Read_ALL_Acc_Nos", "{\"I_CustomerID\":\"501\",\"I_strCcy\":\"USD\",\"I_strAccType\":\"\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACC-7<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("and SI.Ccy = @I_strCcy", sql);
            // An empty account type adds no AccCode condition, so the query is not narrowed to a
            // blank account type.
            Assert.DoesNotContain("SI.AccCode = @I_strAccType", sql);
        }

        [Fact]
        public void DB_Bulk_Insert_CustomerSSI_WritesEveryElementUnderItsOwnNewId()
        {
            // The largest seeded InstructionID is 41, so the insert path takes 41 + 1 = 42 for a
            // new instruction.
            _b.Rows("SSIDefinition", "InstructionID:int", "41");
            // Format template for one SSI element. Doubled braces are literal braces for
            // string.Format, and {0} and {1} take the customer id and the currency.
            const string ssi = "{{\"CustomerId\":{0},\"SICurrency\":\"{1}\",\"SIRule\":\"R\",\"ActivationFlag\":\"1\",\"StartDate\":\"\\/Date(1767225600000)\\/\",\"EndDate\":\"\\/Date(1767225600000)\\/\"}}";
            // The outer JSON keeps a literal {0} after IUOption. Replace, not Format, fills it in
            // below, so one body serves both mode 0 and mode 1 without clashing with the JSON
            // braces.
            string json = "{\"IUOption\":{0},\"SSIDetailsResponse\":[" + string.Format(ssi, 501, "USD") + "," + string.Format(ssi, 502, "EUR")
                + "],\"UserID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\",\"CustomerDetails\":{}}";

            // IUOption 0 with elements for customer 501 in USD and customer 502 in EUR.
            var (status, body) = Post("CustomerAccount", "DB_Bulk_Insert_CustomerSSI", json.Replace("{0}", "0"));

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // Each id lookup answers the seeded 41, so both elements are logged with InstructionID
            // 42, each with its own customer and currency.
            Assert.Contains("@InstructionID=42 @CustomerId=501 @SICurrency=USD", sql);
            Assert.Contains("@InstructionID=42 @CustomerId=502 @SICurrency=EUR", sql);

            (status, body) = Post("CustomerAccount", "DB_Bulk_Insert_CustomerSSI", json.Replace("{0}", "1"));
            Assert.True(200 == (int)status, body);
            // The same body in mode 1 still writes the second, EUR, element.
            Assert.Contains("@SICurrency=EUR", _b.SqlOutput);
        }

        [Fact]
        public void CustomerRMSetup_Get_RM_FiltersOnAPositiveEntity()
        {
            // Family: CustomerRMSetup reads that return the rows of one query (Find_RMGroups, Read_RM_Names_FOR_Mapping, Get_Mapped_Customer_RM_Groups, ...).
            _b.Rows("DealerDetails", "DealerId:int,DealerName", "3,Ravi");

            // The entity arrives as a bare JSON number. The log shows it inside the query text as
            // Dealer_Entity_Id=5 rather than in the parameter list.
            var (status, body) = Post("CustomerRMSetup", "Get_RM", "5");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Ravi", body);
            Assert.Contains("AND Dealer_Entity_Id=5", _b.SqlOutput);
        }

        [Fact]
        public void CustomerRMSetup_Get_Identity_AnswersWhetherOneIdentityColumnMatches()
        {
            // One row with IsIdentity 1 is what makes the named column count as an identity
            // column.
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "1");

            var (status, body) = Post("CustomerRMSetup", "Get_Identity", "{\"Tablename\":\"RM_Group_Master\",\"ColumnName\":\"RM_Group_Key\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // The table name and column name are bound as @TableName and @FieldName and passed to
            // OBJECT_ID and COLUMNPROPERTY.
            Assert.Contains("COLUMNPROPERTY( OBJECT_ID(@TableName),@FieldName,'IsIdentity') @TableName=RM_Group_Master @FieldName=RM_Group_Key", _b.SqlOutput);
        }

        [Fact]
        public void GetColumns_FlagsTheOptionalCustomerColumnsTheTableHas()
        {
            // Two of the optional customer columns are listed. Each flag in the answer should be
            // true only for a column found among these rows.
            _b.Rows("SysColumns", "COLUMN_NAME", "Customer_Residency_YN", "Verification_Status");

            // The operation takes no arguments, so the body is an empty JSON object.
            var (status, body) = Post("CustomerAccount", "GetColumns", "{}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<Customer_Residency_YN>true<", body);
            // Customer_Tax_Status is not among the seeded columns, so its flag is false.
            Assert.Contains("<Customer_Tax_Status>false<", body);
            // The column lookup is made for the CustomerDetails table.
            Assert.Contains("@TableName=CustomerDetails", _b.SqlOutput);
        }

        [Fact]
        public void getNextvalue_AnswersOnePastTheLargestValueOfTheNamedColumn()
        {
            // MAXVAL 41 is the current largest value, so the answer is 41 + 1 = 42.
            _b.Rows("Online_CIF_Tracking", "MAXVAL:int", "41");

            // The table name is padded with spaces and still finds the seeded table's rows.
            var (status, body) = Post("CustomerAccount", "getNextvalue", "{\"tableName\":\" Online_CIF_Tracking \",\"ColumnName\":\"Track_Id\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">42<", body);
            // The column name goes into the query text inside MAX(), not into a parameter.
            Assert.Contains("MAX(Track_Id)", _b.SqlOutput);
        }

        [Fact]
        public void DB_UpdateFacilityTypeAndFacilityLinkNo_UpdatesTheFirstInstruction()
        {
            // Instruction 7 exists in SSIDefinition, so the update has a row to change.
            _b.Rows("SSIDefinition", "instructionid:int", "7");

            // The body is a JSON array. The values logged below come from its first element, and
            // the member names, InsructionID included, must match the contract exactly.
            var (status, body) = Post("CustomerAccount", "DB_UpdateFacilityTypeAndFacilityLinkNo",
                "[{\"FacilityType\":\"FT\",\"FacilityLinkNo\":\"L1\",\"FacilityDesc\":\"Cash\",\"InsructionID\":\"7\"}]");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // All four values of the first element are bound in order: type, link number,
            // description, instruction id.
            Assert.Contains("@FacilityType=FT @FacilityLinkNo=L1 @FacilityDesc=Cash @InsructionID=7", _b.SqlOutput);
        }

        [Fact]
        public void DB_GetPortfolioBalance_AnswersWhetherAHoldingIsOpen()
        {
            // The stand-in answers a count(*) with the number of csv rows.
            _b.Rows("EQCash_Holding_Details_Cash", "CEHDC_Account_No", "AC-1");
            // One seeded holding row gives true; the instruction id is bound as @strInstructionId.
            Assert.Contains(">true<", Post("CustomerAccount", "DB_GetPortfolioBalance", "\"7\"").Item2);
            Assert.Contains("@strInstructionId=7", _b.SqlOutput);

            // With the header only, the same call answers false.
            _b.Rows("EQCash_Holding_Details_Cash", "CEHDC_Account_No");
            Assert.Contains(">false<", Post("CustomerAccount", "DB_GetPortfolioBalance", "\"7\"").Item2);
        }

        /// <summary>
        /// One-element SSI array shared by the status and insert tests: instruction 7 for customer
        /// 501, not verified, with its dates in the JSON /Date(...)/ form.
        /// </summary>
        private const string Ssi = "[{\"InstructionID\":7,\"CustomerId\":501,\"SICurrency\":\"USD\",\"SIRule\":\"R\",\"ActivationFlag\":\"1\",\"Verified_YN\":\"N\",\"StartDate\":\"\\/Date(1767225600000)\\/\",\"EndDate\":\"\\/Date(1767225600000)\\/\"}]";
        /// <summary>
        /// Trailing members of a request object. It starts with a comma, so it must be placed
        /// directly after another member and before the closing brace.
        /// </summary>
        private const string SsiTail = ",\"UserID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\",\"CustomerDetails\":{}";

        [Fact]
        public void SsiStatusWrites_AuditAndChangeTheInstruction()
        {
            // Delete_CustomerSSI deletes, Activate_SSI(false) deactivates, Verify_SSI verifies: each after its audit row.
            _b.Rows("SSIDefinition", "InstructionID:int", "7");

            // Each status call wraps the same array under the member name its operation expects:
            // SSIDefn for the delete and SSIInput for activation and verification.
            var (status, body) = Post("CustomerAccount", "Delete_CustomerSSI", "{\"SSIDefn\":" + Ssi + SsiTail + "}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            Assert.Contains("DELETE FROM", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Activate_SSI", "{\"BlnActivate\":false,\"SSIInput\":" + Ssi + SsiTail + "}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // BlnActivate false is what makes the activation call set ActivationFlag to 0.
            Assert.Contains("SET ActivationFlag = 0", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Verify_SSI", "{\"BlnActivate\":true,\"SSIInput\":" + Ssi + SsiTail + "}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // Verification binds the instruction id 7 of the array's element.
            Assert.Contains("@InstructionID=7", _b.SqlOutput);
        }

        [Fact]
        public void Insert_Update_CustomerSSI_WritesTheInstructionUnderANewId()
        {
            // Insert_Update_CustomerSSI_ELI takes the same path with its ELI columns.
            _b.Rows("SSIDefinition", "InstructionID:int", "41");
            // The body names the array SSIDefn, as the ELI operation expects, and sets ParentSSId
            // 0 with entity 3.
            string json = "{\"IUOption\":0,\"SSIDefn\":" + Ssi + ",\"ParentSSId\":0" + SsiTail + ",\"EntityID\":3}";

            // The non-ELI operation expects the array under objInstructionCommonData, so Replace
            // renames the member in the same body.
            var (status, body) = Post("CustomerAccount", "Insert_Update_CustomerSSI", json.Replace("SSIDefn", "objInstructionCommonData"));
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // The seeded 41 gives the new id 41 + 1 = 42.
            Assert.Contains("@InstructionID=42", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Insert_Update_CustomerSSI_ELI", json);
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
        }

        /// <summary>
        /// Customer object reused by the customer write tests: customer 501, entity 3, flagged
        /// inactive. ContactPerson is the last member, so a Replace on its text can append extra
        /// members, as the additional-details test does.
        /// </summary>
        private const string Cust = "{\"CustomerID\":501,\"CustomerName\":\"ACME\",\"Customer_Entity_Id\":3,\"CustomerActivationFlag\":\"0\",\"CustomerType\":\"INDIVIDUAL\",\"InsertMode\":\"M\",\"Edited_By\":\"U1\",\"Deactivated_By\":\"U1\",\"ExternalKey\":\"PP\",\"ExternalId\":\"X1\",\"ContactPerson\":\"\"}";

        [Fact]
        public void DeleteCustomer_AuditsAndSetsTheActivationFlag()
        {
            _b.Rows("CustomerDetails", "CustomerID:int", "501");

            // The customer is wrapped under customManager, together with the edit flags, the login
            // and the server date.
            var (status, body) = Post("CustomerAccount", "DeleteCustomer", "{\"customManager\":" + Cust
                + ",\"EditedFields\":false,\"blnVerifiedDeactivatedFields\":false,\"LoginID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // The deactivation audit shows Deactivated_At written as NULL.
            Assert.Contains("Deactivated_At=NULL", _b.SqlOutput);
        }

        [Fact]
        public void Verify_Customer_UpdatesTheCustomerRow()
        {
            // SaveAdditionalCustomerDetails is N for this first call.
            _b.Settings("SaveAdditionalCustomerDetails,N,3,N");
            _b.Rows("CustomerDetails", "CustomerID:int", "501");

            var (status, body) = Post("CustomerAccount", "Verify_Customer", "{\"CustManager\":" + Cust
                + ",\"EditedFields\":false,\"VerifiedDeactivatedFields\":false,\"LoginID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // Verification shows Verified_At written as NULL.
            Assert.Contains("Verified_At=NULL", _b.SqlOutput);

            // An entity without the SaveAdditionalCustomerDetails setting skips the optional step.
            _b.Settings();
            (status, body) = Post("CustomerAccount", "Verify_Customer", "{\"CustManager\":" + Cust
                + ",\"EditedFields\":false,\"VerifiedDeactivatedFields\":false,\"LoginID\":\"U1\",\"GlobalServerDate\":\"02-Jan-2026\",\"IPAddress\":\"1.2.3.4\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
        }

        [Fact]
        public void Update_CustomerInfo_UpdatesTheCustomerInEachDatabase()
        {
            _b.Rows("CustomerDetails", "CustomerId:int", "501");

            // This operation takes the customer object itself as the body, not wrapped under a
            // member name.
            var (status, body) = Post("CustomerAccount", "Update_CustomerInfo", Cust);

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // The customer id and name are bound as @custid and @custname.
            Assert.Contains("@custid=501 @custname=ACME", _b.SqlOutput);
        }

        [Fact]
        public void InsertCustomers_WritesUnderTheNextIdAndAnswersTheRow()
        {
            // MAXVAL 41 gives the next id 42. The CustomerID and CustomerName columns supply the
            // row that is read back and answered after the insert.
            _b.Rows("CustomerDetails", "MAXVAL:int,CustomerID:int,CustomerName", "41,42,ACME");

            var (status, body) = Post("CustomerAccount", "InsertCustomers", Cust);

            Assert.True(200 == (int)status, body);
            Assert.Contains("ACME", body);
            // The new customer is written with @lngNextID = 41 + 1 = 42.
            Assert.Contains("@lngNextID=42", _b.SqlOutput);

            // Another customer written meanwhile under a higher id is not the one answered.
            _b.Rows("CustomerDetails", "MAXVAL:int,CustomerID:int,CustomerName", "41,42,ACME", "41,43,Other");
            (status, body) = Post("CustomerAccount", "InsertCustomers", Cust);
            // A second row under 43 is seeded this time. The answer is still the customer under
            // the new id 42, not the row with the highest id.
            Assert.True(200 == (int)status, body);
            Assert.Contains("ACME", body);
            Assert.DoesNotContain("Other", body);
        }

        [Fact]
        public void InsertCustomer_TakesTheNextNumberAndWritesTheCustomer()
        {
            // DealNumber 42 is the number the new customer takes.
            _b.Rows("LatestDealNumber", "DealNumber:bigint", "42");

            var (status, body) = Post("CustomerAccount", "InsertCustomer", "{\"CustManager\":" + Cust
                + ",\"BlnAllowNotesACNo\":true,\"AllowCCYAcNo\":false,\"EditedFields\":false,\"BlnAutoRCMapping\":false,\"blnVerifiedDeactivatedFields\":false,\"GlobalServerDate\":\"02-Jan-2026\",\"LoginID\":\"U1\",\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            // The answer carries the taken number 42 as the CustomerID.
            Assert.Contains("<CustomerID>42<", body);
            // The same number 42 appears in the SQL as N000042I: zero-padded to six digits between
            // N and I.
            Assert.Contains("N000042I", _b.SqlOutput);
        }

        [Fact]
        public void InsertCustomer_WithAdditionalDetailsWritesTheMiscRowAndItsAuditWithTheCustomersOwnValues()
        {
            // Only some of the entity's settings are set; the others (internal/external type, suitability validity) read empty.
            _b.Settings("SaveAdditionalCustomerDetails,Y,3,N", "CaptureCustomerAsPriceProvider,Y,3,N", "CaptureCollateralFieldsInCustomerSetup,Y,3,N",
                "AllowOneTimeSSIKYCSetup,Y,3,N", "CaptureCustomerSuitabilityDate,Y,3,N");
            // Seeds CDM_Verified_For_FirstTime as a column that exists.
            _b.Rows("SysColumns", "COLUMN_NAME", "CDM_Verified_For_FirstTime");
            _b.Rows("LatestDealNumber", "DealNumber:bigint", "42");

            // The customer gets two extra members after ContactPerson: the guarantor flag Y and
            // the party GL code GL9.
            var (status, body) = Post("CustomerAccount", "InsertCustomer", "{\"CustManager\":" + Cust.Replace("\"ContactPerson\":\"\"", "\"ContactPerson\":\"\",\"CDM_Without_Personal_Guarantor_YN\":\"Y\",\"Customer_Party_GL_Code\":\"GL9\"")
                + ",\"BlnAllowNotesACNo\":true,\"AllowCCYAcNo\":false,\"EditedFields\":false,\"BlnAutoRCMapping\":false,\"blnVerifiedDeactivatedFields\":false,\"GlobalServerDate\":\"02-Jan-2026\",\"LoginID\":\"U1\",\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<CustomerID>42<", body);
            string sql = _b.SqlOutput;
            // With SaveAdditionalCustomerDetails on, the misc row's audit table is written too.
            Assert.Contains("CustomerDetails_Misc_Log", sql);
            Assert.Contains("@CDM_Without_Personal_Guarantor_YN=Y", sql);
            // The guarantor parameter carries the customer's own Y, not the GL code value GL9
            // taken from a neighbouring member.
            Assert.DoesNotContain("@CDM_Without_Personal_Guarantor_YN=GL9", sql);
        }

        [Fact]
        public void UpdateCustomer_UpdatesTheCustomer()
        {
            _b.Rows("CustomerDetails", "CustomerID:int", "501");

            // The customer is wrapped as CustomManager, and every remap, rename and deal-update
            // flag is false, so only the customer update itself runs.
            var (status, body) = Post("CustomerAccount", "UpdateCustomer", "{\"CustomManager\":" + Cust
                + ",\"BlnAllowNotesACNo\":false,\"AllowCCYAcNo\":false,\"EditedFields\":false,\"BlnReMapRM\":false,\"BlnARMChanged\":false,\"blnVerifiedDeactivatedFields\":false,\"I_blnUpdateDealsOnCustomerNameChange\":false,\"GlobalServerDate\":\"02-Jan-2026\",\"LoginID\":\"U1\",\"blnCustomerNameChanged\":false,\"IPAddress\":\"1.2.3.4\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // The customer name is bound as @CustomerName.
            Assert.Contains("@CustomerName=ACME", _b.SqlOutput);
        }

        [Fact]
        public void ContactPersonInfo_ReplacesTheCustomersContactsAndDeletesThem()
        {
            // The customer id comes as a string and two contacts are given, so the insert step
            // runs once for each contact.
            var (status, body) = Post("CustomerAccount", "InsertContactPersonInfo", "{\"CustomerID\":\"501\",\"ProfileContactFields\":[{\"Name\":\"Ann\"},{\"Name\":\"Bob\"}]}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // The statement on the customer's contacts is scoped by @CustomerID, and the second
            // contact's name is logged, so the write covers every element of the list.
            Assert.Contains("WHERE CustomerId=@CustomerID", sql);
            Assert.Contains("@Name=Bob", sql);

            // A null contact list answers false.
            Assert.Contains(">false<", Post("CustomerAccount", "InsertContactPersonInfo", "{\"CustomerID\":\"501\",\"ProfileContactFields\":null}").Item2);
            // The delete takes the bare customer id and answers true.
            Assert.Contains(">true<", Post("CustomerAccount", "DeleteContactPersonInfo", "\"501\"").Item2);
        }

        /// <summary>
        /// Sends a SOAP request to the service's address, naming the contract and the operation.
        /// The body text holds the operation's parameter elements.
        /// </summary>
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
            // The list "3,7" is split at the comma, and each id is bound as @ID in its own delete.
            Assert.Contains("@ID=3", sql);
            Assert.Contains("@ID=7", sql);

            (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "Delete_Customer_Definition_Master_Details", "<IDS>3,x</IDS>");
            // "x" is not a number, so the second delete fails and the service answers HTTP 500.
            Assert.Equal(500, (int)status);
        }

        [Fact]
        public void MetaDataSetup_InsertUpdate_Customer_Definition_Master_UpdatesAnExistingId()
        {
            // InsertUpdate_Account_Holder_Definition_Master takes the same path on the account holder table.
            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "InsertUpdate_Customer_Definition_Master",
                "<oCustomer_Definition_Master_Parameters><a:Customer_Definition_Master_Parameters xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Static.MetaDataSetup\"><a:ID>5</a:ID><a:Field_Name>JAH_Name3</a:Field_Name></a:Customer_Definition_Master_Parameters></oCustomer_Definition_Master_Parameters>");

            // ID 5 takes the update path, keyed on CDM_Id.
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

            // Search text Tre within entity 4.
            var (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_For_BookDetails", "<EntityID>4</EntityID><Search>Tre</Search>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Dept_Name>Treasury<", body);
            // The search text is wrapped in % on both sides for a LIKE match.
            Assert.Contains("@sSearchString=%Tre%", _b.SqlOutput);
        }

        [Fact]
        public void StaticDataView_SsiSearches_KeepOrDropInterbankCustomers()
        {
            _b.Rows("SSIDefinition", "SSI_Id:bigint,Customer_Name", "7,ACME");

            // Empty search text with the counterparty filter on for entity 4; the element is
            // spelled EnityID, as the contract names it.
            var (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_ForCustomerSSI", "<ssearchString></ssearchString><applyCounterpartyFilter>true</applyCounterpartyFilter><EnityID>4</EnityID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Customer_Name>ACME<", body);
            // With the filter on, interbank customers are left out.
            Assert.Contains("<> 'INTERBANK'", _b.SqlOutput);

            (status, body) = Soap("StaticDataView", "IStaticDataView", "Get_StaticDataView_ForCounterPartySSI", "<ssearchString>AC</ssearchString><EnityID>4</EnityID>");
            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            // The counterparty search writes entity 4 into the query text and keeps only interbank
            // customers.
            Assert.Contains("Customer_Entity_Id=4", sql);
            Assert.Contains("= 'INTERBANK'", sql);
        }

        [Fact]
        public void CustomerProfile_DB_Get_Common_Data_Map_AnswersTheValuesMappedToTheGivenOne()
        {
            // Family: CustomerProfile reads of one SELECT (DB_Get_Common_Data_Map DB_Get_Common_Data_Education_level DB_Get_Profile_Optional_field_Details Get_Industry_RMOfficer_Name DB_Get_Account_NamesALL).
            _b.Rows("Common_Data", "Data_Value,Misc1,Misc2", "Platinum,P,");

            // The given value Gold is bound as @I_strWhereCond, and the mapped row's Data_Value is
            // answered.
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
            // The account type arrives as "corp". The query compares it with upper(CT.Misc1), so
            // the value is upper-cased first.
            var (status, body) = Post("CustomerAccount", "DB_Read_Customer_Types", "{\"I_intEntityId\":\"3\",\"I_blnCloseConn\":true,\"i_strACType\":\"corp\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">CORPORATE<", body);
            Assert.Contains("upper(CT.Misc1)= @i_strACType", _b.SqlOutput);
            // The bound value is CORP.
            Assert.Contains("@i_strACType=CORP", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "ReadBookName", "\"\"");
            Assert.True(200 == (int)status, body);
            // A blank entity adds no Book_Entity_Id condition, so books of every entity are read.
            Assert.DoesNotContain("AND Book_Entity_Id", _b.SqlOutput);
        }

        [Fact]
        public void Get_TaxTypeData_ReadsTheFullTaxRowsAndTheDateFilterOnlyWhenMultiPeriodIsOn()
        {
            _b.Rows("Entity_Tax_Master", "Tax_Type", "VAT");
            // " n " switches the account-level multi-period setup off even though the module
            // setting is Y, so only the short tax read runs.
            var (status, body) = Post("CustomerAccount", "Get_TaxTypeData", "{\"EntityID\":\"3\",\"CustomerCreationDate\":\"01-Jan-2026\",\"EnableMultiPeriodTaxSetupAtAccountLevel\":\" n \",\"DCDMOD_EnableMultiPeriodTaxSetup\":\"Y\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">VAT<", body);
            // Without both switches on, the free-slab column is not selected.
            Assert.DoesNotContain("Tax_FreeSlab_Amt", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Get_TaxTypeData", "{\"EntityID\":\"3\",\"CustomerCreationDate\":\"01-Jan-2026\",\"EnableMultiPeriodTaxSetupAtAccountLevel\":\"Y\",\"DCDMOD_EnableMultiPeriodTaxSetup\":\"y\"}");
            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            // Both switches on (Y and y, in any case) select the full tax rows.
            Assert.Contains("Tax_FreeSlab_Amt", sql);
            // With both switches on, the creation date is bound as a parameter for the date
            // filter.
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
            // strValuesString is copied unchanged into the VALUES list.
            Assert.Contains("'0200','B1',", sql);
            // The id type and id number are appended as quoted literals after the copied values.
            Assert.Contains("'PP', 'X1')", sql);

            (status, body) = Post("CustomerAccount", "DB_Insert_Online_CIF_Tracking_Response", "{\"strValuesString\":\"\",\"I_strResponse_String\":\"00 it's\",\"I_strSysTrcAudNo\":\"T1\",\"I_strRetrivalRefNo\":\"R1\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            // From the response "00 it's" the leading code and its space are dropped, and the
            // single quote is doubled for the SQL literal, giving 'it''s' after the trace number,
            // the retrieval number and 'I'.
            Assert.Contains("'T1','R1','I', 'it''s')", _b.SqlOutput);
        }

        [Fact]
        public void MetaDataSetup_DB_Get_Customer_Definition_Master_Data_FiltersOnTheUpperCasedCriteriaOnlyWhenGiven()
        {
            // DB_Get_Account_Holder_Definition_MasterData takes the same path on the account holder table.
            _b.Rows("Customer_Definition_Master", "Id:bigint,FieldName", "8,JAH_Name3 ( Third )");
            // Empty criteria and an empty objrecnt element.
            var (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Get_Customer_Definition_Master_Data", "<I_strCriteria></I_strCriteria><objrecnt/>");
            Assert.True(200 == (int)status, body);
            // Empty criteria add no LIKE filter.
            Assert.DoesNotContain("like @I_strCriteria", _b.SqlOutput);

            (status, body) = Soap("MetaDSetup", "IMeta_Data_setup", "DB_Get_Customer_Definition_Master_Data", "<I_strCriteria>jah</I_strCriteria><objrecnt/>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Id>8<", body);
            Assert.Contains("like @I_strCriteria", _b.SqlOutput);
            // "jah" becomes %JAH%: it is upper-cased and wrapped in % for the LIKE.
            Assert.Contains("@I_strCriteria=%JAH%", _b.SqlOutput);
        }
    

        [Fact]
        public void Get_Mapped_BookGroup_AND_BookNames_AnswersTheEntitysMappedBooks()
        {
            // Family: CustomerAccount reads of one SELECT returning its rows: Get_Mapped_BookGroup_AND_BookNames DB_Get_AH_ID_BY_AH_Doc_ID DB_Get_AH_ID_Details Get_RM_Group_RMNames Get_Customer_Definition_Locale Get_Issuer_Details DB_Get_ContactDetails
            _b.Rows("Book_Group_Details", "Book_Group_Name,BookName", "Metals,Gold Book");

            // The entity is a bare JSON number and is bound as @EntityID.
            var (status, body) = Post("CustomerAccount", "Get_Mapped_BookGroup_AND_BookNames", "3");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">Gold Book<", body);
            Assert.Contains("AND BG_Entity_Id=@EntityID", _b.SqlOutput);
        }

        [Fact]
        public void CheckSSIAndKYCForAccountVerification_CountsWhatTheFlagNames()
        {
            // Two SSI rows are seeded, so the count answered for the SSI flag is 2.
            _b.Rows("SSiDefinition", "Id:int", "1", "2");
            // The flag " ssi " is trimmed and matched without regard to case, and it selects the
            // count of active SSIs.
            var (status, body) = Post("CustomerAccount", "CheckSSIAndKYCForAccountVerification", "{\"Flag\":\" ssi \",\"CustomerID\":\"501\",\"EntityId\":\"3\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Cnt>2<", body);
            Assert.Contains("ActivationFlag = 1", _b.SqlOutput);

            // An empty KYC table gives a count of 0.
            _b.Rows("customer_Product_KYC", "Id:int");
            (status, body) = Post("CustomerAccount", "CheckSSIAndKYCForAccountVerification", "{\"Flag\":\"KYC\",\"CustomerID\":\"501\",\"EntityId\":\"3\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<Cnt>0<", body);
            string kycSql = _b.SqlOutput;
            // The KYC count is limited to rows with WORSE_YN 'Y', and no 'N' condition is added.
            Assert.Contains("AND WORSE_YN = 'Y'", kycSql);
            Assert.DoesNotContain("WORSE_YN = 'N'", kycSql);
        }

        [Fact]
        public void DB_Get_PelroRio_AH_NameDetails_LooksTheHolderUpAcrossOrWithinTheEntity()
        {
            _b.Rows("Account_Holder", "AH_Id,AH_Name,AH_Verified_YN_Flag", "77,Mr ACME,Y");
            // "yes" turns on the lookup across entities. The padded document type " PP " is
            // trimmed and bound as @docType.
            var (status, body) = Post("CustomerAccount", "DB_Get_PelroRio_AH_NameDetails", "{\"strUseUniqueCINAcrossEntities\":\"yes\",\"I_docType\":\" PP \",\"I_docId\":\"X1\",\"Entity_Id\":\"3\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Mr ACME<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Where Identity_Doc_Id = @docType", sql);
            Assert.Contains("@docType=PP", sql);

            (status, body) = Post("CustomerAccount", "DB_Get_PelroRio_AH_NameDetails", "{\"strUseUniqueCINAcrossEntities\":\"NO\",\"I_docType\":\"1\",\"I_docId\":\"X1\",\"Entity_Id\":\"3\"}");
            Assert.True(200 == (int)status, body);
            // With "NO" the lookup is limited to the holder's entity by AH_Entity_Id.
            Assert.Contains("And AH_Entity_Id = @Entity_Id", _b.SqlOutput);
        }

        [Fact]
        public void Get_AhAdditionalFields_ReadsTheCustomersOptionalFieldsOrTheAccountHolders()
        {
            _b.Rows("CUSTOMER_OPTIONAL_FIELDS", "AH_Tax_ID,AH_ID", "T1,501");
            _b.Rows("Account_Holder", "AH_Tax_ID,AH_ID", "T2,77");

            // A customer id is given and AH_ID is empty, so the customer's optional fields are
            // read by @I_CustomerID.
            var (status, body) = Post("CustomerAccount", "Get_AhAdditionalFields", "{\"I_CustomerID\":\"501\",\"AH_ID\":\"\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">T1<", body);
            Assert.Contains("@I_CustomerID=501", _b.SqlOutput);

            (status, body) = Post("CustomerAccount", "Get_AhAdditionalFields", "{\"I_CustomerID\":\"\",\"AH_ID\":\"77\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">T2<", body);
            // With no customer id, the account-holder table is read by AH_ID 77, still through the
            // parameter named @I_CustomerID.
            Assert.Contains("WHERE AH.AH_ID = @I_CustomerID", _b.SqlOutput);
        }

        [Fact]
        public void Get_RM_Group_RMNames_LRC_ReadsGroupBasedOrLoginMappedRMs()
        {
            // With group-based mapping on for entity 3, the RMs come from the group-based list for
            // the login.
            _b.Settings("EnableGroupBasedMapping,Y,3,N");
            _b.Rows("LRC_List_RM_From_Login_Group_Based", "DealerName,DealerId:bigint", "Ravi,4");
            var (status, body) = Post("CustomerAccount", "Get_RM_Group_RMNames_LRC", "{\"Entity_Id\":3,\"strLoginID\":\"U1\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Ravi<", body);
            // The login is bound as @strLoginID.
            Assert.Contains("@strLoginID=U1", _b.SqlOutput);

            // With the setting N, the RMs come from the login-to-RM map instead.
            _b.Settings("EnableGroupBasedMapping,N,3,N");
            _b.Rows("DealerDetails", "DealerName,DealerId:bigint", "Mona,5");
            (status, body) = Post("CustomerAccount", "Get_RM_Group_RMNames_LRC", "{\"Entity_Id\":3,\"strLoginID\":\"U1\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Mona<", body);
            Assert.Contains("Login_RM_Map", _b.SqlOutput);
        }

        [Fact]
        public void Read_CustomerID_Name_AddsTheGivenConditionAndDropsConsolCustomers()
        {
            _b.Rows("CustomerDetails", "CustomerID:bigint,CustomerName", "501,ACME", "502,Other");

            // The caller's condition CustomerID=501 is added to the query, and ConsolCondition
            // "yes" asks for CONSOL customers to be left out.
            var (status, body) = Post("CustomerAccount", "Read_CustomerID_Name", "{\"LoginID\":\"U1\",\"EntityID\":\"3\",\"WhereCondition\":\"CustomerID=501\",\"ConsolCondition\":\"yes\",\"LoadAllCustomers\":\"Y\",\"CustomerLRCCheck\":\"N\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME<", body);
            // Only the row of customer 501 is expected in the answer.
            Assert.DoesNotContain(">Other<", body);
            string sql = _b.SqlOutput;
            // The select list names the four columns the read returns.
            Assert.Contains("SELECT CustomerID,CustomerName,PrintName,CustomerType FROM", sql);
            Assert.Contains("AND CustomerType <> 'CONSOL'", sql);
        }

        [Fact]
        public void Read_CustomerID_Name_WithoutAConditionStillOpensTheWhereClauseForTheConsolFilter()
        {
            _b.Rows("CustomerDetails", "CustomerID:bigint,CustomerName", "501,ACME");

            // The condition is empty and ConsolCondition is Y, so the CONSOL filter is the only
            // condition.
            var (status, body) = Post("CustomerAccount", "Read_CustomerID_Name", "{\"LoginID\":\"U1\",\"EntityID\":\"3\",\"WhereCondition\":\"\",\"ConsolCondition\":\"Y\",\"LoadAllCustomers\":\"Y\",\"CustomerLRCCheck\":\"N\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME<", body);
            // The lazy .*? requires a WHERE after the table alias, with the CONSOL condition after
            // it, even though no caller condition opened the clause.
            Assert.Matches("(?s)CustomerDetails CD.*?WHERE.*?AND CustomerType <> 'CONSOL'", _b.SqlOutput);
        }

        [Fact]
        public void Get_ACType_By_Visibility_Bitmap_ReadsTheOldLookupOrTheEntitysTypesLessRestrictedOnes()
        {
            // With the account-code source OLD, the types are read from the old lookup table.
            _b.Settings("ACCodeSource,OLD,3,NEW", "AllowSpecialProcessingForMetalsInDCD,N,3,N");
            _b.Rows("AttAcc_Lookup", "LookupID:bigint,AC_Type_Code", "9,CASH");
            // The visibility pattern 1% is bound unchanged.
            var (status, body) = Post("CustomerAccount", "Get_ACType_By_Visibility_Bitmap", "{\"VisibilityPattern\":\"1%\",\"EntityID\":3,\"RestrictionCode\":\"\",\"IsMultiEntityEnabled\":true}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">CASH<", body);
            Assert.Contains("@VisibilityPattern=1%", _b.SqlOutput);

            // Source NEW with the metals setting Y and restriction code R1 reads the entity's
            // types and applies the restriction matrix.
            _b.Settings("ACCodeSource,NEW,3,NEW", "AllowSpecialProcessingForMetalsInDCD,Y,3,N");
            _b.Rows("ACTypeDefinition", "AC_Type_Code", "GOLD");
            (status, body) = Post("CustomerAccount", "Get_ACType_By_Visibility_Bitmap", "{\"VisibilityPattern\":\"1%\",\"EntityID\":3,\"RestrictionCode\":\"R1\",\"IsMultiEntityEnabled\":true}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">GOLD<", body);
            string sql = _b.SqlOutput;
            // Both the type definitions and the restriction matrix are filtered on @EntityID.
            Assert.Contains("Entity_ID = @EntityID  AND", sql);
            Assert.Contains("AND PRM_Entity_ID = @EntityID", sql);
            Assert.Contains("@RestrictionCode=R1", sql);

            // With the metals setting off, or not set, the restriction code leaves no account type out.
            int seen = sql.Length;
            // seen holds the length of the SQL logged up to here, so the last assertion looks only
            // at what the two calls below add. This first call has the metals setting N.
            _b.Settings("ACCodeSource,NEW,3,NEW", "AllowSpecialProcessingForMetalsInDCD,N,3,N");
            (status, body) = Post("CustomerAccount", "Get_ACType_By_Visibility_Bitmap", "{\"VisibilityPattern\":\"1%\",\"EntityID\":3,\"RestrictionCode\":\"R1\",\"IsMultiEntityEnabled\":true}");
            Assert.True(200 == (int)status, body);
            // The second call has no metals setting at all.
            _b.Settings("ACCodeSource,NEW,3,NEW");
            (status, body) = Post("CustomerAccount", "Get_ACType_By_Visibility_Bitmap", "{\"VisibilityPattern\":\"1%\",\"EntityID\":3,\"RestrictionCode\":\"R1\",\"IsMultiEntityEnabled\":true}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">GOLD<", body);
            // Neither call touched the restriction matrix, and GOLD is still answered.
            Assert.DoesNotContain("Product_Restriction_Matrix", _b.SqlOutput.Substring(seen));
        }

        [Fact]
        public void Read_SI_Details_FiltersOnTheGivenVerificationAndDirection()
        {
            _b.Rows("SSIDefinition", "InstructionID:bigint,SICurrency", "7,USD");

            // VerifiedYN "n", Currency ALL, no product, and the direction " cash credit " with
            // padding and in lower case.
            var (status, body) = Post("CustomerAccount", "Read_SI_Details", "{\"CustomerID\":\"501\",\"VerifiedYN\":\"n\",\"Currency\":\"ALL\",\"Product\":\"\",\"Direction\":\" cash credit \",\"CustomerDetails\":{\"Verified_YN\":true},\"EntityID\":3}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("<InstructionID>7<", body);
            string sql = _b.SqlOutput;
            // "n" also lets through rows whose Verified_YN is null or empty.
            Assert.Contains("OR ISNULL(Verified_YN, '') = ''", sql);
            // The trimmed cash-credit direction is turned into Direction='Pay'.
            Assert.Contains("AND Direction='Pay'", sql);
            // ALL adds no currency condition.
            Assert.DoesNotContain("SICurrency=@Currency", sql);
        }

        [Fact]
        public void CustomerGroupMappings_MapTheCustomerToEachFoundGroupOrAnswerFalse()
        {
            // The allocation code finds two groups, G1 and G2, so the customer is mapped to each
            // of them.
            _b.Rows("CustomerGroup_Industry_Map", "CustomerGroup", "G1", "G2");
            var (status, body) = Post("CustomerAccount", "CustomerGroupMappingBasedOnAllocationCode", "{\"CustomerID\":\"501\",\"CustName\":\"ACME\",\"AlocCode\":\"1234567\",\"GlobalServerDate\":\"\\/Date(1767225600000)\\/\",\"Created_By\":\"U1\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // A separate insert is logged for each group, one binding G1 and one binding G2.
            Assert.Contains("@CustomerGroup=G1", sql);
            Assert.Contains("@CustomerGroup=G2", sql);

            // An empty segment table leaves no group to map to, so the mass-market mapping answers
            // false.
            _b.Rows("Customer_Segment", "Group_Name");
            (status, body) = Post("CustomerAccount", "CustomerMapToMassMarketCustomerGroup", "{\"CustomerID\":\"501\",\"CustName\":\"ACME\",\"GlobalServerDate\":\"\\/Date(1767225600000)\\/\",\"Created_By\":\"U1\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">false<", body);
        }

        [Fact]
        public void DB_Insert_Update_Issuer_Details_SCA_Aggrement_UpdatesKnownIssuersInsertsNewOnesAndDropsTheRest()
        {
            // DB_Insert_Update_Issuer_Details_SCAAgg does no work and answers false.
            _b.Rows("Customer_Issuer_Map", "Issuer_Id", "I1");
            // Issuer I1 is already mapped and I2 is new with entity 3. The answer does not depend
            // on oCIssuer being null.
            string json = "{\"I_oCustomer\":{\"CustomerID\":501,\"AccountNote\":\"AN\",\"oIssuer\":[{\"Issuer_Id\":\"I1\",\"Agreement_Date\":\"01-Jan-2026\",\"Active_YN\":\"Y\"},{\"Issuer_Id\":\"I2\",\"Entity_ID\":\"3\"}]},\"oCIssuer\":null}";

            var (status, body) = Post("CustomerAccount", "DB_Insert_Update_Issuer_Details_SCA_Aggrement", json);

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // The known issuer is updated with its agreement date and active flag; both SCA fields
            // are set to NULL and the account note is copied.
            Assert.Contains("SET Agreement_Date ='01-Jan-2026',SCA_Agreement_Date = NULL,SCA_Active_YN = NULL,Active_YN='Y',AccountNote='AN'", sql);
            // The new issuer is inserted with NULL for every value it lacks.
            Assert.Contains("VALUES ('501','AN','I2',NULL,NULL,NULL,NULL,'3')", sql);
            // After the update and the insert, mappings for issuers not in the list are deleted.
            Assert.Contains("Issuer_Id NOT IN('I1','I2')", sql);
            Assert.Contains(">false<", Post("CustomerAccount", "DB_Insert_Update_Issuer_Details_SCAAgg", json).Item2);
        }

        [Fact]
        public void InsertUpdate_Customer_Optional_Fields_ReplacesTheCustomersRow()
        {
            var (status, body) = Post("CustomerAccount", "InsertUpdate_Customer_Optional_Fields", "{\"AdditionalFields\":[{\"AH_ID\":\"501\",\"AH_Doc_Type\":\"PP\",\"AH_Doc_ID\":\"X1\",\"AH_Registration_Date\":\"\\/Date(1767225600000)\\/\",\"AH_Tax_ID\":\"T1\"}],\"IUType\":\"I\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains(">true<", body);
            string sql = _b.SqlOutput;
            // The customer's existing row is targeted by @CustomerId.
            Assert.Contains("CUSTOMER_OPTIONAL_FIELDS WHERE CustomerId=@CustomerId", sql);
            // The AH_ID of the field row is bound as @CustomerId, followed by the document type
            // and id.
            Assert.Contains("@CustomerId=501 @AH_Doc_Type=PP @AH_Doc_ID=X1", sql);
        }

        /// <summary>
        /// Customer 501 in entity 3 with book B1. Its first id pair is PP and X1 and its second is
        /// S and 1, and External_Id_1 and External_Id_2 hold X1 and Y2.
        /// </summary>
        private const string RelCust = "{\"CustomerID\":501,\"Customer_Entity_Id\":3,\"BookName\":\"B1\",\"CustomerType\":\"INDIVIDUAL\",\"CustomerStatus\":\"\",\"ExternalKey\":\"PP\",\"ExternalId\":\"X1\",\"SMS1\":\"S\",\"CreditRating1\":\"1\",\"SMS2\":\"\",\"CreditRating2\":\"\",\"JAH_ID_Type3\":\"\",\"JAH_ID_No3\":\"\",\"JAH_ID_Type4\":\"\",\"JAH_ID_No4\":\"\",\"JAH_ID_Type5\":\"\",\"JAH_ID_No5\":\"\""
            + ",\"External_Id_1\":\"X1\",\"External_Id_2\":\"Y2\",\"External_Id_3\":\"\",\"External_Id_4\":\"\",\"External_Id_5\":\"\",\"External_Id_6\":\"\",\"External_Id_7\":\"\",\"External_Id_8\":\"\"}";
        /// <summary>
        /// Column order for seeded Customerdetails rows. "777,PP,X1,,,,,,,,,,,,B1" is customer 777
        /// holding PP and X1, with book B1 in the last column.
        /// </summary>
        private const string RelHeader = "CustomerId,ExternalKey,ExternalId,SMS1,CreditRating1,SMS2,CreditRating2,JAH_ID_Type3,JAH_ID_No3,JAH_ID_Type4,JAH_ID_No4,JAH_ID_Type5,JAH_ID_No5,CustomerStatus,BookName";

        /// <summary>
        /// Sets unique CIN across entities, the within-entity filter and the customer-type check
        /// all to N, so the relationship lookups run with none of them.
        /// </summary>
        private void RelSettings()
        {
            _b.Settings("UseUniqueCINAcrossEntities,N,3,N", "FilterWithinEntityBasedOn,N,3,N", "CheckCustTypeInAccountNameValidation,N,3,N");
        }

        [Fact]
        public void IsRelationShipExist_FindsAnotherCustomerHoldingTheFirstIdButNotTheCustomerItself()
        {
            RelSettings();
            // Another customer, 777, holds the same first id pair PP and X1.
            _b.Rows("Customerdetails", RelHeader, "777,PP,X1,,,,,,,,,,,,B1");
            var (status, body) = Post("CustomerAccount", "IsRelationShipExist", "{\"BlnNewAC\":true,\"CustManager\":" + RelCust + "}");
            Assert.True(200 == (int)status, body);
            Assert.Contains("<RelStatus>true<", body);
            // Each id type is joined to its number: PP with X1 gives 'PPX1' and S with 1 gives
            // 'S1'.
            Assert.Contains("@CINs='PPX1','S1'", _b.SqlOutput);

            // The only holder of the pair is customer 501 itself, so there is no relationship.
            _b.Rows("Customerdetails", RelHeader, "501,PP,X1,,,,,,,,,,,,B1");
            Assert.Contains("<RelStatus>false<", Post("CustomerAccount", "IsRelationShipExist", "{\"BlnNewAC\":true,\"CustManager\":" + RelCust + "}").Item2);

            // Filtered by book group: another customer whose book is in the filtered group (PB) is none of the Retail customer's.
            _b.Settings("UseUniqueCINAcrossEntities,N,3,N", "FilterWithinEntityBasedOn,BOOKGROUP,3,N", "FilterWithinEntityValue,PB,3,", "CheckCustTypeInAccountNameValidation,N,3,N");
            _b.Rows("Book_Group_Master", "BookName,Book_Group_Name", "B1,Retail", "B2,PB");
            _b.Rows("Book_Group_Details", "BookName,Book_Group_Name", "B1,Retail", "B2,PB");
            _b.Rows("Customerdetails", RelHeader, "777,PP,X1,,,,,,,,,,,,B2");
            Assert.Contains("<RelStatus>false<", Post("CustomerAccount", "IsRelationShipExist", "{\"BlnNewAC\":true,\"CustManager\":" + RelCust + "}").Item2);
        }

        [Fact]
        public void IC_Based_Account_RelationShip_Exist_NeedsEveryIdPairOnOneRow()
        {
            RelSettings();
            // The row holds pp and x1 in lower case together with S and 1. It still matches, so
            // the pairs are compared regardless of case.
            _b.Rows("Customerdetails", RelHeader, "777,pp,x1,S,1,,,,,,,,,,");
            var (status, body) = Post("CustomerAccount", "IC_Based_Account_RelationShip_Exist", RelCust);
            Assert.True(200 == (int)status, body);
            Assert.Contains("<RelStatus>true<", body);

            // A row holding only the first pair lacks S and 1, so it does not match.
            _b.Rows("Customerdetails", RelHeader, "777,PP,X1,,,,,,,,,,,,");
            Assert.Contains("<RelStatus>false<", Post("CustomerAccount", "IC_Based_Account_RelationShip_Exist", RelCust).Item2);

            // A request without the first id pair answers, rows or not.
            _b.Rows("Customerdetails", RelHeader, "777,PP,X1,S,1,,,,,,,,,,");
            (status, body) = Post("CustomerAccount", "IC_Based_Account_RelationShip_Exist", RelCust.Replace("\"ExternalId\":\"X1\"", "\"ExternalId\":\"\""));
            // With ExternalId emptied the answer is false, even though a row now holds every pair.
            Assert.True(200 == (int)status, body);
            Assert.Contains("<RelStatus>false<", body);
        }

        [Fact]
        public void OCIS_Based_Account_Relationship_Exist_MatchesTheExternalIdsOfOneRow()
        {
            RelSettings();
            const string header = "CDM_Customer_Id,CDM_External_ID_1,CDM_External_ID_2,CDM_External_ID_3,CDM_External_ID_4,CDM_External_ID_5";
            // Customer 777 holds X1 and Y2 as its first two external ids.
            _b.Rows("Customerdetails_Misc", header, "777,X1,Y2,,,");
            var (status, body) = Post("CustomerAccount", "OCIS_Based_Account_Relationship_Exist", RelCust);
            Assert.True(200 == (int)status, body);
            Assert.Contains("<RelStatus>true<", body);
            // The external ids are joined with commas and no quotes. Empty ids add no entry after
            // Y2.
            Assert.Contains("@CINs=X1,Y2", _b.SqlOutput);

            // Z9 in the second position does not match the requested Y2.
            _b.Rows("Customerdetails_Misc", header, "777,X1,Z9,,,");
            Assert.Contains("<RelStatus>false<", Post("CustomerAccount", "OCIS_Based_Account_Relationship_Exist", RelCust).Item2);

            // Every requested id must be on the row: one holding the first and the last but not the second is no match.
            _b.Rows("Customerdetails_Misc", header, "777,X1,Q9,Z3,,");
            // The request asks for X1, Y2 and Z3, and the row has Q9 where Y2 should be, so it
            // fails even though X1 and Z3 match.
            Assert.Contains("<RelStatus>false<", Post("CustomerAccount", "OCIS_Based_Account_Relationship_Exist", RelCust.Replace("\"External_Id_3\":\"\"", "\"External_Id_3\":\"Z3\"")).Item2);
        }

        [Fact]
        public void sendReceiveRequestString_SendsTheRequestWithItsLengthAndAnswersTheReplyLessItsCode()
        {
            // Port 0 lets the system choose a free local port, which is read back below.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            // The server address and port settings point the CIF connection at this listener, with
            // the ISO online CIF system.
            _b.Settings("ServerIPAddress,127.0.0.1,3,", "ServerPortNumber," + port + ",3,", "OnlineCIFSystem,ISO,3,");
            var received = new byte[100];
            var server = System.Threading.Tasks.Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    // A single Read may return fewer bytes than were sent; the test inspects only
                    // the byte at index 51.
                    stream.Read(received, 0, received.Length);
                    // The reply begins with the code "00" and a space.
                    byte[] reply = System.Text.Encoding.ASCII.GetBytes("00 ACCEPTED");
                    stream.Write(reply, 0, reply.Length);
                }
            });

            // A 60-character request with the hex length "A" for entity 3, sent as a one-element
            // array.
            var (status, body) = Post("CustomerAccount", "sendReceiveRequestString", "[{\"strRequestString\":\"" + new string('R', 60) + "\",\"I_EntiyID\":\"3\",\"strHexaLen\":\"A\"}]");
            // Waits up to five seconds for the server task before the listener stops.
            server.Wait(5000);
            listener.Stop();

            Assert.True(200 == (int)status, body);
            // The reply code and its space are dropped, leaving ACCEPTED.
            Assert.Contains("<strResponseString>ACCEPTED<", body);
            // The byte at index 51 of what the server received must be the hex length character A.
            Assert.Equal((byte)'A', received[51]);
        }

        [Fact]
        public void sendReceiveRequestString_ReadsAReplyThatComesInPiecesUpToItsConfiguredLength()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            // OnlineCIFNoOFBytes 200 sets the reply length the client reads up to.
            _b.Settings("ServerIPAddress,127.0.0.1,3,", "ServerPortNumber," + port + ",3,", "OnlineCIFSystem,ISO,3,", "OnlineCIFNoOFBytes,200,3,");
            var server = System.Threading.Tasks.Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    stream.Read(new byte[100], 0, 100);
                    // The first piece is 100 bytes: "00 " followed by 97 A characters.
                    byte[] first = System.Text.Encoding.ASCII.GetBytes("00 " + new string('A', 97));
                    stream.Write(first, 0, first.Length);
                    // The pause lets the first piece arrive on its own, so the client has to read
                    // again.
                    System.Threading.Thread.Sleep(300);
                    // The second piece adds 100 B characters, bringing the total to the configured
                    // 200.
                    byte[] second = System.Text.Encoding.ASCII.GetBytes(new string('B', 100));
                    stream.Write(second, 0, second.Length);
                    // The connection stays open until the client closes it.
                    stream.Read(new byte[1], 0, 1);
                }
            });

            var (status, body) = Post("CustomerAccount", "sendReceiveRequestString", "[{\"strRequestString\":\"" + new string('R', 60) + "\",\"I_EntiyID\":\"3\",\"strHexaLen\":\"A\"}]");
            server.Wait(5000);
            listener.Stop();

            Assert.True(200 == (int)status, body);
            // The answer is all 200 bytes less the 3-character code: 97 A characters followed by
            // 100 B characters. Because the server never closes first, the read can end only by
            // counting bytes.
            Assert.Contains("<strResponseString>" + new string('A', 97) + new string('B', 100) + "<", body);
        }
    }
}
