using Xunit;

namespace BackEnd.Tests
{
    /// <summary>172_PelroRioServicesMGRExport: the migration export service (MGRExport, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    [ClearRowsAfterTest]
    public class MGRExportTests
    {
        private const string CommonData = "Data_Type,Data_Value,Misc1,Misc2,Misc3,COMMONDATA_ID:int";
        private readonly BackEndFixture _b;

        public MGRExportTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("172_PelroRioServicesMGRExport", "MGRExport"), "IMGRExport", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void ReadOrgCode_Product_OneTime_ReadsTheBulkPaymentInjectionRows()
        {
            _b.Rows("Common_Data", CommonData, "Bulk_Payment_Injection_Upload,ORG7,,,,1", "Pledge_Import_Parameters,P:N:G,,,,2");

            var (status, body) = Call("ReadOrgCode_Product_OneTime", "");

            Assert.True(status == 200, body);
            Assert.Contains("Data_Value>ORG7<", body);
            Assert.DoesNotContain("P:N:G", body);
        }

        [Fact]
        public void BOProcessing_CommonData_ReadsTheRowsOfTheTemplateCode()
        {
            _b.Rows("Common_Data", CommonData, "Bulk_Payment_Injection_Upload,ORG7,,,,1", "Pledge_Import_Parameters,P:N:G,m1,m2,m3,2");

            var (status, body) = Call("BOProcessing_CommonData", "<template_code>Pledge_Import_Parameters</template_code>");

            Assert.True(status == 200, body);
            Assert.Contains("Data_Value>P:N:G<", body);
            Assert.Contains("Misc3>m3<", body);
            Assert.DoesNotContain("ORG7", body);
        }

        // Family: AUMComputation (usp_Insert_Daily_AUM, no arguments) and TrailerFeeComputation (the business date and login).
        [Fact]
        public void Computations_RunTheirProcedures()
        {
            var (aumStatus, aum) = Call("AUMComputation", "");
            var (feeStatus, fee) = Call("TrailerFeeComputation", "<LoginID>ops</LoginID>");

            Assert.True(aumStatus == 200, aum);
            Assert.Contains("AUMComputationResult>true<", aum);
            Assert.True(feeStatus == 200, fee);
            Assert.Contains("TrailerFeeComputationResult>true<", fee);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Insert_Daily_AUM", sql);
            Assert.Contains("@LoginID=ops", sql);
        }

        // The procedure's and view's definitions by dbo.GetObjectDefinition, and the data script of USP_Generate_Script_MPG's
        // outputs, each under its heading, keyed by their file paths.
        [Fact]
        public void MPGExportScripts_GivesTheScriptsByTheirPaths()
        {
            _b.Rows("GetObjectDefinition", "Definition", "CREATE THING");
            _b.Rows("USP_Generate_Script_MPG", "deleteSQL,ParentSQL,WorkflowSQL,ButtonSQL,ButtonUserMappingSQL,CodeUserMappingSQL,FilterMetadataSQL,MetadataSQL,ZoomSQL",
                "DELETE X,P,W,B,BU,CU,FM,M,ZOOM Z");

            var (status, body) = Call("MPGExportScripts", "<BPLMCode>BP1</BPLMCode><spName>usp_A</spName><viewName>vw_A</viewName>");

            Assert.True(status == 200, body);
            Assert.Contains(@"\Stored Procedure\usp_A.sql</", body);
            Assert.Contains(@"\View\vw_A.sql</", body);
            Assert.Contains(@"\Data script\BP1.sql</", body);
            Assert.Contains("CREATE THING", body);
            Assert.Matches(@"DELETE SQL-+\s+DELETE X\s+-+", body);
            Assert.Matches(@"ZOOM MASTER SQL-+\s+ZOOM Z\s+-+", body);
            Assert.Contains("Db_Successful", body);
            Assert.Contains("@BPLM_CODE=BP1", _b.SqlOutput);
        }

        // With nothing pending, the migration batches answer true and the auto-pledge batch false, having created nothing.
        [Fact]
        public void Batches_WithNothingPending_CreateNothing()
        {
            var (cdStatus, cd) = Call("Migration_Cpn_Mat_CD", "<UserID>ops</UserID>");
            var (tbStatus, tb) = Call("Migration_Mat_TBills", "<UserID>ops</UserID>");
            var (apStatus, ap) = Call("AutoPledgeSecurities", "<sTransactionCode>PLEDGEOUT-SHR</sTransactionCode><sUserId>ops</sUserId>");

            Assert.True(cdStatus == 200 && tbStatus == 200 && apStatus == 200, cd + tb + ap);
            Assert.Contains("Migration_Cpn_Mat_CDResult>true<", cd);
            Assert.Contains("Migration_Mat_TBillsResult>true<", tb);
            Assert.Contains("AutoPledgeSecuritiesResult>false<", ap);
            string sql = _b.SqlOutput;
            Assert.Contains("USP_RIS_CD_Migration", sql);
            Assert.Contains("USP_RIS_TBills_Migration", sql);
            Assert.Contains("@Mode=SELECT", sql);
            Assert.DoesNotContain("USP_Update_processData", sql);
        }

        // Only the two pledge-out codes are taken; a customer without holdings in the facility pledges nothing.
        [Fact]
        public void PledgeUnpledgeSecurities_AnswersFalseForAnotherCodeOrNoHoldings()
        {
            const string Args = "<sCustomerId>C1</sCustomerId><sFacilityType>MAIN</sFacilityType><sTransactionCode>{0}</sTransactionCode><sUserId>ops</sUserId><lEntityId>1</lEntityId><sEntityName>E</sEntityName>";

            var (_, other) = Call("PledgeUnpledgeSecurities", string.Format(Args, "PLEDGEIN-SHR"));
            Assert.Contains("PledgeUnpledgeSecuritiesResult>false<", other);
            Assert.DoesNotContain("USP_Fill_CustomerHolding", _b.SqlOutput);

            var (_, none) = Call("PledgeUnpledgeSecurities", string.Format(Args, "PLEDGEOUT-SHR"));
            Assert.Contains("PledgeUnpledgeSecuritiesResult>false<", none);
            Assert.Contains("@Portfolio_Name=MAIN", _b.SqlOutput);
        }
    }
}
