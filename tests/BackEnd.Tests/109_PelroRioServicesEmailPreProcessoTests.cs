/*
 * Exercises the e-mail pre-processor service in three ways: it turns an e-mail's row into a UCP
 * row and hands it to note master creation, it rewrites a stored quote by the Response
 * expressions, and it converts a request row by the Request expressions. Tests seed the
 * procedures' rows, send one SOAP operation through Call or Email, and check the escaped XML
 * inside the answer and the SQL the fixture recorded. Email seeds the price provider's header
 * codes itself, so each e-mail test adds only the mapping rows it needs.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>109_PelroRioServicesEmailPreProcesso: the e-mail pre-processor service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class EmailPreProcessorWrapperTests
    {
        private const string D = "xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.EmailPreProcessorWrapper\"";
        /// <summary>
        /// This is the column list of the quote-detail procedures. Detail gives one row of it with
        /// ten cells in this order: the quote XML first, the e-mail header XML second and the
        /// provider code fifth.
        /// </summary>
        private const string Details = "QuoteXML,EmailXML,RowSequence,Product,PP_CODE,EmailData,SolveFor,Email_CC,DefaultMapping,TableOrientation";
        private const string Detail = "<NewDataSet><Quote><PRICE>98.5</PRICE><ISIN>XS1</ISIN></Quote></NewDataSet>,<NewDataSet><Hdr><CLIENT>Acme</CLIENT></Hdr></NewDataSet>,1,FCN,BNP,data,Coupon,cc@bank.test,N,H";
        private readonly BackEndFixture _b;

        public EmailPreProcessorWrapperTests(BackEndFixture b)
        {
            _b = b;
        }

        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("109_PelroRioServicesEmailPreProcesso", "EmailPreProcessorWrapper"), "IEmailPreProcessorWrapper", operation, body);
            return ((int)status, answer);
        }

        private (int Status, string Body) Email(string product)
        {
            // The HeaderCodes cell is quoted because it holds a comma. The empty Script and the N
            // for CustomYN fill out the rest of the provider's row.
            _b.Rows("usp_Get_PelriVo_ProductPriceProvider_Data", "Script,CustomYN,HeaderCodes", ",N,\"PRODUCT TYPE,PRODUCT\"");
            // The e-mail row is escaped with SecurityElement.Escape so it travels as the text of
            // XMLString. Its Coupon of "?" is the solve-for marker.
            string row = System.Security.SecurityElement.Escape("<NewDataSet><Row><Product>" + product + "</Product><Tenor>6M</Tenor><Coupon>?</Coupon><RowSequence>1</RowSequence>"
                + "<EmailData>x</EmailData><ExternalQuoteID>EQ1</ExternalQuoteID><InputRFQSource>mail</InputRFQSource></Row></NewDataSet>");
            return Call("GenearteNoteMasterAndInsertRFQsForEmail", "<rfqdata " + D + "><d:ExternalQuoteID>EQ1</d:ExternalQuoteID><d:HedgingType>RFQ</d:HedgingType>"
                + "<d:PriceProviders>BNP</d:PriceProviders><d:UserID>jdoe</d:UserID><d:XMLString>" + row + "</d:XMLString></rfqdata>");
        }

        // The product by the provider's header codes; the UCP row by the mapping (a header copied, an expression evaluated,
        // the "?" header as solve-for); then 198's note master creation (SaveUCP), whose warning is answered.
        [Fact]
        public void GenearteNoteMasterAndInsertRFQsForEmail_MakesTheUcpRowAndHandsItToProductCreation()
        {
            // These are three Request mappings for template BAD_T. TENOR is copied from the Tenor
            // header (6M). NOTE evaluates Email.TENOR + "-" + Email.PRODUCT to 6M-FCN. COUPON
            // takes the "?" header, so it is written empty and named as SolveFor. Doubled quotes
            // are the CSV form of a single quote.
            _b.Rows("usp_fetchAppTableSchema", "Template,Template_Field_Name,HeaderCode,EH_Function,PriceProvider,SubTemplate,message_type,message_direction",
                "BAD_T,TENOR,Tenor,,BNP,,RFQ,Request", "BAD_T,NOTE,,\"return Email.TENOR + \"\"-\"\" + Email.PRODUCT;\",BNP,,RFQ,Request", "BAD_T,COUPON,Coupon,,BNP,,RFQ,Request");
            _b.Rows("USP_Deafult_UCPMetaData_InterfaceLink", "Field_Name", "Template_Code");

            var (status, body) = Email("FCN");

            Assert.True(status == 200, body);
            Assert.Contains("strProduct>FCN<", body);
            Assert.Contains("&lt;TENOR&gt;6M&lt;/TENOR&gt;", body);
            Assert.Contains("&lt;NOTE&gt;6M-FCN&lt;/NOTE&gt;", body);
            Assert.Contains("&lt;COUPON /&gt;", body);
            Assert.Contains("&lt;SolveFor&gt;COUPON&lt;", body);
            Assert.Contains("csvPpCodes1>COUPON<", body);
            // The template code BAD_T draws this warning from note master creation, and the test
            // expects it in a 200 answer rather than a fault.
            Assert.Contains("ErrorMessage>Invalid Template Found. . Aborting further Migration for this record. Notemaster generation Unsuccessful.<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_fetchAppTableSchema @productName=FCN @Message_Type=RFQ @Message_Direction=Request @Price_Provider=BNP", sql);
            Assert.Contains("template_code='BAD_T'", sql);
        }

        // The solve-for marker ("?") is cleared before the mapping's expressions run, so an expression reading that header gets "".
        [Fact]
        public void GenearteNoteMasterAndInsertRFQsForEmail_HidesTheSolveForMarkerFromTheExpressions()
        {
            // SEEN wraps Email.COUPON in brackets, so [] in the answer shows that the expression
            // saw an empty value rather than "?".
            _b.Rows("usp_fetchAppTableSchema", "Template,Template_Field_Name,HeaderCode,EH_Function,PriceProvider,SubTemplate,message_type,message_direction",
                "BAD_T,SEEN,,\"return \"\"[\"\" + Email.COUPON + \"\"]\"\";\",BNP,,RFQ,Request", "BAD_T,COUPON,Coupon,,BNP,,RFQ,Request");
            _b.Rows("USP_Deafult_UCPMetaData_InterfaceLink", "Field_Name", "Template_Code");

            var (status, body) = Email("FCN");

            Assert.True(status == 200, body);
            Assert.Contains("&lt;SEEN&gt;[]&lt;/SEEN&gt;", body);
        }

        [Fact]
        public void GenearteNoteMasterAndInsertRFQsForEmail_OfAnUnmappedProductMakesNoNoteMaster()
        {
            // No mapping rows are seeded for XYZ, so processing stops with an error message and
            // the UCP insert procedure is never called.
            var (status, body) = Email("XYZ");

            Assert.True(status == 200, body);
            Assert.Contains("ErrorMessage>Error in Processing the email row. Notemaster generation Unsuccessful.<", body);
            Assert.Contains("strProduct>XYZ<", body);
            Assert.DoesNotContain("UCP_InsertEQCUploadData", _b.SqlOutput);
        }

        // Each mapped field of the quote is the Response expression's value over the quote (UCP) and the e-mail header (Email).
        [Fact]
        public void ResponseXMLConvertor_RewritesTheQuoteByTheResponseExpressions()
        {
            _b.Rows("usp_Fetch_RFQ_Response_Details_Email_XML", Details, Detail);
            // PRICE maps to UCP.PRICE + "/" + Email.CLIENT, so the quote's 98.5 and the header's
            // CLIENT are joined by a slash. ISIN has no mapping and keeps XS1.
            _b.Rows("usp_fetchAppTableSchema", "Template_Field_Name,EH_Function", "PRICE,\"return UCP.PRICE + \"\"/\"\" + Email.CLIENT;\"");

            var (status, body) = Call("ResponseXMLConvertor", "<messageID>M1</messageID>");

            Assert.True(status == 200, body);
            Assert.Contains("&lt;PRICE&gt;98.5/Acme&lt;/PRICE&gt;", body);
            Assert.Contains("&lt;ISIN&gt;XS1&lt;/ISIN&gt;", body);
            Assert.Contains("Email_CC>cc@bank.test<", body);
            Assert.Contains("@Message_Direction=Response @Price_Provider=BNP", _b.SqlOutput);
        }

        // A row mode reads the one request row by the Request mappings.
        [Fact]
        public void PricerXMLConvertor_ConvertsTheRequestRowByTheRequestMappings()
        {
            _b.Rows("usp_Fetch_RFQ_ResponseDetails_Email_V2", Details, Detail);
            _b.Rows("usp_fetchAppTableSchema", "Template_Field_Name,EH_Function", "ISIN,\"return UCP.ISIN + Email.CLIENT;\"");

            // Row mode with sequence 1 reads through the V2 procedure only, and the mappings are
            // fetched with direction Request for the row's provider.
            var (status, body) = Call("PricerXMLConvertor", "<messageID>M2</messageID><rowSequence>1</rowSequence><mode>ROW</mode>");

            Assert.True(status == 200, body);
            Assert.Contains("&lt;ISIN&gt;XS1Acme&lt;/ISIN&gt;", body);
            string sql = _b.SqlOutput;
            Assert.Contains("usp_Fetch_RFQ_ResponseDetails_Email_V2 @MessageID=M2 @rowSequence=1 @Mode=ROW", sql);
            Assert.Contains("@Message_Direction=Request @Price_Provider=BNP", sql);
            Assert.DoesNotContain("usp_Fetch_RFQ_Response_Details_Email_XML", sql);
        }
    }
}
