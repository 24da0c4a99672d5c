/*
 * Tests for the dealer/RM pop-up SOAP service, run through the shared BackEnd fixture. Each test
 * may seed stored-procedure rows with Rows or settings with Settings. It then sends an operation
 * through Call and checks the SOAP body, plus the SQL text that the fixture collects in SqlOutput.
 */
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>085_PelroRioServicesDealerRMPopUp: the dealer/RM pop-up service, as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class PelroRioDealerPop_UPTests
    {
        /// <summary>
        /// xUnit gives every class in the BackEnd collection one shared fixture instance and runs
        /// that collection's tests one at a time.
        /// </summary>
        private readonly BackEndFixture _b;

        public PelroRioDealerPop_UPTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Sends an operation to the IPelroRioDealerPop_UP contract, passing the body fragment
        /// unchanged, and casts the status to int so tests can compare it with 200 or 500.
        /// </summary>
        private (int Status, string Body) Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("085_PelroRioServicesDealerRMPopUp", "PelroRioDealerPop_UP"), "IPelroRioDealerPop_UP", operation, body);
            return ((int)status, answer);
        }

        [Fact]
        public void DealerPopUpTable_MapsTheProcedureRowsOfTheNote()
        {
            // Seeds one result row for the procedure: the column names, then one comma-separated
            // row of values.
            _b.Rows("USP_DealerRMPopUp", "PP_Name,Price", "BankA,99.5");

            var (status, body) = Call("DealerPopUpTable", "<NoteMasterID>1024</NoteMasterID><CallFrom>DEALER</CallFrom>");

            Assert.True(status == 200, body);
            // SqlOutput records the procedure name followed by each parameter as @Name=value, so
            // 1024 and DEALER show up here.
            Assert.Contains("USP_DealerRMPopUp @NoteMasterID=1024 @CallFrom=DEALER", _b.SqlOutput);
        }

        // The family of reads that pass their arguments to one procedure and map its rows: GetExchangeCutoffTable
        // (USP_GetExchangeCutOffTime), GetRejectionReason (USP_GetRFQRejectionReason), GetDetails_RFQDealerPopUp
        // (USP_GetRFQDetailsDealerPopUp), GetDealerFlag_SoftBlock (USP_GetDealerFlag_SoftBlock), GetProductNameNF
        // (USP_GetProductNameNF), DealerPopUpTable_EmailPri (USP_DealerRMPopUp_EmailPri).
        [Fact]
        public void Reads_MapTheirProcedureRows()
        {
            _b.Rows("USP_GetExchangeCutOffTime", "Exchange_Name,Cut_off_time", "HKEX,15:30");
            _b.Rows("USP_GetRFQRejectionReason", "Remarks,Last_Updated_By,Note_Master_Id", "Too wide,dealer1,77");

            // GetExchangeCutoffTable takes no arguments, so the body is empty, and the status is
            // not checked.
            var (_, cutoffs) = Call("GetExchangeCutoffTable", "");
            var (_, reasons) = Call("GetRejectionReason", "<NoteMasterID>77</NoteMasterID>");

            // Matching on "Name>value<" finds the element whatever namespace prefix it carries.
            Assert.Contains("Exchange_Name>HKEX<", cutoffs);
            Assert.Contains("Cut_off_time>15:30<", cutoffs);
            Assert.Contains("Remarks>Too wide<", reasons);
            Assert.Contains("Last_Updated_By>dealer1<", reasons);
            Assert.Contains("USP_GetRFQRejectionReason @NoteMasterID=77", _b.SqlOutput);
        }

        // The family of updates that pass their arguments to one procedure and answer whether it ran: DealerPopUpSendSelectedPrice
        // (USP_SendSelectedPriceToFrontOffice), RMPopUpSendSelectedPricesForOrderBooking (USP_SendSelectedPricesForOrderBooking),
        // UpdateAmendedPriceOnPopup, UpdateForPullbackOnPopup, UpdateCutoffTimeForExchange, UpdateRejectionReasonOnPopup
        // (USP_UpdateRFQRejectionReason), UpdateSoftBlockStatus.
        [Fact]
        public void Updates_SendTheirArgumentsToTheProcedure()
        {
            var (status, body) = Call("DealerPopUpSendSelectedPrice", "<PP_Id>3</PP_Id><RFQID>R-1</RFQID><TokenId>5</TokenId><ButtonId>6</ButtonId>"
                + "<Remark>ok</Remark><LoginId>dealer1</LoginId><NoteMasterID>77</NoteMasterID><DealConfirmReason>best</DealConfirmReason>");
            // No rows are seeded for this call, yet the test still expects its Result element to
            // be true.
            var (_, cutoff) = Call("UpdateCutoffTimeForExchange", "<exchange>HKEX</exchange><cutofftime>16:00</cutofftime>");

            Assert.True(status == 200, body);
            Assert.Contains("DealerPopUpSendSelectedPriceResult>true<", body);
            Assert.Contains("UpdateCutoffTimeForExchangeResult>true<", cutoff);
            string sql = _b.SqlOutput;
            // The recorded parameter is @PP_ID even though the request element is PP_Id, and the
            // parameters appear in the order the request sends them.
            Assert.Contains("USP_SendSelectedPriceToFrontOffice @PP_ID=3 @RFQID=R-1 @TokenId=5 @ButtonId=6 @Remark=ok @LoginId=dealer1 @NoteMasterID=77 @DealConfirmReason=best", sql);
            Assert.Contains("USP_UpdateCutoffTimeForExchange", sql);
        }

        [Fact]
        public void Notify_ToDealerDeskGroupEmailID_NamesTheMissingMailSettings()
        {
            // Called with no arguments, and the test then expects all four SMTP settings to be
            // reported as missing.
            _b.Settings();

            var (status, body) = Call("Notify_ToDealerDeskGroupEmailID", "<I_EntityId>1</I_EntityId><I_LoginId>dealer1</I_LoginId>"
                + "<sToEmailId>desk@example.com</sToEmailId><NotifyMessage>hi</NotifyMessage><sNotifySubject>RFQ</sNotifySubject><filepath></filepath>");

            // A failed send still returns 200; the failure is reported inside the body instead.
            Assert.True(status == 200, body);
            Assert.Contains("Incomplete eMail setup.[SMTP Mail Server][SMTP Mail User][SMTP Mail Password][SMTP Mail Port] not set.<", body);
            Assert.Contains("oErrorResponse>UNSUCCESSFUL<", body);
        }

        [Fact]
        public void PdfToHtml_WritesTheHtmlThenFailsWithoutTheConverter()
        {
            string html = Path.Combine(_b.DataFolder, "popup.html");

            // The HtmlString is escaped so the XML carries the markup as text, and it is unescaped
            // to <b>x</b> before being written.
            var (status, body) = Call("PdfToHtml", "<SourceFile>file://" + html + "</SourceFile><DestFile1>file://" + html + ".pdf</DestFile1><HtmlString>&lt;b&gt;x&lt;/b&gt;</HtmlString>");

            // The call fails with 500, yet the HTML file already exists, so the HTML is written
            // before the PDF conversion is attempted.
            Assert.Equal(500, status);
            Assert.Equal("<b>x</b>", File.ReadAllText(html));
        }
    }
}
