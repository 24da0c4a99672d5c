/*
 * Describes one fixed-width field: where its value comes from, its width, its numeric split, its
 * format, its padding and its position. The position is set by sequence, ascending from left.
 */
namespace PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure
{
    public class FieldSchema
    {
        public string fieldName { get; set; }
        public string fieldDescription { get; set; }
        public string dataType { get; set; }
        public string dbDataType { get; set; }
        public fieldValueType fieldValueType { get; set; }
        public int totalLength { get; set; }
        public string dataFormat { get; set; }
        public int integralLength { get; set; }
        public int fractionalLength { get; set; }
        public padDirection paddingDirection { get; set; }
        public string paddingCharacter { get; set; }
        public string defaultValue { get; set; }
        public int sequence { get; set; }
        /// <summary>
        /// Working slot overwritten for every record. When reading, it holds the raw slice and then
        /// the interpreted text; when writing, it holds the value to format.
        /// </summary>
        public string data { get; set; }
        public string Misc1 { get; set; }
        public string Misc2 { get; set; }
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
