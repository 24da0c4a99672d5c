using System;
using System.Collections.Generic;
using System.Linq;

namespace PelroRio.BO.Profiling
{
    /// <summary>
    /// MDC Data csv file contains comma seperated lines. Every line will contain fixed fields.
    /// This class parses that file into list of DTO objects by calling Parse function.
    /// </summary>
    internal class ParsedMDCFile
    {
        internal ParsedMDCFile()
        {
        }
        /// <summary>
        /// Method parses raw data of csv file as DTO objects
        /// </summary>
        /// <param name="dataLines">Raw Data of csv file</param>
        /// <param name="records">list of DTO Objects to be returned</param>
        /// <param name="responseMessage">Any error message</param>
        /// <returns>parsing success or failure</returns>
        internal bool Parse(string[] dataLines, out List<MDCRecord> records, out string responseMessage)
        {
            // The list is created before any early return, so callers always get a non-null,
            // possibly empty, list even when parsing fails.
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

            string[] stringSeparators = new string[] { ";" };

            string[] lineFields;                       // to store array of string read from each line of csv file
            int originalLineCount = dataLines.Length;  // number of string read from csv file

            foreach (string str in dataLines)
            {
                // A null element in dataLines throws here, since Trim is called before the
                // emptiness check.
                if (string.IsNullOrEmpty(str.Trim()))
                {
                    originalLineCount--;
                    continue;
                }

                lineFields = str.Split(stringSeparators, StringSplitOptions.None);
                // Only lines with exactly 39 semicolon-separated fields are accepted, which is 38
                // separators. Just four of those fields are kept, at indexes 38, 28, 22 and 15, so
                // any change to the file layout must update both the count and the indexes.
                if (lineFields.Length == 39)
                    records.Add(new MDCRecord(lineFields[38], lineFields[28], lineFields[22], lineFields[15]));

            }
            // Success requires every non-blank line to have produced a record. Example: 5
            // non-blank lines with one having 38 fields give 5 expected and 4 parsed, so the
            // result is false.
            if (originalLineCount != records.Count)
            {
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
    /// DTO object that is used to store data of each line of MDC
    /// </summary>
    internal class MDCRecord
    {
        /// <summary>
        /// The constructor argument order (STRATEGY, FIX_DATE, INSTRUMENT, FXNG_VALUE) matches the
        /// indexes passed by Parse (38, 28, 22, 15); keep the two in step.
        /// </summary>
        public MDCRecord(string STRATEGY, string FIX_DATE, string INSTRUMENT, string FXNG_VALUE)
        {
            STRATEGY1 = STRATEGY.Trim();
            FIX_DATE1 = FIX_DATE.Trim();
            INSTRUMENT1 = INSTRUMENT.Trim();
            FXNG_VALUE1 = FXNG_VALUE.Trim();
        }

        internal string STRATEGY1 { get; }
        internal string FIX_DATE1 { get; }
        internal string INSTRUMENT1 { get; }
        internal string FXNG_VALUE1 { get; }
    }
}
