/*
 * Tests that call the currency pair group mapping service over SOAP through BackEndFixture. Each
 * test seeds rows under a table name, calls one operation with its XML arguments, and checks the
 * status, a fragment of the answer and the SQL text the fixture recorded. The two Theories cover
 * plain reads and single-statement writes. The Facts cover the branches: filtering transaction
 * types, duplicate checks that exclude the mapping's own id, the add, refuse and rename paths of
 * DB_Save_CcyGroupDetails, and the next mapping id.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>036_PelroRioServices: the currency pair group mapping service (CcyPairMapping), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CcyPairMappingTests
    {
        private const string Part = "036_PelroRioServices";
        /// <summary>
        /// These table names are shared by the read theory, the duplicate check, the save tests and
        /// the id test.
        /// </summary>
        private const string Master = "FX_CCy_Pair_Group_Master";
        private const string Mapping = "FX_CCy_Pair_Group_Mapping";
        private readonly BackEndFixture _b;

        public CcyPairMappingTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // The body is the inner XML of the operation's arguments, one element per parameter.
            return _b.Soap(_b.Address(Part, "CcyPairMapping"), "ICcyPairMapping", operation, body);
        }

        /// <summary>
        /// The reads that select the rows of one table: FillEntity (entities but the admin ones), DB_Get_CcyGroupDetails and
        /// GetGroupName (the groups), DB_CheckGroupMapping (the active mappings of the groups listed), DB_GetTranTypeMappingData
        /// (the mappings of an entity and deal type).
        /// </summary>
        [Theory]
        [InlineData("FillEntity", "", "Entity_Master", "Entity_Id,Entity_Code,Entity_Name", "3,E3,Entity Three", "Entity_Code>E3<", "Entity_Alias Not In ('Adm','Aut','Reg')")]
        [InlineData("DB_Get_CcyGroupDetails", "", Master, "FCPG_Group_Id:int,FCPG_Group_Code,FCPG_Group_Name", "5,G5,Majors", "FCPG_Group_Code>G5<", "ORDER BY FCPG_Group_Code")]
        [InlineData("GetGroupName", "", Master, "FCPG_Group_Id:int,FCPG_Group_Name", "5,Majors", "FCPG_Group_Name>Majors<", "ORDER BY FCPG_Group_Name ASC")]
        [InlineData("DB_CheckGroupMapping", "<GroupId>5,6</GroupId>", Mapping, "FXCPM_Id:int,FXCPM_ActiveYN", "9,Y", "FXCPM_Id>9<", "@GroupId=5,6")]
        [InlineData("DB_GetTranTypeMappingData", "<entityID>2</entityID><dealType>SPOT</dealType>", Mapping,
            "FCPG_Group_Name,FXCPM_Entity_ID,FXCPM_Deal_Type,FXCPM_Id", "Majors,2,SPOT,9", "FCPG_Group_Name>Majors<", "@entityID=2 @dealType=SPOT")]
        public void Reads_AnswerTheRowsOfTheirTable(string operation, string args, string table, string header, string row, string expected, string sql)
        {
            // The header lists the columns, and a suffix such as :int types a column; the row's
            // values are comma-separated in the same order.
            _b.Rows(table, header, row);

            var (status, body) = Call(operation, args);

            Assert.True(200 == (int)status, body);
            Assert.Contains(expected, body);
            // The sql fragment is either a clause of the query or its parameter trace;
            // "@GroupId=5,6" shows that the whole list goes in as one parameter value.
            Assert.Contains(sql, _b.SqlOutput);
        }

        [Fact]
        public void Get_TransactionType_AnswersTheTransactionTypesOfCommonData()
        {
            // The two rows differ in Data_Type, so only the FX_TransactionType row's Value may
            // come back, and BOND must be absent.
            _b.Rows("Common_Data", "Data_Type,Value", "FX_TransactionType,SPOT", "OTHER,BOND");

            var (status, body) = Call("Get_TransactionType", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Value>SPOT<", body);
            Assert.DoesNotContain("BOND", body);
        }

        [Fact]
        public void CheckDuplicateRecord_Transaction_Mapping_IsTrueOnlyWhenAnotherMappingJoinsTheSameGroup()
        {
            // One mapping: entity 2, deal type SPOT, group 5, id 9.
            _b.Rows(Mapping, "FXCPM_Entity_ID,FXCPM_Deal_Type,FXCPM_FCPG_Group_ID,FXCPM_Id", "2,SPOT,5,9");

            // Same entity, deal type and group under another id (10), so this counts as a
            // duplicate.
            var (_, duplicate) = Call("CheckDuplicateRecord_Transaction_Mapping", "<entityID>2</entityID><dealType>SPOT</dealType><groupCode>5</groupCode><FXCPM_Id>10</FXCPM_Id>");
            // Entity 3 has no mapping, so nothing matches.
            var (_, unique) = Call("CheckDuplicateRecord_Transaction_Mapping", "<entityID>3</entityID><dealType>SPOT</dealType><groupCode>5</groupCode><FXCPM_Id>10</FXCPM_Id>");

            Assert.Contains("Result>true<", duplicate);
            Assert.Contains("Result>false<", unique);
            // This clause keeps a mapping from matching itself when it is checked under its own
            // id.
            Assert.Contains("AND FXCPM_Id NOT IN (@FXCPM_Id)", _b.SqlOutput);
        }

        private (System.Net.HttpStatusCode Status, string Body) Save(string code, string name, bool add)
        {
            // blnExists is sent as false and read back from the answer, where the service reports
            // whether the code or name is already held.
            return Call("DB_Save_CcyGroupDetails", "<GroupCode>" + code + "</GroupCode><GroupName>" + name + "</GroupName><User>ops</User><blnAdd>"
                + (add ? "true" : "false") + "</blnAdd><blnExists>false</blnExists>");
        }

        [Fact]
        public void DB_Save_CcyGroupDetails_AddsAGroupWhoseCodeAndNameAreNew()
        {
            // No Master rows are seeded, so both G6 and Minors are new.
            var (status, body) = Save("G6", "Minors", true);

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Save_CcyGroupDetailsResult>true<", body);
            Assert.Contains("blnExists>false<", body);
            // Line breaks are removed so the multi-line INSERT and its parameter trace match as
            // one string; getdate() sets the creation time in the database.
            Assert.Contains("FCPG_Group_Code,FCPG_Group_Name,FCPG_Created_By,FCPG_Created_At) VALUES ( @GroupCode, @GroupName, @User, getdate()) @GroupCode=G6 @GroupName=Minors @User=ops", _b.SqlOutput.Replace("\r", "").Replace("\n", " "));
        }

        [Fact]
        public void DB_Save_CcyGroupDetails_RefusesAnAddOfAHeldCodeAndAnEditToAnotherGroupsName()
        {
            // G5 and G7 are held. Adding G5 hits a held code, and editing G5 to "Minors" hits G7's
            // name.
            _b.Rows(Master, "FCPG_Group_Code,FCPG_Group_Name", "G5,Majors", "G7,Minors");

            var (_, add) = Save("G5", "Fresh", true);
            var (_, edit) = Save("G5", "Minors", false);

            Assert.Contains("DB_Save_CcyGroupDetailsResult>false<", add);
            Assert.Contains("blnExists>true<", add);
            Assert.Contains("DB_Save_CcyGroupDetailsResult>false<", edit);
            Assert.Contains("blnExists>true<", edit);
            // Neither refused save may send any write statement.
            Assert.DoesNotContain("INSERT", _b.SqlOutput);
            Assert.DoesNotContain("UPDATE", _b.SqlOutput);
        }

        [Fact]
        public void DB_Save_CcyGroupDetails_RenamesAGroupByItsCode()
        {
            // Only G7 exists, and "Crosses" clashes with no name, so the update keyed by code runs
            // even though no G5 row is seeded.
            _b.Rows(Master, "FCPG_Group_Code,FCPG_Group_Name", "G7,Minors");

            var (_, body) = Save("G5", "Crosses", false);

            Assert.Contains("DB_Save_CcyGroupDetailsResult>true<", body);
            Assert.Contains("SET FCPG_Group_Name=@GroupName", _b.SqlOutput);
            Assert.Contains("WHERE FCPG_Group_Code=@GroupCode @GroupCode=G5 @GroupName=Crosses @User=ops", _b.SqlOutput.Replace("\r", "").Replace("\n", " "));
        }

        [Fact]
        public void GetMaxFXCPM_Id_IsOneMoreThanTheHighestIdOrOneForNoMapping()
        {
            // Called before any mapping row is seeded, so there is no highest id and the answer is
            // 1.
            var (_, none) = Call("GetMaxFXCPM_Id", "");
            _b.Rows(Mapping, "FXCPM_Id:int", "40");
            // With one row of id 40, the answer becomes 40 + 1 = 41.
            var (_, next) = Call("GetMaxFXCPM_Id", "");

            Assert.Contains("GetMaxFXCPM_IdResult>1<", none);
            Assert.Contains("GetMaxFXCPM_IdResult>41<", next);
            Assert.Contains("SELECT max(FXCPM_Id)", _b.SqlOutput);
        }

        /// <summary>The writes, each one statement with its values as parameters, true once it ran.</summary>
        [Theory]
        [InlineData("DB_Delete_CcyGroupDetails", "<sGroupId>5,6</sGroupId>", "WHERE FCPG_Group_Id IN (select data from Split(@sGroupId, ','))", "@sGroupId=5,6")]
        [InlineData("UpdateDefaultYNFlag", "<FXCPM_Deal_Type>SPOT</FXCPM_Deal_Type><FXCPM_Entity_ID>2</FXCPM_Entity_ID><FXCPM_Id>9</FXCPM_Id>",
            "SET FXCPM_DefaultYN = 'N'", "@FXCPM_Deal_Type=SPOT @FXCPM_Entity_ID=2 @FXCPM_Id=9")]
        [InlineData("Insert_CCYPair_TranMapping", "<FXCPM_Entity_ID>2</FXCPM_Entity_ID><FXCPM_Deal_Type>SPOT</FXCPM_Deal_Type><FXCPM_FCPG_Template_ID>5</FXCPM_FCPG_Template_ID>"
            + "<FXCPM_ActiveYN>Y</FXCPM_ActiveYN><FXCPM_DefaultYN>N</FXCPM_DefaultYN><FXCPM_CreatedAt>x</FXCPM_CreatedAt><User>ops</User>",
            "INSERT INTO", "@FXCPM_Entity_ID=2 @FXCPM_Deal_Type=SPOT @FXCPM_FCPG_Group_ID=5 @FXCPM_ActiveYN=Y @FXCPM_DefaultYN=N")]
        [InlineData("Update_CCYPair_Tran_Mapping", "<FXCPM_Id>9</FXCPM_Id><FXCPM_Deal_Type>FWD</FXCPM_Deal_Type><FXCPM_FCPG_Group_ID>6</FXCPM_FCPG_Group_ID><FXCPM_ActiveYN>N</FXCPM_ActiveYN>"
            + "<FXCPM_DefaultYN>Y</FXCPM_DefaultYN><FXCPM_UpdatedAt>x</FXCPM_UpdatedAt><FXCPM_UpdatedBy>ops</FXCPM_UpdatedBy><FXCPM_Entity_ID>2</FXCPM_Entity_ID>",
            "WHERE FXCPM_Id = @FXCPM_Id", "@FXCPM_Id=9 @FXCPM_Deal_Type=FWD @FXCPM_FCPG_Group_ID=6")]
        [InlineData("DeleteRecord_Transaction_Mapping", "<FXCPM_Id>9</FXCPM_Id>", "DELETE", "@FXCPM_Id=9")]
        public void Writes_SendTheirStatementWithTheValues(string operation, string args, string sql, string values)
        {
            // Each case sends no seeded rows; the writes answer true once their statement has run.
            var (status, body) = Call(operation, args);

            Assert.True(200 == (int)status, body);
            Assert.Contains("Result>true<", body);
            string sent = _b.SqlOutput;
            Assert.Contains(sql, sent);
            // The values may go in under other names than the arguments, e.g.
            // Insert_CCYPair_TranMapping's FXCPM_FCPG_Template_ID of 5 is sent as
            // @FXCPM_FCPG_Group_ID=5.
            Assert.Contains(values, sent);
        }
    }
}
