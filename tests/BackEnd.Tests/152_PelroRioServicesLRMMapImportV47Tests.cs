/*
 * Drives the hosted LRMMapImport SOAP service. Each check operation is answered from the rows
 * seeded for its procedure, and the named parameters in the SQL show what was sent. The insert
 * operation answers true after running its procedure. Call fails the test on any status other than
 * 200 and returns only the body.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>152_PelroRioServicesLRMMapImportV47: the login-to-RM mapping import (LRMMapImport, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class LRMMapImportTests
    {
        private readonly BackEndFixture _b;

        public LRMMapImportTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string parameters)
        {
            // The status check sits here, so each test reads only the body.
            var (status, body) = _b.Soap(_b.Address("152_PelroRioServicesLRMMapImportV47", "LRMMapImport"), "ILRMMapImport", operation, parameters);
            Assert.True(200 == (int)status, body);
            return body;
        }

        [Fact]
        public void DB_Check_Exist_RM_MapsTheStaffRows()
        {
            // The procedure's row pairs an RM name with the staff ID S01 in Misc5.
            _b.Rows("USP_LRMMapImport_CheckExistRM", "DealerName,Misc5", "Bob Tan,S01");

            string body = Call("DB_Check_Exist_RM", "<strStaffId>S01</strStaffId>");

            Assert.Contains("DealerName>Bob Tan<", body);
            Assert.Contains("Misc5>S01<", body);
            Assert.Contains("USP_LRMMapImport_CheckExistRM @strStaffId=S01", _b.SqlOutput);
        }

        [Fact]
        public void DB_Check_Exist_Login_IsEmptyForAnUnknownLogin()
        {
            // Before any rows are seeded for the procedure, the answer has no L_Id element. After
            // seeding, the same kind of call finds jdoe.
            Assert.DoesNotContain("L_Id>", Call("DB_Check_Exist_Login", "<strLogin>zed</strLogin>"));
            _b.Rows("USP_LRMMapImport_CheckExistLogin", "L_Id", "jdoe");
            Assert.Contains("L_Id>jdoe<", Call("DB_Check_Exist_Login", "<strLogin>jdoe</strLogin>"));
        }

        [Fact]
        public void DB_Check_Exist_LoginRM_SendsThePair()
        {
            _b.Rows("USP_LRMMapImport_CheckExistLoginRM", "Login_Id,Staff_Id,RM_Name,Status", "jdoe,S01,Bob Tan,A");

            string body = Call("DB_Check_Exist_LoginRM", "<strLogin>jdoe</strLogin><strStaffId>S01</strStaffId>");

            Assert.Contains("RM_Name>Bob Tan<", body);
            Assert.Contains("Status>A<", body);
            // The SQL lists both parameters in the order they are passed, login first and then
            // staff ID.
            Assert.Contains("USP_LRMMapImport_CheckExistLoginRM @strLogin=jdoe @strStaffId=S01", _b.SqlOutput);
        }

        [Fact]
        public void DB_Insert_LoginRMMap_RunsTheInsertProcedure()
        {
            string body = Call("DB_Insert_LoginRMMap", "<strLogin>jdoe</strLogin><strRM>S01</strRM>");

            Assert.Contains("DB_Insert_LoginRMMapResult>true<", body);
            // The RM argument travels as @strRM.
            Assert.Contains("USP_LRMMapImport_Insert_LoginRMMap @strLogin=jdoe @strRM=S01", _b.SqlOutput);
        }
    }
}
