/*
 * Exercises the note exchange SOAP service through the shared back-end fixture. Each test seeds
 * rows with _b.Rows, calls one operation through Call, and then checks two things: the XML answer
 * and the SQL text the fixture exposes in SqlOutput. Call fails the test, showing the answer text,
 * on any status other than 200, so every later assertion runs on a successful reply. Request
 * bodies are built by plain string concatenation, and the wrapped members sit in the data contract
 * namespace held in Dc.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>182_PelroRioServicesNoteExchange: the note exchange service (NoteExchange, SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class NoteExchangeTests
    {
        /// <summary>
        /// Data contract namespace set on the inner DC_ elements that Exchanges and Note build; the
        /// bare parameters passed by the other calls carry no namespace.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.Services.NoteExchange.DataContract";
        /// <summary>
        /// Fixture shared through the "BackEnd" collection; its seeded rows and SqlOutput are what
        /// the assertions read.
        /// </summary>
        private readonly BackEndFixture _b;

        public NoteExchangeTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            // Soap takes the service address, the contract name, the operation and the inner body
            // XML, and returns the HTTP status with the response text.
            var (status, answer) = _b.Soap(_b.Address("182_PelroRioServicesNoteExchange", "NoteExchange"), "INoteExchange", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Builds a one-exchange request for the delete and duplicate calls. The values go in
        /// unescaped, so callers pass case and spaces exactly as the service should see them, e.g.
        /// " SGX " to test trimming.
        /// </summary>
        private static string Exchanges(string name, string longName, string ccy)
        {
            return "<I_DC_Delete_Exchange><DC_Delete_Exchange xmlns=\"" + Dc + "\"><I_Exchange_Name>" + name + "</I_Exchange_Name><I_Exchange_Long_Name>"
                + longName + "</I_Exchange_Long_Name><I_Exchange_Ccy>" + ccy + "</I_Exchange_Ccy></DC_Delete_Exchange></I_DC_Delete_Exchange>";
        }

        /// <summary>
        /// A fixed note with every member filled; only the insert/update flag varies. The
        /// apostrophe in the long name lets the SQL assertions check quote doubling, and the
        /// trailing space in I_SI shows up untrimmed in the update's WHERE.
        /// </summary>
        private static string Note(string flag)
        {
            return "<I_DC_Insert_Update_Note_Exchange><DC_Insert_Update_Note_Exchange xmlns=\"" + Dc + "\"><I_SI>HKX </I_SI><I_LI>O'Hara HK</I_LI>"
                + "<I_Template_Id>3</I_Template_Id><I_Fee>0.5</I_Fee><I_CCY>HKD</I_CCY><I_Asset_Extension>.HK</I_Asset_Extension>"
                + "<Product_Line_Code>EQ</Product_Line_Code><Misc1>a</Misc1><Misc2>b</Misc2><Misc3>c</Misc3><Misc4>d</Misc4><Misc5>e</Misc5>"
                + "<I_InsUpdFlag>" + flag + "</I_InsUpdFlag><Template_Name>T</Template_Name><SettlementDays>2</SettlementDays><IsActiveYN>Y</IsActiveYN>"
                + "</DC_Insert_Update_Note_Exchange></I_DC_Insert_Update_Note_Exchange>";
        }

        [Fact]
        public void Read_AssetDef_ListsActiveCodes_OnlyFxWhenCompatibilityIsNo()
        {
            // EURUSD is active FX, GBPUSD is inactive FX, and AAPL is active but not FX. So NO
            // should keep only EURUSD, and YES should keep both active codes.
            _b.Rows("AssetDef", "CODE,TypeMarket,ActivationFlag:int", "EURUSD,FX,1", "GBPUSD,FX,0", "AAPL,EQ,1");

            string fx = Call("Read_AssetDef", "<strCompatiblityCfg>NO</strCompatiblityCfg>");
            string all = Call("Read_AssetDef", "<strCompatiblityCfg>YES</strCompatiblityCfg>");

            Assert.Contains("Code>EURUSD<", fx);
            Assert.DoesNotContain("AAPL", fx);
            Assert.DoesNotContain("GBPUSD", fx);
            Assert.Contains("Code>AAPL<", all);
            Assert.Contains("Code>EURUSD<", all);
            Assert.DoesNotContain("GBPUSD", all);
        }

        [Fact]
        public void Fill_Exchange_SN_MapsTheExchanges_JoiningTheFiltersGiven()
        {
            _b.Rows("Note_Exchange", "Exchange_Name,Long_Name,Ccy,TransactionFee:int,Template_Name,Template_Id:int,SettlementDays", "SGX,Singapore,SGD,12,Std,3,2");

            // The first call filters on both name and currency. The next two leave one filter
            // empty to show it is dropped from the WHERE clause, and the name with an apostrophe
            // checks that the quote is doubled.
            string body = Call("Fill_Exchange_SN", "<I_ExName>SGX</I_ExName><I_ExCCy>SGD</I_ExCCy>");
            Call("Fill_Exchange_SN", "<I_ExName>O'X</I_ExName><I_ExCCy></I_ExCCy>");
            Call("Fill_Exchange_SN", "<I_ExName></I_ExName><I_ExCCy>HKD</I_ExCCy>");

            Assert.Contains("CCY>SGD<", body);
            Assert.Contains("TransactionFee>12<", body);
            Assert.Contains("Template_Id>3<", body);
            Assert.Contains("on NE.Template_Id = TM.Template_Id  where NE.Exchange_Name IS NOT NULL AND NE.Exchange_Name='SGX' AND NE.ccy = 'SGD' ORDER BY", _b.SqlOutput);
            Assert.Contains("IS NOT NULL AND NE.Exchange_Name='O''X' ORDER BY", _b.SqlOutput);
            Assert.Contains("IS NOT NULL AND NE.ccy='HKD' ORDER BY", _b.SqlOutput);
        }

        [Fact]
        public void Insert_Default_Exchange_InsertsSgx()
        {
            // The operation takes no parameters; the assertion checks the fixed SGX row it writes.
            string body = Call("Insert_Default_Exchange", "");

            Assert.Contains(">true<", body);
            Assert.Contains("..Note_Exchange(Exchange_Name,Long_Name,Ccy) VALUES('SGX','Singapore Stock Exchange','SGD')", _b.SqlOutput);
        }

        [Fact]
        public void Read_DocTemplate_ReadsOneTemplateOrAll()
        {
            _b.Rows("Template_Master", "Template_Id:int,Template_Name", "3,Std", "4,Alt");

            // Id 4 selects one template and 0 selects every template, as the two seeded rows show.
            string one = Call("Read_DocTemplate", "<I_Template_Id>4</I_Template_Id>");
            string all = Call("Read_DocTemplate", "<I_Template_Id>0</I_Template_Id>");

            Assert.Contains("Template_Name>Alt<", one);
            Assert.DoesNotContain("Std", one);
            Assert.Contains("Template_Name>Std<", all);
            Assert.Contains("Template_Name>Alt<", all);
        }

        [Fact]
        public void Delete_Exchange_DeletesTheFirstExchangeTrimmed()
        {
            // The padded name must reach the DELETE as 'SGX'.
            string body = Call("Delete_Exchange", Exchanges(" SGX ", "Singapore", "SGD"));

            Assert.Contains(">true<", body);
            Assert.Contains("..Note_Exchange  WHERE Exchange_Name='SGX' AND Long_Name='Singapore' AND Ccy='SGD'", _b.SqlOutput);
        }

        [Fact]
        public void Delete_Exchange_DeletesEveryExchangeGiven()
        {
            // Splices two bodies into one wrapper by dropping the first closing tag and the second
            // opening tag, giving two DC_Delete_Exchange elements in one list.
            string two = Exchanges("SGX", "Singapore", "SGD").Replace("</I_DC_Delete_Exchange>", "")
                + Exchanges("HKX", "Hong Kong", "HKD").Replace("<I_DC_Delete_Exchange>", "");

            Assert.Contains(">true<", Call("Delete_Exchange", two));
            Assert.Contains("WHERE Exchange_Name='SGX' AND Long_Name='Singapore' AND Ccy='SGD'", _b.SqlOutput);
            Assert.Contains("WHERE Exchange_Name='HKX' AND Long_Name='Hong Kong' AND Ccy='HKD'", _b.SqlOutput);
        }

        [Fact]
        public void Find_Duplicate_MatchesTheExchangeInUpperCase()
        {
            // Both rows share name and currency; only the long name tells them apart.
            _b.Rows("Note_Exchange", "Exchange_Name,Long_Name,Ccy", "SGX,SINGAPORE,SGD", "SGX,OTHER,SGD");

            // Lower-case input with a trailing space must match the upper-case, trimmed SINGAPORE
            // row and nothing else.
            string body = Call("Find_Duplicate", Exchanges("sgx", "singapore ", "sgd"));

            Assert.Contains("Long_Name>SINGAPORE<", body);
            Assert.DoesNotContain("OTHER", body);
            Assert.Contains("Exchange_Name='SGX' AND Long_Name='SINGAPORE' AND Ccy='SGD'", _b.SqlOutput);
        }

        [Fact]
        public void Insert_Update_Note_Exchange_InsertsOrUpdatesByFlag_ElseNothing()
        {
            Assert.Contains(">true<", Call("Insert_Update_Note_Exchange", Note("I")));
            Assert.Contains("VALUES( 'HKX','O''Hara HK',3,0.5,'HKD','.HK' ,'EQ','a','b','c','d','e','2','Y' )", _b.SqlOutput);

            // Flag U updates the row found by exchange name, keeping the padded 'HKX ' in the
            // WHERE clause.
            Assert.Contains(">true<", Call("Insert_Update_Note_Exchange", Note("U")));
            Assert.Contains("Long_Name='O''Hara HK',  Template_Id=3,  TransactionFee=0.5,", _b.SqlOutput);
            Assert.Contains("IsActiveYN ='Y'  WHERE Exchange_Name='HKX '", _b.SqlOutput);

            _b.ClearRows();
            Assert.Contains(">false<", Call("Insert_Update_Note_Exchange", Note("X")));
            Assert.DoesNotContain("Note_Exchange", _b.SqlOutput);
        }
    }
}
