/*
 * Tests the product schedule SOAP service: template and rule-code lists, note-master dates, a
 * paged and filtered schedule read with its count, row update and delete, and a bulk import. The
 * constructor clears the fixture's seeded rows, and xUnit builds the class once per test, so each
 * test begins with only the rows it seeds itself. Each test then calls an operation through Call
 * and checks the answer and the SQL gathered in SqlOutput. Filter builds the four date bounds, and
 * empty values exercise the service's open-range defaults.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>196_PelroRioServiceProductSchedule: the product schedule service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ProductScheduleTests
    {
        private const string Ns = "http://schemas.datacontract.org/2004/07/PelroRio.Service.Product_Schedule";
        private readonly BackEndFixture _b;

        public ProductScheduleTests(BackEndFixture b)
        {
            _b = b;
            // The DoesNotContain checks on rule codes and dates depend on the tables holding only
            // this test's rows.
            _b.ClearRows();
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            // All operations go to the Product_Schedule endpoint under the IProduct_Schedule
            // contract.
            var (status, answer) = _b.Soap(_b.Address("196_PelroRioServiceProductSchedule", "Product_Schedule"), "IProduct_Schedule", operation, body);
            return ((int)status, answer);
        }

        /// <summary>
        /// One value serves as both the from and the to of each range, so an empty argument blanks
        /// a whole range.
        /// </summary>
        private static string Filter(string fixFrom, string settleFrom)
        {
            return "<fromDateFixing>" + fixFrom + "</fromDateFixing><toDateFixing>" + fixFrom + "</toDateFixing><fromDateSettlement>" + settleFrom
                + "</fromDateSettlement><toDateSettlement>" + settleFrom + "</toDateSettlement>";
        }

        // The template names of all templates and of a product's note master.
        [Fact]
        public void TemplateNames_AllOrTheProducts()
        {
            // The same seeded names answer both the distinct-name query and the note-master query
            // for one product, so the two calls differ only in their SQL.
            _b.Rows("Template_Master", "Template_Name", "Autocall", "Twin Win");

            var (status, all) = Call("fillDropDownTemplateName", "");
            var (_, one) = Call("fillTemplateName", "<productID>7</productID>");

            Assert.True(status == 200, all);
            Assert.Contains("Template_Name>Autocall<", all);
            Assert.Contains("Template_Name>Twin Win<", all);
            Assert.Contains("Template_Name>Autocall<", one);
            string sql = _b.SqlOutput;
            Assert.Contains("select distinct(Template_Name) from PelroRioCommon..Template_Master", sql);
            Assert.Contains("nm.Note_Master_Id = @productID", sql);
            Assert.Contains("@productID=7", sql);
        }

        // Product 0 lists the rule codes of every product; another only its own (PS_NM_Id).
        [Fact]
        public void RuleCodes_AllProductsOrTheOnesOwn()
        {
            // PS_NM_Id is the owning product: product 0 asks for every row, and product 5 for CPN
            // only.
            _b.Rows("Product_Schedule", "PS_NM_Id:int,PS_TSM_Code", "5,CPN", "6,KO");

            var (status, all) = Call("fillDropDownRuleCode", "<productID>0</productID>");
            var (_, own) = Call("fillDropDownRuleCode", "<productID>5</productID>");

            Assert.True(status == 200, all);
            Assert.Contains("PS_TSM_Code>CPN<", all);
            Assert.Contains("PS_TSM_Code>KO<", all);
            Assert.Contains("PS_TSM_Code>CPN<", own);
            // KO belongs to product 6, so it must be left out for product 5.
            Assert.DoesNotContain("KO", own);
        }

        // The trade and maturity dates of the product's note master.
        [Fact]
        public void FillDate_GivesTheNoteMastersDates()
        {
            // Two note masters with different dates; product 4 must get only its own dates and not
            // product 3's maturity date.
            _b.Rows("note_master", "Note_Master_Id:int,Trade_Date:datetime,Maturity_Date:datetime", "3,2026-01-05,2027-01-05", "4,2026-02-01,2028-02-01");

            var (status, body) = Call("fillDate", "<productID>4</productID>");

            Assert.True(status == 200, body);
            Assert.Contains("Trade_Date>2026-02-01T00:00:00<", body);
            Assert.Contains("Maturity_Date>2028-02-01T00:00:00<", body);
            Assert.DoesNotContain("2027-01-05", body);
        }

        // A page of the schedule: the offset from the page number, the filters' flags and the open date range where none is given.
        [Fact]
        public void GetTable_FetchesThePageOfTheFilters()
        {
            // PS_Fixing_Date is seeded as text, so it comes back exactly as written.
            _b.Rows("USP_Fetch_Product_Schedule", "PS_Id:bigint,PS_NM_Id:bigint,Template_Name,PS_TSM_Code,PS_Fixing_Date,PS_Active_YN",
                "11,5,Autocall,CPN,05-Jan-2027,Y");

            // Empty fixing bounds, one settlement date, an empty rule code, deactivated rows
            // included, processed rows excluded, page 3 at 20 rows per page.
            var (status, body) = Call("getTable", Filter("", "01-Jan-2027") + "<templateName>Autocall</templateName><ruleCode></ruleCode>"
                + "<NMID>5</NMID><deactivated>true</deactivated><processed>false</processed><rowsPerPage>20</rowsPerPage><pageNumber>3</pageNumber>");

            Assert.True(status == 200, body);
            Assert.Contains("PS_Id>11<", body);
            Assert.Contains("Template_Name>Autocall<", body);
            Assert.Contains("PS_Fixing_Date>05-Jan-2027<", body);
            string sql = _b.SqlOutput;
            // Offset worked through: (3 − 1) × 20 = 40. The empty fixing range widens to the open
            // bounds, the empty rule code becomes ALL, and true and false become Y and N.
            Assert.Contains("USP_Fetch_Product_Schedule @NMID=5 @fromDateFixing=01-Jan-1800 @toDateFixing=31-Dec-9999 @fromDateSettlement=01-Jan-2027 @toDateSettlement=01-Jan-2027 @templateName=Autocall @ruleCode=ALL @rowsPerPage=20 @Offset=40 @ifIncludeDeactivated=Y @ifInlcudeProcessed=N", sql);
        }

        // No rows: no page (nil).
        [Fact]
        public void GetTable_NoRowsGivesNil()
        {
            // Page 1 at 10 rows with rule KO and no seeded rows; the deactivated and processed
            // flags are left out of the body.
            var (status, body) = Call("getTable", Filter("", "") + "<ruleCode>KO</ruleCode><NMID>5</NMID><rowsPerPage>10</rowsPerPage><pageNumber>1</pageNumber>");

            Assert.True(status == 200, body);
            // An empty read answers a nil result element rather than an empty list.
            Assert.Contains("nil=\"true\"", body);
            Assert.DoesNotContain("PS_Id", body);
            // Page 1 gives offset (1 − 1) × 10 = 0.
            Assert.Contains("@ruleCode=KO @rowsPerPage=10 @Offset=0", _b.SqlOutput);
        }

        // The count of the filters' records, from the procedure's count column.
        [Fact]
        public void GetCountOfRecords_ReadsTheCount()
        {
            // The count is read from a single int column named count.
            _b.Rows("USP_Get_Total_Count_Product_Schedule", "count:int", "42");

            var (status, body) = Call("getCountOfRecords", Filter("02-Jan-2027", "") + "<ruleCode>CPN</ruleCode><NMID>5</NMID><deactivated>false</deactivated><processed>true</processed>");

            Assert.True(status == 200, body);
            Assert.Contains("getCountOfRecordsResult>42<", body);
            // Here fixing has a date and settlement is empty, the reverse of getTable, so the
            // settlement bounds get the open-range default; false and true map to N and Y.
            Assert.Contains("USP_Get_Total_Count_Product_Schedule @NMID=5 @fromDateFixing=02-Jan-2027 @toDateFixing=02-Jan-2027 @fromDateSettlement=01-Jan-1800 @toDateSettlement=31-Dec-9999 @ruleCode=CPN @ifIncludeDeactivated=N @ifInlcudeProcessed=Y", _b.SqlOutput);
        }

        // The delete and the update of a row by its id; an update without accrual dates clears them.
        [Fact]
        public void DeleteAndUpdate_ChangeTheRowOfTheId()
        {
            var (status, deleted) = Call("deleteRowFromProductSchedule", "<PS_ID>11</PS_ID>");
            // Empty accrual dates make the update take the statement that writes null accrual
            // dates instead of binding them.
            var (_, updated) = Call("updateRowInProductSchedule", "<PS_ID>12</PS_ID><ruleCode>KO</ruleCode><fixingDate>05-Jan-2027</fixingDate>"
                + "<settlementDate>07-Jan-2027</settlementDate><accrualStartDate></accrualStartDate><accrualEndDate></accrualEndDate><ifActive>N</ifActive>");
            // With both accrual dates given, the update binds them as @accrualStartDate and
            // @accrualEndDate.
            var (_, accrued) = Call("updateRowInProductSchedule", "<PS_ID>13</PS_ID><ruleCode>KO</ruleCode><fixingDate>05-Jan-2027</fixingDate>"
                + "<settlementDate>07-Jan-2027</settlementDate><accrualStartDate>01-Jan-2027</accrualStartDate><accrualEndDate>31-Jan-2027</accrualEndDate><ifActive>Y</ifActive>");

            Assert.True(status == 200, deleted);
            Assert.Contains("deleteRowFromProductScheduleResult>true<", deleted);
            Assert.Contains("updateRowInProductScheduleResult>true<", updated);
            Assert.Contains("updateRowInProductScheduleResult>true<", accrued);
            string sql = _b.SqlOutput;
            Assert.Contains("Delete from PelroRioCommon..Product_Schedule with (rowlock)", sql);
            Assert.Contains("Where PS_Id = @PS_ID", sql);
            Assert.Contains("@PS_ID=11", sql);
            Assert.Contains("PS_Accrual_StartDate = null", sql);
            Assert.Contains("@PS_ID=12 @ruleCode=KO @fixingDate=05-Jan-2027 @settlementDate=07-Jan-2027", sql);
            Assert.Contains("PS_Accrual_StartDate = @accrualStartDate", sql);
            Assert.Contains("@accrualStartDate=01-Jan-2027 @accrualEndDate=31-Jan-2027 @ifActive=Y", sql);
        }

        // The imported rows go to the procedure as one table-valued parameter; no rows import nothing.
        [Fact]
        public void InsertFromImportExcel_SendsTheRowsOrNothing()
        {
            // One imported row in the UDT_Schema contract; the TVP assertion shows PS_TSM_Id and
            // PS_NM_Id as its first values.
            string row = "<d:UDT_Schema><d:PS_TSM_Id>2</d:PS_TSM_Id><d:PS_NM_Id>5</d:PS_NM_Id><d:PS_Fixing_Date>2027-01-05T00:00:00</d:PS_Fixing_Date>"
                + "<d:PS_Settlement_Date>2027-01-07T00:00:00</d:PS_Settlement_Date><d:PS_Status>N</d:PS_Status><d:PS_Active_YN>Y</d:PS_Active_YN>"
                + "<d:PS_Accrual_StartDate>2027-01-01T00:00:00</d:PS_Accrual_StartDate><d:PS_Accrual_EndDate>2027-01-31T00:00:00</d:PS_Accrual_EndDate>"
                + "<d:PS_Created_AT>2026-12-14T00:00:00</d:PS_Created_AT><d:PS_Updated_AT>2026-12-14T00:00:00</d:PS_Updated_AT><d:PS_TSM_Code>CPN</d:PS_TSM_Code></d:UDT_Schema>";

            var (status, body) = Call("insertFromImportExcel", "<AppUser>ops</AppUser><dt xmlns:d=\"" + Ns + "\">" + row + "</dt><productID>5</productID>");
            // An empty dt answers false, and the last assertion shows that no call for product 6
            // is made.
            var (_, none) = Call("insertFromImportExcel", "<AppUser>ops</AppUser><dt/><productID>6</productID>");

            Assert.True(status == 200, body);
            Assert.Contains("insertFromImportExcelResult>true<", body);
            Assert.Contains("insertFromImportExcelResult>false<", none);
            string sql = _b.SqlOutput;
            // The note-master id comes from productID, and the rows arrive as one table-valued
            // parameter.
            Assert.Contains("UCP_InsertProductSchedule_CSharpRuleEngine @NoteMasterID=5 @UDT_RuleScehdule=[TVP: (2, 5, ", sql);
            // AppUser is bound as @CreatedBy, the mode is fixed at SCHAMD, and the row ends with a
            // 0 after the code that the payload does not set.
            Assert.Contains("CPN, 0)] @CreatedBy=ops @InsertUpdateMode=SCHAMD", sql);
            Assert.DoesNotContain("@NoteMasterID=6", sql);
        }
    }
}
