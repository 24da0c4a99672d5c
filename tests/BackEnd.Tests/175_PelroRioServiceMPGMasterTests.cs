/*
 * Drives the MPG setup services of part 175 through the shared fixture. JSON posts go to
 * MPG_Master and MPG_Workflow_Code_Master, and SOAP calls go to MPG_ZoomMaster,
 * MPG_ParentLevelMaster and MPG_ButtonMaster, each through a small helper that supplies the part,
 * service and contract. Each test seeds with Rows the rows the service's queries meet, calls one
 * or more operations, and checks the status, fragments of the answers and the SQL in SqlOutput,
 * which gathers every call of the test. The upload tests write a temporary report and look for it
 * in the SFTP test server's folder.
 */
using System;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 175_PelroRioServiceMPGMaster: the MPG (multi-purpose grid) setup services, as the host hosts them: MPG_Master (webHttp,
    /// JSON), MPG_ZoomMaster, MPG_ParentLevelMaster, MPG_ButtonMaster (SOAP); the report upload through the SFTP server
    /// that .ci/sftp starts (SftpServer).
    /// </summary>
    [Collection("BackEnd")]
    public class MPGMasterTests
    {
        /// <summary>
        /// The part name from which every helper builds its service addresses.
        /// </summary>
        private const string Part = "175_PelroRioServiceMPGMaster";
        /// <summary>
        /// Prefix a for the data-contract namespace of the service's types. The SOAP bodies list
        /// contract members under it in alphabetical order, which is the DataContractSerializer's
        /// default member order.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.MPG_Master\"";
        private readonly BackEndFixture _b;

        public MPGMasterTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Posts JSON to an operation path under the MPG_Master address. The path is the
        /// operation's web name, such as getSortKeys, rather than the method name Get_SortKeys.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Master(string path, string json)
        {
            return _b.PostJson(_b.Address(Part, "MPG_Master") + "/" + path, json);
        }

        /// <summary>
        /// Sends one SOAP operation to the named service of this part under the given contract.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Soap(string service, string contract, string operation, string body)
        {
            return _b.Soap(_b.Address(Part, service), contract, operation, body);
        }

        [Fact]
        public void Get_blottercode_AnswersTheUsersActiveBlotters_PrimaryOnlyWhenAsked()
        {
            // Two blotters are seeded. The Primary call should answer both and add the level
            // condition to its query.
            _b.Rows("workflow_type_master", "BCM_ID,BCM_Code,BCM_LONG_NAME", "11,FXB,FX Blotter", "12,EQB,Equity Blotter");

            var (status, body) = Master("GetBlotterCode", "{\"BCMLevelSpec\":\"Primary\",\"User_ID\":\"trader1\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"BCM_Code\":\"FXB\"", body);
            Assert.Contains("Equity Blotter", body);
            Assert.Contains("BWCM.BCM_Level_Specifier = 'Primary'", _b.SqlOutput);
            // The user goes as the bound parameter @User_Id.
            Assert.Contains("@User_Id=trader1", _b.SqlOutput);

            // Same user with All, which must not add the level condition a second time.
            Master("GetBlotterCode", "{\"BCMLevelSpec\":\"All\",\"User_ID\":\"trader1\"}");
            // SqlOutput holds both calls' SQL, so splitting on the condition gives 2 pieces only
            // when it occurs once, from the Primary call. An occurrence from the All call would
            // make 3.
            Assert.Equal(2, _b.SqlOutput.Split(new[] { "BCM_Level_Specifier" }, StringSplitOptions.None).Length);
        }

        // The saved filters of a blotter: saved (the old one of the name replaced), found as a duplicate, listed, read and deleted.
        // (No web attribute: they answer XML.)
        [Fact]
        public void SavedFilters_SaveListReadCheckAndDelete()
        {
            // The save deletes any filter of the same name, then writes the new one. The blotter
            // code, dates and rows per page all go as strings.
            var (status, body) = Master("Save_Where_Clause", "{\"I_EntityID\":\"4\",\"I_LoginID\":\"trader1\",\"I_BlotterCode\":\"11\",\"I_From\":\"01-Dec-2026\",\"I_To\":\"11-Dec-2026\","
                + "\"I_DealFacing\":\"ALL\",\"I_WhereClause\":\" Ccy='EUR' \",\"I_RowsPerPage\":\"50\",\"I_strFilterName\":\"EUR deals\",\"I_JsonStr\":\"{}\"}");
            Assert.True(200 == (int)status, body);
            // Only the word true is looked for in the answer.
            Assert.Contains("true", body);
            Assert.Contains("Delete from", _b.SqlOutput);
            Assert.Contains("@EntityID=4 @LoginID=trader1 @BlotterCode=11 @From=01-Dec-2026 @To=11-Dec-2026 @DealFacing=ALL @WhereClause=Ccy='EUR' @RowsPerPage=50 @strFilterName=EUR deals", _b.SqlOutput);

            // Trader1 has an EUR filter and trader2 a USD filter with empty dates, both on blotter
            // 11. A header entry such as GF_ID:int gives that column a type.
            _b.Rows("Get_Filters_MPG", "GF_ID:int,GF_Entity_ID,GF_Login_ID,GF_BlotterCode,GF_From,GF_To,GF_DealFacing,GF_WhereClause,GF_RowsPerPage,GF_Filter_Name,GF_JsonStr",
                "1,4,trader1,11,01-Dec-2026,11-Dec-2026,ALL,Ccy='EUR',50,EUR deals,{}", "2,4,trader2,11,,,ALL,Ccy='USD',20,USD deals,{}");
            (status, body) = Master("Check_Duplicate_Filters", "{\"I_strFileName\":\"EUR deals\",\"I_BlotterCode\":\"11\"}");
            // EUR deals stands on blotter 11, so this is true; GBP deals below is false.
            Assert.Contains("true", body);
            (status, body) = Master("Check_Duplicate_Filters", "{\"I_strFileName\":\"GBP deals\",\"I_BlotterCode\":\"11\"}");
            Assert.Contains("false", body);

            (status, body) = Master("Get_Saved_Filters", "{\"I_strLoginID\":\"trader1\",\"I_strFileName\":\"\",\"I_BlotterCode\":\"11\"}");
            // An empty filter name lists trader1's filters, which means the EUR one and not
            // trader2's USD filter.
            Assert.Contains("GF_WhereClause>Ccy='EUR'<", body);
            Assert.DoesNotContain("USD", body);

            (status, body) = Master("Get_Filters_Value", "{\"I_strLoginID\":\"trader2\",\"I_strFileName\":\"USD deals\",\"I_BlotterCode\":\"11\"}");
            // Read by login trader2 and name USD deals, the answer carries its 20 rows per page
            // and nothing of the EUR filter.
            Assert.Contains("GF_RowsPerPage>20<", body);
            Assert.DoesNotContain("EUR", body);

            (status, body) = Master("Delete_Saved_Filters", "{\"I_strFileName\":\"EUR deals\",\"I_strLoginID\":\"trader1\"}");
            Assert.Contains("true", body);
            // The delete binds the name as @FileName and the login as @I_strLoginID.
            Assert.Contains("@FileName=EUR deals @I_strLoginID=trader1", _b.SqlOutput);
        }

        // A user's settings are updated where a row of the login stands, else inserted; and read back.
        [Fact]
        public void MPGCustomSettings_InsertOrUpdateByLoginAndRead()
        {
            // arr carries the settings. No row for trader1 is seeded yet, so the save inserts.
            var (status, body) = Master("SetMPGCustomSettings", "{\"arr\":{\"MCS_Login_ID\":\"trader1\",\"MCS_BCM_ID\":\"11\",\"MCS_BCM_Long_Name\":\"FX Blotter\",\"MCS_Page_Size\":\"50\"}}");
            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            Assert.Contains("INSERT INTO", _b.SqlOutput);

            // Seeding trader1's row turns the next save into an update.
            _b.Rows("MPG_Custom_Settings", "MCS_Login_ID,MCS_BCM_ID,MCS_BCM_Long_Name,MCS_Page_Size,MCS_From_Date:datetime,MCS_To_Date:datetime",
                "trader1,11,FX Blotter,50,2026-12-01,2026-12-11");
            Master("SetMPGCustomSettings", "{\"arr\":{\"MCS_Login_ID\":\"trader1\",\"MCS_BCM_ID\":\"12\",\"MCS_BCM_Long_Name\":\"Equity Blotter\",\"MCS_Page_Size\":\"20\"}}");
            Assert.Contains("UPDATE", _b.SqlOutput);

            (status, body) = Master("GetMPGCustomSettings", "{\"Login_Id\":\"trader1\"}");
            // The read answers the seeded row, with page size 50 and FX Blotter, not the 20 and
            // Equity Blotter that the update sent.
            Assert.Contains("\"MCS_Page_Size\":\"50\"", body);
            Assert.Contains("\"MCS_BCM_Long_Name\":\"FX Blotter\"", body);
        }

        /// <summary>
        /// Builds the upload request from the test server's host, numeric port, user and password
        /// cipher, the given host key and an empty private-key path, then the remote and local
        /// paths.
        /// </summary>
        private static string Upload(string local, string remote, string fingerprint)
        {
            return "{\"FTPServerName\":\"" + SftpServer.Host + "\",\"PortNum\":" + SftpServer.Port + ",\"FTPUserName\":\"" + SftpServer.User + "\",\"FTPUserPasswordCipher\":\""
                + SftpServer.PasswordCipher() + "\",\"HostKey\":\"" + fingerprint + "\",\"PrivateKeyFilePath\":\"\",\"FQPathOfRemoteFile\":\"" + remote + "\",\"FQPathOfLocalFile\":\"" + local + "\"}";
        }

        [Fact]
        public void UploadMPGReportToSFTP_PutsTheReportOnTheSite()
        {
            // A new Guid in the name keeps runs from meeting each other's files in the remote
            // folder.
            string local = Path.Combine(Path.GetTempPath(), "MPG175_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(local, "Deal,Amount\nD1,100\n");
            string remote = SftpServer.Folder + "/" + Path.GetFileName(local);

            // The server's own fingerprint is given as the host key, so the session is accepted.
            var (status, body) = Master("UploadMPGReportToSFTP", Upload(local, remote, SftpServer.Fingerprint()));

            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            // The remote file is read straight from the local file system, so SftpServer.Folder
            // has to be a path this test can read.
            Assert.Equal("Deal,Amount\nD1,100\n", File.ReadAllText(remote));
            // Deletes the uploaded copy so that it does not stay in the server's folder.
            File.Delete(remote);
        }

        // A host key other than the site's: no session, the call faults and nothing is put.
        [Fact]
        public void UploadMPGReportToSFTP_WithAnotherHostKey_Faults()
        {
            string local = Path.Combine(Path.GetTempPath(), "MPG175_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(local, "x");
            string remote = SftpServer.Folder + "/" + Path.GetFileName(local);
            SftpServer.Fingerprint();

            // A host key other than the server's makes the call answer 500.
            var (status, body) = Master("UploadMPGReportToSFTP", Upload(local, remote, "ssh-ed25519 255 AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA="));

            Assert.Equal(500, (int)status);
            // Nothing may land in the folder when the key does not match.
            Assert.False(File.Exists(remote));
        }

        // Family: the zoom setup's look-ups, each the rows of its query: GetZoomBtnId GetBlotterBCMId GetBlotterColumnFromBCMId BOProcessing_CommonData
        [Fact]
        public void ZoomLookups_AnswerTheRowsOfTheirQueries()
        {
            // Rows for four look-ups. The metadata sits on blotters 11 and 12 and the common data
            // on two data types, so the checks below can see each filter.
            _b.Rows("MPG_Button_Master", "Button_Id,Button_Caption", "3,Zoom Deals");
            _b.Rows("workflow_type_master", "BCM_ID,BCM_long_name", "11,FX Blotter");
            _b.Rows("MPG_MetaData", "Blotter_Column,DataType,BlotterCode:bigint", "Deal_No,varchar,11", "Trade_Date,datetime,12");
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1,Misc2,Misc3", "MPG_EXP,CSV,a,b,c", "OTHER,X,,,");

            // Item2 is the answer text. These two look-ups take no parameters, so the body is
            // empty.
            Assert.Contains("Button_Caption>Zoom Deals<", Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "GetZoomBtnId", "").Item2);
            Assert.Contains("BCM_long_name>FX Blotter<", Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "GetBlotterBCMId", "").Item2);
            string columns = Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "GetBlotterColumnFromBCMId", "<BCM_Id>11</BCM_Id>").Item2;
            Assert.Contains("Blotter_Column>Deal_No<", columns);
            // Trade_Date is on blotter 12, so the answer for BCM_Id 11 leaves it out.
            Assert.DoesNotContain("Trade_Date", columns);
            string common = Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "BOProcessing_CommonData", "<template_code>MPG_EXP</template_code>").Item2;
            Assert.Contains("Data_Value>CSV<", common);
            // Only rows of data type MPG_EXP come back.
            Assert.DoesNotContain("OTHER", common);
        }

        [Fact]
        public void GetMPGZoomMasterDetails_AnswersTheRulesOfTheCaption()
        {
            // One active rule of priority 1, joining Deal_No of blotter 11 to Ref_No of blotter 12
            // under button 3.
            _b.Rows("MPG_Zoom_Master", "Zoom_Id:bigint,Button_Caption,Zoom_Button_Id,Left_Blotter_BCM_Id:bigint,Left_Blotter_Column,Right_Blotter_BCM_Id:bigint,Right_Blotter_Column,Priority:int,Zoom_Master_Active_YN",
                "5,Zoom Deals,3,11,Deal_No,12,Ref_No,1,Y");

            var (status, body) = Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "GetMPGZoomMasterDetails", "<blotterLeft>11</blotterLeft><blotterRight>12</blotterRight><Button_Caption>Zoom</Button_Caption>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Right_Blotter_Column>Ref_No<", body);
            Assert.Contains("Priority>1<", body);
            // The caption is matched as a contains pattern, so Zoom is bound as %Zoom%.
            Assert.Contains("@Button_Caption=%Zoom%", _b.SqlOutput);
        }

        [Fact]
        public void SaveMPGZoomMasterDetails_InsertsTheFirstRule()
        {
            // One rule in the list with its members in alphabetical order. No Zoom_Id is sent
            // here, while the update test below sends 5.
            var (status, body) = Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "SaveMPGZoomMasterDetails", "<MPGZoomMasterDetails " + Dc + "><a:DC_MPGZoomMasterDetails>"
                + "<a:Left_Blotter_BCM_Id>11</a:Left_Blotter_BCM_Id><a:Left_Blotter_Column>Deal_No</a:Left_Blotter_Column><a:Priority>2</a:Priority><a:Right_Blotter_BCM_Id>12</a:Right_Blotter_BCM_Id>"
                + "<a:Right_Blotter_Column>Ref_No</a:Right_Blotter_Column><a:Zoom_Button_Id>3</a:Zoom_Button_Id><a:Zoom_Master_Active_YN>Y</a:Zoom_Master_Active_YN></a:DC_MPGZoomMasterDetails></MPGZoomMasterDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SaveMPGZoomMasterDetailsResult>true<", body);
            // The rule's button, blotters and columns are bound as parameters of the insert.
            Assert.Contains("@Zoom_Button_Id=3 @Left_Blotter_BCM_Id=11 @Left_Blotter_Column=Deal_No", _b.SqlOutput);
            Assert.Contains("@Right_Blotter_BCM_Id=12 @Right_Blotter_Column=Ref_No", _b.SqlOutput);
        }

        [Fact]
        public void GetParentLevelData_AnswersTheLevelsOfTheName()
        {
            // One active level seeded, looked up by long name.
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_Id:bigint,BPLM_Code,BPLM_Long_Name,BPLM_ViewName,BPLM_Primary_Exec_Code,BPLM_Active_YN", "7,FXL,FX Level,vw_FX,usp_FX,Y");

            var (status, body) = Soap("MPG_ParentLevelMaster", "I_MPG_ParentLevelMaster", "GetParentLevelData", "<BPLM_Long_Name>FX</BPLM_Long_Name>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("BPLM_Primary_Exec_Code>usp_FX<", body);
            Assert.Contains("BPLM_Id>7<", body);
            Assert.Contains("@BPLM_Long_Name=FX", _b.SqlOutput);
        }

        [Fact]
        public void InsertParentLevelMaster_InsertsTheLevel()
        {
            // The new level's members in alphabetical order, with no BPLM_Id.
            var (status, body) = Soap("MPG_ParentLevelMaster", "I_MPG_ParentLevelMaster", "InsertParentLevelMaster", "<objUpdate " + Dc + "><a:BPLM_Active_YN>Y</a:BPLM_Active_YN>"
                + "<a:BPLM_Code>EQL</a:BPLM_Code><a:BPLM_Created_By>admin</a:BPLM_Created_By><a:BPLM_Long_Name>Equity Level</a:BPLM_Long_Name><a:BPLM_Primary_Exec_Code>usp_EQ</a:BPLM_Primary_Exec_Code>"
                + "<a:BPLM_ViewName>vw_EQ</a:BPLM_ViewName></objUpdate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("InsertParentLevelMasterResult>true<", body);
            // The insert binds the fields in this order, with the creator as @BPLM_Created_By.
            Assert.Contains("@BPLM_Code=EQL @BPLM_Long_Name=Equity Level @BPLM_Primary_Exec_Code=usp_EQ @BPLM_Created_By=admin @BPLM_ViewName=vw_EQ @BPLM_Active_YN=Y", _b.SqlOutput);
        }

        // Family: a blotter's settings, each the row of its code: Get_SortKeys (getSortKeys) Get_DateFilterOn_ColumnName (getDateFilterOnColumnName)
        [Fact]
        public void BlotterSettings_AnswerTheRowOfTheCode()
        {
            // Two blotters with different sort keys and date columns, so asking for 12 must answer
            // only its row.
            _b.Rows("Blotter_Workflow_Code_Master", "BCM_ID,Natural_Sort_Key1,Sort_Key_AscDsc1,BCM_datefilteron", "11,Trade_Date,DESC,Trade_Date", "12,Deal_No,ASC,Value_Date");

            var (status, body) = Master("getSortKeys", "{\"BlotterCode\":\"12\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Natural_Sort_Key1\":\"Deal_No\"", body);
            Assert.DoesNotContain("Trade_Date", body);
            // Blotter 12's date-filter column is Value_Date.
            Assert.Contains("Value_Date", Master("getDateFilterOnColumnName", "{\"BlotterCode\":\"12\"}").Item2);
        }

        // ReadINTMAPExportChannel and ReadINTMAPTemplateContent: the column of the first row of their procedures.
        [Fact]
        public void ReadINTMAP_AnswerTheColumnOfTheirProcedures()
        {
            // Each procedure answers one column in its first row.
            _b.Rows("USP_Read_INTMAP_Export_Channel", "FTDP_Export_Channel_ID", "SFTP_7");
            _b.Rows("USP_Read_INTMAP_TemplateContent", "FTDP_Template_Content", "Dear client");

            // entity_id goes as a JSON number. The call below reuses the same four arguments for
            // the template content.
            var (status, body) = Master("ReadINTMAPExportChannel", "{\"template_code\":\"MPG_RPT\",\"entity_id\":4,\"product_code\":\"FXO\",\"event_code\":\"EOD\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SFTP_7", body);
            // Product, event and template codes are bound under the procedure's own parameter
            // names.
            Assert.Contains("@Product_Code=FXO @TELVODEX_Event_Code=EOD @TELVODEX_Template_Code=MPG_RPT", _b.SqlOutput);
            Assert.Contains("Dear client", Master("ReadINTMAPTemplateContent", "{\"template_code\":\"MPG_RPT\",\"entity_id\":4,\"product_code\":\"FXO\",\"event_code\":\"EOD\"}").Item2);
        }

        /// <summary>
        /// Builds a ButtonMaster list holding one active button with the given id and code, caption
        /// Zoom Deals and priority 2. The tests send id 0 for a button not yet saved.
        /// </summary>
        private static string Button(long id, string code)
        {
            return "<ButtonMaster " + Dc + "><a:DC_MPG_ButtonMaster><a:Button_Active_YN>Y</a:Button_Active_YN><a:Button_Caption>Zoom Deals</a:Button_Caption><a:Button_Code>" + code
                + "</a:Button_Code><a:Button_Id>" + id + "</a:Button_Id><a:Display_Priority>2</a:Display_Priority></a:DC_MPG_ButtonMaster></ButtonMaster>";
        }

        [Fact]
        public void Get_MPG_ButtonDetails_AnswersTheButtonsOfTheCaption()
        {
            // One active button ZD under caption Zoom Deals.
            _b.Rows("MPG_Button_Master", "Button_Id:bigint,Button_Code,Display_Priority:int,Button_Caption,Button_Active_YN", "3,ZD,1,Zoom Deals,Y");

            var (status, body) = Soap("MPG_ButtonMaster", "IMPG_ButtonMaster", "Get_MPG_ButtonDetails", "<Button_Caption>Zoom</Button_Caption>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Button_Code>ZD<", body);
            Assert.Contains("@Button_Caption=Zoom", _b.SqlOutput);
        }

        // A button of no id is inserted unless its code stands (-1); one with an id is updated by its code.
        [Fact]
        public void Insert_Update_MPG_ButtonDetails_InsertsNewCodesAndUpdatesById()
        {
            // No buttons are seeded, so code ZN is new, the insert runs and the answer is 1.
            var (status, body) = Soap("MPG_ButtonMaster", "IMPG_ButtonMaster", "DB_Insert_Update_MPG_ButtonDetails", Button(0, "ZN") + "<login>admin</login>");
            Assert.True(200 == (int)status, body);
            Assert.Contains("DB_Insert_Update_MPG_ButtonDetailsResult>1<", body);
            // The login element becomes @Created_By.
            Assert.Contains("@Button_Code=ZN @Button_Caption=Zoom Deals @Display_Priority=2 @Created_By=admin @Button_Active_YN=Y", _b.SqlOutput);

            // Seeding ZD as button 3 makes its code stand.
            _b.Rows("MPG_Button_Master", "Button_Id:bigint,Button_Code", "3,ZD");
            // Id 0 with the standing code ZD answers -1.
            Assert.Contains("Result>-1<", Soap("MPG_ButtonMaster", "IMPG_ButtonMaster", "DB_Insert_Update_MPG_ButtonDetails", Button(0, "ZD") + "<login>admin</login>").Item2);
            // Id 3 with code ZD updates and answers 1.
            Assert.Contains("Result>1<", Soap("MPG_ButtonMaster", "IMPG_ButtonMaster", "DB_Insert_Update_MPG_ButtonDetails", Button(3, "ZD") + "<login>admin</login>").Item2);
            Assert.Contains("UPDATE", _b.SqlOutput);
        }

        // A button's delete takes its zoom rules with it.
        [Fact]
        public void Delete_MPG_ButtonDetails_DeletesTheButtonAndItsZoomRules()
        {
            // The delete takes the whole ButtonMaster list, and the id and code of its one button
            // are bound.
            var (status, body) = Soap("MPG_ButtonMaster", "IMPG_ButtonMaster", "DB_Delete_MPG_ButtonDetails", Button(3, "ZD"));

            Assert.True(200 == (int)status, body);
            Assert.Contains("@Button_Id=3 @Button_Code=ZD", _b.SqlOutput);
            // The same call's SQL also reaches MPG_Zoom_Master.
            Assert.Contains("MPG_Zoom_Master", _b.SqlOutput);
        }

        [Fact]
        public void UpdateParentLevelMaster_UpdatesTheLevelOfTheId()
        {
            // Level 7 sent with Active N and the new procedure usp_FX2.
            var (status, body) = Soap("MPG_ParentLevelMaster", "I_MPG_ParentLevelMaster", "UpdateParentLevelMaster", "<objUpdate " + Dc + "><a:BPLM_Active_YN>N</a:BPLM_Active_YN>"
                + "<a:BPLM_Code>FXL</a:BPLM_Code><a:BPLM_Id>7</a:BPLM_Id><a:BPLM_Long_Name>FX Level</a:BPLM_Long_Name><a:BPLM_Primary_Exec_Code>usp_FX2</a:BPLM_Primary_Exec_Code>"
                + "<a:BPLM_ViewName>vw_FX</a:BPLM_ViewName></objUpdate>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateParentLevelMasterResult>true<", body);
            // The update binds the changed fields, then the id, then the active flag.
            Assert.Contains("@BPLM_Primary_Exec_Code=usp_FX2 @BPLM_ViewName=vw_FX @BPLM_Id=7 @BPLM_Active_YN=N", _b.SqlOutput);
        }

        [Fact]
        public void CheckDuplicate_Parent_IsTrueOnlyForAStandingCode()
        {
            // FXL stands as a code; EQL does not.
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_Code", "FXL");

            Assert.Contains("CheckDuplicate_ParentResult>true<", Soap("MPG_ParentLevelMaster", "I_MPG_ParentLevelMaster", "CheckDuplicate_Parent", "<code>FXL</code>").Item2);
            Assert.Contains("CheckDuplicate_ParentResult>false<", Soap("MPG_ParentLevelMaster", "I_MPG_ParentLevelMaster", "CheckDuplicate_Parent", "<code>EQL</code>").Item2);
        }

        [Fact]
        public void UpdateMPGZoomMasterDetails_UpdatesTheRuleOfTheId()
        {
            // Zoom_Id 5 picks the rule. Only some members are sent, still in alphabetical order.
            var (status, body) = Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "UpdateMPGZoomMasterDetails", "<MPGZoomMasterDetails " + Dc + "><a:DC_MPGZoomMasterDetails>"
                + "<a:Left_Blotter_BCM_Id>11</a:Left_Blotter_BCM_Id><a:Right_Blotter_BCM_Id>12</a:Right_Blotter_BCM_Id><a:Right_Blotter_Column>Ref_No</a:Right_Blotter_Column>"
                + "<a:Zoom_Button_Id>3</a:Zoom_Button_Id><a:Zoom_Id>5</a:Zoom_Id></a:DC_MPGZoomMasterDetails></MPGZoomMasterDetails>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateMPGZoomMasterDetailsResult>true<", body);
            Assert.Contains("@Zoom_Id=5", _b.SqlOutput);
            Assert.Contains("@Right_Blotter_Column=Ref_No", _b.SqlOutput);
        }

        /// <summary>
        /// Posts JSON to an operation under the MPG_Workflow_Code_Master address of this part.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Workflow(string path, string json)
        {
            return _b.PostJson(_b.Address(Part, "MPG_Workflow_Code_Master") + "/" + path, json);
        }

        // The graph columns are read only where the graph setting asks for them. (No web attribute: it answers XML.)
        [Fact]
        public void Get_MPG_Workflow_Code_Master_AnswersTheCodesOfTheName_WithGraphColumnsOnY()
        {
            _b.Rows("workflow_type_master", "BCM_ID,BCM_Code,BCM_long_name,WTM_code,BPLM_Long_Name,BCM_ActiveYN", "11,FXB,FX Blotter,WF1,FX Level,Y");

            // configShowGraph Y adds the graph column to the query.
            var (status, body) = Workflow("Get_MPG_Workflow_Code_Master", "{\"configShowGraph\":\"Y\",\"Longname\":\"FX\"}");
            Assert.True(200 == (int)status, body);
            Assert.Contains("BCM_Code>FXB<", body);
            Assert.Contains("BCM_GraphYN", _b.SqlOutput);
            Assert.Contains("@Longname=FX", _b.SqlOutput);
            // Empties the seeded rows and, as the final check relies on, SqlOutput as well.
            // Without this, the first call's BCM_GraphYN would still be in the output.
            _b.ClearRows();

            // Same name with N, so the graph column must be missing.
            Workflow("Get_MPG_Workflow_Code_Master", "{\"configShowGraph\":\"N\",\"Longname\":\"FX\"}");
            Assert.DoesNotContain("BCM_GraphYN", _b.SqlOutput);
        }

        [Fact]
        public void GetDateTypeColumns_AnswersTheDateColumnsOfTheBlotter()
        {
            // One DATE column on blotter 11.
            _b.Rows("MPG_Metadata", "Column_id:bigint,Blotter_Column,DataType,Sequence,Width:int,Active_YN,BlotterCode", "1,Trade_Date,DATE,1,80,Y,11");

            var (status, body) = Workflow("getDateTypeColumns", "{\"BlotterCode\":\"11\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("\"Blotter_Column\":\"Trade_Date\"", body);
            // Date columns are chosen by data type, DATE or DATETIME.
            Assert.Contains("Datatype IN ('DATE','DATETIME')", _b.SqlOutput);
        }

        // Blotter code master look-ups (no web attribute: XML answers): Get_Workflow_Type_Id, Get_Parent_Level (active levels),
        // Get_Natural_Sort_Key (the columns of the level's view), GetUserGroup (the entity's users), GetUserGroupBySearch,
        // GetPartnerMPG (active blotters), GetPartnerMPGBySearch (the active levels of the name), Check_BCM_Code, CheckBlotterUserGroup and
        // CheckPartnerMPGgroup (their mapping tables stand).
        [Fact]
        public void WorkflowCodeMaster_LookUps()
        {
            // Each look-up has rows beside the expected ones, such as the inactive Old Level and
            // OLD, another view's column and another entity's user, so every filter shows. The
            // sysobjects row makes a mapping table stand.
            _b.Rows("Workflow_Type_Master", "WTM_ID:bigint,WTM_Code", "1,WF1");
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_ViewName,BPLM_Id:bigint,BPLM_Long_Name,BPLM_Active_YN", "vw_FX,7,FX Level,Y", "vw_Old,8,Old Level,N");
            _b.Rows("COLUMNS", "COLUMN_NAME,TABLE_NAME", "Trade_Date,vw_FX", "Deal_No,vw_EQ");
            _b.Rows("Users", "U_Id,Name,Users_Entity_Id", "ann,Ann,5", "bob,Bob,6");
            _b.Rows("Blotter_Workflow_Code_Master", "BCM_ID,BCM_Code,BCM_long_name,BCM_ActiveYN", "11,FXB,FX Blotter,Y", "12,OLD,Old Blotter,N");
            _b.Rows("sysobjects", "Name", "MPG_Code_User_Group_Mapping");

            var (status, types) = Workflow("Get_Workflow_Type_Id", "{}");
            var (_, levels) = Workflow("Get_Parent_Level", "{}");
            // A single-string operation takes a bare JSON string. Level 7's view is vw_FX, which
            // has Trade_Date, while Deal_No belongs to vw_EQ.
            var (_, keys) = Workflow("Get_Natural_Sort_Key", "\"7\"");
            // Entity 5 holds Ann and entity 6 holds Bob.
            var (_, users) = Workflow("GetUserGroup", "\"5\"");
            // EntityID ALL lifts the entity limit, so Bob of entity 6 is answered. The search text
            // is bound as @Name.
            var (_, found) = Workflow("GetUserGroupBySearch", "{\"search\":\"An\",\"EntityID\":\"ALL\"}");
            var (_, partners) = Workflow("GetPartnerMPG", "\"5\"");
            // The answer is checked only by its list element name.
            var (_, partnerLevels) = Workflow("GetPartnerMPGBySearch", "{\"search\":\"FX\",\"EntityID\":\"5\"}");
            // FXB is a seeded code; EQB below is not.
            var (_, code) = Workflow("Check_BCM_Code", "\"FXB\"");
            var (_, otherCode) = Workflow("Check_BCM_Code", "\"EQB\"");
            var (_, userMap) = Workflow("CheckBlotterUserGroup", "{}");
            var (_, partnerMap) = Workflow("CheckPartnerMPGgroup", "{}");

            // Only the first call's status is checked. The rest are checked by content.
            Assert.True(200 == (int)status, types);
            Assert.Contains("WTM_Code>WF1<", types);
            Assert.Contains("BPLM_Long_Name>FX Level<", levels);
            Assert.DoesNotContain("Old Level", levels);
            Assert.Contains(">Trade_Date<", keys);
            Assert.DoesNotContain("Deal_No", keys);
            Assert.Contains(">Ann<", users);
            Assert.DoesNotContain("Bob", users);
            Assert.Contains(">Bob<", found);
            Assert.Contains(">FXB<", partners);
            Assert.DoesNotContain("OLD", partners);
            Assert.Contains("ArrayOfPartnerMPG", partnerLevels);
            Assert.Contains(">true<", code);
            Assert.Contains(">false<", otherCode);
            Assert.Contains(">true<", userMap);
            Assert.Contains(">true<", partnerMap);
            Assert.Contains("@Name=An", _b.SqlOutput);
            Assert.Contains("@Name=FX", _b.SqlOutput);
        }

        // A blotter's saved users and partners, as the comma lists that FOR XML PATH gives (here the first row's first column):
        // GetUserPermissionsForGivenID (names), GetUserPermissionsIDCSV (ids), GetPartnerMPGIDCSV (partner blotters' names).
        [Fact]
        public void WorkflowCodeMaster_PermissionLists()
        {
            _b.Rows("Users", "Name", "Ann");
            _b.Rows("Blotter_Workflow_Code_Master", "BCM_long_name", "FX Blotter");

            // All three take blotter id 11 as a bare JSON string.
            var (status, names) = Workflow("GetUserPermissionsForGivenID", "\"11\"");
            var (_, ids) = Workflow("GetUserPermissionsIDCSV", "\"11\"");
            var (_, partners) = Workflow("GetPartnerMPGIDCSV", "\"11\"");

            Assert.True(200 == (int)status, names);
            Assert.Contains(">Ann<", names);
            Assert.Contains(">Ann<", ids);
            Assert.Contains(">FX Blotter<", partners);
            string sql = _b.SqlOutput;
            Assert.Contains("FOR XML PATH('')", sql);
            // The blotter id is bound rather than written into the query.
            Assert.Contains("where MPM_Blotter_code_id = @Blotter_code_id", sql);
            Assert.Contains("@Blotter_code_id=11", sql);
        }

        // Blotter code master saves: a standing code is updated (its metadata refreshed by usp_InsertMPGMetaData with its id),
        // the delete also drops the blotter's metadata and zoom rows, the user and partner maps are written anew, blotters are
        // (de)activated by id and RefreshMetadata runs usp_InsertMPGMetaData for the code's id.
        [Fact]
        public void WorkflowCodeMaster_Saves()
        {
            // FXB stands as blotter 11, so the save is an update and the metadata refresh uses id
            // 11.
            _b.Rows("Blotter_Workflow_Code_Master", "BCM_ID:bigint,BCM_Code", "11,FXB");

            // UpdateContract carries the blotter's fields, and configShowGraph N leaves out the
            // graph column.
            var (status, updated) = Workflow("Update_MPG_Workflow_Code_Master", "{\"UpdateContract\":{\"BCM_Code\":\"FXB\",\"BCM_long_name\":\"FX Blotter 2\"},\"configShowGraph\":\"N\"}");
            var (_, deleted) = Workflow("Delete_MPG_Workflow_Code_Master", "\"12\"");
            // MappingFlag true writes the user map of blotter 11 with one user.
            var (_, users) = Workflow("InsertBlotterUsersMap", "{\"CreatedBy\":\"admin\",\"usergrpID\":[{\"U_ID\":\"ann\"}],\"BlotterCodeID\":\"11\",\"MappingFlag\":true}");
            var (_, partners) = Workflow("InsertBlotterPartnerMPGMap", "{\"CreatedBy\":\"admin\",\"usergrpID\":[{\"MPM_Partner_code_id\":12}],\"BlotterCodeID\":\"11\",\"MappingFlag\":true}");
            // Each id and flag pair gets indexed parameters, so the first pair's flag is
            // @BCM_ActiveYN0.
            var (_, switched) = Workflow("ActivateDeactivateRecords", "[{\"BCM_ActiveYN\":\"N\",\"BCM_ID\":11}]");
            // RefreshMetadata takes the code FXB and runs for its id 11.
            var (_, refreshed) = Workflow("RefreshMetadata", "\"FXB\"");

            Assert.True(200 == (int)status, updated);
            // Every one of the six answers must hold true.
            foreach (string answer in new[] { updated, deleted, users, partners, switched, refreshed }) Assert.Contains(">true<", answer);
            string sql = _b.SqlOutput;
            Assert.Contains("SET BCM_LONG_NAME = @BCM_long_name", sql);
            Assert.Contains("@BCM_long_name=FX Blotter 2", sql);
            Assert.Contains("usp_InsertMPGMetaData @I_Blotter_Id=11", sql);
            // Deleting blotter 12 also calls the child delete with id 12.
            Assert.Contains("usp_DeleteChild_MetaDataAndZoomTable @I_Blotter_Id=12", sql);
            Assert.Contains("@U_ID=ann", sql);
            Assert.Contains("@MPM_Partner_code_id=12", sql);
            Assert.Contains("@BCM_ActiveYN0=N", sql);
        }

        private (System.Net.HttpStatusCode, string) Parent(string operation, string body)
        {
            return Soap("MPG_ParentLevelMaster", "I_MPG_ParentLevelMaster", operation, body);
        }

        // Parent levels: the delete by id, whether a level has blotters and whether its blotter is active, the (de)activation
        // by id, the object checks (each its procedure's Result, Y or y true), and the export rows of a blotter name.
        [Fact]
        public void ParentLevel_ChecksAndSaves()
        {
            // Level 7 has one active blotter. The view and function checks answer Y and y, and no
            // Result is seeded for the stored-procedure check.
            _b.Rows("Blotter_Workflow_Code_Master", "BCM_ActiveYN,BCM_Parent_level_id:int", "Y,7");
            _b.Rows("USP_Is_View_Exists", "Result", "Y");
            _b.Rows("USP_Is_Function_Exists", "Result", "y");
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_Id:bigint,BPLM_Code,BCM_long_name", "7,FXL,FX Blotter");

            var (status, deleted) = Parent("DeleteParentLevelMaster", "<BPLM_id>7</BPLM_id>");
            var (_, children) = Parent("CheckIfChildrenExists", "<BCM_Parent_level_id>7</BCM_Parent_level_id>");
            var (_, active) = Parent("CheckIfChildrenActiveN", "<BCM_Parent_level_id>7</BCM_Parent_level_id>");
            // Level 8 has no blotter, so this answers false.
            var (_, none) = Parent("CheckIfChildrenActiveN", "<BCM_Parent_level_id>8</BCM_Parent_level_id>");
            // Activation takes a list of flag and id pairs, and the first pair's flag is bound as
            // @BPLM_Active_YN0.
            var (_, switched) = Parent("ActivateDeactivateParent", "<activate " + Dc + "><a:DC_MPGActiveYN>"
                + "<a:BPLM_Active_YN>N</a:BPLM_Active_YN><a:BPLM_Id>7</a:BPLM_Id></a:DC_MPGActiveYN></activate>");
            var (_, view) = Parent("Check_View_Exists", "<View>vw_FX</View>");
            var (_, sp) = Parent("Check_SP_Exists", "<SP>usp_FX</SP>");
            var (_, function) = Parent("Check_Function_Exists", "<strFunction>fn_FX</strFunction>");
            var (_, export) = Parent("GetMPGDataForExp", "<BCM_Long_Name>FX</BCM_Long_Name>");

            Assert.True(200 == (int)status, deleted);
            Assert.Contains("DeleteParentLevelMasterResult>true<", deleted);
            Assert.Contains("CheckIfChildrenExistsResult>true<", children);
            Assert.Contains("CheckIfChildrenActiveNResult>true<", active);
            Assert.Contains("CheckIfChildrenActiveNResult>false<", none);
            Assert.Contains("ActivateDeactivateParentResult>true<", switched);
            Assert.Contains("Check_View_ExistsResult>true<", view);
            // With no seeded Result for USP_Is_SP_Exists, the SP check answers false.
            Assert.Contains("Check_SP_ExistsResult>false<", sp);
            // A lower-case y counts as true as well.
            Assert.Contains("Check_Function_ExistsResult>true<", function);
            Assert.Contains("BPLM_Code>FXL<", export);
            string sql = _b.SqlOutput;
            // The delete binds the id inside IN ( ... ).
            Assert.Contains("where BPLM_Id in ( @BPLM_id )", sql);
            Assert.Contains("@BPLM_Active_YN0=N", sql);
            Assert.Contains("USP_Is_SP_Exists @SPName=usp_FX", sql);
            Assert.Contains("@BCM_Long_Name=FX", sql);
        }

        private (System.Net.HttpStatusCode, string) ButtonMaster(string operation, string body)
        {
            return Soap("MPG_ButtonMaster", "IMPG_ButtonMaster", operation, body);
        }

        // Button users: GetUserGroup (the entity's users), GetUserGroupBySearch, AllUsersBUG (a button's mapped users),
        // CheckButtonUserGroup (its mapping table stands), GetButtonIdUserMapData and GetUserPermissionsIDCSV (the FOR XML
        // lists, here the first row's first column), Get_MPG_ButtonDetails_WithUsers (the buttons of a caption with their
        // users' names, the list's last ", " cut).
        [Fact]
        public void ButtonUsers_Reads()
        {
            // Ann's name is quoted because it holds a comma: its value is Ann, a comma and a
            // space.
            _b.Rows("Users", "Name,U_Id,Users_Entity_Id", "\"Ann, \",ann,5", "Bob,bob,6");
            _b.Rows("MPG_Button_User_Group_Mapping", "Button_id:bigint,U_ID", "3,ann", "4,bob");
            _b.Rows("sysobjects", "Name", "MPG_Button_User_Group_Mapping");
            _b.Rows("MPG_Button_Master", "Button_Id:bigint,Button_Code,Button_Caption", "3,ZD,Zoom Deals");

            // Entity 6 holds only Bob.
            var (status, users) = ButtonMaster("GetUserGroup", "<EntityID>6</EntityID>");
            var (_, found) = ButtonMaster("GetUserGroupBySearch", "<search>Bo</search><EntityID>ALL</EntityID>");
            // Button 3 has only ann mapped; bob is on button 4.
            var (_, mapped) = ButtonMaster("AllUsersBUG", "<BtnID>3</BtnID>");
            var (_, table) = ButtonMaster("CheckButtonUserGroup", "");
            var (_, names) = ButtonMaster("GetButtonIdUserMapData", "<Button_ID>3</Button_ID>");
            var (_, ids) = ButtonMaster("GetUserPermissionsIDCSV", "<Button_ID>3</Button_ID>");
            var (_, buttons) = ButtonMaster("Get_MPG_ButtonDetails_WithUsers", "<Button_Caption>Zoom</Button_Caption><EntityID>0</EntityID>");

            Assert.True(200 == (int)status, users);
            Assert.Contains("Name>Bob<", users);
            Assert.DoesNotContain("ann", users);
            Assert.Contains("Name>Bob<", found);
            Assert.Contains("U_ID>ann<", mapped);
            Assert.DoesNotContain("bob", mapped);
            Assert.Contains("CheckButtonUserGroupResult>true<", table);
            // The raw list keeps its closing comma and space, "Ann, ".
            Assert.Contains("GetButtonIdUserMapDataResult>Ann, <", names);
            Assert.Contains("GetUserPermissionsIDCSVResult>Ann, <", ids);
            // In the button list the last ", " is cut, so "Ann, " becomes Ann.
            Assert.Contains("UserPermission>Ann<", buttons);
            Assert.Contains("Button_Code>ZD<", buttons);
            Assert.Contains("@Name=Bo", _b.SqlOutput);
        }

        // Button saves: the user map is written anew (the button's rows deleted, each user inserted); buttons are
        // (de)activated by id.
        [Fact]
        public void ButtonUsers_MapAndActivate()
        {
            // usergrpID is a list of UserGrpID items, each with one U_ID.
            var (status, map) = ButtonMaster("InsertButtonUsersMap", "<CreatedBy>admin</CreatedBy><usergrpID " + Dc + "><a:UserGrpID><a:U_ID>ann</a:U_ID></a:UserGrpID></usergrpID>"
                + "<ButtonID>3</ButtonID><MappingFlag>true</MappingFlag>");
            var (_, switched) = ButtonMaster("ActivateDeactivateButtonMasterRecords", "<activateDeactivate " + Dc + "><a:ButtonMaster_ActiveYN><a:Button_Active_YN>N</a:Button_Active_YN>"
                + "<a:Button_Id>3</a:Button_Id></a:ButtonMaster_ActiveYN></activateDeactivate>");

            Assert.True(200 == (int)status, map);
            Assert.Contains("InsertButtonUsersMapResult>true<", map);
            Assert.Contains("ActivateDeactivateButtonMasterRecordsResult>true<", switched);
            string sql = _b.SqlOutput;
            // The button's old rows are deleted by @ButtonID, then each user is inserted with the
            // button id and the creator.
            Assert.Contains("Where Button_id = @ButtonID", sql);
            Assert.Contains("@ButtonID=3 @UID=ann @CreatedBy=admin", sql);
            // The first pair's flag and id both end in 0.
            Assert.Contains("@Active_YN0=N @Button_ID0=3", sql);
        }

        // MPG master look-ups: Fill_Grid_Meta_Data (FillGridMetaData: the blotter's columns, JSON), and, with no web attribute
        // (XML answers), ZoomButtonDetails (active zoom buttons), ZoomViewDetails (the rules of a button), Get_BCMLevelSpec and
        // Get_GraphDetails (the blotter's row), Get_BCM_ID (the id of a code), Get_CombineColumns_For_ColumnID, and
        // UpdateToggleRow (the procedure named, with the key and row).
        [Fact]
        public void Master_LookUps()
        {
            // Metadata on blotters 11 and 12, one active and one inactive zoom button, a Primary
            // and a Secondary blotter, codes FXB and EQB, and one combined-column row.
            _b.Rows("MPG_Metadata", "Column_id:bigint,Blotter_Column,BlotterCode", "1,Trade_Date,11", "2,Deal_No,12");
            _b.Rows("mpg_zoom_master", "Zoom_Button_Id:bigint,Button_Caption,Zoom_Master_Active_YN,Right_Blotter_Column", "3,Zoom Deals,Y,Ref_No", "4,Old Zoom,N,Other_No");
            _b.Rows("Blotter_Workflow_Code_Master", "BCM_ID,BCM_Level_Specifier,BCM_GraphYN", "11,Primary,Y", "12,Secondary,N");
            _b.Rows("workflow_type_master", "BCM_ID,BCM_Code", "11,FXB", "12,EQB");
            _b.Rows("MPG_Combine_Column_Search_Mapping", "CC_ID:bigint,ColumnId:bigint,Column_Name", "1,1,Trade_Date");

            var (status, meta) = Master("FillGridMetaData", "{\"Blottercode\":\"11\"}");
            // Only active zoom buttons come back: Zoom Deals, not Old Zoom.
            var (_, buttons) = Master("ZoomButtonDetails", "{\"Blottercode\":\"11\",\"UserId\":\"trader1\"}");
            var (_, views) = Master("ZoomViewDetails", "{\"Blottercode\":\"11\",\"zoomBtnID\":\"3\"}");
            var (_, level) = Master("Get_BCMLevelSpec", "\"11\"");
            var (_, graph) = Master("Get_GraphDetails", "\"12\"");
            // Code EQB answers its id, 12.
            var (_, id) = Master("Get_BCM_ID", "{\"BCMLevelSpec\":\"Primary\",\"User_ID\":\"trader1\",\"BCM_Code\":\"EQB\"}");
            // The column list goes as one string, bound whole as @columnIdList.
            var (_, combined) = Master("Get_CombineColumns_For_ColumnID", "\"1,2\"");
            // The procedure named in ToggleSP is run with the key and the row index.
            var (_, toggled) = Master("UpdateToggleRow", "{\"ToggleKey\":\"K1\",\"ToggleSP\":\"usp_Toggle\",\"RowIndex\":\"3\"}");

            Assert.True(200 == (int)status, meta);
            Assert.Contains("\"Blotter_Column\":\"Trade_Date\"", meta);
            Assert.DoesNotContain("Deal_No", meta);
            Assert.Contains(">Zoom Deals<", buttons);
            Assert.DoesNotContain("Old Zoom", buttons);
            Assert.Contains(">Ref_No<", views);
            Assert.DoesNotContain("Other_No", views);
            Assert.Contains(">Primary<", level);
            Assert.Contains("BCM_GraphYN>N<", graph);
            Assert.Contains(">12<", id);
            Assert.Contains(">Trade_Date<", combined);
            Assert.Contains(">true<", toggled);
            string sql = _b.SqlOutput;
            Assert.Contains("AND BWCM.BCM_Level_Specifier = 'Primary'", sql);
            Assert.Contains("@columnIdList=1,2", sql);
            Assert.Contains("usp_Toggle @ToggleKey=K1 @RowIndex=3", sql);
        }

        // A zoom rule's delete takes each of the rule ids and the button id.
        [Fact]
        public void DeleteMPGZoomMasterDetails_DeletesTheRulesOfTheButton()
        {
            // The ids come as one comma-separated string. Each becomes its own parameter,
            // @zoomID0=5 and @zoomID1=6, followed by the button id.
            var (status, body) = Soap("MPG_ZoomMaster", "IMPG_ZoomMaster", "DeleteMPGZoomMasterDetails", "<zoomIDs>5,6</zoomIDs><zoomBtnID>3</zoomBtnID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("DeleteMPGZoomMasterDetailsResult>true<", body);
            Assert.Contains("@zoomID0=5 @zoomID1=6 @zoomBtnID=3", _b.SqlOutput);
        }

        // MPG metadata (no web attribute: XML answers): Get_ProductSearchEngine_Meta_Data (a blotter's columns),
        // Get_CombineColumn (every combined search column), and the active and repeatable flags set by column id.
        [Fact]
        public void Metadata_SearchColumnsAndFlags()
        {
            _b.Rows("MPG_Metadata", "Column_id:bigint,Blotter_Column,BlotterCode,Header", "1,Trade_Date,11,Trade Date", "2,Deal_No,12,Deal No");
            _b.Rows("MPG_Combine_Column_Search_Mapping", "CC_ID:bigint,ColumnId:bigint,Column_Name", "1,1,Trade_Date");

            // An empty blotterHeader still leaves the filter on blotter code 11.
            var (status, columns) = Master("Get_ProductSearchEngine_Meta_Data", "{\"strBlotterCode\":\"11\",\"blotterHeader\":\"\"}");
            var (_, combined) = Master("Get_CombineColumn", "{}");
            // Lists of flag and BlotterCode pairs, with the first item bound using a 0 suffix.
            var (_, active) = Master("ActivateDeactivateMPGMetadataRecords", "[{\"Active_YN\":\"N\",\"BlotterCode\":1}]");
            var (_, repeatable) = Master("ActivateDeactivate_RepeatableYN_MPGMetadataRecords", "[{\"Repeatable_YN\":\"Y\",\"BlotterCode\":2}]");

            Assert.True(200 == (int)status, columns);
            Assert.Contains(">Trade_Date<", columns);
            Assert.DoesNotContain("Deal_No", columns);
            Assert.Contains(">Trade_Date<", combined);
            Assert.Contains(">true<", active);
            Assert.Contains(">true<", repeatable);
            string sql = _b.SqlOutput;
            Assert.Contains("@Active_YN0=N @BlotterCode0=1", sql);
            Assert.Contains("@Repeatable_YN0=Y @BlotterCode0=2", sql);
        }

        // The pop-up address of a blotter: its primary page with the session and the answer of the view's function, called
        // with the literal arguments given bound as parameters.
        [Fact]
        public void Get_MPGPAG_QueryString_JoinsThePageAndTheFunctionsAnswer()
        {
            // Blotter 11's page is DealView.aspx and its view function fn_PAG, whose seeded answer
            // is &Deal=7.
            _b.Rows("Blotter_Workflow_Code_Master", "BCM_ID,BPLM_primary_exec_code,BPLM_ViewName", "11,DealView.aspx,fn_PAG", "12,Other.aspx,fn_X");
            _b.Rows("fn_PAG", "Q", "&Deal=7");

            var (status, body) = Master("Get_MPGPAG_QueryString", "{\"FunctionParam\":\"'D7', 4\",\"BCMID\":\"11\",\"SessionVarID\":\"S1\"}");

            Assert.True(200 == (int)status, body);
            // The result is the page, then ?SessionVarID= with S1, then the function's answer,
            // then &Master_Popup=POPUP. The ampersands show as &amp; in the XML answer.
            Assert.Contains("DealView.aspx?SessionVarID=S1&amp;Deal=7&amp;Master_Popup=POPUP", body);
            // Each literal becomes its own parameter: the quotes around D7 are dropped and the
            // space before 4 is trimmed.
            Assert.Contains("@FnArg0=D7 @FnArg1=4", _b.SqlOutput);
        }

        // The filter columns of a blotter.
        [Fact]
        public void Get_FilterMetadata_OfTheBlotter()
        {
            _b.Rows("MPG_Filter_Metadata", "MFM_ColumnName,MFM_Id:bigint,MFM_DataSource,MFM_DefaultComparator,MFM_BlotterCode", "Ccy,1,fn_Ccy,=,11", "Amount,2,,>,12");

            // BlotterColumn C is sent, but the answer is still limited to blotter 11's filters.
            var (status, filters) = Master("Get_FilterMetadata", "{\"BlotterCode\":\"11\",\"BlotterColumn\":\"C\"}");

            Assert.True(200 == (int)status, filters);
            Assert.Contains("MFM_DataSource>fn_Ccy<", filters);
            Assert.DoesNotContain("Amount", filters);
        }

        // The partner blotters of a blotter, each with the row count that its procedure answers.
        [Fact]
        public void Get_PartnerMPG_Data_CountsEachPartnersRows()
        {
            // The partner's procedure usp_FXDeals answers one deal, and the rows named
            // usp_FXDeals.2 supply a Record_Count of 4.
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_Primary_Exec_Code,BCM_long_name,BCM_Code", "usp_FXDeals,FX Deals,FXB");
            _b.Rows("usp_FXDeals", "Deal_Ref", "D1");
            _b.Rows("usp_FXDeals.2", "Record_Count:int", "4");

            var (status, body) = Master("Get_PartnerMPG_Data", "{\"entityId\":\"4\",\"UserId\":\"trader1\",\"BlotterCode\":\"11\",\"from\":\"\",\"to\":\"\",\"DealFacing\":\"ALL\",\"WhereClause\":\"\",\"RowsPerPage\":\"50\",\"PageNo\":\"1\",\"ExcelFlag\":\"0\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("MPG_Name>FX Deals<", body);
            // Row_Count comes from that Record_Count of 4, not from the single deal row.
            Assert.Contains("Row_Count>4<", body);
            // The partner procedure gets the asking blotter's id 11 and the partner's code FXB.
            Assert.Contains("@I_BlotterID=11", _b.SqlOutput);
            Assert.Contains("@I_BlotterCode=FXB", _b.SqlOutput);
        }

        // A report's e-mail alert: the notification procedure with its fields.
        [Fact]
        public void SetMPGEmailNotification_CallsTheNotificationProcedure()
        {
            // Deal ref and token id go as JSON numbers. The HTML body path is empty and the body
            // flag is N.
            var (status, body) = Master("SetMPGEmailNotification", "{\"ENS_Action_Name\":\"MPG_RPT\",\"ENS_Deal_Ref\":77,\"ENS_DealType\":\"FX\",\"ENS_Action_Done_by\":\"trader1\",\"ENS_Action_Done_At\":\"11-Dec-2026\","
                + "\"ENS_Email_Status\":\"P\",\"ENS_Active_YN\":\"Y\",\"tokenid\":5,\"ens_subject\":\"Deals\",\"ens_email_body\":\"See\",\"attachmentfullpath\":\"/tmp/r.xlsx\",\"htmlRptAsEmailbodyPath\":\"\",\"ENS_Body_Flag\":\"N\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("true", body);
            Assert.Contains("usp_Insert_Email_Notifications_ReportEmailAlert", _b.SqlOutput);
            Assert.Contains("@ENS_Deal_Ref=77", _b.SqlOutput);
            // This path binds the subject as @ENS_Subject, right after @tokenid.
            Assert.Contains("@tokenid=5 @ENS_Subject=Deals", _b.SqlOutput);
        }

        // The blotters of a name with their user permissions and partner blotters, each list without its closing comma.
        [Fact]
        public void Get_MPG_WCMDetails_WithUsers_AddsUsersAndPartners()
        {
            _b.Rows("workflow_type_master", "BCM_ID:bigint,BCM_Code,BCM_long_name", "11,FXB,FX Blotter");
            // Each list is seeded as one quoted value ending in a comma.
            _b.Rows("Users", "Names", "\"ann,bob,\"");
            _b.Rows("Blotter_Workflow_Code_Master", "Names", "\"EQ Blotter,\"");

            var (status, body) = Workflow("Get_MPG_WCMDetails_WithUsers", "{\"configShowGraph\":\"N\",\"Longname\":\"FX\"}");

            Assert.True(200 == (int)status, body);
            Assert.Contains("BCM_Code>FXB<", body);
            // "ann,bob," answers as ann,bob.
            Assert.Contains("UserPermission>ann,bob<", body);
            Assert.Contains("PartnerMPG>EQ Blotter<", body);
            Assert.Contains("@Blotter_code_id=11", _b.SqlOutput);
        }

        // A blotter's grid: its level's procedure (the Excel catalogue's when asked) with the where clause and the blotter's
        // sort keys appended as ORDER BY unless the clause has one; fillGrid_AllTemplate_UsingSP_Gen answers the table's XML
        // and the row count after "~", FillGridAllTemplateUsingSPGen (v2) the same as JSON.
        [Fact]
        public void FillGrid_RunsTheLevelsProcedureWithTheSortKeys()
        {
            // Sort keys: key 1 is Trade_Date DESC, key 2 is empty, and key 3 is Deal_Ref ASC.
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_Primary_Exec_Code,Natural_Sort_Key1,Sort_Key_AscDsc1,Natural_Sort_Key2,Sort_Key_AscDsc2,Natural_Sort_Key3,Sort_Key_AscDsc3", "usp_FXDeals,Trade_Date,DESC,,,Deal_Ref,ASC");
            // usp_FXDeals answers two deals with a count of 2. The Excel catalogue procedure
            // answers one row with a count of 1.
            _b.Rows("usp_FXDeals", "Deal_Ref", "D1", "D2");
            _b.Rows("usp_FXDeals.2", "Record_Count:int", "2");
            _b.Rows("MPG_Product_Catalogue_Excel", "Deal_Ref", "X1");
            _b.Rows("MPG_Product_Catalogue_Excel.2", "Record_Count:int", "1");
            _b.Rows("MPG_Metadata", "Column_id:bigint,Blotter_Column,DataType,Sequence,Justification,Width,Colour,FontWeight,Header,Filter_YN,Active_YN,Repeatable_YN,IS_LINK_YN,LINK_ACTION,BlotterCode", "1,Deal_Ref,VARCHAR,1,L,10,,,Deal,N,Y,N,N,,11");
            // Arguments shared by both calls. Each call adds its own where clause and ExcelFlag.
            const string args = "\"entityId\":\"4\",\"UserId\":\"trader1\",\"BlotterCode\":\"11\",\"from\":\"\",\"to\":\"\",\"DealFacing\":\"ALL\",\"RowsPerPage\":\"50\",\"PageNo\":\"1\",";

            // ExcelFlag 0 with an empty clause runs the level's procedure, and the sort keys
            // become the whole clause.
            var (status, json) = Master("FillGridAllTemplateUsingSPGen", "{" + args + "\"WhereClause\":\"\",\"ExcelFlag\":\"0\"}");
            // ExcelFlag 1 switches to MPG_Product_Catalogue_Excel. The clause already holds ORDER
            // BY, so no sort keys are added.
            var (_, xml) = Master("fillGrid_AllTemplate_UsingSP_Gen", "{" + args + "\"WhereClause\":\"WHERE Ccy='USD' ORDER BY Deal_Ref\",\"ExcelFlag\":\"1\"}");

            Assert.True(200 == (int)status, json);
            // The grid is JSON inside a JSON string, so its quotes appear escaped.
            Assert.Contains("\\\"Deal_Ref\\\":\\\"D2\\\"", json);
            // The total is the count 2 from usp_FXDeals.2, in the exact spacing shown.
            Assert.Contains("TotalRowCnt\\\": \\\" 2", json);
            // The XML answer carries the table's XML as escaped text.
            Assert.Contains("&lt;Deal_Ref&gt;X1&lt;/Deal_Ref&gt;", xml);
            // The Excel count 1 follows the ~ at the end of the result.
            Assert.Contains("~1<", xml);
            string sql = _b.SqlOutput;
            // Key 2 is empty and skipped, so the clause is ORDER BY [Trade_Date] DESC, [Deal_Ref]
            // ASC, with each column bracketed and the keys joined by ", ". The empty from and to
            // pass as empty values.
            Assert.Contains("usp_FXDeals @I_Entity_ID=4 @I_User_Id=trader1 @I_BlotterCode=11 @I_FromDate= @I_ToDate= @I_DealFacing=ALL @I_WhereClause=ORDER BY [Trade_Date] DESC, [Deal_Ref] ASC @RowsPerPage=50 @PageNo=1", sql);
            // The given clause is passed as it came.
            Assert.Contains("MPG_Product_Catalogue_Excel @I_Entity_ID=4 @I_User_Id=trader1 @I_BlotterCode=11 @I_FromDate= @I_ToDate= @I_DealFacing=ALL @I_WhereClause=WHERE Ccy='USD' ORDER BY Deal_Ref @RowsPerPage", sql);
        }

        // MPG metadata saves: Update_ProductSearchEngine_Meta_Data (a column's settings by its blotter and column),
        // Update_FilterMetadata (the first filter's source and comparator by its id and blotter), and
        // DB_Insert_Update_MPG_Combine_ColumnDetails (a column's combined columns deleted where they stand, each inserted).
        [Fact]
        public void Metadata_Saves()
        {
            // Column 1 already has a combined-column row, so the combine save deletes before it
            // inserts.
            _b.Rows("MPG_Combine_Column_Search_Mapping", "CC_ID:bigint,ColumnId:bigint,Column_Name", "1,1,Trade_Date");

            // A list of column settings, with the first item's values carrying a 0 suffix.
            var (status, meta) = Master("Update_ProductSearchEngine_Meta_Data", "[{\"Column_id\":1,\"Blotter_Column\":\"Trade_Date\",\"DataType\":\"date\",\"Sequence\":\"2\",\"Header\":\"Trade Date\",\"BlotterCode\":\"11\"}]");
            // The first filter is saved by MFM_Id and blotter.
            var (_, filter) = Master("Update_FilterMetadata", "[{\"MFM_Id\":5,\"MFM_DataSource\":\"fn_Ccy\",\"MFM_DefaultComparator\":\"=\",\"MFM_BlotterCode\":\"11\"}]");
            // Column 1 Trade_Date is combined with column 2 Deal_No, created by ann.
            var (_, combined) = Master("DB_Insert_Update_MPG_Combine_ColumnDetails", "{\"ColumnID\":\"1\",\"CombineColumn\":[{\"ColumnId\":1,\"Column_Name\":\"Trade_Date\",\"Combine_Col_ID\":2,\"Combine_Column_Name\":\"Deal_No\",\"Created_by\":\"ann\"}]}");

            Assert.True(200 == (int)status, meta);
            Assert.Contains(">true<", meta);
            Assert.Contains(">true<", filter);
            Assert.Contains(">true<", combined);
            string sql = _b.SqlOutput;
            Assert.Contains("@DataType0=date @Sequence0=2", sql);
            Assert.Contains("@Header0=Trade Date", sql);
            Assert.Contains("@Blotter_Column0=Trade_Date @BlotterCode0=11", sql);
            // The comparator value is =, so the expected text shows ==.
            Assert.Contains("@MFM_DataSource=fn_Ccy @MFM_DefaultComparator== @BlotterCode=11 @MFM_Id=5", sql);
            Assert.Contains("DELETE FROM", sql);
            Assert.Contains("@ColumnId=1 @Column_Name=Trade_Date @Combine_Col_ID=2 @Combine_Column_Name=Deal_No @Created_by=ann", sql);
        }

        // LinkClickAction: with no function or link, the blotter's view function, called where it exists with the link's
        // arguments; ExecuteFunction_Get_DropDownData: the function's single column, each value followed by "|", or the first
        // row's columns joined by "|".
        [Fact]
        public void FunctionReads()
        {
            // Blotter view function fn_Link exists, since the check answers y, and it answers
            // EXE_Name Deal.exe.
            _b.Rows("Blotter_Workflow_Code_Master", "BPLM_primary_exec_code,BPLM_ViewName", "DealView.aspx,fn_Link");
            _b.Rows("USP_Is_Function_Exists", "Result", "y");
            _b.Rows("fn_Link", "EXE_Name,first", "Deal.exe,D7");
            _b.Rows("fn_Drop", "Ccy", "USD", "EUR");

            // With empty functionName and linkText, the blotter's view function is called.
            var (status, link) = Master("LinkClickAction", "{\"functionName\":\"\",\"linkText\":\"\",\"blotterCode\":\"11\",\"entityid\":\"4\",\"UserID\":\"ann\"}");
            var (_, drop) = Master("ExecuteFunction_Get_DropDownData", "\"fn_Drop\"");
            // Re-seeding fn_Drop as one row of three columns switches to the row form.
            _b.Rows("fn_Drop", "Ccy1,Ccy2,Ccy3", "USD,EUR,JPY");
            var (_, row) = Master("ExecuteFunction_Get_DropDownData", "\"fn_Drop\"");

            Assert.True(200 == (int)status, link);
            Assert.Contains("EXE_Name>Deal.exe<", link);
            // A single column gives each value followed by |, so USD|EUR| keeps its closing bar.
            Assert.Contains(">USD|EUR|<", drop);
            // One row of several columns is joined by | with no closing bar.
            Assert.Contains(">USD|EUR|JPY<", row);
            Assert.Contains("@FunctionName=fn_Link", _b.SqlOutput);
            // The empty link text goes as an empty @LinkText.
            Assert.Contains("@LinkText= @BlotterCode=11 @UserID=ann @EntityId=4", _b.SqlOutput);
        }

        // The MPG API: the blotter of the code, the user mapped to it and the grid of the dates and filter given, answered as JSON; a
        // caller other than MPGAPI is refused.
        [Fact]
        public void getReportsData_AnswersTheGridOfTheMappedUsersBlotter()
        {
            // Throttling settings for the MPG API, 5 and 100, both for entity 0.
            _b.Settings("SOLAR_MPGAPI_ThrottlingTimeInMinutes,5,0,", "SOLAR_MPGAPI_ThrottlingCounter,100,0,");
            // Blotter FXB is id 11, a user mapping row stands, and the level has no sort keys, so
            // the where clause comes only from the filter.
            _b.Rows("Blotter_Workflow_Code_Master", "Id,BCM_Code", "11,FXB");
            _b.Rows("MPG_Code_User_Group_Mapping", "L_Id", "ann");
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_Primary_Exec_Code,Natural_Sort_Key1,Sort_Key_AscDsc1,Natural_Sort_Key2,Sort_Key_AscDsc2,Natural_Sort_Key3,Sort_Key_AscDsc3", "usp_FXDeals,,,,,,");
            _b.Rows("usp_FXDeals", "Deal_Ref", "D1");
            _b.Rows("usp_FXDeals.2", "Record_Count:int", "1");
            _b.Rows("MPG_Metadata", "Column_id:bigint,Blotter_Column,DataType,Sequence,Justification,Width,Colour,FontWeight,Header,Filter_YN,Active_YN,Repeatable_YN,IS_LINK_YN,LINK_ACTION,BlotterCode", "1,Deal_Ref,VARCHAR,1,L,10,,,Deal,N,Y,N,N,,11");
            // JSON inside the responseJSON string, so its quotes are escaped once more. It asks
            // for blotter FXB over a date range for user ext1 with the one filter Deal_Ref = D1.
            string request = "{\\\"entityId\\\":\\\"4\\\",\\\"blotterCode\\\":\\\"FXB\\\",\\\"from\\\":\\\"01-Jan-2026\\\",\\\"to\\\":\\\"31-Jan-2026\\\",\\\"userId\\\":\\\"ext1\\\",\\\"Filter\\\":[{\\\"Deal\\\":\\\"Deal_Ref = D1\\\"}]}";
            // Builds the call for an App_UID, the only field that differs between the two calls.
            string Args(string app) => "{\"responseJSON\":\"" + request + "\",\"DealRef\":\"\",\"Product_Code\":\"\",\"Template_Code\":\"\",\"Event_Code\":\"\",\"UCP_Template_Id\":\"\",\"App_UID\":\"" + app
                + "\",\"Entity_Id\":\"4\",\"UCPTokenId\":\"\",\"UCPButtonId\":\"\",\"responseTemplateContent\":\"\"}";

            var (status, body) = Master("getReportsData", Args("MPGAPI"));
            // App_UID OTHER is refused with 500.
            var (refused, _) = Master("getReportsData", Args("OTHER"));

            Assert.True(200 == (int)status, body);
            // MPGData holds the deal row as JSON, and TotalRowCnt holds the count.
            Assert.Contains("\"MPGData\":[{\"Deal_Ref\":\"D1\"}]", body);
            Assert.Contains("\"TotalRowCnt\":\"1\"", body);
            Assert.Equal(500, (int)refused);
            // The blotter is looked up by its code as @uniqueCode.
            Assert.Contains("@uniqueCode=FXB", _b.SqlOutput);
            // The user mapping is checked for ext1 on blotter 11.
            Assert.Contains("@userId=ext1 @blotterCode=11", _b.SqlOutput);
            Assert.Contains("usp_FXDeals @I_Entity_ID=4 @I_User_Id=ext1 @I_BlotterCode=11 @I_FromDate=01-Jan-2026 @I_ToDate=31-Jan-2026", _b.SqlOutput);
            // Deal_Ref = D1 becomes WHERE [DEAL_REF] = 'D1': the column is upper-cased and
            // bracketed, and the value is quoted.
            Assert.Contains("@I_WhereClause=WHERE [DEAL_REF] = 'D1'", _b.SqlOutput);
        }

        // An IN filter on a column whose name holds IN splits at the operator only, and a value holding "null" is answered as it is.
        [Fact]
        public void getReportsData_KeepsTheInFiltersColumnAndAValueHoldingNull()
        {
            _b.Settings("SOLAR_MPGAPI_ThrottlingTimeInMinutes,5,0,", "SOLAR_MPGAPI_ThrottlingCounter,100,0,");
            _b.Rows("Blotter_Workflow_Code_Master", "Id,BCM_Code", "11,FXB");
            _b.Rows("MPG_Code_User_Group_Mapping", "L_Id", "ann");
            _b.Rows("Blotter_Parent_Level_Master", "BPLM_Primary_Exec_Code,Natural_Sort_Key1,Sort_Key_AscDsc1,Natural_Sort_Key2,Sort_Key_AscDsc2,Natural_Sort_Key3,Sort_Key_AscDsc3", "usp_FXDeals,,,,,,");
            // A deal value that holds null inside it.
            _b.Rows("usp_FXDeals", "Deal_Ref", "annulled");
            _b.Rows("usp_FXDeals.2", "Record_Count:int", "1");
            _b.Rows("MPG_Metadata", "Column_id:bigint,Blotter_Column,DataType,Sequence,Justification,Width,Colour,FontWeight,Header,Filter_YN,Active_YN,Repeatable_YN,IS_LINK_YN,LINK_ACTION,BlotterCode", "1,Deal_Ref,VARCHAR,1,L,10,,,Deal,N,Y,N,N,,11");
            // The filter is Margin_Ccy IN'EUR,USD'. The upper-cased column MARGIN_CCY itself holds
            // IN, and the list follows the operator with no space.
            string request = "{\\\"entityId\\\":\\\"4\\\",\\\"blotterCode\\\":\\\"FXB\\\",\\\"from\\\":\\\"01-Jan-2026\\\",\\\"to\\\":\\\"31-Jan-2026\\\",\\\"userId\\\":\\\"ext1\\\",\\\"Filter\\\":[{\\\"Ccy\\\":\\\"Margin_Ccy IN'EUR,USD'\\\"}]}";

            var (status, body) = Master("getReportsData", "{\"responseJSON\":\"" + request + "\",\"DealRef\":\"\",\"Product_Code\":\"\",\"Template_Code\":\"\",\"Event_Code\":\"\",\"UCP_Template_Id\":\"\",\"App_UID\":\"MPGAPI\""
                + ",\"Entity_Id\":\"4\",\"UCPTokenId\":\"\",\"UCPButtonId\":\"\",\"responseTemplateContent\":\"\"}");

            Assert.True(200 == (int)status, body);
            // annulled is answered as it is.
            Assert.Contains("\"MPGData\":[{\"Deal_Ref\":\"annulled\"}]", body);
            // The split happens at the operator only, giving [MARGIN_CCY] IN ('EUR','USD') with
            // each list value quoted.
            Assert.Contains("@I_WhereClause=WHERE [MARGIN_CCY] IN ('EUR','USD')", _b.SqlOutput);
        }
    }
}
