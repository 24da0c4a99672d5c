/*
 * Builds a customer's profit-and-loss PDF from a local report layout and returns the path of the
 * saved file. The single method runs in order: it checks the layout exists, pulls the P&L rows and
 * the TWRR table from the CustomerPnL service, and reads one TWRR/MWRR pair for the report header.
 * It then looks up the customer name, renders the layout to PDF bytes and writes them under the
 * report folder. Only the TWRR/MWRR lookup may fail without stopping the report; every other
 * failure is logged and wrapped.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.CustomerPnL;
using PelroRio.Services.CustomerPnL.DataContract;
using Microsoft.Reporting.WebForms;
using Microsoft.VisualBasic;
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace PelroRio.Services.CustAllocSimulation
{
    class CustomerProfitLossReport
    {
        /// <summary>
        /// Logger supplied by the caller; it is used for begin/end markers, warnings and error
        /// details.
        /// </summary>
        private Logger oLogger;
        public CustomerProfitLossReport(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// Returns the saved PDF path, or an empty string when the layout file is not found. Any
        /// other failure is logged and rethrown as PelroRioServiceException.
        /// </summary>
        internal string GenerateCustomerProfitLossReport(string sCustomerId, string sRDLCPath, string sReportPath)
        {
            string strDeviceInfo = string.Empty;
            string sTwrr = string.Empty;
            string sMwrr = string.Empty;
            FileStream output = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A missing layout counts as a warning, not an error: no exception is raised and
                // the caller receives an empty string, so callers must test for it before using
                // the result as a path.
                if (!File.Exists(Path.Combine(sRDLCPath, "Profit and Loss.rdlc")))
                {
                    oLogger.LogWarningMessage("Profit and Loss.rdlc missing from location : " + sRDLCPath);
                    return string.Empty;
                }
                CustomerPnL.CustomerPnL oCustomerStatement = new CustomerPnL.CustomerPnL();
                // The P&L rows and the TWRR rows become two separate tables, bound below as
                // "DataSetRpt" and "DSTWRR"; those names must match the dataset names inside the
                // layout.
                DataTable dtData = oCustomerStatement.GetProfitNLossData(sCustomerId, "CIFFULL").ToDataTable<DC_Stock_Pnl_Report>();
                DataTable dtGetTWRRAvgHoldingDaysTemp = oCustomerStatement.Get_TWRRMWRR(sCustomerId).ToDataTable<DC_TWRRMWRR>();


                // This inner try covers only the rate lookup, so a failure there is logged and the
                // report still renders with both rates shown as 0.00%.
                try
                {


                    DC_CustTWRRMWRR[] oDCCustTWRRMWRRArray = oCustomerStatement.Get_CustTWRRMWRR(sCustomerId);
                    // Only the first element is read; an empty array leaves both rates empty, and
                    // they fall back to "0.00" below.
                    if (oDCCustTWRRMWRRArray.Length > 0)
                    {
                        sTwrr = oDCCustTWRRMWRRArray[0].TWRR;
                        sMwrr = oDCCustTWRRMWRRArray[0].MWRR;
                    }
                }
                catch (Exception exp)
                {
                    sTwrr = string.Empty;
                    sMwrr = string.Empty;
                    oLogger.LogErrorMessage("Error occured in fetching TWRR MWRR details.");
                    oLogger.LogErrorMessage(exp.GetBaseException().Message);
                    if (exp.InnerException != null)
                    {
                        oLogger.LogErrorMessage(exp.InnerException.Message);
                    }
                    oLogger.LogErrorMessage(exp.StackTrace);
                }

                if (!string.IsNullOrEmpty(sTwrr))
                {
                    sTwrr = Strings.Format(Convert.ToDouble(sTwrr), "##,##0.00");
                }
                else
                {
                    sTwrr = "0.00";
                }
                if (!string.IsNullOrEmpty(sMwrr))
                {
                    sMwrr = Strings.Format(Convert.ToDouble(sMwrr), "##,##0.00");
                }
                else
                {
                    sMwrr = "0.00";
                }
                sTwrr = sTwrr + "%";
                sMwrr = sMwrr + "%";

                ReportParameter param1;
                ReportParameter param2;
                ReportParameter param3 = null;

                // Parameter names TWRR, MWRR and CustomerName must match the parameters declared
                // in the layout, or SetParameters throws.
                param1 = new ReportParameter("TWRR", sTwrr);
                param2 = new ReportParameter("MWRR", sMwrr);

                DBCustAllocSim oDB = new DBCustAllocSim(oLogger);
                string sCustomerName = oDB.DB_GetCustomerName(sCustomerId);
                param3 = new ReportParameter("CustomerName", sCustomerName);

                ReportViewer rptViewer = new ReportViewer();
                rptViewer.LocalReport.ReportPath = Path.Combine(sRDLCPath, "Profit and Loss.rdlc");
                rptViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetRpt", dtData));
                rptViewer.LocalReport.DataSources.Add(new ReportDataSource("DSTWRR", dtGetTWRRAvgHoldingDaysTemp));
                rptViewer.LocalReport.SetParameters(new ReportParameter[] { param1, param2, param3 });
                rptViewer.LocalReport.Refresh();

                // Sets the PDF page to 13.15 by 9 inches, with half-inch top and bottom margins
                // and 0.1-inch side margins.
                strDeviceInfo = "<DeviceInfo><OutputFormat>PDF</OutputFormat><PageWidth>13.15in</PageWidth><PageHeight>9in</PageHeight><MarginTop>0.5in</MarginTop><MarginLeft>0.1in</MarginLeft><MarginRight>0.1in</MarginRight><MarginBottom>0.5in</MarginBottom></DeviceInfo>";
                string mimeType;
                string encoding;
                string extension;
                string[] streamids;
                Warning[] warnings;

                byte[] pdfBuff = rptViewer.LocalReport.Render(
                    "PDF", strDeviceInfo, out mimeType, out encoding, out extension, out streamids,
                    out warnings);

                // File name is the customer id, a fixed tag and the current date-time with colons
                // and spaces turned into underscores. Example: id "C1" and "12:30:05 PM" give
                // "C1_ProfitLossReport_12_30_05_PM.pdf".
                string sPDFLoc = Path.Combine(sReportPath, sCustomerId + "_ProfitLossReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                oLogger.LogInformationMessage(sPDFLoc);
                // FileMode.Create overwrites a file of the same name. The stream is disposed in
                // the finally block, which also runs after the return below.
                output = new FileStream(sPDFLoc, FileMode.Create);
                output.Write(pdfBuff, 0, pdfBuff.Length);
                pdfBuff = null;
                return sPDFLoc;
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Failed to generate Customer ProfitLoss Report.");
                oLogger.LogErrorMessage(exp.GetBaseException().Message);
                if (exp.InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.InnerException.Message);
                }
                oLogger.LogErrorMessage(exp.StackTrace);
                // Callers receive the failure as PelroRioServiceException with the original
                // exception inside it.
                PelroRioServiceException objPelroRioErr = new PelroRioServiceException(exp);
                throw objPelroRioErr;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
                if (output != null)
                {
                    output.Dispose();
                }
            }
        }
    }
}
