/*
 * Tests the hosted SOAP service for e-mail group mappings and e-mail identifier setup. Each test
 * seeds tables through the shared fixture's Rows, calls an operation through Call, then checks the
 * SOAP answer and the SQL text the fixture gathers in SqlOutput. Call supplies the service address
 * and the IEmailGroupMapping contract, and Identifier builds one identifier item in the namespace
 * that D declares. The "BackEnd" collection makes every class in it share one fixture, and xUnit
 * runs that collection's tests one at a time.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>107_PelroRioServicesEmailGrpMapping: the e-mail group mapping service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class EmailGroupMappingTests
    {
        /// <summary>
        /// Array items are written with the d prefix, so each request that sends contract items
        /// puts this declaration on its root element to bind that prefix to the data contract
        /// namespace.
        /// </summary>
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.EmailGrpMapping.DataContract\"";
        private readonly BackEndFixture _b;

        public EmailGroupMappingTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the status as an int and the raw body, so each test can pass the body as the
        /// message of Assert.True and show the answer when the status is not 200.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("107_PelroRioServicesEmailGrpMapping", "EmailGroupMapping"), "IEmailGroupMapping", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// An empty id asks the save operation for an insert, and any other id asks for an update
        /// of that row. CreatedBy is always ops, which the update test expects back as Updated_By.
        /// </summary>
        private static string Identifier(string id, string code)
        {
            return "<d:DC_EmailIdentifierSetup><d:id>" + id + "</d:id><d:Email_Identifier_code>" + code + "</d:Email_Identifier_code><d:Email_Source>Outlook</d:Email_Source>"
                + "<d:EmailID>desk@bank.test</d:EmailID><d:CreatedBy>ops</d:CreatedBy><d:Updated_At/></d:DC_EmailIdentifierSetup>";
        }

        // The reads of the common database's tables: DB_AllGetEmailGroupMappings, DB_GetEmailIdentifierSetup, DB_EmailSource.
        [Fact]
        public void Reads_MapTheTablesRowsToTheContracts()
        {
            // The header names each column, with an optional type after a colon, and each later
            // string is one row. The semicolon list stays a single Emails value, as the assertions
            // below check.
            _b.Rows("Email_Group_Mapping", "ID:int,Email_Group,Emails", "4,FX Desk,a@bank.test;b@bank.test");
            _b.Rows("Email_Identifier_Setup", "ID:int,Email_Identifier_code,Email_Source,EmailID,CreatedAt:datetime", "9,RFQ,Outlook,rfq@bank.test,2026-03-01");
            // The stand-in answers a table's columns as they stand: Email_Source is the alias the query gives data_value.
            _b.Rows("Common_Data", "data_type,Email_Source", "Email_Identifier_Source,Outlook", "Other,Fax");

            var (status, groups) = Call("DB_AllGetEmailGroupMappings", "");
            var (_, setup) = Call("DB_GetEmailIdentifierSetup", "");
            var (_, sources) = Call("DB_EmailSource", "");

            Assert.True(status == 200, groups);
            Assert.Contains("ID>4<", groups);
            Assert.Contains("Emails>a@bank.test;b@bank.test<", groups);
            Assert.Contains("id>9<", setup);
            Assert.Contains("CreatedAt>", setup);
            Assert.Contains("Email_Source>Outlook<", sources);
            // The Fax row has data_type Other, so its absence shows that the query keeps only the
            // Email_Identifier_Source rows.
            Assert.DoesNotContain("Fax", sources);
            Assert.Contains("From PelroRioCommon..Email_Group_Mapping with (NOLOCK)", _b.SqlOutput);
        }

        // An empty ID inserts, any other updates that row; the answer is the last row's.
        [Fact]
        public void DB_Insert_UpdateEmailGrpMapping_InsertsNewRowsAndUpdatesTheOthers()
        {
            // The first item has an empty ID and should become an INSERT; its apostrophe checks
            // that it is doubled in the SQL literal. The second item has ID 7 and should become an
            // UPDATE of that row.
            var (status, body) = Call("DB_Insert_UpdateEmailGrpMapping", "<arr_EmailGroupMapping " + D + ">"
                + "<d:DC_EmailGroupMapping><d:ID></d:ID><d:Email_Group>O'Neil desk</d:Email_Group><d:Emails>x@bank.test</d:Emails></d:DC_EmailGroupMapping>"
                + "<d:DC_EmailGroupMapping><d:ID>7</d:ID><d:Email_Group>Rates</d:Email_Group><d:Emails>r@bank.test</d:Emails></d:DC_EmailGroupMapping></arr_EmailGroupMapping>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Insert_UpdateEmailGrpMappingResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioCommon..Email_Group_Mapping", sql);
            Assert.Contains("'O''Neil desk'", sql);
            Assert.Contains("SET Email_Group = 'Rates'", sql);
            Assert.Contains("where ID = '7'", sql);
        }

        // Both deletions take a comma list of ids, each quoted.
        [Fact]
        public void Deletions_DeleteEveryIdOfTheList()
        {
            // The list mixes a bare id, a space and an already quoted id. The expected SQL
            // ('3','5') shows that each id is trimmed, stripped of quotes and quoted once again.
            var (status, body) = Call("DB_Delete_EmailGrpMap", "<ID>3, '5'</ID>");
            var (_, setup) = Call("DB_Delete_IdentiFierSetup", "<ID>8</ID>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Delete_EmailGrpMapResult>true<", body);
            Assert.Contains("DB_Delete_IdentiFierSetupResult>true<", setup);
            string sql = _b.SqlOutput;
            // The text is matched exactly, including the double space before WITH(ROWLOCK).
            Assert.Contains("DELETE FROM PelroRioCommon..Email_Group_Mapping  WITH(ROWLOCK) WHERE ID IN ('3','5')", sql);
            Assert.Contains("Email_Identifier_Setup  WITH(ROWLOCK) WHERE ID IN ('8')", sql);
        }

        [Fact]
        public void DB_IsDuplicate_Row_IsTrueOnlyForAGroupThatIsThere()
        {
            // Only the group name is matched, so the second call uses a name that was never
            // seeded.
            _b.Rows("Email_Group_Mapping", "ID:int,Email_Group,Emails", "4,FX Desk,a@bank.test");

            var (status, there) = Call("DB_IsDuplicate_Row", "<Email_group>FX Desk</Email_group>");
            var (_, other) = Call("DB_IsDuplicate_Row", "<Email_group>Rates</Email_group>");

            Assert.True(status == 200, there);
            Assert.Contains("DB_IsDuplicate_RowResult>true<", there);
            Assert.Contains("DB_IsDuplicate_RowResult>false<", other);
        }

        // A new code is inserted unless it is there (Duplicate); an id updates with the caller as Updated_By.
        [Fact]
        public void DB_Save_IdentiFierSetup_InsertsNewCodesOnlyAndUpdatesById()
        {
            // Only the columns that the duplicate check reads are seeded.
            _b.Rows("Email_Identifier_Setup", "Email_Identifier_code,ID:int", "RFQ,9");

            var (status, duplicate) = Call("DB_Save_IdentiFierSetup", "<arr " + D + ">" + Identifier("", "RFQ") + "</arr>");
            // This is checked before the second call, so it covers only the duplicate request,
            // which must insert nothing.
            Assert.DoesNotContain("INSERT INTO", _b.SqlOutput);
            // One request mixes a new code to insert with ID 9, which is updated to RFQ2.
            var (_, saved) = Call("DB_Save_IdentiFierSetup", "<arr " + D + ">" + Identifier("", "QUOTE") + Identifier("9", "RFQ2") + "</arr>");

            Assert.True(status == 200, duplicate);
            Assert.Contains("DB_Save_IdentiFierSetupResult>Duplicate<", duplicate);
            Assert.Contains("DB_Save_IdentiFierSetupResult>true<", saved);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO PelroRioCommon..Email_Identifier_Setup(Email_Identifier_code, Email_Source, EmailID, CreatedBy, CreatedAt) values", sql);
            Assert.Contains("'QUOTE'", sql);
            Assert.Contains("SET Email_Identifier_code = 'RFQ2'", sql);
            Assert.Contains(",Updated_By = 'ops'", sql);
        }

        // A duplicate code early in the list stays the answer although a later code is saved.
        [Fact]
        public void DB_Save_IdentiFierSetup_AnswersDuplicateWhenALaterCodeSaves()
        {
            _b.Rows("Email_Identifier_Setup", "Email_Identifier_code,ID:int", "RFQ,9");

            var (status, body) = Call("DB_Save_IdentiFierSetup", "<arr " + D + ">" + Identifier("", "RFQ") + Identifier("", "QUOTE") + "</arr>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Save_IdentiFierSetupResult>Duplicate<", body);
            // QUOTE is still inserted, so a duplicate skips only its own item and not the rest of
            // the list.
            Assert.Contains("'QUOTE'", _b.SqlOutput);
        }
    }
}
