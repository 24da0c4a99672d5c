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

        // Every job opens the Diagnostics database as the alt user (PelroRioAlt_Accessor), with the password in the file that the
        // host's settings name (ReadFilePathName/PelroRio_Value_Alt).
        // Family: DB_Get_Config_System and DB_Get_No_Of_Config_System (by the trimmed criteria) answer their procedure's rows.
        [Fact]
        public void SettingsReads_AnswerTheProceduresRows()
        {
            _b.Rows("USP_DBGetConfigSystem", Settings, "3,RetentionDays,30,admin,2026-01-02");
            _b.Rows("USP_DBGetNoOfConfigSystem", Settings, "4,AlertMail,Y,ops,2026-01-03");

            var (status, all) = Call("DB_Get_Config_System", "");
            var (criteriaStatus, found) = Call("DB_Get_No_Of_Config_System", "<I_Criteria> Alert </I_Criteria>");

            Assert.True(status == 200, all);
            Assert.Contains("Config_Name>RetentionDays<", all);
            Assert.True(criteriaStatus == 200, found);
            Assert.Contains("Config_Name>AlertMail<", found);
            Assert.Contains("USP_DBGetNoOfConfigSystem @I_Criteria=Alert ", _b.SqlOutput);
        }

        [Fact]
        public void DB_Update_Config_System_SendsTheNewValue()
        {
            var (status, body) = Call("DB_Update_Config_System", "<I_Setting_Id>4</I_Setting_Id><I_Config_Value>N</I_Config_Value><I_Updated_By>ops</I_Updated_By><I_Updated_At>2026-03-04</I_Updated_At>");

            Assert.True(status == 200, body);
            Assert.Contains("DB_Update_Config_SystemResult>true<", body);
            Assert.Contains("USP_DBUpdateConfigSystem @Setting_Id=4 @Config_Value=N @Updated_By=ops @Updated_At=2026-03-04", _b.SqlOutput);
        }
    }
}
