/*
 * Plain holder of report identifiers and a target field name, attached to footer schemas; it has
 * no behaviour of its own.
 */
namespace PelroRio.Services.INTGEN.FixedLength.Structure
{
	public class Report
	{
		public string ControlSummaryReportID { get; set; }

		public string BreakdownAmountReportID { get; set; }

		public string UnsuccesfulReportID { get; set; }

		public string ExceptionReportID { get; set; }

		public string EMatchingReportID { get; set; }

		public string TargetFieldForReport { get; set; }
	}
}
