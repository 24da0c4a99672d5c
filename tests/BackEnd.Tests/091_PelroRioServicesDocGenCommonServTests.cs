/*
 * Exercises the DocGen common data SOAP service through the shared back-end fixture. Each test
 * seeds the rows a table should answer, calls one operation through Call, and then checks both the
 * SOAP answer and the SQL the service logged. The read tests check how seeded columns are mapped
 * into the answer. The write tests build their argument with Data and check how each value lands
 * in the generated SQL.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>091_PelroRioServicesDocGenCommonServ: the DocGen common data service (CommonServices, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DocGenCommonServicesTests
    {
        /// <summary>
        /// Shared fixture, handed in by xUnit through the BackEnd collection; it hosts the
        /// services, seeds rows and exposes the logged SQL.
        /// </summary>
        private readonly BackEndFixture _b;

        public DocGenCommonServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends one SOAP operation to the CommonServices endpoint of service 091 under contract
        /// ICommonServices, and turns the HTTP status into an int so assertions can compare it with
        /// 200.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("091_PelroRioServicesDocGenCommonServ", "CommonServices"), "ICommonServices", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// Builds the docGenCommonData argument in the data contract namespace. cdID and
        /// CommonDataID are always 1 and entityName is always E, so only the type, value, entity id
        /// and old value vary between tests.
        /// </summary>
        private static string Data(string type, string value, int entity, string old) =>
            "<docGenCommonData xmlns:d='http://schemas.datacontract.org/2004/07/PelroRio.Services.DocGen.CommonServices'>"
            + "<d:dataType>" + type + "</d:dataType><d:dataValue>" + value + "</d:dataValue><d:cdID>1</d:cdID><d:CommonDataID>1</d:CommonDataID>"
            + "<d:entityId>" + entity + "</d:entityId><d:entityName>E</d:entityName><d:dataValueOld>" + old + "</d:dataValueOld></docGenCommonData>";

        [Fact]
        public void GetDocGenCommonData_MapsTheRowsOfTheDocGenTypes()
        {
            // Seeds one Common_data row with ENTITY_ID typed int and every other column as text;
            // each seeded column must come back under its contract name.
            _b.Rows("Common_data", "DATA_TYPE,DATA_VALUE,CD_ID,COMMONDATA_ID,ENTITY_ID:int,ENTITY_NAME,DATA_VALUE_OLD", "DocGenDataType,Amount,7,9,3,HK,Amt");

            var (status, body) = Call("GetDocGenCommonData", "");

            Assert.True(status == 200, body);
            Assert.Contains("dataValue>Amount<", body);
            Assert.Contains("entityId>3<", body);
            Assert.Contains("entityName>HK<", body);
            Assert.Contains("dataValueOld>Amt<", body);
            // The read is a joined query, so the logged SQL carries a LEFT JOIN.
            Assert.Contains("LEFT JOIN", _b.SqlOutput);
        }

        [Fact]
        public void GetDocGenDataTypes_ListsTheTypes()
        {
            _b.Rows("Common_data", "DATA_TYPE", "DocGenTransactionType");

            var (status, body) = Call("GetDocGenDataTypes", "");

            Assert.True(status == 200, body);
            Assert.Contains("dataType>DocGenTransactionType<", body);
            Assert.Contains("SELECT DISTINCT DATA_TYPE", _b.SqlOutput);
        }

        [Fact]
        public void GetConfigData_ReadsTheDocGenSettings()
        {
            _b.Rows("Config_Settings", "Setting_Id:int,Setting_Name,Default_Value,Setting_Level,Created_By,Created_At:datetime",
                "4,TemplatePath,/tmp,E,admin,2026-01-02");

            var (status, body) = Call("GetConfigData", "");

            Assert.True(status == 200, body);
            Assert.Contains("Setting_Name>TemplatePath<", body);
            // The date-only seed comes back as a full date-time with a midnight time part.
            Assert.Contains("Created_At>2026-01-02T00:00:00<", body);
            // Only the docgen section of Config_Settings is read.
            Assert.Contains("Setting_Section='docgen'", _b.SqlOutput);
        }

        [Fact]
        public void AddDocGenCommonData_TrimsAndEscapesAndAddsTheOldValueOnlyWhenGiven()
        {
            // The type and the value are padded, and the value holds a single quote, so the INSERT
            // shows both trimming and quote doubling.
            var (status, body) = Call("AddDocGenCommonData", Data(" DocGenDataType ", " O'Neil ", 2, "Old"));
            // This second call has an empty old value, so its INSERT must end right after the
            // entity id.
            Call("AddDocGenCommonData", Data("DocGenDataType", "Rate", 2, ""));

            Assert.True(status == 200, body);
            Assert.Contains("AddDocGenCommonDataResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("'DocGenDataType', 'O''Neil', 2", sql);
            Assert.Contains(", 'Old')", sql);
            // The pattern allows whitespace before the closing parenthesis but no further value
            // after the entity id 2.
            Assert.Matches(@"'DocGenDataType', 'Rate', 2\s*\)", sql);
        }

        [Fact]
        public void UpdateDocGenCommonData_SetsTheValueOfTheTypeAndEntity()
        {
            var (status, body) = Call("UpdateDocGenCommonData", Data("DocGenDataType", "New", 4, ""));

            Assert.True(status == 200, body);
            // The entity id is sent as a number but written into the WHERE clause as the quoted
            // literal '4'.
            Assert.Matches(@"DATA_VALUE = 'New'\s+WHERE\s+DATA_TYPE = 'DocGenDataType'\s+AND ENTITY_ID = '4'", _b.SqlOutput);
        }

        // The row of the given CommonData_ID is updated, not every row of the type and entity.
        [Fact]
        public void UpdateDocGenCommonData_UpdatesOnlyTheGivenRow()
        {
            var (status, body) = Call("UpdateDocGenCommonData", Data("DocGenDataType", "New", 4, "Amt"));

            Assert.True(status == 200, body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND COMMONDATA_ID = @CommonDataID", sql);
            // Data always sends CommonDataID 1, so the parameter is logged with that value.
            Assert.Contains("@CommonDataID=1", sql);
        }

        [Fact]
        public void DeleteDocGenCommonData_FiltersTheEntityOnlyWhenNotZero()
        {
            // Entity 0 means no entity filter, so this DELETE must not mention ENTITY_ID at all.
            Call("DeleteDocGenCommonData", Data("DocGenDataType", "A", 0, ""));
            Assert.DoesNotContain("ENTITY_ID", _b.SqlOutput);

            var (status, body) = Call("DeleteDocGenCommonData", Data("DocGenDataType", "A", 6, ""));

            Assert.True(status == 200, body);
            Assert.Contains("AND ENTITY_ID = '6'", _b.SqlOutput);
        }
    }
}
