/*
 * Tests the bookmark master service: bookmark master rows, their format rows per type (text,
 * graph, image, table), default formats and format labels, checker copies with verify and reject,
 * audit rows, stored image bytes, script generation and the database and stored-procedure lists.
 * Each test seeds rows through the fixture, calls BookMarkMasterService under contract
 * IBookMarkMasterService, and checks the answer and the SQL and parameter text in SqlOutput. Tests
 * that call more than once use ClearRows between the calls, so the next call runs without the
 * earlier seed. The theories repeat one check over operations that differ only in bookmark type
 * and the format column they return or write.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>090_PelroRio: the bookmark master service (BookMarkMasterService), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class BookMarkMasterTests
    {
        /// <summary>
        /// Folder name of this service's part, passed to Address to build the endpoint.
        /// </summary>
        private const string Part = "090_PelroRio";
        private readonly BackEndFixture _b;

        public BookMarkMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Unlike the other test classes, this returns the HttpStatusCode as is, so the tests cast
        /// it to int when they compare it with 200.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "BookMarkMasterService"), "IBookMarkMasterService", operation, body);
        }

        [Fact]
        public void GetEntityDetails_MapsTheEntities()
        {
            _b.Rows("Entity_Master", "Entity_id:int,Entity_name", "4,Singapore");

            var r = Call("GetEntityDetails", "");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("Singapore", r.Body);
            // System entities are left out by name in the query, so only business entities are
            // listed.
            Assert.Contains("NOT IN( 'SysAdm', 'SysAut', 'SysReg' )", _b.SqlOutput);
        }
        /// <summary>
        /// Namespace of the text-format contract, under the prefix a, used by TextRow.
        /// </summary>
        private const string TextNs = "xmlns:a=\"http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDText\"";

        /// <summary>
        /// Builds a BMMSaveText payload: one text-format record for bookmark 7, named Intro,
        /// carrying the given text, with Default N, entity 3 and BookMarkId 7 as the sibling
        /// arguments.
        /// </summary>
        private static string TextRow(string text)
        {
            return "<BMMdt " + TextNs + "><a:BMMGetDBGFDText><a:Bookmark_Name>Intro</a:Bookmark_Name><a:Bookmark_Type>TEXT</a:Bookmark_Type>"
                + "<a:Bookmark_ID>7</a:Bookmark_ID><a:txtText>" + text + "</a:txtText></a:BMMGetDBGFDText></BMMdt><Default>N</Default><EntityID>3</EntityID><BookMarkId>7</BookMarkId>";
        }

        [Fact]
        public void BMMGetData_FiltersByTypeAndEntity()
        {
            // A TABLE bookmark 7 on entity 3, which matches both filters sent below.
            _b.Rows("DocGenBookmarkMaster", "Bookmark_ID:int,Bookmark_Name,Bookmark_Type,Bookmark_Entity_ID", "7,Notional,TABLE,3");

            var r = Call("BMMGetData", "<BMType>TABLE</BMType><EntityID>3</EntityID>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("Bookmark_Name>Notional<", r.Body);
            // Both filters are bound as parameters. The run of spaces is part of the SQL text
            // being matched, so the expected string must keep it.
            Assert.Contains("WHERE DBM.Bookmark_Type = @BMType     AND DBM.Bookmark_Entity_ID = @EntityID", _b.SqlOutput);
            Assert.Contains("@BMType=TABLE @EntityID=3", _b.SqlOutput);
        }

        [Fact]
        public void BMMGetData_Checker_OpensTheWhereWithTheActiveFlagWhenNoFilter()
        {
            // BMType ALL and an empty EntityID add no filter, so the WHERE is opened by the
            // checker row's active flag alone.
            var r = Call("BMMGetData_Checker", "<BMType>ALL</BMType><EntityID></EntityID>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("DocGenBookmarkFormatDetails_Checker DBFGC on DBM.Bookmark_ID = DBFGC.DBM_Bookmark_ID   WHERE DBFGC.Active_YN = 'Y'", _b.SqlOutput);
        }

        [Fact]
        public void BMMGetData_Audit_ReadsTheAuditRowsOfTheEntity()
        {
            // Audit_ID is typed bigint. The answer below names it Audit_Id, so the check follows
            // the contract's spelling and not the column's.
            _b.Rows("Audit_DocGenBookmarkFormatDetails", "Audit_ID:bigint,Bookmark_ID:int,Bookmark_Entity_ID,Comment", "12,7,3,font changed");

            var r = Call("BMMGetData_Audit", "<BMType></BMType><EntityID>3</EntityID>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("Comment>font changed<", r.Body);
            Assert.Contains("Audit_Id>12<", r.Body);
            // The empty BMType adds no type filter, and the audit rows come newest first.
            Assert.Contains("WHERE Bookmark_Entity_ID = @EntityID  ORDER BY Audit_ID DESC", _b.SqlOutput);
        }

        [Fact]
        public void BMMGetSP_BracketsTheChosenDatabase()
        {
            // The database name holds a closing bracket. Inside the brackets it is doubled, so
            // Rates]x becomes [Rates]]x].
            var r = Call("BMMGetSP", "<selected_DB>Rates]x</selected_DB>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("FROM [Rates]]x].information_schema.routines", _b.SqlOutput);
        }

        [Fact]
        public void BMMType_AddsTheAllRowOnlyForChkSumZero()
        {
            // With chkSum 0 the query adds a literal ALL row, and the type is still bound as
            // @BMType.
            Call("BMMType", "<BMType>BookmarkType</BMType><chkSum>0</chkSum>");
            Assert.Contains("Select 'ALL' Data_Value", _b.SqlOutput);
            Assert.Contains("@BMType=BookmarkType", _b.SqlOutput);
            // The seeds are emptied before the chkSum 1 call, which must not add the ALL row.
            _b.ClearRows();

            Call("BMMType", "<BMType>BookmarkType</BMType><chkSum>1</chkSum>");
            Assert.DoesNotContain("'ALL'", _b.SqlOutput);
        }

        [Fact]
        public void BMMDelete_AuditsThenDeletesEachIdAsAParameter()
        {
            // The ids come as "12, '15'", with a space and quotes. The audit gets the string as
            // sent, while the delete splits it, strips the quotes and spaces, and binds each id on
            // its own: 12 as @DeleteId0 and 15 as @DeleteId1.
            var r = Call("BMMDelete", "<BookMarkID>12, '15'</BookMarkID><UserId>ops</UserId>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("BMMDeleteResult>true<", r.Body);
            string sql = _b.SqlOutput;
            Assert.Contains("EXEC Audit_InsertUpdateDeleteBookMarkData @BookmarkId=12, '15' @FlagType=D", sql);
            // The audit must come before the delete, and the test checks this by their positions
            // in the captured SQL.
            Assert.True(sql.IndexOf("Audit_InsertUpdateDeleteBookMarkData") < sql.IndexOf("Delete FROM DocGenBookmarkMaster"), sql);
            Assert.Contains("WHERE Bookmark_ID in (@DeleteId0,@DeleteId1)", sql);
            Assert.Contains("@DeleteId0=12 @DeleteId1=15", sql);
        }

        [Fact]
        public void CheckBookmarkCode_IsTrueWhenTheCodeIsTaken()
        {
            // A seeded count of 1 means a bookmark already uses the code, so the answer is true.
            _b.Rows("DocGenBookmarkMaster", "Cnt:int", "1");

            var r = Call("CheckBookmarkCode", "<NameCode>NOTL</NameCode>");

            Assert.Contains("CheckBookmarkCodeResult>true<", r.Body);
            // The code is compared through a bound @Name parameter.
            Assert.Contains("(Bookmark_Code = @Name) @Name=NOTL", _b.SqlOutput);
        }

        [Fact]
        public void GetImageData_AnswersTheStoredBytes()
        {
            // The varbinary column is seeded from a hex string, and the answer must carry the same
            // bytes in base64.
            _b.Rows("DocGenBookmarkFormatDetails", "iData:varbinary,DBM_Bookmark_ID", "48656C6C6F,7");

            var r = Call("GetImageData", "<BookMarkID>7</BookMarkID>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("GetImageDataResult>SGVsbG8=<", r.Body);
        }

        [Fact]
        public void InsertImageData_UpdatesTheFormatRowsImage()
        {
            // The base64 bytes are bound as @bytearr, and SQL converts them to varbinary(max) for
            // bookmark 7.
            var r = Call("InsertImageData", "<obj xmlns:a=\"http://PelroRio/Services/BookMarkMaster/InsertImage\"><a:bookmarkID>7</a:bookmarkID><a:bytearr>SGVsbG8=</a:bytearr></obj>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("SET iData =  Convert(varbinary(max),@bytearr)", _b.SqlOutput);
            Assert.Contains("@bookmarkID=7", _b.SqlOutput);
        }

        [Fact]
        public void BMMGetFormatDetailsText_ReadsTheTableThatTheModeNames()
        {
            // Mode chooses the table the text format is read from. "live" joins the live format
            // rows, filtered by the bound type and id.
            _b.Rows("DocGenBookmarkMaster", "Bookmark_ID:int,Bookmark_Name,Bookmark_Type,txtText", "7,Intro,TEXT,Hello");
            var r = Call("BMMGetFormatDetailsText", "<BookMarkID>7</BookMarkID><BookMarkType>TEXT</BookMarkType><Mode>live</Mode><AuditID></AuditID>");
            Assert.Contains("txtText>Hello<", r.Body);
            Assert.Contains("INNER JOIN DocGenBookmarkFormatDetails DBFG WITH(NOLOCK) ON DBM.Bookmark_ID = DBFG.DBM_Bookmark_ID  WHERE DBM.Bookmark_Type = @BMType  AND DBM.Bookmark_ID = @BMId", _b.SqlOutput);

            // The leading space in " checker" still selects the checker table, joined as an outer
            // join.
            Call("BMMGetFormatDetailsText", "<BookMarkID>7</BookMarkID><BookMarkType>TEXT</BookMarkType><Mode> checker</Mode><AuditID></AuditID>");
            Assert.Contains("LEFT OUTER JOIN DocGenBookmarkFormatDetails_Checker DBFGC", _b.SqlOutput);

            // Mode Audit reads the audit table, and the audit id is bound from AuditID.
            Call("BMMGetFormatDetailsText", "<BookMarkID>7</BookMarkID><BookMarkType>TEXT</BookMarkType><Mode>Audit</Mode><AuditID>5</AuditID>");
            Assert.Contains("From Audit_DocGenBookmarkFormatDetails", _b.SqlOutput);
            Assert.Contains("@AuditID=5", _b.SqlOutput);
        }

        [Fact]
        public void BMMGetDefaultFormatDetailsNameText_MapsTheDefaultsOfTheType()
        {
            // A default text format row whose font is Arial.
            _b.Rows("DocGenBookmarkDefaultFormatDetails", "BFD_Bookmark_Type,txtFontName", "TEXT,Arial");

            var r = Call("BMMGetDefaultFormatDetailsNameText", "<BookMarkType>TEXT</BookMarkType>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("txtFontName>Arial<", r.Body);
            Assert.Contains("WHERE BFD_Bookmark_Type = @BMType", _b.SqlOutput);
        }

        [Fact]
        public void BMMSaveText_UpdatesAnExistingFormatRowElseInsertsOne()
        {
            // An existing format row for bookmark 7 sends the save to the UPDATE, and the text is
            // bound as @txtText.
            _b.Rows("DocGenBookmarkFormatDetails", "DBM_Bookmark_ID", "7");
            var r = Call("BMMSaveText", TextRow("Hi"));
            Assert.Contains("BMMSaveTextResult>true<", r.Body);
            Assert.Contains("UPDATE DocGenBookmarkFormatDetails SET [bIsUseDefaultFormating] = @BMDef ,[txtText] = @txtText", _b.SqlOutput);
            Assert.Contains("@txtText=Hi", _b.SqlOutput);
            // With no seeded format row the next save must INSERT one, taking entity 3 from the
            // payload.
            _b.ClearRows();

            r = Call("BMMSaveText", TextRow("New"));
            Assert.Contains("BMMSaveTextResult>true<", r.Body);
            Assert.Contains("INSERT INTO DocGenBookmarkFormatDetails (DBM_Bookmark_ID, BFD_Entity_ID", _b.SqlOutput);
            Assert.Contains("@EntityID=3", _b.SqlOutput);
        }

        [Fact]
        public void BMMSaveText_Checker_InsertsTheCheckerRowAndClearsTheChecks()
        {
            // The checker save writes to its own table and resets Verified_YN to N, so the row
            // must be checked again.
            var r = Call("BMMSaveText_Checker", TextRow("Hi"));

            Assert.Contains("BMMSaveText_CheckerResult>true<", r.Body);
            Assert.Contains("[DocGenBookmarkFormatDetails_Checker] (", _b.SqlOutput);
            Assert.Contains("Verified_YN = 'N'", _b.SqlOutput);
        }

        [Fact]
        public void VerifyAndReject_SetTheFlagsAndAudit()
        {
            // Mode Checker is bound in upper case as CHECKER in the audit call, with the action
            // VERIFY, the comment and the verifying user.
            var r = Call("VerifyBookMarkData", "<BookMarkID>7</BookMarkID><VerifyUserName>chk</VerifyUserName><Mode>Checker</Mode><VErifyComment>ok</VErifyComment>");
            Assert.Contains("VerifyBookMarkDataResult>true<", r.Body);
            Assert.Contains("UPDATE DocGenBookmarkFormatDetails_Checker SET  Verified_YN = 'Y', Verified_BY = @User", _b.SqlOutput);
            Assert.Contains("@CheckerType=CHECKER @Actiondone=VERIFY @Comment=ok @UserId=chk", _b.SqlOutput);
            _b.ClearRows();

            // The reject sets the rejected flag and audits the action REJECT with its comment.
            r = Call("RejectBookMarkData", "<BookMarkID>7</BookMarkID><RejectUserName>chk</RejectUserName><RejectComment>no</RejectComment>");
            Assert.Contains("RejectBookMarkDataResult>true<", r.Body);
            Assert.Contains("Rejected_YN = 'Y'", _b.SqlOutput);
            Assert.Contains("@Actiondone=REJECT @Comment=no", _b.SqlOutput);
        }

        [Fact]
        public void BMM_GenScripts_WritesTheInsertsOrAnswersFalse()
        {
            // The seeded name holds an apostrophe. The generated INSERT doubles it as 'Intro''s'
            // and quotes every value, the int 7 included.
            _b.Rows("DocGenBookmarkMaster", "Bookmark_ID:int,Bookmark_Name", "7,Intro's");
            var r = Call("BMM_GenScripts", "<str_Id>7</str_Id><path>x</path>");
            // The answer is the path of the script file it wrote, and the file is then read back
            // from disk to check its text.
            string path = System.Text.RegularExpressions.Regex.Match(r.Body, "BMM_GenScriptsResult>([^<]*)<").Groups[1].Value;
            Assert.Contains("INSERT INTO DocGenBookmarkMaster ([Bookmark_ID], [Bookmark_Name]) VALUES ('7', 'Intro''s')", System.IO.File.ReadAllText(path));
            _b.ClearRows();

            // After ClearRows bookmark 8 has no row, so no script is written and the answer is
            // false.
            Assert.Contains("BMM_GenScriptsResult>false<", Call("BMM_GenScripts", "<str_Id>8</str_Id><path>x</path>").Body);
        }

        [Fact]
        public void BMMGetDB_ListsTheConfiguredDatabases()
        {
            // A database name seeded under the column DB, which the answer must carry.
            _b.Rows("databases", "DB", "RatesDB");

            var r = Call("BMMGetDB", "");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains("DB>RatesDB<", r.Body);
            Assert.Contains("FROM master.sys.databases", _b.SqlOutput);
        }

        // The live format reads of a bookmark (its master row with its format row), a job a case: the type's column comes back.
        [Theory]
        [InlineData("BMMGetFormatDetails", "GRAPH", "gGraphType", "Pie")]
        [InlineData("BMMGetFormatDetailsGraph", "GRAPH", "gGraphType", "Pie")]
        [InlineData("BMMGetFormatDetailsImage", "IMAGE", "iPath", "/img/logo.png")]
        [InlineData("BMMGetFormatDetailsTable", "TABLE", "tTableBorderColor", "Red")]
        public void BMMGetFormatDetails_MapTheBookmarksFormatRow(string operation, string type, string column, string value)
        {
            // Seeds bookmark 7 with its type and one format column, then reads it in live mode.
            // The type and the id must be bound in that order.
            _b.Rows("DocGenBookmarkMaster", "Bookmark_ID:int,Bookmark_Name,Bookmark_Type," + column, "7,Intro," + type + "," + value);

            var r = Call(operation, "<BookMarkID>7</BookMarkID><BookMarkType>" + type + "</BookMarkType><Mode>live</Mode><AuditID></AuditID>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains(column + ">" + value + "<", r.Body);
            Assert.Contains("@BMType=" + type + " @BMId=7", _b.SqlOutput);
        }

        // The default formats of a bookmark type, a job a case.
        [Theory]
        [InlineData("BMMGetDefaultFormatDetails", "GRAPH", "gGraphType", "Pie")]
        [InlineData("BMMGetDefaultFormatDetailsGraph", "GRAPH", "gGraphType", "Pie")]
        [InlineData("BMMGetDefaultFormatDetailsImage", "IMAGE", "iPath", "/img/logo.png")]
        [InlineData("BMMGetDefaultFormatDetailsTable", "TABLE", "tTableBorderColor", "Red")]
        [InlineData("BMMGetDefaultFormatDetailsText", "TEXT", "txtFontName", "Arial")]
        [InlineData("BMMGetDefaultFormatDetailsName", "GRAPH", "gGraphType", "Pie")]
        [InlineData("BMMGetDefaultFormatDetailsNameGraph", "GRAPH", "gGraphType", "Pie")]
        [InlineData("BMMGetDefaultFormatDetailsNameImage", "IMAGE", "iPath", "/img/logo.png")]
        [InlineData("BMMGetDefaultFormatDetailsNameTable", "TABLE", "tTableBorderColor", "Red")]
        public void BMMGetDefaultFormatDetails_MapTheDefaultsOfTheType(string operation, string type, string column, string value)
        {
            // A second row of type OTHER carries x, which must not come back, so the answer holds
            // only the requested type's defaults.
            _b.Rows("DocGenBookmarkDefaultFormatDetails", "BFD_Bookmark_Type," + column, type + "," + value, "OTHER,x");

            var r = Call(operation, "<BookMarkType>" + type + "</BookMarkType>");

            Assert.True(200 == (int)r.Status, r.Body);
            Assert.Contains(column + ">" + value + "<", r.Body);
            Assert.DoesNotContain(">x<", r.Body);
        }

        // The format labels of a bookmark type (any case), a job a case: a SELECT of text literals alone, its one row mapped.
        [Theory]
        [InlineData("BMMGetFormatDetailsName", "graph", "gGraphType", "Graph: Type ")]
        [InlineData("BMMGetFormatDetailsNameGraph", "Graph", "gYAxisLable", "Graph: YAxis Label ")]
        [InlineData("BMMGetFormatDetailsNameImage", "image", "iImageType", "Image: Image Type ")]
        [InlineData("BMMGetFormatDetailsNameTable", "TABLE", "tColumnHeaderTextDecoration", "Table: ColumnHeaderTextDecoration ")]
        public void BMMGetFormatDetailsName_AnswerTheLabelsOfTheType(string operation, string type, string column, string label)
        {
            // No rows are seeded, because the labels come from the query itself, and the type is
            // sent in mixed case.
            var r = Call(operation, "<BookMarkType>" + type + "</BookMarkType>");

            Assert.True(200 == (int)r.Status, r.Body);
            // Every label answer carries its type label under Bookmark_Type, and the labels end
            // with a space.
            Assert.Contains("Bookmark_Type>BookMark Type ", r.Body);
            Assert.Contains(column + ">" + label, r.Body);
        }

        // A new bookmark: its master row, its format row (TEXT: the default-formatting flag alone), then the audit of the id read back.
        [Fact]
        public void BMMSave_AddsTheBookmarkItsFormatRowAndTheAudit()
        {
            // After the insert the new id is read back by the code, and the seeded row gives 9,
            // which the audit then binds.
            _b.Rows("DocGenBookmarkMaster", "Bookmark_ID:int,Bookmark_Code", "9,NOTL");
            string row = "<BMMdt xmlns:a=\"PelroRio.Services.BookMarkMaster\"><a:BMMData><a:Bookmark_ID>0</a:Bookmark_ID><a:Bookmark_Name>Notional</a:Bookmark_Name>"
                + "<a:Bookmark_Code>NOTL</a:Bookmark_Code><a:Bookmark_Type>TEXT</a:Bookmark_Type><a:Bookmark_Sp_Parameter></a:Bookmark_Sp_Parameter>"
                + "<a:Bookmark_Created_By>ops</a:Bookmark_Created_By><a:Bookmark_Created_At>2026-01-02T03:04:05</a:Bookmark_Created_At><a:Bookmark_IsType>S</a:Bookmark_IsType>"
                + "<a:Bookmark_Funcname></a:Bookmark_Funcname><a:Verified_YN></a:Verified_YN><a:Verified_At i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>"
                + "<a:Verified_BY></a:Verified_BY><a:Rejected_YN></a:Rejected_YN><a:Rejected_At i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/>"
                + "<a:Rejected_BY></a:Rejected_BY><a:Misc1></a:Misc1><a:Insert_Update_Table></a:Insert_Update_Table><a:Audit_Id>0</a:Audit_Id><a:Comment></a:Comment>"
                + "<a:AuditAt>2026-01-02T03:04:05</a:AuditAt></a:BMMData></BMMdt>";

            // Mode add, entity 3 and an empty BookMarkId, since the id comes from the database.
            var r = Call("BMMSave", row + "<Mode>add</Mode><EntityID>3</EntityID><BookMarkId></BookMarkId>");

            Assert.Contains("BMMSaveResult>true<", r.Body);
            string sql = _b.SqlOutput;
            Assert.Contains("INSERT INTO DocGenBookmarkMaster", sql);
            Assert.Contains("@BMName=Notional @BMCode=NOTL @BMType=TEXT", sql);
            // The creation time is bound as dd-MMM-yyyy HH:mm:ss text, not in the ISO form sent in
            // the payload.
            Assert.Contains("@BMCreatedAt=02-Jan-2026 03:04:05", sql);
            Assert.Contains("Insert into DocGenBookmarkFormatDetails (DBM_Bookmark_ID", sql);
            // The format row's values go into the SQL text as literals, among them entity '3' and
            // user 'ops'.
            Assert.Contains("getdate(), '1' ,'3','ops' , 'Y' ,getdate(),'ops'", sql);
            Assert.Contains("Audit_InsertUpdateDeleteBookMarkData @BookmarkId=9 @FlagType=I @CheckerType=MAINTABLE @Actiondone=INSERT", sql);
        }

        // An update of several bookmarks: each row's statement binds its own values and id, and each id is audited.
        [Fact]
        public void BMMSave_UpdatesAndAuditsEachBookmarkWithItsOwnRow()
        {
            // Two records, Notional and Strike, each with Bookmark_ID 0. The ids to update come
            // from BookMarkId "7,8" and pair with the records by position.
            string rows = "<BMMdt xmlns:a=\"PelroRio.Services.BookMarkMaster\">";
            foreach (string name in new[] { "Notional", "Strike" })
            {
                rows += "<a:BMMData><a:Bookmark_ID>0</a:Bookmark_ID><a:Bookmark_Name>" + name + "</a:Bookmark_Name><a:Bookmark_Code>" + name + "</a:Bookmark_Code>"
                    + "<a:Bookmark_Type>TEXT</a:Bookmark_Type><a:Bookmark_Sp_Parameter></a:Bookmark_Sp_Parameter><a:Bookmark_Created_By>ops</a:Bookmark_Created_By>"
                    + "<a:Bookmark_Created_At>2026-01-02T03:04:05</a:Bookmark_Created_At><a:Bookmark_IsType>S</a:Bookmark_IsType><a:Bookmark_Funcname></a:Bookmark_Funcname>"
                    + "<a:Verified_YN></a:Verified_YN><a:Verified_At i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/><a:Verified_BY></a:Verified_BY>"
                    + "<a:Rejected_YN></a:Rejected_YN><a:Rejected_At i:nil=\"true\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"/><a:Rejected_BY></a:Rejected_BY>"
                    + "<a:Misc1></a:Misc1><a:Insert_Update_Table></a:Insert_Update_Table><a:Audit_Id>0</a:Audit_Id><a:Comment></a:Comment>"
                    + "<a:AuditAt>2026-01-02T03:04:05</a:AuditAt></a:BMMData>";
            }

            var r = Call("BMMSave", rows + "</BMMdt><Mode>update</Mode><EntityID>3</EntityID><BookMarkId>7,8</BookMarkId>");

            Assert.Contains("BMMSaveResult>true<", r.Body);
            string sql = _b.SqlOutput;
            // Parameters carry the record index as a suffix. Record 0 binds @BMName0 with
            // @BMID0=7, and record 1 binds @BMName1 with @BMID1=8.
            Assert.Contains("@BMName0=Notional", sql);
            Assert.Contains("@BMName1=Strike", sql);
            Assert.Contains("@BMID0=7", sql);
            Assert.Contains("@BMID1=8", sql);
            Assert.Contains("Audit_InsertUpdateDeleteBookMarkData @BookmarkId=7 @FlagType=U", sql);
            Assert.Contains("Audit_InsertUpdateDeleteBookMarkData @BookmarkId=8 @FlagType=U", sql);
        }

        // The format saves of the graph, image and table bookmarks, maker (a new format row) and checker, a job a case.
        [Theory]
        [InlineData("BMMSaveGraph", "BMMGetDBGFDGraph", "gGraphType", "Pie", "INSERT INTO DocGenBookmarkFormatDetails (DBM_Bookmark_ID")]
        [InlineData("BMMSaveImage", "BMMGetDBGFDImage", "iPath", "/img/logo.png", "INSERT INTO DocGenBookmarkFormatDetails (DBM_Bookmark_ID")]
        [InlineData("BMMSaveTable", "BMMGetDBGFDTable", "tTableBorderColor", "Red", "INSERT INTO DocGenBookmarkFormatDetails (DBM_Bookmark_ID")]
        [InlineData("BMMSaveGraph_Checker", "BMMGetDBGFDGraph", "gGraphType", "Pie", "[DocGenBookmarkFormatDetails_Checker] (")]
        [InlineData("BMMSaveImage_Checker", "BMMGetDBGFDImage", "iPath", "/img/logo.png", "[DocGenBookmarkFormatDetails_Checker] (")]
        [InlineData("BMMSaveTable_Checker", "BMMGetDBGFDTable", "tTableBorderColor", "Red", "[DocGenBookmarkFormatDetails_Checker] (")]
        public void BMMSaveFormats_WriteTheRowsFormatColumns(string operation, string contract, string column, string value, string expected)
        {
            // The namespace and the record element are both named after the contract of the case,
            // and only Bookmark_ID and the one format column are set.
            string row = "<BMMdt xmlns:a=\"http://PelroRio/Services/BookMarkMaster/" + contract + "\"><a:" + contract + "><a:Bookmark_ID>7</a:Bookmark_ID>"
                + "<a:" + column + ">" + value + "</a:" + column + "></a:" + contract + "></BMMdt><Default>N</Default><EntityID>3</EntityID><BookMarkId>7</BookMarkId>";

            var r = Call(operation, row);

            Assert.Contains(operation + "Result>true<", r.Body);
            // The maker saves insert a new live format row, and the checker saves write to the
            // checker table.
            Assert.Contains(expected, _b.SqlOutput);
            // The column's value is bound under a parameter named after the column, and the
            // bookmark id under @BMID.
            Assert.Contains("@" + column + "=" + value, _b.SqlOutput);
            Assert.Contains("@BMID=7", _b.SqlOutput);
        }
    }
}
