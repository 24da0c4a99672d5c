/*
 * Tests the SOAP settings service for configurable FIX messages. Each test seeds the table the
 * service reads through the fixture's Rows, then checks which rows reach the answer and which
 * statement and parameters the fixture logs in SqlOutput. Call posts an operation to the service,
 * fails the test on any status other than 200 and returns the SOAP answer, so each test checks
 * only content. The cascading drop-down operations are tested together to show that every later
 * list narrows on all the earlier choices.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>050_PelroRioServiceServiceConfigurab: the configurable FIX settings service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class ServiceConfigurableFIXTests
    {
        /// <summary>
        /// Session id, product, direction, message type and subtype that pick out one message
        /// configuration. It is reused for getDataDictionary and, with a view_type appended, for
        /// getAliasNames.
        /// </summary>
        private const string Key = "<ID>1</ID><productType>FX</productType><Direction>IN</Direction><msgType>D</msgType><msgsubtype>NEW</msgsubtype>";
        private readonly BackEndFixture _b;

        public ServiceConfigurableFIXTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Uses the answer as the assertion message, so a fault body shows up in the test output.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("050_PelroRioServiceServiceConfigurab", "Service_ConfigurableFIX"), "IService_ConfigurableFIX", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void FillDropDownSessionCode_ListsTheSessions()
        {
            // Rows takes the table name, a column list with an optional ":type" suffix (bigint
            // here), and then one comma-separated row per string.
            _b.Rows("SessionDetails", "SD_ID:bigint,SD_SessionCode", "1,FIX_A", "2,FIX_B");

            string body = Call("FillDropDownSessionCode", "");

            Assert.Contains("SD_SessionCode>FIX_A<", body);
            Assert.Contains("SD_ID>2<", body);
            Assert.Contains("FROM PelroRioCommon..SessionDetails WITH(NOLOCK)", _b.SqlOutput);
        }

        // Each list of the cascade (product, direction, message type, event) keeps the rows of every choice before it.
        [Fact]
        public void TheCascadingLists_FilterOnEveryEarlierChoice()
        {
            // Session 1 has FX IN D NEW, FX OUT 8 FILL and EQ IN D AMEND. The BOND row belongs to
            // session 2 and must not appear for ID 1.
            _b.Rows("MessageDetails", "MD_SD_ID,MD_ProductType,MD_Direction,MD_MessageType,MD_Event",
                "1,FX,IN,D,NEW", "1,FX,OUT,8,FILL", "1,EQ,IN,D,AMEND", "2,BOND,IN,D,CANCEL");

            string products = Call("FillDropDownProductType", "<ID>1</ID>");
            // The product is padded with spaces. IN still comes back, and OUT (which exists only
            // for FX) does not, so the value is trimmed before filtering.
            string directions = Call("FillDropDownDirection", "<ID>1</ID><ProductType> EQ </ProductType>");
            // FX with direction OUT matches only the FILL row, so 8 is the only message type.
            string types = Call("FillDropDownMessageType", "<ID>1</ID><ProductType>FX</ProductType><Direction>OUT</Direction>");
            // FX IN D matches only NEW. AMEND is filtered out by product and CANCEL by session.
            string events = Call("FillDropDownMessageSubType", "<ID>1</ID><ProductType>FX</ProductType><Direction>IN</Direction><MsgType>D</MsgType>");

            Assert.Contains("MD_ProductType>EQ<", products);
            Assert.DoesNotContain("BOND", products);
            Assert.Contains("MD_Direction>IN<", directions);
            Assert.DoesNotContain("OUT", directions);
            Assert.Contains("MD_MessageType>8<", types);
            Assert.DoesNotContain("MD_MessageType>D<", types);
            Assert.Contains("MD_Event>NEW<", events);
            Assert.DoesNotContain("AMEND", events);
            Assert.DoesNotContain("CANCEL", events);
            // The logged parameters of the event query, with the product sent as @MD_Product_Type.
            Assert.Contains("@MD_SD_ID=1 @MD_Product_Type=FX @MD_Direction=IN @MD_MessageType=D", _b.SqlOutput);
        }

        [Fact]
        public void GetDataDictionary_MapsTheTagRows_ANullTagLeftAtZero()
        {
            // Two rows for the FX IN D NEW key, the second with an empty tag number and name, plus
            // an AMEND row whose Price tag must be filtered out by event.
            _b.Rows("MessageDetails", "MD_SD_ID,MD_ProductType,MD_Direction,MD_MessageType,MD_Event,MD_SourceXSD,TD_TagNo:bigint,TD_TagName",
                "1,FX,IN,D,NEW,<xs/>,55,Symbol", "1,FX,IN,D,NEW,<xs/>,,", "1,FX,IN,D,AMEND,<old/>,44,Price");

            string body = Call("getDataDictionary", Key);

            Assert.Contains("TD_TagNo>55<", body);
            Assert.Contains("TD_TagName>Symbol<", body);
            // The empty bigint tag number comes back as 0 rather than nil.
            Assert.Contains("TD_TagNo>0<", body);
            Assert.DoesNotContain("Price", body);
            // A LEFT JOIN onto TagDetails keeps message rows that have no tag, which is where the
            // empty row comes from.
            Assert.Contains("LEFT JOIN PelroRioCommon ..TagDetails", _b.SqlOutput);
        }

        [Fact]
        public void Saves_SendTheTrimmedValuesToTheirProcedures()
        {
            // Modified_Data is padded and escaped, and ProductType has a trailing space. The
            // logged call shows the decoded <dd/> and FX, both trimmed.
            string dictionary = Call("save_modifiedDataDictionary", "<Modified_Data> &lt;dd/&gt; </Modified_Data><ID>1</ID><ProductType>FX </ProductType>"
                + "<Direction>IN</Direction><msgType>D</msgType><msgsubtype>NEW</msgsubtype>");
            // Element names differ from the procedure's parameters: ID goes to @TD_SD_ID and
            // MsgSubType to @Event.
            string xsd = Call("save_modifiedXSD", "<XSD_Data>&lt;xs/&gt;</XSD_Data><TagNo>55</TagNo><TagName>Symbol</TagName><ID>1</ID><ProductType>FX</ProductType>"
                + "<MessageType>D</MessageType><Direction>IN</Direction><MsgSubType>NEW</MsgSubType>");

            Assert.Contains("save_modifiedDataDictionaryResult>true<", dictionary);
            Assert.Contains("save_modifiedXSDResult>true<", xsd);
            // The subtype sent as msgsubtype reaches the procedure as @Event.
            Assert.Contains("EXEC PelroRioCommon..usp_Update_Configurable_Fix @Modified_Data=<dd/> @ID=1 @ProductType=FX @Direction=IN @msgType=D @Event=NEW", _b.SqlOutput);
            Assert.Contains("EXEC PelroRioCommon..usp_Update_XSD @XSD_Data=<xs/> @TagNo=55 @TagName=Symbol @TD_SD_ID=1 @ProductType=FX @MessageType=D @Direction=IN @Event=NEW", _b.SqlOutput);
        }

        [Fact]
        public void GetAliasNames_SplitsTheViewOrAppTableNames_AndAnswersNullForAnotherType()
        {
            // The function name is quoted so that its comma stays inside one column, giving the
            // single value vwDeal,vwLegs.
            _b.Rows("MessageDetails", "MD_FunctionName,MD_SD_ID,MD_ProductType,MD_Direction,MD_MessageType,MD_Event", "\"vwDeal,vwLegs\",1,FX,IN,D,NEW");

            // View reads MD_FunctionName, App Table reads MD_AppTableName under the same alias,
            // and any other type answers nil.
            string views = Call("getAliasNames", Key + "<view_type>View</view_type>");
            string tables = Call("getAliasNames", Key + "<view_type>App Table</view_type>");
            string other = Call("getAliasNames", Key + "<view_type>Grid</view_type>");

            Assert.Contains("string>vwDeal<", views);
            Assert.Contains("string>vwLegs<", views);
            Assert.Contains("SELECT MD_FunctionName FROM PelroRioCommon..MessageDetails", _b.SqlOutput);
            Assert.Contains("SELECT MD_AppTableName AS MD_FunctionName FROM", _b.SqlOutput);
            Assert.Contains("vwDeal", tables);
            Assert.Contains("i:nil=\"true\"", other);
            // Only two reads of MessageDetails are logged for three calls, so the Grid call
            // answers nil without querying.
            Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(_b.SqlOutput, "rows from MessageDetails").Count);
        }

        [Fact]
        public void GetColumnNames_MapsTheColumnsOfTheProcedure()
        {
            // The seeded table is named after the procedure, so its rows are the procedure's
            // result.
            _b.Rows("usp_GetColumns_for_ConfigurableFIX", "Column", "DealNo", "Notional");

            string body = Call("getColumnNames", "<FunctionName> vwDeal </FunctionName><view_type>View</view_type>");

            Assert.Contains("Column>Notional<", body);
            // The padded function name reaches the procedure trimmed, in a call prefixed with ".."
            // and no database name.
            Assert.Contains("EXEC ..usp_GetColumns_for_ConfigurableFIX @FunctionName=vwDeal @view_type=View", _b.SqlOutput);
        }
    }
}
