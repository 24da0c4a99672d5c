using System.IO;
using System.Linq;
using PelroRio.SVCLib.Core.Util;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>094_PelroRioServicesDocumentGenerati: the document generation services (DocumentGeneration, SOAP, and
    /// DocumentGenerationAPI, REST), as the host hosts them.</summary>
    [Collection("BackEnd")]
    public class DocumentGenerationTests
    {
        private const string Request = "<ObjDocGenRequest xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DocumentGeneration\">"
            + "<d:HomeEntityId>1</d:HomeEntityId><d:HomeEntityCode>H</d:HomeEntityCode><d:HomeEntityName>H</d:HomeEntityName>"
            + "<d:HomeEntityLanguageId>1</d:HomeEntityLanguageId><d:LoginId>ops1</d:LoginId><d:BulkTransactionNumber>N1</d:BulkTransactionNumber>"
            + "<d:TransactionType>PRODUCT</d:TransactionType><d:TransactionEventCode>CONFIRMATION</d:TransactionEventCode>"
            + "<d:DocumentGenerationCallingFrom>t</d:DocumentGenerationCallingFrom><d:DocumentGenerationSourceSystem>t</d:DocumentGenerationSourceSystem></ObjDocGenRequest>";
        private const string Json = "{\"HomeEntityId\":1,\"HomeEntityCode\":\"H\",\"HomeEntityName\":\"H\",\"HomeEntityLanguageId\":1,\"LoginId\":\"ops1\","
            + "\"BulkTransactionNumber\":\"N1\",\"TransactionType\":\"PRODUCT\",\"TransactionEventCode\":\"CONFIRMATION\","
            + "\"DocumentGenerationCallingFrom\":\"t\",\"DocumentGenerationSourceSystem\":\"t\"}";
        private readonly BackEndFixture _b;

        public DocumentGenerationTests(BackEndFixture b)
        {
            _b = b;
            _b.ClearRows();
        }

        // Every job first sets Aspose's licence from the DocGen AsposeLicenseFilePath setting (StaticMember), which is
        // not set here: the licence check stays in force and each operation answers the fault, after the entity's
        // DocGen settings were read. SOAP: GenerateDocument, AttachDocument, AttachDocumentWithoutReferenceId.
        [Fact]
        public void SoapOperations_FailAtTheUnsetAsposeLicence()
        {
            foreach (string operation in new[] { "GenerateDocument", "AttachDocument", "AttachDocumentWithoutReferenceId" })
            {
                var (status, body) = _b.Soap(_b.Address("094_PelroRioServicesDocumentGenerati", "DocumentGeneration"), "IDocumentGeneration", operation, Request);

                Assert.True((int)status == 500 && body.Contains("s:Fault"), operation + ": " + body);
            }
            // The last call's log (in the service log folder, named after its caller and transaction) tells where it stopped.
            string log = Directory.GetFiles(PELRORIO_INI_READER.Instance().Read("Log", "ServiceLogPath", ""), "*_DocAttachWR_N1_*").OrderBy(File.GetLastWriteTime).Last();
            Assert.Contains("StaticMember..cctor", File.ReadAllText(log));
        }

        // The REST operations (GenerateDocument, AttachDocument: the bare JSON request) take the same path.
        [Fact]
        public void RestOperations_FailAtTheUnsetAsposeLicence()
        {
            foreach (string operation in new[] { "GenerateDocument", "AttachDocument" })
            {
                var (status, body) = _b.PostJson(_b.Address("094_PelroRioServicesDocumentGenerati", "DocumentGenerationAPI") + "/" + operation, Json);

                Assert.True((int)status >= 400, operation + ": " + body);
            }
        }
    }
}
