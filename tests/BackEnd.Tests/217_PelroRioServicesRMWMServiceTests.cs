/*
 * Exercises the workbench metadata SOAP service through the shared back-end fixture. Each test
 * supplies rows under a table, procedure or function name, sends one or more operations through
 * Call, and then checks the reply body and the SQL text that the fixture records in SqlOutput.
 * Read tests check which of the supplied rows come back, and in what element order. Save tests
 * check the true or false reply and the statement and parameter values that were sent. Several
 * theories run many operations through one test shape, each pairing a row the operation should
 * keep with one it should drop.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 217_PelroRioServicesRMWMService: the workbench metadata service (RMWMetaDataService, SOAP, on its contract
    /// IRMWMService written from its operations) as the host hosts it: templates, layout codes, a template's code.
    /// </summary>
    [Collection("BackEnd")]
    public class RMWMServiceTests
    {
        /// <summary>
        /// The shared back-end fixture. It supplies rows through Rows, sends SOAP calls through
        /// Soap and exposes the recorded SQL as SqlOutput.
        /// </summary>
        private readonly BackEndFixture _b;

        /// <summary>
        /// xUnit passes in the fixture of the BackEnd collection, so every test class in that
        /// collection works against the same instance.
        /// </summary>
        public RMWMServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// The one way the tests reach the service. It sends the operation on contract IRMWMService
        /// at this project's RMWMetaDataService address, with the XML in body as the operation's
        /// arguments.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("217_PelroRioServicesRMWMService", "RMWMetaDataService"), "IRMWMService", operation, body);
            // Casting the status to int lets each assertion compare it with a plain 200.
            return ((int)status, answer);
        }

        // The templates' names and ids.
        [Fact]
        public void getTemplateName_ReadsTheTemplates()
        {
            // Supplies one template row with name "ELI Daily" and id 7 for getTemplateName to
            // read.
            _b.Rows("Template_Master", "Template_Name,Id", "ELI Daily,7");

            var (status, body) = Call("getTemplateName", "");

            // The reply body is passed as the failure message, so a failed call shows its fault
            // text.
            Assert.True(status == 200, body);
            // The pattern needs Id to come before Template_Name in the reply, so it checks the
            // member order as well as the values.
            Assert.Matches("Id>7<.*Template_Name>ELI Daily<", body);
        }

        // A template's layout codes from their procedure, the id trimmed (GetLayoutCodes and Get_LayoutCodesForTemplate).
        [Theory]
        [InlineData("GetLayoutCodes", "<TemplateID> 7 </TemplateID>")]
        [InlineData("Get_LayoutCodesForTemplate", "<TemplateId> 7 </TemplateId>")]
        public void GetLayoutCodes_ReadsTheTemplatesCodes(string operation, string args)
        {
            // The procedure's result is supplied under the procedure's own name, as if it were a
            // table.
            _b.Rows("USP_GetLayoutCodes", "RFMD_Layout_Code", "GRID");

            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains("RFMD_Layout_Code>GRID<", body);
            // The argument was sent as " 7 " with spaces, yet the procedure gets @TemplateID=7,
            // which shows the id is trimmed before it is passed on.
            Assert.Contains("USP_GetLayoutCodes @TemplateID=7", _b.SqlOutput);
        }

        // A type's common data: the RMWDATATYPES mode (case and spaces aside) narrows by Misc1, any other does not.
        [Fact]
        public void GetCommonData_RMWDataTypesModeNarrowsByMisc1()
        {
            // Three rows: (T, X, A), (T, Y, B) and (U, Z, A). With type T and Misc1 A, the
            // RMWDATATYPES mode should keep only X. Any other mode keeps X and Y, and neither mode
            // keeps Z, whose type is U.
            _b.Rows("Common_Data", "Data_Type,Data_Value,Misc1", "T,X,A", "T,Y,B", "U,Z,A");

            // The mode is sent as " rmwDataTypes ", in mixed case and with spaces, to show that
            // both are ignored when the mode is matched.
            var (status, typed) = Call("GetCommonData", "<data_Type>T</data_Type><misc1>A</misc1><mode> rmwDataTypes </mode>");
            var (_, all) = Call("GetCommonData", "<data_Type>T</data_Type><misc1>A</misc1><mode>OTHER</mode>");

            Assert.True(status == 200, typed);
            Assert.Contains("Data_Value>X<", typed);
            Assert.DoesNotContain("Data_Value>Y<", typed);
            // Under mode OTHER, the row with Misc1 B is still returned, so Misc1 plays no part
            // outside the RMWDATATYPES mode.
            Assert.Matches("Data_Value>X<.*Data_Value>Y<", all);
            Assert.DoesNotContain("Data_Value>Z<", all);
        }

        // A template's code from the database function.
        [Fact]
        public void GetTemplateCode_ReadsTheFunction()
        {
            // The function's one-row result is supplied under the function's name, with a single
            // Code column.
            _b.Rows("GetTemplateCode", "Code", "ELI");

            var (status, body) = Call("GetTemplateCode", "<sTemplateId>7</sTemplateId>");

            Assert.True(status == 200, body);
            // A scalar result comes back inside the operation's Result element, not as a row.
            Assert.Contains("GetTemplateCodeResult>ELI<", body);
        }

        // The metadata reads whose WHERE keeps the template's (and layout's) rows: GetRFM, GetRSM, GetRAM, GetRADT, GetRCFM,
        // GetRCSM, GetRLSM (the id trimmed); getRFMD_Field (the type's fields), getDesignLabelId_Xleft (the RMW_Fields labels),
        // GetRMWMetaDataColumns (the visible columns), getDesignLabelId_Yright, GET_TemplateData (templates with a visible field),
        // getTargetFieldValuesSmartSearch (the table's columns) and Get_ActionsInfoFieldsCommonnData (the RMW_Actions counts).
        [Theory]
        [InlineData("getDesignLabelId_Yright", "", "Common_Data", "Data_Type,YrightVal", "RMW_Fields,03", "Other,08", "YrightVal>03<", ">08<")]
        [InlineData("getTargetFieldValuesSmartSearch", "<inputToSearch>Cou</inputToSearch><tableName>Note_Master</tableName>", "COLUMNS", "Table_Name,TargetFieldValues", "Note_Master,Coupon", "Other,Tenor", "TargetFieldValues>Coupon<", "Tenor")]
        [InlineData("Get_ActionsInfoFieldsCommonnData", "", "Common_Data", "data_type,ActionsLinkData:int,InfoFieldData:int", "RMW_Actions,3,2", "Other,9,8", "ActionsLinkData>3<", ">9<")]
        [InlineData("GET_TemplateData", "", "Template_Master", "RFMD_Field_Visible_YN,Template_Name,Id", "Y,Std,7", "N,Hidden,8", "Template_Name>Std<", "Hidden")]
        [InlineData("GetRFM", "<TemplateID> 7 </TemplateID>", "RMW_Filters_Metadata", "RFM_Template_ID,RFM_Filter_Name", "7,Coupon", "8,Tenor", "RFM_Filter_Name>Coupon<", "Tenor")]
        [InlineData("GetRSM", "<TemplateID> 7 </TemplateID>", "RMW_Sorting_Metadata", "RSM_Template_ID,RSM_Sorting_Name", "7,ByDate", "8,ByName", "RSM_Sorting_Name>ByDate<", "ByName")]
        [InlineData("GetRAM", "<TemplateID>7</TemplateID><LayoutCode>GRID</LayoutCode>", "RMW_Actions_Metadata", "RAM_TemplateID,RAM_Layout_Code,RAM_DisplayName", "7,GRID,Buy", "7,LIST,Sell", "RAM_DisplayName>Buy<", "Sell")]
        [InlineData("GetRADT", "<TemplateID> 7 </TemplateID>", "RMW_Additional_Data_Types", "RADT_TemplateId,RADT_DataType", "7,Chart", "8,News", "RADT_DataType>Chart<", "News")]
        [InlineData("GetRCFM", "<TemplateID> 7 </TemplateID>", "RMW_Common_Filters_Metadata", "RCFM_Template_ID,RCFM_Filter_Name", "7,Coupon", "8,Tenor", "RCFM_Filter_Name>Coupon<", "Tenor")]
        [InlineData("GetRCSM", "<TemplateID> 7 </TemplateID>", "RMW_Common_Sorting_Metadata", "RCSM_Template_ID,RCSM_Sorting_Name", "7,ByDate", "8,ByName", "RCSM_Sorting_Name>ByDate<", "ByName")]
        [InlineData("GetRLSM", "<TemplateID>7</TemplateID><LayoutCode>GRID</LayoutCode>", "RMW_LayoutStyle_Metadata", "RLSM_Template_ID,RLSM_Layout_Code,RLSM_Id", "7,GRID,S1", "7,LIST,S2", "RLSM_Id>S1<", "S2")]
        [InlineData("getRFMD_Field", "<data_type>RMW_Filters</data_type>", "Common_Data", "Data_Type,misc1", "RMW_Filters,Coupon", "RMW_Sorting,ByDate", "misc1>Coupon<", "ByDate")]
        [InlineData("getDesignLabelId_Xleft", "", "Common_Data", "Data_Type,XleftVal", "RMW_Fields,05", "Other,09", "XleftVal>05<", ">09<")]
        [InlineData("GetRMWMetaDataColumns", "", "RMW_MetaDataColumns", "RMWM_Visibility,RMWM_ColumnHeader", "Y,Coupon", "N,Hidden", "RMWM_ColumnHeader>Coupon<", "Hidden")]
        public void MetadataReads_KeepTheTemplatesRows(string operation, string args, string table, string header, string kept, string dropped, string expected, string notExpected)
        {
            // Each case supplies two rows. Kept matches the operation's filter and dropped does
            // not. For GetRFM, "7,Coupon" matches template 7 and "8,Tenor" belongs to template 8.
            _b.Rows(table, header, kept, dropped);

            // Several cases send the template id as " 7 " with spaces, so the dropped row stays
            // out only if the id is trimmed before it is compared.
            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(expected, body);
            // Where the dropped value is a bare number, it is written as ">08<" or ">9<" so that
            // it matches only a whole element value and not digits elsewhere in the reply.
            Assert.DoesNotContain(notExpected, body);
        }

        // The procedure reads of a template's layout: Get_RMWMetadataFields (USP_GetFilteredRMWMetadataFields), GET_ActionsData
        // (USP_GetPositionedRMWActionData) and GET_ActionsCommonData (USP_GetFilteredActionDataFromCommon).
        [Theory]
        [InlineData("Get_RMWMetadataFields", "USP_GetFilteredRMWMetadataFields @TemplateId=7 @Layoutcode=GRID", "FieldDisplayName")]
        [InlineData("GET_ActionsData", "USP_GetPositionedRMWActionData @TemplateId=7 @LayoutCode=GRID", "DisplayName")]
        [InlineData("GET_ActionsCommonData", "USP_GetFilteredActionDataFromCommon @TemplateId=7 @LayoutCode=GRID", "Misc1")]
        public void LayoutProcedureReads_HandTheRowsOn(string operation, string sql, string member)
        {
            // Split(' ')[0] takes the procedure name from the expected SQL, for example
            // USP_GetFilteredRMWMetadataFields, and uses it as the source of the one row.
            _b.Rows(sql.Split(' ')[0], member, "Coupon");

            // All three operations take the same template id and layout code, and the expected SQL
            // shows each procedure receiving 7 and GRID.
            var (status, body) = Call(operation, "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode>");

            Assert.True(status == 200, body);
            // The row's one column must come back under the same member name, for example
            // FieldDisplayName>Coupon<.
            Assert.Contains(member + ">Coupon<", body);
            Assert.Contains(sql, _b.SqlOutput);
        }

        // A template's export, by its trimmed name: GetExportData (fields), GetExportData_Filters, _Sortings and _Actions.
        [Theory]
        [InlineData("GetExportData", "RMW_Fields_Metadata", "RFMD_UserGroup")]
        [InlineData("GetExportData_Filters", "RMW_Filters_Metadata", "RFM_Filter_Name")]
        [InlineData("GetExportData_Sortings", "RMW_Sorting_Metadata", "RSM_Sorting_Name")]
        [InlineData("GetExportData_Actions", "RMW_Actions_Metadata", "RAM_DisplayName")]
        public void ExportReads_ReadTheNamedTemplatesRows(string operation, string table, string member)
        {
            // The export's one row is supplied under the table that the operation reads.
            _b.Rows(table, member, "Coupon");

            // The name is sent as " Std " with spaces, and the SQL assertion below expects
            // @Template_Name=Std.
            var (status, body) = Call(operation, "<Template_Name> Std </Template_Name>");

            Assert.True(status == 200, body);
            Assert.Contains(member + ">Coupon<", body);
            // The recorded SQL lists each parameter as name=value after the statement text, so
            // this string spans the end of the WHERE clause and the parameter value.
            Assert.Contains("WHERE Template_Name=@Template_Name) @Template_Name=Std", _b.SqlOutput);
        }

        /// <summary>A new sorting (-99) is refused where the template has its name, else inserted; a common sorting of an id is updated.</summary>
        [Fact]
        public void SaveRSM_AndSaveRCSM_InsertNewOrUpdateTheId()
        {
            // A sorting named ByDate already exists for template 7, which is what makes the first
            // save a duplicate.
            _b.Rows("RMW_Sorting_Metadata", "RSM_ID:int,RSM_Sorting_Name,RSM_Template_Id", "1,ByDate,7");
            // The shared tail starts by closing the sortingName element that each call opens with
            // its own name. Id -99 marks a new sorting.
            string args = "</sortingName><visibleYN>Y</visibleYN><targetField>F</targetField><Id>-99</Id><displayName>D</displayName>";

            // ByDate already exists in template 7, so the new sorting is refused with false.
            Assert.Contains(">false<", Call("SaveRSM", "<templateId>7</templateId><sortingName>ByDate" + args).Body);
            // ByName is not yet in template 7, so it is inserted and the reply is true.
            Assert.Contains(">true<", Call("SaveRSM", "<templateId>7</templateId><sortingName>ByName" + args).Body);
            // The common sorting has a real id of 5, so it takes the update path and not the
            // duplicate check.
            Assert.Contains(">true<", Call("SaveRCSM", "<templateId>7</templateId><sortingName>ByName</sortingName><visibleYN>N</visibleYN><targetField>F</targetField><Id>5</Id><displayName>D</displayName>").Body);
            string sql = _b.SqlOutput;
            // These are the insert's parameters for the accepted ByName sorting.
            Assert.Contains("@RSM_Template_ID=7 @RSM_Sorting_Name=ByName", sql);
            Assert.Contains("WHERE RCSM_ID = @Id", sql);
            // The update of id 5 carries the new visibility N and target field F.
            Assert.Contains("@RCSM_Visible_YN=N @RCSM_Target_Field=F @Id=5", sql);
        }

        /// <summary>DeleteRecord deletes the field's row; CloneTemplate calls its procedure with both templates.</summary>
        [Fact]
        public void DeleteRecord_AndCloneTemplate_SendTheirIds()
        {
            // Field 12 is deleted. The SQL check below expects a parameterised where clause on
            // RFMD_Field_Id.
            Assert.Contains(">true<", Call("DeleteRecord", "<FieldId>12</FieldId>").Body);
            Assert.Contains(">true<", Call("CloneTemplate", "<sourceTemplateId>7</sourceTemplateId><targetTemplateId>8</targetTemplateId>").Body);
            string sql = _b.SqlOutput;
            Assert.Contains("where RFMD_Field_Id = @RFMD_Field_Id @RFMD_Field_Id=12", sql);
            // The " ?=" in the pattern allows an optional space before each equals sign in the
            // EXEC text. The source template is 7 and the target is 8.
            Assert.Matches("EXEC USP_CloneRMWTemplate @sourceTemplateId ?=7 @targetTemplateId ?=8", sql);
        }

        /// <summary>
        /// The procedure takes no arguments, and its single row of 4 rows and 6 columns is read
        /// back.
        /// </summary>
        [Fact]
        public void Get_RMWRowColumnDataForFields_ReadsItsProcedure()
        {
            _b.Rows("USP_GetRowColumnRMWFields", "Rows,Columns", "4,6");

            var (status, body) = Call("Get_RMWRowColumnDataForFields", "");

            Assert.True(status == 200, body);
            // Columns comes before Rows in the reply, so the pattern checks that order.
            Assert.Matches("Columns>6<.*Rows>4<", body);
        }

        /// <summary>A layout's rows and columns are saved by their procedure and read back; a layout with none reads as 1 x 1.</summary>
        [Fact]
        public void MetadataSequence_SavedByItsProcedureAndReadBack()
        {
            // Template 8 has its own GRID row, 2 by 3, so a read that ignored the template could
            // return the wrong size.
            _b.Rows("RMW_Metadata_Sequence", "RMWMS_TemplateId:int,RMWMS_LayoutCode,Rows,Columns", "7,GRID,4,6", "8,GRID,2,3");

            // The save is checked only for its true reply here. The procedure call it makes is
            // checked against SqlOutput at the end of the test.
            Assert.Contains(">true<", Call("Save_RMWMetadataSequence", "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode><Rows>4</Rows><Columns>6</Columns>").Body);
            Assert.Matches("Columns>6<.*Rows>4<", Call("GET_RMWMSequenceRowColumn", "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode>").Body);
            // No row exists for template 7 with layout LIST, so the read falls back to 1 row by 1
            // column.
            Assert.Matches("Columns>1<.*Rows>1<", Call("GET_RMWMSequenceRowColumn", "<TemplateId>7</TemplateId><LayoutCode>LIST</LayoutCode>").Body);
            Assert.Contains("EXEC USP_Insert_Update_RMW_Metadata_Sequence @RMWMS_TemplateId=7 @RMWMS_LayoutCode=GRID @RMWMS_ROWS=4 @RMWMS_COLUMNS=6", _b.SqlOutput);
        }

        /// <summary>
        /// Id 5 is not the new marker, so the save updates that row with all its new values.
        /// </summary>
        [Fact]
        public void SaveRADT_OfAnId_UpdatesItsDataType()
        {
            Assert.Contains(">true<", Call("SaveRADT", "<Id>5</Id><templateId>7</templateId><dataType>Chart</dataType><subDataType>Pie</subDataType><sourceData>Fn</sourceData><CSSStyle>c</CSSStyle><displayPriority>1</displayPriority>").Body);

            // The recorded parameters start with the id in the WHERE clause, followed by the new
            // template, data type and sub data type.
            Assert.Contains("WHERE RADT_Id = @RADT_Id @RADT_Id=5 @RADT_TemplateId=7 @RADT_DataType=Chart @RADT_SubDataType=Pie", _b.SqlOutput);
        }

        /// <summary>
        /// Declares prefix a for the data-contract namespace of the service's types. Complex
        /// arguments write their members under a: so the service can read them.
        /// </summary>
        private const string Dc = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.RMWMService\"";

        // The metadata rows of a layout from USP_GetRMWMetaData; an empty filter is sent as myDEFAULT.
        [Fact]
        public void getRMWMdata_ReadsItsProcedure()
        {
            // The procedure returns one field row, with id 12 and display name Coupon.
            _b.Rows("USP_GetRMWMetaData", "RFMD_Field_Id,RFMD_Field_Display_Name", "12,Coupon");

            // The filter is sent as an empty element. Paging is 10 rows per page, page 1.
            var (status, body) = Call("getRMWMdata", "<Template_Id>7</Template_Id><layoutMode>L</layoutMode><strFilter></strFilter><rowsPerPage>10</rowsPerPage><pageNumber>1</pageNumber><layoutCode>GRID</layoutCode>");

            Assert.True(status == 200, body);
            Assert.Matches("RFMD_Field_Display_Name>Coupon<.*RFMD_Field_Id>12<", body);
            // The empty filter reaches the procedure as the text myDEFAULT, next to the layout
            // code GRID.
            Assert.Contains("@filterName=myDEFAULT @layoutCode=GRID", _b.SqlOutput);
        }

        /// <summary>A new field (mode I) is inserted with the caller as its author, unless the template has its name in that layout.</summary>
        [Fact]
        public void DB_Save_RMWMetadata_InsertsANewFieldButNotADuplicate()
        {
            // Template 7 already has a field named Coupon in layout GRID.
            _b.Rows("RMW_Fields_MetaData", "RFMD_Field_Id,RFMD_TemplateId,RFMD_Field_Display_Name,Rfmd_layout_code", "1,7,Coupon,GRID");
            // Builds an insert request in mode I: one DC_DB_Save_RMWMetadata entry for template 7
            // and layout GRID with the given display name, sent by user u1.
            string Row(string name) => "<I_AppMode>I</I_AppMode><I_udt " + Dc + "><a:DC_DB_Save_RMWMetadata><a:RFMD_Field_Display_Name>" + name
                + "</a:RFMD_Field_Display_Name><a:RFMD_TemplateId>7</a:RFMD_TemplateId><a:RFMD_layout_code>GRID</a:RFMD_layout_code></a:DC_DB_Save_RMWMetadata></I_udt><userID>u1</userID>";

            // Coupon already exists in template 7's GRID layout, so the insert is refused.
            Assert.Contains(">false<", Call("DB_Save_RMWMetadata", Row("Coupon")).Body);
            Assert.Contains(">true<", Call("DB_Save_RMWMetadata", Row("Tenor")).Body);
            // The insert of Tenor records u1 as RFMD_UpdatedBy.
            Assert.Matches("Insert Into .*@RFMD_Field_Display_Name=Tenor .*@RFMD_UpdatedBy=u1", _b.SqlOutput);
        }

        // The column names of a procedure, run with the arguments that the common data's Misc1 lists, sorted.
        [Fact]
        public void RetrieveStoredProcSchema_ListsTheProceduresColumnsSorted()
        {
            // Misc1 holds the 40 numbers 0 to 39 joined by ';' in a row of data type SCHEMA.
            _b.Rows("Common_Data", "Misc1,Data_Type", string.Join(";", System.Linq.Enumerable.Range(0, 40)) + ",SCHEMA");
            // The procedure's row has the columns Zeta and Alpha in that order, so a sorted result
            // must reverse them.
            _b.Rows("USP_Products", "Zeta,Alpha", "1,2");

            var (status, body) = Call("RetrieveStoredProcSchema", "<storedProcName>USP_Products</storedProcName><CommonDataName>SCHEMA</CommonDataName>");

            Assert.True(status == 200, body);
            // Alpha must come before Zeta, which shows the names are sorted and not left in the
            // procedure's order.
            Assert.Matches("ColumnMetadata>Alpha<.*ColumnMetadata>Zeta<", body);
            string sql = _b.SqlOutput;
            // The first two entries of the Misc1 list, 0 and 1, are passed as the procedure's two
            // arguments.
            Assert.Contains("USP_Products @DefinitionDBName=0 @CommonDBName=1", sql);
            // Looks only at the SQL after the last run of the procedure, to require that the
            // transaction around it is committed.
            Assert.Contains("COMMIT TRANSACTION", sql.Substring(sql.LastIndexOf("USP_Products @DefinitionDBName")));
        }

        // The saves of filters, common filters, actions and layout styles: a new one (-99) is inserted, an id updated.
        [Theory]
        [InlineData("SaveRFM", "<templateId>7</templateId><filterName>Coupon</filterName><visibleYN>Y</visibleYN><targetField>F</targetField><Id>-99</Id><displayName>D</displayName><targetFunction>T</targetFunction><searchBy>S</searchBy><searchByValueField>V</searchByValueField><FilterType>Range</FilterType><DefaultMinVal>1</DefaultMinVal><DefaultMaxVal>9</DefaultMaxVal>",
            "Insert into .*RMW_Filters_Metadata.*@RFM_Template_ID=7 @RFM_Filter_Name=Coupon .*@RFM_Comparator=Range @RFM_Default_Min_Val=1 @RFM_Default_Max_Val=9")]
        [InlineData("SaveRCFM", "<templateId>7</templateId><filterName>Coupon</filterName><visibleYN>N</visibleYN><targetField>F</targetField><Id>5</Id><displayName>D</displayName><targetFunction>T</targetFunction><searchBy>S</searchBy><searchByValueField>V</searchByValueField>",
            "UPDATE .*RMW_Common_Filters_Metadata .*WHERE RCFM_ID = @Id .*@RCFM_Visible_YN=N @RCFM_Target_Field=F @Id=5")]
        [InlineData("SaveRAM", "<Id>-99</Id><templateId>7</templateId><fieldName>Buy</fieldName><displayName>D</displayName><targetField>F</targetField><visibleYN>Y</visibleYN><CSS_Style>c</CSS_Style><applyCSS_StyleTo>a</applyCSS_StyleTo><screenOpenMode>P</screenOpenMode><CssStyleTotargetField>t</CssStyleTotargetField><RAM_Layout_Code>GRID</RAM_Layout_Code><RAM_DataType>N</RAM_DataType><RAM_NumberFormat>0.00</RAM_NumberFormat><UserAccess>U</UserAccess><QueueAccess>Q</QueueAccess>",
            "INSERT INTO .*RMW_Actions_Metadata.*@RAM_FieldName=Buy .*@RAM_Layout_Code=GRID .*@RAM_UserAccess=U @RAM_QueueAccess=Q")]
        [InlineData("SaveRLSM", "<objLayoutStyle " + Dc + "><a:RLSM_CSS_Style>c</a:RLSM_CSS_Style><a:RLSM_Id>-99</a:RLSM_Id><a:RLSM_Layout_Code>GRID</a:RLSM_Layout_Code><a:RLSM_Template_ID>7</a:RLSM_Template_ID></objLayoutStyle>",
            "INSERT INTO RMW_LayoutStyle_Metadata .*@RLSM_Id=-99 @RLSM_Template_ID=7 @RLSM_Layout_Code=GRID .*@RLSM_CSS_Style=c")]
        public void Saves_InsertNewOrUpdateTheId(string operation, string args, string sql)
        {
            // Every case should succeed. The insert or update is told apart only by the SQL it
            // records.
            var (status, body) = Call(operation, args);

            Assert.True(status == 200, body);
            Assert.Contains(">true<", body);
            // Newlines are turned into spaces because '.' in a regex does not match a newline, and
            // the pattern's .* must span multi-line statements.
            Assert.Matches(sql, _b.SqlOutput.Replace("\n", " "));
        }

        // The preview of each '~'-separated layout from USP_GetPreviewData, one table each (getPreview and GET_WorkbenchLayoutPreview).
        [Theory]
        [InlineData("getPreview")]
        [InlineData("GET_WorkbenchLayoutPreview")]
        public void getPreview_OneTableALayout(string operation)
        {
            // Each run of the preview procedure returns the same one row, with Label set to
            // Coupon.
            _b.Rows("USP_GetPreviewData", "Label", "Coupon");

            // "A~B" names two layouts, so the procedure should be called twice.
            var (status, body) = Call(operation, "<templateId>7</templateId><SelectedLayoutCodes>A~B</SelectedLayoutCodes>");

            Assert.True(status == 200, body);
            // The preview comes back as XML text escaped inside the reply, with one table per
            // layout numbered from 0: DUMMY0 for A and DUMMY1 for B.
            Assert.Matches("&lt;DUMMY0&gt;\\s*&lt;Label&gt;Coupon&lt;/Label&gt;\\s*&lt;/DUMMY0&gt;\\s*&lt;DUMMY1&gt;\\s*&lt;Label&gt;Coupon", body);
            // [\s\S]* spans lines, and the pattern requires the call for A to come before the call
            // for B.
            Assert.Matches("USP_GetPreviewData .*=A[\\s\\S]*USP_GetPreviewData .*=B", _b.SqlOutput);
        }

        // The script that drops and recreates each named function from its stored definition.
        [Fact]
        public void GetFunctionScript_RecreatesTheFunctions()
        {
            // The stored definition of dbo.F is supplied as the single FunctionDetail value.
            _b.Rows("OBJECT_DEFINITION", "FunctionDetail", "CREATE FUNCTION dbo.F() RETURNS INT AS BEGIN RETURN 1 END");

            // The names are sent as a serialized string array. The name carries "(@x)", and the
            // SQL check below shows it reduced to dbo.F.
            var (status, body) = Call("GetFunctionScript", "<arrFunctionNames xmlns:s=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"><s:string>dbo.F(@x)</s:string></arrFunctionNames>");

            Assert.True(status == 200, body);
            // The script drops dbo.F, separates the batch with GO, and then recreates the function
            // from its definition.
            Assert.Matches("DROP FUNCTION dbo.F\\s+GO[\\s\\S]*CREATE FUNCTION dbo.F\\(\\)", body);
            Assert.Contains("@FunctionName=dbo.F", _b.SqlOutput);
        }

        /// <summary>A layout's size read (GET_RMWMSequenceData) or saved and read back (SaveRMWMSequenceFieldData) comes with its visible
        /// fields up to that size (rows and columns padded to two digits); the save brings the action links too.</summary>
        [Fact]
        public void SequenceData_ComesWithTheLayoutsFields()
        {
            // Template 7's GRID layout is 4 rows by 6 columns.
            _b.Rows("RMW_Metadata_Sequence", "RMWMS_TemplateId:int,RMWMS_LayoutCode,Rows,Columns", "7,GRID,4,6");
            // Of the two fields in the layout, only the visible one, Coupon, should come back.
            _b.Rows("RMW_Fields_Metadata", "RFMD_TemplateId,RFMD_Layout_Code,RFMD_Field_Visible_YN,FieldDisplayName", "7,GRID,Y,Coupon", "7,GRID,N,Hidden");
            // The action-link procedure returns one link, Buy, which only the save's reply is
            // expected to include.
            _b.Rows("USP_GetPositionedRMWActionData", "RAM_Id:bigint,RAM_FieldName", "3,Buy");

            var (status, read) = Call("GET_RMWMSequenceData", "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode>");
            var (_, saved) = Call("SaveRMWMSequenceFieldData", "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode><Rows>4</Rows><Columns>6</Columns>");

            Assert.True(status == 200, read);
            // The size comes before the fields, and each part keeps its member order: Columns,
            // then Rows, then FieldDisplayName.
            Assert.Matches("Columns>6<.*Rows>4<.*FieldDisplayName>Coupon<", read);
            Assert.DoesNotContain("Hidden", read);
            // The save's reply holds the action link ahead of the fields.
            Assert.Matches("RAM_FieldName>Buy<.*FieldDisplayName>Coupon<", saved);
            // A size of 4 by 6 reaches the field query as 04 and 06, each padded to two digits.
            Assert.Contains("@noOfRows=04 @noOfColumns=06", _b.SqlOutput);
            Assert.Contains("USP_Insert_Update_RMW_Metadata_Sequence @RMWMS_TemplateId=7 @RMWMS_LayoutCode=GRID", _b.SqlOutput);
        }

        // The fields' positions are updated and a stored action link (an id) is updated and read back by its id.
        [Fact]
        public void UpdateFieldGridData_UpdatesFieldsAndActions()
        {
            // Action 5 is stored, so it can be read back by its id after the update.
            _b.Rows("RMW_Actions_Metadata", "RAM_Id:bigint,RAM_FieldName,RAM_DisplayName", "5,Buy,Buy now");

            // Sends one field position for field 12 and one action link for id 5, which is moved
            // to position P1.
            var (status, body) = Call("UpdateFieldGridData", "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode><fieldGridData " + Dc + "><a:DC_RMWSFieldData><a:DesignLabelID>Label0102</a:DesignLabelID><a:FieldDisplayId>12</a:FieldDisplayId><a:FieldStyle>s</a:FieldStyle></a:DC_RMWSFieldData></fieldGridData>"
                + "<actionData " + Dc + "><a:DC_RMWActionsLinkData><a:DisplayName>Buy now</a:DisplayName><a:RAM_FieldPosition>P1</a:RAM_FieldPosition><a:RAM_Id>5</a:RAM_Id></a:DC_RMWActionsLinkData></actionData>");

            Assert.True(status == 200, body);
            // On success the reply carries this fixed message with the re-read actions.
            Assert.Contains("Field data stored successfully", body);
            Assert.Matches("RAM_DisplayName>Buy now<.*RAM_Id>5<", body);
            string sql = _b.SqlOutput;
            // The field's position and style are written with the template id as @Id and the
            // layout code.
            Assert.Contains("@Id=7 @LayoutCode=GRID @FieldId=12 @DesignLabelID=Label0102 @CssStyle=s", sql);
            Assert.Contains("@RAM_Id=5 @RAM_DisplayName=Buy now", sql);
            // The updated action is read back with an in-list of the ids that were sent, here just
            // 5.
            Assert.Contains("where RAM_Id in (5)", sql);

            // With neither fields nor actions, the transaction begun is still ended.
            Assert.Equal(200, Call("UpdateFieldGridData", "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode>").Status);
            // The check looks after the last BEGIN TRANSACTION, so it applies to this call with no
            // fields or actions.
            sql = _b.SqlOutput;
            Assert.Contains("COMMIT TRANSACTION", sql.Substring(sql.LastIndexOf("BEGIN TRANSACTION")));
        }

        // A link whose field the layout has is saved in mode U, and the id that the procedure gives back is returned.
        [Fact]
        public void SaveActionsLinkData_UpdatesAnExistingLinkAndReturnsItsId()
        {
            // Buy is already a field of template 7's GRID layout, which selects mode U.
            _b.Rows("RMW_Actions_Metadata", "RAM_TemplateID,RAM_Layout_Code,RAM_FieldName", "7,GRID,Buy");
            // The procedure's one row gives back the id 12, which becomes the operation's result.
            _b.Rows("USP_Insert_Update_RMW_ActionsLink_Metadata", "RAM_Id:bigint", "12");

            var (status, body) = Call("SaveActionsLinkData", "<TemplateId>7</TemplateId><LayoutCode>GRID</LayoutCode><actionsLinkData " + Dc + "><a:DC_RMWActionsLinkData><a:LayoutCode>GRID</a:LayoutCode><a:RAM_FieldName>Buy</a:RAM_FieldName><a:RAM_TemplateID>7</a:RAM_TemplateID></a:DC_RMWActionsLinkData></actionsLinkData>");

            Assert.True(status == 200, body);
            Assert.Contains("SaveActionsLinkDataResult>12<", body);
            // The procedure gets the template and field name, and then Mode U for the existing
            // link.
            Assert.Matches("USP_Insert_Update_RMW_ActionsLink_Metadata @RAM_TemplateID=7 @RAM_FieldName=Buy .*@Mode=U", _b.SqlOutput);
        }
    }
}
