/*
 * Carries one flat set of bookmark settings covering every kind of bookmark: a type in
 * BFD_Bookmark_Type, then graph members (g prefix), table members (t), image members (i) and text
 * members (txt). All values are strings except txtFontSize and txtParagraghLineSpacing, which are
 * double, so settings such as gHeight or gIs3D arrive as text and pass deserialization without
 * format checks. No member sets Order, so the serializer writes them alphabetically. Unlike the
 * other BookMarkMaster contracts, it has no bookmark name or ID member.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// This namespace differs from every other BookMarkMaster contract, so XML written for this
    /// type cannot be read as any of them.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFD")]
    public class BMMGetDDBGFD
    {
        //bf

        [DataMember]
        public string BFD_Bookmark_Type { get; set; }

        //g

        [DataMember]
        public string gGraphType { get; set; }

        /// <summary>
        /// gHeight and gWidth are text here, so a value such as "300" or "" passes deserialization
        /// unchanged.
        /// </summary>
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

        /// <summary>
        /// gIsCombinational, gCombinationalColIndex and gCombinationalChangedType are independent
        /// strings. The contract does not require the index or changed type whenever the gIs member
        /// is sent.
        /// </summary>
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

        /// <summary>
        /// Six members follow that carry HexColorCode with Style, Style1 or Style2 in their names.
        /// Each is a separate element, so setting gGradinatStyleHexColorCode1 does not fill
        /// gGradinatStyle1HexColorCode1.
        /// </summary>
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

        /// <summary>
        /// g3DAngle and g3DRoatation have a digit after the g, so alphabetical ordering writes them
        /// before the g members named with letters.
        /// </summary>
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

        /// <summary>
        /// Interval mode and value come in X and Y pairs that are separate from the
        /// gIs...IntervalAuto members. Nothing here stops a value being sent alongside them.
        /// </summary>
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
        //t
        [DataMember]
        public string tIsTableBorderVisible { get; set; }

        /// <summary>
        /// The table members match BMMGetDBGFDNameTable only up to tColumnWidth. tTableWidth and
        /// the column header font and text decoration members have no counterpart here, so this
        /// type cannot carry them.
        /// </summary>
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
        //i

        [DataMember]
        public string iHeght { get; set; }

        /// <summary>
        /// Image sizes are strings here, as in BMMGetDBGFDNameImage, rather than the ints of
        /// BMMGetDBGFDImage.
        /// </summary>
        [DataMember]
        public string iWidth { get; set; }

        [DataMember]
        public string iExtension { get; set; }

        [DataMember]
        public string iPath { get; set; }

        [DataMember]
        public string iType { get; set; }
        //t
        [DataMember]
        public string txtText { get; set; }

        /// <summary>
        /// Declared among the text members, but with no Order it is written alphabetically
        /// alongside the other i members.
        /// </summary>
        [DataMember]
        public string iImageType { get; set; }

        [DataMember]
        public string txtFontName { get; set; }

        /// <summary>
        /// These doubles are the only non-string members. They default to 0 when their element is
        /// absent, and a non-numeric value fails deserialization.
        /// </summary>
        [DataMember]
        public double txtFontSize { get; set; }

        [DataMember]
        public double txtParagraghLineSpacing { get; set; }

        [DataMember]
        public string txtUseBookmarkBuilderFormatting { get; set; }
    }
}
