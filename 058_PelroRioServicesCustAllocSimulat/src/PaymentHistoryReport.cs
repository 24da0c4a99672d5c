/*
 * Produces a PDF of one customer's payment history by product over a date range and returns the
 * path of the written file. GeneratePaymentHistoryReport gets the customer name and requests
 * DC_PayHistByProd rows from the rebalancingequities service using the date type and range. A
 * non-empty result becomes a DataTable with its Date column reformatted, which is bound as
 * DataSet1 to "Payment History.rdlc" with a CustomerName parameter before rendering and writing
 * the file. The finally block disposes the table and stream and logs the end marker.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Reporting.WebForms;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.PortfolioRebalancing_equities;

namespace PelroRio.Services.CustAllocSimulation
{
    internal class PaymentHistoryReport
    {
        Logger oLogger = null;

        // constructor
        public PaymentHistoryReport(Logger oLogger1)
        {
            // assign param
            oLogger = oLogger1;
        }

        /// <summary>
        /// sDateType, sFromDate and sToDate go to the service as given, without parsing or checks
        /// here. sRDLCPath locates the template and sReportPath receives the PDF.
        /// </summary>
        internal string GeneratePaymentHistoryReport(string sCustomerId, string sDateType, string sFromDate, string sToDate, string sReportPath, string sRDLCPath)
        {
            // Starts empty so that a customer with no payments in the range still renders the
            // template with an empty dataset.
            DataTable dtPaymentHist = new DataTable();
            DC_PayHistByProd[] oArrPaymentHist;
            ReportViewer reportViewer;
            ReportDataSource rds;

            string sCustomerName = null;
            Warning[] warnings = null;
            string[] streamIds = null;
            string mimeType = string.Empty;
            string encoding = string.Empty;
            string extension = string.Empty;
            string path = null;
            byte[] bytes = null;
            FileStream fs = null;
            ReportParameter ReportCustomerName;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                DBCustAllocSim oDB = new DBCustAllocSim(oLogger);
                sCustomerName = oDB.DB_GetCustomerName(sCustomerId);

                rebalancingequities objrebalancesv = new rebalancingequities();

                // Only the customer id is trimmed, and the last argument is always passed as an
                // empty string.
                oArrPaymentHist = objrebalancesv.GetPayment_history_by_product_PDF(sCustomerId.Trim(), sDateType, sFromDate, sToDate, "");
                // For an empty result the conversion and the Date loop are skipped and the empty
                // table above is bound.
                if (oArrPaymentHist.Length > 0)
                {
                    dtPaymentHist = oArrPaymentHist.ToDataTable<DC_PayHistByProd>();

                    for (int i = 0; i < dtPaymentHist.Rows.Count; i++)
                    {
                        // Each raw "Date" value is replaced by its Core_Date.PelroRioDate form
                        // before rendering.
                        dtPaymentHist.Rows[i].SetField("Date", Core_Date.PelroRioDate(dtPaymentHist.Rows[i]["Date"].ToString()));
                    }
                }

                reportViewer = new ReportViewer();
                // "DataSet1" has to match the dataset name in the Payment History template.
                rds = new ReportDataSource("DataSet1", dtPaymentHist);

                // Local processing renders from the template file on disk and the supplied table,
                // with no report server involved.
                reportViewer.ProcessingMode = ProcessingMode.Local;
                reportViewer.LocalReport.ReportPath = Path.Combine(sRDLCPath, "Payment History.rdlc");
                reportViewer.LocalReport.DataSources.Clear();
                reportViewer.LocalReport.DataSources.Add(rds);

                ReportCustomerName = new ReportParameter("CustomerName", sCustomerName);
                reportViewer.LocalReport.SetParameters(new ReportParameter[] { ReportCustomerName });
                
                // Variables
                string deviceInfo = "<DeviceInfo><OutputFormat>PDF</OutputFormat><PageWidth>13.15in</PageWidth><PageHeight>9in</PageHeight><MarginTop>0.5in</MarginTop><MarginLeft>0.1in</MarginLeft><MarginRight>0.1in</MarginRight><MarginBottom>0.5in</MarginBottom></DeviceInfo>";
                bytes = reportViewer.LocalReport.Render("PDF", deviceInfo, out mimeType, out encoding, out extension, out streamIds, out warnings);
                // Colons and spaces in the current date-time become underscores, so customer C1
                // with "A B:C" yields "C1_PaymentHistoryReport_A_B_C.pdf".
                path = Path.Combine(sReportPath, sCustomerId + "_PaymentHistoryReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                oLogger.LogInformationMessage(path);
                // Creates or overwrites the file. It stays open until the finally block disposes
                // the stream.
                fs = new FileStream(path, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
                bytes = null;
                return path;
            }
            catch (Exception)
            {
                throw;
            }
            finally {
                // The table is disposed whether it is the empty default or the converted service
                // result.
                if (dtPaymentHist != null)
                {
                    dtPaymentHist.Dispose();
                }
                dtPaymentHist = null;
                oArrPaymentHist = null;
                reportViewer = null;
                rds = null;
                sCustomerName = null;
                warnings = null;
                streamIds = null;
                mimeType = null;
                encoding = null;
                extension = null;
                path = null;
                bytes = null;
                ReportCustomerName = null;

                // Closing the stream here completes the PDF before the path reaches the caller. fs
                // is null if the failure happened earlier.
                if (fs != null)
                {
                    fs.Dispose();
                }
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
