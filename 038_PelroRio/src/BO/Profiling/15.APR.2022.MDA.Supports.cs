/*
 * Parses comma-separated lines into MDARecord objects, each holding four trimmed fields. Parse
 * skips blank lines and keeps only lines that split into exactly four parts. It fails when any
 * non-blank line was not turned into a record, but still hands back the records it did parse.
 */
using System.Collections.Generic;

namespace PelroRio.BO.Profiling
{
    internal class ParsedMDAFile
    {
        internal ParsedMDAFile()
        {
        }

        /// <summary>
        /// Example: five lines, one blank, three with four fields and one with five give
        /// actualLineCount 4 and 3 records. It then returns false with the message Lines read from
        /// file = 5. Parsed record count = 3. records is never null on return.
        /// </summary>
        internal bool Parse(string[] dataLines, out List<MDARecord> records, out string responseMessage)
        {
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

            string[] dataParts;
            int actualLineCount = dataLines.Length;

            foreach (string dataLine in dataLines)
            {
                // A null entry in the array throws here from Trim, and whitespace-only lines count
                // as blank.
                if (string.IsNullOrEmpty(dataLine.Trim()))
                {
                    //lines which are empty are ignored.
                    actualLineCount--;
                    continue;
                }

                dataParts = dataLine.Split(',');

                if (dataParts.Length == 4)
                {
                    records.Add(new MDARecord(dataParts[0], dataParts[1], dataParts[2], dataParts[3]));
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

    internal class MDARecord
    {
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
