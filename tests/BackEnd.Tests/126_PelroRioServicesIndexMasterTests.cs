/*
 * Drives the index master SOAP service through the shared BackEnd fixture. Each test seeds table
 * rows, calls one operation, then checks the SOAP reply and the SQL text that the fixture
 * collected in SqlOutput. Call and SaveRow only build the address and the request XML, so every
 * test reads as seed, call, assert. The tests cover grid searches, duplicate look-ups, deletes,
 * saves of masters and fixings, chart data, and the uploads that write files. The BackEnd
 * collection makes xUnit run these tests one at a time alongside the other classes in that
 * collection, never in parallel with them.
 */
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>126_PelroRioServicesIndexMaster: the index master service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class IndexMasterTests
    {
        /// <summary>
        /// Declares the prefix a for the service's data contract namespace. Requests that carry
        /// contract objects put it on their outer element so that the a:-prefixed members resolve.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.IndexMaster.DataContract\"";
        /// <summary>
        /// Column list for seeded Index_Master rows. A colon gives a column's type, such as bigint,
        /// datetime or float; columns without one, such as IM_Index_Code, are left untyped.
        /// </summary>
        private const string Master = "IM_ID:bigint,IM_Index_Code,IM_Fixing_Lookup,IM_Fixing_Date_Time:datetime,IM_Default_Fixing:float,IM_Fixing_Current:float";
        private readonly BackEndFixture _b;

        public IndexMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Every operation goes to the IndexMaster endpoint of the 126 host under contract
        /// IIndexMaster. The tuple holds the HTTP status and the raw reply body.
        /// </summary>
        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("126_PelroRioServicesIndexMaster", "IndexMaster"), "IIndexMaster", operation, body);
        }

        /// <summary>
        /// Builds one IndexMasterSaveContracts element with ID 0, in which only the code, the
        /// look-up and the current fixing vary per test. Members stay in ordinal alphabetical order
        /// (CO_YN before Code, FX_YN before FixingDateTime), which is the data contract
        /// serializer's default member order, so each member is read.
        /// </summary>
        private static string SaveRow(string code, string lookup, string current)
        {
            return "<a:IndexMasterSaveContracts><a:CO_YN>N</a:CO_YN><a:Code>" + code + "</a:Code><a:EQ_YN>Y</a:EQ_YN><a:FX_YN>N</a:FX_YN><a:FixingDateTime>05-Mar-2027</a:FixingDateTime><a:Fixing_Current>" + current
                + "</a:Fixing_Current><a:Fixing_Default>1.5</a:Fixing_Default><a:Fixing_Lookup>" + lookup + "</a:Fixing_Lookup><a:Fixing_Source>BBG</a:Fixing_Source>"
                + "<a:Fixing_Underlying>SPX</a:Fixing_Underlying><a:ID>0</a:ID><a:IH_OptionCut>NY10</a:IH_OptionCut><a:IR_YN>N</a:IR_YN><a:UserID>ops</a:UserID></a:IndexMasterSaveContracts>";
        }

        [Fact]
        public void GetIndexMasterGridData_FiltersByTheSearchKindAndMapsTheRows()
        {
            // One row whose values follow the Master column order; IM_ID 3 and the current fixing
            // 4100.25 are both expected back in the reply.
            _b.Rows("Index_Master", Master, "3,SPX,SPX Index,2027-03-05,1.5,4100.25");

            // The part of strIndexCode before the colon picks the search kind, and the rest
            // becomes @toSearch. Here BLC:SPX searches IM_Fixing_Lookup with LIKE for SPX, and
            // strFilter is appended inside AND ( ... ).
            var (status, body) = Call("GetIndexMasterGridData", "<strIndexCode>BLC:SPX</strIndexCode><strFilter>Applicable_To_EQ_YN = 'Y'</strFilter>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IM_ID>3<", body);
            Assert.Contains("IM_Fixing_Current>4100.25<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND IM_Fixing_Lookup like '%' + @toSearch + '%'", sql);
            Assert.Contains("AND (  Applicable_To_EQ_YN = 'Y' )", sql);
            Assert.Contains("@toSearch=SPX", sql);
        }

        [Fact]
        public void GetIndexMasterGridData_ByNote_SelectsTheIndicesOfTheNotesAttributes()
        {
            // With the prefix NM, the value 77 is compared with ND.Note_Master_Id instead of going
            // through a LIKE. No rows are seeded, because only the SQL is checked.
            var (status, body) = Call("GetIndexMasterGridData", "<strIndexCode>NM:77</strIndexCode><strFilter></strFilter>");

            Assert.True(200 == (int)status, body);
            // SqlOutput lists each parameter as @name=value after the statement text, so one
            // string matches both the SQL and its bound value.
            Assert.Contains("AND ND.Note_Master_Id =@toSearch)  ORDER BY IM_Index_Code @toSearch=77", _b.SqlOutput);
        }

        [Fact]
        public void GetIndexMasterDataForDuplicate_FindsTheCode()
        {
            // Two codes are seeded, and the reply must hold NKY but not SPX, so only the code
            // asked for comes back.
            _b.Rows("Index_Master", "IM_Index_Code", "SPX", "NKY");

            var (status, body) = Call("GetIndexMasterDataForDuplicate", "<strIndexCode>NKY</strIndexCode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IM_Index_Code>NKY<", body);
            Assert.DoesNotContain(">SPX<", body);
        }

        [Fact]
        public void DeleteIndexMasterDetails_DeletesTheIndexAndItsHistory()
        {
            // One IM_ID deletes from both Index_Master and Index_History, with 8 bound in both
            // statements, and the reply is true.
            var (status, body) = Call("DeleteIndexMasterDetails", "<strIM_ID>8</strIM_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteIndexMasterDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("FROM  PelroRioCommon..Index_Master  WHERE IM_ID IN(@strIM_ID) @strIM_ID=8", sql);
            Assert.Contains("FROM  PelroRioCommon..Index_History  WHERE IH_IM_ID IN(@strIM_ID) @strIM_ID=8", sql);
        }

        [Fact]
        public void SaveIndexMasterDetails_UpdatesAKnownIndexAndAddsTheDaysFixing()
        {
            // The existing index has IM_ID 5 and the look-up "SPX Index".
            _b.Rows("INDEX_MASTER", "IM_ID:int,IM_INDEX_CODE,IM_FIXING_LOOKUP", "5,SPX,SPX Index");
            // The only history row has IH_ID 40, so the day's fixing is expected under 41. That
            // row's IH_IM_ID is 9, not the saved index 5, yet 40 is still the base for the next
            // ID.
            _b.Rows("INDEX_HISTORY", "IH_ID:int,IH_IM_ID:int", "40,9");

            // BlbChkd true makes the save match on IM_FIXING_LOOKUP instead of the code. Although
            // the sent code is X, the row with the look-up "SPX Index" is found and updated as
            // @ID=5.
            var (status, body) = Call("SaveIndexMasterDetails", "<oIndexMasterSaveContracts " + Dc + ">" + SaveRow("X", "SPX Index", "4100") + "</oIndexMasterSaveContracts><BlbChkd>true</BlbChkd>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveIndexMasterDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE IM_FIXING_LOOKUP = 'SPX Index'", sql);
            Assert.Contains("SET IM_Fixing_Source=@Fixing_Source", sql);
            Assert.Contains("@Fixing_Current=4100", sql);
            Assert.Contains("@ID=5", sql);
            // The day's first fixing goes into the history under the next IH_ID.
            Assert.Contains("41,  @ID,@FixingDateTime,@Fixing_Current,@UserID", sql);
        }

        [Fact]
        public void SaveIndexMasterDetails_InsertsANewIndexWithItsFirstFixing()
        {
            // Only IM_ID 6 exists, and IsIdentity 0 marks IM_ID as no identity column, so the new
            // index is expected under 7 (6 + 1).
            _b.Rows("INDEX_MASTER", "IM_ID:int,IM_INDEX_CODE", "6,NKY");
            _b.Rows("COLUMNPROPERTY", "IsIdentity:int", "0");

            // BlbChkd false makes the existence check match on the code HSI. No row has that code,
            // so an insert follows, with an empty look-up and a current fixing of 0.
            var (status, body) = Call("SaveIndexMasterDetails", "<oIndexMasterSaveContracts " + Dc + ">" + SaveRow("HSI", "", "0") + "</oIndexMasterSaveContracts><BlbChkd>false</BlbChkd>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveIndexMasterDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE IM_INDEX_CODE = 'HSI'", sql);
            // IM_ID is no identity: the next one is given; a current fixing of 0 is stored empty, with no look-up column.
            Assert.Contains("..Index_Master( IM_ID,   IM_Index_Code,    IM_Fixing_Source,IM_Fixing_Date_Time", sql);
            Assert.Contains("7,  @Code,@Fixing_Source,@FixingDateTime,@Fixing_Default ,'' ,getdate()", sql);
        }

        [Fact]
        public void GetIndexHistoryGridData_ReadsTheFixingsOfTheIndexInTheRange()
        {
            // Typed history columns. IH_IM_ID 5 matches the strTag sent below, and IH_ID 40 is
            // expected back in the reply.
            _b.Rows("Index_History", "IH_Fixing_Date:datetime,IH_Fixing_Value,IH_Updated_At:datetime,IH_Updated_By,IH_ID:bigint,IH_IM_ID", "2027-03-05,4100.25,2027-03-05,ops,40,5");

            // strTag carries the IM_ID; the three values are bound as @strTag, @strfrom_date and
            // @strto_date.
            var (status, body) = Call("GetIndexHistoryGridData", "<strTag>5</strTag><from_date>01-Mar-2027</from_date><to_date>31-Mar-2027</to_date>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IH_Fixing_Value>4100.25<", body);
            Assert.Contains("IH_ID>40<", body);
            Assert.Contains("@strTag=5 @strfrom_date=01-Mar-2027 @strto_date=31-Mar-2027", _b.SqlOutput);
        }

        [Fact]
        public void DeleteIndexHistoryDetails_DeletesTheFixing()
        {
            var (status, body) = Call("DeleteIndexHistoryDetails", "<strIH_ID>40</strIH_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteIndexHistoryDetailsResult>true<", body);
            Assert.Contains("Where IH_ID IN(@strIH_ID) @strIH_ID=40", _b.SqlOutput);
        }

        [Fact]
        public void SaveIndexHistoryData_SendsTheFixingsToTheImport()
        {
            // One fixing with ID 0 for IM_ID 5. EntityID 31 becomes @EntityId of
            // Usp_IndexMasterImport.
            var (status, body) = Call("SaveIndexHistoryData", "<oIndexHistorySaveContracts " + Dc + "><a:IndexHistorySaveContracts><a:FixingDate>05-Mar-2027</a:FixingDate>"
                + "<a:FixingValue>4100.25</a:FixingValue><a:ID>0</a:ID><a:IM_ID>5</a:IM_ID><a:UserID>ops</a:UserID></a:IndexHistorySaveContracts></oIndexHistorySaveContracts><EntityID>31</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveIndexHistoryDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("Usp_IndexMasterImport @EntityId=31 @UDT_IndexMaster=[TVP", sql);
            // The table-valued row lists the fixing date, value, user, ID and IM_ID. This order
            // differs from the XML element order, in which ID and IM_ID come before UserID.
            Assert.Contains("05-Mar-2027, 4100.25, ops, 0, 5", sql);
            // The common database name travels as a parameter and is not written into the
            // statement text.
            Assert.Contains("@PelroRio_Common=PelroRioCommon", sql);
        }

        [Fact]
        public void GetDataForChart_ReadsTheFixingsInDateOrder()
        {
            // Chart rows carry only the fixing date and value columns.
            _b.Rows("Index_History", "IH_Fixing_Date:datetime,IH_Fixing_Value", "2027-03-05,4100.25");

            var (status, body) = Call("GetDataForChart", "<IH_IM_ID>5</IH_IM_ID><from_date>01-Mar-2027</from_date><to_date>31-Mar-2027</to_date>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("IH_Fixing_Value>4100.25<", body);
            // The ordering uses the alias 'Date', ascending.
            Assert.Contains("ORDER BY 'Date' asc", _b.SqlOutput);
        }

        [Fact]
        public void UpdateIndexMasterValue_SetsTheLatestFixingOnTheIndex()
        {
            // IM_ID and User_ID are bound as @strTag and @UserID, and the statement sets
            // IM_FIXING_CURRENT from @FIXING_VALUE.
            var (status, body) = Call("UpdateIndexMasterValue", "<IM_ID>5</IM_ID><User_ID>ops</User_ID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateIndexMasterValueResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET IM_FIXING_CURRENT = @FIXING_VALUE", sql);
            Assert.Contains("@strTag=5 @UserID=ops", sql);
        }

        /// <summary>GenerateFilesFromByte and GenerateFilesFromByteIndHst write the upload inside the folder (a name leading out of it is refused), then need an OLE DB provider that is not set here.</summary>
        [Fact]
        public void GenerateFiles_WriteTheUploadThenStopWithoutAnOleDbProvider()
        {
            // The upload folder lies one level below DataFolder, so a name that climbs one level
            // would land directly in DataFolder; the last assertion checks exactly there.
            string folder = Path.Combine(_b.DataFolder, "upload126");
            Directory.CreateDirectory(folder);
            // The setting's third field, 31, is the same entity that the calls send as ientity.
            _b.Settings("DOCGEN_TEMP_PATH," + folder + ",31,");

            // Both calls are expected to end with status 500 after the write, so the files left on
            // disk are what the assertions inspect.
            var (status, _) = Call("GenerateFilesFromByte", "<FileData>AQID</FileData><ientity>31</ientity><name>idx</name>");
            var (status2, _) = Call("GenerateFilesFromByteIndHst", "<ientity>31</ientity><FileData>BAU=</FileData><name>hst</name>");
            // The reply is ignored; only the absence of escape.xlsx in DataFolder is checked.
            Call("GenerateFilesFromByte", "<FileData>AQID</FileData><ientity>31</ientity><name>../escape</name>");

            Assert.Equal(500, (int)status);
            Assert.Equal(500, (int)status2);
            // Each file is named after the name argument plus .xlsx and holds the FileData
            // content.
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "idx.xlsx")));
            Assert.Equal(new byte[] { 4, 5 }, File.ReadAllBytes(Path.Combine(folder, "hst.xlsx")));
            Assert.False(File.Exists(Path.Combine(_b.DataFolder, "escape.xlsx")));
        }
    }
}
