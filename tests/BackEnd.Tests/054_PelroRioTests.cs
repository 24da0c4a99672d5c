/*
 * Checks the SOAP currency cut-off service. Reads seed CurrencyCutOff or AssetDef rows and check
 * the answer and the query text. Saves build a queue of detail rows with Row and Queue, and check
 * that the rows go through one transaction: committed when all succeed, and rolled back with the
 * later row never written when one fails.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>054_PelroRio: the currency cut-off service (CurrencyCutOff), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CurrencyCutOffTests
    {
        private readonly BackEndFixture _b;

        public CurrencyCutOffTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Call(string operation, string body)
        {
            // Answers the HTTP status and the raw body without asserting anything, so the rollback
            // test can expect a 500.
            return _b.Soap(_b.Address("054_PelroRio", "CurrencyCutOff"), "ICurrencyCutOff", operation, body);
        }

        /// <summary>A cut-off row as the contract takes it (every member required, in order); a null Tod when tod is null.</summary>
        private static string Row(string id, string ccy, string tod)
        {
            // Every row gets Entity_Id 7, and Ccy_ID is the id with "1" appended as text, so id
            // "3" gives Ccy_ID 31, as the save test expects.
            return "<a:CurrencyCutOffDetail><a:ID>" + id + "</a:ID><a:Entity_Id>7</a:Entity_Id><a:Ccy>" + ccy + "</a:Ccy><a:ValueTodAllowed_YN>Y</a:ValueTodAllowed_YN>"
                + (tod == null ? "<a:Tod i:nil=\"true\"/>" : "<a:Tod>" + tod + "</a:Tod>") + "<a:ValueTomAllowed_YN>N</a:ValueTomAllowed_YN><a:Tom>15:00</a:Tom>"
                + "<a:Created_At>2026-03-05T00:00:00</a:Created_At><a:Created_By>mk</a:Created_By><a:Updated_At>2026-03-05T00:00:00</a:Updated_At>"
                + "<a:Updated_By>ops</a:Updated_By><a:Ccy_ID>" + id + "1</a:Ccy_ID></a:CurrencyCutOffDetail>";
        }

        private static string Queue(params string[] rows)
        {
            // Declares prefix a for the contract, and prefix i for the XML Schema instance
            // namespace that Row's i:nil needs; the rows are concatenated in the order given.
            return "<strAddQueue xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContract.Services.CurrencyCutOff\" "
                + "xmlns:i=\"http://www.w3.org/2001/XMLSchema-instance\">" + string.Concat(rows) + "</strAddQueue>";
        }

        [Fact]
        public void GetCurrencyCutOffDetail_AnswersTheEntitysRows()
        {
            // Two entities are seeded; the EntityID 7 call must answer the USD row only, and the
            // absence of EUR shows that entity 8's row was left out.
            _b.Rows("CurrencyCutOff", "ID:int,Entity_Id:bigint,Ccy,Tod,Created_At:datetime", "3,7,USD,11:00,2026-03-05 00:00:00", "4,8,EUR,10:00,2026-03-05 00:00:00");

            var (status, body) = Call("GetCurrencyCutOffDetail", "<EntityID>7</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Ccy>USD<", body);
            Assert.Contains("Tod>11:00<", body);
            Assert.DoesNotContain("EUR", body);
            // Contains matches the text exactly, including the double space before Order and the
            // bound value after it.
            Assert.Contains("WHERE Entity_Id = @EntityID  Order by Ccy asc @EntityID=7", _b.SqlOutput);
        }

        [Fact]
        public void GetCurrencyCutOffCurrencyCode_ListsTheActiveFXCurrencies()
        {
            _b.Rows("AssetDef", "ID:int,Code", "5,USD");

            var (status, body) = Call("GetCurrencyCutOffCurrencyCode", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Code>USD<", body);
            Assert.Contains("ID>5<", body);
            Assert.Contains("Where TypeMarket = 'FX'", _b.SqlOutput);
            Assert.Contains("AND ActivationFlag = 1", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicate_IsTrueOnlyWhenAnotherRowOfTheEntityHasTheCurrency()
        {
            _b.Rows("CurrencyCutOff", "ID:int,Entity_Id:bigint,Ccy", "3,7,USD");

            // The edited row's ID 4 differs from the seeded ID 3, so entity 7 finds USD taken; for
            // entity 8 no row matches, so the answer is false. The NOT IN clause keeps a row from
            // counting as its own duplicate.
            var (_, taken) = Call("CheckDuplicate", "<ID>4</ID><Ccy>USD</Ccy><EntityID>7</EntityID>");
            var (_, free) = Call("CheckDuplicate", "<ID>4</ID><Ccy>USD</Ccy><EntityID>8</EntityID>");

            Assert.Contains("CheckDuplicateResult>true<", taken);
            Assert.Contains("CheckDuplicateResult>false<", free);
            Assert.Contains("AND ID NOT IN (@ID)", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateCurrencyCutOff_SavesEveryRowInOneTransaction()
        {
            var (status, body) = Call("InsertUpdateCurrencyCutOff", Queue(Row("3", "USD", "11:00"), Row("4", "EUR", "10:00")));

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertUpdateCurrencyCutOffResult>true<", body);
            string sql = _b.SqlOutput;
            // Each Row member is passed as a named parameter in the procedure's order; @Ccy_ID=31
            // comes from Row appending "1" to id 3.
            Assert.Contains("USP_InsertUpdateCurrencyCutOff @ID=3 @EntityID=7 @Ccy=USD @ValueTodAllowed_YN=Y @Tod=11:00 @ValueTomAllowed_YN=N @Tom=15:00 @Ccy_ID=31 @CreatedBy=mk @UpdatedBy=ops", sql);
            Assert.Contains("@ID=4 @EntityID=7 @Ccy=EUR", sql);
            Assert.Contains("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void InsertUpdateCurrencyCutOff_RollsBackAllRowsWhenOneFails()
        {
            // The null Tod on the second row makes the save fail; the first row's call is recorded
            // and the second's never is, and the transaction ends in a rollback with no commit.
            var (status, body) = Call("InsertUpdateCurrencyCutOff", Queue(Row("3", "USD", "11:00"), Row("4", "EUR", null)));

            Assert.Equal(500, (int)status);
            string sql = _b.SqlOutput;
            Assert.Contains("@ID=3 @EntityID=7 @Ccy=USD", sql);
            Assert.DoesNotContain("@Ccy=EUR", sql);
            Assert.Contains("ROLLBACK TRANSACTION", sql);
            Assert.DoesNotContain("COMMIT TRANSACTION", sql);
        }

        [Fact]
        public void DeleteCurrencyCutOff_DeletesTheListedIdsOfTheEntity()
        {
            var (status, body) = Call("DeleteCurrencyCutOff", "<Id>5,9</Id><EntityID>7</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteCurrencyCutOffResult>true<", body);
            // The ids arrive as the single string "5,9" and are split in SQL on commas, so the
            // delete needs no parameter per id.
            Assert.Contains("Where ID in (select data from [PelroRioCommon].[dbo].[Split] (@Id, ','))   AND Entity_Id = @EntityID", _b.SqlOutput);
            Assert.Contains("@Id=5,9 @EntityID=7", _b.SqlOutput);
        }
    }
}
