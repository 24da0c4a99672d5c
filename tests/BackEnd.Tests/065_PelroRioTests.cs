using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>065_PelroRio: the customer interface (file imports) and customer import services (SOAP), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class CustomerInterfaceTests : IDisposable
    {
        private const string Part = "065_PelroRio";
        private readonly BackEndFixture _b;
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "cust065-" + Guid.NewGuid().ToString("N"));

        public CustomerInterfaceTests(BackEndFixture b)
        {
            _b = b;
            Directory.CreateDirectory(_dir);
            // The INTMAP hard-drive template: import folder, archive folder, local file name, extension.
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field2,FTDP_Field3,FTDP_Field8,FTDP_Output_File_extension",
                string.Join(",", "HARDDRIVE", _dir, Path.Combine(_dir, "archive"), "margin", ".csv"));
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string Import(string operation, string template = "MARGIN")
        {
            var (status, body) = _b.Soap(_b.Address(Part, "CustomerInterface"), "ICustomerInterface", operation,
                "<oFileReadingParameter xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CustomerInterface\"><a:LoginID>u1</a:LoginID>"
                + "<a:TemplateName>" + template + "</a:TemplateName><a:EventName>EV</a:EventName><a:ProductName>PR</a:ProductName><a:EntityID>5</a:EntityID>"
                + "<a:GlobalserverDate>2026-03-05T00:00:00</a:GlobalserverDate></oFileReadingParameter>");
            Assert.True(200 == (int)status, body);
            return body;
        }

        // The day's CSV (margin_yyyyMMdd*.CSV) goes to usp_Update_CIfs_Margin as a table with the entity, and is archived.
        [Fact]
        public void CsvImport_UpdatesTheMarginFlagsAndArchivesTheFile()
        {
            File.WriteAllText(Path.Combine(_dir, "margin_20260305.CSV"), "CIF,Margin_Flag\nCIF1,Y\nCIF2,N\n");
            _b.Rows("usp_Update_CIfs_Margin", "CIF,Validate_Success,Remark1", "CIF1,Y,updated", "CIF2,N,unknown CIF");

            Import("Import_Update_CSVFiles");

            string sql = _b.SqlOutput;
            Assert.Contains("@JobCode=Margin Man Interface", sql);
            Assert.Contains("EXEC usp_Update_CIfs_Margin @UDT_CIFsMarginMan=[TVP: (CIF1, Y, NULL, 5); (CIF2, N, NULL, 5)] @EntityID=5", sql);
            Assert.False(File.Exists(Path.Combine(_dir, "margin_20260305.CSV")));
            Assert.Single(Directory.GetFiles(Path.Combine(_dir, "archive"), "margin*.CSV"));
        }

        // Without the day's file the import fails and nothing is archived.
        [Fact]
        public void CsvImport_FailsWithoutTheDaysFile()
        {
            File.WriteAllText(Path.Combine(_dir, "margin_20260304.CSV"), "CIF,Margin_Flag\n");

            var (status, _) = _b.Soap(_b.Address(Part, "CustomerInterface"), "ICustomerInterface", "Import_Update_CSVFiles",
                "<oFileReadingParameter xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.CustomerInterface\"><a:LoginID>u1</a:LoginID><a:TemplateName>MARGIN</a:TemplateName>"
                + "<a:EntityID>5</a:EntityID><a:GlobalserverDate>2026-03-05T00:00:00</a:GlobalserverDate></oFileReadingParameter>");

            Assert.Equal(500, (int)status);
            Assert.DoesNotContain("usp_Update_CIfs_Margin", _b.SqlOutput);
            Assert.True(File.Exists(Path.Combine(_dir, "margin_20260304.CSV")));
        }

        // The fixed-length import registers its job; a template without a layout document fails the run, which is
        // registered as unsuccessful, and the service is no longer alive.
        [Fact]
        public void FixedLengthImport_AFailedReadEndsTheJobUnsuccessful()
        {
            Import("Insert_Update_CustInterface");

            string sql = _b.SqlOutput;
            Assert.Contains("@JobCode=Customer Online Interface @JobName=Customer Online Interface @JobType=ONLINE @EntityId=5 @LoginId=u1 @Status=Successful @Mode=START", sql);
            Assert.Contains("@Status=Unsuccessful @Mode=COMPLETE", sql);
            Assert.Contains("IsInsertUpdateCustInterfaceAliveResult>false<", _b.Soap(_b.Address(Part, "CustomerInterface"), "ICustomerInterface", "IsInsertUpdateCustInterfaceAlive", "").Body);
            Assert.Contains("IsAliveResult>true<", _b.Soap(_b.Address(Part, "CustomerInterface"), "ICustomerInterface", "IsAlive", "").Body);
        }

        // The profile upload's fixed-length file (a 6-wide CIF and five 10-wide dates; the pipes are dropped before it is read),
        // from the template's layout document and folder; the archive folder is not made (the import makes it).
        private void ProfileFile(params string[] lines)
        {
            string field = "<FieldSchema><fieldName>{0}</fieldName><dataType>TEXT</dataType><dbDataType>VARCHAR</dbDataType><totalLength>{1}</totalLength>"
                + "<paddingDirection>RIGHT</paddingDirection><paddingCharacter>SPACE</paddingCharacter><sequence>{2}</sequence></FieldSchema>";
            string[] dates = { "Date_of_Birth", "Reg_Date", "Last_KYC_Done_ON", "Next_KYC_Due_ON", "Last_CPRA_Update" };
            File.WriteAllText(Path.Combine(_dir, "layout.xml"), "<FileSchema><IsFileHasHeader>false</IsFileHasHeader><IsFileHasFooter>false</IsFileHasFooter><Body><Fields>"
                + string.Format(field, "CIF", 6, 0) + string.Concat(dates.Select((d, i) => string.Format(field, d, 10, i + 1))) + "</Fields></Body></FileSchema>");
            _b.Rows("TELVODEX_Template_master", "FTDP_Export_Channel_ID,FTDP_Field2,FTDP_Field3,FTDP_Field8,FTDP_Output_File_extension,FTDP_Template_Document_Path",
                string.Join(",", "HARDDRIVE", _dir, Path.Combine(_dir, "archive"), "cust", ".txt", Path.Combine(_dir, "layout.xml")));
            File.WriteAllLines(Path.Combine(_dir, "cust_05032026.txt"), lines);
        }

        // The dates (dd-MM-yyyy in the file) go to validation as dd-MMM-yyyy; a record that validation answers with a remark is
        // left out of the creation; the others are created.
        [Fact]
        public void FixedLengthImport_LeavesARecordThatFailsValidationOut()
        {
            ProfileFile("C1    15-03-198001-02-202010-06-202510-06-202620-12-2025", "C2    15-03-198001-02-202010-06-202510-06-202620-12-2025");
            _b.Rows("USP_Validate_Profile_Import_Data", "CIF,Account_Relationship_code,Account_number,No_Of_Holders,Remark1",
                "C1,P,A1,1,", "C2,P,A2,1,RM Name R9 does not exist");

            Import("Insert_Update_CustInterface", "PROFILE_UPLOAD");

            string sql = _b.SqlOutput;
            Assert.Contains("USP_Validate_Profile_Import_Data @UDT_ImportTable=[TVP: (C1, 15-Mar-1980, 01-Feb-2020, 10-Jun-2025, 10-Jun-2026, 20-Dec-2025, ", sql);
            Assert.Contains("EXEC usp_Insert_Update_Customer_Profile @AccountHolderUDT=[TVP: (C1, P, A1, 1, NULL)] @CreatedBy=u1", sql);
            // The file as received is copied into the archive folder, which the first import makes.
            Assert.Single(Directory.GetFiles(Path.Combine(_dir, "archive"), "cust_ARCHIVE_*.txt"));
        }

        // A TLT customer without its TLT id is refused with error 1000 and its reason, not a fault.
        [Fact]
        public void ImportCustomer_RefusesATltCustomerWithoutItsId()
        {
            var (status, body) = _b.SoapEnvelope(_b.Address(Part, "CustomerService"), "http://PelroRio.com/Services/CustomerService/ICustomerService/ImportCustomer",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><CustomerRequestInfo xmlns=\"http://PelroRio.com/Services/Customer/CustomerRequest\">"
                + "<LoginID xmlns=\"http://PelroRio.com/Services/CustomerService\">u1</LoginID><Customer xmlns=\"http://PelroRio.com/Services/CustomerService\" "
                + "xmlns:c=\"http://PelroRio.com/Services/Customer/CustomerAccount\"><c:RM_Customer_ID>R1</c:RM_Customer_ID></Customer>"
                + "<Type xmlns=\"http://PelroRio.com/Services/CustomerService\">TLT</Type></CustomerRequestInfo></s:Body></s:Envelope>");

            Assert.Equal(200, (int)status);
            Assert.Contains("ImportSuccessful xmlns=\"http://PelroRio.com/Services/CustomerService\">false<", body);
            Assert.Contains("ErrorCode>1000<", body);
            Assert.Contains("ErrorDescription>TLT Customer ID is mandatory field for TLT customer and can not be blank.<", body);
        }

        // A TLT customer with an unknown RM# whose document belongs to a profile that holds another TLT id is refused, and
        // that profile is not updated.
        [Fact]
        public void ImportCustomer_RefusesADocumentMatchHoldingAnotherTltId()
        {
            _b.Rows("PELRORIO_GET_LOGIN_INFO", "entity_id:bigint,entity_name,entity_code,LoginID,MapType,Role,group_id", "8,Singapore,SG,u1,H,Dealer,g1");
            _b.Rows("Entity_Member_Map", "Member_Type,Member_Id,Misc1,IIS,Entity_Membermap_Id", "DT,NRIC,IND,,1", "CT,RET,IND,,2");
            _b.Rows("CheckCustomerIDTypeAndNumber", "AccountHolderID,CustomerID,FoundAt", "41,42,PRIMARY");
            _b.Rows("CustomerDetails_Misc", "CDM_TLT_Id", "T9");

            var (status, body) = _b.SoapEnvelope(_b.Address(Part, "CustomerService"), "http://PelroRio.com/Services/CustomerService/ICustomerService/ImportCustomer",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><CustomerRequestInfo xmlns=\"http://PelroRio.com/Services/Customer/CustomerRequest\">"
                + "<LoginID xmlns=\"http://PelroRio.com/Services/CustomerService\">u1</LoginID><Customer xmlns=\"http://PelroRio.com/Services/CustomerService\" "
                + "xmlns:c=\"http://PelroRio.com/Services/Customer/CustomerAccount\"><c:RM_Customer_ID>R1</c:RM_Customer_ID><c:TLT_Customer_ID>T1</c:TLT_Customer_ID>"
                + "<c:ID_Type>NRIC</c:ID_Type><c:ID_Number>S1</c:ID_Number></Customer>"
                + "<Type xmlns=\"http://PelroRio.com/Services/CustomerService\">TLT</Type></CustomerRequestInfo></s:Body></s:Envelope>");

            Assert.Equal(200, (int)status);
            Assert.Contains("ImportSuccessful xmlns=\"http://PelroRio.com/Services/CustomerService\">false<", body);
            Assert.Contains("with Customer Account PAN 42 which already contains TLT ID .<", body);
        }
    }
}
