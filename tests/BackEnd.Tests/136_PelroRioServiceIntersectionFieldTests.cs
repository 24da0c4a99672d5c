/*
 * Drives the intersection field master service through SOAP calls to the test host, then checks
 * both the reply and the SQL the service produced. Each test seeds table rows through the fixture,
 * calls one operation through Call, and asserts on the status, the reply text and SqlOutput. Field
 * builds the list items that the insert operation takes.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>136_PelroRioServiceIntersectionField: the intersection field master service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class IntersectionFieldMasterTests
    {
        /// <summary>
        /// Binds the prefix a used by every element Field writes; the insert test puts it on the
        /// struct_Mapping start tag so those elements resolve to the data contract namespace.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.Intersection_Field_Master.DataContract\"";
        private const string Table = "UCP_Intersection_Field_Master";
        private readonly BackEndFixture _b;

        public IntersectionFieldMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Every operation goes to the same hosted endpoint and contract, so a test supplies only
        /// the operation name and its parameter elements.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("136_PelroRioServiceIntersectionField", "IntersectionFieldMaster"), "I_IntersectionFieldMaster", operation, body);
        }

        /// <summary>
        /// The display name carries an apostrophe so the insert test can check that it reaches SQL
        /// doubled; Misc2, Misc3 and Misc5 are sent as empty elements and come out as empty
        /// strings.
        /// </summary>
        private static string Field(long id, string name)
        {
            return "<a:DC_Insert_IntersectionFieldMaster><a:sID>" + id + "</a:sID><a:sFieldName>" + name + "</a:sFieldName><a:sDisplayName>O'Neil</a:sDisplayName>"
                + "<a:sActiveYN>Y</a:sActiveYN><a:sMisc1>tab</a:sMisc1><a:sMisc2/><a:sMisc3/><a:sMisc4>m4</a:sMisc4><a:sMisc5/><a:sDocDealEvent>EV</a:sDocDealEvent></a:DC_Insert_IntersectionFieldMaster>";
        }

        [Fact]
        public void DB_GetInterSectionGridData_MapsTheRows()
        {
            _b.Rows(Table, "UCIF_Id:bigint,UCIF_Field_Name,UCIF_Display_Name,UCIF_Misc3:bigint", "3,Notional,Notional Amount,9");

            var (status, body) = Call("DB_GetInterSectionGridData", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UCIF_Id>3<", body);
            Assert.Contains("UCIF_Display_Name>Notional Amount<", body);
            Assert.Contains("UCIF_Misc3>9<", body);
        }

        [Fact]
        public void DB_GetInterSectionGrid_Misc2Data_ListsTheTabs()
        {
            // Only the row whose Misc1 is tab should come back; the field row proves the filter,
            // which is also checked as text in SqlOutput.
            _b.Rows(Table, "Field_Name,UCIF_Display_Name,UCIF_Misc1", "Tab1,Tab One,tab", "Fld,Field,field");

            var (status, body) = Call("DB_GetInterSectionGrid_Misc2Data", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UCIF_Field_Name", body);
            Assert.Contains("UCIF_Display_Name>Tab One<", body);
            Assert.DoesNotContain(">Field<", body);
            Assert.Contains("where UCIF_Misc1='tab'", _b.SqlOutput);
        }

        [Fact]
        public void DB_GetCommonDataValues_AnswersTheValuesOfTheType()
        {
            _b.Rows("Common_Data", "Data_Type,Data_Value", "UCPTab,Pricing", "Other,Nope");

            var (status, body) = Call("DB_GetCommonDataValues", "<sDataType>UCPTab</sDataType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>Pricing<", body);
            Assert.DoesNotContain("Nope", body);
        }

        [Fact]
        public void Check_InterField_IsTrueOnlyForAnExistingId()
        {
            _b.Rows(Table, "UCIF_ID:bigint,UCIF_Field_Name", "4,Strike");

            // Id 4 is seeded and id 5 is not, so the same call must answer true and then false.
            var (_, found) = Call("Check_InterField", "<ID>4</ID>");
            var (_, missing) = Call("Check_InterField", "<ID>5</ID>");

            Assert.Contains("Check_InterFieldResult>true<", found);
            Assert.Contains("Check_InterFieldResult>false<", missing);
        }

        [Fact]
        public void DB_Insert_IntersectionFieldMaster_UpdatesAnExistingIdAndInsertsNewOnes()
        {
            // Only id 7 exists, so item 7 is updated, while -1 and 8, which match no row, are both
            // inserted and no UPDATE for id 8 may appear.
            _b.Rows(Table, "UCIF_ID:bigint,UCIF_Field_Name", "7,Old");

            var (status, body) = Call("DB_Insert_IntersectionFieldMaster", "<struct_Mapping " + Dc + ">" + Field(7, "Upd") + Field(-1, "New") + Field(8, "Gone") + "</struct_Mapping>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_IntersectionFieldMasterResult>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("SET UCIF_Field_Name ='Upd'", sql);
            Assert.Contains("WHERE UCIF_Id = 7", sql);
            // The VALUES list puts DocDealEvent before Misc4, so EV comes before m4 although Field
            // writes them the other way round; line breaks are flattened so the check holds
            // however the statement is wrapped.
            Assert.Contains("VALUES ( 'New','O''Neil','Y' ,'tab','','','EV','m4','')", sql.Replace("\n", " ").Replace("\r", ""));
            Assert.Contains("'Gone'", sql);
            Assert.DoesNotContain("UCIF_Id = 8", sql);
            Assert.DoesNotContain("UCIF_ID = '-1'", sql);
        }

        [Fact]
        public void DB_Delete_IntersectionField_DeletesTheIdsOfTheList()
        {
            // The list holds a quoted id with spaces, a non-number and a plain id: the quotes and
            // spaces are dropped and x is left out, giving IN(12,7).
            var (status, body) = Call("DB_Delete_IntersectionField", "<strDisplayName> '12' ,x,7</strDisplayName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Delete_IntersectionFieldResult>true<", body);
            Assert.Contains("where UCIF_ID IN(12,7)", _b.SqlOutput);
        }
    }
}
