/*
 * Gathers chart, table, image and text settings side by side in one flat contract, plus a bookmark
 * type. It repeats the chart members of BMMGetDDBGFDGraph except that contract's two value-type
 * settings, and it repeats every member of BMMGetDDBGFDTable, BMMGetDDBGFDImage and
 * BMMGetDDBGFDText. A second class, BMMGetDDBGFDNameGraph, repeats only the chart members. Neither
 * class has logic: a serializer or caller fills them and other code reads them. Each class has its
 * own namespace and its own member ordering, so a payload of one does not bind to another even
 * where the property names match.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// No member sets an Order, so the serializer writes them alphabetically by name. The way image
    /// and text members are interleaved among the table members in this source therefore does not
    /// carry through to the output.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDName")]
    public class BMMGetDDBGFDName
    {
        /// <summary>
        /// This is the only member not shared with the other contracts. It is a plain string, and
        /// nothing in this class ties which of the g, t, i or txt groups are filled to its value.
        /// </summary>
        [DataMember]
        public string BFD_Bookmark_Type { get; set; }
        /// <summary>
        /// The chart members from here through gYasisLableFormat match those of BMMGetDDBGFDGraph
        /// by name and type. gXasisValueType and gYasisValueType are absent, so this contract
        /// cannot carry those two settings.
        /// </summary>
        [DataMember]
        public string gGraphType { get; set; }
        [DataMember]
        public string gHeight { get; set; }
        [DataMember]
        public string gWidth { get; set; }
        /// <summary>
        /// Height and width are strings, so their units and numeric form are whatever the sender
        /// writes, and nothing here checks them.
        /// </summary>
        [DataMember]
        public string gGraphPaletteColor { get; set; }
        [DataMember]
        public string gIsLegend { get; set; }
        [DataMember]
        public string gLegendPosition { get; set; }
        [DataMember]
        public string gLegendStringAlignment { get; set; }
        [DataMember]
        public string gIsCombinational { get; set; }
        [DataMember]
        public string gCombinationalColIndex { get; set; }
        [DataMember]
        public string gCombinationalChangedType { get; set; }
        [DataMember]
        public string gIsGradiant { get; set; }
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
        public string gIsAxixStartingFromOrigin { get; set; }
        [DataMember]
        public string gIsSeriesValueShownAsLable { get; set; }
        [DataMember]
        public string gSeriesLableStyleControl { get; set; }
        [DataMember]
        public string gSeriesLableStyle { get; set; }
        [DataMember]
        public string gSeriesDrawingStyleControl { get; set; }
        [DataMember]
        public string gSeriesDrawingStyle { get; set; }
        [DataMember]
        public string gPieDntRadious { get; set; }
        [DataMember]
        public string gIs3D { get; set; }
        [DataMember]
        public string g3DAngle { get; set; }
        [DataMember]
        public string g3DRoatation { get; set; }
        [DataMember]
        public string gIsExploded { get; set; }
        [DataMember]
        public string gExplodedPoints { get; set; }
        [DataMember]
        public string gXAxisLable { get; set; }
        [DataMember]
        public string gYAxisLable { get; set; }
        [DataMember]
        public string gIsAppendCurrencyToLabel { get; set; }
        [DataMember]
        public string gAppendCurrency { get; set; }
        [DataMember]
        public string gIsXAxisMajorGridEnabled { get; set; }
        [DataMember]
        public string gIsYAxisMajorGridEnabled { get; set; }
        [DataMember]
        public string gIsXAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public string gIsYAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public string gIsXAxisIntervalAuto { get; set; }
        [DataMember]
        public string gIsYAxisIntervalAuto { get; set; }
        [DataMember]
        public string gXAxisIntervalMode { get; set; }
        [DataMember]
        public string gYAxisIntervalMode { get; set; }
        [DataMember]
        public string gXAxisIntervalValue { get; set; }
        [DataMember]
        public string gYAxisIntervalValue { get; set; }
        [DataMember]
        public string gIsVisbleGhraphTitle { get; set; }
        [DataMember]
        public string gGhraphTitle { get; set; }
        [DataMember]
        public string gMarkerStyle { get; set; }
        [DataMember]
        public string gMarkerBorderWidth { get; set; }
        [DataMember]
        public string gMarkerStep { get; set; }
        [DataMember]
        public string gXasisLableFormat { get; set; }
        [DataMember]
        public string gYasisLableFormat { get; set; }
        /// <summary>
        /// Table members start here and run through tColumnHeaderTextDecoration, with image and
        /// text members interleaved further down. Taken together, they match BMMGetDDBGFDTable
        /// member for member.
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
        /// <summary>
        /// In the table group the font size is a string, while txtFontSize below is a double, so
        /// moving a value between the two groups needs a conversion.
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
        [DataMember]
        public string tColumnAlignment { get; set; }
        [DataMember]
        public string tColumnWidth { get; set; }
        /// <summary>
        /// These are the image members. iImageType, the sixth member of BMMGetDDBGFDImage, is
        /// declared further down but still serializes in its alphabetical place among them.
        /// </summary>
        [DataMember]
        public string iHeght { get; set; }
        [DataMember]
        public string iWidth { get; set; }
        [DataMember]
        public string iExtension { get; set; }
        [DataMember]
        public string iPath { get; set; }
        [DataMember]
        public string iType { get; set; }
        /// <summary>
        /// In BMMGetDDBGFDText, txtText is pinned to Order 1. Here it has no Order, so its position
        /// in the serialized output follows alphabetical sorting instead.
        /// </summary>
        [DataMember]
        public string txtText { get; set; }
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
        [DataMember]
        public string iImageType { get; set; }
        /// <summary>
        /// The text members continue here, apart from txtText, but the split has no effect on
        /// serialization order because none of these members set Order.
        /// </summary>
        [DataMember]
        public string txtFontName { get; set; }
        /// <summary>
        /// Apart from txtParagraghLineSpacing, every other member of this class is a string, but
        /// this one is a double. An absent element deserializes to 0 rather than null, so an unset
        /// size cannot be told apart from one explicitly set to zero.
        /// </summary>
        [DataMember]
        public double txtFontSize { get; set; }
        /// <summary>
        /// This is also a double, so 0 is both its default and a value a sender might set on
        /// purpose.
        /// </summary>
        [DataMember]
        public double txtParagraghLineSpacing { get; set; }
        /// <summary>
        /// This is a string rather than a bool, as in the text contract, so any flag meaning
        /// depends on how the reader compares it.
        /// </summary>
        [DataMember]
        public string txtUseBookmarkBuilderFormatting { get; set; }
    }

    /// <summary>
    /// This class repeats only the chart members, under its own namespace and its own root name.
    /// XML written for BMMGetDDBGFDGraph or BMMGetDDBGFDName therefore does not bind to this class,
    /// even though the member element names match.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDNameGraph")]
    public class BMMGetDDBGFDNameGraph
    {
        /// <summary>
        /// The member set is the same as the chart part of BMMGetDDBGFDName, including the absence
        /// of the two value-type settings found in BMMGetDDBGFDGraph.
        /// </summary>
        [DataMember]
        public string gGraphType { get; set; }
        [DataMember]
        public string gHeight { get; set; }
        [DataMember]
        public string gWidth { get; set; }
        [DataMember]
        public string gGraphPaletteColor { get; set; }
        [DataMember]
        public string gIsLegend { get; set; }
        [DataMember]
        public string gLegendPosition { get; set; }
        [DataMember]
        public string gLegendStringAlignment { get; set; }
        [DataMember]
        public string gIsCombinational { get; set; }
        [DataMember]
        public string gCombinationalColIndex { get; set; }
        [DataMember]
        public string gCombinationalChangedType { get; set; }
        [DataMember]
        public string gIsGradiant { get; set; }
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
        public string gIsAxixStartingFromOrigin { get; set; }
        [DataMember]
        public string gIsSeriesValueShownAsLable { get; set; }
        [DataMember]
        public string gSeriesLableStyleControl { get; set; }
        [DataMember]
        public string gSeriesLableStyle { get; set; }
        [DataMember]
        public string gSeriesDrawingStyleControl { get; set; }
        [DataMember]
        public string gSeriesDrawingStyle { get; set; }
        [DataMember]
        public string gPieDntRadious { get; set; }
        [DataMember]
        public string gIs3D { get; set; }
        [DataMember]
        public string g3DAngle { get; set; }
        [DataMember]
        public string g3DRoatation { get; set; }
        [DataMember]
        public string gIsExploded { get; set; }
        [DataMember]
        public string gExplodedPoints { get; set; }
        [DataMember]
        public string gXAxisLable { get; set; }
        [DataMember]
        public string gYAxisLable { get; set; }
        [DataMember]
        public string gIsAppendCurrencyToLabel { get; set; }
        [DataMember]
        public string gAppendCurrency { get; set; }
        [DataMember]
        public string gIsXAxisMajorGridEnabled { get; set; }
        [DataMember]
        public string gIsYAxisMajorGridEnabled { get; set; }
        [DataMember]
        public string gIsXAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public string gIsYAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public string gIsXAxisIntervalAuto { get; set; }
        [DataMember]
        public string gIsYAxisIntervalAuto { get; set; }
        [DataMember]
        public string gXAxisIntervalMode { get; set; }
        [DataMember]
        public string gYAxisIntervalMode { get; set; }
        [DataMember]
        public string gXAxisIntervalValue { get; set; }
        [DataMember]
        public string gYAxisIntervalValue { get; set; }
        [DataMember]
        public string gIsVisbleGhraphTitle { get; set; }
        [DataMember]
        public string gGhraphTitle { get; set; }
        [DataMember]
        public string gMarkerStyle { get; set; }
        [DataMember]
        public string gMarkerBorderWidth { get; set; }
        [DataMember]
        public string gMarkerStep { get; set; }
        [DataMember]
        public string gXasisLableFormat { get; set; }
        /// <summary>
        /// Like every member here, this is a string with no initializer, so it stays null until a
        /// serializer or caller assigns it.
        /// </summary>
        [DataMember]
        public string gYasisLableFormat { get; set; }
    }
}
