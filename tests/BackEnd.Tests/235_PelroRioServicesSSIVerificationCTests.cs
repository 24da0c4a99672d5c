/*
 * Calls the SSI verification service over SOAP through a small Call helper and checks the XML
 * answers together with the SQL text the service ran. Each test seeds the rows its query should
 * read, calls a read, look-up or update, then searches the recorded SQL for the clauses and bound
 * values each input should produce. Where a test makes two calls to see two branches, the second
 * call's SQL is cut out by the length the output had after the first call.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 235_PelroRioServicesSSIVerificationC: the settlement instruction (SSI) verification service, as the host hosts it.
    /// </summary>
    [Collection("BackEnd")]
    public class SSIVerificationTests
    {
        private readonly BackEndFixture _b;

        public SSIVerificationTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Binds every call to this service's address and ISSIVerification contract, and turns the
        /// status into an int so tests can compare it with 200.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("235_PelroRioServicesSSIVerificationC", "SSIVerification"), "ISSIVerification", operation, body);
            return ((int)status, answer);
        }

        // An entity's active customers with verified, or with unverified and unrejected, instructions.
        [Fact]
        public void Get_VerifiedSSI_Cust_Records_ReadsVerifiedOrUnverifiedInstructions()
        {
            _b.Rows("CustomerDetails", "CustomerId:int,CustomerName,BookName,Verified_YN", "7,Acme,B1,Y");

            // Only the first answer is checked; the second call, with Unverified, is there so the
            // unverified branch's query also appears in the SQL output.
            var (status, body) = Call("Get_VerifiedSSI_Cust_Records", "<I_Cust_Status>Verified</I_Cust_Status><I_EntityID>5</I_EntityID>");
            Call("Get_VerifiedSSI_Cust_Records", "<I_Cust_Status>Unverified</I_Cust_Status><I_EntityID>5</I_EntityID>");

            Assert.True(status == 200, body);
            Assert.Contains("customerName>Acme<", body);
            Assert.Contains("BookName>B1<", body);
            Assert.Contains("customerID>7<", body);
            // The output now holds both calls' queries, so a single read covers both branches.
            string sql = _b.SqlOutput;
            Assert.Contains("AND SSI.Verified_YN ='Y'", sql);
            // The unverified branch also requires an active instruction with no rejection; the
            // double spaces are part of the expected query text.
            Assert.Contains("AND SSI.Verified_YN ='N'  AND SSI.ActivationFlag =1 AND SSI.rejected_yn IS NULL", sql);
            Assert.Contains("@I_EntityID=5", sql);
        }

        // A customer's instructions: a filter of "ALL" or blank is left out, the verified flag is read and filtered only
        // where VerifySI says yes, and rejected instructions or unrejected ones by the check.
        [Fact]
        public void DB_Get_Verified_Unverified_SSI_Details_FiltersByTheGivenFields()
        {
            _b.Rows("SSIDefinition", "SSI_ID,Currency,Product,Account_No,Verified_YN", "11,USD,FX,AC-9,N");
            // The customer id is padded with spaces, the currency is ALL, the direction is blank
            // and the active flag is -1; only VerifySI and Chk_Rejected differ between the two
            // calls.
            string Ask(string verify, string rejected) => "<I_CustomerId> C1 </I_CustomerId><I_Currency>ALL</I_Currency><I_Product>FX</I_Product>"
                + "<I_Direction></I_Direction><I_Active>-1</I_Active><I_VerifySI>" + verify + "</I_VerifySI><I_strVerifyFlag>N</I_strVerifyFlag><Chk_Rejected>" + rejected + "</Chk_Rejected>";

            var (status, body) = Call("DB_Get_Verified_Unverified_SSI_Details", Ask("Yes", "false"));
            // Snapshot after the first call; its length marks where the second call's SQL begins.
            string first = _b.SqlOutput;
            Call("DB_Get_Verified_Unverified_SSI_Details", Ask("No", "true"));
            // This relies on the output growing only at its end, with the first call's text kept
            // as its prefix.
            string second = _b.SqlOutput.Substring(first.Length);

            Assert.True(status == 200, body);
            Assert.Contains("Account_No>AC-9<", body);
            // With VerifySI Yes the verified column is selected and filtered by I_strVerifyFlag,
            // and with Chk_Rejected false only instructions with no rejection are kept.
            Assert.Contains("Verified_YN ,", first);
            Assert.Contains("WHERE CustomerId=@I_CustomerId  AND Product=@I_Product  AND Verified_YN=@I_strVerifyFlag  AND Rejected_YN  is null", first);
            // The ALL currency adds no SICurrency filter at all.
            Assert.DoesNotContain("SICurrency=@I_Currency", first);
            // The padded id is bound as C1, so the surrounding spaces are trimmed.
            Assert.Contains("@I_CustomerId=C1", first);
            Assert.DoesNotContain("Verified_YN ,", second);
            // With Chk_Rejected true the rejection filter flips to rejected instructions only, and
            // with VerifySI No the verified column drops out.
            Assert.Contains("AND Product=@I_Product  AND Rejected_YN ='Y'", second);
        }

        // Look-ups: FX currencies and equities from AssetDef, products, account types (the old source's from
        // AttAcc_Lookup, else the entity's), a customer's name and details.
        [Fact]
        public void LookUps_AnswerTheirRows()
        {
            // Each look-up table gets one row, and the matching operation's answer must echo it.
            _b.Rows("AssetDef", "Code", "EUR");
            _b.Rows("Product_Class", "Product_Code,Product_Name,Product_ID", "FXS,FX Spot,3");
            _b.Rows("AttAcc_Lookup", "AC_Type_Code,AC_Type_Desc", "NOSTRO,NOSTRO");
            _b.Rows("ACTypeDefinition", "AC_Type_Code,AC_Type_Desc,Visibility_Map", "CASA,Current,Y");
            _b.Rows("CustomerDetails", "Customername,BookName,AccountNote", "Acme,B1,note");

            Assert.Contains("Code>EUR<", Call("Get_Asset", "").Body);
            // Get_Securities reads the same AssetDef row as Get_Asset; its equity filter is
            // checked in the SQL below.
            Assert.Contains("Code>EUR<", Call("Get_Securities", "").Body);
            Assert.Contains("Product_Name>FX Spot<", Call("Fill_ProductCode", "").Body);
            // The OLD source reads AttAcc_Lookup and answers NOSTRO, while NEW reads
            // ACTypeDefinition for the entity and answers Current.
            Assert.Contains("AC_Type_Code>NOSTRO<", Call("DB_Get_Account_Type", "<I_Acc_Source>OLD</I_Acc_Source><I_EntityID>5</I_EntityID>").Body);
            Assert.Contains("AC_Type_Desc>Current<", Call("DB_Get_Account_Type", "<I_Acc_Source>NEW</I_Acc_Source><I_EntityID>5</I_EntityID>").Body);
            Assert.Contains("customerName>Acme<", Call("DB_Get_CustomerName", "<Customer_ID>C1</Customer_ID>").Body);
            var (status, details) = Call("DB_Get_Customer_Details", "<I_CustomerID>C1</I_CustomerID><I_EntityID>5</I_EntityID>");
            Assert.True(status == 200, details);
            Assert.Contains("AccountNote>note<", details);
            string sql = _b.SqlOutput;
            // The securities query limits both market and asset type to EQ, and the NEW account
            // types are filtered by entity.
            Assert.Contains("where typemarket = 'EQ' and typeasset = 'EQ'", sql);
            Assert.Contains("Entity_ID =@I_EntityID", sql);
        }

        // A verify sets the flag and verifier, a reject the flag, reason and rejecter, of the instruction by its id.
        [Fact]
        public void VerifyAndReject_UpdateTheInstruction()
        {
            // Verify and reject each answer true in their own result element; ids 11 and 12 keep
            // the two updates apart in the SQL.
            var (status, verified) = Call("Update_SSIVerify", "<strID>11</strID><strAppUser>ops</strAppUser><strverify>Y</strverify>");
            var (_, rejected) = Call("Update_SSIReject", "<strID>12</strID><strAppUser>ops</strAppUser><strRejectedYN>Y</strRejectedYN><strRejectedReason>bad bank</strRejectedReason>");

            Assert.True(status == 200, verified);
            Assert.Contains("Update_SSIVerifyResult>true<", verified);
            Assert.Contains("Update_SSIRejectResult>true<", rejected);
            string sql = _b.SqlOutput;
            Assert.Contains("SET Verified_YN = @strverify,  Verified_At = GETDATE(),  Verified_By = @strAppUser  where InstructionID=@strID", sql);
            // The bound values are listed in the order the query uses them: flag, user, then id.
            Assert.Contains("@strverify=Y @strAppUser=ops @strID=11", sql);
            Assert.Contains("@strRejectedYN=Y @strRejectedReason=bad bank @strAppUser=ops @strID=12", sql);
        }
    }
}
