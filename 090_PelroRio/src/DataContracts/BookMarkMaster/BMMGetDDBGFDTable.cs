/*
 * Holds table formatting as strings serialized by property name: borders, rounded corners, header
 * and row colours, alternating row colours, fonts, alignment and widths. Nothing converts or
 * checks these values, so colours, sizes and flags stay text until a consumer parses them. Any
 * element missing from a payload deserializes as null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// BMMGetDDBGFDName has these same members with identical names and types, but under a
    /// different namespace and root name, so a payload written for one is not read as the other.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDTable")]
    public class BMMGetDDBGFDTable
    {
        [DataMember]
        public string tIsTableBorderVisible { get; set; }
        [DataMember]
        public string tTableBorderSize { get; set; }
        [DataMember]
        public string tTableBorderStyle { get; set; }
        [DataMember]
        public string tTableBorderColor { get; set; }
        [DataMember]
        public string tIsRoundedCorner { get; set; }
        [DataMember]
        public string tRoundedCornerRadious { get; set; }
        [DataMember]
        public string tTableBorderOutlineStyle { get; set; }
        [DataMember]
        public string tIsColumnHeaderVisible { get; set; }
        [DataMember]
        public string tColumnHeaderBackColor { get; set; }
        [DataMember]
        public string tColumnHeaderForeColor { get; set; }
        [DataMember]
        public string tRowBackColor { get; set; }
        [DataMember]
        public string tRowForeColor { get; set; }
        /// <summary>
        /// The alternating-row colours that follow are separate strings, and this contract neither
        /// requires them when this flag is set nor clears them when it is not.
        /// </summary>
        [DataMember]
        public string tIsTableRowColorAlternet { get; set; }
        [DataMember]
        public string tAlternetColumnGroup { get; set; }
        [DataMember]
        public string tRowAlternetBackColor1 { get; set; }
        [DataMember]
        public string tRowAlternetBackColor2 { get; set; }
        [DataMember]
        public string tRowAlternetForeColor1 { get; set; }
        [DataMember]
        public string tRowAlternetForeColor2 { get; set; }
        [DataMember]
        public string tFontSize { get; set; }
        [DataMember]
        public string tFontType { get; set; }
        [DataMember]
        public string tFontStyle { get; set; }
        [DataMember]
        public string tFontWeight { get; set; }
        [DataMember]
        public string tFontVariant { get; set; }
        [DataMember]
        public string tColumnAlignment { get; set; }
        [DataMember]
        public string tColumnWidth { get; set; }
        [DataMember]
        public string tTableWidth { get; set; }
        /// <summary>
        /// The header font settings are separate from the body font settings above, so each group
        /// has to be set on its own.
        /// </summary>
        [DataMember]
        public string tColumnHeaderFontSize { get; set; }
        [DataMember]
        public string tColumnHeadetFontType { get; set; }
        [DataMember]
        public string tColumnHeadetFontStyle { get; set; }
        [DataMember]
        public string tColumnHeadetFontWeight { get; set; }
        [DataMember]
        public string tColumnHeaderFontVariant { get; set; }
        [DataMember]
        public string tColumnHeaderTextDecoration { get; set; }
    }
}
