/*
 * Covers the e-mail alert settings service in three groups: reads that pass their arguments to a
 * procedure, lookups that map one table's rows, and the inserts, updates, deletes, copies and
 * duplicate checks of settings. Each test seeds rows through the fixture, calls one operation
 * through Call, and checks the answer text and often the SQL recorded. Setting builds one save DTO
 * in the a: data-contract namespace, which Dc declares on the array element that wraps the
 * settings. Some tests call ClearRows between two calls to change what the second call finds.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>111_PelroRio: the e-mail alert settings service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioEmailSettingsTests
    {
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.EmailSettings\"";
        private readonly BackEndFixture _b;

        public PelroRioEmailSettingsTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("111_PelroRio", "PelroRioEmailSettings"), "IPelroRioEmailSettings", operation, body);
        }

        // A setting to save: its elements in the contract's (alphabetical) order.
        private static string Setting(string alert, long entity, string setting)
        {
            return "<a:PelroRioEmailSettingsSavetDTO><a:CreatedBy>ops</a:CreatedBy><a:EmailAlertName>" + alert + "</a:EmailAlertName><a:EntityId>" + entity
                + "</a:EntityId><a:SettingName>" + setting + "</a:SettingName><a:TemplateFullPath>/t/x.xsl</a:TemplateFullPath><a:product_id>2</a:product_id><a:template_id>7</a:template_id></a:PelroRioEmailSettingsSavetDTO>";
        }

        /// <summary>GetEmailSettings (USP_GetEmail_Settings, its filters trimmed), GetEmailPopupSelectionForPopup and get_ProductDetails pass their arguments to one procedure and answer its rows.</summary>
        [Fact]
        public void ProcedureReads_AnswerTheProcedureRows()
        {
            _b.Rows("USP_GetEmail_Settings", "ID:int,SettingName,Event_Name", "5,Ops,DealBooked");
            _b.Rows("USP_GET_EmailForSelectionPopup", "Click:bit,Email_Address", "1,desk@bank.example");
            _b.Rows("USP_GetProductDetailsForEmail", "Product_ID:int,Product_Name", "12,ELN");

            // EmailSetting is sent as " Ops " with spaces, and the SQL check expects
            // @EmailSettings=Ops, which shows the filter is trimmed.
            var (status, settings) = Call("GetEmailSettings", "<EmailSetting> Ops </EmailSetting><EntityId>3</EntityId><EmailAlertSearch>Deal</EmailAlertSearch>");
            var (_, popup) = Call("GetEmailPopupSelectionForPopup", "<SelectionString>desk</SelectionString>");
            var (_, products) = Call("get_ProductDetails", "");

            Assert.True(200 == (int)status, settings);
            Assert.Contains("Event_Name>DealBooked<", settings);
            Assert.Contains("Email_Address>desk@bank.example<", popup);
            Assert.Contains("Product_ID>12<", products);
            Assert.Contains("USP_GetEmail_Settings @EmailSettings=Ops @EntityId=3 @EmailAlertSearch=Deal", _b.SqlOutput);
            Assert.Contains("USP_GET_EmailForSelectionPopup @SelectionString=desk", _b.SqlOutput);
        }

        [Theory]
        [InlineData("GetTemplteCode", "", "Template_master", "UF_Template_id:int,Template_Code,UF_Template", "7,ELN,ELN Note", "UF_Template>ELN Note<")]
        [InlineData("GetExistingToCccBcc", "<template_id>7</template_id><emailalertname>DealBooked</emailalertname><product_id>2</product_id>",
            "pelrorio_emailsettings", "template_id,emailalertname,product_id,emailgroupto", "7,DealBooked,2,ops@x", "emailgroupto>ops@x<")]
        [InlineData("GetEmailPopupForLogin_Group", "<Login_Group>u1,u2</Login_Group>", "login", "Email_Address", "u1@x", "Email_Address>u1@x<")]
        [InlineData("ReceiverInfo", "", "Common_Data", "Data_Type,Data_Value,FileName", "Email_Alert,Trader,Select", "Data_Value>Trader<")]
        [InlineData("GetEmail_Group", "", "Email_Identifier_Setup", "Email_Group", "DESK", "Email_Group>DESK<")]
        [InlineData("GetProductCode", "<template_code>ELN</template_code>", "Template_master", "Template_Id,Template_Code,Template_Name", "7,ELN,ELN Note", "Template_name>ELN Note<")]
        [InlineData("GetMappedEmailGrops", "<id>4</id>", "PelroRio_EmailSettings", "id,EmailGroupTO", "4,desk@x", "EmailGroupTO>desk@x<")]
        [InlineData("GetEntity", "<username>jdoe</username>", "Entity_Member_Map", "Entity_Id:int,entity_name,Member_Id,Member_Type,ActiveYN", "3,Singapore,jdoe,L,Y", "Entity_Name>Singapore<")]
        [InlineData("GetEmailAlert", "", "Event_Master", "Event_Name,Event_Code", "Deal Booked,DB", "Event_Code>DB<")]
        public void Lookups_MapTheRowsOfTheirTable(string operation, string body, string table, string header, string row, string expected)
        {
            // Each case seeds one row in its table under the given header, so the expected element
            // proves the row reached the answer. Element names are matched as the answer spells
            // them, for example Entity_Name for the entity_name column.
            _b.Rows(table, header, row);

            var (status, answer) = Call(operation, body);

            Assert.True(200 == (int)status, answer);
            Assert.Contains(expected, answer);
        }

        [Fact]
        public void GetEventCode_FiltersByTheNameOnlyWhenOneIsGiven()
        {
            _b.Rows("event_master", "event_code,event_name", "DB,Deal Booked");

            var (status, named) = Call("GetEventCode", "<eventName>Book</eventName>");
            // The SQL of the named search is taken before ClearRows, so the LIKE filter is checked
            // on that copy while the final check reads what the empty-name call sent.
            string sql = _b.SqlOutput;
            _b.ClearRows();
            var (_, all) = Call("GetEventCode", "<eventName></eventName>");

            Assert.True(200 == (int)status, named);
            Assert.Contains("Event_Code>DB<", named);
            Assert.Contains("where event_name like '%' + @eventName + '%'", sql);
            Assert.DoesNotContain("like", _b.SqlOutput);
        }

        [Fact]
        public void CheckIfAlertNameExists_IsTrueOnlyForAStoredAlertName()
        {
            _b.Rows("pelrorio_emailsettings", "emailalertname", "DealBooked");

            // Only DealBooked is stored, so DealCancelled must answer false.
            var (status, stored) = Call("CheckIfAlertNameExists", "<emailAlertName>DealBooked</emailAlertName>");
            var (_, other) = Call("CheckIfAlertNameExists", "<emailAlertName>DealCancelled</emailAlertName>");

            Assert.True(200 == (int)status, stored);
            Assert.Contains("CheckIfAlertNameExistsResult>true<", stored);
            Assert.Contains("CheckIfAlertNameExistsResult>false<", other);
        }

        [Fact]
        public void InsertEmailSetting_InsertsTheNewSettingsAndAnswersTheAlertsAlreadyStored()
        {
            _b.Rows("pelrorio_emailsettings", "id:int,emailalertname,template_id,settingname,entity_id,product_id", "1,DealBooked,7,Ops,3,2");

            // The stored row matches the first setting, so only DealCancelled is inserted, and the
            // answer lists the already stored name followed by a comma.
            var (status, body) = Call("InsertEmailSetting", "<arrayobj " + Dc + ">" + Setting("DealBooked", 3, "Ops") + Setting("DealCancelled", 3, "Ops")
                + "</arrayobj><DBFlag>I</DBFlag>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertEmailSettingResult>DealBooked,<", body);
            Assert.Contains("Insert into PelroRioCommon..pelrorio_emailsettings(", _b.SqlOutput);
            Assert.Contains("@EmailAlertName=DealCancelled", _b.SqlOutput);
            Assert.DoesNotContain("@EmailAlertName=DealBooked", _b.SqlOutput);
        }

        [Fact]
        public void UpdateEmailSetting_IsOneWhenTheRowIsUpdatedAndZeroWhenNone()
        {
            _b.Rows("pelrorio_emailsettings", "ID:int", "9");

            // A row with ID 9 exists and IsTemplateEmpty is false, so the update answers 1 and
            // also sets TemplateFullPath.
            var (status, updated) = Call("UpdateEmailSetting", "<arrayobj1 " + Dc + ">" + Setting("DealBooked", 3, "Ops") + "</arrayobj1><lblHideID>9</lblHideID><IsTemplateEmpty>false</IsTemplateEmpty>");
            string sql = _b.SqlOutput;
            _b.ClearRows();
            // With the rows cleared and IsTemplateEmpty true, id 10 updates nothing and answers 0,
            // and the SQL sent leaves TemplateFullPath out.
            var (_, none) = Call("UpdateEmailSetting", "<arrayobj1 " + Dc + ">" + Setting("DealBooked", 3, "Ops") + "</arrayobj1><lblHideID>10</lblHideID><IsTemplateEmpty>true</IsTemplateEmpty>");

            Assert.True(200 == (int)status, updated);
            Assert.Contains("UpdateEmailSettingResult>1<", updated);
            Assert.Contains(",TemplateFullPath=@TemplateFullPath", sql);
            Assert.Contains("@id=9", sql);
            Assert.Contains("UpdateEmailSettingResult>0<", none);
            Assert.DoesNotContain("TemplateFullPath=", _b.SqlOutput);
        }

        [Fact]
        public void Saves_AnswerTheirFailureCodesWhenNoSettingsCome()
        {
            // Neither call carries a settings array. The insert answers the text ERROR and the
            // update answers the code 3, and the insert is checked to come back with status 200
            // rather than a fault.
            var (status, insert) = Call("InsertEmailSetting", "<DBFlag>I</DBFlag>");
            var (_, update) = Call("UpdateEmailSetting", "<lblHideID>9</lblHideID><IsTemplateEmpty>true</IsTemplateEmpty>");

            Assert.True(200 == (int)status, insert);
            Assert.Contains("InsertEmailSettingResult>ERROR<", insert);
            Assert.Contains("UpdateEmailSettingResult>3<", update);
        }

        [Fact]
        public void DeleteAndCopyEmailSetting_CallTheirProcedures()
        {
            var (status, deleted) = Call("DeleteEmailSetting", "<SettingID>4</SettingID>");
            // Copy passes the new name and the source id, and both operations answer true.
            var (_, copied) = Call("CopyEmailSetting", "<SettingID>4</SettingID><EmailSettings>Ops copy</EmailSettings>");

            Assert.True(200 == (int)status, deleted);
            Assert.Contains("DeleteEmailSettingResult>true<", deleted);
            Assert.Contains("CopyEmailSettingResult>true<", copied);
            Assert.Contains("USP_Delete_Email_Settings @EmailSettingID=4", _b.SqlOutput);
            Assert.Contains("Usp_CopyEmailSettings @NewEmailSettingName=Ops copy @ID=4", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicateEmailSetting_IsTheProcedureOutputBeingTrue()
        {
            // The insert check's procedure outputs True and the update check's outputs No, and
            // these map to true and false.
            _b.Rows("USP_CheckDuplicateEmailSetting_Insert", "output", "True");
            _b.Rows("USP_CheckDuplicateEmailSetting_Update", "output", "No");

            var (status, insert) = Call("CheckDuplicateEmailSetting_Insert", "<EmailAlertQID>DealBooked</EmailAlertQID><TemplateID>7</TemplateID>");
            var (_, update) = Call("CheckDuplicateEmailSetting_Update", "<EmailSetting>Ops</EmailSetting><EmailAlertQID>DealBooked</EmailAlertQID><TemplateID>7</TemplateID><lblRowID>4</lblRowID>");

            Assert.True(200 == (int)status, insert);
            Assert.Contains("CheckDuplicateEmailSetting_InsertResult>true<", insert);
            Assert.Contains("CheckDuplicateEmailSetting_UpdateResult>false<", update);
            Assert.Contains("USP_CheckDuplicateEmailSetting_Insert @EmailAlertName=DealBooked @TemplateID=7", _b.SqlOutput);
        }
    }
}
