/*
 * Holds chart settings for a data-contract serializer, which reads and writes each one by its
 * property name. Every member is a string. The class has no logic, so nothing parses, validates or
 * defaults these values: numbers, flags and colours stay exactly as sent until the code that
 * consumes the object converts them. No member sets an Order, so the serializer writes them
 * alphabetically by name rather than in the order declared here.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// In XML this namespace is part of every element's qualified name. Because no DataMember sets
    /// a Name, each element name equals its property name. Changing this string or renaming any
    /// property below therefore changes the wire contract, and payloads in the old shape no longer
    /// bind.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDGraph")]
    public class BMMGetDDBGFDGraph
    {
        #region Properties

        /// <summary>
        /// No member is marked IsRequired, so a payload that omits an element leaves that property
        /// null instead of failing deserialization.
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
        /// <summary>
        /// Flags like this one are plain strings, so a value such as "true" means something only to
        /// the code that later compares or parses it.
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
        /// Angle and rotation travel as text, so a consumer must parse them, and an empty or null
        /// string reaches that parse unchanged.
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
        /// These two value-type settings exist only in this contract. The chart members of
        /// BMMGetDDBGFDName and BMMGetDDBGFDNameGraph end at the label formats, so those contracts
        /// cannot carry these two values.
        /// </summary>
        [DataMember]
        public string gXasisValueType { get; set; }
        [DataMember]
        public string gYasisValueType { get; set; }
        #endregion


    }
}
