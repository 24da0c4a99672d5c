/*
 * Checks the JSON-over-POST event calendar service. Each case clears the seeded rows and seeds
 * rows under the source name the service's SQL reads (a table, view or procedure). It then posts a
 * JSON body to the service address plus "/" and the operation, and checks a fragment of the JSON
 * answer and of the recorded SQL. One theory covers the row-returning reads. GetPELRIVORule is
 * checked separately, because its answer is YAML text compared whole.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>053_PelroRioServiceCSharpEventCalend: the C# event calendar service (JSON over POST, on 116's data layer), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class CSharpEventCalendarTests
    {
        /// <summary>
        /// Address pairs this part name with the service name CSharpEventCalendar to build the base
        /// URL that each operation name is appended to.
        /// </summary>
        private const string Part = "053_PelroRioServiceCSharpEventCalend";
        /// <summary>
        /// xUnit creates this class anew for each case and passes in the one fixture instance
        /// shared by the BackEnd collection.
        /// </summary>
        private readonly BackEndFixture _b;

        public CSharpEventCalendarTests(BackEndFixture b)
        {
            _b = b;
        }

        // The reads that pass their arguments (one as the bare body, several as a wrapped one, none as "{}": an empty JSON body ends
        // Mono's host) to 116's query or procedure and map its rows onto a contract: GetSchemeName, GetProductName, GetEventCode,
        // FillDealDetailsGrid, GET_EventName, FillDealDetails, FillPaymentSchedule, FillCustomerCombo, FillBookCombo, FillRMCombo,
        // GetProductDetailsInfo, GetProductColumnName, FillEventComboForReport, DB_Fill_Grid_DocumentViewer, DB_Fill_DocumentHistory,
        // DB_Get_DocumentDetails, DB_GetProductName, Get_AdvancedModeProductEvents, ReadIssuer, ReadTemplate, ReadRM, ClearDealDetailsGrid(ELN),
        // FillDealDetailsGridFilter, FillScheduleDetails, FillProductSearch, GetDGPName, GetEventNameForToolStrip, DB_Get_CustomerCptyName,
        // GetProductColumnValue/Data (the rows as XML), ReadAllProductAllEvent(display), ReadAllProductSelectedEvent(display),
        // GetEventTrancheDataForReport (the event report: a SELECT a listed event, the list's first entry unused).
        [Theory]
        [InlineData("GetSchemeName", "\"5\"", "Event_Configuration_Master", "Scheme_Code:bigint,Scheme_Name", "3,Notes", "\"Scheme_Name\":\"Notes\"", "@strEntity=5")]
        [InlineData("GetProductName", "{\"strSchemeName\":\"Notes\",\"flag\":false}", "Note_Master", "Note_Master_ID:bigint,Product_Name", "9,Note A", "\"Product_Name\":\"Note A\"", "Launch_date is  null")]
        [InlineData("GetEventCode", "{\"EntityId\":5,\"SchemeName\":\"SN\",\"strEventgrouping\":\"G\"}", "USP_EventCalendar_GetEventCode", "ECM_ID,Event_Name", "1,COUPON", "\"Event_Name\":\"COUPON\"", "EXEC USP_EventCalendar_GetEventCode @EntityId=5 @SchemeName=SN @strEventgrouping=G")]
        [InlineData("FillDealDetailsGrid", "{\"strBookName\":\"B\",\"strCustomerID\":\"11\",\"strEntityId\":\"5\",\"strMainRM\":\"R\",\"strProductID\":\"9\"}", "USP_EventCalendar_GetDealDetails", "Note_deal_id,nominal_amt:float", "D1,1000", "\"nominal_amt\":1000", "EXEC USP_EventCalendar_GetDealDetails @strProductID=9 @strCustomerID=11 @strBookName=B @strMainRM=R @entityid=5")]
        [InlineData("GET_EventName", "\"COUPON\"", "Event_Configuration_Master", "Event_Name,TEM_LONGName,ECM_ID", "COUPON,Coupon,G1", "\"TEM_longName\":\"Coupon\"", "@strTEMName=COUPON")]
        [InlineData("FillDealDetails", "\"D1\"", "note_deals", "note_deal_ID,tenor_days:bigint,Nominal_Amt:float", "D1,90,5000", "\"tenor_days\":90", "@strNoteMasterID=D1")]
        [InlineData("FillPaymentSchedule", "\"D1\"", "Rule_Schedule", "Series_NO,RH_FORMULA:float", "S1,2.5", "\"RH_FORMULA\":2.5", "@strDealNo=D1")]
        [InlineData("FillCustomerCombo", "\"5\"", "CustomerDetails", "CustomerID:bigint,CustomerName", "11,Jane", "\"CustomerName\":\"Jane\"", "@strEntityID=5")]
        [InlineData("FillBookCombo", "\"5\"", "BookDetails", "BookID:bigint,BookName", "4,Main", "\"BookName\":\"Main\"", "@strEntityID=5")]
        [InlineData("FillRMCombo", "\"5\"", "DealerDetails", "DealerID:bigint,DealerName", "6,Bob", "\"DealerName\":\"Bob\"", "@strEntityID=5")]
        [InlineData("GetProductDetailsInfo", "\"9\"", "note_master", "note_master_ID:bigint,template_Code", "9,ELN", "\"template_Code\":\"ELN\"", "@strProductID=9")]
        [InlineData("GetProductColumnName", "{\"strTemplateID\":\"2\",\"strTemplateCode\":\"T1\"}", "syscolumns", "name,id:bigint", "Strike,8", "DisplayColumn", "@strTemplateCode=T1 @strTemplateID=2")]
        [InlineData("FillEventComboForReport", "{\"strSchemeName\":\"Notes\",\"strEntityID\":\"5\"}", "Event_Configuration_Master", "Event_Name,ECM_ID", "COUPON,1", "\"Event_Name\":\"COUPON\"", "ECM_Entity_ID =@EntityId")]
        [InlineData("DB_Fill_Grid_DocumentViewer", "{\"noteMasterId\":\"9\",\"customerId\":\"11\",\"UserID\":\"amy\"}", "USP_UCP_DocumentViewerTab", "Doc_Type,Link", "TS,l1", "\"Link\":\"l1\"", "EXEC USP_UCP_DocumentViewerTab @customerId=11 @noteMasterId=9 @loginId=amy")]
        [InlineData("DB_Fill_DocumentHistory", "{\"DGTID\":\"3\",\"strUseDocgenDBForDocumentTracking\":\"N\",\"UserID\":\"amy\"}", "usp_UCP_DocumentHistoryViewerTab", "Serial_No:bigint,Action", "1,Sent", "\"Action\":\"Sent\"", "EXEC usp_UCP_DocumentHistoryViewerTab @DGTID=3 @loginId=amy")]
        [InlineData("DB_Get_DocumentDetails", "{\"link\":\"l1\",\"docType\":\"TS\",\"strUseDocgenDBForDocumentTracking\":\"N\",\"noteMasterId\":\"9\",\"customerId\":\"11\",\"dealNo\":\"D1\",\"DVH_ID\":\"4\",\"UserID\":\"amy\"}", "usp_UCP_DocumentDetailsTab", "Doc_Type,Status", "TS,Sent", "\"Status\":\"Sent\"", "EXEC usp_UCP_DocumentDetailsTab @link=l1 @docType=TS @DVH_ID=4 @Note_masterId=9 @Note_deal_No=D1 @Customer_Id=11 @loginId=amy")]
        [InlineData("DB_GetProductName", "\"9\"", "Note_Master", "Product_Name,Issuer", "Note A,Bank", "\"Product_Name\":\"Note A\"", "@NM_Id=9")]
        [InlineData("Get_AdvancedModeProductEvents", "{\"cboProcessingMode\":\"A\",\"EntityId\":\"5\",\"ActionClass\":\"COUPON\",\"ProcessingDate\":\"02-Mar-2026\",\"note_master_id\":\"9\"}", "usp_Get_EVTCAL_Data_V45", "Series_NO,Event_Name", "S1,COUPON", "\"Event_Name\":\"COUPON\"", "@ProcessingMode=A @EntityID=5 @ActionClass=COUPON @ProcessingDate=02-Mar-2026")]
        [InlineData("ReadIssuer", "{}", "Issuer_Master", "Issuer_Code,Issuer_Name,Active_YN", "I1,Bank,Y", "\"Issuer_Name\":\"Bank\"", "..Issuer_Master IM")]
        [InlineData("ReadTemplate", "{}", "Template_Master", "Template_Id:bigint,Template_Code,Template_Name", "2,ELN,Equity Note", "\"Template_Name\":\"Equity Note\"", "..Template_Master TM")]
        [InlineData("ReadRM", "{}", "DealerDetails", "DealerName,DealerId:bigint", "Bob,6", "\"DealerId\":6", "..DealerDetails DD")]
        [InlineData("ClearDealDetailsGrid", "{}", "Note_deals", "Note_deal_id,nominal_amt:float", "D1,1000", "\"nominal_amt\":1000", "..Note_deals ND")]
        [InlineData("ClearDealDetailsGridELN", "{}", "Note_deals", "Deal_No,Customer_Name", "D1,Jane", "\"Customer_Name\":\"Jane\"", "..Note_deals ND")]
        [InlineData("FillDealDetailsGridFilter", "{\"strProductID\":\"9\",\"strEventName\":\"COUPON\"}", "Note_deals", "Note_deal_id,note_master_id,active_YNflag", "D1,9,Y", "\"Note_deal_id\":\"D1\"", "@strProductID=9")]
        [InlineData("FillScheduleDetails", "\"D1\"", "note_deals", "note_deal_id,NFR_Settlement_Amount:float", "D1,250", "\"NFR_Settlement_Amount\":250", "@strNoteMasterID=D1")]
        [InlineData("FillProductSearch", "{\"SchemeName\":\"ELN\",\"TxtSearch\":\"ne\"}", "Note_Master", "Product_Name,Note_Master_ID:bigint,Length", "Note A,9,6", "\"Product_Name\":\"Note A\"", "@SchemeName=ELN @TxtSearch=ne")]
        [InlineData("GetDGPName", "{\"strEntityID\":\"5\",\"strMode\":\"PRODUCT\"}", "Event_Party_Mapping", "DGP_Name,DGP_ID", "Issuer,1", "\"DGP_Name\":\"Issuer\"", "@strEntityID=5")]
        [InlineData("GetEventNameForToolStrip", "{\"strEntityID\":\"5\",\"strMode\":\"DEAL\"}", "Event_Party_Mapping", "Event_Name,TEM_Code", "Coupon,COUPON", "\"Event_Name\":\"Coupon\"", "@strEntityID=5")]
        [InlineData("DB_Get_CustomerCptyName", "{\"noteMasterId\":\"9\",\"UCP_UseCustomerFromROHinEventTab\":\"N\"}", "note_deals", "Customer_Id:bigint,Customer_Name,Active_YNFlag,Deal_Customer_Type", "11,Jane,Y,Customer", "\"Customer_Name\":\"Jane\"", "@noteMasterId=9")]
        [InlineData("GetProductColumnValue", "{\"TemplateCode\":\"T1\",\"TemplateID\":\"2\",\"TemplateSrNo\":\"4\"}", "T1", "sr_no,Strike:float", "4,101.5", "Strike>101.5<", "Select * from PelroRioApp.[T1] WHERE sr_no=@TemplateSrNo")]
        [InlineData("GetProductColumnData", "{\"TemplateCode\":\"T1\",\"TemplateID\":\"2\",\"TemplateSrNo\":\"4\"}", "Event_calendar_ProductDetails", "sr_no,Strike:float", "4,101.5", "Strike>101.5<", "@UA_Template_ID=2 @RM_Template_ID=2 @Sr_No=4 @TemplateCode=T1")]
        [InlineData("ReadAllProductAllEvent", "{\"oParameterForReadAllProductAllEventContracts\":{\"EntityID\":\"5\",\"EventName\":\"COUPON\",\"ProductID\":\"9\",\"FromDate\":\"\\/Date(1772323200000)\\/\",\"ToDate\":\"\\/Date(1774915200000)\\/\"},\"oEventList\":[],\"oGroupEvent\":[]}", "USP_EventCalendar_ReadAllProductAllEvent", "Series_NO,Day:bigint", "S1,7", "\"Day\":7", "@EventName=COUPON @EntityID=5")]
        [InlineData("ReadAllProductAllEventdisplay", "{\"oParameterForReadAllProductAllEventContracts\":{\"EntityID\":\"5\",\"EventName\":\"COUPON\",\"ProductID\":\"9\",\"FromDate\":\"\\/Date(1772323200000)\\/\",\"ToDate\":\"\\/Date(1774915200000)\\/\"},\"oEventList\":[],\"oGroupEvent\":[]}", "USP_EventCalendar", "Series_NO,ISIN", "S1,XS1", "\"ISIN\":\"XS1\"", "@strProductID=9")]
        [InlineData("ReadAllProductSelectedEvent", "{\"oParameterForReadAllProductAllEventContracts\":{\"EntityID\":\"5\",\"EventName\":\"COUPON\",\"ProductID\":\"9\",\"FromDate\":\"\\/Date(1772323200000)\\/\",\"ToDate\":\"\\/Date(1774915200000)\\/\"},\"oEventList\":[],\"oGroupEvent\":[]}", "USP_EventCalendar_ReadAllProductSelectedEventData", "Series_NO,RESULT", "S1,OK", "\"RESULT\":\"OK\"", "@EventName=COUPON")]
        [InlineData("ReadAllProductSelectedEventdisplay", "{\"oParameterForReadAllProductAllEventContracts\":{\"EntityID\":\"5\",\"EventName\":\"COUPON\",\"ProductID\":\"9\",\"FromDate\":\"\\/Date(1772323200000)\\/\",\"ToDate\":\"\\/Date(1774915200000)\\/\"},\"oEventList\":[],\"oGroupEvent\":[]}", "USP_EventCalendar_SelectedEvent", "Series_NO,RESULT", "S1,OK", "\"RESULT\":\"OK\"", "@strProductID=9")]
        [InlineData("GetEventTrancheDataForReport", "{\"oParameterForReportDataContracts\":{\"EntityID\":\"5\",\"EventName\":\"ALL\",\"FromDate\":\"\\/Date(1772323200000)\\/\",\"ToDate\":\"\\/Date(1774915200000)\\/\"},\"oEventList\":[\"\",\"Maturity\"]}", "Note_Master", "Issuer_Name,ISIN,EventDate:datetime,EventName", "Bank,XS1,2026-03-10,Maturity", "\"ISIN\":\"XS1\"", "'Maturity' as [EventName]")]
        public void Reads_MapTheirRowsOntoTheirContract(string operation, string body, string source, string header, string row, string expected, string sql)
        {
            // Clearing first keeps each case's answer to the one source it seeds, since the
            // collection's fixture outlives the single case.
            _b.ClearRows();
            // A typed column comes back as a JSON number: "D1,1000" under nominal_amt:float is
            // answered as "nominal_amt":1000 without quotes.
            _b.Rows(source, header, row);
            // A single argument is posted as a bare JSON value such as "5", several as an object
            // keyed by parameter name, and a nested contract such as
            // oParameterForReadAllProductAllEventContracts as an object inside that object.
            var (status, answer) = _b.PostJson(_b.Address(Part, "CSharpEventCalendar") + "/" + operation, body);
            // The answer is the assertion message, so a failing status shows the service's error
            // text.
            Assert.True(200 == (int)status, answer);
            // The answer uses the contract's member names rather than the column names:
            // GET_EventName seeds TEM_LONGName yet answers "TEM_longName".
            Assert.Contains(expected, answer);
            // Bound arguments appear as @name=value in the statement's own order:
            // FillDealDetailsGrid lists strProductID first although the JSON sends strBookName
            // first. Keys can be renamed, so UserID becomes @loginId. GetProductColumnValue writes
            // TemplateCode into the query as the table name [T1], which is why its rows are seeded
            // under T1.
            Assert.Contains(sql, _b.SqlOutput);
        }

        // GetPELRIVORule: 116's rule as YAML, as 116's test shows; here through the JSON service (the stand-in answers both the
        // master and the detail query with RULE_MASTER's rows, so a rule's conditions are its own rows).
        [Fact]
        public void GetPELRIVORule_AnswersTheRuleAsYaml()
        {
            _b.ClearRows();
            // Both rows share Day 10, Event_Name Coupon and RM_ID 5 and differ in formula (C1, C2)
            // and note master ID (77, 78), so the answer shows which row's values the YAML takes.
            _b.Rows("RULE_MASTER", "Day:int,Event_Name,RM_ID:int,RM_FORMULA,RM_NOTE_MASTER_ID:int", "10,Coupon,5,C1,77", "10,Coupon,5,C2,78");
            // The body names the operation's four parameters; only NoteMasterID 77 is checked
            // against the recorded SQL below.
            var (status, answer) = _b.PostJson(_b.Address(Part, "CSharpEventCalendar") + "/GetPELRIVORule",
                "{\"row_ind\":0,\"strYamlDt\":\"10-Mar-2026\",\"NoteMasterID\":77,\"EntityID\":\"5\"}");
            Assert.True(200 == (int)status, answer);
            // The answer is one JSON string, so its newlines arrive as \n escapes and its quotes
            // are part of the compared text. Equal compares it whole, including the space after
            // "IF 5:" and "ELSE:" and the blank line at the end. Traced: RM_ID 5 follows IF, and
            // both branches list Coupon: C1, the first row's formula, while C2 from the second row
            // appears nowhere.
            Assert.Equal("\"- IF 5: \\n  - Coupon: C1\\n- ELSE: \\n  - Coupon: C1\\n\\n\"", answer);
            // The note master ID is looked for written into the query text itself, after the RM
            // alias, rather than as a bound @ parameter.
            Assert.Contains("RM.RM_NOTE_MASTER_ID = 77", _b.SqlOutput);
        }
    }
}
