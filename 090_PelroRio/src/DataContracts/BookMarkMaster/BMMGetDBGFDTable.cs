/*
 * Carries a table bookmark with its styling and a verification and rejection record. It declares
 * the same table members as BMMGetDBGFDNameTable, but types the ID, the tIs members, border size,
 * corner radius and tAlternetColumnGroup as int. Colours, fonts and widths stay strings. No member
 * sets Order, so they serialize alphabetically and declaration order has no effect on the XML.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDTable")]
    public class BMMGetDBGFDTable
    {
        //bf
        [DataMember]
        public string Bookmark_Name { get; set; }

        [DataMember]
        public string Bookmark_Type { get; set; }

        /// <summary>
        /// An int, so an absent element deserializes as 0. A non-numeric value in the XML fails
        /// deserialization instead of passing through as text, as it would in BMMGetDBGFDNameTable.
        /// </summary>
        [DataMember]
        public int Bookmark_ID { get; set; }

        //t
        [DataMember]
        public int tIsTableBorderVisible { get; set; }

        [DataMember]
        public int tTableBorderSize { get; set; }

        [DataMember]
        public string tTableBorderStyle { get; set; }

        [DataMember]
        public string tTableBorderColor { get; set; }

        /// <summary>
        /// tIsRoundedCorner and tRoundedCornerRadious are independent ints. This class does not tie
        /// the radius to the corner member.
        /// </summary>
        [DataMember]
        public int tIsRoundedCorner { get; set; }

        [DataMember]
        public int tRoundedCornerRadious { get; set; }

        [DataMember]
        public string tTableBorderOutlineStyle { get; set; }

        [DataMember]
        public int tIsColumnHeaderVisible { get; set; }

        [DataMember]
        public string tColumnHeaderBackColor { get; set; }

        [DataMember]
        public string tColumnHeaderForeColor { get; set; }

        [DataMember]
        public string tRowBackColor { get; set; }

        [DataMember]
        public string tRowForeColor { get; set; }

        [DataMember]
        public int tIsTableRowColorAlternet { get; set; }

        [DataMember]
        public int tAlternetColumnGroup { get; set; }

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

        //UDF
        [DataMember]
        public string Verified_YN { get; set; }

        /// <summary>
        /// Nullable DateTime, so an unset time is sent as nil and reads back as null rather than
        /// DateTime.MinValue. Rejected_At follows the same rule.
        /// </summary>
        [DataMember]
        public DateTime? Verified_At { get; set; }

        [DataMember]
        public string Verified_BY { get; set; }

        [DataMember]
        public string Rejected_YN { get; set; }

        [DataMember]
        public DateTime? Rejected_At { get; set; }

        [DataMember]
        public string Rejected_BY { get; set; }

    }
}
