/*
 * Builds one customer's upcoming-events report as a PDF file and returns the file's path. The
 * method looks up the customer name and event rows through DBCustAllocSim, binds the rows to a
 * local RDLC template, renders it to PDF and writes the bytes into the report folder. The logger
 * given to the constructor is passed on to the database helper and marks the start and end of each
 * call.
 */
using System;
using System.IO;
using Microsoft.Reporting.WebForms;
using PelroRio.NDLib.Core.Com;
using System.Data;

namespace PelroRio.Services.CustAllocSimulation
{
    internal class UpcomingEvents
    {
        PelroRio.NDLib.Core.Com.Logger oLogger;

        public UpcomingEvents(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        internal string GenerateUpcomingEvents(string sCustomerId, string sReportPath, string sRDLCPath, string sDateType)
        {
            string[] streams = null; string mimeType = null; string encoding = null; string filenameExtension = null; string sCustomerName = null; Warning[] warnings = null; byte[] bytes = null; ReportViewer rv = null; string sdeviceInfo = null; string sPath = null;
            ReportDataSource rds = null; DataTable dt = null;string sFromDate;string sToDate; FileStream fs = null;ReportParameter rp = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DBCustAllocSim oDB = new DBCustAllocSim(oLogger);

                dt = new DataTable();

                sCustomerName = oDB.DB_GetCustomerName(sCustomerId);

                // Any sDateType other than "ALL", in any letter case, starts the range on the
                // first day of the current month. "ALL" starts it at a fixed early date so that
                // all history is included. A null sDateType throws here.
                if(!sDateType.ToUpper().Equals("ALL"))
                {   
                sFromDate = Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
                }
                else
                {
                    sFromDate = "01-Jan-1900";
                }

                sToDate = Core_Date.PelroRioCurrentDate();

                dt = oDB.DB_GetUpcomingEventDetails(sCustomerId, sDateType, sFromDate, sToDate);

                rv = new ReportViewer();

                // The data source name "DataSet1" and the parameter name "CustomerName" below must
                // match the names the template expects.
                rds = new ReportDataSource("DataSet1", dt);

                rv.ProcessingMode = ProcessingMode.Local;

                rv.LocalReport.ReportPath = Path.Combine(sRDLCPath, @"Upcoming Events.rdlc");
                rv.LocalReport.DataSources.Clear();
                rv.LocalReport.DataSources.Add(rds);

                rp = new ReportParameter("CustomerName", sCustomerName);

                rv.LocalReport.SetParameters(new ReportParameter[] { rp });

                // The report is rendered on a 13.15 by 9 inch landscape page with narrow side
                // margins.
                sdeviceInfo =
			        	@"<DeviceInfo>" +
				        "<OutputFormat>PDF</OutputFormat>" +
				        "<PageWidth>13.15in</PageWidth>" +
				        "<PageHeight>9in</PageHeight>" +
				        "<MarginTop>0.5in</MarginTop>" +
				        "<MarginLeft>0.1in</MarginLeft>" +
				        "<MarginRight>0.1in</MarginRight>" +
				        "<MarginBottom>0.5in</MarginBottom>" +
			        	"</DeviceInfo>";
                bytes = rv.LocalReport.Render("PDF", sdeviceInfo, out mimeType, out encoding, out filenameExtension, out streams, out warnings);

                // The file name is the customer id, "_UpcomingEventsReport_" and the current
                // timestamp, with colons and spaces turned into underscores so the name is valid
                // on the file system. FileMode.Create overwrites any existing file with the same
                // name.
                sPath = Path.Combine(sReportPath, sCustomerId + "_UpcomingEventsReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");

                oLogger.LogInformationMessage(sPath);
                fs = new FileStream(sPath, FileMode.Create);
                fs.Write(bytes, 0, bytes.Length);
                bytes = null;
                return sPath;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // This block runs both on success and when an exception is rethrown. Disposing fs
                // closes the file so that the written PDF is flushed to disk.
                streams = null; mimeType = null; encoding = null; filenameExtension = null; sCustomerName = null; warnings = null; bytes = null; sPath = null;
                sCustomerName = null; sFromDate = null; sToDate = null; rp = null; rv = null; dt = null; rds = null;;
                if (fs != null)
                {
                    fs.Dispose();
                }
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
