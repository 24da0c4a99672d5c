/*
 * Builds one customer's FX volume report as a PDF and writes it to disk, returning the file's
 * path. GenerateFXVolumeReport looks up the customer name and fetches three DC_FX_TradeSummary
 * arrays (FX cash, FX structures, OTC) from the rebalancingequities service. Each non-empty array
 * becomes a DataTable with its Trade_Date column reformatted. The three tables are bound as
 * DataSet1 to DataSet3 to the local "FX Volume.rdlc" template with a CustomerName parameter, then
 * rendered. The logger brackets each call with begin and end markers, and the finally block closes
 * the output stream.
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
    internal class FXVolumeReport
    {
        /// <summary>
        /// Set only by the constructor and used on every call, including inside the finally block,
        /// so it must not be null.
        /// </summary>
        Logger oLogger = null;

        // constructor
        public FXVolumeReport(Logger oLogger1)
        {
            // assign param
            oLogger = oLogger1;
        }

        /// <summary>
        /// sCustomerId is trimmed for the service calls but used as given for the name lookup and
        /// the file name. sRDLCPath is the folder holding the template and sReportPath the folder
        /// the PDF is written to. Any exception is rethrown after cleanup.
        /// </summary>
        internal string GenerateFXVolumeReport(string sCustomerId, string sReportPath, string sRDLCPath)
        {
            // Starting from empty tables means a customer with no trades of a kind still binds an
            // empty data source rather than null, and that section renders with no rows.
            DataTable dtFXCashTradeSum = new DataTable();
            DataTable dtFXStructTradeSum = new DataTable();
            DataTable dtOTCTradeSum = new DataTable();

            DC_FX_TradeSummary[] oArrFXStructTradeSum;
            DC_FX_TradeSummary[] oArrFXCashTradeSum;
            DC_FX_TradeSummary[] oArrOTCTradeSum;

            Warning[] warnings = null;
            string[] streamIds = null;
            string mimeType = string.Empty;
            string encoding = string.Empty;
            string extension = string.Empty;

            string path = null;

            rebalancingequities objrebalancesv;
            ReportDataSource dsCurrency;
            ReportDataSource dsCashTrade;
            ReportDataSource dsFXTrade;
            ReportViewer rptReptViewer;
            ReportParameter ReportCustomerName;
            byte[] bytes = null;
            FileStream fs = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                DBCustAllocSim oDB = new DBCustAllocSim(oLogger);
                string sCustomerName = oDB.DB_GetCustomerName(sCustomerId);

                objrebalancesv = new rebalancingequities();

                

                // FX Cash Trade Summary

                oArrFXCashTradeSum = objrebalancesv.Get_FXCashTradeSummaryData(sCustomerId.Trim());
                // With zero trades the conversion and date loop are skipped and the empty table
                // declared above is bound instead.
                if (oArrFXCashTradeSum.Length > 0)
                {
                    dtFXCashTradeSum = oArrFXCashTradeSum.ToDataTable<DC_FX_TradeSummary>();

                    for(int i = 0; i < dtFXCashTradeSum.Rows.Count; i++)
                    {
                        // Replaces each raw trade date with its Core_Date.PelroRioDate form before
                        // the template shows it.
                        dtFXCashTradeSum.Rows[i].SetField("Trade_Date", Core_Date.PelroRioDate(dtFXCashTradeSum.Rows[i]["Trade_Date"].ToString()));
                    }
                }

                // FX Structures Trade Summary

                oArrFXStructTradeSum = objrebalancesv.Get_FXStructuresTradeSummary(sCustomerId.Trim());
                // Same pattern as the cash summary: convert only a non-empty result and rewrite
                // each Trade_Date.
                if (oArrFXStructTradeSum.Length > 0)
                {
                    dtFXStructTradeSum = oArrFXStructTradeSum.ToDataTable<DC_FX_TradeSummary>();

                    for (int i = 0; i < dtFXStructTradeSum.Rows.Count; i++)
                    {
                        dtFXStructTradeSum.Rows[i].SetField("Trade_Date", Core_Date.PelroRioDate(dtFXStructTradeSum.Rows[i]["Trade_Date"].ToString()));
                    }
                }

                // OTC

                oArrOTCTradeSum = objrebalancesv.Get_OTCTradeSummary(sCustomerId.Trim());
                // OTC rows use the same DC_FX_TradeSummary shape, so the same conversion and
                // Trade_Date rewrite apply.
                if (oArrOTCTradeSum.Length > 0)
                {
                    dtOTCTradeSum = oArrOTCTradeSum.ToDataTable<DC_FX_TradeSummary>();

                    for (int i = 0; i < dtOTCTradeSum.Rows.Count; i++)
                    {
                        dtOTCTradeSum.Rows[i].SetField("Trade_Date", Core_Date.PelroRioDate(dtOTCTradeSum.Rows[i]["Trade_Date"].ToString()));
                    }
                }

                rptReptViewer = new ReportViewer();
                // The dataset names must match those the template declares. The cash table feeds
                // DataSet1, structures DataSet2 and OTC DataSet3, whatever the variable names
                // suggest.
                dsCurrency = new Microsoft.Reporting.WebForms.ReportDataSource("DataSet1", dtFXCashTradeSum);
                dsCashTrade = new Microsoft.Reporting.WebForms.ReportDataSource("DataSet2", dtFXStructTradeSum);
                dsFXTrade = new Microsoft.Reporting.WebForms.ReportDataSource("DataSet3", dtOTCTradeSum);

                // Local mode renders from the .rdlc file on disk and the tables supplied here
                // instead of from a report server.
                rptReptViewer.ProcessingMode = ProcessingMode.Local;
                rptReptViewer.LocalReport.ReportPath = Path.Combine(sRDLCPath, "FX Volume.rdlc");
                // Clearing first ensures exactly these three sources are bound, in this order.
                rptReptViewer.LocalReport.DataSources.Clear();
                rptReptViewer.LocalReport.DataSources.Add(dsCurrency);
                rptReptViewer.LocalReport.DataSources.Add(dsCashTrade);
                rptReptViewer.LocalReport.DataSources.Add(dsFXTrade);

                ReportCustomerName = new ReportParameter("CustomerName", sCustomerName);
                rptReptViewer.LocalReport.SetParameters(new ReportParameter[] { ReportCustomerName });

                // Variables
                string deviceInfo = "<DeviceInfo><OutputFormat>PDF</OutputFormat><PageWidth>13.15in</PageWidth><PageHeight>9in</PageHeight><MarginTop>0.5in</MarginTop><MarginLeft>0.1in</MarginLeft><MarginRight>0.1in</MarginRight><MarginBottom>0.5in</MarginBottom></DeviceInfo>";
                // Produces the whole PDF as one byte array. The device info sets a 13.15 by 9 inch
                // page, and the mime type, encoding, extension, stream ids and warnings are not
                // used afterwards.
                bytes = rptReptViewer.LocalReport.Render("PDF", deviceInfo, out mimeType, out encoding, out extension, out streamIds, out warnings);
                // Colons and spaces in the current date-time become underscores, so a value "A
                // B:C" for customer C1 gives "C1_FXVolumnReport_A_B_C.pdf".
                path = Path.Combine(sReportPath, sCustomerId + "_FXVolumnReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                oLogger.LogInformationMessage(path);
                // FileMode.Create overwrites an existing file, so two calls for the same customer
                // with the same date-time string leave only the later PDF.
                fs = new FileStream(path, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
                bytes = null;

                return path;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. The finally block still runs first.
                throw;
            }
            finally {

                // The stream is not closed before the return, so the PDF is only complete once the
                // Dispose further down runs, which happens before the caller receives the path.
                dtFXCashTradeSum = null;
                dtFXStructTradeSum = null;
                dtOTCTradeSum = null;

                oArrFXCashTradeSum = null;
                oArrFXStructTradeSum = null;
                oArrOTCTradeSum = null;

                warnings = null;
                streamIds = null;
                mimeType = null;
                encoding = null;
                extension = null;

                path = null;

                objrebalancesv = null;
                dsCurrency = null;
                dsCashTrade = null;
                dsFXTrade = null;
                rptReptViewer = null;
                bytes = null;
                ReportCustomerName = null;

                // fs is still null if anything failed before the FileStream was created.
                if (fs != null)
                {
                    fs.Dispose();
                }
                // Runs on both the success and the failure path, pairing with the begin marker.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
