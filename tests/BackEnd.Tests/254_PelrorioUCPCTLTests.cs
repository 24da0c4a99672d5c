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

        [Fact]
        public void CheckAmendStatus_JoinsTheStatusAndTheBlockingUser()
        {
            _b.Rows("UCP_CheckAmendStatus", "Status,BlockingUser", "Locked,jdoe");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "CheckAmendStatus",
                "<iNoteMasterId>61</iNoteMasterId><Type>AMEND</Type><TokenId>9</TokenId><TranchOpenTime>2026-12-01T10:00:00</TranchOpenTime><iQueueID>3</iQueueID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckAmendStatusResult>Lockedjdoe<", body);
        }

        [Fact]
        public void Check_DCDDealSaveYN_IsTrueOnlyForY()
        {
            const string args = "<ProductID>1</ProductID><EntityID>7</EntityID><ProductCode>DCD</ProductCode><TemplateID>12</TemplateID><TemplateCode>DCD_T</TemplateCode><NoteMaster>61</NoteMaster>";
            _b.Rows("SaveRecordinDCDDealsYN", "SaveYN", "Y");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "Check_DCDDealSaveYN", args);
            Assert.True(200 == (int)status, body);
            Assert.Contains("Check_DCDDealSaveYNResult>true<", body);

            _b.Rows("SaveRecordinDCDDealsYN", "SaveYN", "N");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "Check_DCDDealSaveYN", args);
            Assert.Contains("Check_DCDDealSaveYNResult>false<", body);
        }

        [Fact]
        public void DB_Insert_Lock_Status_IsTrueOnlyWhenTheProcedureGivesARow()
        {
            _b.Rows("UCP_check_and_unlock_lock_status", "ObjectID,LoginId", "9,jdoe");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "DB_Insert_Lock_Status",
                "<inttokenID>9</inttokenID><sUserId>jdoe</sUserId><sHostName>pc1</sHostName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Lock_StatusResult>true<", body);
            Assert.Contains("@OperationType=Insert", _b.SqlOutput);

            _b.Rows("UCP_check_and_unlock_lock_status", "ObjectID,LoginId");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "DB_Insert_Lock_Status",
                "<inttokenID>9</inttokenID><sUserId>jdoe</sUserId><sHostName>pc1</sHostName>");
            Assert.Contains("DB_Insert_Lock_StatusResult>false<", body);
        }
    

        [Fact]
        public void DB_Delete_Lock_Status_SendsADeleteAndIsTrueOnARow()
        {
            _b.Rows("UCP_check_and_unlock_lock_status", "ObjectID,LoginId", "9,jdoe");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "DB_Delete_Lock_Status",
                "<inttokenID>9</inttokenID><userID>jdoe</userID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Delete_Lock_StatusResult>true<", body);
            Assert.Contains("@OperationType=Delete", _b.SqlOutput);
        }

        [Fact]
        public void GetCurrencyRounding_AmountDecimalPlaces_ReadsTheCurrencysDecimalsAndZeroForAnUnknownOne()
        {
            // Family: the GetCurrency*Rounding_* operations (AssetDef/CrossDef first value, "0" when none).
            _b.Rows("AssetDef", "DecimalAmount:int,Code", "2,EUR", "0,JPY");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetCurrencyRounding_AmountDecimalPlaces", "<Currency>EUR</Currency>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("GetCurrencyRounding_AmountDecimalPlacesResult>2<", body);

            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetCurrencyRounding_AmountDecimalPlaces", "<Currency>XXX</Currency>");
            Assert.Contains("GetCurrencyRounding_AmountDecimalPlacesResult>0<", body);
        }

        [Fact]
        public void GetNoteMasterIDFromRFQID_ReadsTheElectronicOrdersNoteAndEmptyWithoutOne()
        {
            _b.Rows("note_master", "Note_Master_Id:int,EQC_Order_Type", "61,Manual Order", "62,Electronic Order");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetNoteMasterIDFromRFQID", "<sRFQID>RFQ-5</sRFQID>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("GetNoteMasterIDFromRFQIDResult>62<", body);
            Assert.Contains("@RFQID=RFQ-5", _b.SqlOutput);

            _b.Rows("note_master", "Note_Master_Id:int,EQC_Order_Type", "61,Manual Order");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetNoteMasterIDFromRFQID", "<sRFQID>RFQ-6</sRFQID>");
            Assert.Contains("<GetNoteMasterIDFromRFQIDResult/>", body.Replace("<GetNoteMasterIDFromRFQIDResult></GetNoteMasterIDFromRFQIDResult>", "<GetNoteMasterIDFromRFQIDResult/>"));
        }

        [Fact]
        public void getRMIDfromRMName_ReadsTheFunctionsValueAndNullWithoutARow()
        {
            _b.Rows("UCP_Get_RM_ID", "RMID", "RM17");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "getRMIDfromRMName", "<sRMName>Jane Roe</sRMName>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("getRMIDfromRMNameResult>RM17<", body);
            Assert.Contains("@RMName=Jane Roe", _b.SqlOutput);

            _b.Rows("UCP_Get_RM_ID", "RMID");
            (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "getRMIDfromRMName", "<sRMName>Nobody</sRMName>");
            Assert.Contains("nil=\"true\"", body);
        }
    

        [Fact]
        public void GetCustomerCountFromROH_WritesTheHoldingCustomersAsXml()
        {
            _b.Rows("Rule_Output_History", "CustId,RH_Schedule_ID:int", "C7,3");
            var (status, body) = _b.Soap(_b.Address(Part, "UCP_UCPCTL"), "IUCP_UCPCTL", "GetCustomerCountFromROH",
                "<iNoteMasterId>61</iNoteMasterId><sRuleLevel>HOLDING</sRuleLevel><sActionClass>COUPON</sActionClass>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("&lt;CustId&gt;C7&lt;/CustId&gt;", body);
            Assert.Contains("@RuleLevel=HOLDING @ActionClass=COUPON", _b.SqlOutput);
        }
    }
}
