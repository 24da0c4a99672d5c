/*
 * Exercises the deal import reconciliation SOAP operations. CheckDeals compares parsed tickets
 * with booked deals and falls back to the deal log, CheckDeals_GMP compares file rows by deal
 * reference, and ReadConfig reads one setting. Each reconciliation test seeds the settings and
 * note through Config, then note_deals rows in the Deals layout. It checks the Remarks in the
 * answer and the states stored by usp_Insert_Recon_State. The Remarks are compared whole, so their
 * wording, order and trailing spaces are all part of what is tested.
 */
using System;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>082_PelroRioServiceDealImport: the deal import reconciliation service (SOAP), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class DealImportServicesTests
    {
        private const string Part = "082_PelroRioServiceDealImport";
        private const string Ns = "xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.Service.Deal_Import.DataContract\"";
        /// <summary>
        /// Column layout for note_deals rows. The :decimal and :datetime suffixes type the nominal
        /// and date columns.
        /// </summary>
        private const string Deals = "Note_Deal_Id,Deal_Reference_Number,Note_Ccy,BS_Direction,Nominal_Amt:decimal,Trade_Date:datetime,Settlement_Date:datetime,Misc17,Dealer_Price,RM_Name,Customer_Cash_AC_Number,Deal_Customer_Type";
        private readonly BackEndFixture _b;

        public DealImportServicesTests(BackEndFixture b)
        {
            _b = b;
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address(Part, "DealImportServices"), "IDealImportServices", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        /// <summary>
        /// Seeds ReconCheckAllFields as given, the reconcile target, and note XS1 in USD. The
        /// tickets send xs1 and usd in lower case against these.
        /// </summary>
        private void Config(string checkAllFields)
        {
            _b.Rows("Config_Settings", "setting_name,Default_Value", "ReconCheckAllFields," + checkAllFields, "Reconcilled_with,TOMS");
            _b.Rows("Note_master", "isin,currency", "XS1,USD");
        }

        // Fields in the contract's (ordinal) order: the data contract serializer skips members out of order.
        private static string Ticket(string ticket, string deal, string side = "B", string price = "99.50", string settlement = "20260305", string interbank = "")
        {
            // The defaults are side B, price 99.50, settlement 20260305, trade date 20260302,
            // amount 1000.00 and an empty interbank price.
            return "<a:DC_ParsedFile><a:ISIN>xs1</a:ISIN><a:InterBankPrice>" + interbank + "</a:InterBankPrice><a:PelroRio_DealID>" + deal
                + "</a:PelroRio_DealID><a:Price>" + price + "</a:Price><a:Security_Ccy>usd</a:Security_Ccy><a:SettlementCCY>usd</a:SettlementCCY><a:Settlement_Date>"
                + settlement + "</a:Settlement_Date><a:Side>" + side + "</a:Side><a:Ticket_No>" + ticket + "</a:Ticket_No><a:Trade_Amt>1000.00</a:Trade_Amt><a:Trade_Date>20260302</a:Trade_Date></a:DC_ParsedFile>";
        }

        // Each ticket's deal compared field by field, a ticket with no deal, and today's SSOX counterparty deal no ticket
        // named; the statuses stored with the rows by usp_Insert_Recon_State.
        [Fact]
        public void CheckDeals_ReconcilesTheTicketsWithTheBookedDeals()
        {
            Config("yes");
            // D1 differs from T1 in three ways: SELL against side B, settlement 2026-03-04 against
            // 20260305, and Dealer_Price 99 against the empty interbank price. D2 is dated today
            // and is a counterparty deal, so it is reported as extra.
            _b.Rows("note_deals", Deals, "D1,R1,USD,SELL,1000,2026-03-02,2026-03-04,99.5,99,,,Client",
                "D2,R2,USD,BUY,5,"+ DateTime.Today.ToString("yyyy-MM-dd") + "," + DateTime.Today.ToString("yyyy-MM-dd") + ",,,,,Counterparty");

            // T2 names deal D9, which has no row, so it is reported as not existing.
            string body = Call("CheckDeals", "<ObjparseFile " + Ns + ">" + Ticket("T1", "D1") + Ticket("T2", "D9") + "</ObjparseFile>");

            Assert.Contains("<Deal_ID>D1</Deal_ID><Bloomberg_ID>T1</Bloomberg_ID><Remarks>Deal exists in XMS. Mismatch in Side. Mismatch in Settlement Date. Mismatch in Interbank Price. </Remarks>", body);
            Assert.Contains("<Bloomberg_ID>T2</Bloomberg_ID><Remarks>Deal does not exist in XMS. </Remarks>", body);
            Assert.Contains("<Deal_ID>D2</Deal_ID><Remarks>Deal exists in XMS but not in TOMS. </Remarks>", body);
            string sql = _b.SqlOutput;
            Assert.Contains("note_deals_log with(nolock) where NDL_Fill_Reference_No = @TicketID and NDL_OldNewFlag = 'O'", sql);
            // The extra-deal query excludes the deals already matched, here only D1.
            Assert.Contains("norm.CptyOrderType = 'SSOX' and note_deal_id not in ('D1')", sql);
            Assert.Contains("usp_Insert_Recon_State", sql);
            // Each stored state holds the deal id (NULL when there is none), the ticket, the
            // remarks, the status and the configured target.
            Assert.Contains("(D1, T1, Deal exists in XMS. Mismatch in Side. Mismatch in Settlement Date. Mismatch in Interbank Price. , Mismatched, TOMS)", sql);
            Assert.Contains("(NULL, T2, Deal does not exist in XMS. , Matched, TOMS)", sql);
        }

        // A ticket whose side, price and dates agree with its deal has no mismatch; one found only in the deal log
        // (by its ticket number, an old row) is compared with the log's columns.
        [Fact]
        public void CheckDeals_ComparesAgreeingTicketsAndFallsBackToTheDealLog()
        {
            // 'yes' in the first test and 'YES' here both turn field checks on.
            Config("YES");
            _b.Rows("note_deals", Deals, "D1,R1,USD,BUY,1000,2026-03-02,2026-03-05,99.5,,,,Client");
            // T7 exists only in the log, as an old ('O') row for deal D7 with nominal 900.
            _b.Rows("note_deals_log", "NDL_Note_Deal_Id,NDL_Fill_Reference_No,NDL_OldNewFlag,NDL_Note_Ccy,NDL_BS_Direction,NDL_Nominal_Amt:decimal,NDL_Trade_Date:datetime,NDL_Settlement_Date:datetime,NDL_Misc17,NDL_Dealer_Price",
                "D7,T7,O,USD,BUY,900,2026-03-02,2026-03-05,99.5,");

            // T7 sends side S and the default 1000, so against the log row it mismatches BUY and
            // 900. It is answered with the log's D7 rather than D9.
            string body = Call("CheckDeals", "<ObjparseFile " + Ns + ">" + Ticket("T1", "D1") + Ticket("T7", "D9", side: "S") + "</ObjparseFile>");

            // BUY agrees with B, the settlement 2026-03-05 agrees, and both interbank and dealer
            // price are empty, so no mismatch is listed.
            Assert.Contains("<Deal_ID>D1</Deal_ID><Bloomberg_ID>T1</Bloomberg_ID><Remarks>Deal exists in XMS. </Remarks>", body);
            Assert.Contains("<Deal_ID>D7</Deal_ID><Bloomberg_ID>T7</Bloomberg_ID><Remarks>Deal exists in XMS. Mismatch in Side. Mismatch in Nominal. </Remarks>", body);
            // Both found deals, including D7 found only in the log, are excluded from the
            // extra-deal query.
            Assert.Contains("not in ('D1','D7')", _b.SqlOutput);
        }

        // Without ReconCheckAllFields = YES a found deal is only excluded from the extra deals: nothing to report.
        [Fact]
        public void CheckDeals_AnswersNothingWhenFieldsAreNotCheckedAndAllDealsAreFound()
        {
            Config("NO");
            // Nominal 1 against 1000 would mismatch, but with NO no fields are compared.
            _b.Rows("note_deals", Deals, "D1,R1,USD,SELL,1,2026-03-02,2026-03-04,,,,,Client");

            string body = Call("CheckDeals", "<ObjparseFile " + Ns + ">" + Ticket("T1", "D1") + "</ObjparseFile>");

            // No ticket is missing and no extra deal is seeded, so the result is nil and no state
            // is stored.
            Assert.Matches("CheckDealsResult[^>]*i:nil=\"true\"", body);
            Assert.DoesNotContain("usp_Insert_Recon_State", _b.SqlOutput);
        }

        // The GMP file's rows are found by GID (the deal reference); their statuses are stored as reconciled with GMP.
        [Fact]
        public void CheckDeals_GMP_ReconcilesByTheDealReference()
        {
            Config("YES");
            // Against the file row, RM Ann differs from Bob, BUY from S, and Dealer_Price 99 from
            // interbank 98. The account matches despite its case, and the client price 99.5
            // matches Misc17.
            _b.Rows("note_deals", Deals, "D1,G1,USD,BUY,1000,2026-03-02,2026-03-04,99.5,99,Ann,AC1,Client");

            string body = Call("CheckDeals_GMP", "<ObjparseFile " + Ns + "><a:DC_ParsedFile_GMP><a:Account_No>ac1</a:Account_No><a:Client_Price>99.5</a:Client_Price>"
                + "<a:Currency>usd</a:Currency><a:GID>G1</a:GID><a:ISIN>XS1</a:ISIN><a:Interbank_Price>98</a:Interbank_Price><a:Notional_Amount>1000</a:Notional_Amount>"
                + "<a:Rm_Name>Bob</a:Rm_Name><a:Settlement_Date>20260304</a:Settlement_Date><a:Side>S</a:Side><a:Trade_Date>20260302</a:Trade_Date></a:DC_ParsedFile_GMP></ObjparseFile>");

            Assert.Contains("<Deal_ID>D1</Deal_ID><GID>G1</GID><Remarks>Deal exists in XMS. Mismatch in RM Name. Mismatch in Side. Mismatch in Dealer Price. </Remarks>", body);
            Assert.Contains("where Deal_Reference_Number =@GID", _b.SqlOutput);
            Assert.Contains("Mismatched, GMP)", _b.SqlOutput);
        }

        [Fact]
        public void ReadConfig_AnswersTheSettingsDefaultValue()
        {
            Config("YES");

            // Answers the Default_Value seeded by Config for Reconcilled_with.
            Assert.Contains("<ReadConfigResult>TOMS</ReadConfigResult>", Call("ReadConfig", "<setting_name>Reconcilled_with</setting_name>"));
            Assert.Contains("WHERE setting_name=  @setting_name", _b.SqlOutput);
        }
    }
}
