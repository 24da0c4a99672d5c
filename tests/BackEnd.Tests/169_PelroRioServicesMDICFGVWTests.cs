using Xunit;

namespace BackEnd.Tests
{
    /// <summary>169_PelroRioServicesMDICFGVW: the MDI configuration viewer service (MDICFGVW), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MDICFGVWTests
    {
        private const string Settings = "Setting_Id,Config_Name,Current_Value,Updated_By,Updated_At";
        private readonly BackEndFixture _b;

        public MDICFGVWTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("169_PelroRioServicesMDICFGVW", "MDICFGVW"), "IMDICFGVW", operation, body);
            return ((int)status, answer);
        }

        // Every job opens the Diagnostics database as the alt user (PelroRioAlt_Accessor), whose password is read from the file
        // that the INI's ReadFilePathName/PelroRio_Value_Alt names: the host's settings name none (see 076), so the accessor
        // refuses the empty password before any procedure is called.
        // DB_Get_Config_System and DB_Get_No_Of_Config_System answer the accessor's failure as a fault.
        [Fact]
        public void SettingsReads_FaultWithoutTheAltUsersPasswordFile()
        {
            _b.Rows("USP_DBGetConfigSystem", Settings, "3,RetentionDays,30,admin,2026-01-02");

            var (status, all) = Call("DB_Get_Config_System", "");
            var (criteriaStatus, found) = Call("DB_Get_No_Of_Config_System", "<I_Criteria>Alert</I_Criteria>");

            Assert.True(status == 500, all);
            Assert.Contains("s:Fault", all);
            Assert.True(criteriaStatus == 500, found);
            Assert.DoesNotContain("USP_DBGet", _b.SqlOutput);
        }

        [Fact]
        public void DB_Update_Config_System_AnswersFalseWithoutTheAltUsersPasswordFile()
        {
            var (status, body) = Call("DB_Update_Config_System", "<I_Setting_Id>4</I_Setting_Id><I_Config_Value>N</I_Config_Value><I_Updated_By>ops</I_Updated_By><I_Updated_At>2026-03-04</I_Updated_At>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Update_Config_SystemResult>false<", body);
            Assert.DoesNotContain("USP_DBUpdateConfigSystem", _b.SqlOutput);
        }
    }
}
