/*
 * Parses comma-separated lines into two-field MDCRecord objects by the same rules as the MDA
 * parser. Blank lines are skipped, and any non-blank line that does not split into exactly two
 * comma parts makes Parse return false.
 */
using System.Collections.Generic;

namespace PelroRio.BO.Profiling
{
    internal class ParsedMDCFile
    {
        internal ParsedMDCFile()
        {
        }

        internal bool Parse(string[] dataLines, out List<MDCRecord> records, out string responseMessage)
        {
            records = null;
            records = new List<MDCRecord>();

            if (dataLines == null)
            {
                responseMessage = "dataLines parameter should not be null!";
                return false;
            }

            if (dataLines.Length == 0)
            {
                responseMessage = "dataLines parameter should not be empty!";
                return false;
            }

            string[] dataParts;
            int actualLineCount = dataLines.Length;

            foreach (string dataLine in dataLines)
            {
                if (string.IsNullOrEmpty(dataLine.Trim()))
                {
                    //lines which are empty are ignored.
                    actualLineCount--;
                    continue;
                }

                dataParts = dataLine.Split(',');

                // A value that contains a comma yields three or more parts, so that line is not
                // parsed and the count check below fails.
                if (dataParts.Length == 2)
                {
                    records.Add(new MDCRecord(dataParts[0], dataParts[1]));
                }
            }

            if (actualLineCount != records.Count)
            {
                responseMessage = "Parsing errors occurred. Lines read from file = " + dataLines.Length.ToString() +
                                  ". Parsed record count = " + records.Count.ToString();

                return false;

            }


            responseMessage = string.Empty;
            return true;
        }

    }

    internal class MDCRecord
    {
        public MDCRecord(string field1, string field2)

        {
            Field1 = field1.Trim();
            Field2 = field2.Trim();

            // Works on the untrimmed field2 and is case-sensitive. For example, ' ROLE Admin'
            // becomes 'Admin' and 'Rol Finance' becomes 'Finance'. 'Role' is removed even without
            // a following space, so 'RoleAdmin' becomes 'Admin'.
            DerivedGroupID = field2.Replace("ROLE ", "").Replace("Role", "").Replace("ROL ", "").Replace("Rol ", "").Trim();

        }

        internal string Field1 { get; }
        internal string Field2 { get; }
        internal string DerivedGroupID { get; }

    }

}
