/*
 * Drives the currency pair group service over SOAP and checks two things: the SOAP answer and the
 * SQL the service sent. Each test first seeds, through _b.Rows, the rows that a procedure or table
 * should answer. It then calls one operation through Call and asserts on the response body and on
 * _b.SqlOutput, where each statement appears with its parameters flattened as @Name=value. Group
 * and Mapping build the data-contract XML that the insert, verify and mapping operations take.
 * Lines picks out single logged statements so that their order and contents can be checked one by
 * one.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>056_PelroRioServicesCurrencyPairGrou: the currency pair group service (CurrencyPairGroup), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CurrencyPairGroupTests
    {
        /// <summary>
        /// Namespace declarations spliced into the opening strAddQueue tag. The a prefix is the
        /// group DTO contract that Group writes into. The i prefix is the XML Schema instance
        /// namespace, which Group's i:nil element needs; without it that element would not parse.
        /// </summary>
        private const string Dto = "xmlns:a=\"http://PelroRio.example/DataContract/CurrencyPairGroup.DataContract/CurrencyPairGroup_DTO\" xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\"";
        /// <summary>
        /// Prefix for the mapping rows that Mapping builds, placed on CurrencyPairGroupMapData. It
        /// has no i prefix because Mapping writes no nil elements.
        /// </summary>
        private const string Map = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CurrencyPairGroup.DataContract\"";
        /// <summary>
        /// Shared fixture of the BackEnd collection. Its seeded rows and its SqlOutput log are read
        /// and written by all the tests in this class.
        /// </summary>
        private readonly BackEndFixture _b;

        public CurrencyPairGroupTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts one operation to the service address under the ICurrencyPairGroup contract and
        /// returns the HTTP status with the raw SOAP body. The body argument carries only the
        /// operation's inner parameter XML.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("056_PelroRioServicesCurrencyPairGrou", "CurrencyPairGroup"), "ICurrencyPairGroup", operation, body);
        }

        /// <summary>The requests holding the text, their spaces collapsed.</summary>
        private string[] Lines(string text) => _b.SqlOutput.Split('\n').Where(l => l.Contains(text)).Select(l => Regex.Replace(l, @"\s+", " ")).ToArray();

        /// <summary>
        /// Builds one CurrencyPairGroup_DTO with entity 7, verifier chk, creator mk, delete-pending
        /// N and priority 2. Passing null for updatedBy writes Updated_By as an i:nil element
        /// instead of a value, and the rollback test relies on that to make its second group fail.
        /// </summary>
        private static string Group(string id, string name, string updatedBy = "ops")
        {
            return "<a:CurrencyPairGroup_DTO><a:ID>" + id + "</a:ID><a:Entity_Id>7</a:Entity_Id>" + (updatedBy == null ? "<a:Updated_By i:nil=\"true\"/>" : "<a:Updated_By>" + updatedBy + "</a:Updated_By>") + "<a:Verified_By>chk</a:Verified_By>"
                + "<a:DeletePendingYN>N</a:DeletePendingYN><a:CurrencyPairGroup>" + name + "</a:CurrencyPairGroup><a:Created_By>mk</a:Created_By><a:Priority>2</a:Priority></a:CurrencyPairGroup_DTO>";
        }

        [Fact]
        public void DisplayGridData_AnswersTheProceduresRows()
        {
            _b.Rows("USP_GetCurrencyPairGroup", "ID:bigint,CurrencyPairGroup,Priority", "3,MAJORS,1");

            var (status, body) = Call("DisplayGridData", "<EntityID> 7 </EntityID><strMode>M</strMode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CurrencyPairGroup>MAJORS<", body);
            Assert.Contains("EXEC USP_GetCurrencyPairGroup @EntityID=7 @strMode=M", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateCurrencyPairGroup_SavesEveryGroupInOneTransaction()
        {
            // Two groups go in one strAddQueue: ID 3 is an existing group and ID 0 a new one. Each
            // group produces its own procedure call, and the batch ends in a commit.
            var (status, body) = Call("InsertUpdateCurrencyPairGroup", "<strAddQueue " + Dto + ">" + Group("3", "MAJORS") + Group("0", "MINORS") + "</strAddQueue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateCurrencyPairGroupResult>true<", body);
            // Parameter order is asserted literally: ID, name, entity (taken from Entity_Id),
            // creator, updater, then priority.
            Assert.Contains("USP_InsertUpdateCurrencyPairGroup @ID=3 @CurrencyPairGroup=MAJORS @EntityID=7 @Created_By=mk @Updated_By=ops @Priority=2", _b.SqlOutput);
            Assert.Contains("@ID=0 @CurrencyPairGroup=MINORS", _b.SqlOutput);
            Assert.Contains("COMMIT TRANSACTION", _b.SqlOutput);
        }

        [Fact]
        public void VerifyRejectDeleteCurrencyPairGroup_SendsTheActionForEachGroup()
        {
            // Mode V and action Verify are passed through unchanged. The DTO supplies Verified_By,
            // DeletePendingYN and Updated_By for the group, and the call runs inside a transaction
            // that is opened and then committed.
            var (status, body) = Call("VerifyRejectDeleteCurrencyPairGroup", "<strMode>V</strMode><strVerifyReject>Verify</strVerifyReject><strAddQueue " + Dto + ">" + Group("3", "MAJORS") + "</strAddQueue>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyRejectDeleteCurrencyPairGroupResult>true<", body);
            Assert.Contains("USP_VerifiedRejectedCurrencyPairGroup @ID=3 @Entity_Id=7 @strMode=V @strVerifyReject=Verify @Verified_By=chk", _b.SqlOutput);
            Assert.Contains("@DeletePENDINGYN=N @Updated_By=ops", _b.SqlOutput);
            Assert.Contains("BEGIN TRANSACTION", _b.SqlOutput);
            Assert.Contains("COMMIT TRANSACTION", _b.SqlOutput);
        }

        [Fact]
        public void VerifyRejectDeleteCurrencyPairGroup_RollsBackTheGroupsSentWhenALaterOneFails()
        {
            // The second group's nil Updated_By makes the whole call fail with 500, while group 3
            // was already sent inside the open transaction.
            var (status, _) = Call("VerifyRejectDeleteCurrencyPairGroup", "<strMode>V</strMode><strVerifyReject>Verify</strVerifyReject><strAddQueue " + Dto + ">"
                + Group("3", "MAJORS") + Group("4", "MINORS", null) + "</strAddQueue>");

            Assert.Equal(500, (int)status);
            string sql = _b.SqlOutput;
            // BEGIN TRANSACTION must sit earlier in the log than group 3's call. If it is missing,
            // IndexOf gives -1 and the first half of the check fails.
            int begin = sql.IndexOf("BEGIN TRANSACTION");
            Assert.True(begin >= 0 && begin < sql.IndexOf("USP_VerifiedRejectedCurrencyPairGroup @ID=3"), sql);
            // Group 4 never reaches SQL, and the batch ends in a rollback rather than a commit, so
            // group 3's change is undone.
            Assert.DoesNotContain("@ID=4", sql);
            Assert.Contains("ROLLBACK TRANSACTION", sql);
            Assert.DoesNotContain("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void CheckDuplicate_IsTrueOnlyWhenTheEntityHasTheGroupName()
        {
            // Group MAJORS is seeded for entity 7 under ID 3.
            _b.Rows("CurrencyPairGroup", "ID:bigint,Entity_Id:bigint,CurrencyPairGroup", "3,7,MAJORS");

            // Asking with ID 4 and MAJORS, padded and trimmed to MAJORS in the SQL, answers true
            // because another ID already holds that name for the entity. MINORS has no row, so it
            // answers false.
            var (_, taken) = Call("CheckDuplicate", "<ID>4</ID><EntityID>7</EntityID><CurrencyPairGroups> MAJORS </CurrencyPairGroups>");
            var (_, free) = Call("CheckDuplicate", "<ID>4</ID><EntityID>7</EntityID><CurrencyPairGroups>MINORS</CurrencyPairGroups>");

            Assert.Contains("CheckDuplicateResult>true<", taken);
            Assert.Contains("CheckDuplicateResult>false<", free);
            // The duplicate query excludes the asking ID and filters by entity, so a group never
            // counts as a duplicate of itself.
            Assert.Contains("AND ID NOT IN (@ID) and Entity_Id = @EntityID @ID=4 @EntityID=7 @CurrencyPairGroups=MAJORS", Lines("..[CurrencyPairGroup]")[0]);
        }

        /// <summary>The two reads of CrossDef: GetCurrencyPairGroupCurrencyPair (standard active pairs), GetCurrencyPairGroupCcy.</summary>
        [Fact]
        public void GetCurrencyPairGroupCurrencyPairAndCcy_ListTheFXPairsOfCrossDef()
        {
            // One CrossDef row answers both reads. sql[0] and sql[1] are the two CrossDef queries
            // in call order: the pair list filtered to standard active FX, then the currency list
            // filtered by FX market and asset type.
            _b.Rows("CrossDef", "ID,Code,Asset1,Asset2", "9,EURUSD,EUR,USD");

            var (_, pairs) = Call("GetCurrencyPairGroupCurrencyPair", "");
            var (_, ccys) = Call("GetCurrencyPairGroupCcy", "");

            Assert.Contains("Asset1>EUR<", pairs);
            Assert.Contains("Code>EURUSD<", ccys);
            string[] sql = Lines("..[CrossDef]");
            Assert.Contains("WHERE AssetOrder = 'Standard' AND TypeMarket = 'FX' AND ActivationFlag=1 Order By Code", sql[0]);
            Assert.Contains("Where TypeMarket = 'FX' AND TypeAsset = 'FX' Order by Code", sql[1]);
        }

        /// <summary>
        /// Audit report parameters for entity 7 over one month. The date filter is on or off as
        /// asked, insert and new-update are on, and delete and old-update are off. In the logged
        /// query the two flags that are on show up as IN and UN in the IUDType + Old_New_Flag list.
        /// </summary>
        private static string Report(string login, bool date) =>
            "<I_lngEntity>7</I_lngEntity><I_strLogin>" + login + "</I_strLogin><I_From_Date>01 Mar 2026</I_From_Date><I_To_Date>31 Mar 2026</I_To_Date><I_blnDateFlag>"
            + (date ? "true" : "false") + "</I_blnDateFlag><I_blnInsertFlag>true</I_blnInsertFlag><I_blnDeleteFlag>false</I_blnDeleteFlag>"
            + "<I_blnUpdateOldFlag>false</I_blnUpdateOldFlag><I_blnUpdateNewFlag>true</I_blnUpdateNewFlag>";

        [Fact]
        public void CurrencyPairGroup_Rpt_FiltersTheLogByTheFlagsDatesAndLogin()
        {
            _b.Rows("CurrencyPairGroup_Log", "AuditID:bigint,CurrencyPairGroup,Action,AuditActionBy", "77,MAJORS,Insert,ops");

            // Login ops with the date flag adds both the BETWEEN date range and the AuditActionBy
            // filter. Login All without the date flag drops both filters and still answers the
            // seeded row.
            var (status, body) = Call("CurrencyPairGroup_Rpt", Report("ops", true));
            var (_, all) = Call("CurrencyPairGroup_Rpt", Report("All", false));

            Assert.True(200 == (int)status, body);
            Assert.Contains("AuditID>77<", body);
            // The answer's field name is matched exactly as CurrencypairGroup, with a lower-case
            // p.
            Assert.Contains("CurrencypairGroup>MAJORS<", body);
            string[] sql = Lines("..CurrencyPairGroup_Log");
            Assert.Contains("WHERE Entity_ID = @I_lngEntity AND CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN", sql[0]);
            Assert.Contains("AND IUDType + Old_New_Flag in (' ', 'IN','UN', ' ') AND AuditActionBy = @I_strLogin ORDER BY AuditID desc", sql[0]);
            Assert.Contains("@I_From_Date=01 Mar 2026 @I_To_Date=31 Mar 2026 @I_strLogin=ops @I_lngEntity=7", sql[0]);
            Assert.DoesNotContain("BETWEEN", sql[1]);
            Assert.DoesNotContain("AuditActionBy = @I_strLogin", sql[1]);
            Assert.Contains("AuditID>77<", all);
        }

        [Fact]
        public void CurrencyPairGroup_Rpt_AnswersNothingWithoutRows()
        {
            // With no rows seeded, the result comes back as a nil element and holds no audit rows.
            var (status, body) = Call("CurrencyPairGroup_Rpt", Report("ops", false));

            Assert.True(200 == (int)status, body);
            Assert.Contains("i:nil=\"true\"", body);
            Assert.DoesNotContain("AuditID", body);
        }

        [Fact]
        public void GetCurrencyPairGroupMappingDetails_PassesTheCommonDatabaseToTheProcedure()
        {
            // One mapping row is seeded: mapping 5 links group 3 to currency 9.
            _b.Rows("usp_GetCurrrencyPairGroupMappingDetails", "Mapping_ID:bigint,ID:bigint,Currency_ID:bigint,CurrencyPairGroup", "5,3,9,MAJORS");

            var (status, body) = Call("GetCurrencyPairGroupMappingDetails", "<Mode>M</Mode><EntityID>7</EntityID><strID>3</strID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Mapping_ID>5<", body);
            Assert.Contains("Currency_ID>9<", body);
            // strID from the request is sent as @ID. @CommonDBName is added by the service itself
            // and is not taken from the request.
            Assert.Contains("usp_GetCurrrencyPairGroupMappingDetails @Mode=M @EntityID=7 @ID=3 @CommonDBName=PelroRioCommon", _b.SqlOutput);
        }

        /// <summary>
        /// One DC_CurrencyPairGroup mapping row with verified, rejected and delete-pending all N. A
        /// Mapping_ID of 0 is treated as a new mapping, and ID names its group.
        /// </summary>
        private static string Mapping(string mappingId, string id, string ccy) =>
            "<a:DC_CurrencyPairGroup><a:Currency_ID>" + ccy + "</a:Currency_ID><a:DeletePending_YN>N</a:DeletePending_YN><a:ID>" + id + "</a:ID><a:Mapping_ID>" + mappingId
            + "</a:Mapping_ID><a:Rejected_YN>N</a:Rejected_YN><a:Verified_YN>N</a:Verified_YN></a:DC_CurrencyPairGroup>";

        [Fact]
        public void InsertUpdateCurrencyPairMappingDetails_InsertsNewMappingsUnderTheLatestGroupAndUpdatesTheOthers()
        {
            // The MAX(ID) lookup answers 12 for entity 7. The new mapping, sent with Mapping_ID 0
            // and ID 0, is filed under group 12 with flag I, while mapping 5 keeps group 3 and is
            // sent with U.
            _b.Rows("CurrencyPairGroup", "ID:bigint,Entity_ID:bigint", "12,7");
            string rows = "<CurrencyPairGroupMapData " + Map + ">" + Mapping("0", "0", "9") + Mapping("5", "3", "10") + "</CurrencyPairGroupMapData>";

            var (status, body) = Call("InsertUpdateCurrencyPairMappingDetails", "<Mode>M</Mode><EntityID>7</EntityID><UserID>ops</UserID><IUDFlag></IUDFlag>" + rows);
            // An IUDFlag of D overrides the per-row choice, so in this second call both rows go
            // out as D. That is why sql[2] and sql[3] carry D.
            var (_, deleted) = Call("InsertUpdateCurrencyPairMappingDetails", "<Mode>M</Mode><EntityID>7</EntityID><UserID>ops</UserID><IUDFlag>D</IUDFlag>" + rows);

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateCurrencyPairMappingDetailsResult>true<", body);
            string[] sql = Lines("usp_InsertUpdateCurrrencyPairGroupMappingDetails_MAKER");
            Assert.Contains("@Mode=M @UserID=ops @EntityID=7 @IUD_Flag=I @Mapping_ID=0 @ID=12 @Currency_ID=9 @Verified_YN=N", sql[0]);
            Assert.Contains("@IUD_Flag=U @Mapping_ID=5 @ID=3 @Currency_ID=10", sql[1]);
            Assert.Contains("@IUD_Flag=D @Mapping_ID=0", sql[2]);
            Assert.Contains("@IUD_Flag=D @Mapping_ID=5", sql[3]);
            // The latest-group lookup reads the common database's group table, filtered by the
            // request's entity.
            string max = Lines("SELECT MAX(ID)")[0];
            Assert.Contains("SELECT MAX(ID) FROM PelroRioCommon..CurrencyPairGroup", max);
            Assert.Contains("WHERE Entity_ID = @EntityID @EntityID=7", max);
            Assert.Contains("InsertUpdateCurrencyPairMappingDetailsResult>true<", deleted);
        }

        [Fact]
        public void VerifyRejectCurrencyPairGroupMappingDetails_SendsEachMappingToTheChecker()
        {
            // MappingID is a serialized string array of b:string items. Each id produces one
            // checker call carrying the mode, action R, user and entity, and all calls run in one
            // transaction that is committed.
            var (status, body) = Call("VerifyRejectCurrencyPairGroupMappingDetails", "<Mode>M</Mode><VerifyRejectMode>R</VerifyRejectMode><EntityID>7</EntityID><UserID>chk</UserID>"
                + "<MappingID xmlns:b=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><b:string>5</b:string><b:string>6</b:string></MappingID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("VerifyRejectCurrencyPairGroupMappingDetailsResult>true<", body);
            Assert.Contains("USP_VerifiedRejectedCurrencyPairGroupMapping_CHECKER @Mode=M @VerifyRejectMode=R @UserID=chk @Entity_Id=7 @Mapping_ID=5", _b.SqlOutput);
            Assert.Contains("@Mapping_ID=6", _b.SqlOutput);
            Assert.Contains("COMMIT TRANSACTION", _b.SqlOutput);
        }
    }
}
