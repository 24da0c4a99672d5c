using Xunit;

namespace BackEnd.Tests
{
    /// <summary>254_Pelrorio's UCPCTL service (UCP_UCPCTL), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelrorioUCPCTLTests
    {
        private const string Part = "254_Pelrorio";
        private readonly BackEndFixture _b;

        public PelrorioUCPCTLTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void GetStaticAccessMatrixData_ReadsTheRowOfTheLoginGroupOrEntity()
        {
            Assert.Contains(_b.Address(Part, "UCP_UCPCTL"), _b.HostOutput);
            _b.Rows("UCP_Static_Access_Matrix", "DraftVisibility,SaveVisibility,USAM_DefaultHedgingType,USAM_LabelModuleText",
                "TRUE,FALSE,DEAL,Module");

            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetStaticAccessMatrixData",
                "<UserGroup>Dealers</UserGroup><LoginID>jdoe</LoginID><EntityID>7</EntityID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveVisibility>FALSE<", body);
            Assert.Contains("USAM_DefaultHedgingType>DEAL<", body);
            Assert.Contains("ORDER BY CASE USAM_Type WHEN 'Login' THEN 1 WHEN 'User Group' THEN 2 ELSE 3 END", _b.SqlOutput);
        }

        [Fact]
        public void TokenIDForDirectWFL_GivesTheNotesTokenAndZeroWithoutOne()
        {
            _b.Rows("Note_Master", "TI_ID:int", "4711");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "TokenIDForDirectWFL",
                "<noteMasterID>61</noteMasterID><fetchLatest>true</fetchLatest>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("TokenIDForDirectWFLResult>4711<", body);
            Assert.Contains("ORDER BY TI_ID DESC", _b.SqlOutput);

            _b.Rows("Note_Master", "TI_ID:int");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "TokenIDForDirectWFL",
                "<noteMasterID>62</noteMasterID><fetchLatest>false</fetchLatest>");
            Assert.Contains("TokenIDForDirectWFLResult>0<", body);
        }
    }
}
