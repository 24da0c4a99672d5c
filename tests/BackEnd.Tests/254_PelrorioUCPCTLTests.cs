/*
 * These tests call the UCP_UCPCTL service and the UCPExecuteFunction service of one hosted part
 * over SOAP, using a back-end fixture shared through the "BackEnd" collection. Each test sets the
 * rows that a table, view, function or procedure answers with through Rows. It then calls one
 * operation through Soap with the operation's XML arguments and checks the status, the body and
 * the SQL text collected in SqlOutput. Some tests name a family of operations that share the
 * pattern being checked, so one case covers the rest. xUnit never runs tests in the same
 * collection in parallel, so they take turns with the fixture's rows and settings.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio's UCPCTL service (UCP_UCPCTL), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioUCPCTLTests
    {
        /// <summary>
        /// Address pairs this part name with a service name to get the endpoint each call goes to.
        /// Every test in the class reaches its service through it.
        /// </summary>
        private const string Part = "254_Pelrorio";
        /// <summary>
        /// The collection fixture that every test shares. Its rows, settings and SqlOutput belong
        /// to all tests in the "BackEnd" collection, not to one test.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit supplies the single collection fixture instance here, so the constructor only
        /// stores it and does no per-test setup.
        /// </summary>
        public PelrorioUCPCTLTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetStaticAccessMatrixData_ReadsTheRowOfTheLoginGroupOrEntity()
        {
            // Checks that the host printed the service's address before any call is made, so a
            // service that failed to start shows up as this failure rather than as a later SOAP
            // error.
            Assert.Contains(_b.Address(Part, "UCP_UCPCTL"), _b.HostOutput);
            // One matrix row whose values the answer must echo back. The first line gives the
            // column names and each later string is one row of comma-separated values.
            _b.Rows("UCP_Static_Access_Matrix", "DraftVisibility,SaveVisibility,USAM_DefaultHedgingType,USAM_LabelModuleText",
                "TRUE,FALSE,DEAL,Module");

            // The three arguments (group, login and entity) are the keys that the ORDER BY checked
            // below ranks against.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetStaticAccessMatrixData",
                "<UserGroup>Dealers</UserGroup><LoginID>jdoe</LoginID><EntityID>7</EntityID>");

            // The body is passed as the assertion message, so a failed status shows the fault text
            // the service returned.
            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveVisibility>FALSE<", body);
            Assert.Contains("USAM_DefaultHedgingType>DEAL<", body);
            // The CASE ranks a Login row 1, a User Group row 2 and anything else 3, so the login's
            // own row comes first, then its group's row, then the entity's row.
            Assert.Contains("ORDER BY CASE USAM_Type WHEN 'Login' THEN 1 WHEN 'User Group' THEN 2 ELSE 3 END", _b.SqlOutput);
        }

        [Fact]
        public void TokenIDForDirectWFL_GivesTheNotesTokenAndZeroWithoutOne()
        {
            // The ":int" suffix types the column, so the answer is read as a number rather than as
            // text.
            _b.Rows("Note_Master", "TI_ID:int", "4711");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "TokenIDForDirectWFL",
                "<noteMasterID>61</noteMasterID><fetchLatest>true</fetchLatest>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("TokenIDForDirectWFLResult>4711<", body);
            // With fetchLatest true the query sorts tokens by TI_ID descending, so the highest
            // token of the note comes first and is the one returned.
            Assert.Contains("ORDER BY TI_ID DESC", _b.SqlOutput);

            // A column list with no value rows makes the query come back empty. The next call must
            // then answer 0, not fail.
            _b.Rows("Note_Master", "TI_ID:int");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "TokenIDForDirectWFL",
                "<noteMasterID>62</noteMasterID><fetchLatest>false</fetchLatest>");
            Assert.Contains("TokenIDForDirectWFLResult>0<", body);
        }

        [Fact]
        public void CheckAmendStatus_JoinsTheStatusAndTheBlockingUser()
        {
            // The procedure answers a status column and a blocking user column in one row.
            _b.Rows("UCP_CheckAmendStatus", "Status,BlockingUser", "Locked,jdoe");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "CheckAmendStatus",
                "<iNoteMasterId>61</iNoteMasterId><Type>AMEND</Type><TokenId>9</TokenId><TranchOpenTime>2026-12-01T10:00:00</TranchOpenTime><iQueueID>3</iQueueID>");
            Assert.True(200 == (int)status, body);
            // The result is the status text directly followed by the blocking user with no
            // separator, so "Locked" and the user's login read as one joined word.
            Assert.Contains("CheckAmendStatusResult>Lockedjdoe<", body);
        }

        [Fact]
        public void Check_DCDDealSaveYN_IsTrueOnlyForY()
        {
            // Both calls send the same arguments, so only the procedure's SaveYN value decides the
            // answer.
            const string args = "<ProductID>1</ProductID><EntityID>7</EntityID><ProductCode>DCD</ProductCode><TemplateID>12</TemplateID><TemplateCode>DCD_T</TemplateCode><NoteMaster>61</NoteMaster>";
            // "Y" is the value that must map to true.
            _b.Rows("SaveRecordinDCDDealsYN", "SaveYN", "Y");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "Check_DCDDealSaveYN", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Check_DCDDealSaveYNResult>true<", body);

            // With "N" the same call must answer false.
            _b.Rows("SaveRecordinDCDDealsYN", "SaveYN", "N");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "Check_DCDDealSaveYN", args);
            Assert.Contains("Check_DCDDealSaveYNResult>false<", body);
        }

        [Fact]
        public void DB_Insert_Lock_Status_IsTrueOnlyWhenTheProcedureGivesARow()
        {
            // A row from the lock procedure is what makes the insert count as done.
            _b.Rows("UCP_check_and_unlock_lock_status", "ObjectID,LoginId", "9,jdoe");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "DB_Insert_Lock_Status",
                "<inttokenID>9</inttokenID><sUserId>jdoe</sUserId><sHostName>pc1</sHostName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Lock_StatusResult>true<", body);
            // SqlOutput records each bound parameter as "@name=value", so this shows which
            // operation the shared lock procedure was told to run.
            Assert.Contains("@OperationType=Insert", _b.SqlOutput);

            // With no row back from the procedure, the insert must answer false even though the
            // call itself succeeds.
            _b.Rows("UCP_check_and_unlock_lock_status", "ObjectID,LoginId");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "DB_Insert_Lock_Status",
                "<inttokenID>9</inttokenID><sUserId>jdoe</sUserId><sHostName>pc1</sHostName>");
            Assert.Contains("DB_Insert_Lock_StatusResult>false<", body);
        }
    

        [Fact]
        public void DB_Delete_Lock_Status_SendsADeleteAndIsTrueOnARow()
        {
            // The delete uses the same lock procedure as the insert and is judged the same way, by
            // whether the procedure gives back a row.
            _b.Rows("UCP_check_and_unlock_lock_status", "ObjectID,LoginId", "9,jdoe");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "DB_Delete_Lock_Status",
                "<inttokenID>9</inttokenID><userID>jdoe</userID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Delete_Lock_StatusResult>true<", body);
            // Distinguishes the delete from the insert, which sends "@OperationType=Insert" to the
            // same procedure.
            Assert.Contains("@OperationType=Delete", _b.SqlOutput);
        }

        [Fact]
        public void GetProductClass_RestrictsTheUCPQENProductsToTheModulesOfTheLoginsGroup()
        {
            // The entity row maps module 31 and the DESK group row maps modules 12 and 15. The
            // quotes keep "12,15" as one field, so the comma inside it is not read as a column
            // break.
            _b.Rows("UCP_Static_Access_Matrix", "usam_MappedModules,USAM_Type,USAM_Target_Value,USAM_ActiveYN", "31,Entity,1,Y", "\"12,15\",User Group,DESK,Y");
            _b.Rows("Product_Class", "Product_Id,Product_Name,Product_Document_Type", "12,Autocall,UCPQEN");
            // {0} is filled with the UCP mode, so the same login, group and entity are tried under
            // two modes.
            const string args = "<sUserGroup>DESK</sUserGroup><sUCPMode>{0}</sUCPMode><LoginID>jdoe</LoginID><iEntityId>1</iEntityId>";

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetProductClass", string.Format(args, "UCPQEN"));
            Assert.True(200 == (int)status, body);
            Assert.Contains(">Autocall<", body);
            // In UCPQEN mode the group's mapped modules become an IN list on Product_Id, written
            // with the space after the bracket exactly as checked.
            Assert.Contains("AND Product_Id in ( 12,15)", _b.SqlOutput);

            // The second call runs under UCPVIEW mode with the same group.
            _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetProductClass", string.Format(args, "UCPVIEW"));
            // SqlOutput still holds the first call's SQL, so exactly one match overall means the
            // UCPVIEW call added no Product_Id restriction of its own.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(_b.SqlOutput, "Product_Id in \\("));
        }

        [Fact]
        public void GetRFQDetails_AnswersTheRfqsRowAsADataSetsXml()
        {
            // One row from the view, keyed by the quote request id that the call sends.
            _b.Rows("VIEW_EQCProductDetails", "ER_QuoteRequestId:int,ER_Product", "5,FCN_T");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetRFQDetails", "<iRFQID>5</iRFQID>");

            Assert.True(200 == (int)status, body);
            // The DataSet's XML comes back as a string inside the SOAP body, so its tags arrive
            // escaped as &lt; and &gt;.
            Assert.Contains("&lt;ER_Product&gt;FCN_T&lt;/ER_Product&gt;", body);
            // The id is written straight into the WHERE clause rather than bound as a parameter,
            // which is why the check matches the literal text.
            Assert.Contains("WHERE ER_QuoteRequestId =5", _b.SqlOutput);
        }

        [Fact]
        public void GetCurrencyRounding_AmountDecimalPlaces_ReadsTheCurrencysDecimalsAndZeroForAnUnknownOne()
        {
            // Family: the GetCurrency*Rounding_* operations (AssetDef/CrossDef first value, "0" when none): GetCurrencyRounding_AmountDecimalPlaces GetCurrencyRounding_RateDecimalPlaces GetCurrencyPairRounding_RateDecimalPlaces
            _b.Rows("AssetDef", "DecimalAmount:int,Code", "2,EUR", "0,JPY");
            // EUR has 2 decimals and JPY has 0. The unknown currency asked next also answers "0",
            // so that answer is the same as a real currency with no decimals.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetCurrencyRounding_AmountDecimalPlaces", "<Currency>EUR</Currency>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("GetCurrencyRounding_AmountDecimalPlacesResult>2<", body);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetCurrencyRounding_AmountDecimalPlaces", "<Currency>XXX</Currency>");
            Assert.Contains("GetCurrencyRounding_AmountDecimalPlacesResult>0<", body);
        }

        [Fact]
        public void GetNoteMasterIDFromRFQID_ReadsTheElectronicOrdersNoteAndEmptyWithoutOne()
        {
            // Only the second note is an electronic order. The manual order must never be picked
            // even though it comes first.
            _b.Rows("note_master", "Note_Master_Id:int,EQC_Order_Type", "61,Manual Order", "62,Electronic Order");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetNoteMasterIDFromRFQID", "<sRFQID>RFQ-5</sRFQID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("GetNoteMasterIDFromRFQIDResult>62<", body);
            // The RFQ id goes to the query as a bound text parameter.
            Assert.Contains("@RFQID=RFQ-5", _b.SqlOutput);

            // Now only the manual order is left, so no electronic note exists for the RFQ asked
            // about.
            _b.Rows("note_master", "Note_Master_Id:int,EQC_Order_Type", "61,Manual Order");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetNoteMasterIDFromRFQID", "<sRFQID>RFQ-6</sRFQID>");
            // The empty result may be written as an open and close pair or as a self-closing
            // element. Replace turns the first form into the second, so one check covers both.
            Assert.Contains("<GetNoteMasterIDFromRFQIDResult/>", body.Replace("<GetNoteMasterIDFromRFQIDResult></GetNoteMasterIDFromRFQIDResult>", "<GetNoteMasterIDFromRFQIDResult/>"));
        }

        [Fact]
        public void getRMIDfromRMName_ReadsTheFunctionsValueAndNullWithoutARow()
        {
            // The function's single value is what the operation returns.
            _b.Rows("UCP_Get_RM_ID", "RMID", "RM17");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "getRMIDfromRMName", "<sRMName>Jane Roe</sRMName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("getRMIDfromRMNameResult>RM17<", body);
            // The RM name is bound as a parameter, spaces included.
            Assert.Contains("@RMName=Jane Roe", _b.SqlOutput);

            // With no row, the answer must be a null string (nil="true"), not an empty one.
            _b.Rows("UCP_Get_RM_ID", "RMID");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "getRMIDfromRMName", "<sRMName>Nobody</sRMName>");
            Assert.Contains("nil=\"true\"", body);
        }
    

        [Fact]
        public void GetCustomerCountFromROH_WritesTheHoldingCustomersAsXml()
        {
            // One holding customer row. The schedule column is typed so the DataSet keeps it as a
            // number.
            _b.Rows("Rule_Output_History", "CustId,RH_Schedule_ID:int", "C7,3");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetCustomerCountFromROH",
                "<iNoteMasterId>61</iNoteMasterId><sRuleLevel>HOLDING</sRuleLevel><sActionClass>COUPON</sActionClass>");
            Assert.True(200 == (int)status, body);
            // The customers come back as DataSet XML, escaped inside the SOAP body.
            Assert.Contains("&lt;CustId&gt;C7&lt;/CustId&gt;", body);
            // The two arguments are bound in this order, rule level first and action class second.
            Assert.Contains("@RuleLevel=HOLDING @ActionClass=COUPON", _b.SqlOutput);
        }

        [Fact]
        public void GetUCPLayoutStyle_TakesTheUserGroupsLayoutBeforeTheEntitys()
        {
            // One layout is mapped to entity 7 and another to the Dealers group. The group mapping
            // must win whenever the group has a row.
            _b.Rows("UCP_layout_Override_Mapping", "ULOM_Layout_Code,ULOM_Level,ULOM_Target_Value", "ENTVIEW,Entity,7", "GRPVIEW,User Group,Dealers");
            // {0} is the user group. The template, login, entity and UCPQEN mode stay the same for
            // both calls.
            const string args = "<iTemplateId>12</iTemplateId><sApplicationType>UCP</sApplicationType><LoginId>jdoe</LoginId><sUserGroup>{0}</sUserGroup><EntityID>7</EntityID><UCPMODE>UCPQEN</UCPMODE>";

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetUCPLayoutStyle", string.Format(args, "Dealers"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("GetUCPLayoutStyleResult>GRPVIEW<", body);
            // UCPQEN mode looks only at mappings for deal entry or for both modes.
            Assert.Contains("AND ULOM_Mode in('DEAL ENTRY','BOTH')", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetUCPLayoutStyle", string.Format(args, "Ops"));
            // The Ops group has no mapping, so the answer falls back to entity 7's layout.
            Assert.Contains("GetUCPLayoutStyleResult>ENTVIEW<", body);
        }

        [Fact]
        public void Insert_MGR_Summaries_AddOnlyThePositiveCountersAndFailedBeforeSuccessful()
        {
            // The data-contract namespace that the a: prefix of the summary objects needs to
            // deserialize.
            const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL\"";
            // Processed is 4 and failed is 0. Active_YN travels as the character's numeric code,
            // which the check below sees bound as "Y".
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "Insert_MGR_control_Summary",
                "<UMCSDTO " + Dc + "><a:UMCS_ID>0</a:UMCS_ID><a:UMCS_Report_Type>MGR</a:UMCS_Report_Type><a:UMCS_Reporting_Date>2026-12-13T00:00:00</a:UMCS_Reporting_Date>"
                + "<a:UMCS_Reporting_Frequency>DAILY</a:UMCS_Reporting_Frequency><a:UMCS_Total_Records>5</a:UMCS_Total_Records><a:UMCS_Processed_Records>4</a:UMCS_Processed_Records>"
                + "<a:UMCS_Failed_Records>0</a:UMCS_Failed_Records><a:UMCS_Successful_Records>4</a:UMCS_Successful_Records><a:UMCS_Ineligible_Records>0</a:UMCS_Ineligible_Records>"
                + "<a:UMCS_Active_YN>89</a:UMCS_Active_YN><a:UMCS_Created_by>jdoe</a:UMCS_Created_by></UMCSDTO>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_MGR_control_SummaryResult>true<", body);
            // A positive counter is added to the stored total rather than overwriting it.
            Assert.Contains("UMCS_Processed_Records = UMCS_Processed_Records + 4", _b.SqlOutput);
            // A zero counter leaves its column out of the update entirely.
            Assert.DoesNotContain("UMCS_Failed_Records = UMCS_Failed_Records +", _b.SqlOutput);
            // Shows that the numeric char code was bound as the character itself.
            Assert.Contains("@UMCS_Active_YN=Y", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "Insert_MGR_Control_Summary_breakdown",
                "<UMCSBDTO " + Dc + "><a:UMCSB_Field_Type>CCY</a:UMCSB_Field_Type><a:UMCSB_Total_Value>5</a:UMCSB_Total_Value><a:UMCSB_Failed_Value>2</a:UMCSB_Failed_Value>"
                + "<a:UMCSB_Successful_Value>3</a:UMCSB_Successful_Value><a:UMCSB_Active_YN>89</a:UMCSB_Active_YN><a:UMCSB_Created_At>2026-12-13T00:00:00</a:UMCSB_Created_At><a:UMCSB_Created_by>jdoe</a:UMCSB_Created_by></UMCSBDTO>"
                + "<UMCS_Created_by>jdoe</UMCS_Created_by><UMCS_Report_Type>MGR</UMCS_Report_Type><UMCS_Reporting_Frequency>DAILY</UMCS_Reporting_Frequency>");
            Assert.True(200 == (int)status, body);
            // The failed value of 2 is added to the stored value through its own parameter.
            Assert.Contains(",UMCSB_Failed_Value = UMCSB_Failed_Value + @UMCSB_Failed_Value", _b.SqlOutput);
            Assert.DoesNotContain("UMCSB_Successful_Value = UMCSB_Successful_Value +", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "Insert_MGR_Failed_Summary",
                "<UMFCDTO " + Dc + "><a:UMFC_Key1>DEAL-9</a:UMFC_Key1><a:UMFC_Active_YN>89</a:UMFC_Active_YN><a:UMFC_Created_by>jdoe</a:UMFC_Created_by></UMFCDTO><UMCS_Created_by>jdoe</UMCS_Created_by>");
            // The failed-summary call is judged on its boolean answer and on its key being bound.
            Assert.True(200 == (int)status, body);
            Assert.Contains("Insert_MGR_Failed_SummaryResult>true<", body);
            Assert.Contains("@UMFC_Key1=DEAL-9", _b.SqlOutput);
        }

        [Fact]
        public void IsMigrationAmendMode_FiltersOnAllButTheLastFieldAndMapsThePaymentMode()
        {
            // Template_Code MIG_T is also the table that is queried, so this row is the note the
            // migration lookup finds.
            _b.Rows("MIG_T", "Note_Master_ID:bigint", "88");
            // The Arrays namespace lets the two string lists deserialize as arrays.
            const string Arr = "xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"";
            // The field names and values are matched by position. The padded PaymentMode value and
            // the last field are the cases being checked.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "IsMigrationAmendMode",
                "<FieldName " + Arr + "><a:string>PaymentMode</a:string><a:string>ISIN</a:string><a:string>LastField</a:string></FieldName>"
                + "<Values " + Arr + "><a:string> cpfsa </a:string><a:string>XS1</a:string><a:string>Z</a:string></Values>"
                + "<Template_ID>12</Template_ID><Template_Code>MIG_T</Template_Code><sEntityID>1</sEntityID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("IsMigrationAmendModeResult>88<", body);
            // The padded PaymentMode value becomes an Investment_Type condition instead of being
            // compared as sent.
            Assert.Contains("APP.Investment_Type = '2' AND", _b.SqlOutput);
            // ISIN is the second field and binds as @Value1, so the values are numbered from zero
            // in field order.
            Assert.Contains("@Value1=XS1", _b.SqlOutput);
            // The last field name never reaches the SQL, so only the fields before it filter.
            Assert.DoesNotContain("[LastField]", _b.SqlOutput);
        }

        [Fact]
        public void GetDealDetails_PagesTheRequestedOrdersOfARoId()
        {
            // The note's template and customer are what the answer must carry for the requested
            // orders.
            _b.Rows("Note_Master", "Template_ID:int,Customer_Name,Template_Code", "7,ACME Fund,FCN_T");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetDealDetails",
                "<NoteMasterId>61</NoteMasterId><NoteDealId>R15</NoteDealId><strPageNo>3</strPageNo>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            // With a deal id given, the orders are read through the Note_Order_RM join.
            Assert.Contains("Note_Order_RM NORM", _b.SqlOutput);
            // The page size is 10, so page 3 skips 10 * (3 - 1) = 20 rows. The SQL keeps this as
            // an expression rather than a computed number.
            Assert.Contains("OFFSET 10 * (3 - 1) ROWS", _b.SqlOutput);
        }

        [Fact]
        public void GetDealDetails_PagesTheOrdersOfANoteWithoutDeals()
        {
            // With an empty deal id, the RO_Id is taken from this Note_Order_RM row instead.
            _b.Rows("Note_Order_RM", "RO_Id", "R15");
            _b.Rows("Note_Master", "Template_ID:int,Customer_Name,Template_Code", "7,ACME Fund,FCN_T");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetDealDetails",
                "<NoteMasterId>61</NoteMasterId><NoteDealId></NoteDealId><strPageNo>3</strPageNo>");
            Assert.True(200 == (int)status, body);
            Assert.Contains(">ACME Fund<", body);
            Assert.Contains("OFFSET 10 * (3 - 1) ROWS", _b.SqlOutput);
        }

        [Fact]
        public void GetEditRightsInfo_JoinsTheQueueAndGroupTabsAndTheLoginsRights()
        {
            // The tab ids 4 and 5 become the IN list of edit-right groups in the check below.
            _b.Rows("UCP_TabControl", "UTC_Tab_ID", "4", "5");
            // Rights of type Login and Queue are both returned, so the answer joins rights from
            // several sources.
            _b.Rows("UCP_Edit_Rights", "ER_ID:int,ER_Type,ER_UDF_Field", "9,Login,Strike", "10,Queue,Barrier");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetEditRightsInfo",
                "<iTemplateId>12</iTemplateId><iQueueId>3</iQueueId><sEditGroups>Desk</sEditGroups><sUserGroupName>Dealers</sUserGroupName><g_strMode>UCPQEN</g_strMode><Type></Type><LoginID>jdoe</LoginID><iEntityId>7</iEntityId><iSubTemplateId>0</iSubTemplateId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("ER_UDF_Field>", body);
            // Wrapping the login in tildes matches only whole entries of a tilde-separated column.
            // For example, "~3~" is found in "~3~7~" but not in "~13~".
            Assert.Contains("LIKE '%~jdoe~%'", _b.SqlOutput);
            Assert.Contains("ER_Group_ID IN (4,5) AND ER_Active_YN='Y'", _b.SqlOutput);
            // The queue id 3 is matched the same tilde-bounded way.
            Assert.Contains("LIKE '%~3~%'", _b.SqlOutput);
        }

        [Fact]
        public void ConvertJSONToXML_FlattensTheDealUnderItsTemplateWithoutFixingsOrUnderlyings()
        {
            // Template 5 is found by its code. The empty schedule tables mean no schedule fields
            // are added to the output.
            _b.Rows("Scheme_Codes", "Template_ID:int,Template_Code", "5,FCN_T");
            _b.Rows("Template_Schedule_Master", "TSM_ScheduleCode,TSM_Misc3");
            _b.Rows("Template_Schedule_SubCodes", "TSS_ParentCode,TSS_Subcode_Type,TSS_UDF_FieldName");
            // The JSON carries its own TemplateCode because the templateCode argument below is
            // empty, plus nested underlying and fixings objects.
            const string json = "{\"TemplateCode\":\"FCN_T\",\"isin\":\"XS1\",\"underlying\":{\"underlyings\":[\"VOD LN\"]},\"fixings\":{\"f\":\"1\"}}";
            // SecurityElement.Escape turns the JSON's quotes into XML entities so the text can sit
            // inside the SOAP element.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "ConvertJSONToXML",
                "<inputJSONStr>" + System.Security.SecurityElement.Escape(json) + "</inputJSONStr><templateCode></templateCode><loginId>jdoe</loginId>");
            Assert.True(200 == (int)status, body);
            // The flattened deal is wrapped in a DUMMY element whose first child is the template
            // code.
            Assert.Contains("&lt;DUMMY&gt;&lt;Template_Code&gt;FCN_T&lt;/Template_Code&gt;", body);
            Assert.Contains("&lt;isin&gt;XS1&lt;/isin&gt;", body);
            Assert.Contains("CustomTab1", body);
            // The fixings object is dropped from the output rather than flattened.
            Assert.DoesNotContain("fixings", body);
            Assert.Contains("@Template_Code=FCN_T", _b.SqlOutput);
        }

        [Fact]
        public void InvokeRestJSON_PostsTheJsonWithItsTokenAndAnswersTheReplyText()
        {
            // A free local port is used so the service can reach a listener started by this test.
            int port = BackEndFixture.FreePort();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/rest/");
            listener.Start();
            string received = null, token = null;
            // The listener handles exactly one request. It records the body and the Token header,
            // then answers with a fixed JSON reply.
            var server = System.Threading.Tasks.Task.Run(() =>
            {
                var context = listener.GetContext();
                using (var reader = new System.IO.StreamReader(context.Request.InputStream)) received = reader.ReadToEnd();
                token = context.Request.Headers["Token"];
                byte[] reply = System.Text.Encoding.UTF8.GetBytes("{\"Status\":\"Booked\"}");
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            });

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "InvokeRestJSON",
                "<restjsonUrl>http://127.0.0.1:" + port + "/rest/deal</restjsonUrl><jsonObjString>{\"isin\":\"XS1\",\"qty\":5}</jsonObjString><token>T-9</token>");
            // The ten-second bound keeps the test from hanging if the service never posts. The
            // listener is closed afterwards either way.
            server.Wait(10000);
            listener.Close();

            Assert.True(200 == (int)status, body);
            // The reply text comes back unchanged as the operation's result.
            Assert.Contains("InvokeRestJSONResult>{\"Status\":\"Booked\"}<", body);
            Assert.Equal("T-9", token);
            // Parsing the received body makes the checks independent of property order and
            // whitespace in the JSON that was sent.
            Assert.Equal("XS1", (string)Newtonsoft.Json.Linq.JObject.Parse(received)["isin"]);
            Assert.Equal(5, (int)Newtonsoft.Json.Linq.JObject.Parse(received)["qty"]);
        }

        [Fact]
        public void InvokeRestJSON_FailsOnInvalidJsonBeforeSendingAnything()
        {
            // Port 0 lets the operating system choose a free port, which is then read back from
            // the local endpoint.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "InvokeRestJSON",
                "<restjsonUrl>http://127.0.0.1:" + port + "/rest/deal</restjsonUrl><jsonObjString>{\"isin\":</jsonObjString><token></token>");
            // Pending shows whether any connection is waiting. It must be read before Stop, or a
            // connection made by the service would be lost.
            bool connected = listener.Pending();
            listener.Stop();

            // The malformed JSON fails the call as a SOAP fault with status 500.
            Assert.Equal(500, (int)status);
            Assert.Contains("Fault", body);
            // No connection was attempted, so the JSON is checked before anything is sent.
            Assert.False(connected);
        }

        [Fact]
        public void GetEntity_ReadsTheLoginsEntities()
        {
            // Family "rows read into a contract array" (own SQL or procedure, rows -> ToList -> array): GetEntity GetScheme GetTemplate GetTemplateAll GetMappedTabsDetails GetFunctionDetails GetIntersectionMappingDetails GetCustomerGridDynamicColumnDetails GetCustomerGridColumnDetails GetCustomerNames GetUDFFieldDropdownValues GetUCPCustomers GetUDFFieldDropdownValuesForUNWIND GetUDFFieldDropdownValues_V1 GetInterSectionStaticData GetFunctionNameProtoType GetBooks GetRMListFromLogin GetCustGridDetails GetSubTemplate GetMutationHistory GetFieldTabMapping GetCustomTabCount GetCustomTabDetails GetBasketArrayFunctionDetails GetStaticData GetStaticDetailsFromTemplate GetSchemeCodeFromTemplateCode GetChildTemplates GetRecipeMapping getPayoffData GetUCPToOtherControlIntersectionMapping GetTemplateapplicationLayoutMapping GetQueueButtonDetails GetUCPWFLDynamicButtons GetUCPZoneDetails GetAllTemplates GetSchemeAndTemplateIdForProduct DB_Check_Lock_Status GetStaticData_dropdown GetSuccessfullOrderMigrations GetSuccessfullScheduleMigrations GetInterfaceLinkFieldName GetAppTableDetails ReadCustomTabDetails ReadFieldDetails Get_CommonData_For_ControlSummaryBreakdown GetTemplatenameData GetUCPConditionData
            _b.Rows("Entity_Member_Map", "Entity_ID:int,Entity_Name,Entity_code", "7,Main Entity,ME");
            // The login's entity row stands for the family above: rows read into a contract array.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetEntity", "<StrUserID>jdoe</StrUserID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Entity_Name>Main Entity<", body);
            Assert.Contains("Entity_ID>7<", body);
            // The login is bound as the member id.
            Assert.Contains("@Member_ID=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void GetScheme_WithTheLoginsFavouritesKeepsTheJoinsApartFromTheNextKeyword()
        {
            // An empty access matrix, so only the login's favourites shape the query.
            _b.Rows("UCP_Static_Access_Matrix", "USAM_MappedSchemes,USAM_Type,USAM_Target_Value");
            _b.Rows("Scheme_Codes", "Scheme_Code:int,Scheme_Name", "5,FCN Scheme");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetScheme",
                "<getLoginFvtsTemplates>Y</getLoginFvtsTemplates><StrMode>UCPQEN</StrMode><StrUserID>jdoe</StrUserID><sModuleId>31</sModuleId><sUserGroup>DESK</sUserGroup><iEntityId>1</iEntityId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("Scheme_Name>FCN Scheme<", body);
            // Asking for the login's favourites joins Login_Favourites into the scheme query.
            Assert.Contains("Login_Favourites LF", _b.SqlOutput);
            // These three checks catch an identifier run together with the next keyword, which
            // would happen if a joined clause lost its separating space.
            Assert.DoesNotContain("SC.Scheme_CodeJOIN", _b.SqlOutput);
            Assert.DoesNotContain("ST.ST_Template_IDJOIN", _b.SqlOutput);
            Assert.DoesNotContain("TM.template_idwhere", _b.SqlOutput);
        }

        [Fact]
        public void GetAmendedUnverifiedRecords_WritesTheUnverifiedRowsAsXmlAndNullWithoutThem()
        {
            // Family "rows written as XML, null without rows": GetAmendedUnverifiedRecords GetSimulationData GetAppTableDatainXMLFormat GetDynamicNoteDealsValues GetELNOrderDetails GetELNOrderDetailsPool GetParentValuesFromROH
            _b.Rows("UCP_Audit_AppTable", "UAAT_Field,UAAT_NmId:int,UAAT_VerifiedYN", "Strike,61,N");
            // One unverified field row for note 61. The second call asks for note 62, which has
            // none.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetAmendedUnverifiedRecords", "<iNoteMasterId>61</iNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;UAAT_Field&gt;Strike&lt;/UAAT_Field&gt;", body);
            // The note id and the 'N' flag are written inline into the WHERE clause.
            Assert.Contains("UAAT_NmId=61 and UAAT_VerifiedYN='N'", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetAmendedUnverifiedRecords", "<iNoteMasterId>62</iNoteMasterId>");
            // With no unverified rows the answer is null rather than an empty DataSet.
            Assert.Contains("nil=\"true\"", body);
        }

        [Fact]
        public void GetUserGroup_ReadsTheUpperCasedLoginsGroup()
        {
            // Family "one value read, a default without a row": GetUserGroup GetMappedGroup GetMaxCountForLegCount GetRecipeFlag GetRecipeMappingForOrderMode GetLastModifiedAt GetLastModifiedBy GetDealEntryControlSequence GetTemplateSequence GetWorkFlowID GetTotalNominalAmount GetCustomerGridRowCount getBookIDfromBookName GetNMIDforRecipeAmendMode ExecuteScalarSQL
            _b.Rows("Login", "U_Id,L_ID", "Dealers,JDOE");
            // The stored login is upper case and the argument is padded and lower case, so the
            // match depends on trimming and upper-casing.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetUserGroup", "<sLogin> jdoe </sLogin>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("GetUserGroupResult>Dealers<", body);
            // The argument is trimmed and upper-cased before it is bound.
            Assert.Contains("@L_ID=JDOE", _b.SqlOutput);
        }

        [Fact]
        public void UpdateRecipeFlagAfterChildCreation_ResetsTheNotesRecipeFlag()
        {
            // Family "one UPDATE, true when it runs": UpdateRecipeFlagAfterChildCreation UpdatePricingFlag
            _b.Rows("note_Master", "Note_Master_Id:int", "61");
            // Note 61 exists, so the single UPDATE has a row to change.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "UpdateRecipeFlagAfterChildCreation", "<iNoteMasterId>61</iNoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateRecipeFlagAfterChildCreationResult>true<", body);
            // The recipe flag is reset to ten N characters.
            Assert.Contains("SET RecepieFlag='NNNNNNNNNN'", _b.SqlOutput);
        }

        [Fact]
        public void VerifyWorkflowButtonPreCheck_PassesOnlyWhenTheProcedureGivesARow()
        {
            _b.Rows("UCP_GetWorkflowButtonPreCheckData", "Result", "OK");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "VerifyWorkflowButtonPreCheck", "<NoteMasterId>61</NoteMasterId><iButtonID>5</iButtonID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyWorkflowButtonPreCheckResult>true<", body);
            // The button id is bound to the pre-check procedure.
            Assert.Contains("@ButtonID=5", _b.SqlOutput);

            // With no row from the pre-check procedure, the check must fail.
            _b.Rows("UCP_GetWorkflowButtonPreCheckData", "Result");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "VerifyWorkflowButtonPreCheck", "<NoteMasterId>61</NoteMasterId><iButtonID>5</iButtonID>");
            Assert.Contains("VerifyWorkflowButtonPreCheckResult>false<", body);
        }

        [Fact]
        public void FixedAnswerOperations_GiveFalseNullOrNoRows()
        {
            // TruncateDealData NullFunction ReadConfigs FunctionExecution
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "TruncateDealData", "");
            // These operations take no input that changes their answer. Each is checked only for
            // its fixed result.
            Assert.True(200 == (int)status, body);
            Assert.Contains("TruncateDealDataResult>false<", body);
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "NullFunction", "");
            Assert.Contains("nil=\"true\"", body);
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "ReadConfigs", "<iEntityId>7</iEntityId>");
            Assert.True(200 == (int)status, body);
            // ReadConfigs returns no config members even for an entity.
            Assert.DoesNotContain("ConfigDataMember", body);
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "FunctionExecution", "");
            Assert.True(200 == (int)status, body);
            // FunctionExecution returns no function execution rows.
            Assert.DoesNotContain("DSNFunctionExecution>", body);
        }

        [Fact]
        public void ExecuteFunction_WritesTheTableFunctionsRowsAsXml()
        {
            // The table function's rows are what the DataSet must carry.
            _b.Rows("fn_Legs", "Leg:int,Ccy", "1,EUR");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "ExecuteFunction",
                "<strFunctionName>fn_Legs</strFunctionName><strDBName>PELRORIO COMMON</strDBName><strFunctionOutputForm>dataset</strFunctionOutputForm><strParam>61</strParam>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;Ccy&gt;EUR&lt;/Ccy&gt;", body);
            // The parameter text is placed straight inside the function call, so 61 appears
            // unquoted.
            Assert.Contains("select * FROM dbo.fn_Legs(61)", _b.SqlOutput);
        }

        [Fact]
        public void UCPExecuteFunction_ExecuteFunction_WritesTheFunctionsRowsAsXml()
        {
            // The same operation on the separate UCPExecuteFunction service, with a decimal
            // column.
            _b.Rows("fn_Rate", "Rate:decimal", "1.25");
            var (status, body) = _b.Soap(_b.Address(Part, "UCPExecuteFunction"), "IUCPExecuteFunction", "ExecuteFunction",
                "<strFunctionName>fn_Rate</strFunctionName><strDBName>RATES</strDBName><strFunctionOutputForm>DATASET</strFunctionOutputForm><strParam>'EUR'</strParam>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;Rate&gt;1.25&lt;/Rate&gt;", body);
            // The quoted parameter is passed through as a SQL literal, quotes included.
            Assert.Contains("dbo.fn_Rate('EUR')", _b.SqlOutput);
        }

        [Fact]
        public void ExecuteStoredProc_BindsTheValuesToTheCatalogsParametersAndWritesTheRows()
        {
            // The stand-in keeps the catalog rows whose name is the procedure's, so the one parameter row carries that name.
            _b.Rows("objects", "Name,is_output:bit,datatype", "UCP_Run,false,varchar");
            // The catalog row describes one input varchar parameter of the procedure, and the
            // procedure's rows are what the answer carries.
            _b.Rows("UCP_Run", "Outcome", "Done");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "ExecuteStoredProc",
                "<sFunctionName>UCP_Run</sFunctionName><sDBname>DCD</sDBname><sParameters>'O''Brien'</sParameters>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;Outcome&gt;Done&lt;/Outcome&gt;", body);
            // The parameter 'O''Brien' is bound as OBrien, so all quote characters are removed,
            // including the doubled one. Replace lets the check match the name with or without the
            // @ sign.
            Assert.Contains("UCP_Run=OBrien", _b.SqlOutput.Replace("@UCP_Run", "UCP_Run"));
        }

        [Fact]
        public void ExecuteStoredProc_WithAnOutputParameterAnswersTheLastValueOnceTheProcedureRan()
        {
            // This time the only catalog parameter is an output nvarchar.
            _b.Rows("objects", "Name,is_output:bit,datatype", "UCP_SetRef,true,nvarchar");
            _b.Rows("UCP_SetRef", "Outcome", "Done");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "ExecuteStoredProc",
                "<sFunctionName>UCP_SetRef</sFunctionName><sDBname>DCD</sDBname><sParameters>REF-7</sParameters>");
            Assert.True(200 == (int)status, body);
            // With an output parameter, the answer is the parameter's value, not the procedure's
            // rows.
            Assert.Contains("REF-7", body);
            Assert.DoesNotContain("Done", body);
        }

        [Fact]
        public void UCPExecuteFunction_ExecuteStoredProc_ReturnsTheOutputParametersValue()
        {
            _b.Rows("objects", "Name,is_output:bit,datatype", "UCP_NextRef,true,nvarchar");
            // A column named after the procedure supplies REF-42, and that value must reach the
            // answer.
            _b.Rows("UCP_NextRef", "UCP_NextRef", "REF-42");
            var (status, body) = _b.Soap(_b.Address(Part, "UCPExecuteFunction"), "IUCPExecuteFunction", "ExecuteStoredProc",
                "<sFunctionName>UCP_NextRef</sFunctionName><sDBname>PelroRio COMMON</sDBname><sParameters>''</sParameters>");
            Assert.True(200 == (int)status, body);
            // The answer carries the output value, not the empty value passed in.
            Assert.Contains("REF-42", body);
        }

        [Fact]
        public void UCPExecuteFunction_ExecuteStoredProc_ReturnsTheOutputValueWhenAnInputParameterFollows()
        {
            // Two parameters in catalog order: the output first, then an input.
            _b.Rows("objects", "Name,is_output:bit,datatype", "UCP_RefFor,true,nvarchar", "UCP_RefFor,false,varchar");
            _b.Rows("UCP_RefFor", "UCP_RefFor,Outcome", "REF-43,Done");
            var (status, body) = _b.Soap(_b.Address(Part, "UCPExecuteFunction"), "IUCPExecuteFunction", "ExecuteStoredProc",
                "<sFunctionName>UCP_RefFor</sFunctionName><sDBname>PelroRio COMMON</sDBname><sParameters>'','61'</sParameters>");
            Assert.True(200 == (int)status, body);
            // The output value still comes back when an input parameter follows it, and the
            // procedure's rows again do not.
            Assert.Contains("REF-43", body);
            Assert.DoesNotContain("Done", body);
        }

        [Fact]
        public void InsertMutationSchedule_SendsTheMutationsAsATable()
        {
            // An empty result is enough for the insert to count as done.
            _b.Rows("UCP_InsertMutatingSchedule", "Result");
            // One mutation whose members must appear in the table-valued parameter in contract
            // order.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "InsertMutationSchedule",
                "<iNoteMasterId>61</iNoteMasterId><oMutation xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL\"><a:MutatingSchedule>"
                + "<a:UML_NM_ID>61</a:UML_NM_ID><a:UML_Mutution_Date>2026-12-15T00:00:00</a:UML_Mutution_Date><a:UML_UDF_Field>Strike</a:UML_UDF_Field><a:Field_Display_Name>Strike</a:Field_Display_Name>"
                + "<a:UML_New_value>101.5</a:UML_New_value><a:UML_PS_ID>3</a:UML_PS_ID><a:UML_Color_YN>N</a:UML_Color_YN><a:UML_PS_TSM_Code>CPN</a:UML_PS_TSM_Code></a:MutatingSchedule></oMutation><sUserName>jdoe</sUserName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertMutationScheduleResult>true<", body);
            // The row's values follow the member order: note, date, field, display name, new
            // value, schedule id, colour flag, then TSM code.
            Assert.Contains("@UDT_MutationScehdule=[TVP: (61, 2026-12-15T00:00:00, Strike, Strike, 101.5, 3, N, CPN", _b.SqlOutput);
        }

        [Fact]
        public void GetRevisedRuleMasterDetailsWrapper_FiltersTheRulesByScheduleKind()
        {
            // Runs GetRevisedRuleMasterDetails with the app table rows turned into a table: GetRevisedRuleMasterDetailsWrapper GetRevisedRuleMasterDetails
            _b.Rows("Rule_Master_source", "RM_Id,RM_Description,RM_Action_Class,RM_Misc2", "3,Coupon 1,Coupon,1.0");
            // {0} is the action type and {1} is the packaged flag. The app table and edited
            // schedule are sent empty.
            const string args = "<iTemplateId>12</iTemplateId><sActionType>{0}</sActionType><dtAppTableData/><IsUserFacing>true</IsUserFacing><oEditedSchedule/><IsPackagedSchedule>{1}</IsPackagedSchedule>"
                + "<sSchedulePackagedCSV></sSchedulePackagedCSV><iEntityId>7</iEntityId><sUCPMode>UCPQEN</sUCPMode><iNoteMasterId>61</iNoteMasterId><sUserID>jdoe</sUserID>";
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetRevisedRuleMasterDetailsWrapper", string.Format(args, "", "false"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("RM_Description>Coupon 1<", body);
            // With no action type and no packaging, corporate-action rules are left out.
            Assert.Contains("AND rm_rule_level<>'CORPACTION'", _b.SqlOutput);
            // IsUserFacing true keeps only rules whose event flag starts with Y.
            Assert.Contains("And (LEFT(User_Facing_Event,1))='Y'", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetRevisedRuleMasterDetailsWrapper", string.Format(args, "Coupon", "true"));
            Assert.True(200 == (int)status, body);
            // The Coupon action type filters on the rule's action class.
            Assert.Contains("AND RM_Action_Class='Coupon'", _b.SqlOutput);
        }

        [Fact]
        public void GetTemplateRelatedMappingMergedDataContract_JoinsTheTemplatesMappingsInOneAnswer()
        {
            // No rows are set, yet the merged answer still holds its function and schedule parts.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetTemplateRelatedMappingMergedDataContract", "<iTemplateID>12</iTemplateID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("oFunctionData", body);
            Assert.Contains("ScheduleAndMutationFields", body);
            // The mapping query filters on the 'MARKET/CLIENT' value checked here.
            Assert.Contains("'MARKET/CLIENT'", _b.SqlOutput);
        }

        [Fact]
        public void SaveScheduleMigration_DeactivatesTheOldRowsAndBulkLoadsTheSheetWithASuccessColumn()
        {
            // The target table has a Success column that the uploaded sheet lacks, which is the
            // column the load has to supply.
            _b.Rows("UCP_ScheduleMigration", "Deal,Success");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "SaveScheduleMigration",
                "<sXMLExcel>" + System.Security.SecurityElement.Escape("<NewDataSet><Sheet><Deal>D1</Deal></Sheet></NewDataSet>") + "</sXMLExcel>");
            // Any success status is accepted, since the work may continue after the reply.
            Assert.True((int)status < 300, body);
            // The bulk procedure can run after the reply, so SqlOutput is polled up to 50 times at
            // 200 ms, about ten seconds, before the checks.
            for (int i = 0; i < 50 && !_b.SqlOutput.Contains("UCP_InsertSchedule_Bulk"); i++)
                System.Threading.Thread.Sleep(200);
            // The old rows are deactivated before the sheet is bulk loaded and the bulk procedure
            // runs.
            Assert.Contains("set Active_YN_Flag='N'", _b.SqlOutput);
            Assert.Contains("insert bulk UCP_ScheduleMigration", _b.SqlOutput);
            Assert.Contains("UCP_InsertSchedule_Bulk", _b.SqlOutput);
        }
            /// <summary>
            /// The data-contract namespace used by AppField, ScheduleArgs and PushRequest. The MGR
            /// summary test declares its own local copy.
            /// </summary>
            private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL\"";

        /// <summary>
        /// One app-table field with its name and value. Every other member is sent empty.
        /// </summary>
        private static string AppField(string name, string value) =>
            "<a:UCPAppTablesData><a:Template_ID>12</a:Template_ID><a:Template_Code>FCN_T</a:Template_Code><a:Field_Name>" + name + "</a:Field_Name><a:Field_Value>" + value
            + "</a:Field_Value><a:Field_Old_Value/><a:Field_Data_Type/><a:Field_Display_Name/><a:Reference/><a:UDF_Format/></a:UCPAppTablesData>";

        /// <summary>
        /// Wraps the fields for the schedule wrappers with template 12, note 61, UCPQEN mode, no
        /// action type and no packaging.
        /// </summary>
        private static string ScheduleArgs(string fields) =>
            "<iTemplateId>12</iTemplateId><sActionType></sActionType><dtAppTableData " + Dc + ">" + fields + "</dtAppTableData><IsUserFacing>false</IsUserFacing><oEditedSchedule/>"
            + "<IsPackagedSchedule>false</IsPackagedSchedule><sSchedulePackagedCSV></sSchedulePackagedCSV><iEntityId>7</iEntityId><sUCPMode>UCPQEN</sUCPMode><iNoteMasterId>61</iNoteMasterId><sUserID>jdoe</sUserID>";

        [Fact]
        public void GetRuleScheduleWrapper_GivesATradeRuleOneRowFromItsOverrideDates()
        {
            // Runs GetRuleSchedule with the app table rows turned into a table: GetRuleScheduleWrapper GetRuleSchedule
            _b.Rows("Rule_Master_source", "RM_Id,RM_Frequency,Override_StartDate,Override_EndDate,RM_Misc2,RM_Description,RM_Action_Class,RM_Seq_No,RM_Message_Format",
                "3,Trade,StartDt,EndDt,1.0,Upfront Fee,Payment,1,FEE-MSG");
            // The Trade rule's override columns name the app-table fields StartDt and EndDt, which
            // supply its single row's dates.
            _b.Rows("AssetDef", "ID:int,Code,DecimalRate:int,DecimalAmount:int", "1,EUR,4,2");
            _b.Rows("CrossDef", "ID:int,Code,DecimalRate:int,DecimalAmount:int");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetRuleScheduleWrapper",
                ScheduleArgs(AppField("StartDt", "2026-12-15") + AppField("EndDt", "2027-06-15")));
            Assert.True(200 == (int)status, body);
            // The schedule date comes from StartDt and the pre-date from EndDt.
            Assert.Contains("RS_Schedule_Date>2026-12-15T00:00:00<", body);
            Assert.Contains("RS_Schedule_PreDate>2027-06-15T00:00:00<", body);
            Assert.Contains("RS_Message_Format>FEE-MSG<", body);
            Assert.Contains("RS_RM_ID>3<", body);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetRuleScheduleWrapper", ScheduleArgs(AppField("EndDt", "2027-06-15")));
            // Without the StartDt field the call fails with a fault rather than giving an undated
            // row.
            Assert.Equal(500, (int)status);
        }

        [Fact]
        public void GetRuleScheduleWrapper_GeneratesAMonthlyRuleWhoseOffsetSettingHasNoPaymentLag()
        {
            // No RM_Pre_Days and UCPSettlementOffsetDays without a comma: the payment lag stays empty instead of failing the call.
            _b.Rows("Rule_Master_source", "RM_Id,RM_Frequency,Override_StartDate,Override_EndDate,RM_Misc2,RM_Description,RM_Action_Class,RM_Seq_No,RM_Message_Format,"
                + "RM_FixingCurrency,RM_SettlementCurrency,RM_IntermediateCurrency,RM_ResetLag,RM_Pre_Days,RM_ScheduleConfig,RM_DayBasis,RM_Frequency_Source",
                "3,MONTHLY,StartDt,EndDt,1.0,Coupon,Payment,1,CPN-MSG,SGA,SGA,SGA,0,,NNNNNNNNNNN,ACT/360,");
            // The rule's currency with its decimal places. CrossDef is left empty.
            _b.Rows("AssetDef", "ID:int,Code,DecimalRate:int,DecimalAmount:int", "1,SGA,4,2");
            _b.Rows("CrossDef", "ID:int,Code,DecimalRate:int,DecimalAmount:int");
            // The holiday is far outside the schedule, and GetWeekendFromDB marks no weekend days.
            _b.Rows("GetHolidayFromDB", "HolidayDate:datetime", "2020-01-01");
            _b.Rows("GetWeekendFromDB", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,0,0");
            _b.Rows("GetAllHolidaysBetweenGivenDatesv2", "HolidayDate:datetime");
            // The last two columns, Saturday and Sunday, are the fixed holidays.
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
            // The settlement offset setting holds for this call only.
            _b.Settings("UCPSettlementOffsetDays,0,7,");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetRuleScheduleWrapper",
                ScheduleArgs(AppField("StartDt", "2026-01-15") + AppField("EndDt", "2026-04-15")));
            // The setting is cleared straight after the call and before the checks, so a failing
            // check cannot leave it set for other tests.
            _b.Settings();
            Assert.True(200 == (int)status, body);
            // A monthly rule over three months yields a row two months after the start.
            Assert.Contains("RS_Schedule_Date>2026-03-15T00:00:00<", body);
            Assert.Contains("RS_RM_ID>3<", body);
        }

        [Fact]
        public void GetProductScheduleWrapper_GivesATradeScheduleOneRowAndFailsWithoutItsStartField()
        {
            // Runs GetProductSchedule with the app table rows turned into a table: GetProductScheduleWrapper GetProductSchedule
            _b.Rows("UCP_FetchTemplateScheduleData_CSharpRuleEngine", "TSM_Id:int,TSM_ScheduleCode,TSM_Frequency,TSM_Override_StartDate,TSM_Override_EndDate",
                "5,CPN,Trade,StartDt,EndDt");
            // The template schedule's override columns name the same StartDt and EndDt fields as
            // the rule schedule.
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetProductScheduleWrapper",
                ScheduleArgs(AppField("StartDt", "2026-12-15") + AppField("EndDt", "2027-06-15")));
            Assert.True(200 == (int)status, body);
            // For a Trade schedule the fixing date comes from StartDt and the settlement date from
            // EndDt.
            Assert.Contains("PS_Fixing_Date>2026-12-15T00:00:00<", body);
            Assert.Contains("PS_Settlement_Date>2027-06-15T00:00:00<", body);
            Assert.Contains("PS_TSM_Code>CPN<", body);
            // The note id is 61, taken from the iNoteMasterId that ScheduleArgs sends.
            Assert.Contains("PS_NM_Id>61<", body);
            Assert.Contains("@TemplateId=12", _b.SqlOutput);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetProductScheduleWrapper", ScheduleArgs(AppField("EndDt", "2027-06-15")));
            // Without its start field the product schedule fails the same way the rule schedule
            // does.
            Assert.Equal(500, (int)status);
        }

        [Fact]
        public void GetProductScheduleWrapper_GivesAMonthlyScheduleItsGeneratedAccrualEndDates()
        {
            // Monthly with a reset lag of 2 and a payment lag of 0, in the same calendar as the
            // monthly rule test.
            _b.Rows("UCP_FetchTemplateScheduleData_CSharpRuleEngine", "TSM_Id:int,TSM_ScheduleCode,TSM_Frequency,TSM_Override_StartDate,TSM_Override_EndDate,TSM_Frequency_Source,"
                + "TSM_FixingCurrency,TSM_SettlementCurrency,TSM_IntermediateCurrency,TSM_ResetLag,TSM_PaymentLag,TSM_ScheduleConfig,TSM_DayBasis",
                "5,CPN,MONTHLY,StartDt,EndDt,,SGA,SGA,SGA,2,0,NNNNNNNNNNN,ACT/360");
            _b.Rows("GetHolidayFromDB", "HolidayDate:datetime", "2020-01-01");
            _b.Rows("GetWeekendFromDB", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,0,0");
            _b.Rows("GetAllHolidaysBetweenGivenDatesv2", "HolidayDate:datetime");
            _b.Rows("GetFixedHolidayDetails", "MON:int,TUE:int,WED:int,THU:int,FRI:int,SAT:int,SUN:int", "0,0,0,0,0,1,1");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetProductScheduleWrapper",
                ScheduleArgs(AppField("StartDt", "2026-01-15") + AppField("EndDt", "2026-04-15")));
            Assert.True(200 == (int)status, body);
            // The first period's accrual end falls one month after the start.
            Assert.Contains("PS_Accrual_EndDate>2026-02-15T00:00:00<", body);
            // The fixing date of that period must differ from the accrual end.
            Assert.DoesNotContain("PS_Fixing_Date>2026-02-15T00:00:00<", body);
        }

        /// <summary>
        /// A push request for button 4 captioned Verify, on note 61, token 9 and queue 3. sp sets
        /// the button's procedure.
        /// </summary>
        private static string PushRequest(string sp) =>
            "<iPushTokenRequest " + Dc + "><a:UserID>jdoe</a:UserID><a:NoteDealId></a:NoteDealId><a:NoteMasterID>61</a:NoteMasterID><a:TokenId>9</a:TokenId><a:QueueId>3</a:QueueId>"
            + "<a:Remark>ok</a:Remark><a:UserGroup>Dealers</a:UserGroup><a:GroupID>1</a:GroupID><a:ButtonName>Verify</a:ButtonName><a:ButtonID>4</a:ButtonID><a:SPName>" + sp + "</a:SPName><a:TemplateId>12</a:TemplateId></iPushTokenRequest>";

        /// <summary>
        /// Rows a push reads: the button with no process procedure, the queue name the wrapper
        /// returns, a trade workflow id and the token's deal number.
        /// </summary>
        private void PushRows(string returnQueue)
        {
            _b.Rows("workflow_buttons", "QM_Name,WB_ID,Caption,WB_Process_SP_Name,WTM_Title", "Maker,4,Verify,,FCN Flow");
            _b.Rows("USP_PUSH_NEXT_Wrapper_WFL", "return_queue_name", returnQueue);
            _b.Rows("Get_TradeWorkflowId_ForTrade", "Id:int", "5");
            _b.Rows("TokenInstance", "TI_DealNo,TI_Linked_Trade_Id", "D-61,G1");
        }

        [Fact]
        public void PushToken_MovesTheTokenByItsButtonAndTellsTheQueueOrTheCheckersRefusal()
        {
            PushRows("Checker");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "PushToken", PushRequest(""));
            Assert.True(200 == (int)status, body);
            // A plain queue name gives the message "Product sent to - " followed by the queue
            // name.
            Assert.Contains("Message>Product sent to - Checker.<", body);
            Assert.Contains("QueueName>Checker<", body);
            Assert.Contains("QueueId>5<", body);
            // The button is sent to the wrapper under the name PROCESS together with its id.
            Assert.Contains("@button_name=PROCESS @button_id=4", _b.SqlOutput);

            // A queue name starting with "mcfailed" carries a refusal. The answer drops that
            // prefix, so "mcfailedSame maker cannot check" becomes "Same maker cannot check".
            PushRows("mcfailedSame maker cannot check");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "PushToken", PushRequest(""));
            Assert.Contains("Message>Same maker cannot check<", body);
        }

        [Fact]
        public void WFLButtonSPAction_PushesTheTokenThenRunsTheButtonsProcedureOnTheNote()
        {
            PushRows("Checker");
            _b.Rows("UCP_WFL_Validate", "Result");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "WFLButtonSPAction", PushRequest("UCP_WFL_Validate"));
            Assert.True(200 == (int)status, body);
            Assert.Contains("Message>Product sent to - Checker.<", body);
            // After the push, the button's procedure runs with the note id as DealId and the login
            // as the acting user.
            Assert.Contains("@DealId=61 @Action_Login=jdoe", _b.SqlOutput);
        }

        [Fact]
        public void WFLButtonSPAction_CommitsTheButtonsProcedureInItsTransactionOrRollsBackWithoutADeal()
        {
            PushRows("Checker");
            _b.Rows("UCP_WFL_Validate", "Result");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "WFLButtonSPAction", PushRequest("UCP_WFL_Validate"));
            Assert.True(200 == (int)status, body);
            string sql = _b.SqlOutput;
            // Only the SQL after the last run of the procedure is searched, so COMMIT must follow
            // that run.
            Assert.Contains("COMMIT TRANSACTION", sql.Substring(sql.LastIndexOf("@DealId=61 @Action_Login=jdoe")));

            // Without a deal number on the token there is no deal.
            _b.Rows("TokenInstance", "TI_DealNo,TI_Linked_Trade_Id");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "WFLButtonSPAction", PushRequest("UCP_WFL_Validate"));
            // The call still answers 200 without a deal, so the rollback shows up in the SQL, not
            // as a fault.
            Assert.True(200 == (int)status, body);
            sql = _b.SqlOutput;
            // A rollback must follow the last BEGIN TRANSACTION.
            Assert.Contains("ROLLBACK TRANSACTION", sql.Substring(sql.LastIndexOf("BEGIN TRANSACTION")));
        }
            [Fact]
        public void ReadFieldDetails_Wrapper_Angular_GivesACommonDataBasketColumnWithoutDefaultTheFirstCodeOfItsList()
        {
            _b.Rows("Scheme_Codes", "Basket_Size,Template_Code,Template_Id:int", "5,FCN_T,12");
            // Two CCY codes and one FREQ code. The CCY column below draws only from its own type.
            _b.Rows("Common_Data", "ID:int,CODE,Type,Misc1,CustomSort", "0,EUR,CCY,,", "0,USD,CCY,,", "0,Daily,FREQ,,");
            _b.Rows("Template_Master", "TM_AppUserName", "PelroRioApp");
            _b.Rows("sysobjects", "name");
            // The default value is a single blank, and the column is sourced from the CCY common
            // data.
            _b.Rows("Basket_Array_Column_Metadata", "ColumnName,DataType,SourcingLink,DefaultValue,tildaSepFormulaColumns", "Ccy1,Common Data,CCY, ,~");
            _b.Rows("UCP_Customer_Grid_Mapping", "UCGM_Field_Name");
            _b.Rows("UCP_Intersection_Mapping", "UIM_ID:int");
            _b.Rows("Basket_Array_Function_Definition", "Function_Execution");
            _b.Rows("UCP_Function_Definition", "Function_Execution");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "ReadFieldDetails_Wrapper_Angular",
                "<iDataRequest " + Dc + "><a:TemplateCode>FCN_T</a:TemplateCode><a:TemplateID>12</a:TemplateID><a:TemplateSrNo>0</a:TemplateSrNo><a:SubTemplateId>0</a:SubTemplateId>"
                + "<a:EditModeMappedTOWFBMST></a:EditModeMappedTOWFBMST><a:UserGroup>Dealers</a:UserGroup><a:QueueId>0</a:QueueId><a:UCPMODE>UCPQEN</a:UCPMODE><a:LoginId>jdoe</a:LoginId>"
                + "<a:EntityID>7</a:EntityID><a:sEntity_ID>7</a:sEntity_ID><a:sTemplate_ID>12</a:sTemplate_ID><a:Application>UCP</a:Application><a:LayoutCode>L1</a:LayoutCode></iDataRequest>"
                + "<sHedging_Type>Product</sHedging_Type><NoteMasterId>0</NoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("ColumnName>Ccy1<", body);
            // The blank default is replaced by the first code of the column's list.
            Assert.Contains("DefaultValue>EUR<", body);
            Assert.Contains("fieldname>Ccy1<", body);
            // Codes of another type never reach the answer.
            Assert.DoesNotContain("Daily", body);
        }

        [Fact]
        public void ReadFieldDetails_Wrapper_Angular_ReadsACommonDataBasketColumnWithoutDefaultWhoseListIsEmpty()
        {
            _b.Rows("Scheme_Codes", "Basket_Size,Template_Code,Template_Id:int", "5,FCN_T,12");
            _b.Rows("Common_Data", "ID:int,CODE,Type,Misc1,CustomSort", "0,EUR,CCY,,");
            _b.Rows("Template_Master", "TM_AppUserName", "PelroRioApp");
            _b.Rows("sysobjects", "name");
            // The column is now sourced from FREQ, which has no common-data rows.
            _b.Rows("Basket_Array_Column_Metadata", "ColumnName,DataType,SourcingLink,DefaultValue,tildaSepFormulaColumns", "Ccy1,Common Data,FREQ, ,~");
            _b.Rows("UCP_Customer_Grid_Mapping", "UCGM_Field_Name");
            _b.Rows("UCP_Intersection_Mapping", "UIM_ID:int");
            _b.Rows("Basket_Array_Function_Definition", "Function_Execution");
            _b.Rows("UCP_Function_Definition", "Function_Execution");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "ReadFieldDetails_Wrapper_Angular",
                "<iDataRequest " + Dc + "><a:TemplateCode>FCN_T</a:TemplateCode><a:TemplateID>12</a:TemplateID><a:TemplateSrNo>0</a:TemplateSrNo><a:SubTemplateId>0</a:SubTemplateId>"
                + "<a:EditModeMappedTOWFBMST></a:EditModeMappedTOWFBMST><a:UserGroup>Dealers</a:UserGroup><a:QueueId>0</a:QueueId><a:UCPMODE>UCPQEN</a:UCPMODE><a:LoginId>jdoe</a:LoginId>"
                + "<a:EntityID>7</a:EntityID><a:sEntity_ID>7</a:sEntity_ID><a:sTemplate_ID>12</a:sTemplate_ID><a:Application>UCP</a:Application><a:LayoutCode>L1</a:LayoutCode></iDataRequest>"
                + "<sHedging_Type>Product</sHedging_Type><NoteMasterId>0</NoteMasterId>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("ColumnName>Ccy1<", body);
            // With an empty list the default stays blank, and the CCY code never appears.
            Assert.DoesNotContain("EUR", body);
        }
    }
}
