/*
 * Bundles the table styling values for a data contract: border, corner, header, row colours with
 * alternation, fonts, widths and header text, every one passed as a string with no parsing or
 * checking here. With no Order set, DataContractSerializer writes the members alphabetically
 * rather than in declaration order, so moving a property in this file does not change the XML.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// The contract namespace is part of the XML element identity; changing it stops existing
    /// senders and receivers from matching this type.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDNameTable")]
    public class BMMGetDDBGFDNameTable
    {
        /// <summary>
        /// The tIs members are flags but stay strings, so whatever text the caller sends, including
        /// null, passes through unchanged.
        /// </summary>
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
        /// Each wire element name is taken verbatim from the property name, so renaming a property
        /// such as this one changes the element the other side must send.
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
