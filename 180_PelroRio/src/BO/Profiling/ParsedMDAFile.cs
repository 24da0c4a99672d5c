using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroRio.BO.Profiling
{
    /// <summary>
    /// MDA Data csv file contains comma seperated lines. Every line will contain fixed fields.
    /// This class parses that file into list of DTO objects by calling Parse function.
    /// </summary>
    internal class ParsedMDAFile
    {
        internal ParsedMDAFile()
        {
        }

        /// <summary>
        /// Method parses raw data of csv file as DTO objects
        /// </summary>
        /// <param name="dataLines">Raw Data of csv file</param>
        /// <param name="records">list of DTO Objects to be returned</param>
        /// <param name="responseMessage">Any error message</param>
        /// <returns>parsing success or failure</returns>
        internal bool Parse(string[] dataLines, out List<MDARecord> records, out string responseMessage)
        {
            // The list is created before any early return, so callers always get a non-null,
            // possibly empty, list even when parsing fails.
            records = null;
            records = new List<MDARecord>();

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

            string[] stringSeparators = new string[] { "," };

            string[] lineFields;                       // to store array of string read from each line of csv file
            int originalLineCount = dataLines.Length;  // number of string read from csv file

            foreach (string str in dataLines)
            {
                // A null element in dataLines throws here, since Trim is called before the
                // emptiness check.
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    // Blank or whitespace-only lines are dropped from the expected count, so they
                    // never count as parse failures.
                    originalLineCount--;
                    continue;
                }

                lineFields = str.Split(stringSeparators, StringSplitOptions.None);
                // Lines with any field count other than four are silently skipped; the mismatch
                // shows up only in the count check below. A quoted comma inside a field also
                // changes the count, because Split does no quote handling.
                if (lineFields.Length == 4)
                    records.Add(new MDARecord(lineFields[0], lineFields[1], lineFields[2], lineFields[3]));

            }
            // Success requires every non-blank line to have produced a record. Example: 10 lines
            // with 2 blank and 1 malformed give 8 expected and 7 parsed, so the result is false
            // while the 7 records are still returned.
            if (originalLineCount != records.Count)
            {
                // The message reports the raw line count including blank lines, so it can differ
                // from the count actually compared above.
                responseMessage = "Parsing errors occurred. Lines read from file = " +
                                 dataLines.Length.ToString() + ". Parsed record count = " + records.Count.ToString();
                return false;
            }
            else
            {
                responseMessage = string.Empty;
                return true;
            }
        }
    }

    /// <summary>
    /// DTO object that is used to store data of each line
    /// </summary>
    internal class MDARecord
    {
        /// <summary>
        /// Each field is trimmed of surrounding whitespace; all four arguments must be non-null.
        /// </summary>
        public MDARecord(string field1, string field2, string field3, string field4)
        {
            UserCode = field1.Trim();
            SetCode = field2.Trim();
            Attribute = field3.Trim();
            AttributeValue = field4.Trim();
        }

        internal string UserCode { get; }
        internal string SetCode { get; }
        internal string Attribute { get; }
        internal string AttributeValue { get; }
    }
}
