/*
 * Defines the serializable shapes that carry bookmark master data across the service boundary.
 * Each is marked DataContract with its own XML namespace, which keeps element names apart per
 * contract. Image bytes travel alone in ImageData, or together with a bookmark ID in InsertImage.
 * BMMGetData holds a bookmark's header fields, BMMGetDB a database name, and BMMGetSP a stored
 * procedure name with its database. BMMGetDBGFD is one flat record holding graph, table, image and
 * text format fields side by side, named like the columns the audit format query selects.
 */
#region "USING DIRECTIVES"
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
#endregion

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// Only members marked DataMember are serialized. A bare DataMember uses the property name as
    /// its element name.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMType")]
    public class ImageData
    {
        [DataMember]
        public byte[] iData { get; set; }
    }
    #region "BookmarkMaster Contracts"
    /// <summary>
    /// Header fields of one bookmark. The ID is numeric here, while the audit format query takes
    /// its bookmark ID as a string.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetData")]
    public class BMMGetData
    {
        [DataMember]
        public Int32 Bookmark_ID { get; set; }
        [DataMember]
        public string Bookmark_Name { get; set; }
        [DataMember]
        public string Bookmark_Code { get; set; }
        [DataMember]
        public string Bookmark_Type { get; set; }
        [DataMember]
        public string Bookmark_Sp_Parameter { get; set; }
        [DataMember]
        public string Bookmark_Created_By { get; set; }
        /// <summary>
        /// DateTime is a value type and this member is not required, so a message without this
        /// element yields the default DateTime rather than null.
        /// </summary>
        [DataMember]
        public DateTime Bookmark_Created_At { get; set; }
    }

    /// <summary>
    /// Both members set Order = 1, and members with equal order are sorted by name, so bookmarkID
    /// comes before bytearr on the wire.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/InsertImage")]
    public class InsertImage
    {
        /// <summary>
        /// IsRequired makes deserialization fail when this element is absent. The explicit Name
        /// keeps the wire name fixed even if the property is renamed.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true, Name = "bytearr")]
        public byte[] bytearr { get; set; }
        [DataMember(Order = 1, IsRequired = true, Name = "bookmarkID")]
        public int bookmarkID { get; set; }
    }
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDB")]
    public class BMMGetDB
    {
        [DataMember]
        public string DB { get; set; }
    }

    /// <summary>
    /// Pairs a stored procedure name with the database name it belongs to.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetSP")]
    public class BMMGetSP
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string DB { get; set; }
    }

    /// <summary>
    /// Holds every format kind at once, in the same g, t, i and txt column groups that the audit
    /// query selects. A record for one type still carries the fields of all the others.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFD")]
    public class BMMGetDBGFD
    {
        [DataMember]
        public string Bookmark_Name { get; set; }
        [DataMember]
        public string Bookmark_Type { get; set; }
        
        [DataMember]
        public int Bookmark_ID { get; set; }
        [DataMember]
        public string gGraphType { get; set; }
        /// <summary>
        /// Sizes and angles in this record use float, while the text font size and line spacing
        /// near the end use double.
        /// </summary>
        [DataMember]
        public float gHeight { get; set; }
        [DataMember]
        public float gWidth { get; set; }
        [DataMember]
        public string gGraphPaletteColor { get; set; }
        /// <summary>
        /// Yes/no settings such as this one are carried as int, not bool, so consumers compare them
        /// as numbers.
        /// </summary>
        [DataMember]
        public int gIsLegend { get; set; }
        [DataMember]
        public string gLegendPosition { get; set; }
        [DataMember]
        public string gLegendStringAlignment { get; set; }
        [DataMember]
        public int gIsCombinational { get; set; }
        [DataMember]
        public int gCombinationalColIndex { get; set; }
        [DataMember]
        public string gCombinationalChangedType { get; set; }
        [DataMember]
        public int gIsGradiant { get; set; }
        [DataMember]
        public string gGradiantStyle1 { get; set; }
        [DataMember]
        public string gGradiantStyle2 { get; set; }
        [DataMember]
        public string gGradinatStyleHexColorCode1 { get; set; }
        [DataMember]
        public string gGradinatStyleHexColorCode2 { get; set; }
        [DataMember]
        public string gGradinatStyle1HexColorCode1 { get; set; }
        [DataMember]
        public string gGradinatStyle1HexColorCode2 { get; set; }
        [DataMember]
        public string gGradinatStyle2HexColorCode1 { get; set; }
        [DataMember]
        public string gGradinatStyle2HexColorCode2 { get; set; }
        [DataMember]
        public int gIsAxixStartingFromOrigin { get; set; }
        [DataMember]
        public int gIsSeriesValueShownAsLable { get; set; }
        [DataMember]
        public string gSeriesLableStyleControl { get; set; }
        [DataMember]
        public string gSeriesLableStyle { get; set; }
        [DataMember]
        public string gSeriesDrawingStyleControl { get; set; }
        [DataMember]
        public string gSeriesDrawingStyle { get; set; }
        [DataMember]
        public float gPieDntRadious { get; set; }
        [DataMember]
        public int gIs3D { get; set; }
        [DataMember]
        public float g3DAngle { get; set; }
        [DataMember]
        public float g3DRoatation { get; set; }
        [DataMember]
        public int gIsExploded { get; set; }
        [DataMember]
        public string gExplodedPoints { get; set; }
        [DataMember]
        public string gXAxisLable { get; set; }
        [DataMember]
        public string gYAxisLable { get; set; }
        [DataMember]
        public int gIsAppendCurrencyToLabel { get; set; }
        [DataMember]
        public string gAppendCurrency { get; set; }
        [DataMember]
        public int gIsXAxisMajorGridEnabled { get; set; }
        [DataMember]
        public int gIsYAxisMajorGridEnabled { get; set; }
        [DataMember]
        public int gIsXAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public int gIsYAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public int gIsXAxisIntervalAuto { get; set; }
        [DataMember]
        public int gIsYAxisIntervalAuto { get; set; }
        [DataMember]
        public string gXAxisIntervalMode { get; set; }
        [DataMember]
        public string gYAxisIntervalMode { get; set; }
        /// <summary>
        /// Interval values are int, so a fractional interval cannot be carried.
        /// </summary>
        [DataMember]
        public int gXAxisIntervalValue { get; set; }
        [DataMember]
        public int gYAxisIntervalValue { get; set; }
        [DataMember]
        public int gIsVisbleGhraphTitle { get; set; }
        [DataMember]
        public string gGhraphTitle { get; set; }
        [DataMember]
        public string gMarkerStyle { get; set; }
        [DataMember]
        public int gMarkerBorderWidth { get; set; }
        [DataMember]
        public int gMarkerStep { get; set; }
        [DataMember]
        public string gXasisLableFormat { get; set; }
        [DataMember]
        public string gYasisLableFormat { get; set; }

        /// <summary>
        /// Table settings begin here. Border size and corner radius are int, while colors and
        /// styles are strings.
        /// </summary>
        [DataMember]
        public int tIsTableBorderVisible { get; set; }
        [DataMember]
        public int tTableBorderSize { get; set; }
        [DataMember]
        public string tTableBorderStyle { get; set; }
        [DataMember]
        public string tTableBorderColor { get; set; }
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
        /// <summary>
        /// Table font settings are all strings, including the size, so they pass through as text
        /// without numeric checks.
        /// </summary>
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

        /// <summary>
        /// Image size is int. The field name matches the iHeght column exactly, spelling included.
        /// </summary>
        [DataMember]
        public int iHeght { get; set; }
        [DataMember]
        public int iWidth { get; set; }
        [DataMember]
        public string iType { get; set; }
        [DataMember]
        public string iPath { get; set; }
        [DataMember]
        public string iExtension { get; set; }

        [DataMember]
        public string txtText { get; set; }


        [DataMember]
        public string tColumnAlignment { get; set; }
        [DataMember]
        public string tColumnWidth { get; set; }


        [DataMember]
        public string tTableWidth { get; set; }
        /// <summary>
        /// Column header font settings and text decoration are strings, following the same pattern
        /// as the table font fields above.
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
        [DataMember]
        public string iImageType { get; set; }
        [DataMember]
        public string txtFontName { get; set; }
        /// <summary>
        /// Text font size and line spacing are double. The builder formatting setting just below is
        /// a string, unlike the int flags elsewhere in this record.
        /// </summary>
        [DataMember]
        public double txtFontSize { get; set; }
        [DataMember]
        public double txtParagraghLineSpacing { get; set; }
        [DataMember]
        public string txtUseBookmarkBuilderFormatting { get; set; }
    }
    #endregion
}
