using System;
using System.Data;
using System.IO;
using Microsoft.Reporting.WebForms;

namespace PelroRio.Services.ReportWrapper
{
    /// <summary>
    /// Renders the reports of an extract as PDF files in the template's output folder: one file a report that is on,
    /// named after the local file and the report's ID, by the local report engine (the report's ID names its
    /// definition). The control summary, breakdown and unsuccessful reports take the template (their report type)
    /// and entity; the exception and e-matching reports also take their rows.
    /// </summary>
    public class GenerateReport
    {
        /// <summary>"SUCCESS" once every report is written, else the error's message.</summary>
        public string GeneratePDFRports(string EntityId, string Template, string OutPutDocumentPath, string ControlSummaryReportID,
            string BreakdownAmountReportID, string UnsuccesfulReportID, string LocalFileName, string TargetFieldForReport,
            bool ShowExceptionReport, DataTable dtExceptionReport, string ExceptionReportID, bool ShowBreakdownAmountReport,
            bool ShowControlSummaryReport, bool ShowEMatchingReport, DataTable dtEMatchingReport, string EMatchingReportID)
        {
            try
            {
                if (ShowControlSummaryReport) Render(ControlSummaryReportID, EntityId, Template, TargetFieldForReport, OutPutDocumentPath, LocalFileName, null);
                if (ShowBreakdownAmountReport) Render(BreakdownAmountReportID, EntityId, Template, TargetFieldForReport, OutPutDocumentPath, LocalFileName, null);
                if (!string.IsNullOrEmpty(UnsuccesfulReportID)) Render(UnsuccesfulReportID, EntityId, Template, TargetFieldForReport, OutPutDocumentPath, LocalFileName, null);
                if (ShowExceptionReport) Render(ExceptionReportID, EntityId, Template, TargetFieldForReport, OutPutDocumentPath, LocalFileName, dtExceptionReport);
                if (ShowEMatchingReport) Render(EMatchingReportID, EntityId, Template, TargetFieldForReport, OutPutDocumentPath, LocalFileName, dtEMatchingReport);
                return "SUCCESS";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        private static void Render(string reportId, string entityId, string template, string targetField, string folder, string localFileName, DataTable rows)
        {
            var report = new LocalReport { ReportEmbeddedResource = reportId };
            report.SetParameters(new[] { new ReportParameter("EntityId", entityId), new ReportParameter("ReportType", template), new ReportParameter("TargetField", targetField) });
            if (rows != null) report.DataSources.Add(new ReportDataSource("dt", rows));
            byte[] pdf = report.Render("PDF", null, out _, out _, out _, out _, out _);
            File.WriteAllBytes(Path.Combine(folder, Path.GetFileNameWithoutExtension(localFileName) + "_" + reportId + ".pdf"), pdf);
        }
    }
}
