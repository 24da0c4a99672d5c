/*
 * Renders a customer's latest KYC feedback as a PDF risk assessment report and returns the path of
 * the written file. GenerateKYCReport uses the DBCustAllocSim helper built in the constructor to
 * get the customer name, the latest feedback id and that feedback's details table. It binds the
 * table as DataSet1 to "Risk Assessment.rdlc" with a CustomerName parameter, renders a PDF and
 * writes it under sReportPath. The finally block closes the file and disposes the table.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Reporting.WebForms;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.CustAllocSimulation
{
    internal class KYCReport
    {
        Logger oLogger = null;
        /// <summary>
        /// Created once per instance and reused across calls, unlike the FX and payment reports,
        /// which build a DBCustAllocSim per call.
        /// </summary>
        DBCustAllocSim oDB = null;

        // constructor
        public KYCReport(Logger oLogger1)
        {
            // assign param
            oLogger = oLogger1;
            oDB = new DBCustAllocSim(oLogger);
        }

        /// <summary>
        /// Returns the full path of the PDF. Failures propagate to the caller after the stream and
        /// table are released.
        /// </summary>
        internal string GenerateKYCReport(string sCustomerId, string sReportPath, string sRDLCPath)
        {
            DataTable dtKYC = null;
            string sFeedbackId = null;


            string sCustomerName = null;
            string path = null;
            ReportDataSource dsFeedback = null;
            ReportViewer viewer = null;

            Warning[] warnings = null;
            string[] streamIds = null;
            string mimeType = string.Empty;
            string encoding = string.Empty;
            string extension = string.Empty;
            byte[] bytes = null;
            FileStream fs = null;
            ReportParameter ReportCustomerName;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                sCustomerName = oDB.DB_GetCustomerName(sCustomerId);
                // The id is passed straight to the details query below with no check, so the
                // report reflects only the most recent feedback.
                sFeedbackId = oDB.DB_GetLatestFeedbackId(sCustomerId);
                dtKYC = oDB.DB_GetKYCFeedbackDetails(sFeedbackId);

                viewer = new ReportViewer();
                // Unlike the other reports there is no empty-table default: whatever the details
                // query returned is bound as is.
                dsFeedback = new ReportDataSource("DataSet1", dtKYC);

                viewer.ProcessingMode = ProcessingMode.Local;
                viewer.LocalReport.ReportPath = Path.Combine(sRDLCPath, "Risk Assessment.rdlc");
                viewer.LocalReport.DataSources.Clear();
                viewer.LocalReport.DataSources.Add(dsFeedback);

                ReportCustomerName = new ReportParameter("CustomerName", sCustomerName);
                viewer.LocalReport.SetParameters(new ReportParameter[] { ReportCustomerName });
                
                // Variables
                string deviceInfo = "<DeviceInfo><OutputFormat>PDF</OutputFormat><PageWidth>13.15in</PageWidth><PageHeight>9in</PageHeight><MarginTop>0.5in</MarginTop><MarginLeft>0.1in</MarginLeft><MarginRight>0.1in</MarginRight><MarginBottom>0.5in</MarginBottom></DeviceInfo>";
                bytes = viewer.LocalReport.Render("PDF", deviceInfo, out mimeType, out encoding, out extension, out streamIds, out warnings);
                // Same naming scheme as the other reports, with colons and spaces in the date-time
                // replaced by underscores and the "_RiskProfileReport_" tag.
                path = Path.Combine(sReportPath, sCustomerId + "_RiskProfileReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                oLogger.LogInformationMessage(path);
                fs = new FileStream(path, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
                
                return path;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Disposing here closes the PDF before the caller gets the path. The stream is
                // null if the failure came before it was opened.
                if (fs != null)
                {
                    fs.Dispose();
                }
                // dtKYC is null when the failure happened before the details query returned.
                if (dtKYC != null)
                {
                    dtKYC.Dispose();
                }

                viewer = null;
                sFeedbackId = null;
                warnings = null;
                streamIds = null;
                mimeType = null;
                encoding = null;
                extension = null;
                path = null;
                bytes = null;
                dsFeedback = null;
                ReportCustomerName = null;
                sCustomerName = null;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
