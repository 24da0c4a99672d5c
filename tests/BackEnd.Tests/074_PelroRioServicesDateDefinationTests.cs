/*
 * Tests the date definition SOAP service, which reads and writes the holiday settings of each date
 * mode and entity in NetQEN_HolidaySettings. Call posts one IDateDefinition operation and fails on
 * any status but 200. Item builds one DC_GetGridData_on_Load element with fixed holiday flags and
 * the given date mode, entity and Checkbx. Rows wraps items in the named list element with the
 * data contract namespace, and Row does so for a single item. The asserted SQL shows statements
 * built as text, with quotes doubled, entity ids quoted and entity 0 written as NULL.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>074_PelroRioServicesDateDefination: the date definition service (SOAP: the holiday settings of each date mode), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DateDefinationTests
    {
        private const string Part = "074_PelroRioServicesDateDefination";
        /// <summary>
        /// Columns seeded for NetQEN_HolidaySettings; EntityId is typed bigint and the rest stay
        /// text.
        /// </summary>
        private const string Settings = "DateMode,EntityId:bigint,entity_name,DCY_HOL,Direction";
        private readonly BackEndFixture _b;

        public DateDefinationTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "DateDefination"), "IDateDefinition", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // One grid row as the list given.
        private static string Row(string list, string mode, int entity, string checkbx)
        {
            return Rows(list, Item(mode, entity, checkbx));
        }

        // One grid row (every member is required, in order).
        private static string Item(string mode, int entity, string checkbx)
        {
            // The fixed flags fix the values list checked by the save tests: after the mode come
            // DCY Y, ACY N, LCY Y, GCY N, DCD N, Direction F, the entity, then LCY weekend Y,
            // weekend direction F, HCY N, USD Y, month end P and GCY in pair N; Checkbx is sent as
            // given, True or false.
            string row = "<d:DateMode>" + mode + "</d:DateMode><d:entity_name/><d:DCY_HOL>Y</d:DCY_HOL><d:ACY_HOL>N</d:ACY_HOL><d:LCY_HOL>Y</d:LCY_HOL><d:GCY_HOL>N</d:GCY_HOL>"
                + "<d:DCD_HOL>N</d:DCD_HOL><d:Direction>F</d:Direction><d:LCY_WeekEnd_HOL>Y</d:LCY_WeekEnd_HOL><d:WeekEnd_Direction>F</d:WeekEnd_Direction><d:HCY_HOL>N</d:HCY_HOL>"
                + "<d:USD_HOL>Y</d:USD_HOL><d:MonthEnd_Direction>P</d:MonthEnd_Direction><d:GCY_IN_Deal_Pair_HOL>N</d:GCY_IN_Deal_Pair_HOL><d:EntityId>" + entity + "</d:EntityId><d:Checkbx>" + checkbx + "</d:Checkbx>";
            return "<d:DC_GetGridData_on_Load>" + row + "</d:DC_GetGridData_on_Load>";
        }

        // The grid rows as the list given.
        private static string Rows(string list, params string[] items)
        {
            // params lets one call carry several grid rows, concatenated in the order given.
            return "<" + list + " xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DateDefination.DataContract\">" + string.Concat(items) + "</" + list + ">";
        }

        [Fact]
        public void Fill_EntityCmb_on_Load_ReadsTheActiveEntities()
        {
            // Only entities with ActiveYN Y come back, so the closed one is absent.
            _b.Rows("Entity_Master", "entity_id:bigint,entity_name,ActiveYN", "5,Asia,Y", "6,Closed,N");
            string body = Call("Fill_EntityCmb_on_Load", "");
            Assert.Contains("Entity_Id>5</", body);
            Assert.Contains("Entity_Name>Asia</", body);
            Assert.DoesNotContain("Closed", body);
        }

        // Entity 0 reads every entity's settings; another entity only its own.
        [Fact]
        public void Fill_DateDefGrid_on_Load_ReadsTheEntitysSettings()
        {
            _b.Rows("NetQEN_HolidaySettings", Settings, "T,5,Asia,Y,F", "V,6,Europe,N,B");
            string all = Call("Fill_DateDefGrid_on_Load", "<EntityId>0</EntityId>");
            Assert.Contains("entity_name>Asia</", all);
            Assert.Contains("entity_name>Europe</", all);
            string one = Call("Fill_DateDefGrid_on_Load", "<EntityId>5</EntityId>");
            Assert.Contains("DCY_HOL>Y</", one);
            Assert.DoesNotContain("Europe", one);
            // The entity filter is written into the SQL text with the id in quotes.
            Assert.Contains("where EntityId= '5'", _b.SqlOutput);
        }

        // A checked row is a duplicate when its date mode has settings for its entity (none: EntityID NULL); an unchecked one is never;
        // of several rows, any checked one.
        [Fact]
        public void ChkduplicateData_LooksForTheCheckedRowsSettings()
        {
            _b.Rows("NetQEN_HolidaySettings", Settings, "T,5,Asia,Y,F");
            // A checked row for entity 0 is looked up with EntityID is NULL rather than with an
            // entity id.
            Assert.Contains("ChkduplicateDataResult>true<", Call("ChkduplicateData", Row("I_Chkduplicate", "T", 0, "True")));
            Assert.Contains("Where DateMode='T' and EntityID is NULL", _b.SqlOutput);
            // Mode X has no settings, so even a checked row is no duplicate.
            Assert.Contains("ChkduplicateDataResult>false<", Call("ChkduplicateData", Row("I_Chkduplicate", "X", 5, "True")));
            // With Checkbx false the answer is false although mode T for entity 5 exists.
            Assert.Contains("ChkduplicateDataResult>false<", Call("ChkduplicateData", Row("I_Chkduplicate", "T", 5, "false")));
            // Both rows are checked; X finds nothing but T does, and one match is enough to make
            // the answer true.
            Assert.Contains("ChkduplicateDataResult>true<", Call("ChkduplicateData", Rows("I_Chkduplicate", Item("X", 5, "True"), Item("T", 5, "True"))));
        }

        // Settings that stand are updated, new ones inserted (entity 0 as NULL); an unchecked row saves nothing.
        [Fact]
        public void SaveData_UpdatesOrInsertsTheCheckedRow()
        {
            _b.Rows("NetQEN_HolidaySettings", Settings, "T,5,Asia,Y,F");
            Assert.Contains("SaveDataResult>true<", Call("SaveData", Row("I_Save", "T", 5, "True")));
            // The T row for entity 5 exists, so the save takes the update path, keyed by mode and
            // quoted entity.
            Assert.Contains("GCY_IN_Deal_Pair_HOL='N'  Where DateMode='T' and EntityID='5'", _b.SqlOutput);
            // Mode O'N for entity 0 is new; the insert doubles the quote and writes NULL in the
            // entity's place.
            Assert.Contains("SaveDataResult>true<", Call("SaveData", Row("I_Save", "O'N", 0, "True")));
            Assert.Contains("Values ('O''N','Y','N','Y','N','N','F',NULL,'Y','F','N','Y','P','N')", _b.SqlOutput);
            _b.ClearRows();
            // A single unchecked row answers false, and no statement on the settings table is run.
            Assert.Contains("SaveDataResult>false<", Call("SaveData", Row("I_Save", "T", 5, "false")));
            Assert.DoesNotContain("NetQEN_HolidaySettings", _b.SqlOutput);
        }

        // Each checked row of the grid is saved (updated or inserted); an unchecked one is not.
        [Fact]
        public void SaveData_SavesEveryCheckedRow()
        {
            _b.Rows("NetQEN_HolidaySettings", Settings, "T,5,Asia,Y,F");
            // X is unchecked and skipped, T for entity 5 exists and is updated, and N for entity 6
            // is new and inserted with the entity quoted as '6'.
            Assert.Contains("SaveDataResult>true<", Call("SaveData", Rows("I_Save", Item("X", 5, "false"), Item("T", 5, "True"), Item("N", 6, "True"))));
            string sql = _b.SqlOutput;
            Assert.Contains("GCY_IN_Deal_Pair_HOL='N'  Where DateMode='T' and EntityID='5'", sql);
            Assert.Contains("Values ('N','Y','N','Y','N','N','F','6','Y','F','N','Y','P','N')", sql);
            Assert.DoesNotContain("DateMode='X'", sql);
        }

        [Fact]
        public void Check_HolidaySettings_ReadsTheDateModesSettings()
        {
            _b.Rows("NetQEN_HolidaySettings", Settings, "T,5,Asia,Y,F", "V,6,Europe,N,B");
            // Only the V settings come back, matching the mode asked for.
            string body = Call("Check_HolidaySettings", "<DateMode>V</DateMode><EntityId>6</EntityId>");
            Assert.Contains("DateMode>V</", body);
            Assert.DoesNotContain("DateMode>T</", body);
        }

        [Fact]
        public void Delete_Data_DeletesTheDateModesSettings()
        {
            // No rows are seeded; the delete answers true and runs with a row lock hint, filtered
            // by date mode.
            Assert.Contains("Delete_DataResult>true<", Call("Delete_Data", "<DateMode>T</DateMode><EntityId>5</EntityId>"));
            Assert.Contains("NetQEN_HolidaySettings WITH(ROWLOCK)  where DateMode='T'", _b.SqlOutput);
        }
    }
}
