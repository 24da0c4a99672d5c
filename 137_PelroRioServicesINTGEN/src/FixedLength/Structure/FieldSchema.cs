/*
 * Describes one fixed-width field: its position (sequence), its width (totalLength), how to pad
 * and interpret it, and the column it becomes.
 */
namespace PelroRio.Services.INTGEN.FixedLength.Structure
{
    public class FieldSchema
    {
        public string fieldName { get; set; }
        public string fieldDescription { get; set; }
        public string dataType { get; set; }
        public string dbDataType { get; set; }
        public fieldValueType fieldValueType { get; set; }
        /// <summary>
        /// Number of characters taken from the record; each field's start is the running sum of the
        /// earlier fields' lengths.
        /// </summary>
        public int totalLength { get; set; }
        public string dataFormat { get; set; }
        public int integralLength { get; set; }
        public int fractionalLength { get; set; }
        public padDirection paddingDirection { get; set; }
        public string paddingCharacter { get; set; }

        public string defaultValue { get; set; }

        public int sequence { get; set; }

        /// <summary>
        /// Overwritten for every parsed record, first with the raw slice and then with the
        /// interpreted value.
        /// </summary>
        public string  data { get; set; }

        public string HashField { get; set; }

        public string ExtractionField { get; set; }
        public string Misc3 { get; set; }
        public string Misc4 { get; set; }
        public string Misc5 { get; set; }
        public string Misc6 { get; set; }
        public string Misc7 { get; set; }
        public string Misc8 { get; set; }
        public string Misc9 { get; set; }
        public string Misc10 { get; set; }

    }

}
