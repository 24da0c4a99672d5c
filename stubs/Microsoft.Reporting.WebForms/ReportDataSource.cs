// Replacement for Microsoft.Reporting.WebForms' ReportDataSource: a data set of the report, by the name the report
// definition gives it, and its rows (a DataTable or a sequence of objects).
namespace Microsoft.Reporting.WebForms
{
    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
