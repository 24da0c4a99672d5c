/*
 * Carries a table bookmark's name, type and ID together with its table styling. The styling covers
 * borders and rounded corners, column header colours and fonts, plain and alternating row colours,
 * body font, alignment and widths. Every member is a string, including ones BMMGetDBGFDTable
 * declares as int, so values need no numeric format to deserialize. No [DataMember] sets Order, so
 * members are written alphabetically and moving declarations around leaves the XML unchanged.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDNameTable")]
    public class BMMGetDBGFDNameTable
    {
        //bf
        [DataMember]
        public string Bookmark_Name { get; set; }

        [DataMember]
        public string Bookmark_Type { get; set; }

        /// <summary>
        /// A string here while BMMGetDBGFDTable uses int. If the element is absent this reads as
        /// null rather than 0.
        /// </summary>
        [DataMember]
        public string Bookmark_ID { get; set; }

        //t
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
        /// tAlternetColumnGroup and the numbered colours tRowAlternetBackColor1/2 and
        /// tRowAlternetForeColor1/2 are separate members. Nothing in this class requires them to be
        /// sent together with this one.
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

        [DataMember]
        public string tColumnHeaderFontSize { get; set; }

        /// <summary>
        /// Property names become the XML element names because no Name is given in [DataMember].
        /// Renaming a property such as this one therefore changes the contract peers see.
        /// </summary>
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
