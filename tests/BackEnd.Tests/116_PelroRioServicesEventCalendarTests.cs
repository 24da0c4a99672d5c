/*
 * Tests the event calendar SOAP service, which mostly passes contract or parameter values to one
 * query or procedure and maps the rows onto data contracts. Each test seeds rows for a named
 * source, calls an operation through the fixture's Soap helper and checks a fragment of the reply.
 * It also checks a fragment of the SQL log, which shows the parameters and the query text chosen.
 * The other tests cover operations whose SQL changes with their input: scheme filters, optional
 * view-by, event lists joined by UNION, extra customers by flag, and rules rendered as YAML.
 */
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>116_PelroRioServicesEventCalendar: the event calendar service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class EventCalendarTests
    {
        private const string Part = "116_PelroRioServicesEventCalendar";
        /// <summary>
        /// Contract members must carry this data contract namespace under the prefix d; plain
        /// operation parameters such as strEntity go without a prefix.
        /// </summary>
        private const string Dc = " xmlns:d=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.EventCalendar.DataContract\"";
        /// <summary>
        /// A format string whose {0} slot takes the view-by value. Its elements are in ordinal
        /// alphabetical order, the order the data contract serializer reads by default, which is
        /// why lowercase cboViewBy comes last. The dates 2026-03-01T00:00:00 and
        /// 2026-03-31T00:00:00 reach the SQL as 01-Mar-2026 and 31-Mar-2026.
        /// </summary>
        private const string Read = "<oParameterForReadAllProductAllEventContracts" + Dc + "><d:EntityID>5</d:EntityID><d:EventName>COUPON</d:EventName><d:FromDate>2026-03-01T00:00:00</d:FromDate>"
            + "<d:ProductID>9</d:ProductID><d:ToDate>2026-03-31T00:00:00</d:ToDate><d:cboViewBy>{0}</d:cboViewBy></oParameterForReadAllProductAllEventContracts>";
        private readonly BackEndFixture _b;

        public EventCalendarTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Fails the test with the reply as its message unless the status is 200. Tests that expect
        /// a fault call _b.Soap directly instead.
        /// </summary>
        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "EventCalendar"), "IEventCalendar", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The reads that pass their arguments to one query or procedure and map its rows onto a contract: GetSchemeName, GetEventCode,
        // FillDealDetailsGrid, GET_EventName, FillDealDetails, FillPaymentSchedule, FillCustomerCombo, FillBookCombo, FillRMCombo,
        // GetProductDetailsInfo, GetProductColumnName, FillEventComboForReport, ReadAllProductAllEvent(Grid, display), ReadAllProductSelectedEvent
        // (display, _CA), ReadAllProductAllEvent_CA, DB_Fill_Grid_DocumentViewer, DB_Fill_DocumentHistory, DB_Get_DocumentDetails,
        // DB_GetProductName, Get_AdvancedModeProductEvents, ReadIssuer, ReadTemplate, ReadRM, GetEventName_CA, GetCustomerDetails, GetClientResponsePending.
        [Theory]
        [InlineData("GetSchemeName", "<strEntity>5</strEntity>", "Event_Configuration_Master", "Scheme_Code:bigint,Scheme_Name", "3,Notes", "Scheme_Name>Notes<", "@strEntity=5")]
        [InlineData("GetEventCode", "<oParameterForEventCombo" + Dc + "><d:EntityId>5</d:EntityId><d:SchemeName>SN</d:SchemeName><d:strEventgrouping>G</d:strEventgrouping></oParameterForEventCombo>", "USP_EventCalendar_GetEventCode", "ECM_ID,Event_Name", "1,COUPON", "Event_Name>COUPON<", "EXEC USP_EventCalendar_GetEventCode @EntityId=5 @SchemeName=SN @strEventgrouping=G")]
        [InlineData("FillDealDetailsGrid", "<oParameterForDealDetailsGridContracts" + Dc + "><d:strBookName>B</d:strBookName><d:strCustomerID>11</d:strCustomerID><d:strEntityId>5</d:strEntityId><d:strMainRM>R</d:strMainRM><d:strProductID>9</d:strProductID></oParameterForDealDetailsGridContracts>", "USP_EventCalendar_GetDealDetails", "Note_deal_id,nominal_amt:float", "D1,1000", "nominal_amt>1000<", "EXEC USP_EventCalendar_GetDealDetails @strProductID=9 @strCustomerID=11 @strBookName=B @strMainRM=R @entityid=5")]
        [InlineData("GET_EventName", "<strTEMName>COUPON</strTEMName>", "Event_Configuration_Master", "Event_Name,TEM_LONGName,ECM_ID", "COUPON,Coupon,G1", "TEM_longName>Coupon<", "@strTEMName=COUPON")]
        [InlineData("FillDealDetails", "<strNoteMasterID>D1</strNoteMasterID>", "note_deals", "note_deal_ID,tenor_days:bigint,Nominal_Amt:float", "D1,90,5000", "tenor_days>90<", "@strNoteMasterID=D1")]
        [InlineData("FillPaymentSchedule", "<strDealNo>D1</strDealNo>", "Rule_Schedule", "Series_NO,RH_FORMULA:float", "S1,2.5", "RH_FORMULA>2.5<", "@strDealNo=D1")]
        [InlineData("FillCustomerCombo", "<strEntityID>5</strEntityID>", "CustomerDetails", "CustomerID:bigint,CustomerName", "11,Jane", "CustomerName>Jane<", "@strEntityID=5")]
        [InlineData("FillBookCombo", "<strEntityID>5</strEntityID>", "BookDetails", "BookID:bigint,BookName", "4,Main", "BookName>Main<", "@strEntityID=5")]
        [InlineData("FillRMCombo", "<strEntityID>5</strEntityID>", "DealerDetails", "DealerID:bigint,DealerName", "6,Bob", "DealerName>Bob<", "@strEntityID=5")]
        [InlineData("GetProductDetailsInfo", "<strProductID>9</strProductID>", "note_master", "note_master_ID:bigint,template_Code", "9,ELN", "template_Code>ELN<", "@strProductID=9")]
        [InlineData("GetProductColumnName", "<strTemplateID>2</strTemplateID><strTemplateCode>T1</strTemplateCode>", "syscolumns", "name,id:bigint", "Strike,8", "DisplayColumn", "@strTemplateCode=T1 @strTemplateID=2")]
        [InlineData("FillEventComboForReport", "<strSchemeName>Notes</strSchemeName><strEntityID>5</strEntityID>", "Event_Configuration_Master", "Event_Name,ECM_ID", "COUPON,1", "Event_Name>COUPON<", "ECM_Entity_ID =@EntityId")]
        [InlineData("ReadAllProductAllEvent", "", "USP_EventCalendar_ReadAllProductAllEvent", "Series_NO,Day:bigint", "S1,7", "Day>7<", "@FromDate=01-Mar-2026 @ToDate=31-Mar-2026 @EventName=COUPON @EntityID=5")]
        [InlineData("ReadAllProductAllEventGrid", "", "USP_EventCalendar_ReadAllProductAllEvent", "Series_NO,Holding", "S1,H", "Holding>H<", "@strProductID=9")]
        [InlineData("ReadAllProductAllEventdisplay", "", "USP_EventCalendar", "Series_NO,ISIN", "S1,XS1", "ISIN>XS1<", "@strProductID=9")]
        [InlineData("ReadAllProductSelectedEvent", "", "USP_EventCalendar_ReadAllProductSelectedEventData", "Series_NO,RESULT", "S1,OK", "RESULT>OK<", "@FromDate=01-Mar-2026 @ToDate=31-Mar-2026 @EventName=COUPON")]
        [InlineData("ReadAllProductSelectedEventdisplay", "", "USP_EventCalendar_SelectedEvent", "Series_NO,RESULT", "S1,OK", "RESULT>OK<", "@strProductID=9")]
        [InlineData("ReadAllProductSelectedEvent_CA", "", "USP_EventCalendar_ReadAllProductSelectedEvent_CA", "Series_NO,RESULT", "S1,OK", "RESULT>OK<", "@strProductID=9")]
        [InlineData("ReadAllProductAllEvent_CA", "<NotemasterID>9</NotemasterID><STock>DBS</STock><CustomerID>11</CustomerID><DateType>R</DateType><From>01-Mar-2026</From><To>31-Mar-2026</To><Template_Name>CA</Template_Name>", "USP_Get_Data_CRPACT_EVTCAL", "Series_NO,ISIN", "S1,SG1", "ISIN>SG1<", "EXEC USP_Get_Data_CRPACT_EVTCAL @STock=DBS @CustomerID=11 @DateType=R @From=01-Mar-2026 @To=31-Mar-2026 @Template_Name=CA")]
        [InlineData("DB_Fill_Grid_DocumentViewer", "<noteMasterId>9</noteMasterId><customerId>11</customerId><UserID>amy</UserID>", "USP_UCP_DocumentViewerTab", "Doc_Type,Link", "TS,l1", "Link>l1<", "EXEC USP_UCP_DocumentViewerTab @customerId=11 @noteMasterId=9 @loginId=amy")]
        [InlineData("DB_Fill_DocumentHistory", "<DGTID>3</DGTID><strUseDocgenDBForDocumentTracking>N</strUseDocgenDBForDocumentTracking><UserID>amy</UserID>", "usp_UCP_DocumentHistoryViewerTab", "Serial_No:bigint,Action", "1,Sent", "Action>Sent<", "EXEC usp_UCP_DocumentHistoryViewerTab @DGTID=3 @loginId=amy")]
        [InlineData("DB_Get_DocumentDetails", "<link>l1</link><docType>TS</docType><strUseDocgenDBForDocumentTracking>N</strUseDocgenDBForDocumentTracking><noteMasterId>9</noteMasterId><customerId>11</customerId><dealNo>D1</dealNo><DVH_ID>4</DVH_ID><UserID>amy</UserID>", "usp_UCP_DocumentDetailsTab", "Doc_Type,Status", "TS,Sent", "Status>Sent<", "EXEC usp_UCP_DocumentDetailsTab @link=l1 @docType=TS @DVH_ID=4 @Note_masterId=9 @Note_deal_No=D1 @Customer_Id=11 @loginId=amy")]
        [InlineData("DB_GetProductName", "<Nm_ID>9</Nm_ID>", "Note_Master", "Product_Name,Maturity_Date:datetime", "Note A,2027-01-05", "Maturity_Date>2027-01-05T00:00:00<", "@NM_Id=9")]
        [InlineData("Get_AdvancedModeProductEvents", "<cboProcessingMode>A</cboProcessingMode><EntityId>5</EntityId><ActionClass>COUPON</ActionClass><ProcessingDate>02-Mar-2026</ProcessingDate><note_master_id>9</note_master_id>", "usp_Get_EVTCAL_Data_V45", "Series_NO,Event_Name", "S1,COUPON", "Event_Name>COUPON<", "@ProcessingMode=A @EntityID=5 @ActionClass=COUPON @ProcessingDate=02-Mar-2026")]
        [InlineData("ReadIssuer", "", "Issuer_Master", "Issuer_Code,Issuer_Name,Active_YN", "I1,Bank,Y", "Issuer_Name>Bank<", "..Issuer_Master IM")]
        [InlineData("ReadTemplate", "", "Template_Master", "Template_Id:bigint,Template_Code,Template_Name", "2,ELN,Equity Note", "Template_Name>Equity Note<", "..Template_Master TM")]
        [InlineData("ReadRM", "", "DealerDetails", "DealerName,DealerId:bigint", "Bob,6", "DealerId>6<", "..DealerDetails DD")]
        [InlineData("GetEventName_CA", "", "common_data", "Data_Value,Misc1,data_type", "DIVIDEND,1,Corporate_Action_EVTCAL", "Data_Value>DIVIDEND<", "WHERE data_type  = 'Corporate_Action_EVTCAL'")]
        [InlineData("GetCustomerDetails", "<strSearch>Ja</strSearch><RMName>Bob</RMName>", "CustomerDetails", "CustomerID,CustomerName,LongName", "11,Jane,Jane Tan", "LongName>Jane Tan<", "@RMName=Bob @strSearch=Ja")]
        [InlineData("GetClientResponsePending", "<NotemasterID>9</NotemasterID><STock>DBS</STock><CustomerID>11</CustomerID><DateType>R</DateType><From>a</From><To>b</To><Template_Name>CA</Template_Name>", "NOTE_MASTER", "ProductRefID,ResponseYN", "9,N", "ResponseYN>N<", "NM.Type='Corporate_Action'")]
        public void Reads_MapTheirRowsOntoTheirContract(string operation, string body, string source, string header, string row, string expected, string sql)
        {
            // The header names the columns, with an optional ":type" suffix such as bigint, float
            // or datetime; each following string is one row.
            _b.Rows(source, header, row);
            // Only reads with an empty body whose name starts with ReadAllProduct get the Read
            // contract, with an empty view-by. ReadAllProductAllEvent_CA brings its own body, and
            // ReadIssuer, ReadTemplate, ReadRM and GetEventName_CA are sent empty. Fragments start
            // at the element name, so any namespace prefix the serializer writes is not matched.
            // For example, a datetime column 2027-01-05 shows as 2027-01-05T00:00:00.
            Assert.Contains(expected, Call(operation, body == "" && operation.StartsWith("ReadAllProduct") ? string.Format(Read, "") : body));
            // Each sql fragment is either the parameter list the call logs or a piece of query
            // text that identifies the statement used.
            Assert.Contains(sql, _b.SqlOutput);
        }

        // All schemes list every product but ELN's, a scheme only its launched (flag) or unlaunched products.
        [Theory]
        [InlineData("All", true, "SC.Scheme_alias <> 'ELN'", "Launch_date")]
        [InlineData("Notes", true, "Launch_date is not null", "<> 'ELN'")]
        [InlineData("Notes", false, "Launch_date is  null", "<> 'ELN'")]
        public void GetProductName_ListsTheSchemesProducts(string scheme, bool flag, string wanted, string unwanted)
        {
            // The same seeded row serves all three cases, so the SQL text is what tells them
            // apart.
            _b.Rows("Note_Master", "Note_Master_ID:bigint,Product_Name", "9,Note A");
            // The flag goes as lowercase true or false, the xsd boolean form.
            Assert.Contains("Product_Name>Note A<", Call("GetProductName", "<strSchemeName>" + scheme + "</strSchemeName><flag>" + (flag ? "true" : "false") + "</flag>"));
            string sql = _b.SqlOutput;
            Assert.Contains(wanted, sql);
            // The double space in "is  null" matches the query text exactly. For the All scheme,
            // no Launch_date condition may appear, and for a named scheme, no ELN exclusion may
            // appear.
            Assert.DoesNotContain(unwanted, sql);
        }

        // Maturity lists inactive deals too; other events only active ones.
        [Fact]
        public void FillDealDetailsGridFilter_KeepsInactiveDealsOnlyForMaturity()
        {
            // Two deals of product 9: D1 is active and D2 inactive.
            _b.Rows("Note_deals", "Note_deal_id,note_master_id,active_YNflag", "D1,9,Y", "D2,9,N");
            // Given in lowercase, the event name still selects the maturity behaviour, as the D2
            // check below shows.
            string body = Call("FillDealDetailsGridFilter", "<strProductID>9</strProductID><strEventName>maturity</strEventName>");
            // Only D2's presence is checked for maturity; D1 may or may not be listed.
            Assert.Contains(">D2<", body);
            body = Call("FillDealDetailsGridFilter", "<strProductID>9</strProductID><strEventName>COUPON</strEventName>");
            Assert.Contains(">D1<", body);
            Assert.DoesNotContain(">D2<", body);
        }

        // A deal with fixing results comes with Status true; a deal that does not exist fails the read.
        [Fact]
        public void FillScheduleDetails_MarksTheDealsFixingResults()
        {
            // One deal, D1, with a settlement amount of 250.
            _b.Rows("note_deals", "note_deal_id,NFR_Settlement_Amount:float", "D1,250");
            string body = Call("FillScheduleDetails", "<strNoteMasterID>D1</strNoteMasterID>");
            Assert.Contains("NFR_Settlement_Amount>250<", body);
            Assert.Contains("Status>true<", body);
            // A header with no rows leaves note_deals empty, so D9 finds nothing.
            _b.Rows("note_deals", "note_deal_id");
            var (status, _) = _b.Soap(_b.Address(Part, "EventCalendar"), "IEventCalendar", "FillScheduleDetails", "<strNoteMasterID>D9</strNoteMasterID>");
            Assert.Equal(500, (int)status);
        }

        // A scheme (other than ALL) and a search text each add their condition.
        [Theory]
        [InlineData("ELN", "ne", "AND Type in (@SchemeName)", "@SchemeName=ELN @TxtSearch=ne", "")]
        [InlineData("ALL", "", "Active_YN_Flag = 'Y'", "@SchemeName=ALL", "Type in")]
        public void FillProductSearch_FiltersBySchemeAndText(string scheme, string text, string wanted, string parameters, string unwanted)
        {
            // One product row, Note_Master_ID 9, answered for both cases.
            _b.Rows("Note_Master", "Product_Name,Note_Master_ID:bigint,Length", "Note A,9,6");
            string body = Call("FillProductSearch", "<oParamterForProductSearchContracts" + Dc + "><d:SchemeName>" + scheme + "</d:SchemeName><d:TxtSearch>" + text + "</d:TxtSearch></oParamterForProductSearchContracts>");
            Assert.Contains("Note_Master_ID>9<", body);
            string sql = _b.SqlOutput;
            Assert.Contains(wanted, sql);
            Assert.Contains(parameters, sql);
            // The LIKE condition on @TxtSearch appears exactly when a search text is given: "ne"
            // adds it, and the empty text leaves it out.
            Assert.Equal(text != "", sql.Contains("LIKE '%' + @TxtSearch"));
            // For ALL, the scheme condition "Type in" must be absent; the ELN case has no unwanted
            // text.
            if (unwanted != "") Assert.DoesNotContain(unwanted, sql);
        }

        // The product's columns by its template code, as a serialized table.
        [Fact]
        public void GetProductColumnValue_AnswersTheTemplatesRowAsXml()
        {
            // The seeded source is named by the template code, so rows are answered from T1
            // itself.
            _b.Rows("T1", "sr_no,Strike:float", "4,101.5");
            string body = Call("GetProductColumnValue", "<oParameterProductColumnValueContracts" + Dc + "><d:TemplateCode>T1</d:TemplateCode><d:TemplateID>2</d:TemplateID><d:TemplateSrNo>4</d:TemplateSrNo></oParameterProductColumnValueContracts>");
            // The answer is an XML string inside the SOAP body, so its tags arrive escaped as &lt;
            // and &gt;.
            Assert.Contains("&lt;Strike&gt;101.5&lt;/Strike&gt;", body);
            // The table name comes from TemplateCode inside brackets, while TemplateSrNo 4 stays a
            // parameter.
            Assert.Contains("Select * from PelroRioApp.[T1] WHERE sr_no=@TemplateSrNo", _b.SqlOutput);
        }

        // The view-by parameter goes to the procedure only when given.
        [Fact]
        public void ReadAllProductAllEvent_SendsTheViewByOnlyWhenGiven()
        {
            // With "M" the call logs @cboViewby=M.
            Call("ReadAllProductAllEvent", string.Format(Read, "M"));
            Assert.Contains("@cboViewby=M", _b.SqlOutput);
            // ClearRows must also empty SqlOutput; otherwise the earlier @cboViewby=M would still
            // be in the log and the next check would fail.
            _b.ClearRows();
            Call("ReadAllProductAllEvent", string.Format(Read, ""));
            Assert.DoesNotContain("@cboViewby", _b.SqlOutput);
        }

        // The event report: with all events, one SELECT a listed event (the list's first entry unused) joined by UNION; a selected
        // event reads only its own, whatever the list holds.
        [Fact]
        public void GetEventTrancheDataForReport_ReadsTheListedOrTheSelectedEvent()
        {
            // A second parameter, oEventList, as a string array in the serialization Arrays
            // namespace. With the first entry unused, the remaining Maturity and OfferClose give
            // two SELECTs joined by one UNION.
            const string list = "<oEventList xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><a:string>Maturity</a:string><a:string>Maturity</a:string><a:string>OfferClose</a:string></oEventList>";
            // Builds the report contract for one event name and selected event, with product and
            // scheme ALL and the March 2026 dates, followed by the shared list.
            string Report(string eventName, string selected) => Call("GetEventTrancheDataForReport", "<oParameterForReportDataContracts" + Dc + "><d:EntityID>5</d:EntityID><d:EventName>" + eventName
                + "</d:EventName><d:FromDate>2026-03-01T00:00:00</d:FromDate><d:ProductName>ALL</d:ProductName><d:SchemeCode>ALL</d:SchemeCode><d:ToDate>2026-03-31T00:00:00</d:ToDate>"
                + "<d:strSelectedEventName>" + selected + "</d:strSelectedEventName></oParameterForReportDataContracts>" + list);
            // Two Maturity rows differ in Entity_ID, 5 and 6, so the entity filter can be seen in
            // the reply.
            _b.Rows("Note_Master", "Issuer_Name,Product_Name,ISIN,EventDate:datetime,EventName,Entity_ID", "Bank,Note A,XS1,2026-03-10,Maturity,5", "Bank,Note B,XS2,2026-03-11,Maturity,6");

            string body = Report("ALL", "");
            Assert.Contains("ISIN>XS1<", body);
            // XS2 belongs to entity 6 and must not come back for EntityID 5.
            Assert.DoesNotContain("XS2", body);
            string sql = _b.SqlOutput;
            Assert.Contains("'Maturity' as [EventName]", sql);
            Assert.Contains("UNION", sql);
            // OfferClose from the list is labelled 'Offer Close', with a space, in the SQL.
            Assert.Contains("'Offer Close' as [EventName]", sql);
            Assert.Contains("@FromDate=01-Mar-2026 @ToDate=31-Mar-2026", sql);

            _b.ClearRows();
            // Selected mode with OfferClose reads that event alone, even though the list still
            // holds three entries.
            Report("Selected", "OfferClose");
            Assert.Contains("'Offer Close' as [EventName]", _b.SqlOutput);
            Assert.DoesNotContain("UNION", _b.SqlOutput);
        }

        // The deal customers of a product, and with UCP_UseCustomerFromROHinEventTab Y also those of its rule outputs.
        [Fact]
        public void DB_Get_CustomerCptyName_AddsTheRuleOutputsCustomersWhenAsked()
        {
            // One active deal customer, Jane, of product 9.
            _b.Rows("note_deals", "Customer_Id:bigint,Customer_Name,Active_YNFlag,Deal_Customer_Type", "11,Jane,Y,Customer");
            Assert.Contains("Customer_Name>Jane<", Call("DB_Get_CustomerCptyName", "<noteMasterId>9</noteMasterId><UCP_UseCustomerFromROHinEventTab>N</UCP_UseCustomerFromROHinEventTab>"));
            // This check runs before the Y call because SqlOutput keeps growing until ClearRows.
            Assert.DoesNotContain("Rule_Output_History", _b.SqlOutput);
            Call("DB_Get_CustomerCptyName", "<noteMasterId>9</noteMasterId><UCP_UseCustomerFromROHinEventTab>Y</UCP_UseCustomerFromROHinEventTab>");
            Assert.Contains("Rule_Output_History", _b.SqlOutput);
        }

        // GetPELRIVORule: the rules of the note scheduled on the day as YAML: each rule's details as IF/ELSEIF with the rule's formula
        // as ELSE. The stand-in answers the master and the detail query alike with RULE_MASTER's rows, so a rule's details are its rows
        // (the condition in the RM_ID column's place); their WHERE keeps the active rules of note 77.
        [Fact]
        public void GetPELRIVORule_AnswersTheNotesRulesAsYaml()
        {
            // Clears rows and the SQL log so that nothing left by earlier tests in the shared
            // collection enters this YAML.
            _b.ClearRows();
            // C3 is inactive and C4 belongs to note 78, so only C1, C2 and R1 remain. The two
            // Coupon rows share RM_ID 5, and Redemption has RM_ID 6.
            _b.Rows("RULE_MASTER", "Day:int,Event_Name,RM_ID:int,RM_FORMULA,RM_Active_YN,RM_NOTE_MASTER_ID:int",
                "10,Coupon,5,C1,Y,77", "10,Coupon,5,C2,Y,77", "10,Redemption,6,R1,Y,77", "10,Coupon,5,C3,N,77", "10,Coupon,5,C4,Y,78");
            // The date reaches the SQL as @YamlDt, as the last check shows.
            string body = Call("GetPELRIVORule", "<row_ind>3</row_ind><strYamlDt>10-Mar-2026</strYamlDt><NoteMasterID>77</NoteMasterID><EntityID>5</EntityID>");
            // Takes the text of the result element; Value unescapes it back to the YAML as the
            // service wrote it.
            string yaml = System.Xml.Linq.XDocument.Parse(body).Descendants().First(e => e.Name.LocalName == "GetPELRIVORuleResult").Value;
            // Each of the three remaining rows gives one block. For RM_ID 5, the details C1 and C2
            // become IF and ELSEIF, and the ELSE holds the block's own formula, C1 and then C2.
            // For RM_ID 6, only R1 comes back, so there is no ELSEIF. Each block ends with a blank
            // line, and removing \r makes the check independent of line endings.
            Assert.Equal("- IF 5: \n  - Coupon: C1\n- ELSEIF 5: \n  - Coupon: C2\n- ELSE: \n  - Coupon: C1\n\n"
                + "- IF 5: \n  - Coupon: C1\n- ELSEIF 5: \n  - Coupon: C2\n- ELSE: \n  - Coupon: C2\n\n"
                + "- IF 6: \n  - Redemption: R1\n- ELSE: \n  - Redemption: R1\n\n", yaml.Replace("\r", ""));
            Assert.Contains("@YamlDt=10-Mar-2026", _b.SqlOutput);
        }
    }
}
