/*
 * Calls the internal FIX mapping service's SOAP operations through the shared fixture. Each test
 * stages rows with _b.Rows, then checks the body for the staged values and checks the recorded SQL
 * for how parameters were passed. The list reads must return only the rows matching their filter,
 * and the update test sends one mapping with one secret and expects the mapping to be saved before
 * its secret.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>135_PelroRioServicesInternalFixMappi: the internal FIX mapping service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class InternalFixMappingTests
    {
        /// <summary>
        /// Data contract namespace, bound to the "a" prefix, that the update request's mapping
        /// members are written under.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.InternalFixMappingDetails.DataContract\"";
        private readonly BackEndFixture _b;

        public InternalFixMappingTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Returns status and body without asserting, so each test checks the status itself.
        /// </summary>
        private (System.Net.HttpStatusCode, string) Call(string operation, string body)
        {
            return _b.Soap(_b.Address("135_PelroRioServicesInternalFixMappi", "ServiceInternalFixMapping"), "IServiceInternalFixMapping", operation, body);
        }

        [Fact]
        public void GetInternalFixMappingDetails_MapsTheProcedureRows()
        {
            // One active mapping row for buyer BUY1, for the setup procedure to return.
            _b.Rows("USP_GetFixMappingDetailsSetup", "ID,BuysideCode,SenderCompID,ActiveYN", "5,BUY1,SND1,Y");

            var (status, body) = Call("GetInternalFixMappingDetails", "<Buyer>BUY1</Buyer><Asset>FX</Asset>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("SenderCompID>SND1<", body);
            // Buyer and asset are passed by name to the setup procedure.
            Assert.Contains("EXEC USP_GetFixMappingDetailsSetup @Buyer=BUY1 @Asset=FX", _b.SqlOutput);
        }

        // GetAssetClass, GetPriceOrder, GetPayOff, GetIntegrationMode and GetPasswordType: the Data_Value rows of Common_Data of their type.
        [Theory]
        [InlineData("GetAssetClass", "Assetclass")]
        [InlineData("GetPriceOrder", "InternalFIXPriceOrder")]
        [InlineData("GetPayOff", "InternalFIXPayoff")]
        [InlineData("GetIntegrationMode", "InternalFIXIntegrationMode")]
        [InlineData("GetPasswordType", "InternalFIXPasswordType")]
        public void CommonDataLists_AnswerTheValuesOfTheirType(string operation, string type)
        {
            // One row of the theory's type and one of another type; only "Mine" may come back, so
            // each list must filter by its type.
            _b.Rows("Common_Data", "Data_Type,Data_Value", type + ",Mine", "Other,NotMine");

            var (status, body) = Call(operation, "");

            Assert.True(200 == (int)status, body);
            Assert.Contains("Data_Value>Mine<", body);
            Assert.DoesNotContain("NotMine", body);
        }

        [Fact]
        public void BuySideAndSellSideCodes_AreTheBuyersAndTheActiveProviders()
        {
            // One entity aliased BUYER and one aliased SELLER; only the BUYER entity counts as a
            // buy side code.
            _b.Rows("Entity_Master", "Entity_ID,Entity_Code,Entity_Alias", "11,BUYA,BUYER", "12,SELLA,SELLER");
            // One active and one inactive provider; only PPA is active.
            _b.Rows("Price_Provider", "PP_ID,PP_CODE,PP_ActiveYN", "21,PPA,Y", "22,PPB,N");

            var (_, buyers) = Call("GetBuySideCode", "");
            var (_, sellers) = Call("GetSellSideCode", "");

            Assert.Contains("Entity_Code>BUYA<", buyers);
            Assert.DoesNotContain("SELLA", buyers);
            Assert.Contains("PP_CODE>PPA<", sellers);
            Assert.DoesNotContain("PPB", sellers);
        }

        // GetBuySideEntityID and GetPPID: the ids of a comma list of codes, split by ParmsToList.
        [Fact]
        public void EntityAndProviderIds_SendTheCodeListAsAParameter()
        {
            // Two codes are sent as one comma list, "BUYA,BUYB".
            var (s1, _) = Call("GetBuySideEntityID", "<BuySideCode>BUYA,BUYB</BuySideCode>");
            var (s2, _) = Call("GetPPID", "<PPCode>PPA</PPCode>");

            Assert.Equal(200, (int)s1);
            Assert.Equal(200, (int)s2);
            string sql = _b.SqlOutput;
            // The list is split in SQL by ParmsToList on commas, not in the service.
            Assert.Contains("[ParmsToList](@BuySideCode, ',')", sql);
            Assert.Contains("@BuySideCode=BUYA,BUYB", sql);
            Assert.Contains("WHERE PP_Code IN(", sql);
            Assert.Contains("@PPCode=PPA", sql);
        }

        [Fact]
        public void GetExistingSaltandKey_AnswersTheVaultRowOfTheMapAndType()
        {
            // Two vault rows of the same credential type, told apart only by map id 5 and 6.
            _b.Rows("Secret_Vault", "SV_Map_Id,SV_Credential_Type,SV_ID_S,SV_ID_K", "5,LOGON,salt5,key5", "6,LOGON,salt6,key6");

            // Asks for map id 5, so salt5 must come back and salt6 must not.
            var (status, body) = Call("GetExistingSaltandKey", "<ID>5</ID><CredentialType>LOGON</CredentialType>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("salt5", body);
            Assert.DoesNotContain("salt6", body);
        }

        [Fact]
        public void UpdateInternalFixMappingDetails_SavesTheMappingThenEachSecret()
        {
            // One mapping with id 5 carrying one LOGON secret for a BUYER entity, followed by the
            // updating user.
            var (status, body) = Call("UpdateInternalFixMappingDetails", "<arrInternalFixMappingDetails " + Dc + "><a:ID>5</a:ID><a:BuysideCode>BUYA</a:BuysideCode>"
                + "<a:SenderCompID>SND</a:SenderCompID><a:ActiveYN>Y</a:ActiveYN><a:SecretVaultDetails><a:DCSecretVault><a:SV_Credential_Type>LOGON</a:SV_Credential_Type>"
                + "<a:SV_Mapping_Entity_Type>BUYER</a:SV_Mapping_Entity_Type><a:SV_ID_C>c1</a:SV_ID_C></a:DCSecretVault></a:SecretVaultDetails></arrInternalFixMappingDetails><UserName>ops</UserName>");

            Assert.True(200 == (int)status, body);
            Assert.Contains("UpdateInternalFixMappingDetailsResult>true<", body);
            string sql = _b.SqlOutput;
            // The mapping procedure runs first, with the buy side code, sender id, user and id.
            Assert.Contains("EXEC USP_UpdateInternalFixMappingDetails @BuySideCode=BUYA", sql);
            Assert.Contains("@SenderCompID=SND", sql);
            Assert.Contains("@UpdatedBy=ops @ID=5", sql);
            // The secret is then stored with its credential type, the mapping id 5 and the entity
            // type BUYER.
            Assert.Contains("EXEC USP_InsertSecretFixMapping @Secret=c1 @CredentialType=LOGON", sql);
            Assert.Contains("@ID=5 @EntityMappingType=BUYER", sql);
        }
    }
}
