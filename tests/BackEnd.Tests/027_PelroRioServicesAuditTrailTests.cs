/*
 * Tests the audit trail report SOAP service through the shared BackEnd fixture. Each test seeds
 * the rows that a procedure or table should answer, then posts an operation whose XML arguments
 * are built by Head, Flags, Customer or Profile. It then checks the HTTP status, the seeded values
 * echoed in the response body and the SQL text the fixture recorded. Line reads the last recorded
 * line that holds a marker, so its assertions see the statement of the most recent call. Tests
 * that change fixture settings clear them again with Settings() before they end.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>027_PelroRioServicesAuditTrail: the audit trail report service (AuditTrailReport), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class AuditTrailReportTests
    {
        /// <summary>
        /// Part name used with the service name to get the endpoint address from the fixture.
        /// </summary>
        private const string Part = "027_PelroRioServicesAuditTrail";
        /// <summary>
        /// Shared fixture from the "BackEnd" collection, which supplies the SOAP caller, the seeded
        /// rows, the settings and the recorded SQL.
        /// </summary>
        private readonly BackEndFixture _b;

        public AuditTrailReportTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // Every call in this class goes to the IAuditTrailReport contract; operation is the
            // SOAP action name and body is the inner argument XML.
            return _b.Soap(_b.Address(Part, "AuditTrailReport"), "IAuditTrailReport", operation, body);
        }

        /// <summary>The arguments of the usual shape: filter, type, entity 7 (under its operation's name; none for null), login.</summary>
        private static string Head(string entity, string login = "ops", string filter = "1")
        {
            // A null filter drops the filter element, and a null entity drops both I_Type and the
            // entity element. For example, Head("I_lngEntity") gives filter 1, type T, I_lngEntity
            // 7 and login ops. Values are inserted without escaping, so an apostrophe reaches the
            // service as written.
            return (filter == null ? "" : "<filter>" + filter + "</filter>") + (entity == null ? "" : "<I_Type>T</I_Type><" + entity + ">7</" + entity + ">")
                + "<I_strLogin>" + login + "</I_strLogin>";
        }

        /// <summary>The dates, the date flag and the insert, delete, update-old and update-new flags.</summary>
        private static string Flags(bool date, bool ins, bool del, bool oldU, bool newU)
        {
            // The range is fixed to one month, so date assertions can match exact text. The five
            // booleans become lower-case true/false element values in the order the service reads
            // them.
            return "<I_From_Date>2026-03-01</I_From_Date><I_To_Date>2026-03-31</I_To_Date><I_blnDateFlag>" + B(date) + "</I_blnDateFlag><I_blnInsertFlag>" + B(ins)
                + "</I_blnInsertFlag><I_blnDeleteFlag>" + B(del) + "</I_blnDeleteFlag><I_blnUpdateOldFlag>" + B(oldU) + "</I_blnUpdateOldFlag><I_blnUpdateNewFlag>" + B(newU) + "</I_blnUpdateNewFlag>";
        }

        private static string B(bool value) => value ? "true" : "false";

        /// <summary>
        /// Last picks the latest matching line, so it reads the statement of the call just made. It
        /// throws if no recorded line holds the marker, which fails the test.
        /// </summary>
        private string Line(string start) => _b.SqlOutput.Split('\n').Last(l => l.Contains(start));

        /// <summary>
        /// The reports that build the change-type and login clauses from the flags and pass them, with the entity, to one
        /// procedure whose rows they return: CommonDataSetup_Rpt, ConfigSettings_Rpt, CountrySetupMaster_Rpt,
        /// CustGroupAmendment_Rpt, CustomerGroupCreation_Rpt, EntityConfigLog_Rpt, Exception_Rules_Setup_Rpt,
        /// Holiday_Calender_Rpt, Langauge_Master_Setup_Rpt, Login_Entity_Map_Rpt, Login_New_Group_Rpt, Login_New_User_Rpt,
        /// Login_RM_Mapping_Rpt, RM_CustomerGroup_Mapping_Rpt, DB_RM_Group_Details_Rpt, DB_LoginRegistration_Rpt,
        /// DB_Entity_Tradable_Pair_Rpt, DB_EventMaster_Rpt, Book_Details_Rpt, DB_Customer_Type_Entity_Mapping,
        /// DB_Special_Spread_Setup_Rpt, DB_Validity_Time_Setup_Rpt, DB_CrossDef_Rpt, DB_Maturity_Band_Rpt, DB_Notional_Band_Rpt,
        /// DB_Login_Setup_Rpt, DB_DealerBookMapping_Rpt, DB_Application_Access_Rpt, DB_Asset_Def_Rpt, DB_LoginStatusChange_Rpt,
        /// DB_EntityLanguageMap_Rpt, DB_RMDealer_Setup_Rpt, Entity_Master_Rpt, Document_Entity_Rpt, Template_Document_Map_Rpt,
        /// FinancialAmendment_Rpt, CustomerEligibilityLog_Rpt, CustomerProfileSetup_Rpt, LoginDefaultSettings_Rpt,
        /// NonFinacialDataEdit_Rpt (a login clause only), CustomerSSIDefinition_Rpt, DB_LoginStatusMaster_Rpt.
        /// Asked for inserts and new update images by the login ops (filter "1") of entity 7.
        /// </summary>
        [Theory]
        [InlineData("CommonDataSetup_Rpt", "USP_AUDTRL_CommonDataSetup", "I_lngEntity", "@EntityId=7", "Audit_No")]
        [InlineData("ConfigSettings_Rpt", "USP_AUDTRL_ConfigSettings", "-I_lngEntity", "Audit_Action_By = 'ops'", "Audit_No")]
        [InlineData("CountrySetupMaster_Rpt", "USP_AUDTRL_CountryMasterSetup", "I_lngEntity", "@strLogin=ops", "Audit_No")]
        [InlineData("CustGroupAmendment_Rpt", "USP_AUDTRL_CustGroupAmendment", "I_lngEntity", "@Entity_Id=7", "Customer_Entity_Id")]
        [InlineData("CustomerGroupCreation_Rpt", "USP_AUDTRL_CustGroupCreation", "I_lngEntity", "@EntityId=7", "Audit_No")]
        [InlineData("EntityConfigLog_Rpt", "USP_AUDTRL_EntityConfigLog", "I_lngEntity", "@EntityId=7", "Main_SettingName")]
        [InlineData("Exception_Rules_Setup_Rpt", "USP_AUDTRL_EXCEPTION_RULES_SETUP", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("Holiday_Calender_Rpt", "USP_AUDTRL_HOLIDAY_CALENDER", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("Langauge_Master_Setup_Rpt", "USP_AUDTRL_LANGAUGE_MASTER_SETUP", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("Login_Entity_Map_Rpt", "USP_AUDTRL_LOGIN_ENTITY_MAP", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("Login_New_Group_Rpt", "USP_AUDTRL_LOGIN_NEW_GROUP", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("Login_New_User_Rpt", "USP_AUDTRL_LOGIN_NEW_USER", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("Login_RM_Mapping_Rpt", "USP_AUDTRL_LoginRMMap", "I_lngEntity", "@EntityId=7", "Login_Entity_Id")]
        [InlineData("RM_CustomerGroup_Mapping_Rpt", "USP_AUDTRL_RMCustGroupMap", "I_lngEntity", "@EntityID=7", "Customer_Entity_Id")]
        [InlineData("DB_RM_Group_Details_Rpt", "USP_AUDTRL_RMGroupDetails", "I_lngEntity", "@EntityId=7", "Audit_No")]
        [InlineData("DB_LoginRegistration_Rpt", "USP_AUDTRL_LOGIN_REGISTRATION", "I_lngEntity", "@EntityID=7", "App_Id")]
        [InlineData("DB_Entity_Tradable_Pair_Rpt", "USP_AUDTRL_EntityTradablePair", "I_strEntity", "@EntityName=7", "Audit_No")]
        [InlineData("DB_EventMaster_Rpt", "USP_AUDTRL_EventMasterSetup", "I_strEntity", "@strLogin=ops", "Record_Id")]
        [InlineData("Book_Details_Rpt", "USP_AUDTRL_BookDetails", "I_lngEntity", "@EntityId=7", "Record_Id")]
        [InlineData("DB_Customer_Type_Entity_Mapping", "USP_AUDTRL_CustTypeEntityMap", "I_lngEntity", "@EntityId=7", "Record_Id")]
        [InlineData("DB_Special_Spread_Setup_Rpt", "USP_AUDTRL_SPECIAL_SPREAD_SETUP", "I_strEntity", "@EntityID=7", "Record_Id")]
        [InlineData("DB_Validity_Time_Setup_Rpt", "USP_AUDTRL_VALIDITY_TIME_SETUP", "I_lngEntity", "@EntityId=7", "No")]
        [InlineData("DB_CrossDef_Rpt", "USP_AUDTRL_CrossDef", "I_lngEntity", "@strDefinitionDBName=PelroRioDefinition", "AuditId")]
        [InlineData("DB_Maturity_Band_Rpt", "USP_AUDTRL_MATURITY_BAND", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("DB_Notional_Band_Rpt", "USP_AUDTRL_NOTIONAL_BAND", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("DB_Login_Setup_Rpt", "USP_AUDTRL_LOGIN_SETUP", "I_lngEntity", "@EntityID=7", "No")]
        [InlineData("DB_DealerBookMapping_Rpt", "USP_AUDTRL_DealerBookMap", "I_lngEntity", "@EntityId=7", "Record_Id")]
        [InlineData("DB_Application_Access_Rpt", "USP_AUDTRL_AppAccess", "I_lngEntity", "@EntityID=7", "U_Id")]
        [InlineData("DB_Asset_Def_Rpt", "USP_AUDTRL_AssetDef", "I_lngEntity", "@strLogin=ops", "Code")]
        [InlineData("DB_LoginStatusChange_Rpt", "USP_AUDTRL_LOGIN_STATUS_CHANGE", "-I_lngEntity", "@EntityID=7", "No")]
        [InlineData("DB_EntityLanguageMap_Rpt", "USP_AUDTRL_EntityLangaugeMap", "-I_lngEntity", "@EntityID=7", "Main_LanguageName")]
        [InlineData("DB_RMDealer_Setup_Rpt", "USP_AUDTRL_RMGroupSetup", "I_strEntity", "@EntityId=7", "DealerId")]
        [InlineData("Entity_Master_Rpt", "USP_AUDTRL_EntityMasterSetup", null, "Main.AuditActionBy = 'ops'", "Record_Id")]
        [InlineData("Document_Entity_Rpt", "USP_AUDTRL_DocumentEntityMap", "I_Entity", "@EntityId=7", "Doc_ID")]
        [InlineData("Template_Document_Map_Rpt", "USP_AUDTRL_TemplateDocumentMap", "I_Entity", "@EntityId=7", "Template_Name")]
        [InlineData("FinancialAmendment_Rpt", "USP_AUDTRL_FinancialAmendment", "I_lngEntity", "@EntityId=7", "Old_OptionID")]
        [InlineData("CustomerEligibilityLog_Rpt", "USP_AUDTRL_CustomerEligibilityLog", "I_lngEntity", "@EntityId=7", "PKL_Description")]
        [InlineData("CustomerProfileSetup_Rpt", "USP_AUDTRL_CustomerProfileSetup", "I_lngEntity", "@EntityId=7", "New_Cust_ID")]
        [InlineData("LoginDefaultSettings_Rpt", "USP_AUDTRL_LOGIN_DEFAULT_SETTINGS", "I_lngEntity", "@EntityId=7", "No")]
        [InlineData("NonFinacialDataEdit_Rpt", "USP_AUDTRL_NON_FINANCIAL_DATA_EDIT", "I_lngEntity", "@EntityID=7", "Login")]
        [InlineData("CustomerSSIDefinition_Rpt", "USP_AUDTRL_SSIDefinition", "I_lngEntity", "@EntityId=7", "Customer_PAN")]
        [InlineData("DB_LoginStatusMaster_Rpt", "USP_AUDTRL_LOGIN_STATUS_MASTER", "-I_lngEntity", "@EntityID=7", "No")]
        public void Report_SendsItsClausesToItsProcedureAndAnswersItsRows(string operation, string procedure, string entity, string sent, string column)
        {
            // Seeds one row for the procedure, whose single column holds "row-" plus the
            // operation, so the body check below can find it.
            _b.Rows(procedure, column, "row-" + operation);
            // A leading minus marks reports that are posted without a filter element. For
            // "-I_lngEntity", Head gets "I_lngEntity" and filter null. A null entity, as for
            // Entity_Master_Rpt, keeps filter "1" and sends no entity element.
            bool noFilter = entity != null && entity.StartsWith("-");

            // The flags ask for inserts and new update images only, with the date flag off and
            // deletes and old images off.
            var (status, body) = Call(operation, Head(noFilter ? entity.Substring(1) : entity, filter: noFilter ? null : "1") + Flags(false, true, false, false, true));

            // The body is passed as the message so a failing status shows the fault text.
            Assert.True(200 == (int)status, body);
            // Matching from the column name to the closing angle bracket accepts the element
            // whatever namespace prefix its opening tag carries, for example
            // Audit_No>row-CommonDataSetup_Rpt<.
            Assert.Contains(column + ">row-" + operation + "<", body);
            // The trailing space keeps the marker from matching a longer procedure name that
            // starts with the same text.
            string line = Line("EXEC " + procedure + " ");
            Assert.Contains(sent, line);
            Assert.Contains("ops", line);
            // This report builds only a login clause, so it has no change-type codes to check.
            if (operation == "NonFinacialDataEdit_Rpt") return;
            // The requested inserts and new update images appear as quoted codes, and the delete
            // flag is off, so its code must be absent.
            Assert.Contains("'IN'", line);
            Assert.Contains("'UN'", line);
            Assert.DoesNotContain("'DO'", line);
        }

        [Fact]
        public void GetAuditReportList_ListsTheAuditReportsOfTheCommonData()
        {
            // A row of another DATA_TYPE is seeded beside the wanted one, and the assertions
            // expect it to stay out of the answer.
            _b.Rows("COMMON_DATA", "DATA_TYPE,Report_Name", "AUDIT_REPORT_LIST,Login Setup", "MENU,Other");

            var (status, body) = Call("GetAuditReportList", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Report_Name>Login Setup<", body);
            Assert.DoesNotContain(">Other<", body);
            // The list is read with a parameterised WHERE whose value is AUDIT_REPORT_LIST.
            Assert.Contains("WHERE DATA_TYPE = @data_type @data_type=AUDIT_REPORT_LIST", _b.SqlOutput);
        }

        private static string Customer(string login, string filter, bool ins, bool del, bool newU, string customer = "", string branch = "")
        {
            // The date flag is always on and old update images are always off here. The login goes
            // under strLoginID rather than I_strLogin, and customer and branch are empty unless
            // given.
            return "<filter>" + filter + "</filter><I_Type>T</I_Type><strLoginID>" + login + "</strLoginID><I_lngEntity>7</I_lngEntity>" + Flags(true, ins, del, false, newU)
                + "<CustomerID>" + customer + "</CustomerID><strBranchName>" + branch + "</strBranchName><strAppUser>app</strAppUser>";
        }

        [Fact]
        public void CustomerDetails_THKCUS_Rpt_ReadsTheInsertsOfTheCustomerLog()
        {
            // The stand-in answers a SELECT with the first table after FROM: the confirmation type's sub-query.
            _b.Rows("Common_Data", "CustomerID,CustomerNm_N,IUDType_N", "C42,Acme Ltd,Add");

            // Login ALL with filter 1 and inserts only, so no login clause and no UNION are
            // expected.
            var (status, body) = Call("CustomerDetails_THKCUS_Rpt", Customer("ALL", "1", true, false, false));

            Assert.True(200 == (int)status, body);
            Assert.Contains("CustomerID>C42<", body);
            Assert.Contains("Acme Ltd<", body);
            // The query reads the customer log under the alias CD_N for the new image.
            string sql = Line("CUSTOMERDETAILS_LOG CD_N");
            Assert.Contains("CD_N.IUDType = 'I' AND CD_N.Old_New_Flag = 'N'", sql);
            // The double space is part of the generated text and must match exactly.
            Assert.Contains("CD_N.Customer_Entity_Id =  '7'", sql);
            // With the date flag on, the start date is sent as day, short month name and year.
            Assert.Contains("@FromDate=01-Mar-2026", sql);
            Assert.DoesNotContain("UNION", sql);
            // Only the text before the parameter list, which starts at @strEntity=, is searched.
            // That shows login ALL adds no login filter to the SQL. Substring throws if the marker
            // is missing.
            Assert.DoesNotContain("@strLoginID", sql.Substring(0, sql.IndexOf("@strEntity=")));
        }

        [Fact]
        public void CustomerDetails_THKCUS_Rpt_UnionsTheAskedChangesAndFiltersByCustomerBranchAndUser()
        {
            // A U_id (filter other than "1") is mapped to its logins in the deletes too.
            Call("CustomerDetails_THKCUS_Rpt", Customer("bob", "2", false, true, false));
            // Deletes are read through the alias CD_O, the old image.
            string deletes = Line("CD_O.IUDType = 'D'");
            // With filter "2" the login is treated as a user id and is mapped to its logins
            // through the login table.
            Assert.Contains("..login where U_id= @strLoginID", deletes);
            Assert.Contains("where clog.audit_action_by_N=  @strLoginID", deletes);

            // Inserts, deletes and new update images are requested together, with customer C42 and
            // branch HK.
            Call("CustomerDetails_THKCUS_Rpt", Customer("ALL", "1", true, true, true, "C42", "HK"));
            string all = Line("@CustomerID=C42");
            // Splitting on " UNION " gives three pieces, one select for each requested change
            // type.
            Assert.Equal(3, all.Split(new[] { " UNION " }, System.StringSplitOptions.None).Length);
            Assert.Contains("AND CD_N.BookName= @strBranchName", all);
            Assert.Contains("@strBranchName=HK", all);
            // Updates pair each new image with its old image in one select.
            Assert.Contains("AND CD_N.Old_New_Flag = 'N' AND CD_O.Old_New_Flag = 'O'", all);

            // The entity's backward-compatibility setting takes the older query (inserts labelled 'Insert').
            _b.Settings("EnablebackwordCompatibilityForAUDTRL,Yes,7,N");
            // Only new update images are requested, and the older query is expected to read them
            // with its own IUDType labels.
            Call("CustomerDetails_THKCUS_Rpt", Customer("ALL", "1", false, false, true));
            Assert.Contains("WHEN 'I' THEN 'Insert'", Line("CUSTOMERDETAILS_LOG CD_N"));
            // Clearing the settings puts later tests back on the default query.
            _b.Settings();
        }

        [Fact]
        public void CustomerDetails_THKCUS_Rpt_TheOlderQueryReadsTheAskedInsertsAndTheDeletesOfTheUser()
        {
            // The backward-compatibility setting for entity 7 switches to the older query.
            _b.Settings("EnablebackwordCompatibilityForAUDTRL,Yes,7,N");
            Call("CustomerDetails_THKCUS_Rpt", Customer("ALL", "1", true, false, false));
            string inserts = Line("CUSTOMERDETAILS_LOG CD_N");
            Assert.Contains("CD_N.IUDType = 'I' AND CD_N.Old_New_Flag = 'N'", inserts);
            // Joining the clauses must not leave two ANDs side by side where a clause is empty.
            Assert.DoesNotMatch(@"AND\s+AND", inserts);

            // Login bob with filter 1 is compared directly, not mapped through the login table.
            Call("CustomerDetails_THKCUS_Rpt", Customer("bob", "1", true, true, false));
            string both = Line("CD_O.IUDType = 'D'");
            Assert.Contains("CD_N.IUDType = 'I'", both);
            // In the older query the user filter on deletes is applied to the old image's
            // AuditActionBy.
            Assert.Contains("AND CD_O.AuditActionBy = @strLoginID", both);
            _b.Settings();
        }

        [Fact]
        public void CustomerDetails_THKCUS_Rpt_WithABranchFiltersTheUserAndTheDeletesDateInTheSameWhere()
        {
            // A branch plus deletes for user bob exercises the outer query that wraps the union as
            // CLOG.
            Call("CustomerDetails_THKCUS_Rpt", Customer("bob", "1", false, true, false, "", "HK"));
            string deletes = Line("CD_O.IUDType = 'D'");
            // Takes the text from the last ") CLOG", which is the outer query after the subquery
            // closes.
            string outer = deletes.Substring(deletes.LastIndexOf(") CLOG"));
            // Exactly one whole-word, case-insensitive WHERE is allowed in the outer query, so the
            // user and date filters must share it.
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(outer, @"(?i)\bwhere\b"));
            // The date comes from the new action time, or from the old one when the new is null or
            // empty, cut to 11 characters.
            Assert.Contains("LEFT(ISNULL(NULLIF(Audit_Action_At_N,''),Audit_Action_At_O),11)", outer);
        }

        private static string Profile(bool actionType, bool ins, bool oldU, bool newU, bool update)
        {
            // Filter, entity 7, login ops and the range are fixed, and the date and delete flags
            // are off. Actiontype and I_blnUpdate are the extra flags this report reads.
            return "<filter>1</filter><I_Type>T</I_Type><I_lngEntity>7</I_lngEntity><I_strLogin>ops</I_strLogin><I_From_Date>2026-03-01</I_From_Date><I_To_Date>2026-03-31</I_To_Date>"
                + "<Actiontype>" + B(actionType) + "</Actiontype><I_blnDateFlag>false</I_blnDateFlag><I_blnInsertFlag>" + B(ins) + "</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag>"
                + "<I_blnUpdateOldFlag>" + B(oldU) + "</I_blnUpdateOldFlag><I_blnUpdateNewFlag>" + B(newU) + "</I_blnUpdateNewFlag><I_blnUpdate>" + B(update) + "</I_blnUpdate>";
        }

        [Fact]
        public void CustomerProfile_Rpt_JoinsTheNewAndOldImagesOfTheAskedChanges()
        {
            // Seeds one profile row so the body can be checked for its new-image columns.
            _b.Rows("USP_AUDTRL_CustomerProfile", "New_AH_ID,New_AH_Name", "AH1,Jane Roe");

            // Action type on, with inserts and updates requested and no old images.
            var (status, body) = Call("CustomerProfile_Rpt", Profile(true, true, false, false, true));

            Assert.True(200 == (int)status, body);
            Assert.Contains("New_AH_ID>AH1<", body);
            Assert.Contains("New_AH_Name>Jane Roe<", body);
            string line = Line("EXEC USP_AUDTRL_CustomerProfile ");
            Assert.Contains("@EntityId=7 @LoginId=ops", line);
            // The new side covers inserts and updates that carry the new flag.
            Assert.Contains("@str_action_new=  ( IUDType ='I' or IUDType ='U' ) AND Old_New_Flag = 'N'", line);
            // The old side covers updates with the old flag.
            Assert.Contains("@str_action_Old= ( IUDType ='U') AND Old_New_Flag = 'O'", line);
            // A left outer join keeps every new image whether or not an old one matches.
            Assert.Contains("@join= left outer join", line);
        }

        [Fact]
        public void CustomerProfile_Rpt_OldImagesOnlyKeepTheOldSideAndNoActionTypeSendsNoClauses()
        {
            // Action type on with only old update images requested.
            Call("CustomerProfile_Rpt", Profile(true, false, true, false, false));
            string oldOnly = Line("EXEC USP_AUDTRL_CustomerProfile ");
            // Old images only switch the join to a right outer join, so the old side is kept.
            Assert.Contains("@join= right outer join", oldOnly);
            // The new side is narrowed to deletes with an empty flag.
            Assert.Contains("@str_action_new=  ( IUDType ='D') AND Old_New_Flag = ''", oldOnly);
            // The old side takes no change-type filter (1=1) and keeps only old-flag rows.
            Assert.Contains("@str_action_Old= ( 1=1) AND Old_New_Flag = 'O'", oldOnly);

            // Action type off with every flag on.
            Call("CustomerProfile_Rpt", Profile(false, true, true, true, true));
            string none = Line("EXEC USP_AUDTRL_CustomerProfile ");
            // All three clause parameters are sent empty, and the join stays a left outer join.
            Assert.Contains("@str_action_new= @str_action_Old= @join= left outer join", none);
        }

        [Fact]
        public void LoginFilter_AllClearsIt_AUserIdIsMappedThroughTheLoginTable_QuotesAreDoubled()
        {
            // A lower-case "all" login with filter 1 is expected to clear the login filter.
            Call("CommonDataSetup_Rpt", Head("I_lngEntity", "all") + Flags(false, true, true, true, true));
            // The empty clause parameter is followed directly by @EntityId.
            Assert.Contains("@strLoginFilterClause= @EntityId", Line("EXEC USP_AUDTRL_CommonDataSetup "));

            // Filter "2" makes the login a user id, and its apostrophe tests quoting.
            Call("CommonDataSetup_Rpt", Head("I_lngEntity", "o'neil", "2") + Flags(false, true, true, true, true));
            // The user id is placed in the literal with the apostrophe doubled, inside a subquery
            // on the login table.
            Assert.Contains("Main.Audit_Action_By in(select l_id from PelroRioCommon..login where U_id= 'o''neil' )", Line("EXEC USP_AUDTRL_CommonDataSetup "));

            // This report maps a user id through a different login table and uses a parameter
            // rather than a literal.
            Call("DB_RMDealer_Setup_Rpt", Head("I_strEntity", "bob", "2") + Flags(false, true, true, true, true));
            string dealer = Line("EXEC USP_AUDTRL_RMGroupSetup ");
            // The mapping subquery compares U_id with @strLogin, and the value is passed as a
            // separate parameter.
            Assert.Contains("PelroRioDCD..login where U_id = @strLogin) @EntityId=7", dealer);
            Assert.Contains("@strLogin=bob", dealer);
        }

        [Fact]
        public void DateFlag_SendsTheRangeInTheDateFormatOrAsGiven()
        {
            // With the date flag on, this report sends the range as day, short month name and
            // year.
            Call("CommonDataSetup_Rpt", Head("I_lngEntity") + Flags(true, true, false, false, false));
            Assert.Contains("@from=01-Mar-2026 @to=31-Mar-2026", Line("EXEC USP_AUDTRL_CommonDataSetup "));

            Call("CountrySetupMaster_Rpt", Head("I_lngEntity") + Flags(true, true, false, false, false));
            // This report sends the range exactly as it arrived in the request.
            Assert.Contains("@from=2026-03-01 @to=2026-03-31", Line("EXEC USP_AUDTRL_CountryMasterSetup "));
        }

        [Fact]
        public void ProcedureFailure_IsAFault_AlsoWhereTheDataLayerSwallowsIt()
        {
            // (Mono answers a FaultException as an internal fault, without its reason.)
            _b.Rows("USP_AUDTRL_BookDetails", "Id:int", "x");
            _b.Rows("USP_AUDTRL_ConfigSettings", "Id:int", "x");

            var (status, body) = Call("Book_Details_Rpt", Head("I_lngEntity") + Flags(false, true, false, false, false));
            // Like its theory row, ConfigSettings_Rpt is posted without a filter element.
            var (configStatus, configBody) = Call("ConfigSettings_Rpt", Head("I_lngEntity", filter: null) + Flags(false, true, false, false, false));

            // A failed procedure must reach the client as HTTP 500 with a SOAP fault, not as an
            // empty result.
            Assert.Equal(500, (int)status);
            Assert.Contains("s:Fault", body);
            Assert.Equal(500, (int)configStatus);
            Assert.Contains("s:Fault", configBody);
            // The recorded SQL shows each procedure call ended in an error.
            Assert.Contains("=> ERROR", Line("EXEC USP_AUDTRL_BookDetails "));
            Assert.Contains("=> ERROR", Line("EXEC USP_AUDTRL_ConfigSettings "));
        }
    }
}
