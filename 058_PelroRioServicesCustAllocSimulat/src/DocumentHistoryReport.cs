/*
 * Builds a customer's document-history PDF for a date range and date type and returns the saved
 * file path. The method gets the customer name, fetches document-history rows from the
 * rebalancing-equities service and reformats their dates. It then binds those rows to the
 * "Document History" layout with one CustomerName parameter, renders a PDF and writes it under the
 * report folder. Exceptions are rethrown unchanged, and the finally block closes the file and
 * releases the table.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.PortfolioRebalancing_equities;
using Microsoft.Reporting.WebForms;
using System;
using System.IO;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace PelroRio.Services.CustAllocSimulation
{
    class DocumentHistoryReport
    {
        private Logger oLogger;
        public DocumentHistoryReport(Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        internal string GenerateDocumentHistoryReport(string sCustomerId, string sFromDate, string sToDate, string sDateType, string sRDLCPath, string sReportPath)
        {
            DataTable oDtData = new DataTable();
            DC_DocumentHistory[] oDCDocHistoryList = null;
            FileStream fs = null;
            byte[] pdfBuff = null;
            ReportDataSource rds = null;
            ReportViewer rptViewer = null;
            ReportParameter param1 = null;
            Warning[] warnings = null;
            string[] streamIds = null;
            string strDeviceInfo = null;
            String MimeType = String.Empty;
            String Encoding = String.Empty;
            String Extension = string.Empty;
            string sCustName = null;


            try
            {
                oLogger.WriteMethodBeginDebugSymbol();


                DBCustAllocSim oDB = new DBCustAllocSim(oLogger);
                sCustName = oDB.DB_GetCustomerName(sCustomerId);

                // The customer id is trimmed for the service call but used untrimmed in the output
                // file name. The last argument is passed as an empty string.
                oDCDocHistoryList = new rebalancingequities().GetDocument_history_by_product_PDF(sCustomerId.Trim(), sDateType, sFromDate, sToDate, "");

                // With no rows, oDtData remains the empty table created above, with no columns,
                // and the report is rendered from it.
                if (oDCDocHistoryList.Length > 0)
                {
                    oDtData = oDCDocHistoryList.ToDataTable<DC_DocumentHistory>();
                    for (int i = 0; i < oDtData.Rows.Count; i++)
                    {
                        // Each Date value is replaced by its Core_Date.PelroRioDate form before
                        // binding.
                        oDtData.Rows[i].SetField<string>("Date", Core_Date.PelroRioDate(oDtData.Rows[i]["Date"].ToString()));
                    }
                }

                #region report viewer

                rptViewer = new ReportViewer();
                // "DataSet1" must match the dataset name in the layout.
                rds = new ReportDataSource("DataSet1", oDtData);
                rptViewer.ProcessingMode = ProcessingMode.Local;

                // No existence check is made here; a missing layout surfaces as an exception from
                // the report calls, and that exception is rethrown unchanged.
                rptViewer.LocalReport.ReportPath = Path.Combine(sRDLCPath, "Document History.rdlc");
                rptViewer.LocalReport.DataSources.Clear();
                rptViewer.LocalReport.DataSources.Add(rds);

                param1 = new ReportParameter("CustomerName", sCustName);
                rptViewer.LocalReport.SetParameters(new ReportParameter[] { param1 });

                strDeviceInfo = "<DeviceInfo><OutputFormat>PDF</OutputFormat><PageWidth>13.15in</PageWidth><PageHeight>9in</PageHeight><MarginTop>0.5in</MarginTop><MarginLeft>0.1in</MarginLeft><MarginRight>0.1in</MarginRight><MarginBottom>0.5in</MarginBottom></DeviceInfo>";
                pdfBuff = rptViewer.LocalReport.Render("PDF", strDeviceInfo, out MimeType, out Encoding, out Extension, out streamIds, out warnings);

                string sPDFLoc = Path.Combine(sReportPath, sCustomerId + "_DocumentHistoryReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                oLogger.LogInformationMessage(sPDFLoc);
                // FileMode.Create overwrites a file of the same name; the data reaches disk when
                // fs is disposed in the finally block.
                fs = new FileStream(sPDFLoc, FileMode.Create);
                fs.Write(pdfBuff, 0, pdfBuff.Length);
                pdfBuff = null;
                #endregion
                return sPDFLoc;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Runs on both success and failure, so a partly written file is still closed when
                // Render or Write throws.
                if (fs != null)
                {
                    fs.Dispose();
                }
                if (oDtData != null)
                {
                    oDtData.Dispose();
                }
                oDCDocHistoryList = null;
                pdfBuff = null;
                rds = null;
                rptViewer = null;
                warnings = null;
                streamIds = null;
                strDeviceInfo = null;
                MimeType = null;
                Encoding = null;
                Extension = null;
                param1 = null;
                sCustName = null;




                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
