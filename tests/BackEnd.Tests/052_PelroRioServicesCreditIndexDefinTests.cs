/*
 * Checks the SOAP-hosted credit index definition service through the shared BackEnd collection
 * fixture: a test seeds result rows for a procedure, calls one operation through Call, then checks
 * both the SOAP answer and the SQL text the fixture recorded. Reads and table-valued saves are
 * each one theory over four operations. CheckDuplicate and ImportDataDateDetails call the same
 * operation twice with a different seeded output, to reach both of their answers.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>052_PelroRioServicesCreditIndexDefin: the credit index definition service (CreditIndexDefination), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CreditIndexDefinationTests
    {
        /// <summary>
        /// Binds prefix a to the contract namespace; the a: elements in Definition, Dates and the
        /// import rows only resolve when a wrapping element carries this declaration.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.CreditIndexDefination\"";
        private readonly BackEndFixture _b;

        public CreditIndexDefinationTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // Builds the address from the part and service names, sends the operation on the
            // ICreditIndexDefination contract, and answers the HTTP status with the raw response
            // body.
            return _b.Soap(_b.Address("052_PelroRioServicesCreditIndexDefin", "CreditIndexDefination"), "ICreditIndexDefination", operation, body);
        }

        /// <summary>
        /// The reads that return their procedure's rows: GetCreditIndexDefination, getunderlyings, getunderlyings_datedetails,
        /// GetCreditIndexDateDetails.
        /// </summary>
        [Theory]
        [InlineData("GetCreditIndexDefination", "usp_Get_All_Credit_Index_Defination", "id:int,underlyings,createdAt:datetime", "4,ITRAXX,2026-03-05 00:00:00", "underlyings>ITRAXX<")]
        [InlineData("getunderlyings", "usp_GetUnderlyings_For_Credit_Index_Definition", "underlyingCode,underlyingID:int", "CDX,12", "underlyingID>12<")]
        [InlineData("getunderlyings_datedetails", "usp_GetUnderlyings_For_Credit_Index_Definition_Datedetails", "underlyingCode,underlyingLongname", "CDX,CDX North America", "underlyingLongname>CDX North America<")]
        [InlineData("GetCreditIndexDateDetails", "usp_Get_Credit_Index_Defination_DateDetails", "ID,Tenor,Note:datetime", "9,5Y,2031-06-20 00:00:00", "Note>2031-06-20T00:00:00")]
        public void Read_AnswersItsProceduresRows(string operation, string procedure, string header, string row, string expected)
        {
            // The header names the columns, with an optional :type after a name, and the row gives
            // one value per column in that order, e.g. "9,5Y,…" against "ID,Tenor,Note:datetime".
            _b.Rows(procedure, header, row);

            var (status, body) = Call(operation, "");

            // The body is the assertion message, so an error answer shows its text instead of just
            // a wrong status.
            Assert.True(200 == (int)status, body);
            // Each expected fragment starts at a closing element name, so it matches whatever
            // namespace prefix the answer uses; the datetime one also leaves off the trailing "<",
            // so any text after the seconds still matches.
            Assert.Contains(expected, body);
            Assert.Contains("EXEC " + procedure, _b.SqlOutput);
        }

        /// <summary>
        /// The recorded TVP row starts with id, assetDefID, noOfComponent and underlyings (4, 31,
        /// 125, then the underlying), then has eight columns this XML does not set, shown as 0,
        /// then updatedBy, closeTime and openTime.
        /// </summary>
        private const string Definition = "<a:UDT_Update_Credit_Index_Definition><a:assetDefID>31</a:assetDefID><a:closeTime>17:00</a:closeTime><a:id>4</a:id>"
            + "<a:noOfComponent>125</a:noOfComponent><a:openTime>08:00</a:openTime><a:underlyings>ITRAXX</a:underlyings><a:updatedBy>ops</a:updatedBy></a:UDT_Update_Credit_Index_Definition>";

        /// <summary>
        /// In the recorded row a NULL sits between Underlying and Tenor, for a column this XML does
        /// not set.
        /// </summary>
        private const string Dates = "<a:CreditIndexDateDetails><a:ID>9</a:ID><a:Underlying>CDX</a:Underlying><a:Tenor>5Y</a:Tenor><a:Note>2031-06-20T00:00:00</a:Note>"
            + "</a:CreditIndexDateDetails>";

        /// <summary>
        /// The saves that send their rows as a table-valued parameter to one procedure: UpdateCreditIndexDefinition,
        /// InsertCreditIndexDefinition, UpdateCreditIndexDateDetails, InsertCreditIndexDateDetails.
        /// </summary>
        [Theory]
        [InlineData("UpdateCreditIndexDefinition", "objUpdatedvalue", Definition, "usp_Update_Credit_Index_Definition @dataForUpdation=[TVP", "(4, 31, 125, ITRAXX, 0, 0, 0, 0, 0, 0, 0, 0, ops, 17:00, 08:00)")]
        [InlineData("InsertCreditIndexDefinition", "objNewData", Definition, "usp_InsertData_Credit_Index_Definition @dataForInsertion=[TVP", "(4, 31, 125, ITRAXX,")]
        [InlineData("UpdateCreditIndexDateDetails", "objUpdatedvalue", Dates, "usp_Update_Credit_Index_DateDetails @dataForUpdation=[TVP", "(9, CDX, NULL, 5Y, 2031-06-20T00:00:00,")]
        [InlineData("InsertCreditIndexDateDetails", "objNewData", Dates, "usp_Insert_Credit_Index_DateDetails @dataForInsertion=[TVP", "(9, CDX, NULL, 5Y,")]
        public void Save_SendsTheRowsToItsProcedure(string operation, string parameter, string rows, string call, string row)
        {
            // The rows go inside an element named after the operation's parameter (objUpdatedvalue
            // for updates, objNewData for inserts), which carries the Dc declaration.
            var (status, body) = Call(operation, "<" + parameter + " " + Dc + ">" + rows + "</" + parameter + ">");

            Assert.True(200 == (int)status, body);
            Assert.Contains(operation + "Result>true<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(call, sql);
            // The row is searched for only after this operation's call, so a matching row from
            // another statement can't satisfy it; the Contains above must pass first, since a
            // missing call gives IndexOf -1 and Substring would throw.
            Assert.Contains(row, sql.Substring(sql.IndexOf(call)));
        }

        [Fact]
        public void CheckDuplicate_PermitsOnlyANonZeroOutput()
        {
            // Seeding the same procedure again before the second call changes its output from 3 to
            // 0, giving one true and one false answer for identical arguments.
            _b.Rows("usp_Check_duplicate_Credit_Index_Definition", "outputID:int", "3");
            var (_, permitted) = Call("CheckDuplicate", "<underlyingCode>CDX</underlyingCode><underlyingID>12</underlyingID>");
            _b.Rows("usp_Check_duplicate_Credit_Index_Definition", "outputID:int", "0");
            var (_, refused) = Call("CheckDuplicate", "<underlyingCode>CDX</underlyingCode><underlyingID>12</underlyingID>");

            Assert.Contains("CheckDuplicateResult>true<", permitted);
            Assert.Contains("CheckDuplicateResult>false<", refused);
            Assert.Contains("usp_Check_duplicate_Credit_Index_Definition @underlyingCode=CDX @underlyingID=12", _b.SqlOutput);
        }

        [Fact]
        public void ImportDataDateDetails_ReportsTheImportOrTheDuplicatePair()
        {
            // The import rows and the UserID are sibling elements of the operation body; only
            // dtImport needs the Dc declaration.
            string rows = "<dtImport " + Dc + "><a:ImportDateDetails><a:Note>2031-06-20T00:00:00</a:Note><a:SwapDefault>2031-06-20T00:00:00</a:SwapDefault>"
                + "<a:SwapMax>2031-06-20T00:00:00</a:SwapMax><a:Tenor>5Y</a:Tenor><a:UnderlyingLongname>CDX NA</a:UnderlyingLongname></a:ImportDateDetails></dtImport><UserID>ops</UserID>";
            // An output of 1 answers the success message, and 0 answers the duplicate Index-Tenor
            // message.
            _b.Rows("usp_Import_CreditIndex_DateDetails", "output:int", "1");
            var (_, imported) = Call("ImportDataDateDetails", rows);
            _b.Rows("usp_Import_CreditIndex_DateDetails", "output:int", "0");
            var (_, duplicate) = Call("ImportDataDateDetails", rows);

            Assert.Contains(">Data Imported Successfully!<", imported);
            Assert.Contains(">Record with same Index-Tenor pair are not permitted<", duplicate);
            Assert.Contains("usp_Import_CreditIndex_DateDetails @dataForImport=[TVP", _b.SqlOutput);
            // In the recorded TVP row the long name comes first, then the tenor, then the date.
            Assert.Contains("(CDX NA, 5Y, 2031-06-20T00:00:00", _b.SqlOutput);
            Assert.Contains("@UserID=ops", _b.SqlOutput);
        }

        [Fact]
        public void DeleteData_DeletesTheDateDetailsRowById()
        {
            var (status, body) = Call("DeleteData", "<Id>9</Id>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteDataResult>true<", body);
            // The recorded text shows the delete's WHERE clause on the table followed by the bound
            // value 9.
            Assert.Contains("..Credit_Index_Definition_DateDetails where ID = @Id @ID=9", _b.SqlOutput);
        }
    }
}
