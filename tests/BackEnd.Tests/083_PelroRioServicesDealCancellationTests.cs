/*
 * Exercises the DCD deal cancellation SOAP operations: deal detail and reference lookups, holiday
 * and event-offset queries, and ProcessDCDDL, which cancels a deal in ordered SQL steps. Send
 * answers the status and body so fault tests can check the 500, while Call asserts 200 first.
 * Cancel builds the three typed inputs ProcessDCDDL takes: the deletion parameters, the deal entry
 * and the configuration flags. The ProcessDCDDL tests read the recorded SQL for the order of the
 * steps, the bound values and where processing stops.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>083_PelroRioServicesDealCancellation: the DCD deal cancellation service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DealCancellationTests
    {
        private const string Part = "083_PelroRioServicesDealCancellation";
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Services.DealCancellation\"";
        private readonly BackEndFixture _b;

        public DealCancellationTests(BackEndFixture b)
        {
            _b = b;
        }

        private (System.Net.HttpStatusCode Status, string Body) Send(string operation, string body)
        {
            return _b.Soap(_b.Address(Part, "PelroRio_DealCancellation"), "IPelroRio_DealCancellation", operation, body);
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = Send(operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        [Fact]
        public void Get_DealDetails_MapsTheProcedureRows()
        {
            _b.Rows("usp_DealDetails", "OptionID,CustomerName,DepositCurrency", "1001,Jane,USD");

            string body = Call("Get_DealDetails", "<DealNo>1001</DealNo><Deal_Type>D</Deal_Type><Entity_ID>7</Entity_ID><FromDate>01-Mar-2026</FromDate><ToDate>31-Mar-2026</ToDate>");

            Assert.Contains("CustomerName>Jane<", body);
            Assert.Contains("OptionID>1001<", body);
            // Each input element is bound as a procedure parameter of the same name, in the order
            // given.
            Assert.Contains("EXEC usp_DealDetails @DealNo=1001 @Deal_Type=D @Entity_ID=7 @FromDate=01-Mar-2026 @ToDate=31-Mar-2026", _b.SqlOutput);
        }

        [Fact]
        public void Get_Days_ForDepoCcy_AnswersTheCurrencysShortTermBasis()
        {
            // The two currencies have different bases, so asking for GBP must answer 365, not the
            // first row's 360.
            _b.Rows("AssetDef", "Code,YearBasisShortTerm", "USD,360", "GBP,365");

            Assert.Contains(">365<", Call("Get_Days_ForDepoCcy", "<I_strDepCcy>GBP</I_strDepCcy>"));
            Assert.Contains("FROM PelroRioDefinition..AssetDef WITH (NOLOCK)  WHERE Code=@I_strDepCcy", _b.SqlOutput);
        }

        // A currency with no definition has no basis: the service faults.
        [Fact]
        public void Get_Days_ForDepoCcy_FaultsForAnUnknownCurrency()
        {
            // XXX has no AssetDef row, so there is no basis to answer and the call faults.
            Assert.Equal(500, (int)Send("Get_Days_ForDepoCcy", "<I_strDepCcy>XXX</I_strDepCcy>").Status);
        }

        // Each filter given narrows the active reasons: entity, product (by its code) and reason code; an empty one adds none.
        [Fact]
        public void Get_FXO_Deletion_Reason_FiltersByTheGivenValues()
        {
            // Reason 4 is active (Y) and reason 5 is not (N), so only 4 may come back.
            _b.Rows("FXO_Deletion_Reason", "FXO_Reason_ID,FXO_Reason_Long_Name,FXO_Reason_Active_YN,Entity_Id", "4,EXT|Client request,Y,7", "5,EXT|Old,N,7");

            // Product_Code is sent empty, so its condition must be absent while the entity and
            // reason conditions appear.
            string body = Call("Get_FXO_Deletion_Reason", "<oDC_DeletionReasonParam " + Ns + "><a:EntityID>7</a:EntityID><a:Product_Code></a:Product_Code><a:Reason>CLIENT</a:Reason></oDC_DeletionReasonParam>");

            Assert.Contains("FXO_Reason_ID>4<", body);
            Assert.Contains("FXO_Reason_Long_Name>EXT|Client request<", body);
            Assert.DoesNotContain(">5<", body);
            string sql = _b.SqlOutput;
            Assert.Contains("AND  Entity_Id = @Entity_Id", sql);
            Assert.Contains("and FXO_Reason_Code = @str_ReasonCode", sql);
            Assert.DoesNotContain("Product_Code =@Product_Code", sql);
        }

        // The mode is a filter only when given; the entity only when entity based metadata is used.
        [Theory]
        [InlineData("", "N", false, false)]
        [InlineData("DEL", "Y", true, true)]
        public void Read_Meta_Config_EventOffset_DaySetting_FiltersAsAsked(string mode, string byEntity, bool modeFilter, bool entityFilter)
        {
            // One DCD row comes back in both cases; only the SQL shows which filters were added.
            _b.Rows("Event_Offset_DaySetting", "Transaction_Type,From_Event,From_Event_Offset,To_Event,To_Event_Offset", "DCD,TRADE,0,VALUE,2");

            string body = Call("Read_Meta_Config_EventOffset_DaySetting", "<Transaction_Type>DCD</Transaction_Type><TRANSACTION_Mode>" + mode
                + "</TRANSACTION_Mode><strEntityId>7</strEntityId><UseEntityBasedMetaData>" + byEntity + "</UseEntityBasedMetaData>");

            Assert.Contains("To_Event_Offset>2<", body);
            // In the first case an empty mode and N add neither filter. In the second, DEL and Y
            // add both.
            Assert.Equal(modeFilter, _b.SqlOutput.Contains("and Transaction_Mode =@TRANSACTION_Mode"));
            Assert.Equal(entityFilter, _b.SqlOutput.Contains("and Entity_Id =@strEntityId"));
        }

        // The holidays (no weekends) of the listed currencies, within the tenor from the start date when both are given.
        [Theory]
        [InlineData("USD,EUR", "", 0, " Where  HolidayCcy IN (select * From PelroRioDCD.[dbo].[ParmsToList](@strCondition))", "BETWEEN")]
        [InlineData("", "01-Mar-2026", 30, " Where CONVERT(SMALLDATETIME, HolidayDate) BETWEEN CONVERT(SMALLDATETIME, @strFromDate) AND DATEADD(day, @intTenorDays, @strFromDate)", "ParmsToList")]
        [InlineData("", "", 0, " Where Holidaytype <> 'Weekend'", "ParmsToList")]
        public void GetHolidayCcyPairs_BuildsItsConditions(string ccys, string from, int days, string clause, string absent)
        {
            // The one seeded holiday is answered in every case, so the cases differ only in the
            // SQL.
            _b.Rows("HolidayCalendar", "HolidayCcy,HolidayDate", "USD,25-Dec-2026");

            string body = Call("GetHolidayCcyPairs", "<strCondition>" + ccys + "</strCondition><strFromDate>" + from + "</strFromDate><intTenorDays>" + days + "</intTenorDays>");

            Assert.Contains("HolidayDate>25-Dec-2026<", body);
            // With currencies the SQL has the ParmsToList IN and no date range. With a start date
            // and 30 days it has a BETWEEN up to DATEADD and no list. With neither it has only the
            // weekend exclusion.
            Assert.Contains(clause, _b.SqlOutput);
            Assert.DoesNotContain(absent, _b.SqlOutput);
        }

        [Fact]
        public void DB_Read_Attached_AC_Details_DLA_AnswersTheAttachedDeal()
        {
            // The row carries the fixed Data_Type 'D' and Action_Code 'VE' that the query filters
            // on.
            _b.Rows("DealsAccounts", "Deal_No,Data_Type,Action_Code", "1001,D,VE");

            string body = Call("DB_Read_Attached_AC_Details_DLA", "<ReadAttachedACDetailsDLADataContract " + Ns + "><a:ReadAttachedACDetailsDLADataContract><a:Deal_No>1001</a:Deal_No>"
                + "</a:ReadAttachedACDetailsDLADataContract></ReadAttachedACDetailsDLADataContract>");

            Assert.Contains("Deal_No>1001<", body);
            Assert.Contains("WHERE Deal_No =@Deal_No AND Data_Type ='D' AND Action_Code = 'VE'", _b.SqlOutput);
        }

        [Fact]
        public void Get_Penalty_Applicable_MapsTheCommonData()
        {
            // Only the Penalty_Applicable row may appear; the Other row's No must not.
            _b.Rows("Common_Data", "Data_Type,DisplayMember,ValueMember", "Penalty_Applicable,Yes,Y", "Other,No,N");

            string body = Call("Get_Penalty_Applicable", "");

            Assert.Contains("DisplayMember>Yes<", body);
            Assert.Contains("ValueMember>Y<", body);
            Assert.DoesNotContain(">No<", body);
        }

        /// <summary>
        /// Members follow the serializer's alphabetical order. The first input's a:Reason is fixed,
        /// while the reason argument, CANCEL-client by default, goes to the deal entry; the split
        /// test passes Split.
        /// </summary>
        private static string Cancel(string dealNo, string reason = "CANCEL-client") =>
            "<oParameterForDeleteDataContract " + Ns + "><a:Deal_Status>Deleted</a:Deal_Status><a:EntityID>7</a:EntityID><a:Reason>CANCEL-client</a:Reason>"
            + "<a:ReasonCode>CANCEL_TRADE</a:ReasonCode><a:SubReason>4</a:SubReason><a:UserID>ops</a:UserID></oParameterForDeleteDataContract>"
            + "<ReadAttachedACDetailsDLADataContract " + Ns + "><a:ReadAttachedACDetailsDLADataContract><a:Deal_No>" + dealNo + "</a:Deal_No><a:ProductCode>DCI</a:ProductCode>"
            + "<a:Reason>" + reason + "</a:Reason></a:ReadAttachedACDetailsDLADataContract></ReadAttachedACDetailsDLADataContract>"
            + "<oConfigsDataContract " + Ns + "><a:AutoExportReadyCancelledDeals>Y</a:AutoExportReadyCancelledDeals><a:AutogenOptionExportDetails>N</a:AutogenOptionExportDetails>"
            + "<a:BankBaseCcy>USD</a:BankBaseCcy><a:DCDDEL_EnableBackwardCompatibility>N</a:DCDDEL_EnableBackwardCompatibility><a:EmailDealDeletionAction>N</a:EmailDealDeletionAction>"
            + "<a:EnableTimeZone>N</a:EnableTimeZone><a:OptionExportCustomerPremiumValue>GROSS</a:OptionExportCustomerPremiumValue></oConfigsDataContract>";

        // The deal is deactivated, its options marked deleted and flagged for export, its reason, misc and processing
        // status stamped and its rollover undone (its parent's, where it has one), then committed.
        [Theory]
        [InlineData("", "1001")]
        [InlineData("1000", "1000")]
        public void ProcessDCDDL_CancelsTheDeal(string parent, string undone)
        {
            // With an empty parent the rollover is undone on deal 1001 itself; with parent 1000 it
            // is undone on 1000.
            _b.Rows("DealsMisc", "OptionId,Parent_Deal_Num", "1001," + parent);

            Assert.Contains(">true<", Call("ProcessDCDDL", Cancel("1001")));
            string sql = _b.SqlOutput;
            // Fragments of each step in the order they must run: activation flag, DealsFX
            // deactivation, misc, reason, deletion stamp, processing status, rollover.
            string[] steps = { "Set OptionActivationFlag = '1' WHERE OptionID = @Deal_No", "..DealsFX WITH(ROWLOCK) SET ActiveYN_Flag = 'N'", "..DealsFX_Misc",
                "Set Misc10 = @Reason", "Set Misc5 = @Reason,Misc2=@UserID,Deletion_ID= @DeletionID", "..Processing_Status WITH(ROWLOCK) SET", "Set Rollover_At = NULL" };
            // Each search starts where the previous fragment was found. A step that is missing or
            // out of order fails with its text and the position reached.
            int at = 0;
            foreach (string step in steps)
            {
                int next = sql.IndexOf(step, at);
                Assert.True(next >= 0, step + " missing after " + at + ": " + sql);
                at = next;
            }
            Assert.Contains("@I_strDealNo=1001", sql);
            // The rollover's deal parameter must equal the expected number, and \b stops 1000 from
            // matching inside 10001.
            Assert.Matches("Set Rollover_At = NULL .*@lngDeal_Num *=" + undone + "\\b", sql);
        }

        // A split deal's option is rebuilt from its linked deals (DealsMisc: the aggregate's row) under the next FXO deal number,
        // and its linked deals are moved onto that number.
        [Fact]
        public void ProcessDCDDL_RebuildsTheOptionOfASplitDeal()
        {
            // Option 1002 links to 1001, so 1001 is a split deal with linked deals.
            _b.Rows("Deals_Info", "OptionId,Option_Link_No", "1002,1001");
            // The FXO number is seeded as 5001, the number the inserted option and the relinked
            // deals take.
            _b.Rows("LatestDealsFXNumber", "ProductType,DealNumber:int", "FXO,5001");
            // This is the aggregate's DealsMisc row, whose columns the rebuilt option takes. Its
            // Price_Provider_Id PP9 must come through as @Pricing_Ref1.
            _b.Rows("DealsMisc", "OptionId,Parent_Deal_Num,OptionType,GoodOrderLabel,GoodOrderYN,Repayment1,Repayment2,GoodOrderStrikeRate,OptionPremiumAmount1,OptionPremiumAmount2,"
                + "DT_Trade_Date,DT_Value_Date,DT_Fixing_Date,DT_Maturity_Date,Spot_Date,MaturityDays,GoodOrderSpotRate,MktPremium,EnteredDelta,OriginalDelta,OriginalVol,"
                + "OriginalMktYield,OriginalMktYieldCcy2,Misc3,Misc4,Misc5,OptionTime,Margin_per_annum,Customer_yield,Customer_PAN,DRM_ID,Book_ID,MRM_ID,MktYield,AnnualPremium,"
                + "OptionEnhancedYield,Profit_Centre,PremSpread,DepositCurrency,UnderlyingPair,Opt_Export_Ready_YN,Opt_MX_Export_YN,InterestAtMat,TaxAmount,Price_Provider_Id,OptionNotional,MMSpread",
                "1001,,CALL,USD-XX-EUR,Y,100000,90000,1.1,120,50,03-Mar-2026,05-Mar-2026,01-Jun-2026,03-Jun-2026,05-Mar-2026,90,1.09,0.5,0.4,0.5,8,"
                + "5,3,NY,100,Split,10:00,1,6,P1,D1,B1,M1,5,2,6,7,0.1,USD,AAAAAAAAAAAAAAAAAAAAAAA02|360|366,Y,N,1500,0,PP9,100000,0.2");

            Assert.Contains(">true<", Call("ProcessDCDDL", Cancel("1001", "Split")));
            string sql = _b.SqlOutput;
            Assert.Contains("Repayment2, MIN(DM.OptionType)", sql);
            Assert.Contains("where DI.Option_Link_No =@OptionId_BlockNumber AND (DM.Misc5 = 'Split' OR DM.MISC5 = 'MULTIENTRY') AND", sql);
            Assert.Contains("D.OptionActivationFlag <> '1' AND AD.Code=@BankBaseCcy", sql);
            // A single regex covers the INSERT's column and value lists and the bound deal number
            // and pricing reference that follow in the output.
            Assert.Matches("INSERT INTO PelroRioDCD..DealsFX \\(Deal_Class,.*,Pricing_Ref1,FX_Local_Business_Date_On_Creation,FX_Local_Business_DateTime_On_Creation\\) VALUES \\(.*"
                + "@Deal_Type ,@Deal_No ,.*,@Misc_long4,@Misc_Short1,.*@Deal_No=5001\\b.*@Pricing_Ref1=PP9\\b", sql);
            // Deals whose parent is 1001 are moved onto link number 5001.
            Assert.Matches("Set Option_Link_No = @I_strOLN.*@I_strOLN=5001 @I_strParentDealNo=1001", sql);
        }

        // A failed step stops the deal's cancellation: nothing after it runs and the answer is false.
        [Fact]
        public void ProcessDCDDL_StopsWhenTheOptionUpdateFails()
        {
            // The non-numeric x in an int column makes the option step fail, so the reason step
            // after it must never appear.
            _b.Rows("DealsFX", "Misc_Long4:int", "x");

            Assert.Contains(">false<", Call("ProcessDCDDL", Cancel("1001")));
            Assert.DoesNotContain("Set Misc10 = @Reason", _b.SqlOutput);
        }

        // An entry without a deal number is skipped.
        [Fact]
        public void ProcessDCDDL_SkipsAnEntryWithoutADealNumber()
        {
            // An empty Deal_No answers false and issues no option SQL, so the entry is skipped
            // before its first step.
            Assert.Contains(">false<", Call("ProcessDCDDL", Cancel("")));
            Assert.DoesNotContain("OptionActivationFlag", _b.SqlOutput);
        }
    }
}
