// Replacement for Microsoft.Reporting.WebForms' ReportViewer: here only the holder of a local report.
namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport();
        }

        public LocalReport LocalReport { get; private set; }

        public ProcessingMode ProcessingMode { get; set; }

        public bool ShowReportBody { get; set; }

        /// <summary>Drops the local report (its definition, data sources and parameters) for a new one.</summary>
        public void Reset()
        {
            LocalReport = new LocalReport();
        }
    }
}
