using Xunit;

namespace BackEnd.Tests
{
    /// <summary>138_PelroRio: the INTMAP setup service (FinIQINTMAPSetup), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class INTMAPSetupTests
    {
        private const string Ev = "xmlns:a=\"http://PelroRio.com/Services/INTMAP/Setup/EventMaster\"";
        private readonly BackEndFixture _b;

        public INTMAPSetupTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode, string) Call(string operation, string body = "")
        {
            return _b.Soap(_b.Address("138_PelroRio", "FinIQINTMAPSetup"), "IFinIQINTMAPSetup", operation, body);
        }

        [Fact]
        public void GetEventMasterDetails_MapsTheMastersRows()
        {
            _b.Rows("TELVODEX_Event_Master", "TELVODEX_Event_Id:bigint,TELVODEX_Event_Code,TELVODEX_Event_Name", "4,NEW,New deal");

            var (status, body) = Call("GetEventMasterDetails");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TELVODEX_Event_Id>4<", body);
            Assert.Contains("TELVODEX_Event_Name>New deal<", body);
        }

        [Fact]
        public void CheckDuplicateForTemplateMaster_IsTrueWhenATemplateHasTheNameOrCode()
        {
            _b.Rows("TELVODEX_Template_Master", "TELVODEX_Template_Id:bigint,TELVODEX_Template_Code,TELVODEX_Template_Name", "9,T1,Trades");

            var (status, body) = Call("CheckDuplicateForTemplateMaster", "<TemplateName>Trades</TemplateName><TemplateCode>T1</TemplateCode>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckDuplicateForTemplateMasterResult>true<", body);
            Assert.Contains("OR TELVODEX_Template_Name = @Name OR TELVODEX_Template_Code = @Code @Name=Trades @Code=T1", _b.SqlOutput);
        }

        [Fact]
        public void InsertUpdateEventMaster_InsertsEachRowByItsMembers_AndUpdatesByItsId()
        {
            string events = "<oEventMaster " + Ev + "><a:EventMasterDTO><a:TELVODEX_Event_Id>5</a:TELVODEX_Event_Id><a:TELVODEX_Event_Code>AMD</a:TELVODEX_Event_Code>"
                + "<a:TELVODEX_Event_Name>Amend</a:TELVODEX_Event_Name><a:TELVODEX_Created_By>ops</a:TELVODEX_Created_By></a:EventMasterDTO></oEventMaster>";

            Assert.Contains("InsertUpdateEventMasterResult>true<", Call("InsertUpdateEventMaster", events + "<Mode>Insert</Mode>").Item2);
            Assert.Contains("InsertUpdateEventMasterResult>true<", Call("InsertUpdateEventMaster", events + "<Mode>Update</Mode>").Item2);

            string sql = _b.SqlOutput;
            Assert.Contains("TELVODEX_Event_Master (TELVODEX_Event_Code, TELVODEX_Event_Name, TELVODEX_Misc1", sql);
            Assert.Contains("TELVODEX_Created_By, TELVODEX_Created_At) VALUES (@TELVODEX_Event_Code", sql);
            Assert.Contains("@TELVODEX_Created_By, GETDATE())", sql);
            Assert.Contains("@TELVODEX_Event_Code=AMD @TELVODEX_Event_Name=Amend", sql);
            Assert.Contains("TELVODEX_Updated_At = GETDATE() WHERE TELVODEX_Event_Id = @TELVODEX_Event_Id", sql);
            Assert.Contains("@TELVODEX_Event_Id=5", sql);
        }

        [Fact]
        public void DeleteFromEventMaster_DeletesTheListedIds()
        {
            var (status, body) = Call("DeleteFromEventMaster", "<EventIDs>3, 8</EventIDs>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("TELVODEX_Event_Master WHERE TELVODEX_Event_Id IN (@Id0, @Id1) @Id0=3 @Id1=8", _b.SqlOutput);
        }

        [Fact]
        public void GetTemplateDocumentMapForUCP_FiltersByTheUCPReferenceTemplate()
        {
            _b.Rows("TELVODEX_Template_Document_Map", "FTDP_ID:bigint,FTDP_Entity_ID:bigint,FTDP_Export_Channel_ID,UCP_Reference_template", "12,7,HARDDRIVE,U1");

            var (status, body) = Call("GetTemplateDocumentMapForUCP", "<EntityId>7</EntityId><TemplateId>1</TemplateId><EventId>2</EventId><ProductId>3</ProductId><ExportChannelId>HARDDRIVE</ExportChannelId><UCPTemplateID>U1</UCPTemplateID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("FTDP_ID>12<", body);
            Assert.Contains("AND UCP_Reference_template = @UCPRefTemplateId", _b.SqlOutput);
        }

        [Fact]
        public void GetInterfaceMappingRecords_AsksTheProcedureForThePage()
        {
            _b.Rows("USP_GetInterfaceMappingRecords", "TemplateCode,ExportChannel,recordcount", "T1,HARDDRIVE,31");

            var (status, body) = Call("GetInterfaceMappingRecords", "<EntityId>7</EntityId><TemplateId>1</TemplateId><ProductId>3</ProductId><PageNumber>2</PageNumber><PageSize>10</PageSize><ExportChannel>HARDDRIVE</ExportChannel><SearchText>T</SearchText>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("recordcount>31<", body);
            Assert.Contains("@PageNumber=2 @PageSize=10", _b.SqlOutput);
        }

        [Fact]
        public void CheckMappinginTELVODEX_IsFalseWithoutAMappingOfTheAuthentication()
        {
            var (status, body) = Call("CheckMappinginTELVODEX", "<AuthID>6</AuthID>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("CheckMappinginTELVODEXResult>false<", body);
            Assert.Contains("FTDP_AuthType_ID = @AuthID @AuthID=6", _b.SqlOutput);
        }

        [Fact]
        public void GetServerFileConent_SaysSoForAFileThatIsNotThere()
        {
            Assert.Contains("File not present on the given path.", Call("GetServerFileConent", "<filePath>/nowhere/x.txt</filePath>").Item2);
        }
    }
}
