using Xunit;

namespace BackEnd.Tests
{
    /// <summary>193_PelrorioServicePriceProviderEmai: the price provider e-mail setup service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PriceProviderEmailSetupTests
    {
        private const string Table = "PP_ID:int,PP_CODE,PP_Name,PP_Priority,PP_ActiveYN,PP_Email_To";
        private readonly BackEndFixture _b;

        public PriceProviderEmailSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("193_PelrorioServicePriceProviderEmai", "PriceProviderEmailSetup"), "IPriceProviderEmailSetup", operation, body);
            return ((int)status, answer);
        }

        private static string Setup()
        {
            return "<PriceSetup xmlns:d=\"http://schemas.datacontract.org/2004/07/Pelrorio.Service.PriceProviderEmailSetup\"><d:Code>C1</d:Code>"
                + "<d:PP_CODE>BNK</d:PP_CODE><d:PP_ConsiderForBestPriceYN>Y</d:PP_ConsiderForBestPriceYN><d:PP_Email_To>fx@bnk.test</d:PP_Email_To>"
                + "<d:PP_ID>3</d:PP_ID><d:PP_Priority>2</d:PP_Priority><d:PP_Updated_By>ops</d:PP_Updated_By></PriceSetup>";
        }

        // All providers; the active ('Y') and deactivated ('N') lists; a row of another flag is only in the first.
        [Fact]
        public void Reads_ListAllOrTheRowsOfTheirActiveFlag()
        {
            _b.Rows("Price_Provider", Table, "1,BNK,Bank,1,Y,fx@bnk.test", "2,OLD,Old,2,N,o@old.test", "3,NEW,New,3,P,n@new.test");

            var (status, all) = Call("GetPriceProviderDetails", "");
            var (_, active) = Call("Active_GetPriceProviderDetails", "");
            var (_, deactive) = Call("Deactive_GetPriceProviderDetails", "");

            Assert.True(status == 200, all);
            Assert.Contains("PP_CODE>BNK<", all);
            Assert.Contains("PP_Email_To>o@old.test<", all);
            Assert.Contains("PP_CODE>NEW<", all);
            Assert.Contains("PP_CODE>BNK<", active);
            Assert.DoesNotContain("OLD", active);
            Assert.DoesNotContain("NEW", active);
            Assert.Contains("PP_CODE>OLD<", deactive);
            Assert.DoesNotContain("BNK", deactive);
            Assert.Contains("FROM PelroRioCommon..Price_Provider with(nolock)", _b.SqlOutput);
        }

        // The insert and the update send the contract's values to their procedures (best price as @PP_BestPriceYN).
        [Fact]
        public void InsertAndUpdate_SendTheProviderToTheirProcedures()
        {
            var (status, inserted) = Call("Insert_Update_PriceProviderDeatils", Setup());
            var (_, updated) = Call("Update_PriceProviderDeatils", Setup());

            Assert.True(status == 200, inserted);
            Assert.Contains("Insert_Update_PriceProviderDeatilsResult>true<", inserted);
            Assert.Contains("Update_PriceProviderDeatilsResult>true<", updated);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_Price_Provider @PP_ID=3 @PP_CODE=BNK", sql);
            Assert.Contains("@PP_BestPriceYN=Y @Code=C1", sql);
            Assert.Contains("@PP_Email_To=fx@bnk.test", sql);
            Assert.Contains("usp_Update_Price_Provider @PP_ID=3", sql);
            Assert.Contains("@PP_Updated_By=ops", sql);
        }

        // Deletion, activation and deactivation of a provider by its id, the last two stamping who and when.
        [Fact]
        public void DeleteActivateDeactivate_ChangeTheRowOfTheId()
        {
            var (status, deleted) = Call("Delete_PriceProviderDetails", "<PP_ID>3</PP_ID>");
            var (_, activated) = Call("ActivateYN_Flag", "<PP_Updated_At>2026-12-14</PP_Updated_At><PP_Updated_By>ops</PP_Updated_By><PP_ID>4</PP_ID>");
            var (_, deactivated) = Call("DeactivateYN_Flag", "<PP_Updated_At>2026-12-15</PP_Updated_At><PP_Updated_By>ops</PP_Updated_By><PP_ID>5</PP_ID>");

            Assert.True(status == 200, deleted);
            Assert.Contains("Delete_PriceProviderDetailsResult>true<", deleted);
            Assert.Contains("ActivateYN_FlagResult>true<", activated);
            Assert.Contains("DeactivateYN_FlagResult>true<", deactivated);
            string sql = _b.SqlOutput;
            Assert.Contains("DELETE FROM PelroRioCommon..Price_Provider WHERE PP_ID = @PP_ID", sql);
            Assert.Contains("@PP_ID=3", sql);
            Assert.Contains("SET PP_ActiveYN = 'Y'", sql);
            Assert.Contains("@PP_Updated_At=2026-12-14 @PP_Updated_By=ops @PP_ID=4", sql);
            Assert.Contains("SET PP_ActiveYN = 'N'", sql);
            Assert.Contains("@PP_ID=5", sql);
        }

        // The duplicate check asks, leaving out the provider's own id, for another provider of the code or priority (trimmed);
        // none found answers "false". (The stand-in answers no rows to the IF EXISTS batch, so only this answer is reached.)
        [Fact]
        public void CheckDuplicate_NoOtherProviderAnswersFalse()
        {
            var (status, body) = Call("Check_Duplicate", "<PP_Priority> 2 </PP_Priority><PP_CODE> BNK </PP_CODE><PP_ID>3</PP_ID>");

            Assert.True(status == 200, body);
            Assert.Contains("Check_DuplicateResult>false<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("WHERE PP_ID <> @PP_ID", sql);
            Assert.Contains("@PP_ID=3 @PP_CODE=BNK @PP_Priority=2", sql);
        }
    }
}
