// Replacement for Microsoft Report Viewer's local report (Microsoft.Reporting.WebForms.LocalReport), which can't be had
// here: no RDLC renderer is rebuilt. It keeps what the code sets (the report definition's path or resource name, the
// data sources, the parameters) and its Render answers a plain UTF-8 text document built from them, in any format asked
// for: the report's name and format, each parameter as name=value, then each data source with its column names and its
// rows, one line a row, values tab-separated (invariant culture). A definition given by path must exist, as it must for
// the real renderer; its layout is not read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    public class LocalReport
    {
        private readonly List<ReportParameter> _parameters = new List<ReportParameter>();

        public string ReportPath { get; set; }

        public string ReportEmbeddedResource { get; set; }

        public bool EnableExternalImages { get; set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        /// <summary>Sets the parameters' values; one set again by name takes the new value.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                _parameters.RemoveAll(p => p.Name == parameter.Name);
                _parameters.Add(parameter);
            }
        }

        public void Refresh()
        {
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            string report = ReportPath ?? ReportEmbeddedResource;
            if (string.IsNullOrEmpty(report))
            {
                throw new InvalidOperationException("The report definition for the local report has not been specified.");
            }
            if (ReportPath != null && !File.Exists(ReportPath))
            {
                throw new FileNotFoundException("The report definition could not be found: " + ReportPath, ReportPath);
            }

            var text = new StringBuilder();
            text.AppendLine("Report: " + Path.GetFileName(report) + " (" + format + ")");
            foreach (ReportParameter parameter in _parameters)
            {
                text.AppendLine(parameter.Name + "=" + parameter.Value);
            }
            foreach (ReportDataSource source in DataSources)
            {
                text.AppendLine("DataSet " + source.Name);
                if (source.Value is DataTable table)
                {
                    text.AppendLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                    foreach (DataRow row in table.Rows)
                    {
                        text.AppendLine(string.Join("\t", row.ItemArray.Select(Format)));
                    }
                }
                else if (source.Value is IEnumerable items)
                {
                    foreach (object item in items)
                    {
                        text.AppendLine(string.Join("\t", item.GetType().GetProperties().Select(p => p.Name + "=" + Format(p.GetValue(item)))));
                    }
                }
            }

            mimeType = "text/plain";
            encoding = "utf-8";
            fileNameExtension = "txt";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        private static string Format(object value)
        {
            return Convert.ToString(value is DBNull ? null : value, CultureInfo.InvariantCulture);
        }
    }
}
