/*
 * Carries bookmark settings between WCF service ends as three plain data contracts, each
 * serialized by DataContractSerializer under its own XML namespace. BMMGetDBGFDName holds a
 * bookmark's name, type and ID together with the g-, t-, i- and txt-prefixed settings, almost all
 * as strings. BMMGetDBGFDNameGraph repeats only its Bookmark and g-prefixed members, also as
 * strings. BMMGetDBGFDGraph carries those g-prefixed settings as Int32, Single and string values,
 * plus verification and rejection fields. The classes hold no logic and share no state, so no call
 * order applies. Because no member sets Name, Order or IsRequired, each wire element takes its
 * property's name, members are written in alphabetical order, and any element missing from an
 * incoming message leaves its property at the default value.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// String-typed contract that joins a bookmark's identity with its graph, table, image and text
    /// settings in one message. Apart from the two Double text members, every value travels as
    /// text, so a sender can pass a flag as "1" or an empty string and the serializer accepts it
    /// unchanged. The contract namespace is part of each element's qualified name on the wire, so
    /// both ends must use this exact namespace string or the members will not bind.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDName")]
    public class BMMGetDBGFDName
    {
        /// <summary>
        /// The three Bookmark members come first in the class, but the serializer orders members
        /// alphabetically. Because the comparison is ordinal and uppercase letters sort before
        /// lowercase ones, these three are written before the lowercase-prefixed settings.
        /// </summary>
        [DataMember]
        public System.String Bookmark_Name { get; set; }
        [DataMember]
        public System.String Bookmark_Type { get; set; }
        /// <summary>
        /// Typed as string here and in BMMGetDBGFDNameGraph but as Int32 in BMMGetDBGFDGraph, so a
        /// value copied from this contract into that one must be parsed, for example "42" becomes
        /// 42.
        /// </summary>
        [DataMember]
        public System.String Bookmark_ID { get; set; }
        /// <summary>
        /// The g-prefixed members from here through gYasisLableFormat match BMMGetDBGFDNameGraph
        /// one for one in name and type. Renaming any of them here without renaming it there breaks
        /// any matching between the two contracts by member name.
        /// </summary>
        [DataMember]
        public System.String gGraphType { get; set; }
        [DataMember]
        public System.String gHeight { get; set; }
        [DataMember]
        public System.String gWidth { get; set; }
        [DataMember]
        public System.String gGraphPaletteColor { get; set; }
        /// <summary>
        /// Flag-like members such as this one are strings in this contract, while BMMGetDBGFDGraph
        /// holds the matching members as Int32. Any conversion between the two contracts must parse
        /// the text and decide what an empty or non-numeric value becomes.
        /// </summary>
        [DataMember]
        public System.String gIsLegend { get; set; }
        [DataMember]
        public System.String gLegendPosition { get; set; }
        [DataMember]
        public System.String gLegendStringAlignment { get; set; }
        [DataMember]
        public System.String gIsCombinational { get; set; }
        [DataMember]
        public System.String gCombinationalColIndex { get; set; }
        [DataMember]
        public System.String gCombinationalChangedType { get; set; }
        [DataMember]
        public System.String gIsGradiant { get; set; }
        [DataMember]
        public System.String gGradiantStyle1 { get; set; }
        [DataMember]
        public System.String gGradiantStyle2 { get; set; }
        /// <summary>
        /// The six hex colour members are plain strings, and the contract does not check their
        /// format. Whatever text the sender puts here reaches the receiver unchanged.
        /// </summary>
        [DataMember]
        public System.String gGradinatStyleHexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyleHexColorCode2 { get; set; }
        [DataMember]
        public System.String gGradinatStyle1HexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyle1HexColorCode2 { get; set; }
        [DataMember]
        public System.String gGradinatStyle2HexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyle2HexColorCode2 { get; set; }
        [DataMember]
        public System.String gIsAxixStartingFromOrigin { get; set; }
        [DataMember]
        public System.String gIsSeriesValueShownAsLable { get; set; }
        [DataMember]
        public System.String gSeriesLableStyleControl { get; set; }
        [DataMember]
        public System.String gSeriesLableStyle { get; set; }
        [DataMember]
        public System.String gSeriesDrawingStyleControl { get; set; }
        [DataMember]
        public System.String gSeriesDrawingStyle { get; set; }
        /// <summary>
        /// Numeric-looking members such as this one, the 3D angle and the rotation are strings here
        /// but Single in BMMGetDBGFDGraph.
        /// </summary>
        [DataMember]
        public System.String gPieDntRadious { get; set; }
        [DataMember]
        public System.String gIs3D { get; set; }
        [DataMember]
        public System.String g3DAngle { get; set; }
        [DataMember]
        public System.String g3DRoatation { get; set; }
        [DataMember]
        public System.String gIsExploded { get; set; }
        [DataMember]
        public System.String gExplodedPoints { get; set; }
        [DataMember]
        public System.String gXAxisLable { get; set; }
        [DataMember]
        public System.String gYAxisLable { get; set; }
        [DataMember]
        public System.String gIsAppendCurrencyToLabel { get; set; }
        [DataMember]
        public System.String gAppendCurrency { get; set; }
        [DataMember]
        public System.String gIsXAxisMajorGridEnabled { get; set; }
        [DataMember]
        public System.String gIsYAxisMajorGridEnabled { get; set; }
        [DataMember]
        public System.String gIsXAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public System.String gIsYAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public System.String gIsXAxisIntervalAuto { get; set; }
        [DataMember]
        public System.String gIsYAxisIntervalAuto { get; set; }
        [DataMember]
        public System.String gXAxisIntervalMode { get; set; }
        [DataMember]
        public System.String gYAxisIntervalMode { get; set; }
        /// <summary>
        /// Held as string here, while BMMGetDBGFDGraph stores the same member as Int32. A text
        /// value with a fraction, such as "2.5", therefore cannot go into that Int32 member without
        /// rounding or rejection.
        /// </summary>
        [DataMember]
        public System.String gXAxisIntervalValue { get; set; }
        [DataMember]
        public System.String gYAxisIntervalValue { get; set; }
        [DataMember]
        public System.String gIsVisbleGhraphTitle { get; set; }
        [DataMember]
        public System.String gGhraphTitle { get; set; }
        [DataMember]
        public System.String gMarkerStyle { get; set; }
        [DataMember]
        public System.String gMarkerBorderWidth { get; set; }
        [DataMember]
        public System.String gMarkerStep { get; set; }
        /// <summary>
        /// Spelled with a lowercase "a" in "asis", as in BMMGetDBGFDNameGraph. BMMGetDBGFDGraph
        /// spells the matching member with an uppercase "A", so the two elements differ in name on
        /// the wire.
        /// </summary>
        [DataMember]
        public System.String gXasisLableFormat { get; set; }
        [DataMember]
        public System.String gYasisLableFormat { get; set; }
        /// <summary>
        /// The t-prefixed members exist only in this contract. Neither graph contract carries them,
        /// so table settings are lost if a bookmark is passed only through BMMGetDBGFDNameGraph or
        /// BMMGetDBGFDGraph.
        /// </summary>
        [DataMember]
        public System.String tIsTableBorderVisible { get; set; }
        [DataMember]
        public System.String tTableBorderSize { get; set; }
        [DataMember]
        public System.String tTableBorderStyle { get; set; }
        [DataMember]
        public System.String tTableBorderColor { get; set; }
        [DataMember]
        public System.String tIsRoundedCorner { get; set; }
        [DataMember]
        public System.String tRoundedCornerRadious { get; set; }
        [DataMember]
        public System.String tTableBorderOutlineStyle { get; set; }
        [DataMember]
        public System.String tIsColumnHeaderVisible { get; set; }
        [DataMember]
        public System.String tColumnHeaderBackColor { get; set; }
        [DataMember]
        public System.String tColumnHeaderForeColor { get; set; }
        [DataMember]
        public System.String tRowBackColor { get; set; }
        [DataMember]
        public System.String tRowForeColor { get; set; }
        [DataMember]
        public System.String tIsTableRowColorAlternet { get; set; }
        /// <summary>
        /// Like the other t-prefixed members, this value is free text. The contract itself places
        /// no limits on what it may contain.
        /// </summary>
        [DataMember]
        public System.String tAlternetColumnGroup { get; set; }
        [DataMember]
        public System.String tRowAlternetBackColor1 { get; set; }
        [DataMember]
        public System.String tRowAlternetBackColor2 { get; set; }
        [DataMember]
        public System.String tRowAlternetForeColor1 { get; set; }
        [DataMember]
        public System.String tRowAlternetForeColor2 { get; set; }
        [DataMember]
        public System.String tFontSize { get; set; }
        [DataMember]
        public System.String tFontType { get; set; }
        [DataMember]
        public System.String tFontStyle { get; set; }
        [DataMember]
        public System.String tFontWeight { get; set; }
        [DataMember]
        public System.String tFontVariant { get; set; }
        /// <summary>
        /// The i-prefixed members exist only in this contract, like the txt-prefixed ones further
        /// down.
        /// </summary>
        [DataMember]
        public System.String iHeght { get; set; }
        [DataMember]
        public System.String iWidth { get; set; }
        [DataMember]
        public System.String iType { get; set; }
        [DataMember]
        public System.String iPath { get; set; }
        [DataMember]
        public System.String iExtension { get; set; }
        [DataMember]
        public System.String txtText { get; set; }
        [DataMember]
        public System.String tColumnAlignment { get; set; }
        [DataMember]
        public System.String tColumnWidth { get; set; }
        [DataMember]
        public System.String tTableWidth { get; set; }
        [DataMember]
        public System.String tColumnHeaderFontSize { get; set; }
        [DataMember]
        public System.String tColumnHeadetFontType { get; set; }
        [DataMember]
        public System.String tColumnHeadetFontStyle { get; set; }
        [DataMember]
        public System.String tColumnHeadetFontWeight { get; set; }
        [DataMember]
        public System.String tColumnHeaderFontVariant { get; set; }
        [DataMember]
        public System.String tColumnHeaderTextDecoration { get; set; }
        [DataMember]
        public System.String iImageType { get; set; }
        [DataMember]
        public System.String txtFontName { get; set; }
        /// <summary>
        /// One of only two non-string members in this class. Because Double is a value type, a
        /// message that omits this element deserializes to 0.0 rather than null, so a receiver
        /// cannot tell "not sent" from an explicit zero.
        /// </summary>
        [DataMember]
        public System.Double txtFontSize { get; set; }
        /// <summary>
        /// Same default behaviour as txtFontSize: an absent element yields 0.0.
        /// </summary>
        [DataMember]
        public System.Double txtParagraghLineSpacing { get; set; }
        /// <summary>
        /// Kept as a string even though the name reads like a yes/no flag. An absent element leaves
        /// it null, which differs from an empty string sent explicitly.
        /// </summary>
        [DataMember]
        public System.String txtUseBookmarkBuilderFormatting { get; set; }
    }
}

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// Typed form of the graph settings, under a namespace that differs from both string contracts.
    /// Value-type members (Int32, Single) default to 0 when their element is absent, so a missing
    /// gIsLegend arrives as 0 with no sign that it was never sent. The last six members record
    /// verification and rejection and appear in neither other contract.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDGraph")]
    public class BMMGetDBGFDGraph
    {
        [DataMember]
        public System.String Bookmark_Name { get; set; }
        [DataMember]
        public System.String Bookmark_Type { get; set; }
        /// <summary>
        /// Int32 here, while both string contracts carry Bookmark_ID as text. A string ID such as
        /// "" or "abc" has no Int32 form, so it cannot be moved into this member without handling
        /// that case.
        /// </summary>
        [DataMember]
        public System.Int32 Bookmark_ID { get; set; }
        [DataMember]
        public System.String gGraphType { get; set; }
        /// <summary>
        /// Single is used for size, radius and 3D angle values in this contract. A value such as
        /// "300.5" from a string contract must be parsed, and culture settings decide whether "."
        /// or "," is read as the decimal mark.
        /// </summary>
        [DataMember]
        public System.Single gHeight { get; set; }
        [DataMember]
        public System.Single gWidth { get; set; }
        [DataMember]
        public System.String gGraphPaletteColor { get; set; }
        /// <summary>
        /// The g-prefixed members whose names begin with "gIs" are Int32 throughout this contract,
        /// where the string contracts use text.
        /// </summary>
        [DataMember]
        public System.Int32 gIsLegend { get; set; }
        [DataMember]
        public System.String gLegendPosition { get; set; }
        [DataMember]
        public System.String gLegendStringAlignment { get; set; }
        [DataMember]
        public System.Int32 gIsCombinational { get; set; }
        [DataMember]
        public System.Int32 gCombinationalColIndex { get; set; }
        [DataMember]
        public System.String gCombinationalChangedType { get; set; }
        [DataMember]
        public System.Int32 gIsGradiant { get; set; }
        [DataMember]
        public System.String gGradiantStyle1 { get; set; }
        [DataMember]
        public System.String gGradiantStyle2 { get; set; }
        [DataMember]
        public System.String gGradinatStyleHexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyleHexColorCode2 { get; set; }
        [DataMember]
        public System.String gGradinatStyle1HexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyle1HexColorCode2 { get; set; }
        [DataMember]
        public System.String gGradinatStyle2HexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyle2HexColorCode2 { get; set; }
        [DataMember]
        public System.Int32 gIsAxixStartingFromOrigin { get; set; }
        [DataMember]
        public System.Int32 gIsSeriesValueShownAsLable { get; set; }
        [DataMember]
        public System.String gSeriesLableStyleControl { get; set; }
        [DataMember]
        public System.String gSeriesLableStyle { get; set; }
        [DataMember]
        public System.String gSeriesDrawingStyleControl { get; set; }
        [DataMember]
        public System.String gSeriesDrawingStyle { get; set; }
        [DataMember]
        public System.Single gPieDntRadious { get; set; }
        [DataMember]
        public System.Int32 gIs3D { get; set; }
        [DataMember]
        public System.Single g3DAngle { get; set; }
        [DataMember]
        public System.Single g3DRoatation { get; set; }
        [DataMember]
        public System.Int32 gIsExploded { get; set; }
        [DataMember]
        public System.String gExplodedPoints { get; set; }
        [DataMember]
        public System.String gXAxisLable { get; set; }
        [DataMember]
        public System.String gYAxisLable { get; set; }
        [DataMember]
        public System.Int32 gIsAppendCurrencyToLabel { get; set; }
        [DataMember]
        public System.String gAppendCurrency { get; set; }
        [DataMember]
        public System.Int32 gIsXAxisMajorGridEnabled { get; set; }
        [DataMember]
        public System.Int32 gIsYAxisMajorGridEnabled { get; set; }
        [DataMember]
        public System.Int32 gIsXAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public System.Int32 gIsYAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public System.Int32 gIsXAxisIntervalAuto { get; set; }
        [DataMember]
        public System.Int32 gIsYAxisIntervalAuto { get; set; }
        [DataMember]
        public System.String gXAxisIntervalMode { get; set; }
        [DataMember]
        public System.String gYAxisIntervalMode { get; set; }
        /// <summary>
        /// Int32 here but string in the other two contracts, so an interval written there as "2.5"
        /// has no exact Int32 value.
        /// </summary>
        [DataMember]
        public System.Int32 gXAxisIntervalValue { get; set; }
        [DataMember]
        public System.Int32 gYAxisIntervalValue { get; set; }
        [DataMember]
        public System.Int32 gIsVisbleGhraphTitle { get; set; }
        [DataMember]
        public System.String gGhraphTitle { get; set; }
        [DataMember]
        public System.String gMarkerStyle { get; set; }
        [DataMember]
        public System.Int32 gMarkerBorderWidth { get; set; }
        [DataMember]
        public System.Int32 gMarkerStep { get; set; }
        /// <summary>
        /// Spelled with an uppercase "A" in "Asis", unlike gXasisLableFormat in the string
        /// contracts. The serializer names elements after properties, so the two contracts produce
        /// different element names, and the alphabetical position of this member shifts
        /// accordingly.
        /// </summary>
        [DataMember]
        public System.String gXAsisLableFormat { get; set; }
        [DataMember]
        public System.String gYAsisLableFormat { get; set; }
        /// <summary>
        /// These two value-type members appear only in this contract. The string contracts have no
        /// member to copy them from or into.
        /// </summary>
        [DataMember]
        public System.String gXasisValueType { get; set; }
        [DataMember]
        public System.String gYasisValueType { get; set; }
        /// <summary>
        /// Verification and rejection members exist only in this typed contract. Each pairs a
        /// string marker with a nullable time and a string identity.
        /// </summary>
        [DataMember]
        public System.String Verified_YN { get; set; }
        /// <summary>
        /// Nullable, so an absent element or an explicit nil arrives as null rather than
        /// DateTime.MinValue, which lets the receiver tell "never verified" from a real time.
        /// </summary>
        [DataMember]
        public DateTime? Verified_At { get; set; }
        [DataMember]
        public System.String Verified_BY { get; set; }
        [DataMember]
        public System.String Rejected_YN { get; set; }
        /// <summary>
        /// Same nullable rule as Verified_At: a missing rejection time stays null.
        /// </summary>
        [DataMember]
        public DateTime? Rejected_At { get; set; }
        [DataMember]
        public System.String Rejected_BY { get; set; }
    }
}

namespace PelroRio.DataContracts.BookMarkMaster
{
    /// <summary>
    /// String-only contract that carries a bookmark's identity and g-prefixed graph settings with
    /// none of the table, image or text members. Its members and their spellings match the first
    /// part of BMMGetDBGFDName, but the namespace differs, so an XML message written for one
    /// contract does not deserialize as the other.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDNameGraph")]
    public class BMMGetDBGFDNameGraph
    {
        [DataMember]
        public System.String Bookmark_Name { get; set; }
        [DataMember]
        public System.String Bookmark_Type { get; set; }
        /// <summary>
        /// String, as in BMMGetDBGFDName, so both string contracts can share an ID value without
        /// parsing. Only BMMGetDBGFDGraph needs it converted to Int32.
        /// </summary>
        [DataMember]
        public System.String Bookmark_ID { get; set; }
        [DataMember]
        public System.String gGraphType { get; set; }
        [DataMember]
        public System.String gHeight { get; set; }
        [DataMember]
        public System.String gWidth { get; set; }
        [DataMember]
        public System.String gGraphPaletteColor { get; set; }
        /// <summary>
        /// As in BMMGetDBGFDName, flag-like members are text here. An absent element leaves null,
        /// not "0".
        /// </summary>
        [DataMember]
        public System.String gIsLegend { get; set; }
        [DataMember]
        public System.String gLegendPosition { get; set; }
        [DataMember]
        public System.String gLegendStringAlignment { get; set; }
        [DataMember]
        public System.String gIsCombinational { get; set; }
        [DataMember]
        public System.String gCombinationalColIndex { get; set; }
        [DataMember]
        public System.String gCombinationalChangedType { get; set; }
        [DataMember]
        public System.String gIsGradiant { get; set; }
        [DataMember]
        public System.String gGradiantStyle1 { get; set; }
        [DataMember]
        public System.String gGradiantStyle2 { get; set; }
        [DataMember]
        public System.String gGradinatStyleHexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyleHexColorCode2 { get; set; }
        [DataMember]
        public System.String gGradinatStyle1HexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyle1HexColorCode2 { get; set; }
        [DataMember]
        public System.String gGradinatStyle2HexColorCode1 { get; set; }
        [DataMember]
        public System.String gGradinatStyle2HexColorCode2 { get; set; }
        [DataMember]
        public System.String gIsAxixStartingFromOrigin { get; set; }
        [DataMember]
        public System.String gIsSeriesValueShownAsLable { get; set; }
        [DataMember]
        public System.String gSeriesLableStyleControl { get; set; }
        [DataMember]
        public System.String gSeriesLableStyle { get; set; }
        [DataMember]
        public System.String gSeriesDrawingStyleControl { get; set; }
        [DataMember]
        public System.String gSeriesDrawingStyle { get; set; }
        [DataMember]
        public System.String gPieDntRadious { get; set; }
        [DataMember]
        public System.String gIs3D { get; set; }
        [DataMember]
        public System.String g3DAngle { get; set; }
        [DataMember]
        public System.String g3DRoatation { get; set; }
        [DataMember]
        public System.String gIsExploded { get; set; }
        [DataMember]
        public System.String gExplodedPoints { get; set; }
        [DataMember]
        public System.String gXAxisLable { get; set; }
        [DataMember]
        public System.String gYAxisLable { get; set; }
        [DataMember]
        public System.String gIsAppendCurrencyToLabel { get; set; }
        [DataMember]
        public System.String gAppendCurrency { get; set; }
        [DataMember]
        public System.String gIsXAxisMajorGridEnabled { get; set; }
        [DataMember]
        public System.String gIsYAxisMajorGridEnabled { get; set; }
        [DataMember]
        public System.String gIsXAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public System.String gIsYAxisMajorTickMaekEnabled { get; set; }
        [DataMember]
        public System.String gIsXAxisIntervalAuto { get; set; }
        [DataMember]
        public System.String gIsYAxisIntervalAuto { get; set; }
        [DataMember]
        public System.String gXAxisIntervalMode { get; set; }
        [DataMember]
        public System.String gYAxisIntervalMode { get; set; }
        /// <summary>
        /// String here, matching BMMGetDBGFDName, but Int32 in BMMGetDBGFDGraph.
        /// </summary>
        [DataMember]
        public System.String gXAxisIntervalValue { get; set; }
        [DataMember]
        public System.String gYAxisIntervalValue { get; set; }
        [DataMember]
        public System.String gIsVisbleGhraphTitle { get; set; }
        [DataMember]
        public System.String gGhraphTitle { get; set; }
        [DataMember]
        public System.String gMarkerStyle { get; set; }
        [DataMember]
        public System.String gMarkerBorderWidth { get; set; }
        [DataMember]
        public System.String gMarkerStep { get; set; }
        /// <summary>
        /// Uses the lowercase "asis" spelling shared with BMMGetDBGFDName, so these two format
        /// members bind by name between the string contracts but not to gXAsisLableFormat and
        /// gYAsisLableFormat in BMMGetDBGFDGraph.
        /// </summary>
        [DataMember]
        public System.String gXasisLableFormat { get; set; }
        [DataMember]
        public System.String gYasisLableFormat { get; set; }
    }
}
