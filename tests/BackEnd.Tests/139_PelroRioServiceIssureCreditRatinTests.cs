/*
 * Drives the issuer credit rating service over SOAP through the shared BackEnd fixture. Each test
 * gives the fixture rows, calls one operation with its XML parameters, and checks both the
 * response body and the SQL text the fixture gathered in SqlOutput. Call fixes the part, service
 * and contract names, so a test passes only an operation and its body. Rating builds the contract
 * fields that CheckDuplicate, insert and update all take. The suite is in the BackEnd xUnit
 * collection, so it shares one fixture with the other suites and does not run in parallel with
 * them.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>139_PelroRioServiceIssureCreditRatin: the issuer credit rating service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class IssureCreditRatingTests
    {
        /// <summary>
        /// Declares the a: prefix that every element from Rating uses, so each rating wrapper must
        /// carry Def for its a: fields to be well-formed XML.
        /// </summary>
        private const string Def = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.IssureCreditRatingV45\"";
        private readonly BackEndFixture _b;

        public IssureCreditRatingTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns the raw HTTP status and the response text; the asserts cast the status to int
        /// and pass the body as the failure message.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("139_PelroRioServiceIssureCreditRatin", "IssureCreditRating"), "I_IssureCreditRating", operation, body);
        }

        private static string Rating(string provider, string name)
        {
            // Fields are in alphabetical order, the default member order of a data contract. Only
            // the provider and long name vary; the rest are fixed, e.g. Issuer_Entity_ID 5 and
            // MoodysRating Aa2, which the parameter check in the insert test expects.
            return "<a:Calc_Agent>CA</a:Calc_Agent><a:FitchRating>A+</a:FitchRating><a:Guarantor>GU</a:Guarantor><a:IssuerLongName>" + name
                + "</a:IssuerLongName><a:Issuer_Entity_ID>5</a:Issuer_Entity_ID><a:MoodysRating>Aa2</a:MoodysRating><a:Price_Provider>" + provider
                + "</a:Price_Provider><a:RatingRefersTo>Issuer</a:RatingRefersTo><a:SnPRating>AA</a:SnPRating>";
        }

        [Fact]
        public void Fill_DataGrid_MapsTheRatingRows()
        {
            // Seeds one IssuerCreditRating row whose provider and long name the response must
            // echo.
            _b.Rows("IssuerCreditRating", "id,Price_Provider,MoodysRating,SnPRating,IssuerLongName", "3,BANKA,Aa1,AA+,Bank A Ltd");

            var (status, body) = Call("Fill_DataGrid", "<strIssuerbuyerEntity>1</strIssuerbuyerEntity><strAppUser>ops</strAppUser>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Price_Provider>BANKA<", body);
            Assert.Contains("IssuerLongName>Bank A Ltd<", body);
            // Checks that the grid reads the table directly, with NOLOCK and a two-dot database
            // prefix.
            Assert.Contains("..IssuerCreditRating IR WITH(NOLOCK)", _b.SqlOutput);
        }

        /// <summary>GetMoodysRating, GetSnPRating and GetFitchRating: the Common_Data values of their data type.</summary>
        [Fact]
        public void RatingLists_AreTheCommonDataValuesOfTheirType()
        {
            // One Common_Data row serves all three operations; only the Data_Type literal in each
            // query tells them apart.
            _b.Rows("Common_Data", "Data_Value", "Baa1");

            foreach (var (op, type) in new[] { ("GetMoodysRating", "EQC_Moodys_Rating"), ("GetSnPRating", "EQC_Snp_Rating"), ("GetFitchRating", "EQC_Fitch_Rating") })
            {
                var (status, body) = Call(op, "");
                Assert.True(200 == (int)status, body);
                Assert.Contains("Data_Value>Baa1<", body);
                // The type shows up as a quoted literal inside the query, not as a parameter.
                Assert.Contains("Data_Type = '" + type + "'", _b.SqlOutput);
            }
        }

        [Fact]
        public void GetProviders_AnswersTheProviderCodes()
        {
            _b.Rows("Price_Provider", "PP_ID,PP_CODE", "9,BANKB");

            var (status, body) = Call("GetProviders", "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("PP_CODE>BANKB<", body);
        }

        [Fact]
        public void Get_LoginEntity_FiltersByLoginIdAndName()
        {
            _b.Rows("VW_Entity_Mapped_To_Login", "entity_name,entity_id", "Entity One,1");

            var (status, body) = Call("Get_LoginEntity", "<LoginId>u1</LoginId><LoginName>Entity One</LoginName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("entity_id>1<", body);
            // Both filters go as parameters, which SqlOutput renders as @Name=value in order.
            Assert.Contains("@LoginId=u1 @LoginName=Entity One", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicate_QueriesByOperationType()
        {
            _b.Rows("IssuerCreditRating", "Price_Provider,IssuerLongName", "BANKC,Bank C");

            var (_, insert) = Call("CheckDuplicate", "<objDBIssuerCreditRating " + Def + ">" + Rating("BANKC", "Bank C") + "</objDBIssuerCreditRating><I_StrAppUser>ops</I_StrAppUser><operationType>I</operationType>");
            Assert.Contains("Price_Provider>BANKC<", insert);
            // For type I, a clash on either the provider or the long name counts as a duplicate.
            Assert.Contains("OR IssuerLongName=@IssuerName", _b.SqlOutput);
            var (_, update) = Call("CheckDuplicate", "<objDBIssuerCreditRating " + Def + ">" + Rating("BANKC", "Bank C") + "</objDBIssuerCreditRating><I_StrAppUser>ops</I_StrAppUser><operationType>U</operationType>");
            // For type U, the query adds a condition that leaves out rows with the same provider,
            // so the rating being updated is not matched against itself.
            Assert.Contains("Price_Provider <> @Price_Provider", _b.SqlOutput);
            // Rows are cleared so that BANKC can appear in the D answer only if the service itself
            // puts it there.
            _b.ClearRows();
            var (_, other) = Call("CheckDuplicate", "<objDBIssuerCreditRating " + Def + ">" + Rating("BANKC", "Bank C") + "</objDBIssuerCreditRating><I_StrAppUser>ops</I_StrAppUser><operationType>D</operationType>");
            // Any other operation type, here D, must issue no query on the table and echo no
            // rating.
            Assert.DoesNotContain("IssuerCreditRating", _b.SqlOutput);
            Assert.DoesNotContain("BANKC", other);
        }

        [Fact]
        public void InsertUpdateAndDelete_SendTheRatingAsParameters()
        {
            // Insert wraps the rating in objIssuerCreditRatingDB, while update and CheckDuplicate
            // use objDBIssuerCreditRating. Each element name has to match its operation's
            // parameter.
            var (_, ins) = Call("Insert_IssuerCreditRating", "<objIssuerCreditRatingDB " + Def + ">" + Rating("BANKD", "Bank D") + "</objIssuerCreditRatingDB><I_StrAppUser>ops</I_StrAppUser>");
            var (_, upd) = Call("Update_IssuerCreditRating", "<objDBIssuerCreditRating " + Def + ">" + Rating("BANKD", "Bank D") + "</objDBIssuerCreditRating><I_StrAppUser>ops2</I_StrAppUser>");
            var (_, del) = Call("Delete", "<ID>17</ID>");

            Assert.Contains("Insert_IssuerCreditRatingResult>true<", ins);
            Assert.Contains("Update_IssuerCreditRatingResult>true<", upd);
            Assert.Contains("DeleteResult>true<", del);
            // Checks that the first three fields go as parameters, in this order, with their
            // values unquoted.
            Assert.Contains("@Price_Provider=BANKD @Issuer_Entity_ID=5 @MoodysRating=Aa2", _b.SqlOutput);
            // ops2 differs from the insert's ops, so this proves the update sent its own user.
            Assert.Contains("@AppUser=ops2", _b.SqlOutput);
            Assert.Contains("WHERE ID = @ID", _b.SqlOutput);
            Assert.Contains("@ID=17", _b.SqlOutput);
        }

        /// <summary>An apostrophe goes as it is (it was doubled, though sent as a parameter, so the update missed the stored provider).</summary>
        [Fact]
        public void InsertAndUpdate_SendAnApostropheAsItIs()
        {
            // The apostrophe is in the long name on insert and in the provider on update, so both
            // fields are covered.
            Call("Insert_IssuerCreditRating", "<objIssuerCreditRatingDB " + Def + ">" + Rating("BANKE", "O'Neil Bank") + "</objIssuerCreditRatingDB><I_StrAppUser>ops</I_StrAppUser>");
            Call("Update_IssuerCreditRating", "<objDBIssuerCreditRating " + Def + ">" + Rating("BANK'F", "Bank F") + "</objDBIssuerCreditRating><I_StrAppUser>ops</I_StrAppUser>");

            string sql = _b.SqlOutput;
            // A single apostrophe is expected because parameter values need no SQL escaping.
            Assert.Contains("@IssuerLongName=O'Neil Bank @RatingRefersTo=Issuer", sql);
            Assert.Contains("@Price_Provider=BANK'F", sql);
        }
    }
}
