/*
 * Exercises the FIX message-generation endpoint. Each test posts a JSON request that carries a
 * layout (MessageForParsing), a pipe-delimited FIX message and a FIX data dictionary, then checks
 * the text of the answer. The shared Dictionary and Layout describe a NewOrderSingle with a Symbol
 * and one repeating party group, and Generate fills them into each request so that only the format
 * and the message change. Tests that need nested groups or expression tags build their own layout
 * and dictionary and post directly. Expected XML is matched in its JSON-escaped form, hence the
 * "<\/" and "\n" sequences, and refusals are checked by their Code and message text.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>049_PelroRioServicesConfigurableFixM (FIX messages read by stubs/QuickFIXn), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ConfigurableFixMessageGenTests
    {
        /// <summary>
        /// Service name passed to the fixture's Address to form every endpoint URL in this class.
        /// </summary>
        private const string Part = "049_PelroRioServicesConfigurableFixM";
        /// <summary>
        /// A minimal FIX 4.4 dictionary. The header has tags 8, 9 and 35, the trailer has tag 10,
        /// and NewOrderSingle (msgtype D) holds Symbol (55) and the group NoPartyIDs (453), whose
        /// entries carry PartyID (448) and PartyRole (452). Attributes use single quotes because
        /// the text is spliced unescaped into a JSON string.
        /// </summary>
        private const string Dictionary = "<fix major='4' minor='4'><header><field name='BeginString' required='Y'/><field name='BodyLength' required='Y'/><field name='MsgType' required='Y'/></header>"
            + "<trailer><field name='CheckSum' required='Y'/></trailer><messages><message name='NewOrderSingle' msgtype='D' msgcat='app'><field name='Symbol' required='Y'/>"
            + "<group name='NoPartyIDs' required='N'><field name='PartyID' required='N'/><field name='PartyRole' required='N'/></group></message></messages><components/>"
            + "<fields><field number='8' name='BeginString' type='STRING'/><field number='9' name='BodyLength' type='LENGTH'/><field number='35' name='MsgType' type='STRING'/>"
            + "<field number='10' name='CheckSum' type='STRING'/><field number='55' name='Symbol' type='STRING'/><field number='453' name='NoPartyIDs' type='NUMINGROUP'/>"
            + "<field number='448' name='PartyID' type='STRING'/><field number='452' name='PartyRole' type='INT'/></fields></fix>";
        /// <summary>
        /// Each output element reads the FIX tag named "T" plus its number, under the path in
        /// RootTag. Symbol reads T55 at root FIX. Party repeats per T453 entry, and its Id reads
        /// T448 under FIXT453, which is the root with the group tag appended. PartyRole has no
        /// element, so it never reaches the output.
        /// </summary>
        private const string Layout = "<Order required='Y' name='Order'><S required='Y' name='Symbol' ValueType='GRID' TagType='FIX' RootTag='FIX' TagName='T55'/>"
            + "<P required='Y' name='Party' repeatYN='Y' RootTag='FIX' TagName='T453'><I required='Y' name='Id' ValueType='GRID' TagType='FIX' RootTag='FIXT453' TagName='T448'/></P></Order>";
        private readonly BackEndFixture _b;

        public ConfigurableFixMessageGenTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Splices the format and message raw into the JSON body, so neither may contain a double
        /// quote. The session id is fixed at S1.
        /// </summary>
        private (int Status, string Body) Generate(string format, string fixMessage)
        {
            var (status, body) = _b.PostJson(_b.Address(Part, "MessageGeneration") + "/GenerateMessage",
                "{\"oRequest\":{\"LoginEntityId\":1,\"LoginUser\":\"u1\",\"ResponseFormat\":\"" + format + "\",\"FIXSessionId\":\"S1\",\"MessageForParsing\":\"" + Layout
                + "\",\"FIXMessage\":\"" + fixMessage + "\",\"FIXDataDictionary\":\"" + Dictionary + "\"}}");
            return ((int)status, body);
        }

        [Fact]
        public void GenerateMessage_Xml_LaysOutTheFixMessageWithItsRepeatingGroup()
        {
            // A well-formed message: BodyLength 44 and CheckSum 075 match its content, and the 453
            // group has two entries, P1 and P2.
            var (status, body) = Generate("XML", "8=FIX.4.4|9=44|35=D|55=IBM|453=2|448=P1|452=1|448=P2|452=3|10=075|");
            Assert.True(status == 200, body);
            // One Party element per group entry, in message order, each element followed by a
            // newline.
            Assert.Contains(@"<Order><Symbol>IBM<\/Symbol>\n<Party><Id>P1<\/Id>\n<\/Party>\n<Party><Id>P2<\/Id>\n<\/Party>\n<\/Order>", body);
        }

        // Three levels of groups: each A has one B with one C; the second A's C must follow the first's, not replace it.
        [Fact]
        public void GenerateMessage_Xml_KeepsEachInstanceOfAGroupNestedInANestedGroup()
        {
            // Three nested groups: NoAs (1000) holds AId and NoBs (1010), which holds BId and NoCs
            // (1020), which holds CId (1021).
            const string dictionary = "<fix major='4' minor='4'><header><field name='BeginString' required='Y'/><field name='BodyLength' required='Y'/><field name='MsgType' required='Y'/></header>"
                + "<trailer><field name='CheckSum' required='Y'/></trailer><messages><message name='NewOrderSingle' msgtype='D' msgcat='app'><field name='Symbol' required='Y'/>"
                + "<group name='NoAs' required='N'><field name='AId' required='N'/><group name='NoBs' required='N'><field name='BId' required='N'/>"
                + "<group name='NoCs' required='N'><field name='CId' required='N'/></group></group></group></message></messages><components/>"
                + "<fields><field number='8' name='BeginString' type='STRING'/><field number='9' name='BodyLength' type='LENGTH'/><field number='35' name='MsgType' type='STRING'/>"
                + "<field number='10' name='CheckSum' type='STRING'/><field number='55' name='Symbol' type='STRING'/><field number='1000' name='NoAs' type='NUMINGROUP'/>"
                + "<field number='1001' name='AId' type='STRING'/><field number='1010' name='NoBs' type='NUMINGROUP'/><field number='1011' name='BId' type='STRING'/>"
                + "<field number='1020' name='NoCs' type='NUMINGROUP'/><field number='1021' name='CId' type='STRING'/></fields></fix>";
            // The RootTag of each level concatenates the tags that enclose it (FIXT1000, then
            // FIXT1000T1010, then FIXT1000T1010T1020). Only the innermost CId is laid out, so AId
            // and BId are read but not written.
            const string layout = "<O required='Y' name='O'><A required='Y' name='A' repeatYN='Y' RootTag='FIX' TagName='T1000'>"
                + "<B required='Y' name='B' repeatYN='Y' RootTag='FIXT1000' TagName='T1010'><C required='Y' name='C' repeatYN='Y' RootTag='FIXT1000T1010' TagName='T1020'>"
                + "<I required='Y' name='Id' ValueType='GRID' TagType='FIX' RootTag='FIXT1000T1010T1020' TagName='T1021'/></C></B></A></O>";
            // Two A entries (a1, a2), each with one B and one C, whose CId values are x and then
            // y. Session S3 keeps this request apart from the others.
            var (status, body) = _b.PostJson(_b.Address(Part, "MessageGeneration") + "/GenerateMessage",
                "{\"oRequest\":{\"LoginEntityId\":1,\"LoginUser\":\"u1\",\"ResponseFormat\":\"XML\",\"FIXSessionId\":\"S3\",\"MessageForParsing\":\"" + layout
                + "\",\"FIXMessage\":\"8=FIX.4.4|9=93|35=D|55=IBM|1000=2|1001=a1|1010=1|1011=b1|1020=1|1021=x|1001=a2|1010=1|1011=b2|1020=1|1021=y|10=168|\",\"FIXDataDictionary\":\"" + dictionary + "\"}}");
            Assert.True((int)status == 200, body);
            // Both A blocks survive, with x before y. A second instance overwriting the first
            // would leave only y.
            Assert.True(body.Contains(@"<O><A><B><C><Id>x<\/Id>\n<\/C>\n<\/B>\n<\/A>\n<A><B><C><Id>y<\/Id>\n<\/C>\n<\/B>\n<\/A>\n<\/O>"), body);
        }

        // An expression that returns leaves the appended 'return "";' unreachable (a warning only); its "@" stays an "@".
        [Fact]
        public void GenerateMessage_Xml_FillsAnExpressionTagFromAnExpressionThatReturns()
        {
            // The expression list sits inside the layout. The C# escape \\\" puts \" into the
            // JSON, so the service receives the code return "fx@desk";. The D element, with
            // ValueType EXPRESSION, names that expression through its [EXP:Desk] placeholder.
            const string layout = "<Order required='Y' name='Order'><expressionList><field name='Desk'>return \\\"fx@desk\\\";</field></expressionList>"
                + "<S required='Y' name='Symbol' ValueType='GRID' TagType='FIX' RootTag='FIX' TagName='T55'/><D required='Y' name='Desk' ValueType='EXPRESSION'>[EXP:Desk]</D></Order>";
            // Same message as the first test. The party group has no element in this layout, so
            // only Symbol and Desk are expected.
            var (status, body) = _b.PostJson(_b.Address(Part, "MessageGeneration") + "/GenerateMessage",
                "{\"oRequest\":{\"LoginEntityId\":1,\"LoginUser\":\"u1\",\"ResponseFormat\":\"XML\",\"FIXSessionId\":\"S4\",\"MessageForParsing\":\"" + layout
                + "\",\"FIXMessage\":\"8=FIX.4.4|9=44|35=D|55=IBM|453=2|448=P1|452=1|448=P2|452=3|10=075|\",\"FIXDataDictionary\":\"" + Dictionary + "\"}}");
            Assert.True((int)status == 200, body);
            // Desk follows Symbol in layout order, with the expression's returned text as its
            // value.
            Assert.Contains(@"<Order><Symbol>IBM<\/Symbol>\n<Desk>fx@desk<\/Desk>\n<\/Order>", body);
        }

        [Fact]
        public void GenerateMessage_Xml_RefusesAFixMessageWithAWrongCheckSumOrBodyLength()
        {
            // Only the CheckSum changes (075 to 076), so the answer names the checksum mismatch:
            // expected 75, received 76.
            var (_, sum) = Generate("XML", "8=FIX.4.4|9=44|35=D|55=IBM|453=2|448=P1|452=1|448=P2|452=3|10=076|");
            // Only the BodyLength field changes (44 to 45). The answer reports the length check
            // with the computed 44 against the received 45.
            var (_, length) = Generate("XML", "8=FIX.4.4|9=45|35=D|55=IBM|453=2|448=P1|452=1|448=P2|452=3|10=075|");
            // Code 1000 is asserted only for the checksum case, and the status of either call is
            // not checked.
            Assert.Contains("\"Code\":\"1000\"", sum);
            Assert.Contains("Expected CheckSum=75, Received CheckSum=76", sum);
            Assert.Contains("Expected BodyLength=44, Received BodyLength=45", length);
        }

        [Fact]
        public void GenerateMessage_Text_RefusesAppTablesWithoutANoteMasterId_EvenWithATransactionNumber()
        {
            // TEXT format naming an app table, with a TransactionNumber but no NoteMasterID field
            // in the request.
            var (status, body) = _b.PostJson(_b.Address(Part, "MessageGeneration") + "/GenerateMessage",
                "{\"oRequest\":{\"LoginEntityId\":1,\"LoginUser\":\"u1\",\"ResponseFormat\":\"TEXT\",\"TransactionNumber\":\"T9\",\"AppTableNames\":\"App1\",\"MessageForParsing\":\"" + Layout + "\"}}");
            Assert.True((int)status == 200, body);
            // The refusal still comes back as HTTP 200, carrying Code 9999 in the body.
            Assert.Contains("\"Code\":\"9999\"", body);
            Assert.Contains("NoteMasterID is missing in request.", body);
        }

        [Fact]
        public void GenerateMessage_RefusesAnUnknownResponseFormat()
        {
            // CSV is not a format the service accepts. The empty FIX message plays no part in what
            // is asserted.
            var (_, body) = Generate("CSV", "");
            Assert.Contains("\"Code\":\"9999\"", body);
            Assert.Contains("Unsupported Response Format", body);
        }
    }
}
